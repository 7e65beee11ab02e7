/*
 * Keeps a per-company name for each depreciation method and reads the method list joined to those
 * names through a MySQL data tier. InsertData replaces the company's row for a method, and
 * SelectData returns either one method or all of them. The write methods report success or failure
 * through DisplayMessage, using a code held in uni.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace MySqlDb
{
    public class MstDepreciationMethods : FamsData
    {
        public override int InsertData(object o)
        {
            FieldNames.DepMethodCompWise DepMe_Comp = (FieldNames.DepMethodCompWise)o;
            uni = "0822+";
            // The delete and insert run as one batch, which leaves a single row per method and
            // company, so calling this again for the same method replaces the stored name instead
            // of adding a second row.
            string qry = "delete from tbl_depmethodcompanywise where DepMethod_Fid='" + SqlText(DepMe_Comp.DepMethod_Fid) +
                         "' and company_fid=" + Users.CompanyId +
                         "; insert into tbl_depmethodcompanywise( DepMethod_Fid,depmethodname,company_fid) " +
                         "values('" + SqlText(DepMe_Comp.DepMethod_Fid) + "', '" + SqlText(DepMe_Comp.DepMethodName) + "'," + Users.CompanyId+ ")";
            int result = dtr.UpdateDB(qry, out(dtr.Err));
            // Any positive count from the batch counts as success; failure text carries the "DI
            // 0822+" tag.
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Depreciation method was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "DI" + " " + uni + " " + dtr.Err);
            }
            return result;
        }
        public override int DeleteData(object o)
        {
            uni = "0824";
            // The argument must be a FieldNames.DepreciationMethods, not the DepMethodCompWise
            // that the other methods take, or the cast throws InvalidCastException.
            FieldNames.DepreciationMethods DepMe = (FieldNames.DepreciationMethods)o;
            string sqlQ1 = "";
            int result = dtr.UpdateDB(sqlQ1, out(dtr.Err));
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Depreciation method was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "D" + " " + uni + " " + dtr.Err);
            }
            return result;
        }
        public override int UpdateData(object o)
        {
            FieldNames.DepMethodCompWise DepMe_Comp = (FieldNames.DepMethodCompWise)o;
	    uni = "0826";
	    string chkq ="";
            int result = dtr.UpdateDB(chkq, out(dtr.Err));
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Depreciation method was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "U" + " " + uni + " " + dtr.Err);
            }
            return result; 
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.DepMethodCompWise DepMe_Comp = (FieldNames.DepMethodCompWise)o;
            string checkQ = "";
            // A null method id lists every method; any other value, including empty text, selects
            // by depmethod_pid.
            if (DepMe_Comp.DepMethod_Fid == null)
            {
                uni = "0827";
                // The company filter is in the join condition rather than a where clause, so
                // methods with no name for this company still appear, with null company-wise
                // columns.
                checkQ = "select * from tbl_depreciationmethods left join tbl_depmethodcompanywise on depmethod_fid=depmethod_pid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " order by depmethodname";
            }
            else
            {
                uni = "0828";
                checkQ = "select * from tbl_depreciationmethods left join tbl_depmethodcompanywise on depmethod_fid=depmethod_pid  and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " where depmethod_pid = '" + SqlText(DepMe_Comp.DepMethod_Fid)+ "'";
            }
            return dtr.ExecuteDataTable(checkQ, out(dtr.Err));
        }

        private static string SqlText(string value)
        {
            // Backslashes are doubled as well as single quotes, because MySQL treats backslash as
            // an escape in string literals by default and a trailing backslash would otherwise
            // consume the closing quote.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Shared by all methods; Err receives the error text from each call and is passed to
        /// DisplayMessage.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Holds the code for the current operation, which goes into failure messages such as "M
        /// &lt;GPName&gt; U 0826 &lt;error&gt;".
        /// </summary>
        string uni = "";
    }
}
