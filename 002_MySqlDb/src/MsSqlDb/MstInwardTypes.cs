/*
 * Manages rows of tbl_inwardtypes through the FamsData overrides, each of which casts its object
 * argument to InwardTypes. InsertData and UpdateData first run a duplicate check through
 * checkloginexist and, on a match, show a warning and return 0 before building their statement.
 * DeleteData builds a delete keyed by pid, and SelectData returns every row ordered by sortorder.
 * The write methods set the shared uni field as they go, so the failure detail names the step in
 * progress.
 */
using System.Linq;
using System.Data;
using FieldNames;

namespace MsSqlDb
{
    public class MstInwardTypes: FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Holds the code of the current step; the write methods overwrite it before each step, so
        /// the failure message reflects the latest one.
        /// </summary>
        string uni = "";
        public MstInwardTypes()
        {
        }

        /// <summary>
        /// Doubles single quotes so a name can sit inside a '...' literal. Null comes back as null,
        /// which string concatenation then renders as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        public override int InsertData(object inverttype)
        {
            InwardTypes inTy = (InwardTypes)inverttype;

            uni = "0881";
            // A row with either the same name or the same pid counts as a duplicate, and this
            // check is not limited to the current company.
            if (dtr.checkloginexist("select * from tbl_inwardtypes where (inwardtypename = '" + SqlText(inTy.InwardTypeName) + "' or inwardtype_pid = '" + inTy.InwardType_Pid + "') ", out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Inward type with same code already exists.", dtr.Err);
                return 0;
            }
            uni = "0882";
            string que = "insert into tbl_inwardtypes(inwardtype_pid,inwardtypename,company_fid) values('" +
                inTy.InwardType_Pid + "','" + SqlText(inTy.InwardTypeName) + "'," + Users.CompanyId+")";
            int sa = 0;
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
        public override int UpdateData(object inverttype1)
        {
            InwardTypes inTy1 = (InwardTypes)inverttype1;
            uni = "0883";
            // Only a name used by a different pid in the current company is rejected, so saving a
            // record under its own current name passes.
            string que = "select * from tbl_inwardtypes where inwardtypename = '" + SqlText(inTy1.InwardTypeName) + "' and inwardtype_pid <> " + inTy1.InwardType_Pid+" and company_fid="+Users.CompanyId;
            if (dtr.checkloginexist(que, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Inward type with same code already exists.", dtr.Err);
                return 0;
            }
            uni = "0884";
            que = "update tbl_inwardtypes set inwardtypename='" + SqlText(inTy1.InwardTypeName) + "' where inwardtype_pid='" +inTy1.InwardType_Pid+ "'";
            int sa = 0;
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
        public override int DeleteData(object inverttype1)
        {
            uni = "0885";
            InwardTypes inTy1 = (InwardTypes)inverttype1;
            // The delete is matched on pid alone, so the name on the passed object plays no part.
            string que = "delete from tbl_inwardtypes where inwardtype_pid='" + inTy1.InwardType_Pid + "'";
            int sa = 0;
            if (sa > 0)
            {
                DisplayMessage.ShowMessage(1, "Inward type was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return sa;

        }
        public override DataTable SelectData(object o)
        {
            InwardTypes inTy = (InwardTypes)o;
            string que = "";
            que = "select * from tbl_inwardtypes order by sortorder";
            return dtr.ExecuteDataTable(que, out dtr.Err);
        }
    }
}
