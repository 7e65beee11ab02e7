/*
 * Creates, lists, updates and deletes rows of tbl_block for the current company through DataTier,
 * building each statement as a string and reporting the outcome with DisplayMessage. Each method
 * stores a code in the uni field before its statement; on failure that code is joined into the
 * detail text together with Users.GPName and an operation letter. Deletion first checks block
 * details and assets for references and stops if any are found.
 */
using DAL;
using System.Data;
using System.Collections;
using FieldNames;
using System.Data.OleDb;
using Conversion;

namespace MySqlDb
{
    public class Block:FamsData
    {
        /// <summary>
        /// Every method routes its statements through this one DataTier and passes its Err field as
        /// the out target, so the error text shown comes from the most recent call.
        /// </summary>
        DataTier dtr = new DataTier();
        string uni="";
        public Block()
        {
        }
        public override int InsertData(object o)
        {
            FieldNames.Block fn = (FieldNames.Block)o;
            string query = "";
            uni = "0421";
            query = "insert into tbl_block(blockname,blockcode, headblock_fid, company_fid) values('" + C.EscapeBackslash(fn.BlockName) + "','" + C.EscapeBackslash(fn.BlockCode) + "'," + fn.HeadBlock_Fid + "," + Users.CompanyId + ");";

            Hashtable ih = new Hashtable();
            ih["s_query"] = query;
            Hashtable io = new Hashtable();
            io["s_id"] = "";
            // The insert runs through the sp_output procedure, which takes the statement in
            // s_query and returns s_id; a non-numeric or empty s_id parses to 0 and is reported as
            // an error.
            io = dtr.output(ih, io, "sp_output", out dtr.Err);
            string s_id = io["s_id"].ToString();
            int val = 0;
            int.TryParse(s_id, out val);
            if (val > 0)
            {
                DisplayMessage.ShowMessage(1, "Block was successfully created.", dtr.Err);
            }
            else
            {
                // For example, with uni 0421 the detail reads M, then Users.GPName, then I0421,
                // then the DataTier error text.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return val;
        }
        public override DataTable SelectData(object o)
        {
            FieldNames.Block fn = (FieldNames.Block)o;
            string query = "";
            if (fn.Block_Pid == 0)
            {
                uni = "0422";
                query = @"select * from  tbl_block
                        inner join tbl_headblock on headblock_pid = headblock_fid
                        where tbl_block.company_fid=" + Users.CompanyId + " order by blockname";
            }
            else
            {
                uni = "0423";
                query = "select * from tbl_block where block_pid='" + fn.Block_Pid + "'";
            }
            DataTable dt = dtr.ExecuteDataTable(query, out dtr.Err);

            return dt;
        }
        public override int UpdateData(object o)
        {
            FieldNames.Block fn = (FieldNames.Block)o;
            string query = "";
            uni = "0424";
            query = "update tbl_block set blockname='" + C.EscapeBackslash(fn.BlockName) + "',blockcode='" + C.EscapeBackslash(fn.BlockCode) + "',headblock_fid=" + fn.HeadBlock_Fid + " where block_pid=" + fn.Block_Pid + ";";
            int i = dtr.UpdateDB(query, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Block was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return i;
        }
        public override int DeleteData(object o)
        {
            FieldNames.Block fn = (FieldNames.Block)o;
            string query = "";
            uni = "0425";

            query = "select block_fid from tbl_blockdetails where block_fid = " + fn.Block_Pid+" union select block_fid from tbl_assets where block_fid = " + fn.Block_Pid;
            // A row in either table means the block is referenced, so nothing is deleted and 0 is
            // returned.
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete block, it is in use.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0426";
                query = "delete from tbl_block where block_pid=" + fn.Block_Pid + ";";
                int i = dtr.UpdateDB(query, out dtr.Err);

                if (i > 0)
                {
                    DisplayMessage.ShowMessage(1, "Block was successfully deleted.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                }
                return i;

            }
            
        }
    }
}
