/*
 * Holds one table column's description as strings and decides whether two such descriptions match.
 * The constructor stores each value and quotes the default for character lengths. CompareTo then
 * requires every field to be equal, except that a parenthesised size may be smaller on this side.
 */
using System;
using Conversion;

namespace DatabaseCompare
{
    [Serializable]
    public class Column
    {
        public Column(string name, string type, string length, string isNull, string status, string primary, string defaultVal)
        {
            this.name = name;
            this.type = type;
            this.length = length;
            this.isNull = isNull;
            this.status = status;
            this.primary = primary;
            // A non-empty default is wrapped in single quotes when the length text, lower-cased,
            // contains "char". For example, length VARCHAR(20) with default abc stores 'abc',
            // while a length of int(11) keeps 0 unquoted.
            if (defaultVal != "" && (length.ToLower().Contains("char")))
                this.defaultVal = "'" + defaultVal + "'";
            else
                this.defaultVal = defaultVal;
        }
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        private string length;

        public string Length
        {
            get { return length; }
            set { length = value; }
        }
        private string isNull;

        public string IsNull
        {
            get { return isNull; }
            set { isNull = value; }
        }
        private string status;

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
        private string primary;

        public string Primary
        {
            get { return primary; }
            set { primary = value; }
        }
        private string defaultVal;

        public string DefaultVal
        {
            get { return defaultVal; }
            set { defaultVal = value; }
        }

        /// <summary>
        /// Returns true only when this column can be treated as matching c. When both length texts
        /// contain "(", the text before it must be equal and the number inside the parentheses here
        /// must not exceed c's. Otherwise the two length texts must be identical.
        /// </summary>
        public bool CompareTo(Column c)
        {
            int intgtoa = 0; int intgtob = 0;
            bool ret = true;
            if (length.Contains("(") && c.length.Contains("("))
            {
                string lengtha = length; lengtha = lengtha.Substring(lengtha.IndexOf("(") + 1); lengtha = lengtha.Substring(0, lengtha.IndexOf(")"));
                intgtoa = C.Int(lengtha);
                string lengthb = c.length; lengthb = lengthb.Substring(lengthb.IndexOf("(") + 1); lengthb = lengthb.Substring(0, lengthb.IndexOf(")"));
                intgtob = C.Int(lengthb);
                // Example: varchar(20) against varchar(50) gives true and varchar(50) against
                // varchar(20) gives false. varchar(20) against char(20) gives false because the
                // prefixes differ.
                ret = (((length.Substring(0, length.IndexOf("(")) == c.length.Substring(0, c.length.IndexOf("("))) && (!(intgtoa>intgtob))));
            }
            else
            {
                ret = this.Length == c.Length;
            }
            // All remaining fields, including the already quoted default, are compared with exact,
            // case-sensitive string equality.
            return (this.Name == c.Name && this.Type == c.Type && ret && this.IsNull == c.IsNull && this.Status == c.Status && this.Primary == c.Primary && this.DefaultVal == c.DefaultVal);
        }
    }
}
