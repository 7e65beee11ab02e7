/*
 * Inserts, renames, deletes and lists head blocks in tbl_headblock for the current company through
 * a shared DataTier, and reports each outcome through DisplayMessage. Insert and update first run
 * a lookup query and stop with a warning when it reports a match, which keeps names unique per
 * company. The uni field is overwritten with a four-digit code before each statement. On failure
 * that code is folded into the error detail, so the failing step can be told apart.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySql.Data.MySqlClient;
using DAL;
using FieldNames;

namespace MySqlDb
{
    public class MstHeadBlock : FamsData
    {

        #region Varaibles

        DAL.DataTier dtr = new DataTier();
        /// <summary>
        /// Step code of the last statement prepared; it is read only when building a failure
        /// message.
        /// </summary>
        string uni = "";

        #endregion

        #region constructor

        public MstHeadBlock()
            : base()
        {
        }

        #endregion

        #region Object Handling Methods

        public override int InsertData(Object HeadBlock)
        {
            // Throws InvalidCastException if the argument is not a FieldNames.HeadBlock; the other
            // methods cast the same way.
            FieldNames.HeadBlock headblock = (FieldNames.HeadBlock)HeadBlock;

            int Flag;

            uni = "0841";
            string name = Conversion.C.EscapeBackslash(headblock.HeadBlockName);
            string sql = "select * from tbl_headblock where headblockname = '"+name+"' and company_fid="+Users.CompanyId;
            // A true result is treated as a name clash in this company: the insert is skipped and
            // 0 is returned, the same value a failed write gives.
            if (dtr.checkloginexist(sql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Head block with same name already exists.", dtr.Err);
                Flag = 0;
                return Flag;
            }
            uni = "0842";
            string insert = "insert into tbl_headblock(headblockname,company_fid) values('" + name + "'," + Users.CompanyId + ")";

            // UpdateDB's return is passed through unchanged; a positive value counts as success.
            Flag = dtr.UpdateDB(insert, out dtr.Err);

            if (Flag > 0)
            {
                DisplayMessage.ShowMessage(1, "Head block was successfully created.", dtr.Err);
            }
            else
            {
                // The detail reads "M" + group name + "I" + "0842" + the error text; I, U and D
                // mark insert, update and delete.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M"+Users.GPName+"I"  + uni + dtr.Err);
            }
            return Flag;

        }

        public override int UpdateData(Object HeadBlock1)
        {
            FieldNames.HeadBlock headblock = (FieldNames.HeadBlock)HeadBlock1;

            int Flag;

            uni = "0843";
            string name = Conversion.C.EscapeBackslash(headblock.HeadBlockName);
            // Excluding the row's own id lets a block be saved under its current name without
            // reporting itself as a duplicate.
            string sql = "select * from tbl_headblock where headblockname = '" + name + "' and headblock_pid <>" + headblock.HeadBlock_Pid + " and company_fid="+Users.CompanyId;
            if (dtr.checkloginexist(sql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Head block with same name already exists.", dtr.Err);
                Flag = 0;
                return Flag;
            }
            uni = "0844";
            // The company_fid condition keeps an id belonging to another company from being
            // changed; no matching row yields 0 and the error message.
            string update = "update tbl_headblock set headblockname='" + name + "' where headblock_pid=" + headblock.HeadBlock_Pid + " and company_fid=" + Users.CompanyId;

            Flag = dtr.UpdateDB(update, out dtr.Err);

            if (Flag > 0)
            {
                DisplayMessage.ShowMessage(1, "Head block was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M"+Users.GPName+"U"  + uni + dtr.Err);
            }
            return Flag;
        }

        public override int DeleteData(Object HeadBlock2)
        {
            FieldNames.HeadBlock headblock = (FieldNames.HeadBlock)HeadBlock2;

            uni = "0845";
            int Flag;
            string delete = "delete from tbl_headBlock where HeadBlock_Pid=" + headblock.HeadBlock_Pid + " and company_fid=" + Users.CompanyId;

            Flag = dtr.UpdateDB(delete, out dtr.Err);

            if (Flag > 0)
            {
                DisplayMessage.ShowMessage(1, "Head block was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M"+Users.GPName+"D"  + uni + dtr.Err);
            }
            return Flag;
        }

        public override DataTable SelectData(Object o)
        {
            FieldNames.HeadBlock headblock = (FieldNames.HeadBlock)o;

            DataTable dt;

            string sql ="";
            // An id of 0 lists every head block of the current company, ordered by name. Any other
            // id fetches that single row, without a company filter.
            if (headblock.HeadBlock_Pid == 0)
            {
                uni = "0846";
                sql = "select * from tbl_headBlock where company_fid="+Users.CompanyId+" order by headblockname";
            }
            else
            {
                uni = "0847";
                sql = "select * from tbl_headBlock where HeadBlock_Pid = '" + headblock.HeadBlock_Pid + "'";
            }

            dt = dtr.ExecuteDataTable(sql, out dtr.Err);
            return dt;

        }

        #endregion

    }
}
