/*
 * Reads and writes per-period depreciation rates of an asset in SQL Server. SelectData takes a
 * pipe-separated request string, and its first segment picks one of four queries: active books,
 * the period grid for one book and asset, one rate row, or the depreciation-method list.
 * InsertData replaces a rate row by deleting and inserting in one batch. UpdateData overwrites an
 * existing row in place. Neither write shows a message; both return the UpdateDB result.
 */
using System;
using System.Data;
using Conversion;
using System.Security.Cryptography;
namespace MsSqlDb
{
    public class RatesHistory : FamsData
    {
        public override DataTable SelectData(Object o)
        {
            // Example: "Grid|book2|15" splits into values[0] "Grid", values[1] "book2" and
            // values[2] "15". A Grid request needs three segments and a Data request two, or
            // indexing throws IndexOutOfRangeException.
            String who = C.Str(o);
            String[] values = who.Split(new char[] { '|' });

            if (values[0] == "Book")
            {
                // Books in use for this company, excluding those flagged itbook, joined to their
                // company-wise settings.
                return dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and itbook<>1 and book_pid=book_fid  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + "", out dtr.Err);
            }
            else if (values[0] == "Grid")
            {
                // Lists every period of the chosen book for this company, newest first. The left
                // join keeps periods that have no rate row for this asset, so their rate columns
                // come back null. Style 105 formats dates as dd-mm-yyyy, giving a period label of
                // the form dd-mm-yyyy To dd-mm-yyyy.
                return dtr.ExecuteDataTable("SELECT assetrate_pid,assetdetail_fid, period_pid, period_fid, assetrate_pid, addldeprate, defaultdeprate, convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period, defaultshift, defaultwriteoff," +
                                            " tbl_assetrates.depmethod_fid, depmethodname, deprate, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly FROM tbl_periods " +
                                            " join tbl_books on book_pid=tbl_periods.book_fid join tbl_bookcompanywise on book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=tbl_periods.company_fid" +
                                            " left join tbl_assetrates on period_pid=period_fid and assetdetail_fid=" + C.Int(values[2]) +
                                            " left join tbl_depmethodcompanywise on tbl_assetrates.depmethod_fid=tbl_depmethodcompanywise.depmethod_fid and tbl_depmethodcompanywise.company_fid=tbl_periods.company_fid where inuse=1" +
                                            " and book_pid='" + SqlText(values[1]) + "' and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " order by periodfrom desc ", out dtr.Err);
            }
            else if (values[0] == "Data")
            {
                // Loads the editable columns of one rate row by its key.
                return dtr.ExecuteDataTable("select defaultshift, defaultwriteoff, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, defaultdeprate, depmethod_fid, deprate, addldeprate from tbl_assetrates where assetrate_pid=" + C.Int(values[1]) + "", out dtr.Err);
            }
            else if (values[0] == "Ddl")
            {
                // Depreciation methods configured for the current company, as key and name pairs.
                return dtr.ExecuteDataTable("SELECT depmethod_fid, depmethodname FROM tbl_depmethodcompanywise where company_fid="+Users.CompanyId+";", out dtr.Err);
            }
            // An unrecognised first segment yields an empty table rather than an error.
            return new DataTable();
        }

        public override int UpdateData(Object o)
        {
            FieldNames.ShowRates rate = (FieldNames.ShowRates)o;
            // Every value, numbers included, is written as a quoted literal after quote-doubling.
            // The row is matched by AssetRate_Pid alone, with no company filter.
            return dtr.UpdateDB("update tbl_assetrates set defaultshift = '" + SqlText(rate.DefaultShift) + "', " +
                                "defaultwriteoff = '" + SqlText(rate.DefaultWriteoff) + "', " +
                                "shiftapplicable = '" + SqlText(rate.ShiftApplicable) + "', " +
                                "doubleshiftdeprate = '" + SqlText(rate.DoubleShiftDepRate) + "', " +
                                "tripleshiftdeprate = '" + SqlText(rate.TripleShiftDepRate) + "', " +
                                "writeoffbelowlimit = '" + SqlText(rate.WriteoffBelowLimit) + "', " +
                                "writeoffwdvpercent = '" + SqlText(rate.WriteoffWdvPercent) + "', " +
                                "writeoffwdvpercentForSLMOnly = '" + SqlText(rate.WriteoffWdvPercentForSLMOnly) + "', " +
                                "defaultdeprate = '" + SqlText(rate.DefaultDepRate) + "', " +
                                "depmethod_fid = '" + SqlText(rate.DepMethod_Fid) + "', " +
                                "deprate = '" + SqlText(rate.DepRate) + "', " +
                                "addldeprate = '" + SqlText(rate.AddlDeprate) + "' " +
                                "where assetrate_pid = '" + SqlText(rate.AssetRate_Pid) + "'", out dtr.Err);
        }
        
        public override int InsertData(Object o)
        {
            FieldNames.ShowRates rate = (FieldNames.ShowRates)o;

            // The delete and the insert are sent together in one UpdateDB call, so an existing row
            // with this key is removed before the new one is written. With a key that matches
            // nothing, only the insert takes effect. The new row takes company_fid from
            // Users.CompanyId.
            String delete = "delete from tbl_assetrates where assetrate_pid=" + rate.AssetRate_Pid + ";";

            delete += "insert into tbl_assetrates(assetdetail_fid,period_fid,book_fid,defaultdeprate,depmethod_fid,deprate,defaultshift,shiftapplicable,doubleshiftdeprate," +
            "tripleshiftdeprate,defaultwriteoff,writeoffbelowlimit,writeoffwdvpercent,writeoffwdvpercentForSLMOnly,addldeprate,company_fid) values('" +
            SqlText(rate.AssetDetail) + "','" + SqlText(rate.Period_Pid) + "','" + SqlText(rate.Book_Pid) + "','" + SqlText(rate.DefaultDepRate) + "','" + SqlText(rate.DepMethod_Fid) + "','" + SqlText(rate.DepRate) + "','" + SqlText(rate.DefaultShift) + "','" + SqlText(rate.ShiftApplicable) + "','" + SqlText(rate.DoubleShiftDepRate) + "','" +
                              SqlText(rate.TripleShiftDepRate) + "','" + SqlText(rate.DefaultWriteoff) + "','" + SqlText(rate.WriteoffBelowLimit) + "','" + SqlText(rate.WriteoffWdvPercent) + "','" + SqlText(rate.WriteoffWdvPercentForSLMOnly) + "','" + SqlText(rate.AddlDeprate) + "','" + Users.CompanyId + "');";

            return dtr.UpdateDB(delete, out dtr.Err);

        }
        /// <summary>
        /// Doubles single quotes for SQL Server literals. Backslashes are left as they are, since
        /// SQL Server does not treat them as escapes.
        /// </summary>
        private static String SqlText(Object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        DAL.MSDataTier dtr = new DAL.MSDataTier();
    }
}
