using System;
using System.Data;
using DAL;
using FieldNames;

namespace MySqlDb
{
    public class MstInwardTypes : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";

        // InwardTypeName doubles its quotes for concatenated SQL; parameters take the plain text.
        private static string Plain(string value)
        {
            // Turns doubled quotes back into single ones, so "a''b" becomes "a'b". A null name
            // stays null.
            return value == null ? null : value.Replace("''", "'");
        }

        public override int InsertData(Object inverttype)
        {
            InwardTypes inTy = (InwardTypes)inverttype;
            uni = "0881";
            // A clash on either the name or the pid blocks the insert. This check is not limited
            // to Users.CompanyId.
            DataTable dt = dtr.ParamaterizedGetTable("select inwardtype_pid from tbl_inwardtypes where inwardtypename=?name or inwardtype_pid=?pid", out dtr.Err, "name", Plain(inTy.InwardTypeName), "pid", inTy.InwardType_Pid);
            // A null table from a failed query counts as no clash, and the insert still runs.
            if (dt != null && dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "Inward type with same code already exists.", dtr.Err);
                // A clash shows a warning (kind 2) and returns 0, the same result as a failed
                // insert.
                return 0;
            }
            uni = "0882";
            // The pid is taken from the caller, not generated here.
            int sa = dtr.ParamaterizedUpdateDB("insert into tbl_inwardtypes(inwardtype_pid,inwardtypename,company_fid) values(?pid,?name,?company)", out dtr.Err, "pid", inTy.InwardType_Pid, "name", Plain(inTy.InwardTypeName), "company", Users.CompanyId);
            if (sa > 0)
            {
                DisplayMessage.ShowMessage(1, "Inward type was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return sa;
        }

        public override int UpdateData(Object inverttype1)
        {
            InwardTypes inTy1 = (InwardTypes)inverttype1;
            uni = "0883";
            // The row's own pid is excluded, so saving it under its unchanged name is not a clash.
            DataTable dt = dtr.ParamaterizedGetTable("select inwardtype_pid from tbl_inwardtypes where inwardtypename=?name and inwardtype_pid<>?pid", out dtr.Err, "name", Plain(inTy1.InwardTypeName), "pid", inTy1.InwardType_Pid);
            if (dt != null && dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "Inward type with same code already exists.", dtr.Err);
                return 0;
            }
            uni = "0884";
            int sa = dtr.ParamaterizedUpdateDB("update tbl_inwardtypes set inwardtypename=?name where inwardtype_pid=?pid", out dtr.Err, "name", Plain(inTy1.InwardTypeName), "pid", inTy1.InwardType_Pid);
            if (sa > 0)
            {
                DisplayMessage.ShowMessage(1, "Inward type was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return sa;
        }

        // The list (no pid) or the one inward type the pid names.
        public override DataTable SelectData(Object o)
        {
            InwardTypes inTy = (InwardTypes)o;
            // A null or empty pid lists every inward type by sortorder, for all companies.
            if (string.IsNullOrEmpty(inTy.InwardType_Pid))
            {
                return dtr.ExecuteDataTable("select * from tbl_inwardtypes order by sortorder", out dtr.Err);
            }
            return dtr.ParamaterizedGetTable("select * from tbl_inwardtypes where inwardtype_pid=?pid", out dtr.Err, "pid", inTy.InwardType_Pid);
        }
    }
}
