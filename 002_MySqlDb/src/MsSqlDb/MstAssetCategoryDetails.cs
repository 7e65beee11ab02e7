/*
 * Inserts, updates, deletes and looks up rows of tbl_assetcategorydetails, each tying an asset
 * category to a book, a period and depreciation settings for the current company. Each write
 * builds one SQL statement by joining the object's properties into text and runs it through the
 * MSDataTier instance. It then shows a success message when the returned count is above zero, and
 * an error message otherwise. SelectData is driven by a string: fixed words pick the book or
 * depreciation-method lists, while pipe-separated strings carry a book id and category, or a
 * detail id. Each call overwrites the uni field with a code that goes into the error detail text.
 */
using System;
using System.Linq;
using System.Web;
using DAL;
using MsSqlDb;
using System.Data;
using FieldNames;

namespace MsSqlDb
{
    public class MstAssetCategoryDetails : FamsData
    {
        /// <summary>
        /// One data-tier instance serves every call on this object. Its Err field receives the
        /// error text of the latest statement and is read right after each call.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Set at the start of each operation and appended to the error detail, so it holds the
        /// code of the last operation run.
        /// </summary>
        string uni = "";
        public override int InsertData(Object o)
        {
            uni = "0601";
            AssetCategoryDetails ObjAssetCategoryDetails = (AssetCategoryDetails)o;
            // Book and depreciation-method ids are written as quoted strings and the other values
            // unquoted as numbers. The company comes from Users.CompanyId, not from the object.
            string sql = "insert into tbl_assetcategorydetails(period_fid, book_fid, depmethod_fid, deprate, shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, assetcategory_fid, company_fid) values (" +
            ObjAssetCategoryDetails.Period_Fid + ",'" +
            ObjAssetCategoryDetails.Book_Fid + "','" +
            ObjAssetCategoryDetails.DepMethod_Fid + "'," +
            ObjAssetCategoryDetails.DepRate + "," +
            ObjAssetCategoryDetails.ShiftApplicable + "," +
            ObjAssetCategoryDetails.DoubleDepRate + "," +
            ObjAssetCategoryDetails.TripleDepRate + "," +
            ObjAssetCategoryDetails.WriteOffBelowLimit + "," +
            ObjAssetCategoryDetails.WriteOffWdvPercent + "," +
            ObjAssetCategoryDetails.WriteOffWdvPercentForSlmOnly + "," +
            ObjAssetCategoryDetails.AssetCategory_Fid + "," +
            Users.CompanyId + ")";
            int intRetVal = dtr.UpdateDB(sql, out dtr.Err);

            // A count above zero counts as success. Otherwise the detail is "M" + Users.GPName +
            // "I" + uni + Err, which here gives "M", the GP name, "I0601" and then the error text.
            if (intRetVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category detail was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return intRetVal;
        }

        public override int UpdateData(Object o)
        {
            AssetCategoryDetails ObjAssetCategoryDetails = (AssetCategoryDetails)o;
            uni = "0602";
            // Only the depreciation method, rates, shift flag and write-off settings change.
            // Period, book, category and company stay as inserted, and the row is matched by
            // AssetCategoryDetail_Pid alone.
            string sql = "update tbl_assetcategorydetails set depmethod_fid='" +
                ObjAssetCategoryDetails.DepMethod_Fid + "', deprate=" +
                ObjAssetCategoryDetails.DepRate + 
                ", shiftapplicable=" + ObjAssetCategoryDetails.ShiftApplicable + 
                ", doubledeprate=" + ObjAssetCategoryDetails.DoubleDepRate + 
                ", tripledeprate=" + ObjAssetCategoryDetails.TripleDepRate +
                ", writeoffbelowlimit=" + ObjAssetCategoryDetails.WriteOffBelowLimit +
                ", writeoffwdvpercent=" + ObjAssetCategoryDetails.WriteOffWdvPercent +
                ", writeoffwdvpercentForSLMOnly=" + ObjAssetCategoryDetails.WriteOffWdvPercentForSlmOnly +
                " where assetcategorydetail_pid = " + ObjAssetCategoryDetails.AssetCategoryDetail_Pid;


            int intRetVal = dtr.UpdateDB(sql, out dtr.Err);

            if (intRetVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category detail was successfully updated.", dtr.Err);
            }
            else
            {
                // Same detail layout as insert, but with "U" and code 0602.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return intRetVal;
        }

        public override int DeleteData(Object o)
        {
            uni = "0603";
            AssetCategoryDetails ObjAssetCategoryDetails = (AssetCategoryDetails)o;
            // Removes the one row with that detail id, comparing the id as a quoted literal.
            string sql = "delete from tbl_assetcategorydetails where assetcategorydetail_pid = '" + ObjAssetCategoryDetails.AssetCategoryDetail_Pid + "'";
            int intRetVal = dtr.UpdateDB(sql, out dtr.Err);
            if (intRetVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category detail was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return intRetVal;
        }

        public override DataTable SelectData(Object o)
        {
            // Branch order matters: "InsertPeriod" also contains "Period", so it must be tested
            // first or that key would fall into the Period branch.
            if (o.ToString() == "Book")
            {
                uni = "0604";
                // Books in use, leaving out those with itbook set to 1, that are linked to the
                // current company.
                return dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and itbook<>1 and book_pid=book_fid  and tbl_bookcompanywise.company_fid=" + Users.CompanyId, out dtr.Err);
            }
            else if (o.ToString() == "Dep")
            {
                uni = "0605";
                // Depreciation methods linked to the current company through
                // tbl_depmethodcompanywise.
                return dtr.ExecuteDataTable("select * from tbl_depreciationmethods,tbl_depmethodcompanywise where depmethod_pid=depmethod_fid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId, out dtr.Err);
            }
            else if (o.ToString().Contains("InsertPeriod"))
            {
                uni = "0606";
                // Expects "key|bookId|categoryId". For "InsertPeriod|book1|5", the first cut gives
                // "book1|5", the second gives "book1", and the category is "5". With fewer than
                // two pipes, the second Substring gets a length of -1 and throws.
                string strBookFid = o.ToString();
                strBookFid = strBookFid.Substring(strBookFid.IndexOf("|") + 1);
                strBookFid = strBookFid.Substring(0, strBookFid.LastIndexOf("|")).Replace("'", "''");
                string strCategory = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1).Replace("'", "''");
                string strCondition="";
                // For category "0" the list is "(0)", so only a period with id 0 is excluded.
                // Otherwise the result lists only the book's periods that have no detail row yet
                // for that category.
                if (strCategory != "0")
                {
                    strCondition="(select period_fid from tbl_assetcategorydetails where assetcategory_fid = '" + strCategory + "')";
                }
                else
                {
                    strCondition = "(0)";
                }
                // The period label joins start and end dates formatted with SQL Server style 105,
                // day-month-year separated by dashes.
                return dtr.ExecuteDataTable("select  convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_pid from tbl_periods where book_fid='" + strBookFid + "' and  company_fid=" + Users.CompanyId + " and period_pid not in " + strCondition, out dtr.Err);
            }
            else if (o.ToString().Contains("Period"))
            {
                uni = "0607";
                // Same parsing as the InsertPeriod branch, but this one returns the opposite set:
                // the book's periods that already have a detail row for the category.
                string strBookFid = o.ToString();
                strBookFid = strBookFid.Substring(strBookFid.IndexOf("|") + 1);
                strBookFid = strBookFid.Substring(0, strBookFid.LastIndexOf("|")).Replace("'", "''");
                string strCategory = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1).Replace("'", "''");
                return dtr.ExecuteDataTable("select  convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_pid from tbl_periods where book_fid='" + strBookFid + "' and  company_fid=" + Users.CompanyId + " and period_pid in (select period_fid from tbl_assetcategorydetails where assetcategory_fid = '" + strCategory + "')", out dtr.Err);
            }
            else if (o.ToString().Contains("DetailData"))
            {
                uni = "0608";
                // The text after the last pipe is taken as the detail id. With no pipe,
                // LastIndexOf gives -1, so the whole string is used.
                string strDetailPid = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1).Replace("'", "''");
                return dtr.ExecuteDataTable("select * from tbl_assetcategorydetails where assetcategorydetail_pid ='" + strDetailPid + "'", out dtr.Err);
            }
            else
            {
                // Any other key gives an empty table rather than null.
                return new DataTable();
            }
        }
    }
}
