/*
 * Supplies raw data for depreciation calculations and reports from asset, cost, rate, period and
 * balance tables, mostly scoped to Users.CompanyId. ReturnDataSet takes a Hashtable whose "Type"
 * entry picks a report: "Others" sends a batch of five SELECT statements for the assets in one
 * sale or discard, "ItBook" a batch of three for block-wise data, and "Balance" a single balance
 * query. SelectObject takes the same kind of Hashtable and returns one scalar, such as a period's
 * date range, an earlier period or subperiod id, a prior closing balance, or the pair of valid
 * period ids. All queries go through one MSDataTier field whose Err receives error text.
 */
using System;
using System.Collections;
using System.Data;
using DAL;
using Conversion;

namespace MsSqlDb
{
    public class ProfitLoss : FamsData
    {
        private MSDataTier dtr = new MSDataTier();

 

        public ProfitLoss()
            : base()
        { }

        /// <summary>
        /// Escapes quotes in values placed inside quoted SQL literals, such as book ids; null
        /// yields an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds one SQL text for the chosen Type and returns the data tier's DataSet. A Type
        /// matching none of the three branches leaves the query text empty.
        /// </summary>
        public override DataSet ReturnDataSet(object o)
        {

            string strQry = "";

            Hashtable h = (Hashtable)o;
            string strType = h["Type"].ToString();

            if (strType == "Others")
            {
                // This branch expects BookId, saleId, PeriodId and Mode entries plus four DateTime
                // entries; the DateTime casts throw if an entry is missing or holds another type.
                string bookId = SqlText(h["BookId"].ToString());
                string saleId = C.Int(h["saleId"]).ToString();
                string periodId = C.Int(h["PeriodId"]).ToString();
                DateTime dtFrom = (DateTime)h["DtFrom"];
                DateTime dtTo = (DateTime)h["DtTo"];
                DateTime subdtFrom = (DateTime)h["SubDtFrom"];
                DateTime subdtTo = (DateTime)h["SubDtTo"];
                string strModetemp = C.Str(h["Mode"]);
                string strWhereClause = "";
                // Mode "Sale" limits the assets to those listed in the sale whose id is saleId;
                // any other Mode reads the discard tables with the same id. Both also require the
                // detail's location to be in Users.Locations, which is inserted verbatim into IN
                // (...).
                if (strModetemp == "Sale")
                    strWhereClause = " and assetdetail_pid in (select assetdetail_fid from tbl_assetsaledetails where assetsale_fid=" + saleId + " and location_fid in (" + Users.Locations+"))";
                else
                    strWhereClause = " and assetdetail_pid in  (select assetdetail_fid from tbl_assetdiscarddetails where assetdiscard_fid=" + saleId + " and location_fid in (" + Users.Locations+"))";

                // Asset rows for this book, period and company, excluding 'wip', details with a
                // null or empty usedate, and purchases after SubDtTo. children counts child
                // details bought before SubDtTo. headcompcost applies only to 'Head' or 'ind'
                // types: it sums the book cost of the detail and its children bought by SubDtTo,
                // and is 0 otherwise. 'dependent' or 'other' details with useparentdate=1 take
                // usedate and purchasedate from the parent. A default flag of 1 takes rate,
                // method, shift rates or write-off limits from the category details for the same
                // period and book. assetsplitdate is always empty here.
                strQry = "SELECT leasedate,parentid,ownershiptype_fid,isnotprorata,residualtype,residualvalue,"+
                "(select count(assetdetail_pid) from tbl_assetdetails as ad "+
                "where ad.parentid=tbl_assetdetails.assetdetail_pid and purchasedate<'" + subdtTo.ToString("yyyy-MM-dd") + "') as children," +
                "(case when assettype_fid='Head' or assettype_fid='ind' then "+
                "(select sum(cost) from tbl_assetcost as ac "+
                "join tbl_assetdetails as ad on ad.assetdetail_pid=ac.assetdetail_fid  "+
                "where ((ad.parentid=tbl_assetdetails.assetdetail_pid and ad.purchasedate<='" + subdtTo.ToString("yyyy-MM-dd") + "') or "+
                "ad.assetdetail_pid=tbl_assetdetails.assetdetail_pid)"+
                " and ac.book_fid='" + bookId + "' )" +
                "else 0 end) as headcompcost,quantitywisedepr,assettype_fid,quantity,periodfrom,opening,periodto,assetdetail_pid,assetdetaildescription,assetcode,barcode,cost,accdep,addldeprate,"+
                     " (case when (assettype_fid='dependent' or assettype_fid='other') and useparentdate=1 then "+
                     " (select top 1 usedate from tbl_assetdetails as ad join tbl_assetcost as ac on ad.assetdetail_pid=ac.assetdetail_fid where book_fid='" + bookId + "' and  ad.assetdetail_pid = tbl_assetdetails.parentid ) else usedate end) as usedate,"+
                     " (case when (assettype_fid='dependent' or assettype_fid='other') and useparentdate=1 then "+
                     "(select purchasedate from tbl_assetdetails as ad where ad.assetdetail_pid = tbl_assetdetails.parentid) else purchasedate end) as purchasedate,Location_fid,"+
                     "Costcenter_fid,Custodian_fid,Department_fid,Assetuser_fid,AssetCategory_Fid," +
                     "(case when (defaultdeprate=1) then" +
                     "(select top 1 deprate from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else deprate end) as deprate," +
                     "(case when(defaultdeprate=1) then "+
                     "(select top 1 depmethod_fid from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else depmethod_fid end) as depmethod_fid," +
                     "(case when(defaultshift=1) then "+
                     "(select top 1 shiftapplicable from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else shiftapplicable end) as shiftapplicable," +
                     "(case when(defaultshift=1) then "+
                     "(select top 1 doubledeprate from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else doubleshiftdeprate end) as doubleshiftdeprate," +
                     "(case when (defaultshift=1) then "+
                     "(select  top 1 tripledeprate from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else tripleshiftdeprate end) as tripleshiftdeprate," +
                     "(case when(defaultwriteoff=1) then"+
                     "(select top 1 writeoffbelowlimit from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else writeoffbelowlimit end) as writeoffbelowlimit," +
                     "(case when(defaultwriteoff=1) then "+
                     "(select top 1 writeoffwdvpercent from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else writeoffwdvpercent end ) as writeoffwdvpercent," +
                     "(case when(defaultwriteoff =1) then "+
                     "(select top 1 writeoffwdvpercentForSlmOnly from tbl_assetcategorydetails "+
                     "where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid "+
                     "and book_fid=tbl_assetrates.book_fid ) else writeoffwdvpercentForSlmOnly end) as writeoffwdvpercentForSlmOnly," +
                     "(SELECT top 1 assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid ) as assetsalevalue,"+
                     "(SELECT top 1 assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid ) as assetsaledate,"+
                     "(SELECT top 1 assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid ) as assetdiscarddate," +
                    "'' as assetsplitdate " +
                     " FROM tbl_assets,tbl_assetdetails,tbl_assetcost,tbl_assetrates,tbl_periods where  asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid " +
                     "and assetdetail_pid=tbl_assetrates.assetdetail_fid and tbl_assetrates.book_fid=tbl_assetcost.book_fid and tbl_assetrates.period_fid=period_pid " +
                     " and tbl_assetdetails.company_fid="+ Users.CompanyId+
                     " and tbl_assetrates.book_fid='" + bookId + "' and tbl_periods.book_fid='" + bookId +
                     "' and period_pid=" + periodId + "  and assettype_fid<>'wip' and usedate is not  null and usedate <> ''  and purchasedate<='" + subdtTo.ToString("yyyy-MM-dd") + "'" + strWhereClause;



                // The second statement returns write-off rows dated between DtFrom and DtTo in
                // date order, with type 'W' values negated: a 'W' row of 500 comes back as -500,
                // while other types keep their sign. Statements are joined with semicolons into
                // one batch. The DataSet tables follow statement order: assets, write-offs,
                // shifts, company, prior balances.
                string strqry1 = strQry +
                ";SELECT assetwriteoffdate,assetdetail_fid,(case when (type='W') then -assetwriteoffvalue else assetwriteoffvalue end) as assetwriteoffvalue,type FROM tbl_assetwriteoff,tbl_assetwriteoffdetails where (assetwriteoffdate between '" + dtFrom.ToString("yyyy-MM-dd") + "' and '" + dtTo.ToString("yyyy-MM-dd") + "') " +
                " and assetwriteoff_pid=assetwriteoff_fid and tbl_assetwriteoff.company_fid=" + Users.CompanyId + " order by assetwriteoffdate";

                // The third statement returns shift usage per detail for dates inside the
                // subperiod, oldest first.
                string strqry2 = strqry1 +
                ";select assetdetail_fid,shiftdate,shiftused from tbl_assetshiftdetails where shiftdate between '" + subdtFrom.ToString("yyyy-MM-dd") + "' and '" + subdtTo.ToString("yyyy-MM-dd") + "' and company_fid=" + Users.CompanyId + " order by shiftdate";

                // The fourth statement returns the current company's row.
                strqry2 = strqry2 + ";select * from tbl_company where company_pid=" + Users.CompanyId;
                // The fifth statement gives per-detail totals for this book from all subperiods
                // that start before SubDtFrom. progcost adds openingbal only from rows flagged
                // opening=1, plus cost additions, value adjustments and write-offs; progdep adds
                // the five depreciation columns. Example: an opening row with openingbal 1000 and
                // a later row with costaddition 200, all other amounts 0, give progcost 1200.
                string strqry4 = strqry2 +
                ";select assetdetail_fid,(sum((case when (opening=1) then openingbal else 0 end)+costaddition+valueadj+writeoff)) as progcost,sum(depreciation+depadj+depdouble+deptriple+depaddl) as progdep FROM tbl_assetdetailbalances" +
                ",tbl_periods,tbl_subperiods    where tbl_assetdetailbalances.book_fid='" + bookId + "' and tbl_assetdetailbalances.period_fid=period_pid and tbl_assetdetailbalances.subperiod_fid=subperiod_pid " +
                " and tbl_subperiods.period_fid=period_pid and subperiodfrom<'" + subdtFrom.ToString("yyyy-MM-dd") + "' group by assetdetail_fid";



                // The accumulated batch replaces the first statement, so all five run in a single
                // call.
                strQry = strqry4;

            }
            else if (strType == "ItBook")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string periodId = C.Int(h["PeriodId"]).ToString();



                // Returns every asset detail with a cost row in this book for the company. Each
                // row carries one sale value, sale date, discard date and split date found for it,
                // or null when there is none.
                strQry = "SELECT assetdetail_pid,assetdetaildescription,assetcode,block_fid,barcode,cost,accdep,usedate,purchasedate,(SELECT assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsalevalue,(SELECT assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsaledate,(SELECT assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid limit 1) as assetdiscarddate,(SELECT assetsplitdate FROM tbl_assetsplit where assetdetail_fid=assetdetail_pid limit 1) as assetsplitdate     FROM tbl_assets,tbl_assetdetails,tbl_assetcost where  asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid='" + bookId + "' and tbl_assetdetails.company_fid="+Users.CompanyId;

                // The second statement adds block, block detail and head block rows for the
                // period. The company row is then appended as the third, so the DataSet has three
                // tables in that order.
                string strqry1 = strQry +
                ";select * from tbl_block,tbl_blockdetails,tbl_headblock where block_fid=block_pid and tbl_blockdetails.period_fid=" + periodId + " and headblock_fid=headblock_pid";
                strqry1 = strqry1 + ";select * from tbl_company where company_pid="+Users.CompanyId;

                strQry = strqry1;

            }
            else if (strType == "Balance")
            {

                // Book "IT" reads block-level balances for the period and "NonIT" reads per-asset
                // balances. Any other book value leaves the query empty.
                string bookId = h["BookId"].ToString();
                string periodId = C.Int(h["PeriodId"]).ToString();
                strQry = "";

                // Aliases shorten the column names, e.g. blockcostaddition180more becomes cost180
                // and its less-than counterpart becomes _cost180.
                if (h["book"].ToString() == "IT")
                    strQry = "SELECT assetblockbalance_pid,headblockname,blockname,blockopeningbal as actopwdv ,blockcostaddition180more as cost180,blockcostaddition180less as _cost180, blocksaleoutof180more as sale180,  blocksaleoutof180less as _sale180,depreciationhalfrate as depHalf,depreciationfullrate as depFull,addldepreciationfullrate as adddepFull,addldepreciationhalfrate as adddephalf, blockclosingbal as closingBal FROM tbl_assetblockbalances ,tbl_block,tbl_headblock  where block_fid=block_pid and headblock_fid=headblock_pid and period_fid=" + periodId;
                else if (h["book"].ToString() == "NonIT")
                    strQry = "SELECT assetdetail_pid,assetcode,assetdetaildescription,openingbal ,costaddition as costadd,writeoff,valueadj,depadj,depreciation,depdouble,deptriple,closingbal as closingbal  " +
                             "FROM tbl_assetdetailbalances,tbl_assetdetails,tbl_assets where assetdetail_fid=assetdetail_pid and asset_pid=asset_fid and period_fid=" + periodId;
             

            }
          
            // The data tier runs the whole text, which may be a semicolon-separated batch, and
            // returns its DataSet.
            return dtr.ExecuteDataSet(strQry, out dtr.Err);

        }

        /// <summary>
        /// Returns the single value the data tier reads for a query chosen by Type. The PeriodRange
        /// check is its own if statement, and the chain after it cannot match the same Type, so its
        /// query survives. An unmatched Type leaves the query empty.
        /// </summary>
        public override Object SelectObject(object o)
        {
            Hashtable h = (Hashtable)o;
            string strType = h["Type"].ToString();

            string strQry = "";
            if (strType == "PeriodRange")
            {
                string periodId = C.Int(h["PeriodId"]).ToString();
                // Period bounds come back as one string "from|to", each cast to text and joined
                // with a pipe, to be split on '|'.
                strQry = "select cast(periodFrom as varchar(50)) + '|'+ cast(periodTo as varchar(50))  from tbl_periods where period_pid=" + periodId;
            }

            if (strType == "SubPeriodRange")
            {
                string SubperiodId = C.Int(h["SubPeriodId"]).ToString();
                strQry = "select cast(subperiodFrom as varchar(50)) + '|'+ cast(subperiodTo as varchar(50)) from tbl_subperiods where subperiod_pid=" + SubperiodId;
            }
            else if (strType == "OldPeriodId")
            {
                string bookId = SqlText(h["BookId"].ToString());
                DateTime dtFrom = (DateTime)h["DtFrom"];
                DateTime dtTo = (DateTime)h["DtTo"];
                // Finds periods of this book and company that ended before DtFrom, newest first,
                // so the first row is the period just before the current one.
                strQry = "select period_pid from tbl_periods where periodTo <'" + dtFrom.ToString("yyyy-MM-dd") + "' and book_fid='" + bookId + "' and company_fid="+Users.CompanyId+" order by periodto desc";
            }
            else if (strType == "PeriodId")
            {
                string bookId = SqlText(C.Str(h["BookId"]));
                string saleDate = SqlText(DataTier.yy_mm_dd(C.Str(h["SaleDate"])));
                // Finds the period of this book whose range contains SaleDate, inclusive at both
                // ends. SaleDate passes through DataTier.yy_mm_dd and quote escaping before it
                // goes into the literal.
                strQry = "select period_pid from tbl_periods where periodfrom <='" + saleDate + "' and periodto >='" + saleDate + "'  and book_fid='" + bookId + "' and company_fid="+Users.CompanyId+" order by periodto desc";
            }
            else if (strType == "OldSubPeriodId")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string saleDate = SqlText(DataTier.yy_mm_dd(C.Str(h["SaleDate"])));
                
                // Returns "subperiodto|subperiod_pid" for subperiods ending strictly before
                // SaleDate, newest first, so one value carries both the end date and the id.
                strQry = "select cast(subperiodto as varchar(50)) + '|' + cast(subperiod_pid as varchar(20))  from tbl_subperiods join tbl_periods on period_pid=period_fid  where subperiodTo <'" + saleDate + "' and book_fid='" + bookId + "' and tbl_subperiods.company_fid="+Users.CompanyId+" order by subperiodto desc";
            }
            else if (strType == "AssetCost")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string assetId = C.Int(h["assetdetail_pid"]).ToString();
                string prevSubPerId = C.Int(h["PrevSubPeriodId"]).ToString();
                // Reads the closing balance one detail had in this book for the subperiod named by
                // PrevSubPeriodId.
                strQry = "select closingbal from tbl_assetdetailbalances where assetdetail_fid=" + assetId + " and book_fid='" + bookId + "' and subperiod_fid=" + prevSubPerId;
            }
            else if (strType == "AssetCostPeriodWise")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string assetId = C.Int(h["assetdetail_pid"]).ToString();
                string prevPerId = C.Int(h["PrevPeriodId"]).ToString();
                DateTime dtFrom = (DateTime)h["DtFrom"];
                // Picks the subperiod of PrevPeriodId that ends the day before DtFrom. If DtFrom
                // is the first day of a month, subperiodto must equal the last day of the previous
                // month, and that subperiod's closing balance for this detail is returned.
                strQry = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=" + assetId + " and tbl_assetdetailbalances.book_fid='" + bookId + "' and tbl_assetdetailbalances.period_fid=" + prevPerId + " and subperiodto='" + dtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
            }
            else if (strType == "DependentAssetOpeningBal")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string assetId = h["assetdetail_pid"].ToString();
                string prevSubPerId = C.Int(h["PrevSubPeriodId"]).ToString();
                string prevPerId = C.Int(h["PrevPeriodId"]).ToString();
                DateTime dtFrom = (DateTime)h["DtFrom"];
                DateTime dtTo = (DateTime)h["DtTo"];
                // Sums the closing balances of all children of parentid. Users.SubPeriodWiseDepr
                // picks the match: true uses subperiod PrevSubPeriodId directly, and false uses
                // the subperiod of PrevPeriodId ending the day before DtFrom, as
                // AssetCostPeriodWise does.
                if (Users.SubPeriodWiseDepr)
                    strQry = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and book_fid='" + bookId + "' and subperiod_fid=" + prevSubPerId;
                else
                    strQry = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and tbl_assetdetailbalances.book_fid='" + bookId + "' and tbl_assetdetailbalances.period_fid=" + prevPerId + " and subperiodto='" + dtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";

            }
            else if (strType == "DependentAssetCostAdd")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string assetId = h["assetdetail_pid"].ToString();
                string prevSubPerId = h["PrevSubPeriodId"].ToString();
                string prevPerId = h["PrevPeriodId"].ToString();
                DateTime subdtFrom = (DateTime)h["SubDtFrom"];
                DateTime sybdtTo = (DateTime)h["SubDtTo"];
                DateTime dtFrom = (DateTime)h["DtFrom"];
                DateTime dtTo = (DateTime)h["DtTo"];
                // Sums cost plus accdep of children of parentid bought in the window, with ifnull
                // counting a missing cost or accdep as 0. The window always ends at SubDtTo. It
                // starts at SubDtFrom for subperiod-wise depreciation and at DtFrom otherwise, so
                // period mode covers every purchase from the period start.
                if (Users.SubPeriodWiseDepr)
                    strQry = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and book_fid='" + bookId + "' and (purchasedate between '" + subdtFrom.ToString("yyyy-MM-dd") + "' and '" + sybdtTo.ToString("yyyy-MM-dd") + "')";
                else
                    strQry = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and book_fid='" + bookId + "' and (purchasedate between '" + dtFrom.ToString("yyyy-MM-dd") + "' and '" + sybdtTo.ToString("yyyy-MM-dd") + "')";

            }
            else if (strType == "BlockCost")
            {
                string bookId = SqlText(h["BookId"].ToString());
                string blockId = C.Int(h["BlockId"]).ToString();
                string prevPerId = C.Int(h["PrevPeriodId"]).ToString();

                // Returns the block closing balance for this book at the end of the previous
                // period.
                strQry = "select blockclosingbal from tbl_assetblockbalances where block_fId=" + blockId + " and book_fid='" + bookId + "' and period_fid=" + prevPerId;

            }


            else if (strType == "ValidPeriods")
            {
                string bookId = SqlText(h["BookId"].ToString());

                // Any book other than "book1", compared without regard to case, is tracked per
                // subperiod through detail balances; "book1" is tracked per period through block
                // balances.
                if (bookId.ToLower() != "book1")
                {
                    // Builds ",last,next,". last is the latest subperiod holding balances for this
                    // book and company. next is the first company subperiod starting after the
                    // latest balance end date; with no balances, the max falls back to the isnull
                    // default and the earliest subperiod is chosen. isnull turns a missing id into
                    // an empty part. Example: balances up to subperiod 12 with 13 following give
                    // ",12,13,".
                    strQry = "select ','+" +
                        "isnull((select top 1 cast(subperiod_pid as varchar(10)) from tbl_Assetdetailbalances join tbl_subperiods on subperiod_fid=subperiod_pid and book_fid='" + bookId + "' and tbl_subperiods.company_fid="+Users.CompanyId+" group by subperiod_pid,subperiodto order by subperiodto desc),'')+','+" +
                        "isnull((select top 1 cast(subperiod_pid as varchar(10)) from tbl_subperiods where subperiodfrom > (select isnull(max(subperiodto),'1900-01-01') from  tbl_Assetdetailbalances join tbl_subperiods on subperiod_fid=subperiod_pid and book_fid='" + bookId + "' and tbl_subperiods.company_fid="+Users.CompanyId+") and company_fid="+Users.CompanyId+" order by subperiodfrom asc ),'')+','";
                }
                else
                {
                    // Produces the same ",last,next," shape for book1, using the latest period
                    // holding block balances and the first period of this book starting after it.
                    strQry = "select ','+ isnull((select  top 1 cast(period_pid as varchar(10)) from tbl_assetblockbalances join tbl_periods on period_fid=period_pid and tbl_assetblockbalances.book_fid='" + bookId + "' and tbl_periods.company_fid=" + Users.CompanyId + " group by period_pid,periodto order by periodto desc ),'')+','+isnull((select top 1 cast(period_pid as varchar(10)) from tbl_periods where periodfrom > (select isnull(max(periodto),'1900-01-01') from  tbl_assetblockbalances join tbl_periods on period_fid=period_pid and tbl_assetblockbalances.book_fid='" + bookId + "' and tbl_periods.company_fid=" + Users.CompanyId + ") and book_fid='" + bookId + "' and company_fid=" + Users.CompanyId + " order by periodfrom asc ),'')+','";
                }
            }


            // The scalar from the data tier is returned as object, so callers must cast or convert
            // it themselves.
            return dtr.GetExecuteScalar(strQry, out dtr.Err);
        }
    }
}
