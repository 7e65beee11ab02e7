// Stands in for System.Data.OleDb.OleDbCommand over the Jet/ACE Excel providers (Mono's OleDb is not
// implemented). It answers the Jet SQL the import code builds against a workbook:
//   select [distinct] * | [Col],[Col],... from [Sheet$] [where iif(isnull([Col]),'',cstr([Col]))<>'']
// where a column may also be the web import page's CSTR(iif([Col] is NULL,'',[Col])) as [Alias], its
// date form (iif(IsDate([Col]),...Format([Col],"dd/MM/yyyy ")...)) as [Alias], or '' as [Alias].
// Rows come from the sheet; anything else is refused as Jet would refuse it.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal sealed class OleDbCommand
    {
        private static readonly Regex Select = new Regex(
            @"^\s*select\s+(?<distinct>distinct\s+)?(?<cols>.*?)\s*\bfrom\s+\[(?<sheet>[^\]]+)\]\s*(?:where\s+(?<where>.*?))?\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex NotBlank = new Regex(
            @"^iif\s*\(\s*isnull\s*\(\s*\[(?<col>[^\]]+)\]\s*\)\s*,\s*''\s*,\s*cstr\s*\(\s*\[\k<col>\]\s*\)\s*\)\s*<>\s*''$",
            RegexOptions.IgnoreCase);

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Execute());
        }

        /// <summary>Runs the query against the open connection's workbook.</summary>
        internal DataTable Execute()
        {
            if (Connection == null || !Connection.IsOpen)
            {
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            }
            Match m = Select.Match(CommandText ?? "");
            if (!m.Success || m.Groups["cols"].Value.Trim() == "")
            {
                throw new InvalidOperationException("Syntax error in query: " + CommandText);
            }
            DataTable sheet = Connection.Sheet(m.Groups["sheet"].Value);

            List<int> columns = new List<int>();
            List<string> names = new List<string>(), kinds = new List<string>();
            string cols = m.Groups["cols"].Value.Trim();
            if (cols == "*")
            {
                for (int i = 0; i < sheet.Columns.Count; i++) { columns.Add(i); names.Add(sheet.Columns[i].ColumnName); kinds.Add(""); }
            }
            else
            {
                foreach (string part in SplitColumns(cols))
                {
                    Match a = Alias.Match(part.Trim());
                    string expr = a.Success ? a.Groups["expr"].Value.Trim() : part.Trim();
                    string kind = expr.StartsWith("'") ? "empty" : expr.ToLowerInvariant().Contains("isdate(") ? "date" : expr.ToLowerInvariant().StartsWith("cstr(") ? "text" : "";
                    // Jet evaluates the whole expression. Here only the function names pick the
                    // kind, and the first [Col] in the expression gives the column.
                    int ordinal = kind == "empty" ? -1 : Ordinal(sheet, kind == "" ? expr : Regex.Match(expr, @"\[[^\]]+\]").Value);
                    columns.Add(ordinal);
                    names.Add(a.Success ? a.Groups["alias"].Value : sheet.Columns[ordinal].ColumnName);
                    kinds.Add(kind);
                }
            }

            int filter = -1;
            if (m.Groups["where"].Success)
            {
                Match w = NotBlank.Match(m.Groups["where"].Value.Trim());
                if (!w.Success)
                {
                    // Jet evaluates any WHERE clause, but this stub answers only the non-blank
                    // filter and throws NotSupportedException for every other one.
                    throw new NotSupportedException("Only the filter iif(isnull([Col]),'',cstr([Col]))<>'' is answered for workbooks: " + m.Groups["where"].Value);
                }
                filter = Ordinal(sheet, "[" + w.Groups["col"].Value + "]");
            }

            DataTable result = new DataTable(sheet.TableName);
            for (int c = 0; c < columns.Count; c++)
            {
                string name = names[c];
                string unique = name;
                for (int n = 1; result.Columns.Contains(unique); n++) unique = name + n;
                result.Columns.Add(unique, kinds[c] == "" ? sheet.Columns[columns[c]].DataType : typeof(string));
            }
            HashSet<string> seen = new HashSet<string>();
            bool distinct = m.Groups["distinct"].Success;
            foreach (DataRow row in sheet.Rows)
            {
                if (filter >= 0 && (row.IsNull(filter) || Convert.ToString(row[filter]) == ""))
                {
                    continue;
                }
                object[] values = new object[columns.Count];
                StringBuilder key = new StringBuilder();
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = Value(row, columns[i], kinds[i]);
                    key.Append(values[i] is DBNull ? "\u0001" : Convert.ToString(values[i]).ToLowerInvariant()).Append('\u0000');
                }
                if (distinct && !seen.Add(key.ToString()))
                {
                    continue;
                }
                result.Rows.Add(values);
            }
            return result;
        }

        private static readonly Regex Alias = new Regex(@"^(?<expr>.*)\s+as\s+\[(?<alias>[^\]]+)\]$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        /// <summary>The select list split at its top-level commas (not those inside brackets, quotes or parentheses).</summary>
        private static List<string> SplitColumns(string cols)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false, bracket = false;
            for (int i = 0; i < cols.Length; i++)
            {
                char ch = cols[i];
                if (ch == '\'' || ch == '"') quoted = !quoted;
                else if (!quoted && ch == '[') bracket = true;
                else if (!quoted && ch == ']') bracket = false;
                else if (!quoted && !bracket && ch == '(') depth++;
                else if (!quoted && !bracket && ch == ')') depth--;
                else if (!quoted && !bracket && depth == 0 && ch == ',') { parts.Add(cols.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(cols.Substring(start));
            return parts;
        }

        /// <summary>A cell as the column's expression gives it: as it is, as text ('' for NULL), as a dd/MM/yyyy date, or empty.</summary>
        private static object Value(DataRow row, int column, string kind)
        {
            if (kind == "empty") return "";
            object v = row[column];
            if (kind == "") return v;
            if (v is DBNull) return "";
            if (kind == "date" && v is DateTime) return ((DateTime)v).ToString("dd/MM/yyyy ");
            return Convert.ToString(v);
        }

        private static int Ordinal(DataTable sheet, string part)
        {
            string name = part.Trim();
            if (name.StartsWith("[") && name.EndsWith("]"))
            {
                name = name.Substring(1, name.Length - 2);
            }
            int ordinal = sheet.Columns.IndexOf(name);
            if (ordinal < 0)
            {
                throw new InvalidOperationException("No value given for one or more required parameters (" + part.Trim() + ").");
            }
            return ordinal;
        }
    }
}
