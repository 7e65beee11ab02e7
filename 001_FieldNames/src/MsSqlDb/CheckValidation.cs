/*
 * Answers validation lookups for the company in Users.CompanyId. SelectData turns a pipe-separated
 * request into one of three fixed queries, or a query on a caller-named table and columns, and
 * returns the rows. SelectObject checks that each non-IT book in use has a period for a purchase
 * date, calling getPeriod once per book. getPeriod in turn asks the MstPeriods data class obtained
 * through the control panel. Both use one MSDataTier, whose Err field receives each query's error
 * text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace MsSqlDb
{
    public class CheckValidation : FamsData
    {
        private DAL.MSDataTier dtr = new DAL.MSDataTier();

        public CheckValidation()
        {
        }

        /// <summary>
        /// Wraps a value as a SQL string literal with quotes doubled: null becomes '' and "A'B"
        /// becomes 'A''B'.
        /// </summary>
        private static string SqlString(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Brackets each comma-separated name and each dot-separated part, leaving * alone and
        /// doubling ]. So "t.col, x]y" becomes "[t].[col],[x]]y]" and "t.*" becomes "[t].*".
        /// </summary>
        private static string SqlIdentifier(string value)
        {
            string[] names = (value ?? "").Split(',');
            for (int i = 0; i < names.Length; i++)
            {
                string[] segments = names[i].Trim().Split('.');
                for (int j = 0; j < segments.Length; j++)
                {
                    if (segments[j] != "*")
                    {
                        segments[j] = "[" + segments[j].Replace("]", "]]") + "]";
                    }
                }
                names[i] = string.Join(".", segments);
            }
            return string.Join(",", names);
        }

        public override DataTable SelectData(object obj)
        {
            DataTable table = new DataTable();
            // The request is kind|columns|table; any kind other than the four below yields an
            // empty table.
            string[] parts = Conversion.C.Str(obj).Split('|');
            string query;
            if (parts[0] == "asset")
            {
                query = "select assetcode from tbl_assetdetails where tbl_assetdetails.company_fid=" + SqlString(Users.CompanyId);
                table = dtr.ExecuteDataTable(query, out dtr.Err);
            }
            else if (parts[0] == "voucher")
            {
                query = "select assetcode,voucherbillno from  tbl_assetdetails,tbl_assetvouchers where assetdetail_pid=assetdetail_fid and  tbl_assetdetails.company_fid=" + SqlString(Users.CompanyId);
                table = dtr.ExecuteDataTable(query, out dtr.Err);
            }
            else if (parts[0] == "udf")
            {
                query = "select assetcode,fieldname from tbl_udfdetails,tbl_assetdetails,tbl_udfmaster where udf_PID=udf_fid and assetdetail_pid=assetdetail_fid and tbl_assetdetails.company_fid=" + SqlString(Users.CompanyId);
                table = dtr.ExecuteDataTable(query, out dtr.Err);
            }
            else if (parts[0] == "master")
            {
                // The master kind needs at least three parts, or indexing parts[2] throws. For
                // example, "master|assetcode|tbl_a" runs select [assetcode] from [tbl_a] filtered
                // by company.
                string table2 = SqlIdentifier(parts[2]);
                query = "select " + SqlIdentifier(parts[1]) + " from " + table2 + " where " + table2 + ".company_fid= " + SqlString(Users.CompanyId);
                table = dtr.ExecuteDataTable(query, out dtr.Err);
            }
            return table;
        }

        public override object SelectObject(object obj)
        {
            string[] parts = Conversion.C.Str(obj).Split('|');
            object result = "";
            string missingBooks = "";
            // The request is purchasedate|date|depreciation. Any other kind returns "", rather
            // than echoing the request as the base class does.
            if (parts[0] == "purchasedate")
            {
                string query = "select book_fid, ITBook from tbl_bookcompanywise inner join tbl_books on tbl_books.book_pid=tbl_bookcompanywise.book_fid where tbl_bookcompanywise.company_fid =" + SqlString(Users.CompanyId) + " and inuse = 1 and ITBOOK=0";
                DataTable books = dtr.ExecuteDataTable(query, out dtr.Err);
                if (books.Rows.Count > 0)
                {
                    for (int i = 0; i < books.Rows.Count; i++)
                    {
                        // result is overwritten on each pass; only missingBooks decides the
                        // outcome after the loop.
                        result = getPeriod(Conversion.C.Str(books.Rows[i][0]), Conversion.C.Dbl(parts[2]), parts[1]);
                        if (Conversion.C.Int(result) == 0)
                        {
                            missingBooks = missingBooks + Conversion.C.Str(books.Rows[i][0]) + ",";
                        }
                    }
                }
                else
                {
                    result = "No books in use for the selected company.";
                    return result;
                }

                // The string "null", not a null reference, means every book has a period. If books
                // 3 and 7 are missing, the list "3,7," loses its trailing comma.
                if (missingBooks == "")
                {
                    result = "null";
                }
                else
                {
                    result = "No periods defined in period master for the purchase date for " + missingBooks.Substring(0, missingBooks.Length - 1) + ". If Period is defined then please check if accrued depreciation is put even if the asset is a new asset.";
                }
            }
            return result;
        }

        public int getPeriod(string bookid, double dep, string date)
        {
            FamsData periods = (FamsData)Fams_Control_Panel.GetInstance.GetClass("MstPeriods", new DataGridView(), new ProgressBar(), new Label(), new DataGridView());
            string request;
            // A value of 0 or below asks for a new-asset period. So dep 0 sends new|date|book, and
            // 1500 sends old|date|book.
            if (dep <= 0d)
            {
                request = "new|" + date + "|" + bookid;
            }
            else
            {
                request = "old|" + date + "|" + bookid;
            }

            object period = periods.SelectObject(request);
            // A null answer counts as no period, the same as 0, which SelectObject then reports.
            if (period == null)
            {
                return 0;
            }
            return Conversion.C.Int(period);
        }
    }
}
