/*
 * Keeps each company's settings for the books listed in tbl_books. A book's name and whether it is
 * in use for Users.CompanyId live in tbl_bookcompanywise, keyed by book_fid and company_fid.
 * Insert, update and select take a FieldNames.BooksCompanyWise, delete takes a FieldNames.Books,
 * and all of them go through the private MSDataTier dtrr. Writes report through DisplayMessage
 * with 1 for success, 0 for failure and 2 when a rule refuses the action.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using FieldNames;


namespace MsSqlDb
{
    public class MstBooks : FamsData
    {

        private DAL.MSDataTier dtrr = new DAL.MSDataTier();
        private string uni = "";

        public override int InsertData(object o)
        {
            uni = "0741";
            FieldNames.BooksCompanyWise booksCompanyWise = (FieldNames.BooksCompanyWise)o;
            // The check below expects ids made of book plus a number. Substring(4) takes what
            // follows the first four characters, so book3 gives 3, which is passed to
            // Conversion.C.Int. A Book_Fid shorter than four characters throws before any query
            // runs.
            int i = Conversion.C.Int(booksCompanyWise.Book_Fid.Substring(4));
            string query;
            int q;
            // Books must be switched on in order: activating book3 requires book2 to be in use for
            // this company already, otherwise code 2 is shown and 0 is returned. Book 1, or a book
            // being set to not in use, skips this check.
            if (i > 1 && booksCompanyWise.InUse == 1)
            {
                string sqlQuery = "select * from tbl_bookcompanywise where inuse=1 and book_fid='book";
                q = i - 1;
                query = sqlQuery + q + "' and company_fid=" + Users.CompanyId;
                if (!dtrr.checkloginexist(query, out dtrr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Previous book has to be activated before activating this book.", dtrr.Err);
                    return 0;
                }
            }
            uni = "0742";
            // The delete and the insert run as one batch, so the company ends up with a single row
            // for this book holding the latest name and InUse value, whether or not a row existed
            // before.
            query = "delete from tbl_bookcompanywise where book_fid ='" + booksCompanyWise.Book_Fid.Replace("'", "''") + "' and company_fid=" + Users.CompanyId + ";" +
                    "insert into tbl_bookcompanywise(book_fid, book_name, inuse,company_fid) " +
                    "values('" + booksCompanyWise.Book_Fid.Replace("'", "''") + "','" + booksCompanyWise.Book_Name + "'," + booksCompanyWise.InUse + "," + Users.CompanyId + ")";
            int result = dtrr.UpdateDB(query, out dtrr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Book was successfully created.", dtrr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "I" + "~" + uni + "~" + dtrr.Err);
            }
            return result;
        }

        public override int DeleteData(object o)
        {
            uni = "0743";
            FieldNames.Books booksCompanyWise = (FieldNames.Books)o;
            string query = "delete from tbl_books where book_pid = '" + booksCompanyWise.Book_Pid + "'";
            query = "";
            int result = dtrr.UpdateDB(query, out dtrr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Book was successfully deleted.", dtrr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "D" + "~" + uni + "~" + dtrr.Err);
            }
            return result;
        }
        public override int UpdateData(object o)
        {
            FieldNames.BooksCompanyWise booksCompanyWise = (FieldNames.BooksCompanyWise)o;
            string query;
            uni = "0744";
            // If another book, told apart by comparing book_pid with Book_Fid, already has this
            // name, the method shows code 2 and returns 0.
            query = "select * from tbl_books where book_pid <> '" + booksCompanyWise.Book_Fid + "' and book_name = '" + booksCompanyWise.Book_Name + "'";
            if (dtrr.checkloginexist(query, out dtrr.Err))
            {
                DisplayMessage.ShowMessage(2, "Book with same code already exists.", dtrr.Err);
                return 0;
            }
            else
            {
                uni = "0745";
                query = "update tbl_books set book_name='" + booksCompanyWise.Book_Name + "', inuse=" + booksCompanyWise.InUse + " where book_pid='" + booksCompanyWise.Book_Fid + "'";
                query = "";
                int result = dtrr.UpdateDB(query, out dtrr.Err);
                if (result > 0)
                {
                    DisplayMessage.ShowMessage(1, "Book was successfully updated.", dtrr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "U" + "~" + uni + "~" + dtrr.Err);
                }
                return result;
            }
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.BooksCompanyWise booksCompanyWise = (FieldNames.BooksCompanyWise)o;
            string query;
            // A null Book_Fid lists every book, joined to this company's row if there is one. The
            // yesno column shows Yes for a nonzero inuse and No otherwise. A book with no company
            // row has a null inuse, so the CASE falls to its else branch and shows No.
            if (booksCompanyWise.Book_Fid == null)
            {
                uni = "0746";
                query = "select *,(select case when inuse <> 0 then'Yes' else 'No' end) as yesno "+
                             " from tbl_books left join tbl_bookcompanywise" +
                             " on book_fid=book_pid and company_fid=" + Users.CompanyId + " order by book_pid"; 
            }
            else
            {
                uni = "0747";
                query = "select * from tbl_books left join tbl_bookcompanywise on book_pid=book_fid " +
                        " and company_fid=" + Users.CompanyId + " where book_pid = '" + booksCompanyWise.Book_Fid + "'";
            }
            return dtrr.ExecuteDataTable(query, out dtrr.Err);
        }
    }
}
