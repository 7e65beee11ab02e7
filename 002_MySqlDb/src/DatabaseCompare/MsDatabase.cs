using System;
using System.Collections;
using System.Data.SqlClient;

namespace DatabaseCompare
{
    /// <summary>
    /// The user tables of a SQL Server database (serializer.aspx writes it as mssql.db; UpdateDB.aspx
    /// compares that snapshot with the live database and runs the change script batch by batch,
    /// split at " GO ").
    /// </summary>
    [Serializable]
    public class MsDatabase : Database
    {
        public MsDatabase(string connString, string dbName)
            : base(connString, dbName)
        {
        }

        public override void LoadObjects()
        {
            using (SqlConnection conn = new SqlConnection(ConnString))
            {
                conn.Open();
                // A blank name takes the database the connection opened.
                if (DbName == "")
                    DbName = conn.Database;
                ArrayList tables = new ArrayList();
                using (SqlCommand command = conn.CreateCommand())
                {
                    // xtype 'U' limits the list to user tables, and the object id is kept on each
                    // UserTable.
                    command.CommandText = "select name, id from sysobjects where xtype='U' order by name";
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            tables.Add(new UserTable(Conversion.C.Str(reader[0]), Conversion.C.Int(reader[1]), DbName));
                    }
                }
                // Columns are read only after the reader is closed, because the connection cannot
                // run another command while a reader is open.
                foreach (UserTable table in tables)
                {
                    table.GatherData(conn);
                    Tables[table.Name] = table;
                }
            }
        }

        protected override string CreateTable(UserTable table)
        {
            string cols = "";
            foreach (string name in table.ColumnOrder)
            {
                Column col = (Column)table.Columns[name];
                // Bit 0x80 of the column status marks an identity column, and its seed and
                // increment are always written as 1,1.
                cols += (cols == "" ? "" : ", ") + ColumnDefinition(col)
                    + ((Conversion.C.Int(col.Status) & 0x80) != 0 ? " IDENTITY(1,1)" : "");
            }
            // " GO " ends each batch, and the script is split there. Only column definitions are
            // written, with no keys or defaults.
            return "CREATE TABLE [" + table.Name + "] (" + cols + ") GO ";
        }

        protected override string AddColumn(UserTable table, Column col)
        {
            return "ALTER TABLE [" + table.Name + "] ADD " + ColumnDefinition(col) + " GO ";
        }

        protected override string AlterColumn(string table, Column col)
        {
            return "ALTER TABLE [" + table + "] ALTER COLUMN " + ColumnDefinition(col) + " GO ";
        }

        string ColumnDefinition(Column col)
        {
            // syscolumns gives the length in bytes; n(var)char holds two bytes a character
            string type = col.Type.ToLower();
            string length = "";
            if (type == "char" || type == "varchar" || type == "binary" || type == "varbinary")
                length = "(" + col.Length + ")";
            else if (type == "nchar" || type == "nvarchar")
                length = "(" + (Conversion.C.Int(col.Length) / 2) + ")";
            return "[" + col.Name + "] " + col.Type + length + (col.IsNull == "1" ? " NULL" : " NOT NULL");
        }
    }
}
