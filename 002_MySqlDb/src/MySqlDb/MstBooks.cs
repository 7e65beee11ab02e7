/*
 * Manages book settings per company in MySQL. The shared tbl_books table lists the books, and
 * tbl_bookcompanywise holds each company's name and in-use flag for them. InsertData writes that
 * company row and requires books to be activated in sequence. SelectData returns either every book
 * with this company's settings or a single book. Messages and the uni step code follow the same
 * scheme as the other data classes.
 */
using System;
using System.Data;
using Conversion;
using System.Security.Cryptography;


namespace MySqlDb
{
    public class MstBooks : FamsData
    {
        DAL.DataTier dtrr = new DAL.DataTier();
        String uni = "";
        /// <summary>
        /// Escapes backslashes before quotes for MySQL literals, where a backslash acts as an
        /// escape character by default.
        /// </summary>
        private static String SqlText(Object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }


        public MstBooks()
        {
        }

        public override int InsertData(Object o)
        {
            uni = "0741";
            FieldNames.BooksCompanyWise Book = (FieldNames.BooksCompanyWise)o;
            // Book_Fid holds "book" followed by a number, and Substring(4) keeps the number:
            // "book3" gives 3. An id shorter than four characters makes Substring throw
            // ArgumentOutOfRangeException.
            int noi = C.Int(Book.Book_Fid.Substring(4));
            // Activating book 3 is refused unless book2 is already in use for this company. Book
            // 1, and any save with InUse other than 1, skips this check.
            if (noi > 1 && Book.InUse == 1)
            {
                string loginexist = "select * from tbl_bookcompanywise where inuse=1 and book_fid='book" + (noi - 1) + "' and company_fid=" + Users.CompanyId + "";
                bool x = dtrr.checkloginexist(loginexist, out dtrr.Err);
                if (!x)
                {
                    DisplayMessage.ShowMessage(2, "Previous book has to be activated before activating this book.", dtrr.Err);
                    return 0;
                }
            }
            uni = "0742";
            // The delete and the insert run as one batch. Saving therefore replaces any existing
            // row for this book and company instead of adding a second one, and the message says
            // created either way.
            String Insertstr = "delete from tbl_bookcompanywise where book_fid ='" + SqlText(Book.Book_Fid) + "' and company_fid=" + Users.CompanyId + ";"
                               + "insert into tbl_bookcompanywise(book_fid, book_name, inuse,company_fid) values('"
                                + SqlText(Book.Book_Fid) + "','" + SqlText(Book.Book_Name) + "'," + Book.InUse + "," + Users.CompanyId + ")";
            int returnID = dtrr.UpdateDB(Insertstr, out dtrr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Book was successfully created.", dtrr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "I" + uni + dtrr.Err);
            }
            return returnID;
        }

        public override int DeleteData(Object o)
        {
            uni = "0743";
            FieldNames.Books Book = (FieldNames.Books)o;
            String DelStr = "delete from tbl_books where book_pid = '" + Book.Book_Pid + "'";
            DelStr = "";
            int returnID = dtrr.UpdateDB(DelStr, out dtrr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Book was successfully deleted.", dtrr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "D" + uni + dtrr.Err);
            }
            return returnID;
        }

        public override int UpdateData(Object o)
        {
            FieldNames.BooksCompanyWise Book = (FieldNames.BooksCompanyWise)o;
            uni = "0744";
            // Looks in the shared list for another book with the same name. A match stops the
            // update with a level-2 message.
            String loginexist = "select * from tbl_books where book_pid <> '" + SqlText(Book.Book_Fid) + "' and book_name = '" + SqlText(Book.Book_Name) + "'";
            bool x = dtrr.checkloginexist(loginexist, out dtrr.Err);
            if (x)
            {
                DisplayMessage.ShowMessage(2, "Book with same code already exists.", dtrr.Err);
                return 0;
            }
            uni = "0745";
            String UpStr = "update tbl_books set book_name='" + Book.Book_Name + "', inuse=" + Book.InUse +
                               " where book_pid='" + Book.Book_Fid + "'";   
            UpStr = "";
            int returnID = dtrr.UpdateDB(UpStr, out dtrr.Err);
            if (returnID > 0)
            {
                DisplayMessage.ShowMessage(1, "Book was successfully updated.", dtrr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",
                "M" + Users.GPName + "U" + uni + dtrr.Err);
            }
            return returnID;
        }
        public override DataTable SelectData(Object o)
        {
            FieldNames.BooksCompanyWise Book = (FieldNames.BooksCompanyWise)o;
            string selectStr = "";
            if (Book.Book_Fid == null)
            {
                uni = "0746";
                // The company filter sits in the join condition, so every book appears even
                // without a company row. MySQL's IF turns inuse into yesno: 1 gives Yes and 0
                // gives No. A missing company row makes inuse null, which makes the test null and
                // the result No.
                selectStr = "select *,if(inuse <> 0,'Yes','No') as yesno from tbl_books left join tbl_bookcompanywise on book_fid=book_pid and company_fid=" + Users.CompanyId + " order by book_pid";


            }
            else
            {
                uni = "0747";
                // A non-null Book_Fid fetches that one book, still joined to this company's
                // settings when they exist.
                selectStr = "select * from tbl_books left join tbl_bookcompanywise on book_pid=book_fid " +
                            " and company_fid=" + Users.CompanyId + " where book_pid = '" + SqlText(Book.Book_Fid) + "'";
            }
            return dtrr.ExecuteDataTable(selectStr, out dtrr.Err);
        }
    }
}
