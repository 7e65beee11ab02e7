/*
 * Holds one book-per-company record as plain property-backed fields. Only Book_Name changes data
 * on read, doubling each single quote so the value can sit inside a SQL string literal.
 */
using System;
namespace FieldNames
{
    public class BooksCompanyWise
    {
        private string book_fid;
        private Int32 bookComp_pid;
        private Int32 inuse;
        private string book_name;

        public BooksCompanyWise()
        {
        }

        public string Book_Fid
        {
            get { return book_fid; }
            set { book_fid = value; }
        }
        public string Book_Name
        {
            // Requires book_name to be set, or Replace throws on read; "O'Neil" reads back as
            // "O''Neil".
            get { return book_name.Replace("'", "''"); }
            set { book_name = value; }
        }
        public Int32 InUse
        {
            get { return inuse; }
            set { inuse = value; }
        }
        public Int32 BookComp_Pid
        {
            get { return bookComp_pid; }
            set { bookComp_pid = value; }
        }
    }
}
