/*
 * Maintains tbl_headblock rows for the company in Users.CompanyId through the FamsData overrides,
 * each of which casts its argument to FieldNames.HeadBlock and works through the private
 * MSDataTier dtr. Insert and update first look up the same name, so head block names stay unique
 * within a company, while delete and select act by id. Writes report through DisplayMessage with 1
 * on success, 0 on failure and 2 when the name check refuses. The failure detail carries uni and
 * dtr.Err.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using FieldNames;


namespace MsSqlDb
{
    public class MstHeadBlock : FamsData
    {
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
        public override int InsertData(object HeadBlock)
        {
            FieldNames.HeadBlock c = (FieldNames.HeadBlock)HeadBlock;
            string query = "";

            uni = "0841";
            // The name is compared only within the current company, so two companies may each have
            // a head block of the same name. A match stops the insert and returns 0.
            query = "select * from tbl_headblock where headblockname = '" + c.HeadBlockName + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Head block with same name already exists.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0842";
                query = "insert into tbl_headblock(headblockname,company_fid) " +
                        "values('" + c.HeadBlockName + "'," + Users.CompanyId + ")";
                int result = dtr.UpdateDB(query, out dtr.Err);
                if (result > 0)
                {
                    DisplayMessage.ShowMessage(1, "Head block was successfully created.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "I" + "~" + uni + "~" + dtr.Err);
                }
                return result;
            }
        }
        public override int UpdateData(object HeadBlock1)
        {
            FieldNames.HeadBlock c = (FieldNames.HeadBlock)HeadBlock1;
            string query = "";
            uni = "0843";
            // The row being updated is excluded by its own id, so saving it with an unchanged name
            // passes the check. For example, renaming id 5 is refused only if another row of this
            // company already has that name.
            query = "select * from tbl_headblock where headblockname = '" + c.HeadBlockName + "' and headblock_pid <>" + c.HeadBlock_Pid +
                        " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Head block with same name already exists.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0844";
                query = "update tbl_headblock set headblockname='" + c.HeadBlockName +
                "' where headblock_pid=" + c.HeadBlock_Pid;
                int result = dtr.UpdateDB(query, out dtr.Err);
                if (result > 0)
                {
                    DisplayMessage.ShowMessage(1, "Head block was successfully updated.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "U" + "~" + uni + "~" + dtr.Err);
                }
                return result;
            }
        }
        public override int DeleteData(object HeadBlock2)
        {

            FieldNames.HeadBlock c = (FieldNames.HeadBlock)HeadBlock2;
            uni = "0845";
            // Deletes by id alone, with no lookup for blocks that still refer to this head block
            // through headblock_fid.
            string query = "delete from tbl_headBlock where HeadBlock_Pid=" + c.HeadBlock_Pid;
            int result = dtr.UpdateDB(query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Head block was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "D" + "~" + uni + "~" + dtr.Err);
            }
            return result;

        }
        public override DataTable SelectData(object o)
        {
            FieldNames.HeadBlock c = (FieldNames.HeadBlock)o;
            string query = "";
            // A HeadBlock_Pid of 0 lists the company's head blocks by name. Any other id returns
            // that row without a company filter.
            if (c.HeadBlock_Pid == 0)
            {
                uni = "0846";
                query = "select * from tbl_headBlock where company_fid=" + Users.CompanyId + " order by headblockname";
            }
            else
            {
                uni = "0847";
                query = "select * from tbl_headBlock where HeadBlock_Pid = " + c.HeadBlock_Pid;
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
    }
}
