/*
 * Holds one database difference as a serializable type, name and status triple that sorts by Type
 * and then by Name through IComparable.
 */
using System;

namespace DatabaseCompare
{
    [Serializable]
    public class DBDifference : IComparable
    {
        private string type;
        private string name;
        private string status;

        public DBDifference(string type, string name, string status)
        {
            this.type = type;
            this.name = name;
            this.status = status;
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Type decides the order and Name is compared only when the Types are equal, so
        /// ("Table","b") sorts before ("View","a"). Anything that is not a DBDifference, including
        /// null, compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            DBDifference other = obj as DBDifference;
            if (other != null)
            {
                if (other.Type != this.Type)
                {
                    return this.Type.CompareTo(other.Type);
                }
                return this.Name.CompareTo(other.Name);
            }
            return 0;
        }
    }
}
