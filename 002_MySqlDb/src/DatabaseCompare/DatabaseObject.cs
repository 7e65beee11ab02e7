/*
 * Base for database objects that can be loaded from either a SQL Server or a MySQL connection and
 * then compared with each other. Subclasses fill themselves through the GatherData overloads and
 * refine equality by overriding the two comparison hooks, which CompareTo combines.
 */
using System;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace DatabaseCompare
{
    [Serializable]
    public abstract class DatabaseObject
    {
        private string name;
        private string dbName;
        private int id;
        public DatabaseObject(string name, int id, string dbname)
        {
            // Only the constructor lowercases the name; the Name setter stores it as given. A null
            // name throws here.
            this.name = name.ToLower();
            this.id = id;
            this.dbName = dbname;
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string DbName
        {
            get { return dbName; }
            set { dbName = value; }
        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public virtual void GatherData(SqlConnection conn)
        {
        }
        public virtual void GatherData(MySqlConnection conn)
        {
        }
        public bool CompareTo(DatabaseObject obj)
        {
            // The && stops early, so LocalCompare is not called when CompareColumns returns false.
            return CompareColumns(obj)&&LocalCompare(obj);
        }
        protected virtual bool LocalCompare(DatabaseObject obj)
        {
            return true;
        }
        protected virtual bool CompareColumns(DatabaseObject obj)
        {
            return true;
        }
    }
}
