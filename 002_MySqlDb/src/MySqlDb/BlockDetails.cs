/*
 * Stores a block's depreciation settings for each period in tbl_blockdetails through the MySQL
 * DAL.DataTier, reporting results through DisplayMessage. Text keys are escaped with
 * MySqlHelper.EscapeString, and numbers are concatenated directly. InsertData runs its statement
 * through sp_output and returns the new key from s_id, while UpdateData and DeleteData return the
 * row count from UpdateDB. SelectData takes one "id|mode" string and chooses among four queries by
 * the mode.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySql.Data.MySqlClient;
using FieldNames;
using DAL;


namespace MySqlDb
{
    /// <summary>
    /// Summary description for BlockDetails
    /// </summary>
    public class BlockDetails: FamsData
    {
        /// <summary>
        /// Every method passes dtr.Err as an out argument, so the most recent error text is kept
        /// there and added to failure messages.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Set for each operation and combined into the failure detail as "M" + GPName + letter +
        /// uni + error.
        /// </summary>
        private string uni = "";
        public BlockDetails()
        {
        }
        public override int InsertData(object o)
        {
            FieldNames.BlockDetails obj = (FieldNames.BlockDetails)o;
            
           string strSql="";
            uni = "0441";

             // Period and method keys go in as escaped, quoted strings; rates, block, opening
             // value and acquisition-year rate are written unquoted, using the default string form
             // of each value.
             strSql = "insert into tbl_blockdetails(period_fid, depmethod_fid, deprate, addldeprate, block_fid, opwdv, company_fid,additionalrate_acquisitionyear) values('" +
                MySqlHelper.EscapeString(Convert.ToString(obj.Period_Fid)) + "','" + MySqlHelper.EscapeString(Convert.ToString(obj.DepMethod_Fid)) + "', " + obj.DepRate + ", " +
                obj.AddlDepRate + ", " + obj.Block_Fid + ", " + obj.Opwdv + ", " + Users.CompanyId + "," + obj.Additionalrate_Acquisitionyear +");";
            
            Hashtable htInp = new Hashtable();
            htInp["s_query"] = strSql;
            Hashtable htOut = new Hashtable();
            htOut["s_id"] = "";
            // sp_output runs s_query and returns the generated key under s_id; an empty or
            // non-numeric value leaves Id at 0, which is reported as a failure.
            htOut = dtr.output(htInp, htOut, "sp_output", out dtr.Err);
            string strID = htOut["s_id"].ToString();
            int Id = 0;
            int.TryParse(strID, out Id);
            if (Id > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for block were successfully added.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }


            return Id;
        }

        public override DataTable SelectData(object o)
        {
            // The argument's string form is split on '|': part 0 is an id and part 1 a mode, so
            // "12|normal" gives id 12. Without a '|', reading arr[1] throws
            // IndexOutOfRangeException; a non-numeric id leaves id at 0.
            string st = o.ToString();
            string[] arr = st.Split('|');
            int id;
            int.TryParse(arr[0], out id);
            string strSql = "";
            if (arr[1] == "detail")
            {
                uni = "0442";
                // Lists the company's Book1 periods not yet used by this block. The if() maps a
                // null period_fid to 0, because a null inside NOT IN would make the test match no
                // rows.
                strSql ="select  concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period, period_pid,opening " +
                "from tbl_periods where book_fid='Book1' and period_pid not in(select if(period_fid is null,0,period_fid) as period_fid from tbl_blockdetails where block_fid = "+id+") " +
                "and company_fid=" + Users.CompanyId;
            }

            else if (arr[1] == "normal")
            {
                uni = "0443";
                // Joins each detail row to its block, period and company-specific method name,
                // newest period first; rows whose method has no name for this company are dropped.
                strSql ="select blockname, blockdetails_pid, deprate, addldeprate, opwdv, concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,"+
                "period_pid, tbl_blockdetails.depmethod_fid,depmethodname from tbl_block, tbl_blockdetails, tbl_periods,tbl_depreciationmethods,tbl_depmethodcompanywise "+
                "where depmethod_pid=tbl_depmethodcompanywise.depmethod_fid and depmethod_pid=tbl_blockdetails.depmethod_fid and block_fid = " + id +
                " and block_pid = block_fid and period_fid = period_pid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId +
                " and tbl_block.company_fid =" + Users.CompanyId + " order by periodfrom desc";


            }
            else if (arr[1] == "ddentry")
            {
                uni = "0444";
               // Here id is a blockdetails_pid, not a block id; the query returns that single
               // detail row with its formatted period and opening value.
               strSql ="select blockdetails_pid, concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period, period_pid, period_fid, depmethod_fid, deprate, addldeprate, block_fid, opwdv,opening,additionalrate_acquisitionyear " +
                "from tbl_blockdetails, tbl_periods where blockdetails_pid =" + id + " and period_pid = period_fid ";

            }
            else if (arr[1] == "PeriodLocked")
            {
                uni = "0445";
                // Returns the period row only when the period is locked, so an empty table means
                // the period is either unlocked or missing.
                strSql = @"select *  from tbl_periods where period_pid=" + id + " and book_fid='book1' and periodlocked=1 and company_fid=" + Users.CompanyId;
                
            }
            
            return dtr.ExecuteDataTable(strSql, out dtr.Err);
        }

        public override int UpdateData(object o)
        {
            FieldNames.BlockDetails obj = (FieldNames.BlockDetails)o;
            string strSql = "";
            uni = "0445";
            // Overwrites every column from obj, block_fid included, and leaves company_fid as it
            // is.
            strSql = "update tbl_blockdetails set period_fid='" + MySqlHelper.EscapeString(Convert.ToString(obj.Period_Fid)) + "', depmethod_fid='" +
            MySqlHelper.EscapeString(Convert.ToString(obj.DepMethod_Fid)) + "', deprate = " + obj.DepRate + ", addldeprate = " +
            obj.AddlDepRate + ", block_fid = " + obj.Block_Fid + ", opwdv = " + obj.Opwdv + ",additionalrate_acquisitionyear="+obj.Additionalrate_Acquisitionyear+" where blockdetails_pid=" + obj.BlockDetails_Pid+";";

            int rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);

            if (rowsAffected > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for block were successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return rowsAffected;
        }

        public override int DeleteData(object o)
        {
            uni = "0446";
            FieldNames.BlockDetails obj = (FieldNames.BlockDetails)o;
            string strSql = "delete from tbl_blockdetails where blockdetails_pid=" + obj.BlockDetails_Pid+";";
            

            int rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);
            if (rowsAffected > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for block were successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return rowsAffected;
        }


    }
}
