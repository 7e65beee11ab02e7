/*
 * Builds MySQL statements as text for two services derived from FamsData and runs them through a
 * DataTier instance. TrackChanges writes an audit row for a record or detail change, lists audit
 * rows of one kind and purges old ones. AssetCostRates reads books, depreciation methods, periods
 * and an asset's cost and rate grid, and saves cost and rate rows. Every query is limited to
 * Users.CompanyId. Arguments arrive either as a Hashtable of named entries or as one string of
 * '|'-separated parts, and each call's out argument lands in the instance's Err field.
 */
using System;
using static DisplayMessage;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using MySql.Data.MySqlClient;
#region User defined namespaces
using FieldNames;
using DAL;
#endregion

namespace MySqlDb
{
    public class TrackChanges : FamsData
    {
        /// <summary>
        /// Shared by all three methods; DeleteData reads dtr.Err after its update to pass it along
        /// with the message.
        /// </summary>
        DataTier dtr= new DataTier();
        /// <summary>
        /// Expects a Hashtable with modnum, typem, modtype, typeid, typename and parenttype
        /// entries, builds a single insert into tbl_trackchanges and returns what UpdateDB returns.
        /// </summary>
        public override int InsertData(object o)
        {
            String sqls = "";
            Hashtable ht = (Hashtable)o;
            string modtypename = "";
            // modnum picks the wording stored as modtype: 01 to 03 for a record created, updated
            // or deleted; 04 to 06 for details added, deleted or updated on an asset code; 07 to
            // store modtype as given. Any other value leaves modtypename empty, so an empty
            // modtype is stored. Example: modnum 02 with typem Block gives "Block record is
            // updated.".
            if (Conversion.C.Str(ht["modnum"]) == "01")
            {
                modtypename = Conversion.C.Str(ht["typem"]) + " record is created.";
            }
            else if (Conversion.C.Str(ht["modnum"]) == "02")
            {
                modtypename = Conversion.C.Str(ht["typem"]) + " record is updated.";
            }
            else if (Conversion.C.Str(ht["modnum"]) == "03")
            {
                modtypename = Conversion.C.Str(ht["typem"]) + " record is deleted.";
            }
            else if (Conversion.C.Str(ht["modnum"]) == "04")
            {
                modtypename = "Details for " + Conversion.C.Str(ht["typem"]) + " with assetcode " + Conversion.C.Str(ht["modtype"]) + " is added.";
            }
            else if (Conversion.C.Str(ht["modnum"]) == "05")
            {
                modtypename = "Details for " + Conversion.C.Str(ht["typem"]) + " with assetcode " + Conversion.C.Str(ht["modtype"]) + " is deleted.";
            }
            else if (Conversion.C.Str(ht["modnum"]) == "06")
            {
                modtypename = "Details for " + Conversion.C.Str(ht["typem"]) + " with assetcode " + Conversion.C.Str(ht["modtype"]) + " is updated.";
            }
            else if (Conversion.C.Str(ht["modnum"]) == "07")
            {
                modtypename = Conversion.C.Str(ht["modtype"]);
            }
            String typename = "";
            // Escaped once here because the same value is embedded in every subquery below.
            string typeid = MySqlHelper.EscapeString(Conversion.C.Str(ht["typeid"]));
            // Each known typename yields a parenthesised subquery rather than a value. It is
            // placed unquoted into the VALUES list, so MySQL looks up the readable label (challan
            // number, asset code, discard, sale or valuation details, user name and so on) at
            // insert time; limit 1 keeps most of them to one row. Any other typename string is put
            // into the statement as it is.
            if (Conversion.C.Str(ht["typename"]) == "Challan")
            {
                typename = "(select concat('Challan No ',ifnull(assetrelocationchallanno,'')) as name from tbl_assetrelocation,tbl_assetrelocationdetails where assetrelocation_pid=assetrelocation_fid and assetrelocationdetail_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "AssetCode")
            {
                typename = "(select concat('Asset Code  -' ,ifnull(assetcode,'')) from tbl_assetdetails where assetdetail_pid='" + typeid + "')";
            }
            else if (Conversion.C.Str(ht["typename"]) == "DiscardDesc")
            {
                typename = "(select concat('Discard date - ',ifnull(assetdiscarddate,'NA'),' Remarks - ',ifnull(assetdiscardremarks,'')) as disc from tbl_assetdiscard where assetdiscard_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "InsuranceDesc")
            {
                typename = "(select concat('Doc No - ',ifnull(assetinsurancedocno,'NA'))as assetinsurancedocno  from tbl_assetinsurance where assetinsurance_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "VerificationDesc")
            {
                typename = "(SELECT concat('Verification date - ',ifnull(assetverificationdate,'NA')) FROM tbl_assetverification where  assetverification_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "AmcDesc")
            {
                typename = "(select  concat('Doc No -',ifnull(amcdocno,'NA')) as amcdocno from tbl_assetamc where assetamc_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "WriteOffDesc")
            {
                typename = "(SELECT concat('Date - ',ifnull(assetwriteoffdate,'NA'),' Remarks - ',ifnull(assetwriteoffremarks,'')) as des FROM tbl_assetwriteoff  where assetwriteoff_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "SaleDesc")
            {
                typename = "(SELECT concat('Sale Date - ',ifnull(assetsaledate,'NA'),' Party Name - ' ,ifnull(partyname,'')) FROM tbl_assetsale,tbl_party where party_pid=party_fid  and assetsale_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "MarketValuationDesc")
            {
                typename = "(SELECT Concat('Date - ',ifnull(assetmarketvaluationdate,'NA'),' Remarks - ',ifnull(assetmarketvaluationremarks,'')) FROM tbl_assetmarketvaluation where assetmarketvaluation_pid='" + typeid + "' limit 1)";
            }
            else if (Conversion.C.Str(ht["typename"]) == "Password")
            {
                typename = "(SELECT concat('User name - ',ifnull(fname,''),' ',ifnull(lname,''))as name FROM tbl_usermaster where user_id_pk='" + typeid + "')";
            }
            else if (Conversion.C.Str(ht["typename"]) == "RelocationDesc")
            {
                typename = "(select concat('Relocation Date - ',ifnull(assetrelocationdate,'NA'),' Challan No - ',ifnull(assetrelocationchallanno,'')) as modtype from tbl_assetrelocation where assetrelocation_pid='" + typeid + "')";
            }
            else
                typename = Conversion.C.Str(ht["typename"]);

            // Values follow the column list: the user, parenttype, typem, the typename expression,
            // server time from sysdate(), the built message, then the company. Only moddatenew is
            // written; moddate is left unset.
            sqls = "insert into tbl_trackchanges(user_fid,parenttype,typem,typename,moddatenew,modtype,company_fid)" +
                   "values(" + Users.UserId + ",'" + MySqlHelper.EscapeString(Conversion.C.Str(ht["parenttype"])) + "','" +
                   MySqlHelper.EscapeString(Conversion.C.Str(ht["typem"])) + "'," + typename +
                   ",sysdate(),'" + MySqlHelper.EscapeString(modtypename) + "'," +
                   Users.CompanyId + ")";


            // The UpdateDB result is returned as is; unlike DeleteData, no message is shown here.
            return dtr.UpdateDB(sqls, out dtr.Err);
        }
        /// <summary>
        /// Expects a Hashtable whose value entry names the typem to list, and joins each audit row
        /// to tbl_usermaster for the username and full name.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string sqls = "";
            Hashtable ht = (Hashtable)o;
            // Without a value entry the query still runs, but it matches only rows stored with an
            // empty typem.
            if (ht["value"] != null)
            {
                // dateofchange shows moddate as a day-month-year date when it is set, otherwise
                // moddatenew with the time. Rows sort by moddatenew where set, else moddate, then
                // by moddatenew.
                sqls = " select username, (concat(ifnull(fname,''),' ',ifnull(lname,''))) as name, typename, ifnull(date_format(moddate,'%d-%m-%Y'),date_format(moddatenew,'%d-%m-%Y %H:%i %p')) as dateofchange, modtype from tbl_trackchanges,tbl_usermaster where user_id_pk = user_fid and tbl_trackchanges.company_fid='" + Users.CompanyId + "' and typem = '" + MySqlHelper.EscapeString(Conversion.C.Str(ht["value"])) + "' order by ifnull(moddatenew,moddate),moddatenew;";
            }
            else
                sqls = " select username, (concat(ifnull(fname,''),' ',ifnull(lname,''))) as name, typename, ifnull(date_format(moddate,'%d-%m-%Y'),date_format(moddatenew,'%d-%m-%Y %H:%i %p')) as dateofchange, modtype from tbl_trackchanges,tbl_usermaster where user_id_pk = user_fid and tbl_trackchanges.company_fid='" + Users.CompanyId + "' and typem = '' order by ifnull(moddatenew,moddate),moddatenew;";
            return dtr.ExecuteDataTable(sqls, out dtr.Err);
        }
        /// <summary>
        /// Takes a string of the form parenttype|typem|date; fewer than three parts throws on the
        /// array index. It removes the company's rows with that parenttype and typem whose moddate,
        /// or moddatenew when moddate is null, is on or before the date after it passes through
        /// DataTier.yymmdd.
        /// </summary>
        public override int DeleteData(object o)
        {
            string[] autolog = o.ToString().Split('|');
            string sqls = "delete from tbl_trackchanges where ifnull(moddate,moddatenew)<= '" + MySqlHelper.EscapeString(Conversion.C.Str(DataTier.yymmdd(autolog[2]))) + "' and parenttype='" + MySqlHelper.EscapeString(autolog[0]) + "' and typem='" + MySqlHelper.EscapeString(autolog[1]) + "' and company_fid=" + Users.CompanyId + ";";
            int i = dtr.UpdateDB(sqls, out dtr.Err);
            // A positive count from UpdateDB is reported as success, and zero or a negative result
            // shows the error message along with dtr.Err. The count is returned either way.
            if (i > 0)
                DisplayMessage.ShowMessage(MessageType.Sucess, "Track changes was successfully deleted.", dtr.Err);
            else
                DisplayMessage.ShowMessage(MessageType.Err, "There was an error while processing the request.", dtr.Err);
            return i;
        }
    }

    public class AssetCostRates : FamsData
    {
        DataTier Dtr = new DataTier();
        /// <summary>
        /// Each query branch sets this to a fixed code string before its query runs.
        /// </summary>
        private string uni = "";

        /// <summary>
        /// Dispatches on o.ToString(): first exact matches for Book, BookWithIT and Dep, then
        /// substring checks for Period and for Grid, in that order. A Grid string that also
        /// contains Period therefore takes the Period branch. Any other value returns an empty
        /// DataTable without querying.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            // Book leaves out books flagged ITBook='1' and BookWithIT keeps them; both list only
            // books in use and linked to the company, ordered by book id.
            if (o.ToString() == "Book")
            {
                uni = "0041";
                return Dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and  book_pid=book_fid and ITBook <>'1'  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " order by book_fid", out Dtr.Err);
            }
            else if (o.ToString() == "BookWithIT")
            {
                uni = "0041";
                return Dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and  book_pid=book_fid  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " order by book_fid", out Dtr.Err);
            }

            else if (o.ToString() == "Dep")
            {
                uni = "0042";
                // Depreciation methods linked to the company through tbl_depmethodcompanywise.
                return Dtr.ExecuteDataTable("select * from tbl_depreciationmethods,tbl_depmethodcompanywise where depmethod_pid=depmethod_fid and tbl_depmethodcompanywise.company_fid=" + Users.CompanyId, out Dtr.Err);
            }
            else if (o.ToString().Contains("Period"))
            {
                uni = "0043";
                // The book id is the text after the first '|', so Period|7 gives 7. With no '|',
                // IndexOf returns -1 and Substring(0) passes the whole string on as the book id.
                return Dtr.ExecuteDataTable("select concat(DATE_FORMAT(periodfrom,'%d-%m-%Y'),' To ',DATE_FORMAT(periodTo,'%d-%m-%Y')) as period,period_pid,opening from tbl_periods where book_fid='" + MySqlHelper.EscapeString(o.ToString().Substring(o.ToString().IndexOf("|") + 1)) +
                                        "' and  company_fid=" + Users.CompanyId + " order by periodfrom", out Dtr.Err);
            }

            else if (o.ToString().Contains("Grid"))
            {
                uni = "0044";
                // Parts are read at index 1 (book id), 3 (asset id) and 4 (date), so the string
                // needs at least five '|'-separated parts.
                string[] Params = o.ToString().Split('|');
                string yymmdd = MySqlHelper.EscapeString(Conversion.C.Str(DAL.MSDataTier.yymmdd(Params[4])));
                string bookId = MySqlHelper.EscapeString(Params[1]);
                string assetId = MySqlHelper.EscapeString(Params[3]);
                // The inner joins require a tbl_assetcost row for the asset and book. The left
                // join keeps periods that have no tbl_assetrates row yet, with their rate columns
                // null. The where clause keeps the book's earliest period plus any period whose
                // range holds the date (periodfrom <= date < periodto), newest first. When the
                // date falls in the first period, only that period matches.
                string Sqls = "select tbl_assetrates.period_fid,tbl_assetrates.company_fid,tbl_assetcost.assetdetail_fid,tbl_assetcost.book_fid,tbl_assetrates.assetdetail_fid,book_pid,book_name, cost, accdep, usedate, period_pid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable,"
                        + " doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate,default180,days180,lessthan180rate,residualtype,residualvalue,isnotprorata"
                        + " from tbl_books join tbl_bookcompanywise on book_pid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=" + Users.CompanyId
                        + " join tbl_periods on book_pid=tbl_periods.book_fid and tbl_periods.company_fid=" + Users.CompanyId
                        + " join tbl_assetcost on tbl_assetcost.book_fid=book_pid and tbl_assetcost.assetdetail_fid='" + assetId + "'"
                        + "  left join tbl_assetrates on tbl_assetrates.book_fid=book_pid and tbl_assetrates.period_fid=period_pid and tbl_assetrates.assetdetail_fid='" + assetId + "'"
                        + " where  book_pid='" + bookId + "' and(periodfrom<=(select min(periodfrom) from tbl_periods where book_fid='" + bookId + "' and company_fid=" + Users.CompanyId + ") or"
                        + " period_pid in(select period_pid from tbl_periods where periodfrom <='" + yymmdd + "' and periodto > '" + yymmdd + "' and book_fid='" + bookId + "' and company_fid=" + Users.CompanyId + " order by periodfrom asc) )"
                       + " order by periodfrom desc";

                return Dtr.ExecuteDataTable(Sqls, out Dtr.Err);
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Expects Hashtable entries AssetCost (an AssetCost array), AssetRates (an AssetRates
        /// array) and AddMode. Every statement is appended to one ';'-separated batch and sent in a
        /// single UpdateDB call, so each delete runs before the insert that follows it.
        /// </summary>
        public override int InsertData(object o)
        {
            Hashtable ht = (Hashtable)o;
            AssetCost[] ac = (AssetCost[])ht["AssetCost"];
            AssetRates[] ar = (AssetRates[])ht["AssetRates"];

            string Sqls = "";
            uni = "0045+";
            for (int i = 0; i < ac.Length; i++)
            {
                // Null slots are skipped. Each cost row is replaced: the company's existing row
                // for that asset and book is deleted, then a new one is inserted.
                if (ac[i] != null)
                {
                    Sqls = Sqls + "Delete from tbl_assetcost where assetdetail_fid=" + ac[i].AssetDetail_Fid + " and  book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ac[i].Book_Fid)) + "' and company_fid=" + Users.CompanyId + ";";
                    // An empty UseDate and a CurrencyID of 0 are both written as SQL null;
                    // residual, prorata and currency columns are set only on this insert path.
                    Sqls = Sqls + "insert into tbl_assetcost(assetdetail_fid,book_fid,cost,accdep,usedate,company_fid,residualtype,residualvalue,isnotprorata,currency_fid,astvalue,astexrate) values("
                        + ac[i].AssetDetail_Fid + ",'"
                        + MySqlHelper.EscapeString(Conversion.C.Str(ac[i].Book_Fid)) + "',"
                        + ac[i].Cost + ","
                        + ac[i].AccDep + ","
                        + (ac[i].UseDate == "" ? "null" : "'" + DAL.DataTier.yymmdd(ac[i].UseDate) + "'") + ","
                        + Users.CompanyId + ",'"
                        + MySqlHelper.EscapeString(Conversion.C.Str(ac[i].ResidualType)) + "',"
                        + ac[i].ResidualValue + ","
                        + ac[i].IsnotProrata + ","
                        + (ac[i].CurrencyID == 0 ? "null" : Conversion.C.Str(ac[i].CurrencyID)) + ","
                        + Conversion.C.Dbl(ac[i].AstValue) + ","
                        + Conversion.C.Dbl(ac[i].AstExRate)
                        + ");";
                }

            }

            for (int i = 0; i < ar.Length; i++)
            {
                if (ar[i] != null)
                {

                    // AddMode 1 deletes every rate row for the asset and book, then writes the
                    // same rates into the given period and every later period of that book.
                    // Periods earlier than Period_Fid are deleted but not written again. Example:
                    // for book periods 5, 6 and 7 with Period_Fid 6, the csv is 6,7 and two
                    // inserts follow.
                    if (Conversion.C.Int(ht["AddMode"]) == 1)
                    {
                        Sqls = Sqls + "Delete from tbl_assetrates where assetdetail_fid=" + ar[i].AssetDetail_Fid + "  and book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].Book_Fid)) + "' and company_fid=" + Users.CompanyId + ";";
                        string Sql = "select period_pid from tbl_periods where book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].Book_Fid)) + "' and periodfrom >= (select periodfrom from tbl_periods where period_pid=" + ar[i].Period_Fid + " limit 1) and company_fid='" + Users.CompanyId + "' order by periodfrom";
                        // The period ids come back joined by commas, in periodfrom order.
                        string csv = Dtr.GetCsvResult(Sql, false, false, ",", out Dtr.Err);
                        string[] periods = csv.Split(',');
                        for (int s = 0; s < periods.Length; s++)
                        {
                            // Entries that do not give a number above zero add no insert.
                            if (Conversion.C.Int(periods[s]) > 0)
                            {
                                // firstrecord is written as 1 for every rate row inserted, in both
                                // modes; SelectObject later looks rows up by this flag.
                                Sqls = Sqls +
                                         "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate, company_fid,firstrecord,default180,days180,lessthan180rate) values("
                                         + ar[i].AssetDetail_Fid + ","
                                         + periods[s] + ",'"
                                         + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].Book_Fid)) + "',"
                                         + ar[i].DefaultDepRate + ",'"
                                         + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].DepMethod_Fid)) + "',"
                                         + ar[i].DepRate + ","
                                         + ar[i].DefaultShift + ","
                                         + ar[i].ShiftApplicable + ","
                                         + ar[i].DoubleDepRate + ","
                                         + ar[i].TripleDepRate + ","
                                         + ar[i].DefaultWriteOff + ","
                                         + ar[i].WriteOffBelowLimit + ","
                                         + ar[i].WriteOffWdvPercent + ","
                                         + ar[i].WriteOffWdvPercentForSlmOnly + ","
                                         + ar[i].AddlDepRate + ","
                                         + Users.CompanyId
                                         + ",1,"
                                         + ar[i].Default180 + ","
                                         + ar[i].Days180 + ","
                                         + ar[i].LessThan180Rate + ");";

                            }
                        }
                    }
                    else
                    {
                        // In any other mode only the row for this exact period, asset and book is
                        // replaced.
                        Sqls = Sqls + "Delete from tbl_assetrates where period_fid=" + ar[i].Period_Fid + " and assetdetail_fid=" + ar[i].AssetDetail_Fid + " and book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].Book_Fid)) + "' and company_fid=" + Users.CompanyId + ";";
                        Sqls = Sqls + "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, addldeprate, company_fid,firstrecord,default180,days180,lessthan180rate) values("
                            + ar[i].AssetDetail_Fid + ","
                            + ar[i].Period_Fid + ",'"
                            + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].Book_Fid)) + "',"
                            + ar[i].DefaultDepRate + ",'"
                            + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].DepMethod_Fid)) + "',"
                            + ar[i].DepRate + ","
                            + ar[i].DefaultShift + ","
                            + ar[i].ShiftApplicable + ","
                            + ar[i].DoubleDepRate + ","
                            + ar[i].TripleDepRate + ","
                            + ar[i].DefaultWriteOff + ","
                            + ar[i].WriteOffBelowLimit + ","
                            + ar[i].WriteOffWdvPercent + ","
                            + ar[i].WriteOffWdvPercentForSlmOnly + ","
                            + ar[i].AddlDepRate + ","
                            + Users.CompanyId
                            + ",1,"
                            + ar[i].Default180 + ","
                            + ar[i].Days180 + ","
                            + ar[i].LessThan180Rate + ");";
                    }
                }
            }
            // Drops the trailing ';' of the last statement. With no statements the batch stays
            // empty and is still passed to UpdateDB.
            if (Sqls.Length > 1)
                Sqls = Sqls.Substring(0, Sqls.Length - 1);
            return Dtr.UpdateDB(Sqls, out Dtr.Err);
        }

        /// <summary>
        /// Updates existing rows by primary key, AssetCost_Pid for costs and AssetRate_Pid for
        /// rates, instead of deleting and inserting. There is no null check here, so every array
        /// element must be set. The residual, currency and firstrecord columns are not written.
        /// </summary>
        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;
            AssetCost[] ac = (AssetCost[])ht["AssetCost"];
            AssetRates[] ar = (AssetRates[])ht["AssetRates"];
            string Sqls = "";
            uni = "0046";
            for (int i = 0; i < ac.Length; i++)
            {
                // Numeric values are written inside quotes and MySQL converts them to the column
                // types; an empty UseDate becomes null.
                Sqls = Sqls + "update  tbl_assetcost set assetdetail_fid='" + ac[i].AssetDetail_Fid + "',book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ac[i].Book_Fid)) + "',cost='" + ac[i].Cost + "',accdep='" + ac[i].AccDep + "',usedate=" + ((ac[i].UseDate == "") ? "null" : "'" + DAL.DataTier.yymmdd(ac[i].UseDate) + "'") + ",company_fid=" + Users.CompanyId +
                            " where AssetCost_Pid=" + ac[i].AssetCost_Pid + ";";
            }
            for (int i = 0; i < ar.Length; i++)
            {
                Sqls = Sqls + "update  tbl_assetrates set assetdetail_fid='" + ar[i].AssetDetail_Fid + "', period_fid='" + ar[i].Period_Fid + "', book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].Book_Fid)) +
                                    "', defaultdeprate='" + ar[i].DefaultDepRate + "', depmethod_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(ar[i].DepMethod_Fid)) + "', deprate='" + ar[i].DepRate + "', defaultshift='" + ar[i].DefaultShift +
                                    "', shiftapplicable='" + ar[i].ShiftApplicable + "', doubleshiftdeprate='" + ar[i].DoubleDepRate + "', tripleshiftdeprate='" + ar[i].TripleDepRate +
                                    "', defaultwriteoff='" + ar[i].DefaultWriteOff + "', writeoffbelowlimit='" + ar[i].WriteOffBelowLimit + "', writeoffwdvpercent='" + ar[i].WriteOffWdvPercent +
                                    "', writeoffwdvpercentForSLMOnly='" + ar[i].WriteOffWdvPercentForSlmOnly + "', addldeprate='" + ar[i].AddlDepRate + "',days180=" + ar[i].Days180 + ", default180=" + ar[i].Default180 + ", lessthan180rate=" + ar[i].LessThan180Rate + ", company_fid=" + Users.CompanyId +
                                    " where AssetRate_Pid=" + ar[i].AssetRate_Pid + ";";
            }
            // Same trailing ';' trim as in InsertData.
            if (Sqls.Length > 1)
                Sqls = Sqls.Substring(0, Sqls.Length - 1);
            return Dtr.UpdateDB(Sqls, out Dtr.Err);
        }

        /// <summary>
        /// Only a string argument builds a query. Any other object leaves SqlString empty, and that
        /// empty text still goes to GetExecuteScalar.
        /// </summary>
        public override object SelectObject(object o)
        {
            string SqlString = "";
            if (o is string)
            {
                uni = "0047";
                // A string starting with Book1 reads accdep from the asset's cost row for book
                // 'book1'; the asset id is what is left after removing Book1| and is passed
                // through Conversion.C.Int. Any other string is taken as the asset id and reads
                // that asset's rate row flagged firstrecord=1.
                if (Conversion.C.Str(o).StartsWith("Book1"))
                    SqlString = "select accdep from tbl_assetcost where book_fid='book1' and assetdetail_fid=" + Conversion.C.Int(Conversion.C.Str(o).Replace("Book1|", ""));
                else
                    SqlString = "select * from tbl_assetrates where firstrecord=1 and assetdetail_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(o)) + "'";
            }
            return Dtr.GetExecuteScalar(SqlString, out Dtr.Err);

        }

    }

}
