/*
 * Answers lookups named by the first '|'-separated token of a string argument. SelectData returns
 * tables such as existing asset codes, voucher bill numbers, UDF names, chosen master columns, and
 * breakup, cost or balance rows. SelectDataSet returns category and sub-category sets, and
 * SelectObject returns text checks. Every query is limited to Users.CompanyId except the Book
 * list. The purchase-date check calls getPeriod, which asks a period class obtained from
 * GetInstance about each book in use, and text results use the string null to mean nothing to
 * report.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL;

namespace MySqlDb
{
    public class CheckValidation : FamsData
    {
        DataTier dtr = new DataTier();
        public CheckValidation()
        { 

        }
        public override DataTable SelectData(object o)
        {
            // Starts as an empty table, so an unmatched first token returns no rows rather than
            // null.
            DataTable dt = new DataTable();
            String data = Conversion.C.Str(o);
            String selectQuery;
            String[] query = data.Split('|');
            if (query[0] == "asset")
            {
                selectQuery  = "select assetcode from tbl_assetdetails where tbl_assetdetails.company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(selectQuery,out dtr.Err);
            }
            else if (query[0] == "voucher")
            {
                selectQuery = "select assetcode,voucherbillno from  tbl_assetdetails,tbl_assetvouchers where assetdetail_pid=assetdetail_fid and  tbl_assetdetails.company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "udf")
            {
                selectQuery = "select assetcode,fieldname from tbl_udfdetails,tbl_assetdetails,tbl_udfmaster where udf_PID=udf_fid and assetdetail_pid=assetdetail_fid and tbl_assetdetails.company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            
            }
            else if (query[0] == "master")
            {
                // The table name and column list are each passed through QuoteIdentifiers, so
                // master|code, name|tbl_x selects those two columns from tbl_x. company_fid is
                // qualified by the same quoted table name.
                string masterTable = QuoteIdentifiers(query[2]);
                selectQuery = "select " + QuoteIdentifiers(query[1]) + " from " + masterTable + " where " + masterTable + ".company_fid= " + Users.CompanyId + "";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "assetbreakup")
            {
                selectQuery = "SELECT assetdetail_pid,assetcode,details,assetdetail_fid,amount from tbl_assetdetails left join   tbl_assetcostbreakup on assetdetail_fid = tbl_assetdetails.assetdetail_pid where tbl_assetdetails.company_fid =" + Users.CompanyId;
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "wip_bk2")
            {
                // Left joins keep assets that have no cost or WIP status row, with those columns
                // null, so every asset of the company appears at least once.
                selectQuery = "select assetcode,changedate,usedate,assettype_fid,purchasedate,ParentId,description from tbl_assetdetails left join tbl_assetcost on tbl_assetcost.assetdetail_fid= tbl_assetdetails.assetdetail_pid left join tbl_wipstatus on tbl_wipstatus.assetdetail_fid = assetdetail_pid where tbl_assetdetails.company_fid = " + Users.CompanyId;
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "Book")
            {
                // The only branch here without a company filter; it returns every row of
                // tbl_books.
                selectQuery = "SELECT * FROM tbl_books";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "assetdetailsid")
            {
                // Returns all detail rows for one asset code. The code is escaped by doubling
                // single quotes before it is embedded.
                selectQuery = "select * from tbl_assetdetails  where assetcode='" + query[1].Replace("'", "''") + "' and company_fid=" + Users.CompanyId + ";";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "assetbalance")
            {
                selectQuery = " SELECT Distinct assetdetail_fid FROM tbl_assetdetailbalances  where company_fid=" + Users.CompanyId + ";";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            else if (query[0] == "assetusepurchasedate")
            {
                selectQuery = " SELECT  * FROM tbl_assetcost where assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails  where assetcode='" + query[1].Replace("'", "''") + "' and company_fid=" + Users.CompanyId + ") and company_fid =" + Users.CompanyId + "";
                dt = dtr.ExecuteDataTable(selectQuery, out dtr.Err);
            }
            
            return dt;
        }
        /// <summary>
        /// Sends two statements in one call, so the returned DataSet holds two tables. The first
        /// lists sub-categories (parent id above 0), with their own and their parent's names
        /// lowercased. The second lists root categories (parent id 0). The local dt is not used.
        /// </summary>
        public override DataSet SelectDataSet(object o)
        {
            DataTable dt = new DataTable();
            String selectQuery = "";
            String data = Conversion.C.Str(o);
            String[] query = data.Split('|');
            if (query[0] == "AssetSubCategory")
            {
                // The correlated subquery fetches the parent's name by matching the inner
                // assetcategory_pid to this row's assetcategory_parentId within the same company.
                selectQuery = "SELECT lcase(assetcategoryname) as assetcategoryname," +
                                "(select lcase(assetcategoryname) from tbl_assetcategory as innertbl" +
                                " where innertbl.company_fid=" + Users.CompanyId + 
                                " and innertbl.assetcategory_pid=tbl_assetcategory.assetcategory_parentId)" +
                                " as assetcategorynameparent,tbl_assetcategory.assetcategory_pid" +
                                                ",tbl_assetcategory.assetcategory_parentId" +
                                " FROM tbl_assetcategory where company_fid= " +
                                Users.CompanyId + " and  assetcategory_ParentID >0;";

                selectQuery += " SELECT lcase(assetcategoryname)as assetcategoryname,assetcategory_pid " +
                                " FROM tbl_assetcategory where company_fid= "
                               + Users.CompanyId + " and  assetcategory_ParentID =0;";

            }

            return dtr.ExecuteDataSet(selectQuery, out dtr.Err);
        }

        public override object SelectObject(Object o)
        {
            String validity = Conversion.C.Str(o);
            string[] validityInfo = validity.Split('|');
            int i;
            Object result = "";
            string m="";
            // Expects purchasedate|date|value. Each book with inuse = 1 and ITBook = 0 is checked
            // through getPeriod, and books whose result is 0 are collected in m.
            if (validityInfo[0] == "purchasedate")
            {
                String bookQuery;
                bookQuery = "select book_fid, ITBook from tbl_bookcompanywise inner join tbl_books on tbl_books.book_pid=tbl_bookcompanywise.book_fid where tbl_bookcompanywise.company_fid =" + Users.CompanyId + " and inuse = 1 and ITBOOK=0";
                DataTable books = dtr.ExecuteDataTable(bookQuery, out dtr.Err);
                if (books.Rows.Count > 0)
                {
                    for (i = 0; i < books.Rows.Count ; i++)
                    {
                        // Argument order differs from the input string: the book id comes from the
                        // query row, the number from the third part and the date from the second.
                        result = getPeriod(Conversion.C.Str(books.Rows[i][0]), Conversion.C.Dbl(validityInfo[2]), validityInfo[1]);
                        if (Conversion.C.Int(result) == 0)
                        {
                            m = m + Conversion.C.Str(books.Rows[i][0]) + ",";
                        }
                    }
                }
                else
                {
                    // Returns at once with a message when the company has no matching books, so
                    // the period check never runs.
                    result = "No books in use for the selected company.";
                    return result;
                }

                if (m == "")
                {
                    // The text null, not a null reference, signals that every book has a period
                    // for the date.
                    result = "null";

                }
                else
                {
                    // Drops the trailing comma from m: books 2 and 5 failing give m = 2,5, and the
                    // message ends with for 2,5.
                    result = "No periods defined in period master for the purchase date for " + m.Substring(0, m.Length - 1) + ".";
                }
                return result;
            }
            else if (validityInfo[0] == "ParentAssetCode")
            {
                string query="";
                // Resolves an asset code to its assetdetail_pid as text, or returns the text null
                // when no row matches; only the first row is used.
                query = "select Assetdetail_pid from tbl_assetdetails where tbl_assetdetails.company_fid ="+Users.CompanyId+" and assetcode ='"+validityInfo[1].Replace("'", "''")+"'";
                DataTable dt = dtr.ExecuteDataTable(query, out dtr.Err);
                if(dt.Rows.Count > 0)
                { 
                    return Conversion.C.Str(dt.Rows[0]["Assetdetail_pid"]);
                }
                else
                {
                    return "null";
                }
            }
            return "null";
        }
        /// <summary>
        /// Splits on commas, trims each name, doubles any backtick inside it and wraps it in
        /// backticks. The input  code, name  becomes code and name each enclosed in backticks,
        /// joined by a comma without a space.
        /// </summary>
        private static string QuoteIdentifiers(string names)
        {
            string[] parts = names.Split(',');
            for (int j = 0; j < parts.Length; j++)
            {
                parts[j] = "`" + parts[j].Trim().Replace("`", "``") + "`";
            }
            return string.Join(",", parts);
        }
        public int getPeriod(string bookid, double dep, string date)
        {
            // The period class is obtained by name through GetInstance, and fresh controls are
            // passed only to satisfy GetClass; nothing here reads them afterward.
            FamsData fd = (FamsData)Fams_Control_Panel.GetInstance.GetClass("MstPeriods", new DataGridView(), new ProgressBar(), new Label(), new DataGridView());
            String mydata = "";
            // A value of zero or less selects the new form of the request and anything above zero
            // selects old. For example, 0 with book 3 sends new|date|3.
            if (dep <= 0)
            {
                mydata = "new|" + date + "|" + bookid;
            }
            else
            {
                mydata = "old|" + date + "|" + bookid;
            }
            Object o = fd.SelectObject(mydata);

            // A null answer is turned into 0, which SelectObject's purchasedate branch counts as a
            // book with no period for the date.
            if (o == null)
            {
                return 0;
            }
            return Conversion.C.Int(o);
        }
    }

}
