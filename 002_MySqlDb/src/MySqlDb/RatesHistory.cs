/*
 * Reads and writes per-asset depreciation rates for the current company. SelectData splits its
 * argument on '|' and picks a query from the first field. Book lists the company's books with
 * inuse=1 and itbook other than 1. Grid lists the in-use periods of one book, left joined to one
 * asset's rates; Data returns one rate row, Ddl the company's methods, and SelectLockedPeriod a
 * period's locked subperiods. Any other key gives an empty table. UpdateData rewrites a rate row
 * in place, while InsertData deletes the row with that id and inserts a new one.
 */
using System;
using System.Linq;
using FAMS;
using System.Data;

namespace MySqlDb
{
    public class RatesHistory : FamsData
    {

        DAL.DataTier dtr = new DAL.DataTier();
        public override DataTable SelectData(object o)
        {
            string wt = Conversion.C.Str(o);
            string[] wts = wt.Split('|');
            if (wts[0] == "Book")
            {
                // A NULL itbook also fails itbook<>1, so only books with a non-NULL itbook other
                // than 1 are listed.
                return dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and itbook<>1 and book_pid=book_fid  and tbl_bookcompanywise.company_fid=" + Users.CompanyId, out dtr.Err);
            }
            else if (wts[0] == "Grid")
            {
                // Expected form is "Grid|bookId|assetDetailId". The rates are left joined, so a
                // period with no rate for this asset still appears with NULL rate columns, and
                // rows are ordered newest period first. period is shown as "dd-mm-yyyy To
                // dd-mm-yyyy".
                return dtr.ExecuteDataTable("SELECT assetrate_pid,assetdetail_fid, period_pid, period_fid, assetrate_pid, addldeprate, defaultdeprate, concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period, defaultshift, defaultwriteoff, tbl_assetrates.depmethod_fid, depmethodname, deprate, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly,default180,days180,lessthan180rate FROM tbl_periods  join tbl_books on book_pid=tbl_periods.book_fid join tbl_bookcompanywise on book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=tbl_periods.company_fid left join tbl_assetrates on period_pid=period_fid and assetdetail_fid=" + Conversion.C.Int(wts[2]) + " left join tbl_depmethodcompanywise on tbl_assetrates.depmethod_fid=tbl_depmethodcompanywise.depmethod_fid and tbl_depmethodcompanywise.company_fid=tbl_periods.company_fid where inuse=1 and book_pid='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(wts[1]) + "' and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " order by periodfrom desc " , out dtr.Err);
            }
            else if (wts[0] == "Data")
            {
                // "Data|rateId" returns the editable fields of a single tbl_assetrates row.
                return dtr.ExecuteDataTable("select period_fid,defaultshift, defaultwriteoff, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, defaultdeprate, depmethod_fid, deprate, addldeprate,default180,days180,lessthan180rate from tbl_assetrates where assetrate_pid=" + Conversion.C.Int(wts[1]), out dtr.Err);
            }
            else if (wts[0] == "Ddl")
            {
                return dtr.ExecuteDataTable("SELECT depmethod_fid, depmethodname FROM tbl_depmethodcompanywise where company_fid=" + Users.CompanyId + ";", out dtr.Err);
            }
            else if (wts[0] == "SelectLockedPeriod")
            {
                string strsql = "";
                // Lists only subperiods flagged locked=1 for the given period in the current
                // company.
                strsql = "select * from tbl_subperiods  where period_fid=" + Conversion.C.Int(wts[1]) + " and locked=1 and company_fid=" + Users.CompanyId;
                return dtr.ExecuteDataTable(strsql, out dtr.Err);
            }
            return new DataTable();
        }
        public override int UpdateData(object o)
        {
            FieldNames.ShowRates ash = (FieldNames.ShowRates)o;
            // Most values are quoted, but days180, default180 and lessthan180rate are inlined
            // bare, so their string forms must already be valid SQL values.
            string strsql = "update tbl_assetrates set defaultshift = '" + ash.DefaultShift + "', defaultwriteoff = '" + ash.DefaultWriteoff + "', shiftapplicable = '" + ash.ShiftApplicable + "', doubleshiftdeprate = '" + ash.DoubleShiftDepRate + "', tripleshiftdeprate = '" + ash.TripleShiftDepRate + "', writeoffbelowlimit = '" + ash.WriteoffBelowLimit + "', writeoffwdvpercent = '" + ash.WriteoffWdvPercent + "', writeoffwdvpercentForSLMOnly = '" + ash.WriteoffWdvPercentForSLMOnly + "', defaultdeprate = '" + ash.DefaultDepRate + "', depmethod_fid = '" + ash.DepMethod_Fid + "', deprate = '" + ash.DepRate + "', addldeprate = '" + ash.AddlDeprate + "',days180="+ash.Days180+", default180="+ash.Default180+", lessthan180rate="+ash.LessThan180Rate+" where assetrate_pid = '" + ash.AssetRate_Pid + "'";
            return dtr.UpdateDB(strsql, out dtr.Err);
        }
        public override int InsertData(object o)
        {
            FieldNames.ShowRates ash = (FieldNames.ShowRates)o;
            // The delete and insert go as one batch, and the inserted row takes the current
            // company id. A non-numeric id that matches no row deletes nothing, and the insert
            // still adds a row.
            string strsql = "delete from tbl_assetrates where assetrate_pid=" + ash.AssetRate_Pid + ";";
            strsql = strsql + "insert into tbl_assetrates(assetdetail_fid,period_fid,book_fid,defaultdeprate,depmethod_fid,deprate,defaultshift,shiftapplicable,doubleshiftdeprate,tripleshiftdeprate,defaultwriteoff,writeoffbelowlimit,writeoffwdvpercent,writeoffwdvpercentForSLMOnly,addldeprate,company_fid,default180,days180,lessthan180rate) values('" + ash.AssetDetail + "','" + ash.Period_Pid + "','" + ash.Book_Pid + "','" + ash.DefaultDepRate + "','" + ash.DepMethod_Fid + "','" + ash.DepRate + "','" + ash.DefaultShift + "','" + ash.ShiftApplicable + "','" + ash.DoubleShiftDepRate + "','" + ash.TripleShiftDepRate + "','" + ash.DefaultWriteoff + "','" + ash.WriteoffBelowLimit + "','" + ash.WriteoffWdvPercent + "','" + ash.WriteoffWdvPercentForSLMOnly + "','" + ash.AddlDeprate + "','" + Users.CompanyId + "'," + ash.Default180 + "," + ash.Days180 + ",'" + ash.LessThan180Rate + "');";
            return dtr.UpdateDB(strsql, out dtr.Err);
        }
    }

}
