/*
 * Creates, renames, deletes and lists user-defined field names in tbl_udfmaster through
 * DAL.MSDataTier, using Users.CompanyId for the company. InsertData and UpdateData first look for
 * another row in the company with the same fieldname, and on a match they show message code 2 and
 * return 0. DeleteData refuses while tbl_udfdetails refers to the id. Each write shows code 1 when
 * UpdateDB reports more than zero rows and code 0 otherwise, then returns that count.
 */
using System.Data;

namespace MsSqlDb
{
    /// <summary>
    /// Summary description for MstUdfmaster
    /// </summary>
    public class MstUdfmaster:FamsData
    {
        #region FamsData Members

        /// <summary>
        /// One data tier per object; each call writes its error text into dtr.Err, which is then
        /// passed to DisplayMessage.
        /// </summary>
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// o must be a FieldNames.UdfMaster, or the cast throws InvalidCastException.
        /// </summary>
        public override int InsertData(object o)
        {
            FieldNames.UdfMaster mstudf = (FieldNames.UdfMaster)o;

            string SQLStrCheckLoginExists = "select * from tbl_udfmaster where fieldname = '" + mstudf.FieldName + "'" + " and company_fid=" + Users.CompanyId;

            if (dtr.checkloginexist(SQLStrCheckLoginExists, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Udf with same name already exists.", dtr.Err);
                return 0;
            }
            string SQLStr = "insert into tbl_udfmaster(fieldname,company_fid) values('" + mstudf.FieldName + "'," + Users.CompanyId + ")";
            int i = dtr.UpdateDB(SQLStr, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf master was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }

            return i;
            
        }

        public override int DeleteData(object o)
        {
            FieldNames.UdfMaster mstudf = (FieldNames.UdfMaster)o;
            // This in-use check has no company filter, so a detail row with this udf_fid from any
            // company blocks the delete.
            string chkString = "SELECT udf_fid FROM tbl_udfdetails where udf_fid = " + mstudf.Udf_Pid;
            if (dtr.checkloginexist(chkString, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete Udf master, it is in use", dtr.Err);
                return 0;
            }
            // Deletes by primary key alone, without the company condition used in the other
            // methods.
            string SQLStr = "delete from tbl_udfmaster where udf_PID = " + mstudf.Udf_Pid;
            int i = dtr.UpdateDB(SQLStr, out dtr.Err) ;
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf master was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return i;

            
        }

        public override int UpdateData(object o)
        {
            FieldNames.UdfMaster mstudf = (FieldNames.UdfMaster)o;

            // Excluding the row's own udf_PID lets a row be saved under its current name: Pid 5
            // named "Colour", saved again as "Colour", finds no match.
            string SQLStrCheckLoginExists = "select * from tbl_udfmaster where fieldname = '" + mstudf.FieldName + "'" + " and udf_PID <>" + mstudf.Udf_Pid + " and company_fid=" + Users.CompanyId;

            if (dtr.checkloginexist(SQLStrCheckLoginExists, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Udf master with same name already exists.", dtr.Err);
                return 0;
            }
            // Only fieldname changes, so company_fid keeps its value.
            string SQLStr = "update tbl_udfmaster set fieldname = '" + mstudf.FieldName + "'" +
                        " where udf_PID = " + mstudf.Udf_Pid;

            int i = dtr.UpdateDB(SQLStr, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Udf master was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return i;

        }

        public override DataTable SelectData(object o)
        {

            FieldNames.UdfMaster mstudf = (FieldNames.UdfMaster)o;

            string SQLStr = "";
            // A Udf_Pid of 0 means "list all": Pid 0 returns every company row ordered by
            // fieldname, while Pid 7 returns just that row, with no company filter.
            if (mstudf.Udf_Pid == 0)
            {
                SQLStr = "select * from tbl_udfmaster where company_fid=" + Users.CompanyId + " order by fieldname";
                    
            }
            else
            {
                SQLStr = "select * from tbl_udfmaster where udf_PID = " + mstudf.Udf_Pid;
            }

            // Any error text from ExecuteDataTable is left in dtr.Err, and no message is shown
            // here.
            return dtr.ExecuteDataTable(SQLStr, out dtr.Err);


        }

        #endregion
    }
}
