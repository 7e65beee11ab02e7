/*
 * Maintains a book's accounting periods for the current company in tbl_periods, using one shared
 * DAL.DataTier instance, SQL text built by concatenation and results reported through
 * DisplayMessage. Inserting first rejects a duplicate start date and a second opening period, then
 * runs the insert through sp_output and, when a positive key comes back, copies rate rows from the
 * period that ends before the new one. Deleting refuses while dependent rows exist or a later
 * period follows, then removes the period and rebuilds balances. Each method updates the uni field
 * as it moves through its stages, and failure messages append that code to the error detail.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;

using MySql.Data.MySqlClient;

namespace MySqlDb
{
	/// <summary>
	/// Overrides the FamsData operations for periods; the insert, update and delete overrides cast
	/// their argument to FieldNames.Periods, while the two lookups also accept a Hashtable or a
	/// pipe-separated string.
	/// </summary>
	public class MstPeriods : FamsData
	{
		/// <summary>
		/// Every query here writes its error text into dtr.Err, and later messages read that field,
		/// so it reflects only the most recent call.
		/// </summary>
		DAL.DataTier dtr = new DAL.DataTier();
		/// <summary>
		/// Stage code for error reports; it is overwritten as a method advances, so a failure
		/// message carries the code of the last stage reached.
		/// </summary>
		private string uni = "";

		#region InsertData
		/// <summary>
		/// Returns the new period key, or 0 when a check fails or the insert yields no key.
		/// </summary>
		public override int InsertData(object Mperiod)
		{
			FieldNames.Periods period = (FieldNames.Periods)Mperiod;
			// A period counts as a duplicate when the same book and company already has one with
			// the same start date.
			string checkstr = "select * from tbl_periods where book_fid = '" + period.Book_Fid + "' and periodfrom='" + Conversion.C.EscapeBackslash(DAL.DataTier.yy_mm_dd(period.PeriodFrom)) + "' and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(checkstr, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "A same period already exist", dtr.Err);
                return 0;
            }

			// A book may have only one period flagged as opening; a second one is refused before
			// anything is written.
			if (period.Opening == 1)
            {
				uni = "1001";
                checkstr = "select * from tbl_periods where book_fid = '" + period.Book_Fid + "' and opening=1 and company_fid=" + Users.CompanyId + "";
                if (dtr.checkloginexist(checkstr, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "A period with opening tag has been already set for this book.", dtr.Err);
                    return 0;
                }
            }
			string t_periodfrom = period.PeriodFrom;
			// A null date stays null rather than becoming a quoted value.
			string periodFrom = t_periodfrom == null ? null : "'" + Conversion.C.EscapeBackslash(DAL.DataTier.yymmdd(t_periodfrom)) + "'";

			string t_periodto = period.PeriodTo;
			string periodTo = t_periodto == null ? null : "'" + Conversion.C.EscapeBackslash(DAL.DataTier.yymmdd(t_periodto)) + "'";
			uni = "1002";
            string insertstr = "insert into tbl_periods (book_fid,periodfrom,periodto,company_fid,opening,numberofdays)" +
                                "values ('" + period.Book_Fid +	"'," + periodFrom + "," + periodTo + "," + Users.CompanyId + "," +
                                "" + period.Opening + "," + period.NoOfDays + ")";
            Hashtable ht = new Hashtable();
            Hashtable htresult = new Hashtable();
            // The statement goes in under s_query, and s_id is seeded with 0, so the value read
            // back under s_id stays 0 unless the call replaces it.
            ht["s_query"] = insertstr;
            htresult["s_id"] = 0;
            htresult = dtr.output(ht, htresult, "sp_output", out dtr.Err);
            int cnt = Conversion.C.Int(htresult["s_id"]);
			// The value read back from s_id is treated as the new period's key, since it is passed
			// on as period_fid for the copied rate rows.
			if (cnt > 0)
			{
				uni = "1003";
				assetRates(cnt, period);
                 DisplayMessage.ShowMessage(DisplayMessage.MsgType.SUCCESS, "Period was successfully added.", dtr.Err);
			}
			else
            {
				int type = 0;
                 string mess = "There was an error while processing the request.";
                 DisplayMessage.ShowMessage(type, mess, "M" + Users.GPName + "I" + uni + dtr.Err);
			}
			return cnt;
		}
		#endregion InsertData
		#region AssetRates
		private void assetRates(int id, FieldNames.Periods period)
		{
			// Ordering by periodto descending makes the first row returned the latest period of
			// this book and company that ends before the new period starts.
			int prevPeriodId = Conversion.C.Int(dtr.GetExecuteScalar("select period_pid from tbl_periods where periodTo <'" + Conversion.C.EscapeBackslash(DAL.DataTier.yy_mm_dd(period.PeriodFrom)) + "' and book_fid='" + period.Book_Fid + "' and company_fid=" + Users.CompanyId + " order by periodto desc", out dtr.Err));
            // Copies each asset's rate settings from the previous period into the new one, keeping
            // every column except period_fid, which becomes the new key.
            string insertstr = @"insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate,days180,default180,lessthan180rate, company_fid) (select assetdetail_fid, " + id.ToString() + @", book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate,days180,default180,lessthan180rate, company_fid from tbl_assetrates where book_fid='" + period.Book_Fid + "' and period_fid='" + Conversion.C.Int(prevPeriodId) + "' and company_fid=" + Users.CompanyId + " );";
			// Category-level depreciation settings are carried forward the same way, from the
			// previous period into the new period id.
			insertstr = insertstr + " insert into tbl_assetcategorydetails(period_fid, book_fid, depmethod_fid, deprate, shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly,days180,lessthan180rate,nousageperiod,noprorataBlock, noprorataBlock_Month,CalculateDeprOnExpiry_Category,considerresidualwriteoff, assetcategory_fid, company_fid,residualvalue,residualtype)  ( select   " + id.ToString() + ", book_fid, depmethod_fid, deprate, shiftapplicable, doubledeprate, tripledeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly,days180,lessthan180rate,nousageperiod,noprorataBlock, noprorataBlock_Month,CalculateDeprOnExpiry_Category,considerresidualwriteoff, assetcategory_fid, company_fid,residualvalue,residualtype from tbl_assetcategorydetails where book_fid='" + period.Book_Fid + "' and period_fid='" + Conversion.C.Int(prevPeriodId) + "' and company_fid=" + Users.CompanyId + " );";
            // Block details are copied too, but opwdv is written as '0' instead of carried over,
            // so each copied block starts the new period with zero opening value.
            insertstr = insertstr + "insert into tbl_blockdetails( period_fid, depmethod_fid, deprate, addldeprate, block_fid, opwdv,additionalrate_acquisitionyear, company_fid) (select  " + id.ToString() + ", depmethod_fid, deprate, addldeprate, block_fid, '0',additionalrate_acquisitionyear, company_fid from tbl_blockdetails  where period_fid='" + Conversion.C.Int(prevPeriodId) + "' and company_fid=" + Users.CompanyId + " )";
			// All three inserts are sent together as one multi-statement text in a single UpdateDB
			// call.
			dtr.UpdateDB(insertstr, out dtr.Err);
		}
		#endregion AssetRates
		#region Delete
		/// <summary>
		/// Runs every refusal check before any delete statement, so a refused request leaves all
		/// rows in place; returns the UpdateDB count, or 0 when refused.
		/// </summary>
		public override int DeleteData(object Mperiod1)
		{
			FieldNames.Periods period = (FieldNames.Periods)Mperiod1;

			uni = "1004";
            // A period still referenced by block rates, category rates, retrospective change data
            // or subperiods cannot be deleted.
            string checkstr = "select period_fid from tbl_blockdetails where period_fid = " + period.Period_Pid + " and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(checkstr, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "Cannot delete period, it is in use in asset block depreciation rates.", dtr.Err);
                return 0;             
            }
            checkstr = "select period_fid from tbl_assetcategorydetails where period_fid = " + period.Period_Pid + " and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(checkstr, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "Cannot delete period, it is in use asset category depreciation rates.", dtr.Err);
                return 0;             
            }

			checkstr = "select period_fid from tbl_retrospectivedata inner join tbl_retrochangedetails on rcd_pid=rcd_fid where period_fid = " + period.Period_Pid + " and tbl_retrospectivedata.company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(checkstr, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "Cannot delete period, this period has been used in restrospective change data.", dtr.Err);
                return 0;
            }
            checkstr = "select period_fid from tbl_subperiods where period_fid = " + period.Period_Pid + " and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(checkstr, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "Cannot delete Period, Depreciation Subperiods have been created under this period.", dtr.Err);
                return 0;
            }
			// For any book other than book1 compared case-insensitively, deleting the book's only
			// period is refused while the company still has at least one asset.
			if (period.Book_Fid.ToLower() != "book1")
			{
                checkstr = "select period_pid from tbl_periods where period_pid <> " + period.Period_Pid + " and book_fid='" + period.Book_Fid + "' and  company_fid=" + Users.CompanyId + "";
                if (!dtr.checkloginexist(checkstr, out dtr.Err))
                {
                    checkstr = "select assetdetail_pid from tbl_assetdetails  where company_fid=" + Users.CompanyId + " limit 10";
                    if (dtr.checkloginexist(checkstr, out dtr.Err))
                    {
                        DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "This is last period record for the selected book. It can not be deleted unless all the assets are deleted.", dtr.Err);
                        return 0;
                    }
                }
            }
            
            
            // Any period of the same book that starts after this one ends blocks the delete, so
            // periods can only be removed latest first.
            checkstr = "select period_pid from tbl_periods where periodfrom> (select periodto from tbl_periods where period_pid=" + period.Period_Pid + ") and book_fid='" + period.Book_Fid + "' and  company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(checkstr, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "Periods can be deleted only in sequence. You must delete the latest period first.", dtr.Err);
                return 0;
            }

			uni="1005";
            // Rates, block and asset balances, subperiods, the period row and block calculations
            // for this period are all removed in one multi-statement call.
            string deletestr = ";delete from tbl_assetrates where period_fid=" + period.Period_Pid + ";delete from tbl_assetblockbalances where period_fid=" + period.Period_Pid + ";delete from tbl_assetdetailbalances where period_fid=" + period.Period_Pid + ";delete from tbl_subperiods where period_fid=" + period.Period_Pid + ";delete from tbl_periods where period_pid=" + period.Period_Pid + ";delete from tbl_blockcalc where period_fid=" + period.Period_Pid + ";";
			int i = dtr.UpdateDB(deletestr, out dtr.Err);
			if (i > 0)
			{
				// After a successful delete, the asset detail balances view is regenerated from
				// SQL produced by Depreciation, keyed by the deleted period's id.
				deletestr = Depreciation.FillAssetdetailsBalancesView("",period.Period_Pid,0,"");
				dtr.UpdateDB(deletestr, out dtr.Err);
				// Success is reported only when the rebuild left dtr.Err empty; the delete count
				// is returned either way.
				if (dtr.Err == "")
					DisplayMessage.ShowMessage(DisplayMessage.MsgType.SUCCESS, "Period was successfully deleted.", dtr.Err);
				else
				{
					int type = 0;
                     string mess = "There was an error while processing the request.";
                     DisplayMessage.ShowMessage(type, mess, "M" + Users.GPName + "D" + uni + dtr.Err);
				}
				return i;
			}
			else
			{
				int type = 0;
                string mess = "There was an error while processing the request.";
                DisplayMessage.ShowMessage(type, mess, "M" + Users.GPName + "D" + uni + dtr.Err);
				return i;
			}
		}
		#endregion Delete
		#region Update
		/// <summary>
		/// Rewrites book, dates, opening flag and day count of the row matching Period_Pid; returns
		/// the UpdateDB count.
		/// </summary>
		public override int UpdateData(object Mperiod1)
		{
			FieldNames.Periods period = (FieldNames.Periods)Mperiod1;
			uni = "1006";

			if (period.Opening == 1)
			{
				uni = "1006";
                // The period being updated is excluded, so it can keep its own opening flag
                // without tripping the check.
                string checkstr = "select * from tbl_periods where book_fid = '" + period.Book_Fid + "' and opening=1 and period_pid <> '" + period.Period_Pid + "' and company_fid=" + Users.CompanyId + "";
                if (dtr.checkloginexist(checkstr, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(DisplayMessage.MsgType.ERROR, "A period with opening tag has been already set for this book.", dtr.Err);
                    return 0;
                }
            }
			string t_periodfrom = period.PeriodFrom;
			string periodFrom = t_periodfrom == null ? null : "'" + Conversion.C.EscapeBackslash(DAL.DataTier.yymmdd(t_periodfrom)) + "'";

			string t_periodto = period.PeriodTo;
			string periodTo = t_periodto == null ? null : "'" + Conversion.C.EscapeBackslash(DAL.DataTier.yymmdd(t_periodto)) + "'";
			uni = "1007";

            uni = "1008";
            string updatestr = "update tbl_periods set book_fid='" + period.Book_Fid + "',periodfrom=" + periodFrom + ",periodto=" + periodTo + ",opening=" + period.Opening + ",numberofdays=" + period.NoOfDays + " where period_pid=" + period.Period_Pid + "";
			int i = dtr.UpdateDB(updatestr, out dtr.Err);
			if (i > 0)
			{
				DisplayMessage.ShowMessage(DisplayMessage.MsgType.SUCCESS, "Period was successfully updated.", dtr.Err);
			}
			else
			{
				int type = 0;
                string mess = "There was an error while processing the request.";
                DisplayMessage.ShowMessage(type, mess, "M" + Users.GPName + "U" + uni + dtr.Err);
			}
			return i;
		}
		#endregion Update
		#region SelectData
		/// <summary>
		/// A Hashtable argument selects a query by its "type" entry; any other argument is cast to
		/// FieldNames.Periods.
		/// </summary>
		public override DataTable SelectData(object o)
		{
			string selectstr = "";
			if (o is Hashtable)
			{
				Hashtable ht = (Hashtable)o;
				if (Conversion.C.Str(ht["type"]) == "Periods")
				{
					uni = "10101";
                    // periodtxt joins both dates around " To ", giving the start date, " To ",
                    // then the end date.
                    selectstr = @"select tbl_periods.*, CONCAT(periodfrom, ' To ', periodto) as periodtxt from tbl_periods,tbl_books where book_pid=book_fid and book_pid = '" + MySqlHelper.EscapeString(Conversion.C.Str(ht["BookID"])) + "' and tbl_periods.company_fid=" + Users.CompanyId + " order by book_pid ,periodfrom desc";
				}
				else if (Conversion.C.Str(ht["type"]) == "SubPeriods")
				{
					uni = "10102";
					selectstr = @" select subperiod_pid as period_pid, subperiodfrom as periodfrom, subperiodto as periodto
                            from tbl_subperiods where period_fid = " + Conversion.C.Int(ht["PeriodID"]) + " order by subperiodfrom desc";
				}
				else if (Conversion.C.Str(ht["type"]) == "SubperiodItem")
				{
					uni = "10103";
					selectstr = @" select subperiod_pid, subperiodfrom, subperiodto from tbl_subperiods where subperiod_pid = " + Conversion.C.Int(ht["ID"]) + "";
				}
			}
			else
			{
				FieldNames.Periods period = (FieldNames.Periods)o;

				// A Period_Pid of 0 lists all periods of the book, limited to books marked inuse
				// for this company; any other value fetches that single period.
				if (period.Period_Pid == 0)
				{
					uni = "1009";
					selectstr = "select * from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + period.Book_Fid + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + "  order by book_pid ,periodfrom desc";
				}
				else
				{
					uni = "1010";
					selectstr = @"select * from tbl_periods,tbl_books where book_pid=book_fid and period_pid = '" + period.Period_Pid + "'";
				}
			}
			return dtr.ExecuteDataTable(selectstr, out dtr.Err);
		}
		#endregion SelectData
		#region Select Data
		/// <summary>
		/// Expects a pipe-separated string whose first part picks the query, such as
		/// "new|&lt;date&gt;|&lt;book&gt;" or "nextperiod|&lt;book&gt;".
		/// </summary>
		public override object SelectObject(object o)
		{
			string selectstr = o.ToString();
            string[] str = selectstr.Split('|');
            string checkstr = "";
			if (str[0] == "new")
			{
				uni="1011";
                string newDate = MySqlHelper.EscapeString(Conversion.C.Str(DAL.DataTier.yymmdd(str[1])));
                // Finds a period of the book that contains the date, or an opening period starting
                // on or after it.
                checkstr = "select period_pid from tbl_periods where ((periodfrom <='" + newDate + "' and periodto>='" + newDate + "') or (periodfrom >='" + newDate + "'  and opening='1')) and book_fid='" + MySqlHelper.EscapeString(str[2]) + "' and company_fid='" + Users.CompanyId + "';";
			}
			else if (str[0] == "old")
			{
				uni="1012";
                // Finds an opening period of the book that starts after the given date.
                checkstr = "select period_pid from tbl_periods where company_fid='" + Users.CompanyId + "' and periodfrom >'" + MySqlHelper.EscapeString(Conversion.C.Str(DAL.DataTier.yymmdd(str[1]))) + "' and book_fid='" + MySqlHelper.EscapeString(str[2]) + "' and opening='1'";
			}
			else if (str[0] == "nextperiod")
			{

				// Returns the latest end date among the book's periods directly, without the null
				// handling below.
				selectstr = @"SELECT max(periodto) FROM tbl_periods where company_fid='" + Users.CompanyId + "' and book_fid='" + MySqlHelper.EscapeString(str[1]) + "' group by book_fid ";
				return dtr.GetExecuteScalar(selectstr, out dtr.Err);
			}
			else if (str[0] == "Minperiod")
			{
                string minBook = MySqlHelper.EscapeString(str[1]);
                // Returns a start date of the book that falls before the start of period str[2],
                // or null when none does.
                checkstr = "select periodfrom from tbl_periods where periodfrom < (select periodfrom from tbl_periods where book_fid='" + minBook + "' and period_pid=" + Conversion.C.Int(str[2]) + " ) and book_fid='" + minBook + "' and company_fid='" + Users.CompanyId + "';";
                return dtr.GetExecuteScalar(checkstr, out dtr.Err);
			}
			// Only the "new" and "old" branches reach here; for those, a null result means no
			// period matched.
			object k = dtr.GetExecuteScalar(checkstr, out dtr.Err);
			if (k == null)
			{
				// A caller passing a fourth part suppresses the message: "new|<date>|<book>" has
				// three parts and shows "No period defined", while appending "|x" keeps it silent.
				if (str.Length < 4)
                    DisplayMessage.ShowMessage(DisplayMessage.MsgType.SUCCESS, "No period defined", dtr.Err);
				return null;
			}
			else
			{
				return k;
			}
		}
		#endregion Select Data
	}
}
