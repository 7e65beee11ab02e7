/*
 * Reads and writes depreciation settings rows in tbl_assetcategorydetails and looks up the books,
 * methods and periods used to fill them, scoped by Users.CompanyId. Each write builds its SQL by
 * joining AssetCategoryDetails values into a string, runs it through the shared DataTier and
 * reports the result with DisplayMessage.ShowMessage. Each method first stores an operation code
 * in uni; on failure that code is joined with a letter and the DataTier error text to form the
 * message shown. SelectData takes either a Hashtable or a string whose content chooses the query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DAL;

namespace MySqlDb
{
    public class MstAssetCategoryDetails : FamsData
    {
        #region "Declarations"
        
        /// <summary>
        /// Shared by every method. Each call writes its error text into dtr.Err through the out
        /// parameter, and that field is read right after the call to build the message.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Operation code set by each method. For example, a failed insert shows "M" + Users.GPName
        /// + "I0601" + the error text.
        /// </summary>
        string uni = "";

        #endregion

        #region "Manual Methods"
        /// <summary>
        /// o must be an AssetCategoryDetails, or the cast throws InvalidCastException. The company
        /// id comes from Users.CompanyId, not from o.
        /// </summary>
        public override int InsertData(object o)
        {
            this.uni = "0601";
            FieldNames.AssetCategoryDetails f = (FieldNames.AssetCategoryDetails)o;

            // The values follow the column list one for one, so a new column needs its value at
            // the same position. Book_Fid, DepMethod_Fid and ResidualType are quoted; the rest are
            // written unquoted.
            string sql = "insert into tbl_assetcategorydetails(period_fid, book_fid, depmethod_fid, deprate, shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, assetcategory_fid, company_fid,nousageperiod,noprorataBlock,noprorataBlock_Month,days180,lessthan180rate,CalculateDeprOnExpiry_Category,considerresidualwriteoff,residualvalue,residualtype) " +
                "values (" + f.Period_Fid + ",'" + f.Book_Fid + "','" + f.DepMethod_Fid + "'," + f.DepRate + "," + f.ShiftApplicable + "," + f.DoubleDepRate + "," + f.TripleDepRate + "," + f.WriteOffBelowLimit + "," + f.WriteOffWdvPercent + "," + f.WriteOffWdvPercentForSlmOnly + "," + f.AssetCategory_Fid + "," + Users.CompanyId + "," + f.UsageApplicable + "," + f.NoProrataBlock + "," + f.NoProrataBlock_Month + "," + f.DaysCalculationApplicable + "," + f.DoubleDaysRate + "," + f.CalculateDeprOnExpiry_Category + "," + f.ConsiderResidualWriteoff +"," + f.ResidualValue + ",'" + f.ResidualType + "')";

            int result = this.dtr.UpdateDB(sql, out this.dtr.Err);
            // A count above zero is treated as success. Zero or less takes the error path, and the
            // count is returned in both cases.
            if (result > 0) { DisplayMessage.ShowMessage(1, "Asset category detail was successfully created.", this.dtr.Err); }
            else
            {

                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + this.uni + this.dtr.Err);
            }
            return result;
        }

        public override int UpdateData(object o)
        {
            FieldNames.AssetCategoryDetails f = (FieldNames.AssetCategoryDetails)o;
            this.uni = "0602";
            // Only the depreciation settings change. The row is chosen by AssetCategoryDetail_Pid,
            // and period, book and category stay as stored. If no row matches, the count is zero
            // and the error message appears.
            string sql = "update tbl_assetcategorydetails set depmethod_fid='" + f.DepMethod_Fid + "', deprate=" + f.DepRate + ", shiftapplicable=" + f.ShiftApplicable + ", doubledeprate=" + f.DoubleDepRate + ", tripledeprate=" + f.TripleDepRate + ", writeoffbelowlimit=" + f.WriteOffBelowLimit + ", writeoffwdvpercent=" + f.WriteOffWdvPercent + ", writeoffwdvpercentForSLMOnly=" + f.WriteOffWdvPercentForSlmOnly
            + " ,nousageperiod =" + f.UsageApplicable + ",noprorataBlock=" + f.NoProrataBlock + ",noprorataBlock_Month=" + f.NoProrataBlock_Month + ",days180 =" + f.DaysCalculationApplicable + ",lessthan180rate = " + f.DoubleDaysRate + " , CalculateDeprOnExpiry_Category =" + f.CalculateDeprOnExpiry_Category  +",considerresidualwriteoff=" + f.ConsiderResidualWriteoff +",residualvalue=" + f.ResidualValue +" ,residualtype='" +f.ResidualType+ "' where assetcategorydetail_pid = " + f.AssetCategoryDetail_Pid;

            int result = this.dtr.UpdateDB(sql, out this.dtr.Err);
            if (result > 0) { DisplayMessage.ShowMessage(1, "Asset category detail was successfully updated.", this.dtr.Err); }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + this.uni + this.dtr.Err);
   }
            return result;
        }

        public override int DeleteData(object o)
        {
            this.uni = "0603";
            FieldNames.AssetCategoryDetails f = (FieldNames.AssetCategoryDetails)o;
            // Only the detail id from o is used, and here it is quoted, unlike in the update's
            // where clause.
            string sql = "delete from tbl_assetcategorydetails where assetcategorydetail_pid = '" + f.AssetCategoryDetail_Pid + "'";

            int result = this.dtr.UpdateDB(sql, out this.dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset category detail was successfully deleted.", this.dtr.Err);
   }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + this.uni + this.dtr.Err);
   }
            return result;
        }

        public override DataTable SelectData(object o)
        {
            if (o is System.Collections.Hashtable)
            {
                System.Collections.Hashtable ht = (System.Collections.Hashtable)o;
                // The Hashtable form serves only Type SelectLockedPeriod, which returns the joined
                // period and subperiod rows with locked=1 for that period and company. Any other
                // Hashtable falls through to the empty table.
                if (ht["Type"] == "SelectLockedPeriod")
                {
                    string sql = "";
                    sql = "select * from tbl_periods inner join tbl_subperiods on period_pid = period_fid where period_pid=" + Conversion.C.Int(ht["PeriodId"]) + " and locked=1 and tbl_periods.company_fid=" + Users.CompanyId;
                    return this.dtr.ExecuteDataTable(sql, out this.dtr.Err);
                }
            }
            else
            {
                // The string tests run in this order, and InsertPeriod must be checked before
                // Period because every InsertPeriod key also contains Period.
                if (o.ToString() == "Book")
                {
                    this.uni = "0604";
                    return this.dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and itbook<>1 and book_pid=book_fid  and tbl_bookcompanywise.company_fid=" + Users.CompanyId, out this.dtr.Err);
                }
                else if (o.ToString() == "Dep")
                {
                    this.uni = "0605";
                    return this.dtr.ExecuteDataTable("select * from tbl_depreciationmethods,tbl_depmethodcompanywise where depmethod_pid=depmethod_fid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId, out this.dtr.Err);
                }
                else if (o.ToString().Contains("InsertPeriod"))
                {
                    this.uni = "0606";
                    // The key format is name|bookId|assetCatId, and the book id lies between the
                    // first and last pipe. For InsertPeriod|12|5 the book id is 12 and the
                    // category id is 5. A key with no pipe makes the second Substring throw.
                    string bookId = o.ToString();
                    bookId = bookId.Substring(bookId.IndexOf("|") + 1);
                    bookId = bookId.Substring(0, bookId.LastIndexOf("|"));

                    string assetCatId = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1);
                    string str = "";
                    // For a category id of 0 the list is (0), so only a period_pid of 0 is
                    // excluded. Otherwise, periods that already have a detail row for that
                    // category are left out.
                    if (assetCatId != "0")
                    {
                        str = "(select period_fid from tbl_assetcategorydetails where assetcategory_fid = '" + SqlText(assetCatId) + "')";
                    }
                    else
                    {
                        str = "(0)";
                    }
                    return this.dtr.ExecuteDataTable("select  concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods where book_fid='" + SqlText(bookId) + "' and  company_fid=" + Users.CompanyId + " and period_pid not in " + str + "", out this.dtr.Err);
                }
                else if (o.ToString().Contains("Period"))
                {
                    this.uni = "0607";
                    string bookId = o.ToString();
                    bookId = bookId.Substring(bookId.IndexOf("|") + 1);
                    bookId = bookId.Substring(0, bookId.LastIndexOf("|"));
                    string assetCatId = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1);
                    // Does the opposite of the insert lookup: it returns only periods that already
                    // have detail rows for the category, labelled dd-mm-yyyy To dd-mm-yyyy.
                    return this.dtr.ExecuteDataTable("select  concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid from tbl_periods where book_fid='" + SqlText(bookId) + "' and  company_fid=" + Users.CompanyId + " and period_pid in (select period_fid from tbl_assetcategorydetails where assetcategory_fid = '" + SqlText(assetCatId) + "')", out this.dtr.Err);
                }
                else if (o.ToString().Contains("DetailData"))
                {
                    this.uni = "0608";
                    // The id is whatever follows the last pipe, or the whole key if there is no
                    // pipe.
                    string assetCategoryDetailId = o.ToString().Substring(o.ToString().LastIndexOf("|") + 1);
                    return this.dtr.ExecuteDataTable("select * from tbl_assetcategorydetails where assetcategorydetail_pid ='" + SqlText(assetCategoryDetailId) + "'", out this.dtr.Err);
                }
            }
            // Input that matches no branch returns an empty table rather than null.
            return new DataTable();
        }

        /// <summary>
        /// Doubles backslashes and single quotes for use inside a quoted MySQL literal, the same
        /// rule the FieldNames getters apply.
        /// </summary>
        private static string SqlText(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
    #endregion
}
