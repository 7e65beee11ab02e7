/*
 * Maintains user-defined field names in tbl_udfmaster, with each name unique within a company.
 * Insert and update first look for a clashing name and stop with a warning and 0 if one exists.
 * Delete first checks tbl_udfdetails for stored values that use the fields. Each write reports
 * through DisplayMessage and returns UpdateDB's result.
 */
using System;
using System.Data;
using System.Web;
using FieldNames;
using Conversion;
using DAL;
using System.Collections;

namespace MySqlDb
{
    public class MstUdfmaster : FamsData
    {
        private DataTier dtr = new DataTier();

        public override int InsertData(Object o)
        {
            UdfMaster fn = (UdfMaster)o;
            // The duplicate check runs per company, and the name is passed through
            // C.EscapeBackslash both when compared and when stored.
            string query = "select * from tbl_udfmaster where fieldname = '" + C.EscapeBackslash(fn.FieldName) + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Udf with same name already exists.", dtr.Err);
                return 0;
            }

            query = "insert into tbl_udfmaster(fieldname,company_fid) values('" + C.EscapeBackslash(fn.FieldName) + "'," + Users.CompanyId + ")";
            int r = dtr.UpdateDB(query, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Udf master was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", dtr.Err);
            }
            return r;
        }

        public override int DeleteData(Object o)
        {
            Hashtable htParam = (Hashtable)o;
            // Udf_Pid is placed inside in (...), so it can hold one id or a comma-separated list
            // such as 3,7; if any listed field has detail values, nothing is deleted.
            string query = "SELECT udf_fid FROM tbl_udfdetails where udf_fid in (" + C.Str(htParam["Udf_Pid"]) + ")";
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Cannot delete Udf master, it is in use", dtr.Err);
                return 0;
            }

            query = "delete from tbl_udfmaster where udf_PID in (" + C.Str(htParam["Udf_Pid"]) + ")";
            int r = dtr.UpdateDB(query, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Udf master was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.",dtr.Err);
            }
            return r;
        }

        public override int UpdateData(Object o)
        {
            UdfMaster fn = (UdfMaster)o;
            // The row being edited is left out of the clash check, so saving an unchanged name
            // succeeds.
            string query = "select * from tbl_udfmaster where fieldname = '" + C.EscapeBackslash(fn.FieldName) + "' and udf_PID <>'" + fn.Udf_Pid + "' and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Udf master with same name already exists.", dtr.Err);
                return 0;
            }
            query = "update tbl_udfmaster set fieldname = '" + C.EscapeBackslash(fn.FieldName) + "' where udf_PID = " + fn.Udf_Pid;
            int r = dtr.UpdateDB(query, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Udf master was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", dtr.Err);
            }
            return r;
        }

        public override DataTable SelectData(Object o)
        {
            UdfMaster fn = (UdfMaster)o;
            string query = "";
            // An id of 0 lists the company's fields ordered by name; any other id fetches that one
            // field.
            if (fn.Udf_Pid == 0)
            {
                query = "select * from tbl_udfmaster where company_fid=" + Users.CompanyId + " order by fieldname";
            }
            else
            {
                query = "select * from tbl_udfmaster where udf_PID = '" + fn.Udf_Pid + "'";
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
    }
}
