/*
 * Creates, renames, deletes and lists cost centers in tbl_costcenter by building SQL text and
 * running it through an MSDataTier. Insert and update first reject a name that is already used
 * within Users.CompanyId. Update also rejects a parent whose own parent is the center being
 * edited. Each write reports its outcome through DisplayMessage.ShowMessage and returns the count
 * from UpdateDB, with 0 meaning it was refused or failed. SelectData returns either the company's
 * whole list with parent names or a single row by id.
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
using System.Data.SqlClient;
using DAL;
namespace MsSqlDb
{
    public class MstCostCenter : FamsData
    {
        /// <summary>
        /// One data tier is shared by every call on this instance, and each call overwrites dtr.Err
        /// through its out parameter.
        /// </summary>
        private MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Holds a code that each method sets before its main statement. On failure it is appended
        /// to the error detail as "M" plus GPName, then I, U or D, then this code, then dtr.Err.
        /// </summary>
        private string uni = "";
        public override int InsertData(object o)
        {
            FieldNames.CostCenter costcenterInfo = (FieldNames.CostCenter)o;
            String cmpCheck = "";
            uni="0761";
            cmpCheck = "select * from tbl_costcenter where costcentername = '" + costcenterInfo.CostCenterName + "' and company_fid="+Users.CompanyId;
            // A matching row means the name is taken in this company. The method then shows
            // message kind 2 and returns 0 without inserting.
            if (dtr.checkloginexist(cmpCheck, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cost center with same name already exists.", dtr.Err);
                return 0;
            }
            uni="0762";
            string st0 = "insert into tbl_costcenter(costcentername,costcenter_ParentId,company_fid) values('" + costcenterInfo.CostCenterName + "', " + costcenterInfo.CostCenter_ParentId + ","+Users.CompanyId+")";
            int i = dtr.UpdateDB(st0, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Cost center was successfully created.", dtr.Err);
            }
            else
            {
                // This kind-0 message is shown whenever UpdateDB returns 0 or less.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I"+uni+dtr.Err);
            }
            return i;
        }
        public override int UpdateData(object o)
        {
            FieldNames.CostCenter costcenterInfo = (FieldNames.CostCenter)o;
            String cmpCheck = "";
            uni="0763";
            // The duplicate check leaves out the row being edited, so saving a center under its
            // own current name passes.
            cmpCheck = "select * from tbl_costcenter where costcentername = '" + costcenterInfo.CostCenterName + "' and costcenter_pid <>" + costcenterInfo.CostCenter_Pid + " and company_fid="+Users.CompanyId;
            if (dtr.checkloginexist(cmpCheck, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cost center with same name already exists.", dtr.Err);
                return 0;
            }
            // Looks up the chosen parent's own parent. For example, if center 5 picks parent 9 and
            // row 9 has costcenter_ParentId 5, the scalar is "5". That matches, and the update is
            // refused, which stops two centers from becoming each other's parent.
            string chkliablity = "select costcenter_ParentId from tbl_costcenter where costcenter_pid=" + costcenterInfo.CostCenter_ParentId;
            string liablity = dtr.GetExecuteScalar(chkliablity, "", out dtr.Err);
            // Conversion.C.Str turns the integer id into a string, because GetExecuteScalar
            // returns the value as a string.
            if (liablity == Conversion.C.Str(costcenterInfo.CostCenter_Pid))
            {
                DisplayMessage.ShowMessage(2, "selected parent Cost Center is not valid", dtr.Err);
                return 0;
            }
            uni="0764";

            string st0 = "update tbl_costcenter set costcentername = '" + costcenterInfo.CostCenterName + "',costcenter_ParentId = " + costcenterInfo.CostCenter_ParentId + " where costcenter_pid = " + costcenterInfo.CostCenter_Pid;
            int i = dtr.UpdateDB(st0, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Cost center was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return i;
        }
        public override int DeleteData(object o)
        {
            uni = "0765+";
            FieldNames.CostCenter costcenterInfo = (FieldNames.CostCenter)o;
            string st0 = "delete from tbl_costcenter where costcenter_pid = " + costcenterInfo.CostCenter_Pid;
            // Both deletes are sent as one batch, so the center's direct children are removed
            // along with it. The batch does not go past that one level.
            st0 = st0 + ";delete from tbl_costcenter where costcenter_ParentId = " + costcenterInfo.CostCenter_Pid; 
            int i = dtr.UpdateDB(st0, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Cost center was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" +uni + dtr.Err);
            }
            return i;
        }
        public override DataTable SelectData(object o)
        {
            FieldNames.CostCenter costcenterInfo = (FieldNames.CostCenter)o;
            string selectStatement = "";
            // An id of 0 means a list is wanted. Any other id fetches that single row, and that
            // query is not filtered by company.
            if (costcenterInfo.CostCenter_Pid == 0)
            {
                uni = "0766";
                // The correlated subquery fills parentcostcentername with the parent's name. It
                // yields NULL for a top-level center with no matching parent row.
                selectStatement = "SELECT t.costcenter_pid, t.costcentername, t.costcenter_ParentId,(select tc.costcentername from tbl_costcenter tc where t.costcenter_ParentId = tc.costcenter_pid) as parentcostcentername FROM tbl_costcenter t where t.company_fid="+Users.CompanyId;
            }
            else
            {
                uni = "0767";
                selectStatement = "select * from tbl_costcenter where costcenter_pid = " + costcenterInfo.CostCenter_Pid;
            }
            DataTable dt = null;
            dt = dtr.ExecuteDataTable(selectStatement, out dtr.Err);
            return dt;
        }
    }
}
