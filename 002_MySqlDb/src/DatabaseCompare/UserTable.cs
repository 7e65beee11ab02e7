/*
 * Holds one table's column definitions for schema comparison, filled from either SQL Server or
 * MySQL. Each GatherData overload reads the catalog rows in column position order. It stores every
 * column as a Column in the Columns hashtable, keyed by name, and appends the name to ColumnOrder.
 * CompareColumns then matches two tables name by name through Column.CompareTo and ignores column
 * order.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using MySql.Data.MySqlClient;

namespace DatabaseCompare
{
    [Serializable]
    public class UserTable:DatabaseObject
    {
        /// <summary>
        /// Keyed by column name, so a later row with the same name replaces the earlier entry while
        /// ColumnOrder lists the name twice.
        /// </summary>
        private Hashtable columns = null;

        public UserTable(string name, int id,string dbname)
            : base(name, id,dbname)
        {
            columns = new Hashtable();
        }

        public Hashtable Columns
        {
            get { return columns; }
            // Replacing the hashtable leaves ColumnOrder untouched, so the two can then describe
            // different columns.
            set { columns = value; }
        }

        private ArrayList columnOrder = new ArrayList();

        /// <summary>Column names in the table's own order (Columns does not keep it).</summary>
        public ArrayList ColumnOrder
        {
            get { return columnOrder; }
        }

        /// <summary>
        /// Both overloads append to the collections without clearing them, so a second GatherData
        /// call duplicates every name in ColumnOrder.
        /// </summary>
        public override void GatherData(SqlConnection conn)
        {
            GetColumnData(conn);
        }

        public override void GatherData(MySqlConnection conn)
        {
            GetMyColumnData(conn);
        }

        void GetColumnData(SqlConnection conn)
        {
            using (SqlCommand command = conn.CreateCommand())
            {
                // The two constant '1' columns fill the last two Column arguments, which on MySQL
                // carry COLUMN_KEY and COLUMN_DEFAULT.
                command.CommandText = "select name,  type_name(xtype) as type, length,isnullable as isnull,status,'1','1' from syscolumns where id=@id order by colorder";
                command.Parameters.Add("@id", Id);

                // Any exception while querying or reading is caught and dropped, and the columns
                // read before it stay in both collections.
                try
                {
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            columnOrder.Add(Conversion.C.Str(reader[0]));
                            columns[Conversion.C.Str(reader[0])] = new Column(Conversion.C.Str(reader[0]), Conversion.C.Str(reader[1]), Conversion.C.Str(reader[2]), Conversion.C.Str(reader[3]), Conversion.C.Str(reader[4]),Conversion.C.Str(reader[5]),Conversion.C.Str(reader[6]));
                        }
                    }
                }
                catch
                {
                }
            }
        }

        void GetMyColumnData(MySqlConnection conn)
        {
            using (MySqlCommand command = conn.CreateCommand())
            {
                command.CommandText = "select COLUMN_NAME as name, DATA_TYPE as type,COLUMN_TYPE as length,is_nullable as isnull,EXTRA as status,COLUMN_KEY,COLUMN_DEFAULT from information_schema.COLUMNS where TABLE_NAME=@tableName and TABLE_SCHEMA=@schemaName order by ORDINAL_POSITION";
                command.Parameters.AddWithValue("@tableName", this.Name);
                command.Parameters.AddWithValue("@schemaName", this.DbName);

                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string tmp = Conversion.C.Str(reader[2]);
                        // Integer types lose their display width, so int(10) unsigned and int(11)
                        // unsigned both become int unsigned and compare equal; other types keep
                        // the full COLUMN_TYPE text.
                        if (tmp.Contains("int(") && tmp.Contains("unsigned"))
                            tmp = "int unsigned";
                        else if (tmp.Contains("int(") && !tmp.Contains("unsigned"))
                            tmp = "int";

                        columnOrder.Add(Conversion.C.Str(reader[0]));
                        columns[Conversion.C.Str(reader[0])] = new Column(Conversion.C.Str(reader[0]), Conversion.C.Str(reader[1]), tmp, Conversion.C.Str(reader[3]), Conversion.C.Str(reader[4]), Conversion.C.Str(reader[5]), Conversion.C.Str(reader[6]));
                    }
                }
            }
        }

        protected override bool CompareColumns(DatabaseObject obj)
        {
            // Equal counts plus every name being found in the other table make the match one to
            // one, because names are unique keys. The cast throws if obj is not a UserTable.
            if (Columns.Values.Count != ((UserTable)obj).Columns.Values.Count)
            {
                return false;
            }

            foreach (Column currCol in Columns.Values)
            {
                Column col = ((UserTable)obj).Columns[currCol.Name] as Column;
                if (col == null)
                {
                    return false;
                }

                if (!currCol.CompareTo(col))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
