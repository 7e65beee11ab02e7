/*
 * Manages cost centers of the current company in tbl_costcenter, each optionally under a parent
 * cost center. Insert and update refuse a name already used by another center of the company, and
 * update also refuses a parent whose own parent is the center being edited. Delete takes a list of
 * ids and removes those centers together with their direct children. Outcomes are reported through
 * DisplayMessage, with the uni code in the error detail.
 */
using DAL;
using System.Text;
using System.Data;
using System.Collections;
using System.Data.OleDb;
using Conversion;

namespace MySqlDb
{
    public class MstCostCenter:FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";
        public MstCostCenter()
        {
        }

        /// <summary>
        /// Strips everything but digits and commas so the list can sit inside IN ( ); for example
        /// 3,x9, 4 becomes 3,9,4.
        /// </summary>
        private static string IdList(object ids)
        {
            StringBuilder sb = new StringBuilder();
            string s = Conversion.C.Str(ids) ?? "";
            foreach (char ch in s)
            {
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        public override int InsertData(object o)
        {
            FieldNames.CostCenter fn = (FieldNames.CostCenter)o;
            string query = "";
            uni = "0761";
            query = "select * from tbl_costcenter where costcentername = '" + C.EscapeBackslash(fn.CostCenterName) + "' and company_fid=" + Users.CompanyId;
            // Any existing row with this name in the company stops the insert; the method then
            // returns 0 without writing.
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cost center with same name already exists.", dtr.Err);
            }
            else
            {

                uni = "0762";

                query = "insert into tbl_costcenter(costcentername,costcentercode,costcenter_ParentId,company_fid) " +
                    "values('" + C.EscapeBackslash(fn.CostCenterName) + "','" + C.EscapeBackslash(fn.CostCenterCode) + "', " + fn.CostCenter_ParentId + "," + Users.CompanyId + ")";
                // i is the row count from UpdateDB; a positive count is shown as success.
                int i = dtr.UpdateDB(query, out dtr.Err);

                if (i > 0)
                {
                    DisplayMessage.ShowMessage(1, "Cost center was successfully created.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }
                return i;
            }
            return 0;
        }
        
        public override int UpdateData(object o)
        {
            FieldNames.CostCenter fn = (FieldNames.CostCenter)o;
            string query = "";
            uni = "0763";
            // The own row is excluded by costcenter_pid, so saving a center under its unchanged
            // name passes.
            query = "select * from tbl_costcenter where costcentername = '" + C.EscapeBackslash(fn.CostCenterName) + "' and costcenter_pid <>" + fn.CostCenter_Pid+ " and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cost center with same name already exists.", dtr.Err);
                return 0;
            }
            string checkParentId ="select costcenter_ParentId from tbl_costcenter where costcenter_pid='"+ fn.CostCenter_ParentId + "'";
            // Reads the chosen parent's own parent. If that is this center, the edit would make
            // two centers each other's parent; for example editing 5 with parent 8 is refused when
            // center 8 already has parent 5. Only this one level is checked.
            string s = dtr.GetExecuteScalar(checkParentId, "", out dtr.Err);
            if (s == Conversion.C.Str(fn.CostCenter_Pid))
            {
                DisplayMessage.ShowMessage(2, "selected parent Cost Center is not valid", dtr.Err);
                return 0;
            }
            uni = "0764";
            query = "update tbl_costcenter set costcentername = '" + C.EscapeBackslash(fn.CostCenterName) + "',costcentercode = '" + C.EscapeBackslash(fn.CostCenterCode) + "',costcenter_ParentId = " + fn.CostCenter_ParentId +" where costcenter_pid = " + fn.CostCenter_Pid;
            int i = dtr.UpdateDB(query, out dtr.Err);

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
            Hashtable s = (System.Collections.Hashtable)o;
            // Both statements go in one batch: first the listed centers, then every center whose
            // parent is in the list. Centers more than one level below are not touched by these
            // statements.
            string query = "delete from tbl_costcenter where costcenter_pid in (" + IdList(s["CostCenter_Pid"]) + ")";
            query = query + ";delete from tbl_costcenter where costcenter_ParentId in (" + IdList(s["CostCenter_Pid"]) + ")"; 
            int i = dtr.UpdateDB(query, out dtr.Err);

            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Cost center was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i;
        }
        public override DataTable SelectData(object o)
        {
            FieldNames.CostCenter fn = (FieldNames.CostCenter)o;
            string query = "";
            // Id 0 lists all centers of the company with their parent's name from a correlated
            // subquery, which is null for a center without a parent; any other id fetches that one
            // row.
            if (fn.CostCenter_Pid == 0)
            {
                uni = "0766";
                query = @"SELECT t.costcenter_pid, t.costcentername,t.costcentercode, t.costcenter_ParentId
,(select tc.costcentername from tbl_costcenter tc where t.costcenter_ParentId = tc.costcenter_pid) as parentcostcentername
FROM tbl_costcenter t where t.company_fid=" + Users.CompanyId + "";
                    
            }
            else
            {
                uni = "0767";
                query = "select * from tbl_costcenter where costcenter_pid = '" + fn.CostCenter_Pid + "'";
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
    }
}
