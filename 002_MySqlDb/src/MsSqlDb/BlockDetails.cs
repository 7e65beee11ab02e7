/*
 * Inserts, updates, deletes and lists the per-period depreciation settings of an asset block with
 * SQL Server SQL, through one DAL.MSDataTier instance shared by all methods. Each write builds a
 * statement from a FieldNames.BlockDetails object and runs it. It then shows a success or error
 * message through DisplayMessage and returns the new id or the result of UpdateDB. The uni field
 * is overwritten at the start of each operation and is read only when the error detail is
 * composed.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace MsSqlDb
{
    public class BlockDetails : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Code of the current operation; error details are built as "M" + Users.GPName + an
        /// operation letter (I, U or D) + this code + dtr.Err.
        /// </summary>
        string uni = "";

        public BlockDetails()
        {
        }
        public override int InsertData(Object o)
        {
            FieldNames.BlockDetails s = (FieldNames.BlockDetails)o;
            string ins = "";
            uni = "0441";
            // DepMethod_Fid is the only value placed in quotes, and company_fid comes from
            // Users.CompanyId, not from the passed object.
            ins = "insert into tbl_blockdetails(period_fid, depmethod_fid, deprate, addldeprate, block_fid, opwdv, company_fid) values(" + s.Period_Fid + ",'" + s.DepMethod_Fid + "', " + s.DepRate + ", " + s.AddlDepRate + ", " + s.Block_Fid + ", " + s.Opwdv + ","+ Users.CompanyId +");";
            Hashtable h = new Hashtable();
            h["s_query"] = ins;
            Hashtable sphash = new Hashtable();
            // The empty s_id entry is the output slot that the sp_output call fills; the insert
            // text travels under s_query.
            sphash["s_id"] = "";

            sphash = dtr.output(h, sphash, "sp_output", out dtr.Err);
            string getpid = sphash["s_id"].ToString();
            int pid = 0;
            // TryParse leaves pid at 0 when s_id is empty or not a number, so that case falls to
            // the error branch and 0 is returned.
            int.TryParse(getpid, out pid);

            if (pid > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Details for block were successfully added.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return pid;
        }

        public override DataTable SelectData(Object o)
        {
            string p = o.ToString();
            // Expects "blockId|mode", for example "12|normal"; with fewer than two parts, reading
            // args[1] throws. The first part goes through Conversion.C.Int before it is placed in
            // the query.
            string[] args = p.Split('|');
            string sel = "";
            if (args[1] == "detail")
            {
                uni = "0442";
                // Lists the company's periods of book 'Book1' that this block has no details for
                // yet. The CASE maps a null period_fid to 0 because a NULL inside NOT IN makes the
                // filter match no rows, and style 105 formats dates as dd-mm-yyyy.
                sel = "select  convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period, period_pid,opening from tbl_periods where book_fid='Book1' and period_pid not in(select (case when (period_fid is null) then 0 else period_fid end) as period_fid from tbl_blockdetails where block_fid = " + Conversion.C.Int(args[0]) + ") and company_fid=" + Users.CompanyId;
            }
            else if (args[1] == "normal")
            {
                uni = "0443";
                sel = "select blockname, blockdetails_pid, deprate, addldeprate, opwdv, convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period, tbl_blockdetails.depmethod_fid,depmethodname from tbl_block, tbl_blockdetails, tbl_periods,tbl_depreciationmethods,tbl_depmethodcompanywise where depmethod_pid=tbl_depmethodcompanywise.depmethod_fid and depmethod_pid=tbl_blockdetails.depmethod_fid and block_fid = " + Conversion.C.Int(args[0]) + " and block_pid = block_fid and period_fid = period_pid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId + " and tbl_block.company_fid =" + Users.CompanyId + " order by periodfrom desc";
            }
            else if (args[1] == "ddentry")
            {
                uni = "0444";
                // In this mode args[0] is a blockdetails_pid, not a block id, and the single row
                // is joined to its period.
                sel = "select blockdetails_pid, convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period, period_pid, period_fid, depmethod_fid, deprate, addldeprate, block_fid, opwdv,opening from tbl_blockdetails, tbl_periods where blockdetails_pid =" + Conversion.C.Int(args[0]) + " and period_pid = period_fid ";
            }
            // A mode other than the three above leaves sel empty.
            return dtr.ExecuteDataTable(sel, out dtr.Err);
        }

        public override int UpdateData(Object o)
        {
            FieldNames.BlockDetails s = (FieldNames.BlockDetails)o;
            string upd = "";
            uni = "0445";
            // company_fid is not part of the update, so the row keeps the company it was inserted
            // with.
            upd = "update tbl_blockdetails set period_fid=" + s.Period_Fid + ", depmethod_fid='" + s.DepMethod_Fid + "', deprate = " + s.DepRate + ", addldeprate = " + s.AddlDepRate + ", block_fid = " + s.Block_Fid + ", opwdv = " + s.Opwdv + " where blockdetails_pid=" + s.BlockDetails_Pid + ";";
            int i = dtr.UpdateDB(upd, out dtr.Err);
            if (i > 0)
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Details for block were successfully updated.", dtr.Err);
            else
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            return i;
        }
        public override int DeleteData(Object o)
        {
            uni = "0446";
            FieldNames.BlockDetails s = (FieldNames.BlockDetails)o;
            string del = "delete from tbl_blockdetails where blockdetails_pid=" + s.BlockDetails_Pid + ";";
            int i = dtr.UpdateDB(del, out dtr.Err);
            if (i > 0)
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Details for block were successfully deleted.", dtr.Err);
            else
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            return i;
        }
    }
}
