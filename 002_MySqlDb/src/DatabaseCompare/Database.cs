using System;
using System.Collections;
using System.Text;

namespace DatabaseCompare
{
    /// <summary>
    /// The tables of one database with their columns. A snapshot (serialized by serializer.aspx) is
    /// compared with the live database (UpdateDB.aspx): CompareTo lists the tables that are missing
    /// or differ in the other database, GetChangeScriptFor writes the statements that bring the other
    /// database up to this one. Nothing is dropped.
    /// </summary>
    [Serializable]
    public abstract class Database
    {
        /// <summary>
        /// The connection string is not serialized, so a snapshot holds no credentials. After it is
        /// read back, ConnString stays null until it is set.
        /// </summary>
        [NonSerialized]
        private string connString;
        private string dbName;
        /// <summary>
        /// Keyed by table name, which holds a UserTable.
        /// </summary>
        private Hashtable tables = new Hashtable();

        public Database(string connString, string dbName)
        {
            this.connString = connString;
            this.dbName = dbName;
        }

        public string ConnString
        {
            get { return connString; }
            set { connString = value; }
        }

        public string DbName
        {
            get { return dbName; }
            set { dbName = value; }
        }

        public Hashtable Tables
        {
            get { return tables; }
            set { tables = value; }
        }

        public abstract void LoadObjects();

        /// <summary>
        /// Only tables of this database are checked, so a table found only in the other one is
        /// never reported.
        /// </summary>
        public ArrayList CompareTo(Database other)
        {
            ArrayList list = new ArrayList();
            foreach (UserTable table in tables.Values)
            {
                UserTable otherTable = other.Tables[table.Name] as UserTable;
                if (otherTable == null)
                    list.Add(new DBDifference("Table", table.Name, "Missing"));
                else if (!table.CompareTo(otherTable))
                    list.Add(new DBDifference("Table", table.Name, "Different"));
            }
            // ArrayList.Sort needs DBDifference to be comparable, otherwise it throws.
            list.Sort();
            return list;
        }

        /// <summary>
        /// A difference whose table is absent here is skipped. A missing table is created whole.
        /// Otherwise columns are visited in this table's order: missing ones are added and
        /// differing ones altered. Columns only in the other database stay untouched.
        /// </summary>
        public string GetChangeScriptFor(Database other, ArrayList differences)
        {
            StringBuilder sql = new StringBuilder();
            foreach (DBDifference diff in differences)
            {
                UserTable table = tables[diff.Name] as UserTable;
                if (table == null)
                    continue;
                UserTable otherTable = other.Tables[diff.Name] as UserTable;
                if (otherTable == null)
                {
                    sql.Append(CreateTable(table));
                    continue;
                }
                foreach (string name in table.ColumnOrder)
                {
                    Column col = (Column)table.Columns[name];
                    Column otherCol = otherTable.Columns[col.Name] as Column;
                    if (otherCol == null)
                        sql.Append(AddColumn(table, col));
                    else if (!col.CompareTo(otherCol))
                        sql.Append(AlterColumn(table.Name, col));
                }
            }
            return sql.ToString();
        }

        protected abstract string CreateTable(UserTable table);
        protected abstract string AddColumn(UserTable table, Column col);
        protected abstract string AlterColumn(string table, Column col);
    }
}
