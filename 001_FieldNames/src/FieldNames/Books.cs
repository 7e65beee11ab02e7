/*
 * Holds a string key and a name; the key is returned as stored, while the name getter doubles each
 * single quote on every read.
 */
using System;

namespace FieldNames
{
    public class Books
    {
        #region Fields

        private string book_pid;
        private string systembookname;

        #endregion Fields

        #region Accessors

        /// <summary>
        /// Primary Key of Books
        /// </summary>
        public string Book_Pid
        {
            get { return book_pid; }
            set { book_pid = value; }
        }

        /// <summary>
        /// System Name of Books
        /// </summary>
        public string SystemBookName
        {
            // Needs a value set first: the field starts null and Replace is called on it directly.
            get { return systembookname.Replace("'", "''"); }
            set { systembookname = value; }
        }

        #endregion Accessors
    }
}
