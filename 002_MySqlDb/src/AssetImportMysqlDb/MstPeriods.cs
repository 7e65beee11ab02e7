/*
 * Manages a book's accounting periods for the current company (Users.CompanyId). It checks,
 * inserts, updates, deletes and looks up periods through the shared DataTier helper and reports
 * each outcome through DisplayMessage. Inserting a period also copies the asset, asset-category
 * and block rates of the latest earlier period onto the new one, so a new period starts with the
 * previous period's rates. Deleting runs a chain of guard queries that stops at the first match,
 * then removes the period's rows from several tables and rebuilds asset detail balances. The
 * fields dtr and uni are shared by every method, and uni's stage code is appended to failure
 * details.
 */
using System;
using FieldNames;
using System.Data;
using DAL ;
using System.Data.OleDb;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Conversion;
using System.Collections;
namespace AssetImportMysqlDb
{
    public class MstPeriods: FamsData 
    {
        /// <summary>
        /// Shared database helper. Every call passes dtr.Err as its out argument, so each query
        /// overwrites the error text left by the one before it.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Stage code of the last step reached. Failure details are built as "M" + Users.GPName +
        /// an operation letter (I, D or U) + uni + dtr.Err. It keeps its value between calls, so a
        /// path that sets no code reports the previous one.
        /// </summary>
        string uni = "";

        /// <summary>
        /// Returns the new period id, or 0 when a check stops the insert. The order matters: both
        /// duplicate checks run before anything is written, and rates are copied only after the new
        /// id is known.
        /// </summary>
        public override int     InsertData(object Mperiod)
        {

            FieldNames.Periods per = (FieldNames.Periods)Mperiod;
            // A book may hold only one period per start date for the company. A match returns 0
            // before the insert is built.
            string query = "select * from tbl_periods where book_fid = '" + C.EscapeBackslash(per.Book_Fid) + "' and periodfrom='" + C.EscapeBackslash(DAL.DataTier.yy_mm_dd(per.PeriodFrom)) + "' and company_fid=" + Users.CompanyId;
                   if (dtr.checkloginexist(query, out dtr.Err))
                   {
                       DisplayMessage.ShowMessage(2, "A same period already exist",dtr.Err );   
                       return 0;
                       
                    }
                   // Only one period per book may carry the opening flag. This check runs only
                   // when the new period is itself flagged as opening.
                   if (per.Opening == 1)
                   {
                       uni ="1001";
                       query = "select * from tbl_periods where book_fid = '" + C.EscapeBackslash(per.Book_Fid) + "' and opening=1 and company_fid=" + Users.CompanyId;
                       if (dtr.checkloginexist(query, out dtr.Err))
                       {
                           DisplayMessage.ShowMessage(2, "A period with opening tag has been already set for this book.", dtr.Err );      
                           return 0;
                       }
                   }

                   string f = per.PeriodFrom;
                   // Both ends of the period are converted with DataTier.yymmdd and wrapped in
                   // quotes here, ready to be spliced into the insert text.
                   string p = f == null ? null : "'" + C.EscapeBackslash(DAL.DataTier.yymmdd(f)) + "'";
                   string t = per.PeriodTo ;
                   string  u = t == null ? null : "'" + C.EscapeBackslash(DAL.DataTier.yymmdd(t)) + "'";
                uni ="1002";
                   query = "insert into tbl_periods (book_fid,periodfrom,periodto,company_fid,opening,numberofdays)" +
                       "values ('" +
                        C.EscapeBackslash(per.Book_Fid) + "'," + p + "," + u + "," + Users.CompanyId + "," + per.Opening  + "," + per.NoOfDays  + ")";

                   Hashtable ht = new Hashtable();
                   Hashtable ht2 = new Hashtable();


                   // The insert text goes to the sp_output procedure under s_query. The generated
                   // id is read back from the s_id entry of the returned table, which is seeded
                   // with 0 before the call.
                   ht["s_query"] = query;
                   ht2["s_id"] = 0;
                   ht2 = dtr.output(ht, ht2, "sp_output", out dtr.Err);
                   int rs = C.Int(ht2["s_id"]);




                   // Rates are copied only once a positive id exists, because every copied row
                   // needs it as its period_fid. A result of 0 or less counts as failure.
                   if (rs > 0)
                   {
                       uni ="1003";
                       assetRates(rs, per);
                       DisplayMessage.ShowMessage(1, "Period was successfully added.", dtr.Err );
                   }
                   else
                   {
                       DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName +"I" + uni  + dtr.Err);
                   }
                   return rs;
        }

        /// <summary>
        /// Copies rate rows from the latest period of the same book that ends before this one
        /// starts into the new period id. The three insert...select statements run as one batch
        /// through a single UpdateDB call. Example: if periods 5 and 7 both end before the new
        /// start and 7 ends later, ordering by periodto descending puts 7 first, so 7's rows are
        /// copied. The asset-rate and category copies filter by book and company. The block copy
        /// filters only by period and company, and resets opwdv to '0'.
        /// </summary>
        private void assetRates(int id, FieldNames.Periods period)
        {

            object o = dtr.GetExecuteScalar("select period_pid from tbl_periods where periodTo <'" + C.EscapeBackslash(DAL.DataTier.yy_mm_dd(period.PeriodFrom)) + "' and book_fid='" + C.EscapeBackslash(period.Book_Fid) + "' and company_fid=" + Users.CompanyId +
                " order by periodto desc", out dtr.Err);//find last period


            string query = "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, " +
                        "defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate," +
                       "days180,default180,lessthan180rate, company_fid) " +
                       "(select assetdetail_fid, " + id + ", book_fid, defaultdeprate, depmethod_fid, deprate, " +
                       "defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate,days180,default180,lessthan180rate, company_fid from tbl_assetrates " +
                       "where book_fid='" + C.EscapeBackslash(period.Book_Fid) + "' and period_fid='" + C.Int(o) + "' and company_fid=" + Users.CompanyId + " );"
                        //Asset category rates entering
                       +
                       " insert into tbl_assetcategorydetails(period_fid, book_fid, depmethod_fid, deprate, " +
                       "shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly,days180,lessthan180rate,nousageperiod,noprorataBlock, noprorataBlock_Month,CalculateDeprOnExpiry_Category,considerresidualwriteoff, " +
                       "assetcategory_fid, company_fid) " +
                       " ( select   " + id + ", book_fid, depmethod_fid, deprate, " +
                       "shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly,days180,lessthan180rate,nousageperiod,noprorataBlock, noprorataBlock_Month,CalculateDeprOnExpiry_Category,considerresidualwriteoff, assetcategory_fid, company_fid from tbl_assetcategorydetails where book_fid='" + C.EscapeBackslash(period.Book_Fid) +
                           "' and period_fid='" + C.Int(o) + "' and company_fid=" + Users.CompanyId + " );"
                     //Block rates entering
                          + "insert into tbl_blockdetails( period_fid, depmethod_fid, deprate, addldeprate, " +
                          "block_fid, opwdv,additionalrate_acquisitionyear, company_fid) " +
                          "(select  " + id + ", depmethod_fid, deprate, addldeprate, block_fid, '0',additionalrate_acquisitionyear, company_fid from tbl_blockdetails  where period_fid='" + C.Int(o) + "' and company_fid=" + Users.CompanyId + " )";

            dtr.UpdateDB(query, out dtr.Err);
        }

        /// <summary>
        /// Returns 0 when any guard blocks the deletion. Otherwise it returns the last UpdateDB
        /// result. The guards run in order, and the first match shows its message and returns.
        /// </summary>
        public override int     DeleteData(object Mperiod1)
        {
            FieldNames.Periods per = (FieldNames.Periods)Mperiod1;
            uni = "1004";
            // This probe and the next three refuse deletion when the period id appears in block
            // rates, in category rates, in retrospective change data (joined through rcd_fid), or
            // in subperiods.
            string query = "select period_fid from tbl_blockdetails where period_fid = " + per.Period_Pid;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete period, it is in use in asset block depreciation rates.", dtr.Err);
                return 0;
            }
            query = "select period_fid from tbl_assetcategorydetails where period_fid = " + per.Period_Pid;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete period, it is in use asset category depreciation rates.", dtr.Err);
                return 0;
            }
            query = "select period_fid from tbl_retrospectivedata inner join tbl_retrochangedetails on rcd_pid=rcd_fid where period_fid = " + per.Period_Pid;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete period, this period has been used in restrospective change data.", dtr.Err);
                return 0;
            }
            query = "select period_fid from tbl_subperiods where period_fid = " + per.Period_Pid;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete Period, Depreciation Subperiods have been created under this period.", dtr.Err);
                return 0;
            }


  
        // For any book other than book1 (compared case-insensitively), the period must not be the
        // book's only one. A book1 period can be removed even when it is the last.
        if (per.Book_Fid.ToLower() != "book1" )
            {
          query = "select period_pid from tbl_periods where period_pid <> " + per.Period_Pid + " and book_fid='" + C.EscapeBackslash(per.Book_Fid) + "' and company_fid=" + Users.CompanyId;
          if (!dtr.checkloginexist(query, out dtr.Err))
          {
              DisplayMessage.ShowMessage(2, "This is last period record for the selected book. It can not be deleted unless all the assets are deleted.", dtr.Err);
              return 0;
          }
          }


            // Only the newest period may be removed. Any period of the same book that starts after
            // this period's periodto blocks the deletion, so periods are deleted newest first.
            query = "select period_pid from tbl_periods where periodfrom> (select periodto from tbl_periods where period_pid=" + per.Period_Pid + ") and book_fid='" + C.EscapeBackslash(per.Book_Fid) + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Periods can be deleted only in sequence. You must delete the latest period first.", dtr.Err);
                return 0;
            }





            uni ="1005";
            // All six deletes go out as one statement batch. Rows in tbl_assetrates have no guard
            // above and are removed together with the period.
            query = ";delete from tbl_assetrates where period_fid=" + per.Period_Pid +
                ";delete from tbl_assetblockbalances where period_fid=" + per.Period_Pid +
                ";delete from tbl_assetdetailbalances where period_fid=" + per.Period_Pid +
                ";delete from tbl_subperiods where period_fid=" + per.Period_Pid +
                ";delete from tbl_periods where period_pid=" + per.Period_Pid +
                ";delete from tbl_blockcalc where period_fid=" + per.Period_Pid  +";";

            int rs = dtr.UpdateDB(query, out dtr.Err);

            if (rs > 0)
            {

                // After the rows are gone, the statement built by
                // Depreciation.FillAssetdetailsBalancesView for this period id is executed. Its
                // result replaces rs, and success is judged by an empty dtr.Err rather than by rs.
                string query1 = MySqlDb.Depreciation.FillAssetdetailsBalancesView("", per.Period_Pid, 0, "");
                rs = dtr.UpdateDB(query1, out dtr.Err);

                if(dtr.Err =="")
                    DisplayMessage.ShowMessage(1, "Period was successfully deleted.", dtr.Err);
                  else
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni  + dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName +  "D" + uni + dtr.Err);

            }
            return rs;
        }


        /// <summary>
        /// Only the opening-flag rule is checked again. It excludes the period's own row so the
        /// period can keep its flag. The start-date duplicate check from InsertData does not run
        /// here. Returns UpdateDB's result, or 0 when the check blocks the update.
        /// </summary>
        public override int     UpdateData(object Mperiod1)
        {
            FieldNames.Periods per = (FieldNames.Periods)Mperiod1;
            uni ="1006";
            if (per.Opening == 1)
            {
                uni ="1006";
                string existQuery = "select * from tbl_periods where book_fid = '" + C.EscapeBackslash(per.Book_Fid) + "' and opening=1 and period_pid <> '" + per.Period_Pid + "' and company_fid=" + Users.CompanyId;

                if (dtr.checkloginexist(existQuery, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "A period with opening tag has been already set for this book.", dtr.Err);      
                    return 0;
                }
            }


            string f = per.PeriodFrom ;
            string p = f ==null ? null : "'" + C.EscapeBackslash(DAL.DataTier.yymmdd(f)) + "'";
            string t = per.PeriodTo ;
            string u = t==null ? null : "'" + C.EscapeBackslash(DAL.DataTier.yymmdd (t)) + "'";

            // uni is set twice in a row, so a failure here reports 1008.
            uni ="1007";

            uni ="1008";
            // Rewrites the book, dates, opening flag and day count by primary key. Rates copied
            // when the period was inserted stay as they were.
            string query = "update tbl_periods set book_fid='" + C.EscapeBackslash(per.Book_Fid) + "',periodfrom=" + p + ",periodto=" + u + ",opening=" +
                         per.Opening + ",numberofdays="+per.NoOfDays +" where period_pid=" + per.Period_Pid;

            int rs = dtr.UpdateDB(query, out dtr.Err);

            if (rs > 0)
                DisplayMessage.ShowMessage(1, "Period was successfully updated.", dtr.Err);
            else
            {

                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return rs;

        }

        /// <summary>
        /// When Period_Pid is 0, lists every period of the given book for the current company,
        /// joined with the book and its company row where inuse=1, ordered by newest start first.
        /// Any other id returns that single period joined with its book.
        /// </summary>
        public override DataTable  SelectData(object o)
        {
            FieldNames.Periods per = (FieldNames.Periods)o;
            string query = "";
            if (per.Period_Pid == 0)
            {
                uni ="1009";
                query = "select * from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + C.EscapeBackslash(per.Book_Fid) + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + "  order by book_pid ,periodfrom desc";
            }
            else
            {
                uni ="1010";
                query = "select * from tbl_periods,tbl_books where book_pid=book_fid and period_pid = '" + per.Period_Pid + "'";
            }

            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
        /// <summary>
        /// Takes a pipe-separated string whose first part selects the lookup, and returns the
        /// query's scalar result, or null. "new|d|b|…" finds a period of book b that contains date
        /// d, or an opening period starting on or after d. "old|d|b|…" finds an opening period
        /// starting after d. "nextperiod|b|…" returns the book's latest periodto. "Minperiod|b|id"
        /// returns a periodfrom earlier than that period's start.
        /// </summary>
        public override object SelectObject(object o)
        {
            string s = o.ToString();
            string[] param = s.Split('|');
            string query = "";

            if (param[0] == "new")
            {
                uni ="1011";
                query = "select period_pid from tbl_periods where ((periodfrom <='" + MySqlHelper.EscapeString(DAL.DataTier.yymmdd(param[1])) +
                            "' and periodto>='" + MySqlHelper.EscapeString(DAL.DataTier.yymmdd(param[1])) + "') or (periodfrom >='" +
                             MySqlHelper.EscapeString(DAL.DataTier.yymmdd(param[1])) + "'  and opening='1')) and book_fid='" + MySqlHelper.EscapeString(param[2]) + "' and company_fid='" + Users.CompanyId + "';";

            }
            else if (param[0] == "old")
            {
                uni ="1012";
                query = "select period_pid from tbl_periods where company_fid='" + Users.CompanyId + "' and periodfrom >'" +
                        MySqlHelper.EscapeString(DAL.DataTier.yymmdd(param[1])) + "' and book_fid='" + MySqlHelper.EscapeString(param[2]) + "' and opening='1'";
            }
            else if (param[0] == "nextperiod")
            {

                query = "SELECT max(periodto) FROM tbl_periods where company_fid='" + Users.CompanyId + "' and book_fid='" + MySqlHelper.EscapeString(param[1]) + "' group by book_fid ";
            }
            else if (param[0] == "Minperiod")
            {
                // Minperiod returns right away, so a null result shows no message and needs no
                // fourth part.
                query = "select periodfrom from tbl_periods where periodfrom < (select periodfrom from tbl_periods where book_fid='" + MySqlHelper.EscapeString(param[1]) + "' and period_pid=" + C.Int(param[2]) + " ) and book_fid='" + MySqlHelper.EscapeString(param[1]) + "' and company_fid='" + Users.CompanyId + "';";
                return dtr.GetExecuteScalar(query, out dtr.Err);

            }

            object s1 = dtr.GetExecuteScalar(query, out dtr.Err);
            if (s1 == null)
            {
                // The null path reads param[3], so every key except Minperiod needs at least four
                // parts, e.g. "nextperiod|B1|x|importing". Passing "importing" in that part
                // suppresses the message.
                if (param[3] != "importing")
                {
                    DisplayMessage.ShowMessage(1, "No period defined", dtr.Err);
                }
                return null;
            }
            else
            {
                return s1;
            }


        }


    }
}
