/*
 * Keeps department rows in tbl_department for the current company. Inserts and renames are refused
 * when another department of the same company already has that name. Deletes are refused while any
 * row in tbl_assets still points at the department. Each write builds a SQL string, runs it
 * through the dtr data tier, reports the outcome with DisplayMessage and returns the affected row
 * count, so 0 means refused or failed. The uni field is set before each step, so a write's failure
 * message carries the code of the step reached.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MsSqlDb
{
    public class MstDepartment:FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null, which string concatenation turns into an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        public override int InsertData(Object o)
        {
            FieldNames.Department obj = (FieldNames.Department)o;

            uni = "0801";
            // The duplicate check is limited to the current company, so two companies may each
            // have a department with the same name.
            string existQry = "select * from tbl_department where departmentname = '" + SqlText(obj.DepartmentName) + "' and company_fid=" + Users.CompanyId + "";
            // A true result stops the insert with a type-2 message and returns 0 without touching
            // the table.
            if (dtr.checkloginexist(existQry, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Department with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0802";
            string qry = @"insert into tbl_department(departmentname,company_fid) values('"+SqlText(obj.DepartmentName)+"',"+Users.CompanyId+")";

            // UpdateDB yields the affected row count; anything not above 0 is reported as a
            // failure and returned as is.
            int Count = dtr.UpdateDB(qry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Department was successfully created.", dtr.Err);
            }
            else
            {
                // The detail text joins M, GPName, the operation letter I, the uni step code and
                // the data tier error.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return Count;
        }
        public override int DeleteData(Object o)
        {
            uni = "0803";
            FieldNames.Department obj = (FieldNames.Department)o;
            // Any asset row that references this department id blocks the delete before the delete
            // statement is built.
            string Qry = @"SELECT department_fid FROM tbl_assets where department_fid = " + obj.Department_Pid + "";
            if (dtr.checkloginexist(Qry, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete department, it is in use", dtr.Err);
                return 0;
            }
            uni = "0804";
            string qry = "delete from tbl_department where department_pid = " + obj.Department_Pid + "";

            int Count = dtr.UpdateDB(qry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Department was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return Count;
        }
        public override int UpdateData(Object o)
        {
            FieldNames.Department obj = (FieldNames.Department)o;
            uni = "0805";
            // The department_pid <> condition excludes the row being edited, so saving a
            // department under its own unchanged name is not a duplicate.
            string existQry = "select * from tbl_department where departmentname = '" + SqlText(obj.DepartmentName) + "' and department_pid <>" + obj.Department_Pid + " and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(existQry, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Department with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0806";
            string qry = "update tbl_department set departmentname = '" + SqlText(obj.DepartmentName) + "' where department_pid = " + obj.Department_Pid + "";

            int Count = dtr.UpdateDB(qry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Department was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return Count;
        }
        public override DataTable SelectData(Object o)
        {
            FieldNames.Department obj = (FieldNames.Department)o;

            string strQry = "";
            // Department_Pid 0 lists all departments of the company, sorted by name; any other
            // value fetches that single row by id.
            if (obj.Department_Pid == 0)
            {
                uni = "0807";
                strQry = "select * from tbl_department where company_fid=" + Users.CompanyId + " order by departmentname";
            }
            else
            {
                uni = "0808";
                strQry = "select * from tbl_department where department_pid = " + obj.Department_Pid + "";
            }

            return dtr.ExecuteDataTable(strQry, out dtr.Err);
        }
    }
}
