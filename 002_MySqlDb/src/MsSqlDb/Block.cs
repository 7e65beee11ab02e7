/*
 * Creates, lists, renames and removes rows of tbl_block for the company in Users.CompanyId through
 * the FamsData overrides, each of which casts its argument to FieldNames.Block. Every query goes
 * through the private MSDataTier dtr. Each write reports through DisplayMessage with 1 on success,
 * 0 on failure and 2 when the in-use check refuses a delete.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using FieldNames;
namespace MsSqlDb
{
    public class Block : FamsData
    {
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Set before each query. On failure it is joined with ~ to M, Users.GPName, the method's
        /// letter (I, U or D) and dtr.Err to form the message detail.
        /// </summary>
        private string uni = "";
        public override int InsertData(object o)
        {
            FieldNames.Block c = (FieldNames.Block)o;
            string query = "";

            uni = "0421";
            query = "insert into tbl_block(blockname, headblock_fid, company_fid) " +
            "values('" + c.BlockName + "'," + c.HeadBlock_Fid + "," + Users.CompanyId + ");";

            Hashtable ht = new Hashtable();
            ht["s_query"] = query;

            Hashtable ht1 = new Hashtable();
            ht1["s_id"] = "";

            // The insert text goes to the procedure sp_output under s_query, and the returned
            // table is read for s_id. A blank or non-numeric s_id parses to 0 and counts as
            // failure; for example, an s_id of 17 returns 17 and shows the success message.
            ht1 = dtr.output(ht, ht1, "sp_output", out dtr.Err);

           string s_id = ht1["s_id"].ToString();
            int SID = 0;
            int.TryParse(s_id, out SID);

            if (SID > 0)
            {
                DisplayMessage.ShowMessage(1, "Block was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "I" + "~" + uni + "~" + dtr.Err);
            }
            return SID;
            
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Block c = (FieldNames.Block)o;
            string query = "";
            // A Block_Pid of 0 lists every block of the current company by name. Any other value
            // fetches that one row by id, without filtering on company.
            if (c.Block_Pid == 0)
            {
                uni = "0422";
                query = "select * from tbl_block where company_fid=" + Users.CompanyId + " order by blockname";
            }
            else
            {
                uni = "0423";
                query = "select * from tbl_block where block_pid=" + c.Block_Pid;
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
        public override int UpdateData(object o)
        {
            FieldNames.Block c = (FieldNames.Block)o;
            string query = "";
            uni = "0424";
            query = "update tbl_block set blockname='" + c.BlockName + "',headblock_fid=" + c.HeadBlock_Fid +
                    " where block_pid=" + c.Block_Pid + ";";
            int result = dtr.UpdateDB(query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Block was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "U" + "~" + uni + "~" + dtr.Err);
            }
            return result;
        }

        public override int DeleteData(object o)
        {
            FieldNames.Block c = (FieldNames.Block)o;
            uni = "0425";
            string query = "select block_fid from tbl_blockdetails where block_fid = " + c.Block_Pid + " union " +
                            "select block_fid from tbl_assets where block_fid = " + c.Block_Pid;

            // A block still named in tbl_blockdetails or tbl_assets is refused with code 2 and 0
            // is returned, so only unused blocks reach the delete.
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete block, it is in use.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0426";
                query = "delete from tbl_block where block_pid=" + c.Block_Pid + ";";
                int result = dtr.UpdateDB(query, out dtr.Err);
                if (result > 0)
                {
                    DisplayMessage.ShowMessage(1, "Block was successfully deleted.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "D" + "~" + uni + "~" + dtr.Err);
                }
                return result;
            }
        }
    }
}
