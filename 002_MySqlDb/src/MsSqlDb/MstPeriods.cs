/*
 * Manages periods per book and company in tbl_periods by building SQL text from a Periods object
 * and reporting each outcome through DisplayMessage. Insert rejects a repeated start date or a
 * second opening period for the book. It then creates the row through the sp_output procedure and
 * seeds its rate, category and block settings by copying those of the preceding period. Delete
 * refuses periods still referenced by block or category details, and update repeats only the
 * opening check. Reads return a table chosen by a Hashtable type key or a Periods id, or a scalar
 * chosen by a pipe-delimited command.
 */
using System;
using System.Data;
using Conversion;
using FieldNames;
using DAL;
using System.Security.Cryptography;
namespace MsSqlDb
{
    /// <summary>
    /// This class allows you to Create, Delete, Update and Read the PeriodsEntry
    /// </summary>
    public class MstPeriods : FamsData
    {

        /// <summary>
        /// Stores PeriodsEntry detail
        /// </summary>
        /// <param name="o1">object type varible holds PeriodsEntry  detail</param>
        /// <returns>returns 1,0,2 </returns>

        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Step code set before each stage and appended after an operation letter in the generic
        /// error message, so a failed insert after step 1002 reports "M" + GPName + "I1002" + the
        /// data-tier error text.
        /// </summary>
        private string uni = "";

        #region MyMembers
        /// <summary>
        /// Returns the new period's id from sp_output when it is above zero. Returns 0 when a
        /// duplicate or opening check stops it. Settings are copied from the previous period only
        /// after a positive id comes back.
        /// </summary>
        public override int InsertData(object Mperiod)
        {
            // The cast throws if the argument is not a Periods object.
            Periods  mperiod = (Periods)Mperiod;
            //check for an entry of duplicate period of same book
            if (dtr.checkloginexist("select * from tbl_periods where book_fid = '" + mperiod.Book_Fid + "' and periodfrom='" + MSDataTier.yy_mm_dd(mperiod.PeriodFrom) + "' and company_fid=" + Users.CompanyId + "", out dtr.Err))
            {
                // Level 2 is the warning used for both refusals. Returning 0 matches the
                // failed-insert result, so callers cannot tell a refusal from a database failure
                // by the return value alone.
                DisplayMessage.ShowMessage(2, "A same period already exist", dtr.Err);
                return 0;
            }
            //check for an entry of duplicate opening book of same book
            if (mperiod.Opening == 1)
            {
                uni = "1001";
                // Only one period per book and company may carry opening=1, and this check runs
                // only when the new period itself is flagged as opening.
                if (dtr.checkloginexist("select * from tbl_periods where book_fid = '" + mperiod.Book_Fid + "' and opening=1 and company_fid=" + Users.CompanyId + "", out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "A period with opening tag has been already set for this book.", dtr.Err);
                    return 0;
                }

            }

            // The dates are formatted and wrapped in quotes here so they drop straight into the
            // VALUES list below.
            string strVar = mperiod.PeriodFrom == null ? null : "'" + MSDataTier.yymmdd(mperiod.PeriodFrom) + "'";
            string strVar1 = mperiod.PeriodTo == null ? null : "'" + MSDataTier.yymmdd(mperiod.PeriodTo) + "'";
            uni = "1002";
            // Opening is written unquoted as a number while Book_Fid is quoted as text. The
            // company comes from Users.CompanyId rather than from the Periods object.
            string str = "insert into tbl_periods (book_fid,periodfrom,periodto,company_fid,opening)values ('" + mperiod.Book_Fid + "'," + strVar + "," + strVar1 + "," + Users.CompanyId + "," + mperiod.Opening + ")";
            System.Collections.Hashtable hInput = new System.Collections.Hashtable();
            System.Collections.Hashtable hOutput = new System.Collections.Hashtable();
            // The insert runs inside the sp_output procedure, which takes the statement under
            // s_query and reports the generated key under s_id in the table it returns.
            hInput["s_query"] = str;
            hOutput["s_id"] = 0;
            hOutput = dtr.output(hInput, hOutput, "sp_output", out dtr.Err);
            int intLastInsertRowId = Conversion.C.Int(hOutput["s_id"]);
            if (intLastInsertRowId > 0)
            {
                uni = "1003";
                // Copying runs before the success message and its own outcome is not checked, so
                // the period counts as added even if no settings were copied.
                assetRates(intLastInsertRowId, mperiod);
                DisplayMessage.ShowMessage(1, "Period was successfully added.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request." , "M" +Users.GPName + "I" + uni + dtr.Err);
            }


            return intLastInsertRowId;
        }
        /// <summary>
        /// Finds the latest period of the same book and company that ends before the new one
        /// starts. In one batch it then copies that period's asset rates and category details for
        /// the book, and its block details, onto the new period id, with opwdv set to '0' on each
        /// copied block row.
        /// </summary>
        private void assetRates(int id, Periods period)
        {
            // Ordering by periodto descending puts the nearest earlier period first. For example,
            // with periods ending in years one and two before the new start, the year-two period
            // heads the result.
            object prePeriod = dtr.GetExecuteScalar("select period_pid from tbl_periods where periodTo <'" + MSDataTier.yy_mm_dd(period.PeriodFrom) + "' and book_fid='" + period.Book_Fid + "' and company_fid=" + Users.CompanyId + " order by periodto desc", out dtr.Err);

            string str;
            // Each SELECT keeps the source columns but replaces period_fid with the new id, so the
            // new period starts with the same settings as the one before it.
            str = "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate, company_fid,default180, days180, lessthan180rate) (select assetdetail_fid, " + id + ", book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate, company_fid,default180, days180, lessthan180rate from tbl_assetrates where book_fid='" + period.Book_Fid + "' and period_fid=" + Conversion.C.Int(prePeriod) + " and company_fid=" + Users.CompanyId + " );";
            str = str + " insert into tbl_assetcategorydetails(period_fid, book_fid, depmethod_fid, deprate, shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, assetcategory_fid, company_fid)  ( select   " + id + ", book_fid, depmethod_fid, deprate, shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, assetcategory_fid, company_fid from tbl_assetcategorydetails where book_fid='" + period.Book_Fid + "' and period_fid='" + Conversion.C.Int(prePeriod) + "' and company_fid=" + Users.CompanyId + " );";
            str = str + "insert into tbl_blockdetails( period_fid, depmethod_fid, deprate, addldeprate, block_fid, opwdv, company_fid) (select  " + id + ", depmethod_fid, deprate, addldeprate, block_fid, '0', company_fid from tbl_blockdetails  where period_fid='" + Conversion.C.Int(prePeriod) + "' and company_fid=" + Users.CompanyId + " )";
            // The three inserts are sent as one semicolon-separated batch.
            dtr.UpdateDB(str, out dtr.Err);

        }

        /// <summary>
        /// Delete the existing PeriodsEntry details
        /// </summary>
        /// <param name="o1">object PeriodsEntry</param>
        /// <returns>returns 1 ,0</returns>
        public override int DeleteData(object Mperiod1)
        {
            Periods  mperiod1 = (Periods)Mperiod1;

            uni = "1004";
            // A period referenced by any block or category detail row is refused. Because of this,
            // a period that received copied settings through assetRates cannot be deleted while
            // those rows remain.
            if (dtr.checkloginexist("select period_fid from tbl_blockdetails where period_fid = " + mperiod1.Period_Pid + " union select period_fid from tbl_assetcategorydetails where period_fid = " + mperiod1.Period_Pid + "", out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete period, it is in use.", dtr.Err);
                return 0;
            }
            uni = "1005";
            // Subperiods are deleted first in the same batch so no tbl_subperiods row is left
            // pointing at the removed period. An affected count above 0 is treated as success.
            int intResult = dtr.UpdateDB("delete from tbl_subperiods where period_fid=" + mperiod1.Period_Pid + ";delete from tbl_periods where period_pid=" + mperiod1.Period_Pid + "", out dtr.Err);
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Period was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.",  "M" +Users.GPName + "D" + uni + dtr.Err);
            }



            return intResult;
        }

        /// <summary>
        /// Rewrites the book, dates and opening flag of the row matched by Period_Pid and returns
        /// the affected count, or 0 when the opening check refuses.
        /// </summary>
        public override int UpdateData(object Mperiod1)
        {
            Periods mperiod2 = (Periods)Mperiod1;
            uni = "1006";

            //check for an entry of duplicate opening book of same book
            if (mperiod2.Opening == 1)
            {
                uni = "1006";
                // Excluding the period's own id lets an existing opening period be saved again
                // without tripping the check.
                if (dtr.checkloginexist("select * from tbl_periods where book_fid = '" + mperiod2.Book_Fid + "' and opening=1 and period_pid <> '" + mperiod2.Period_Pid + "' and company_fid=" + Users.CompanyId + "", out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "A period with opening tag has been already set for this book.", dtr.Err);
                    return 0;
                }
            }
           
            
            string strVar = mperiod2.PeriodFrom == null ? null : "'" + DataTier.yymmdd(mperiod2.PeriodFrom) + "'";
            string strVar1 = mperiod2.PeriodTo == null ? null : "'" + DataTier.yymmdd(mperiod2.PeriodTo) + "'";
            uni = "1007";
            uni = "1008";
            // company_fid is neither changed nor part of the WHERE clause; only Period_Pid selects
            // the row.
            int intResult = dtr.UpdateDB("update tbl_periods set book_fid='" + mperiod2.Book_Fid + "',periodfrom=" + strVar + ",periodto=" + strVar1 + ",opening=" + mperiod2.Opening + "  where period_pid=" + mperiod2.Period_Pid + "", out dtr.Err);
            if (intResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Period was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return intResult;
        }



        /// <summary>
        /// Reads the details of PeriodsEntry
        /// </summary>
        /// <param name="o">object PeriodsEntry</param>
        /// <returns>returns datatable</returns>
        public override DataTable SelectData(object o)
        {
            string strQry = "";
            // A Hashtable argument selects a query by its "type" key. Any other argument is cast
            // to Periods.
            if (o is System.Collections.Hashtable)
            {
                System.Collections.Hashtable hashInput = (System.Collections.Hashtable)o;
                if (C.Str(hashInput["type"]) == "Periods")
                {
                    uni = "10101";
                    // periodtxt joins the two dates with a hyphen for display, giving "from-to".
                    strQry = "select tbl_periods.*, CONCAT(periodfrom, '-', periodto) as periodtxt from tbl_periods,tbl_books where book_pid=book_fid and book_pid = " + C.Int(hashInput["BookID"]) + "";
                }
                else if (C.Str(hashInput["type"]) == "SubPeriods")
                {
                    uni = "10102";
                    // Subperiod columns are aliased to the period column names so callers can read
                    // either result with the same field names.
                    strQry = " select subperiod_pid as period_pid, subperiodfrom as periodfrom, subperiodto as periodto\r\n                            from tbl_subperiods where period_fid = " + C.Int(hashInput["PeriodID"]) + "";
                }
            }
            else
            {
                Periods  mperiod1 = (Periods)o;
                // A zero id lists every in-use period of the book for the current company, newest
                // start first. A non-zero id reads that single period joined with its book.
                if (mperiod1.Period_Pid == 0)
                {
                    uni = "1009";
                    strQry = "select * from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + mperiod1.Book_Fid + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + "  order by book_pid ,periodfrom desc";
                }
                else
                {
                    uni = "1010";
                    strQry = "select * from tbl_periods,tbl_books where book_pid=book_fid and period_pid = '" + mperiod1.Period_Pid + "'";
                }
            }


            DataTable dtb = dtr.ExecuteDataTable(strQry, out dtr.Err);

            return dtb;

        }

        /// <summary>
        /// Reads the single PeriodsEntry using SelectObject function
        /// </summary>
        /// <param name="o">string PeriodsEntry</param>
        /// <returns></returns>
        public override object SelectObject(object o)
        {


            // The argument is split on '|' into a command and its values. For example,
            // "new|<date>|<book>" looks for a period covering the date or an opening period
            // starting on or after it.
            string java_request = o.ToString();
            char[] delimitchar = new char[] { '|' };
            string[] store_request = java_request.ToString().Split(delimitchar);
            string query = "";

            if (store_request[0] == "new")
            {
                uni = "1011";
                query = "select period_pid from tbl_periods where ((periodfrom <='" + DataTier.yymmdd(store_request[1]) + "' and periodto>='" + DataTier.yymmdd(store_request[1]) + "') or (periodfrom >='" + DataTier.yymmdd(store_request[1]) + "'  and opening='1')) and book_fid='" + store_request[2] + "' and company_fid='" + Users.CompanyId + "';";
            }
            else if (store_request[0] == "old")
            {
                uni = "1012";
                // "old" looks for an opening period of the book that starts strictly after the
                // given date.
                query = "select period_pid from tbl_periods where company_fid='" + Users.CompanyId + "' and periodfrom >'" + DataTier.yymmdd(store_request[1]) + "' and book_fid='" + store_request[2] + "' and opening='1'";
            }
            else if (store_request[0] == "nextperiod")
            {
                // "nextperiod" takes only the book id as its second part and returns the latest
                // periodto for that book and company.
                query = "SELECT max(periodto) FROM tbl_periods where company_fid='" + Users.CompanyId + "' and book_fid='" + store_request[1] + "' group by book_fid ";
            }
            object mstObj = dtr.GetExecuteScalar(query, out dtr.Err);
            // A null scalar means no value came back; a message is shown and null is returned to
            // the caller.
            if (mstObj == null)
            {
                DisplayMessage.ShowMessage(1, "No period defined", dtr.Err);
                return null;
            }
            return mstObj;
        }

        #endregion


    }


}
