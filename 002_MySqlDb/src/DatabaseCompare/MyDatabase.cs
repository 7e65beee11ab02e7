using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace DatabaseCompare
{
    /// <summary>
    /// The base tables of a MySQL database (serializer.aspx writes it as mysql.db; UpdateDB.aspx
    /// compares that snapshot with the live database and runs the change script).
    /// </summary>
    [Serializable]
    public class MyDatabase : Database
    {
        public MyDatabase(string connString, string dbName)
            : base(connString, dbName)
        {
        }

        public override void LoadObjects()
        {
            using (MySqlConnection conn = new MySqlConnection(ConnString))
            {
                conn.Open();
                if (DbName == "")
                    DbName = conn.Database;
                // Names are collected first, and columns are read after the reader closes, since a
                // MySqlConnection allows one open reader at a time.
                ArrayList names = new ArrayList();
                using (MySqlCommand command = conn.CreateCommand())
                {
                    command.CommandText = "select TABLE_NAME from information_schema.TABLES where TABLE_SCHEMA=@schemaName and TABLE_TYPE='BASE TABLE' order by TABLE_NAME";
                    command.Parameters.AddWithValue("@schemaName", DbName);
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                            names.Add(Conversion.C.Str(reader[0]));
                    }
                }
                for (int i = 0; i < names.Count; i++)
                {
                    // The id is the 1-based position in name order, not a server id, so it changes
                    // when tables are added or removed.
                    UserTable table = new UserTable((string)names[i], i + 1, DbName);
                    table.GatherData(conn);
                    Tables[table.Name] = table;
                }
            }
        }

        protected override string CreateTable(UserTable table)
        {
            string cols = "", keys = "";
            foreach (string name in table.ColumnOrder)
            {
                Column col = (Column)table.Columns[name];
                cols += (cols == "" ? "" : ", ") + ColumnDefinition(col);
                // All PRI columns together form one primary key in column order, and each UNI
                // column gets its own single-column unique key.
                if (col.Primary == "PRI")
                    keys += (keys == "" ? "" : ",") + "`" + col.Name + "`";
                else if (col.Primary == "UNI")
                    cols += ", UNIQUE KEY (`" + col.Name + "`)";
            }
            if (keys != "")
                cols += ", PRIMARY KEY (" + keys + ")";
            return "CREATE TABLE `" + table.Name + "` (" + cols + ");";
        }

        protected override string AddColumn(UserTable table, Column col)
        {
            // Keeps the snapshot's column order. For example, with order id, name, code, adding
            // code gives AFTER `name`, and the first column gets FIRST.
            int i = table.ColumnOrder.IndexOf(col.Name);
            return "ALTER TABLE `" + table.Name + "` ADD COLUMN " + ColumnDefinition(col)
                + (i > 0 ? " AFTER `" + table.ColumnOrder[i - 1] + "`" : " FIRST") + ";";
        }

        protected override string AlterColumn(string table, Column col)
        {
            return "ALTER TABLE `" + table + "` MODIFY COLUMN " + ColumnDefinition(col) + ";";
        }

        string ColumnDefinition(Column col)
        {
            // UserTable shortens every "...int(n)" column type to "int"; the data type keeps the width class
            string type = col.Length.StartsWith("int") ? col.Type + col.Length.Substring(3) : col.Length;
            string def = "`" + col.Name + "` " + type + (col.IsNull == "NO" ? " NOT NULL" : " NULL");
            // MariaDB reports string defaults already quoted and a missing default as NULL
            string dflt = col.DefaultVal;
            // For example, ''abc'' becomes 'abc'. The length above 3 keeps a bare '' (an
            // empty-string default) as it is.
            if (dflt.StartsWith("''") && dflt.EndsWith("''") && dflt.Length > 3)
                dflt = dflt.Substring(1, dflt.Length - 2);
            // "", NULL and 'NULL' all mean no default, so no DEFAULT clause is written.
            if (dflt != "" && dflt != "NULL" && dflt != "'NULL'")
                def += " DEFAULT " + dflt;
            // The auto_increment flag is taken from Status, case-insensitively.
            if (col.Status.ToLower().Contains("auto_increment"))
                def += " AUTO_INCREMENT";
            return def;
        }
    }
}
