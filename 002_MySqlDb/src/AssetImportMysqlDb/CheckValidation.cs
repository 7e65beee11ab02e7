/*
 * Answers lookup requests from an import-validation step by running MySQL queries against the
 * current company's data. Each public override turns its single argument into text and splits it
 * on '|'. The first piece picks a query, and later pieces carry arguments such as an asset code,
 * or a column list and a table name. SelectData returns one table, SelectDataSet returns several
 * result sets from one batch, and SelectObject returns a message or a key as text. For purchase
 * dates, SelectObject calls getPeriod once per in-use book, and getPeriod passes the request on to
 * the FamsData instance obtained under the name MstPeriods.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DAL;
using Telerik.Web.UI;
using Conversion;
using FieldNames;
using MySql.Data.MySqlClient;

namespace AssetImportMysqlDb
{
    #region All Valiodation 
    public class  CheckValidation : FamsData
    {

        /// <summary>
        /// A single DataTier serves every call on this instance; each query passes dtr.Err as its
        /// out argument, so the last error text stays on that shared field after the call.
        /// </summary>
        DataTier dtr = new DataTier();

        #region Select Methond

        /// <summary>
        /// Branches on strarray[0]. An unrecognised key leaves dt as the empty DataTable created
        /// above, so the caller gets zero rows, not null. Keys that read strarray[1] or strarray[2]
        /// need those segments present, or the indexing throws.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            DataTable dt = new DataTable();
            string colname = "";
            string data = C.Str(o);
            string[] strarray = data.Split('|');
            if (strarray[0] == "asset")
            {
                // The company id is wrapped in quotes here as text, while most other branches
                // append it bare.
                colname = "select assetcode from tbl_assetdetails where tbl_assetdetails.company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "voucher")
            {
                 // The comma join matched on assetdetail_pid=assetdetail_fid yields one row per
                 // voucher, so an asset code repeats once for each of its vouchers.
                 colname = "select assetcode,voucherbillno from  tbl_assetdetails,tbl_assetvouchers where assetdetail_pid=assetdetail_fid and  tbl_assetdetails.company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "udf")
            {
                // Joins each UDF value to its asset and to its definition in tbl_udfmaster, giving
                // one row per asset and field-name pair.
                colname = "select assetcode,fieldname from tbl_udfdetails,tbl_assetdetails,tbl_udfmaster where udf_PID=udf_fid and assetdetail_pid=assetdetail_fid and tbl_assetdetails.company_fid='" + Users.CompanyId + "'";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "master")
            {
                // Expects "master|columns|table". For example, "master|locationname|tbl_location"
                // becomes select `locationname` from `tbl_location` where
                // `tbl_location`.company_fid= followed by the company id.
                string tablename = QuoteIdentifiers(strarray[2]);
                colname = "select " + QuoteIdentifiers(strarray[1]) + " from " + tablename + " where " + tablename + ".company_fid= " + Users.CompanyId;
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "assetbreakup")
            {
                // Groups by asset so that all breakup amounts add into totalamount. The left joins
                // keep assets with no breakup rows, and their totalamount comes back NULL. Because
                // the book2 condition sits in the ON clause and not in WHERE, assets without a
                // book2 cost row still appear.
                colname = " SELECT assetdetail_pid,assetcode,details,cost,sum(amount)  as totalamount\n" +
                          "                        from tbl_assetdetails \n" +
                          "                        left join   tbl_assetcostbreakup on assetdetail_fid = tbl_assetdetails.assetdetail_pid \n" +
                          "                        left join tbl_assetcost on  assetdetail_pid = tbl_assetcost.assetdetail_fid and book_fid='book2'\n" +
                          "                        where tbl_assetdetails.company_fid =" + Users.CompanyId + " group by assetdetail_pid;";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "wip_bk2")
            {
                // The left joins keep assets that lack cost or WIP-status rows. tbl_assetcost is
                // not limited to one book, so an asset appears once per cost row it has.
                colname = "select assetcode,changedate,usedate,assettype_fid,purchasedate,ParentId,description from tbl_assetdetails left join tbl_assetcost on tbl_assetcost.assetdetail_fid= tbl_assetdetails.assetdetail_pid left join tbl_wipstatus on tbl_wipstatus.assetdetail_fid = assetdetail_pid where tbl_assetdetails.company_fid = " + Users.CompanyId;
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "Book")
            {
                // The only query in this method with no company filter.
                colname = "SELECT * FROM tbl_books";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "assetdetailsid")
            {
                // Escapes the asset code from segment 1 before quoting it, and returns the full
                // asset row for that code within the company.
                colname = "select * from tbl_assetdetails  where assetcode='"+MySqlHelper.EscapeString(strarray[1])+"' and company_fid=" +Users.CompanyId+ ";";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "assetbalance")
            {
                colname = " SELECT Distinct assetdetail_fid FROM tbl_assetdetailbalances  where company_fid=" + Users.CompanyId + ";";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if(strarray[0]=="assetusepurchasedate")
            {
               // The '=' against the subquery requires the asset code to match at most one asset
               // in the company, because MySQL rejects a scalar subquery that returns several
               // rows. Cost rows for every book are returned.
               colname=" SELECT  * FROM tbl_assetcost where assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails  where assetcode='"+MySqlHelper.EscapeString(strarray[1])+"' and company_fid="+Users.CompanyId+") and company_fid ="+Users.CompanyId+"";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "AssetBlock")
            {
                colname = " SELECT  * FROM tbl_headblock where company_fid =" + Users.CompanyId+"";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }
            else if (strarray[0] == "location")
            {
                colname = " SELECT  * FROM tbl_location where company_fid =" + Users.CompanyId + "";
                dt = dtr.ExecuteDataTable(colname, out dtr.Err);
            }

            return dt;
        } 

        /// <summary>
        /// Splits on commas and then on dots. Each segment is trimmed, has its backticks doubled
        /// and is wrapped in backticks. For example, " a.b , c" becomes "`a`.`b`,`c`". Only plain
        /// names survive this, because an expression or alias would be quoted as one identifier.
        /// </summary>
        private static string QuoteIdentifiers(string names)
        {
            string[] parts = names.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                string[] segments = parts[i].Trim().Split('.');
                for (int j = 0; j < segments.Length; j++)
                {
                    segments[j] = "`" + segments[j].Trim().Replace("`", "``") + "`";
                }
                parts[i] = string.Join(".", segments);
            }
            return string.Join(",", parts);
        }
        #endregion
#region Select DataSet
        /// <summary>
        /// Sends two statements as one batch so that the returned DataSet holds two tables. An
        /// unknown key passes an empty string to ExecuteDataSet.
        /// </summary>
        public override DataSet SelectDataSet(object o)
        {

     
            DataTable dt = new DataTable();
            string val = "";
            string data = C.Str(o);
            string[] strarray = data.Split('|');
            if (strarray[0] == "AssetSubCategory")
            {
                // The correlated subquery looks up each child category's parent name. Names come
                // back lowercased, so any comparison against them must lowercase the other side.
                // Rows with a parent id above 0 are treated as children.
                val = "SELECT lcase(assetcategoryname) as assetcategoryname,(select lcase(assetcategoryname) from tbl_assetcategory as innertbl where innertbl.company_fid=" + Users.CompanyId + " and innertbl.assetcategory_pid=tbl_assetcategory.assetcategory_parentId) as assetcategorynameparent,tbl_assetcategory.assetcategory_pid,tbl_assetcategory.assetcategory_parentId FROM tbl_assetcategory where company_fid= "+Users.CompanyId +" and  assetcategory_ParentID >0;";
                // The second result set lists the top-level categories, which have parent id 0,
                // again lowercased.
                val = val + " SELECT lcase(assetcategoryname)as assetcategoryname,assetcategory_pid  FROM tbl_assetcategory where company_fid= " + Users.CompanyId + " and  assetcategory_ParentID =0;";
            }
            else if (strarray[0] == "AssetBlock")
            {
                val = "SELECT  * FROM tbl_headblock where company_fid =" + Users.CompanyId;
                // The semicolon separates the two statements in the batch; without it the text
                // would not split into two tables.
                val = val + "; SELECT  * FROM tbl_block where company_fid =" + Users.CompanyId;
            }

            return dtr.ExecuteDataSet(val, out dtr.Err);
        }
        #endregion


        /// <summary>
        /// Results are text. The literal string "null" means no problem was found or the key is
        /// unknown, so callers must compare against that string, not against null. For
        /// "purchasedate", segment 1 is the date, segment 2 is the depreciation value and segment 3
        /// is an optional type.
        /// </summary>
        public override object SelectObject(object o)
        {

            string[] st = C.Str(o).Split('|');
            Object count = "";
            string bookname = "";
            if (st[0] == "purchasedate")
            {

                // Only books that are in use for the company and have ITBOOK=0 are checked.
                string str = "select book_fid, ITBook from tbl_bookcompanywise inner join tbl_books on tbl_books.book_pid=tbl_bookcompanywise.book_fid where tbl_bookcompanywise.company_fid =" + Users.CompanyId + " and inuse = 1 and ITBOOK=0";
                DataTable dt = dtr.ExecuteDataTable(str, out dtr.Err);
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // When the fourth segment is missing, an empty type is passed on.
                        if (st.Length < 4)
                        {
                            count = getPeriod(C.Str(dt.Rows[i][0]), C.Dbl(st[2]), st[1], "");
                        }
                        else
                        {
                            count = getPeriod(C.Str(dt.Rows[i][0]), C.Dbl(st[2]), st[1], st[3]);
                        }
                        // A book for which getPeriod yields 0 has no matching period, so its id
                        // joins the comma list.
                        if (C.Int(count) == 0)
                        {
                            bookname = bookname + C.Str(dt.Rows[i][0]) + ",";
                        }
                    }
                }
                else
                {
                    count = "No books in use for the selected company.";
                    return count;
                }
                if (bookname == "")
                {
                    count = "null";
                }
                else
                {
                    // Substring drops the trailing comma. For example, "book2,book3," is reported
                    // as "book2,book3".
                    count = "No periods defined in period master for the purchase date for " + bookname.Substring(0, bookname.Length - 1) + ".";

                }
                return count;
            }
            else if (st[0] == "ParentAssetCode")
            {
                // Returns the asset's primary key as text, or "null" when the code is not found in
                // the company.
                string selstr = "select Assetdetail_pid from tbl_assetdetails where tbl_assetdetails.company_fid =" + Users.CompanyId + " and assetcode ='" + MySqlHelper.EscapeString(st[1]) + "'";
                DataTable dt = dtr.ExecuteDataTable(selstr, out dtr.Err);
                if (dt.Rows.Count > 0)
                {
                    return C.Str(dt.Rows[0]["Assetdetail_pid"]);
                }
                else
                {
                    return "null";
                }
            }
            else
            {
                return "null";
            }
        }
        /// <summary>
        /// A depreciation value of 0 or less selects the "new" prefix, and anything else selects
        /// "old". For dep 0, book "book2" and an empty type, the request becomes "new|" + date +
        /// "|book2|". A null result maps to 0; otherwise the result goes through C.Int.
        /// </summary>
        public int getPeriod(string bookid, double dep, string date, string type)
        {
            FamsData checkPeriod = (FamsData)GetInstance.GetClass("MstPeriods");
            string opr = "";
            if (dep <= 0)
            {
                opr = "new|" + date + "|" + bookid + "|" + type;
            }
            else
            {
                opr = "old|" + date + "|" + bookid + "|" + type;
            }
            Object obj = checkPeriod.SelectObject(opr);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return C.Int(obj);
            }
        }

    }
    #endregion
}
