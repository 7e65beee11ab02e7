/*
 * Maintains departments for the current company with the same DataTier and DisplayMessage pattern.
 * Names must be unique per company before an insert or an update, and deletion is blocked while
 * any listed department is used by an asset. On failure, the uni stage code, the operation letter
 * and Users.GPName are added to the error detail.
 */
using System.Data;
using DAL;
using System.Data.OleDb;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Conversion;

namespace MySqlDb
{
   public class MstDepartment:FamsData
    {
       DAL.DataTier dtr = new DAL.DataTier();
       string uni = "";
        public MstDepartment() { }

        /// <summary>
        /// Department names must be unique within the company, so a match returns 0 before the
        /// insert. Otherwise returns UpdateDB's result.
        /// </summary>
        public override int InsertData(object o)
        {
            FieldNames.Department dep = (FieldNames.Department)o;

            uni ="0801";
            string query ="select * from tbl_department where departmentname = '" + C.EscapeBackslash(dep.DepartmentName) + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(query,out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Department with same name already exists.",dtr.Err );   
                return 0;
                
             }
            
            uni ="0802";
            query = "insert into tbl_department(departmentname,departmentcode,company_fid) values('" + C.EscapeBackslash(dep.DepartmentName) + "','" + C.EscapeBackslash(dep.DepartmentCode) + "'," + Users.CompanyId + ")";
            int rs = dtr.UpdateDB(query,out dtr.Err );
            if (rs > 0)
                DisplayMessage.ShowMessage(1, "Department was successfully created.", dtr.Err );
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" +Users.GPName + "I" + uni + dtr.Err);
            }
            return rs;
        }


        /// <summary>
        /// Expects a Hashtable rather than a Department object. Its Department_Pid entry passes
        /// through MstCustodian.IdList into an IN list, so several departments can be deleted in
        /// one call. If any of them is referenced in tbl_assets, none are deleted and 0 is
        /// returned.
        /// </summary>
        public override int DeleteData(object o)
        {
            System.Collections.Hashtable ht = (System.Collections.Hashtable )o; 
            string query = "";
            uni ="0803";
            query = "SELECT department_fid FROM tbl_assets where department_fid in ( " + MstCustodian.IdList(ht["Department_Pid"]) + ")";

            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete department, it is in use", dtr.Err);
                return 0;
            }
      

            uni ="0804";
            query = "delete from tbl_department where department_pid in ( " + MstCustodian.IdList(ht["Department_Pid"]) + ")";


            int rs = dtr.UpdateDB(query, out dtr.Err);
            if (rs > 0)
                DisplayMessage.ShowMessage(1, "Department was successfully deleted.", dtr.Err);
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" +Users.GPName + "D" + uni + dtr.Err );
            }
            return rs;
        }


        public override int UpdateData(object o)
        {
            FieldNames.Department dep = (FieldNames.Department)o;
            uni ="0805";
            // The name check excludes the department's own row, so saving without a rename passes.
            string query = "select * from tbl_department where departmentname = '" + C.EscapeBackslash(dep.DepartmentName) + "' and department_pid <>'" + dep.Department_Pid + "' and company_fid=" + Users.CompanyId;

            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Department with same name already exists.", dtr.Err);
                return 0;
            }


            uni ="0806";
            query = "update tbl_department set departmentname = '" + C.EscapeBackslash(dep.DepartmentName) + "',departmentcode = '" + C.EscapeBackslash(dep.DepartmentCode) + "' " +
                            "where department_pid = " + dep.Department_Pid ;


            int rs = dtr.UpdateDB(query, out dtr.Err);
            if (rs > 0)
                DisplayMessage.ShowMessage(1, "Department was successfully updated.", dtr.Err);
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.","M" + Users.GPName + "U"  + uni + dtr.Err);
            }
            return rs;
        }

        /// <summary>
        /// When Department_Pid is 0, lists all of the company's departments sorted by name. Any
        /// other id fetches that single row by primary key, with no company filter.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            FieldNames.Department dep = (FieldNames.Department )o;
            string query = "";
            if (dep.Department_Pid == 0)
            {
                uni ="0807";
                query = "select * from tbl_department where company_fid=" + Users.CompanyId + " order by departmentname";
            }
            else
            {
                uni ="0808";
                query = "select * from tbl_department where department_pid = '" + dep.Department_Pid + "'";
            }

  return dtr.ExecuteDataTable(query, out dtr.Err);
        }

    }
}
