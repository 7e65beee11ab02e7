// Stands in for System.Data.OleDb.OleDbConnection with the Jet/ACE Excel providers (Windows-only; Mono's
// OleDb throws NotImplementedException). Compiled into the projects that read workbooks: the workbook named
// by "Data Source" is read through ExcelDataReader (.xls and .xlsx), "HDR" in Extended Properties says
// whether the first row holds the column names (Jet's default: YES).
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection : IDisposable
    {
        private readonly string connectionString;
        private List<DataTable> sheets;

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        internal bool IsOpen
        {
            get { return sheets != null; }
        }

        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object source;
            if (!builder.TryGetValue("Data Source", out source) || Convert.ToString(source).Trim() == "")
            {
                throw new InvalidOperationException("The connection string names no Data Source.");
            }
            object properties;
            bool header = true;
            // Only HDR is read. Other Extended Properties, such as IMEX, are ignored, unlike the
            // Jet provider, which uses them.
            if (builder.TryGetValue("Extended Properties", out properties))
            {
                Match hdr = Regex.Match(Convert.ToString(properties), @"HDR\s*=\s*(\w+)", RegexOptions.IgnoreCase);
                header = !hdr.Success || !hdr.Groups[1].Value.Equals("NO", StringComparison.OrdinalIgnoreCase);
            }
            sheets = ReadWorkbook(Convert.ToString(source).Trim(), header);
        }

        public void Close()
        {
            sheets = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Only the Tables rowset: one row per sheet, TABLE_NAME as Jet gives it ('Sheet1$', quoted where
        /// the name is not a plain identifier, such as '2007$' or 'My Sheet$'), in TABLE_NAME order.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // restrictions is ignored, while the provider filters the rowset by them.
            if (schema != OleDbSchemaGuid.Tables)
            {
                throw new NotSupportedException("Only the OleDbSchemaGuid.Tables rowset is available for workbooks.");
            }
            if (!IsOpen)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            List<string> names = new List<string>();
            foreach (DataTable sheet in sheets)
            {
                string name = sheet.TableName + "$";
                names.Add(Regex.IsMatch(sheet.TableName, @"^[A-Za-z_][A-Za-z0-9_]*$") ? name : "'" + name + "'");
            }
            names.Sort(StringComparer.OrdinalIgnoreCase);
            foreach (string name in names)
            {
                table.Rows.Add(null, null, name, "TABLE");
            }
            return table;
        }

        /// <summary>The sheet a query names in FROM [Name$].</summary>
        internal DataTable Sheet(string name)
        {
            if (!IsOpen)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            string plain = name.Trim().TrimEnd('$').Trim('\'').TrimEnd('$');
            foreach (DataTable sheet in sheets)
            {
                if (string.Equals(sheet.TableName, plain, StringComparison.OrdinalIgnoreCase))
                {
                    return sheet;
                }
            }
            throw new InvalidOperationException("The database engine could not find the object '" + name + "'.");
        }

        /// <summary>Each sheet as a DataTable: columns named from the first row (or F1, F2, ... without a header),
        /// typed as Jet types them (Double, DateTime, Boolean where every value is one, else String).</summary>
        private static List<DataTable> ReadWorkbook(string path, bool header)
        {
            List<DataTable> result = new List<DataTable>();
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                        {
                            values[i] = reader.GetValue(i);
                        }
                        rows.Add(values);
                    }
                    while (rows.Count > 0 && Array.TrueForAll(rows[rows.Count - 1], v => v == null))
                    {
                        rows.RemoveAt(rows.Count - 1);
                    }
                    result.Add(ToTable(reader.Name, rows, header));
                } while (reader.NextResult());
            }
            return result;
        }

        private static DataTable ToTable(string name, List<object[]> rows, bool header)
        {
            DataTable table = new DataTable(name);
            int width = 0;
            foreach (object[] row in rows)
            {
                width = Math.Max(width, row.Length);
            }
            int first = header && rows.Count > 0 ? 1 : 0;
            for (int c = 0; c < width; c++)
            {
                string column = header && rows.Count > 0 && c < rows[0].Length ? Convert.ToString(rows[0][c]).Trim() : "";
                if (column == "")
                {
                    column = "F" + (c + 1);
                }
                string unique = column;
                for (int n = 1; table.Columns.Contains(unique); n++)
                {
                    unique = column + n;
                }
                Type type = null;
                for (int r = first; r < rows.Count; r++)
                {
                    object value = c < rows[r].Length ? rows[r][c] : null;
                    if (value == null) continue;
                    Type t = value is double || value is int || value is long || value is decimal ? typeof(double) : value.GetType();
                    // Jet guesses a column's type from its first rows and gives NULL for cells of
                    // another type. Here a column that mixes types becomes String and keeps every
                    // value.
                    type = type == null || type == t ? t : typeof(string);
                }
                if (type != typeof(double) && type != typeof(DateTime) && type != typeof(bool))
                {
                    type = typeof(string);
                }
                table.Columns.Add(unique, type);
            }
            for (int r = first; r < rows.Count; r++)
            {
                DataRow row = table.NewRow();
                for (int c = 0; c < width && c < rows[r].Length; c++)
                {
                    object value = rows[r][c];
                    if (value == null) continue;
                    row[c] = table.Columns[c].DataType == typeof(string) ? Convert.ToString(value) : Convert.ChangeType(value, table.Columns[c].DataType);
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
