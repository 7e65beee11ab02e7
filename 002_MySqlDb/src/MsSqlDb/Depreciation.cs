/*
 * Builds and runs the SQL behind a fixed-asset depreciation workflow. It loads the data a
 * calculation needs: assets, rates, write-offs, shifts and prior balances. It also answers
 * single-value lookups about periods and balances, posts calculated rows and removes posted rows.
 * Each public override takes a Hashtable, or for SelectData a '|'-separated string, and its "Type"
 * entry picks the branch that assembles the SQL text; every branch ends in one call on the shared
 * data-tier object. Posting and deleting keep periods in order: InsertData refuses when later
 * periods already hold balances, and DeleteData refuses when later periods hold balances. Most
 * queries are limited to Users.CompanyId and the requested book.
 */
using System;
using System.Data;

namespace MsSqlDb
{
    /// <summary>
    /// Overrides the data hooks of FamsData. The only state an instance holds is the data-tier
    /// object below, so calls of different Types need no set order between them.
    /// </summary>
    public class Depreciation : FamsData
    {
        /// <summary>
        /// Used by every method. Each call passes dtr.Err as its out argument, so Err holds only
        /// the latest call's error text, which is then handed to DisplayMessage.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();

        public Depreciation()
        {
        }

        /// <summary>
        /// Turns a comma-separated id string into a list for an SQL "in (...)" clause. Blank parts
        /// are skipped and each remaining part is replaced by what Conversion.C.Int returns for it.
        /// For example, " 5, ,12" gives "5,12". An empty or all-blank input gives "0", so the
        /// clause never becomes "in ()".
        /// </summary>
        private static string IdList(string ids)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (string part in ids.Split(','))
            {
                if (part.Trim() == "") continue;
                if (sb.Length > 0) sb.Append(",");
                sb.Append(Conversion.C.Int(part.Trim()).ToString());
            }
            // An empty builder means no usable part was found; "0" keeps the SQL syntactically
            // complete.
            return sb.Length > 0 ? sb.ToString() : "0";
        }


        /// <summary>
        /// Returns the rows a depreciation run or balance screen needs, chosen by h["Type"].
        /// "Others" and "ItBook" join several statements with ';' into one batch, so the order of
        /// the statements below is the order their results come back in. "Balance" reads
        /// already-posted balances, for either the block table or the per-asset view.
        /// </summary>
        public override DataSet ReturnDataSet(object o)
        {
            string sqry = "";
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            // The Hashtable must contain "Type". Calling ToString on a missing entry throws a
            // NullReferenceException.
            string addType = h["Type"].ToString();

            if (addType.Equals("Others"))
            {
                // Doubling single quotes keeps the book id inside its quoted SQL literal.
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string periodid = Conversion.C.Int(h["PeriodId"]).ToString();
                string subperiodid = Conversion.C.Int(h["SubPeriodId"]).ToString();
                DateTime dtfrom = (DateTime)h["DtFrom"];
                DateTime dtto = (DateTime)h["DtTo"];

                DateTime subdtfrom = (DateTime)h["SubDtFrom"];
                DateTime subdtto = (DateTime)h["SubDtTo"];
                string filter = "";
                // The session value "DeprAssets" narrows the run to chosen asset ids. Both "0" and
                // an empty value mean no narrowing.
                if (Conversion.C.Str(System.Web.HttpContext.Current.Session["DeprAssets"]) != "0" && Conversion.C.Str(System.Web.HttpContext.Current.Session["DeprAssets"]) != "")
                {
                    filter = " and assetdetail_pid in (" + IdList(Conversion.C.Str(System.Web.HttpContext.Current.Session["DeprAssets"])) + ")";
                }
                // Selects one row per asset that has cost and rate rows in this book for the
                // requested period and subperiod. Assets of type 'wip' are left out, as are assets
                // with no use date and assets bought after the subperiod ends. Assets sold or
                // discarded before the subperiod starts are left out, and so are assets whose
                // balance row for this book, period and subperiod is locked. "children" counts
                // child assets bought before the subperiod end. For 'Head' or 'ind' assets,
                // "headcompcost" sums this book's cost over the asset and its children bought by
                // the subperiod end; for other types it is 0. For 'dependent' and 'other' assets
                // with useparentdate=1, the parent's use date and purchase date replace their own.
                // Each default* flag set to 1 takes the matching rate or limit from the asset
                // category's row for the same period and book instead of the asset's own value.
                // assetsplitdate is a fixed empty string in this branch.
                sqry = "SELECT leasedate,parentid,ownershiptype_fid,isnotprorata,residualtype,residualvalue,(select count(assetdetail_pid) from tbl_assetdetails as ad where ad.parentid=tbl_assetdetails.assetdetail_pid and purchasedate<tbl_subperiods.subperiodto) as children,"
                    + "(case when assettype_fid='Head' or assettype_fid='ind' then (select sum(cost) from tbl_assetcost as ac join tbl_assetdetails as ad on ad.assetdetail_pid=ac.assetdetail_fid  where ((ad.parentid=tbl_assetdetails.assetdetail_pid and ad.purchasedate<=tbl_subperiods.subperiodto) or ad.assetdetail_pid=tbl_assetdetails.assetdetail_pid)  and ac.book_fid='"
                    + bookid + "' )else 0 end"
                    + ") as headcompcost,"
                    + "quantitywisedepr,assettype_fid,quantity,"
                    + "periodfrom,opening,periodto,assetdetail_pid,assetdetaildescription,assetcode,barcode,cost,accdep,addldeprate,"
                    + "(case when (assettype_fid='dependent' or assettype_fid='other') and useparentdate=1 then (select top 1 usedate from tbl_assetdetails as ad join tbl_assetcost as ac on ad.assetdetail_pid=ac.assetdetail_fid where book_fid='"
                    + bookid + "' and  ad.assetdetail_pid = tbl_assetdetails.parentid ) else usedate end) as usedate,"
                    + "(case when (assettype_fid='dependent' or assettype_fid='other') and useparentdate=1 then (select purchasedate from tbl_assetdetails as ad where ad.assetdetail_pid = tbl_assetdetails.parentid) else purchasedate end) as purchasedate,"
                    + "Location_fid,Costcenter_fid,Custodian_fid,Department_fid,Assetuser_fid,AssetCategory_Fid,"
                    + "(case when (defaultdeprate=1) then(select top 1 deprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else deprate end) as deprate,"
                    + "(case when(defaultdeprate=1) then (select top 1 depmethod_fid from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else depmethod_fid end) as depmethod_fid,"
                    + "(case when(defaultshift=1) then (select top 1 shiftapplicable from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else shiftapplicable end) as shiftapplicable,"
                    + "(case when(defaultshift=1) then (select top 1 doubledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else doubleshiftdeprate end) as doubleshiftdeprate,"
                    + "(case when (defaultshift=1) then (select  top 1 tripledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else tripleshiftdeprate end) as tripleshiftdeprate,"
                    + "(case when(defaultwriteoff=1) then(select top 1 writeoffbelowlimit from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else writeoffbelowlimit end) as writeoffbelowlimit,"
                    + "(case when(defaultwriteoff=1) then (select top 1 writeoffwdvpercent from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else writeoffwdvpercent end ) as writeoffwdvpercent,"
                    + "(case when(defaultwriteoff =1) then(select top 1 writeoffwdvpercentForSlmOnly from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid ) else writeoffwdvpercentForSlmOnly end) as writeoffwdvpercentForSlmOnly,"
                    + "(SELECT top 1 assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid ) as assetsalevalue,"
                    + "(SELECT top 1 assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid ) as assetsaledate,"
                    + "(SELECT top 1 assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid ) as assetdiscarddate,"
                    + "'' as assetsplitdate"
                    + " FROM tbl_assets,tbl_assetdetails,tbl_assetcost,tbl_assetrates,tbl_periods,tbl_subperiods where tbl_subperiods.period_fid = period_pid and asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and assetdetail_pid=tbl_assetrates.assetdetail_fid and tbl_assetrates.book_fid=tbl_assetcost.book_fid and tbl_assetrates.period_fid=period_pid "
                    + " and tbl_assetdetails.company_fid=" + Users.CompanyId + " and tbl_assetrates.book_fid='" + bookid + "' and tbl_periods.book_fid='" + bookid + "' and period_pid=" + periodid + " and subperiod_pid=" + subperiodid + " and assettype_fid<>'wip' and"
                    + " usedate is not  null and usedate <> ''  and purchasedate<=subperiodto and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale inner join tbl_assetsaledetails on assetsale_pid=assetsale_fid where assetsaledate<'" + subdtfrom.ToString("yyyy-MM-dd") + "' union "
                    + "select assetdetail_fid from tbl_assetdiscard inner join tbl_assetdiscarddetails on assetdiscard_pid=assetdiscard_fid "
                    + " where assetdiscarddate<'" + subdtfrom.ToString("yyyy-MM-dd") + "' union SELECT assetdetail_fid FROM tbl_assetdetailbalances where ifnull(locked,0)=1 and book_fid='" + bookid + "' and period_fid=" + periodid + " and subperiod_fid=" + subperiodid + " ) " + filter;
                
                // Second result: write-offs dated within the whole period (DtFrom to DtTo), not
                // only the subperiod, in date order. Rows of type 'W' have their value negated, so
                // a 'W' entry of 500 comes back as -500 and the other types keep their sign.
                sqry += ";SELECT assetwriteoffdate,assetdetail_fid,(case when (type='W') then -assetwriteoffvalue else assetwriteoffvalue end) as assetwriteoffvalue,type FROM tbl_assetwriteoff,tbl_assetwriteoffdetails where (assetwriteoffdate between '"
                       + dtfrom.ToString("yyyy-MM-dd") + "' and '" + dtto.ToString("yyyy-MM-dd") + "') "
                       + " and assetwriteoff_pid=assetwriteoff_fid and tbl_assetwriteoff.company_fid=" + Users.CompanyId + " order by assetwriteoffdate";

                // Third result: shift usage per asset within the subperiod dates, in date order.
                sqry += ";select assetdetail_fid,shiftdate,shiftused from tbl_assetshiftdetails where shiftdate between '"
                       + subdtfrom.ToString("yyyy-MM-dd") + "' and '" + subdtto.ToString("yyyy-MM-dd") + "' and company_fid=" + Users.CompanyId + " order by shiftdate";
                // Fourth result: the current company's row.
                sqry += ";select * from tbl_company where company_pid=" + Users.CompanyId;

                // Fifth result: running totals per asset from this book's balance rows in every
                // subperiod that starts before this one. "progcost" adds opening balances only
                // from periods flagged opening=1, plus additions, value adjustments and
                // write-offs. "progdep" adds up all the depreciation components.
                sqry += ";select assetdetail_fid,(sum((case when (opening=1) then openingbal else 0 end)+costaddition+valueadj+writeoff)) as progcost,"
                       + "sum(depreciation+depadj+depdouble+deptriple+depaddl) as progdep "
                       + " FROM tbl_assetdetailbalances,tbl_periods,tbl_subperiods "
                       + "   where tbl_assetdetailbalances.book_fid='" + bookid + "' and tbl_assetdetailbalances.period_fid=period_pid and tbl_assetdetailbalances.subperiod_fid=subperiod_pid and tbl_subperiods.period_fid=period_pid and subperiodfrom<'" + subdtfrom.ToString("yyyy-MM-dd") + "' group by assetdetail_fid";
            }
            else if (addType.Equals("ItBook"))
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string periodid = Conversion.C.Int(h["PeriodId"]).ToString();
                // "ItBook" returns three results. The first is every asset of the company with a
                // cost row in the book, with its block and its first sale, discard and split
                // details. The second is the blocks with their period details for the given
                // period. The third is the company row.
                sqry = "SELECT assetdetail_pid,assetdetaildescription,assetcode,block_fid,barcode,cost,accdep,usedate,purchasedate,(SELECT top 1 assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid ) as assetsalevalue,(SELECT top 1 assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid ) as assetsaledate,(SELECT top 1 assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid ) as assetdiscarddate,(SELECT top 1 assetsplitdate FROM tbl_assetsplit where assetdetail_fid=assetdetail_pid ) as assetsplitdate FROM tbl_assets,tbl_assetdetails,tbl_assetcost where asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid='" + bookid + "' and tbl_assetdetails.company_fid=" + Users.CompanyId;
                sqry = sqry + ";select * from tbl_block,tbl_blockdetails,tbl_headblock where block_fid=block_pid and tbl_blockdetails.period_fid=" + periodid + " and headblock_fid=headblock_pid";
                sqry = sqry + ";select * from tbl_company where company_pid=" + Users.CompanyId;
            }
            else if (addType.Equals("Balance"))
            {
                string bookid = h["BookId"].ToString();
                string periodid = Conversion.C.Int(h["PeriodId"]).ToString();
                sqry = "";
                // h["book"] picks the balance source. "IT" reads block balances and "NonIT" reads
                // per-asset balances.
                if (h["book"].ToString() == "IT")
                {
                    // The column aliases (actopwdv, cost180, _cost180, sale180, _sale180, depHalf,
                    // depFull, closingBal) match names that InsertData reads from its "ItBook"
                    // DataTable.
                    sqry = "SELECT block_pid,assetblockbalance_pid,headblockname,blockname,blockopeningbal as actopwdv ,blockcostaddition180more as cost180,blockcostaddition180less as _cost180, blocksaleoutof180more as sale180,  blocksaleoutof180less as _sale180,depreciationhalfrate as depHalf,depreciationfullrate as depFull,addldepreciationfullrate as adddepFull,addldepreciationhalfrate as adddephalf, blockclosingbal as closingBal FROM tbl_assetblockbalances ,tbl_block,tbl_headblock  where block_fid=block_pid and headblock_fid=headblock_pid and period_fid=" + periodid;
                }
                else if (h["book"].ToString() == "NonIT")
                {
                    string filter = "";
                    // The session value "DepFilter" narrows the listed assets in the same way
                    // "DeprAssets" does above. Here the ids are matched against assetdetail_fid.
                    if (Conversion.C.Str(System.Web.HttpContext.Current.Session["DepFilter"]) != "0" && Conversion.C.Str(System.Web.HttpContext.Current.Session["DepFilter"]) != "")
                    {
                        filter = " and assetdetail_fid in (" + IdList(Conversion.C.Str(System.Web.HttpContext.Current.Session["DepFilter"])) + ")";
                    }
                    sqry = "SELECT tbl_assetdetailbalancesview.*,tbl_assetdetailbalancesview.costaddition as costadd,assetdetail_pid,assetcode,assetdetaildescription " +
                           " FROM tbl_assetdetailbalancesview,tbl_assetdetails,tbl_assets where assetdetail_fid=assetdetail_pid and asset_pid=asset_fid and subperiod_fid=" + Conversion.C.Int(h["SubPeriodId"]) + " and period_fid=" + periodid + filter;
                }
            }

            // The result is whatever ExecuteDataSet returns for the assembled text. Any error text
            // is left in dtr.Err.
            return dtr.ExecuteDataSet(sqry, out dtr.Err);
        }

        /// <summary>
        /// Answers one-value lookups chosen by h["Type"] through GetExecuteScalar. Several queries
        /// sort so that the wanted row comes first, for example the latest earlier period, or the
        /// period that contains a date.
        /// </summary>
        public override object SelectObject(object o)
        {
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            string addType = h["Type"].ToString();
            string sqry = "";
            if (addType == "PeriodRange")
            {
                string periodid = Conversion.C.Int(h["PeriodId"]).ToString();
                // Returns the period's start and end cast to text and joined by '|', as one
                // string.
                sqry = "select cast(periodFrom as varchar) + '|'+ cast(periodTo as varchar)  from tbl_periods where period_pid=" + periodid;
            }
            if (addType == "SubPeriodRange")
            {
                string subperiodid = Conversion.C.Int(h["SubPeriodId"]).ToString();
                sqry = "select cast(subperiodFrom as varchar) + '|'+ cast(subperiodTo as varchar) from tbl_subperiods where subperiod_pid=" + subperiodid;
            }

            else if (addType == "OldPeriodId")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                DateTime dtfrom = (DateTime)h["DtFrom"];
                DateTime dtto = (DateTime)h["DtTo"];
                // Finds earlier periods of the book that end before DtFrom. Sorting by end date
                // descending puts the most recent one first.
                sqry = "select period_pid from tbl_periods where periodTo <'" + dtfrom.ToString("yyyy-MM-dd") + "' and book_fid='" + bookid + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (addType == "PeriodId")
            {
                string bookid = Conversion.C.Str(h["BookId"]).Replace("'", "''");
                // DepDate arrives as a string and is reformatted by DAL.MSDataTier.yy_mm_dd before
                // it is compared with the period bounds.
                string depdate = DAL.MSDataTier.yy_mm_dd(Conversion.C.Str(h["DepDate"]));
                sqry = "select period_pid from tbl_periods where periodfrom <='" + depdate + "' and periodto >='" + depdate + "'  and book_fid='" + bookid + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (addType == "OldSubPeriodId")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                DateTime subdtfrom = (DateTime)h["SubDtFrom"];
                DateTime subdtto = (DateTime)h["SubDtTo"];
                // Sorted with the latest earlier subperiod first, in the same way as
                // "OldPeriodId".
                sqry = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid "
                    + "  where book_fid='" + bookid + "' and subperiodTo <'" + subdtfrom.ToString("yyyy-MM-dd") + "'"
                    + "  and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodto desc";
            }
            else if (addType == "AssetCost")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string assetid = Conversion.C.Int(h["assetdetail_pid"]).ToString();
                // Despite the variable name, this holds PrevSubPeriodId. The closing balance is
                // read for that subperiod.
                string periodid = Conversion.C.Int(h["PrevSubPeriodId"]).ToString();
                sqry = "select closingbal from tbl_assetdetailbalances where assetdetail_fid=" + assetid + " and book_fid='" + bookid + "' and subperiod_fid=" + periodid;
            }
            else if (addType == "AssetCostPeriodWise")
            {
                DateTime dtfrom = (DateTime)h["DtFrom"];
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string assetid = Conversion.C.Int(h["assetdetail_pid"]).ToString();
                string periodid = Conversion.C.Int(h["PrevPeriodId"]).ToString();
                // Reads the asset's closing balance in the previous period's subperiod that ends
                // the day before DtFrom. If DtFrom is the first day of a month, the match is the
                // subperiod ending on the last day of the month before.
                sqry = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=" + assetid
                    + " and tbl_assetdetailbalances.book_fid='" + bookid + "' and tbl_assetdetailbalances.period_fid=" + periodid + " and subperiodto='" + dtfrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";

            }
            else if (addType == "DependentAssetOpeningBal")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string assetid = h["assetdetail_pid"].ToString();
                string prevsubperiodid = Conversion.C.Int(h["PrevSubPeriodId"]).ToString();
                string prevperiodid = Conversion.C.Int(h["PrevPeriodId"]).ToString();
                DateTime dtfrom = (DateTime)h["DtFrom"];
                DateTime dtto = (DateTime)h["DtTo"];

                // With sub-period-wise depreciation, the children's closing balances come from the
                // previous subperiod. Otherwise they come from the previous period's subperiod
                // that ends the day before DtFrom.
                if (Users.SubPeriodWiseDepr)
                {
                    // Adds up closing balances over all assets whose parentid equals
                    // h["parentid"]. The result is null when no child row matches.
                    sqry = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where " +
                       " parentid=" + Conversion.C.Int(h["parentid"]) + "   and book_fid='" + bookid + "' and subperiod_fid=" + prevsubperiodid + "";
                }
                else
                {
                    sqry = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where " +
                    " parentid=" + Conversion.C.Int(h["parentid"]) + "   and tbl_assetdetailbalances.book_fid='" + bookid + "' and tbl_assetdetailbalances.period_fid=" + prevperiodid + " and subperiodto='" + dtfrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }
            }
            else if (addType == "DependentAssetCostAdd")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string assetid = h["assetdetail_pid"].ToString();
                string prevsubperiodid = h["PrevSubPeriodId"].ToString();
                string prevperiodid = h["PrevPeriodId"].ToString();
                DateTime subdtfrom = (DateTime)h["SubDtFrom"];
                DateTime subdtto = (DateTime)h["SubDtTo"];
                DateTime dtfrom = (DateTime)h["DtFrom"];
                DateTime dtto = (DateTime)h["DtTo"];

                // Adds cost plus accumulated depreciation of child assets bought in the current
                // window, treating nulls as 0. With sub-period-wise depreciation the window is the
                // subperiod. Otherwise it runs from the period start (DtFrom) to the subperiod
                // end, so children bought earlier in the period are counted too.
                if (Users.SubPeriodWiseDepr)
                {
                    sqry = "select sum(ifnull(cost,0) + ifnull(accdep,0))  " +
                      " from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where " +
                      " parentid=" + Conversion.C.Int(h["parentid"]) + "   and book_fid='" + bookid + "' and (purchasedate between '" + subdtfrom.ToString("yyyy-MM-dd") + "' and '" + subdtto.ToString("yyyy-MM-dd") + "')";
                }
                else
                {
                    sqry = "select sum(ifnull(cost,0) + ifnull(accdep,0))  " +
                     " from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where " +
                     " parentid=" + Conversion.C.Int(h["parentid"]) + "   and book_fid='" + bookid + "' and (purchasedate between '" + dtfrom.ToString("yyyy-MM-dd") + "' and '" + subdtto.ToString("yyyy-MM-dd") + "')";
                }
            }
            else if (addType == "BlockCost")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string blockid = Conversion.C.Int(h["BlockId"]).ToString();
                string periodid = Conversion.C.Int(h["PrevPeriodId"]).ToString();
                // Closing balance of a block in the previous period, for the book given.
                sqry = "select blockclosingbal from tbl_assetblockbalances where block_fId=" + blockid + " and book_fid='" + bookid + "' and period_fid=" + periodid;
            }
            else if (addType == "ValidPeriods")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                // The book id is compared in lower case. "book1" works at period level through
                // block balances; every other book works at subperiod level through asset
                // balances.
                if (bookid.ToLower() != "book1")
                {
                    // Returns ",last,next," where "last" is the latest subperiod that already has
                    // balance rows for this book. "next" is the earliest subperiod starting after
                    // the latest posted subperiod end. Either slot is empty when nothing matches.
                    // For example, if subperiod 14 is the last posted and 15 follows, the result
                    // is ",14,15,". If nothing is posted yet, "last" is empty and "next" is the
                    // book's first subperiod, because a fixed early fallback date stands in for
                    // the missing maximum.
                    sqry = "select ','+isnull((select top 1 cast(subperiod_pid as varchar(10)) from tbl_Assetdetailbalances join tbl_subperiods on subperiod_fid=subperiod_pid and book_fid='" + bookid + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " group by subperiod_pid,subperiodto order by subperiodto desc),'')" +
                        "+','+isnull((select top 1 cast(subperiod_pid as varchar(10)) from tbl_subperiods join tbl_periods on period_pid=period_fid where subperiodfrom > (select isnull(max(subperiodto),'1900-01-01') from  tbl_Assetdetailbalances join tbl_subperiods on subperiod_fid=subperiod_pid and book_fid='" + bookid + "' and tbl_subperiods.company_fid=" + Users.CompanyId + ") and book_fid='" + bookid + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodfrom asc ),'')+','";
                }
                else
                {
                    // Works the same way at period level: the latest period with block balances,
                    // and the first period starting after it.
                    sqry = "select ','+ isnull((select  top 1 cast(period_pid as varchar(10)) from tbl_assetblockbalances join tbl_periods on period_fid=period_pid and tbl_assetblockbalances.book_fid='" + bookid + "' and tbl_periods.company_fid=" + Users.CompanyId + " group by period_pid,periodto order by periodto desc ),'')" +
                        "+','+isnull((select top 1 cast(period_pid as varchar(10)) from tbl_periods where periodfrom > (select isnull(max(periodto),'1900-01-01') from  tbl_assetblockbalances join tbl_periods on period_fid=period_pid and tbl_assetblockbalances.book_fid='" + bookid + "' and tbl_periods.company_fid=" + Users.CompanyId + ") and book_fid='" + bookid + "'  and company_fid=" + Users.CompanyId + " order by periodfrom asc ),'')+','";
                }
            }
            return dtr.GetExecuteScalar(sqry, out dtr.Err);
        }

        /// <summary>
        /// Posts data by h["Type"]. "SubPeriod" inserts one subperiod row. "Others" replaces
        /// per-asset balance rows for a subperiod with the rows of h["DT"]. "ItBook" replaces a
        /// period's block balances and block calculation rows. The whole batch goes to UpdateDB as
        /// one text. The return value is UpdateDB's count, or 0 when a check refuses the post.
        /// </summary>
        public override int InsertData(object o)
        {
            string sqry = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            string addType = h["Type"].ToString();
            if (addType == "SubPeriod")
            {
                // Both dates pass through DAL.DataTier.yymmdd before they are put into the insert.
                sqry = "insert into tbl_subperiods(subperiodfrom, subperiodto, period_fid, company_fid) values('"
                + DAL.DataTier.yymmdd(Conversion.C.Str(h["PeriodFrom"])) + "','" + DAL.DataTier.yymmdd(Conversion.C.Str(h["PeriodTo"])) + "'"
                + "," + Conversion.C.Int(h["PeriodId"]) + "," + Users.CompanyId + ")";
            }
            else if (addType == "ItBook" || addType == "Others")
            {
                string bookid = h["BookId"].ToString().Replace("'", "''");
                string periodid = Conversion.C.Int(h["PeriodId"]).ToString();
                string prevperiodid = Conversion.C.Int(h["PrevPeriodId"]).ToString();
                DateTime dtto = (DateTime)h["DtTo"];
                System.Data.DataTable dt = (System.Data.DataTable)h["DT"];
                if (addType == "Others")
                {
                    string subperiodid = Conversion.C.Int(h["SubPeriodId"]).ToString();
                    DateTime subdtfrom = (DateTime)h["SubDtFrom"];
                    DateTime subdtto = (DateTime)h["SubDtTo"];
                    // Looks for balance rows of this book and company in subperiods starting after
                    // this subperiod's end. Finding any means later work has already been posted.
                    sqry = "select assetdetailbalance_pid from tbl_assetdetailbalances,tbl_subperiods  where subperiod_pid=subperiod_fid  and "
                           + "subperiodfrom >'" + subdtto.ToString("yyyy-MM-dd") + "' and tbl_periods.book_fid='" + bookid + "' and tbl_subperiods.company_fid=" + Users.CompanyId;
                    if (dtr.checkloginexist(sqry, out dtr.Err))
                    {
                        // A message of kind 2 is shown and nothing is written.
                        DisplayMessage.ShowMessage(2, "Depreciation cannot be posted for this period", dtr.Err); return (0);
                    }
                    // The list starts with "0," so the "in (...)" list is never empty, even when
                    // h["DT"] has no rows.
                    string assetids = "0,";
                    // A single delete is queued first with the placeholder "####". It is filled in
                    // after the loop, once every posted asset id is known, so it clears only the
                    // rows about to be re-inserted.
                    sb.Append("delete from tbl_assetdetailbalances where period_fid='" + periodid + "' and subperiod_fid="
                        + subperiodid + " and book_fid='" + bookid + "' and assetdetail_fid in (####);");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        System.Data.DataRow dr = dt.Rows[i];
                        // Each row's id is added to the delete list and its values go into one
                        // insert. Text fields have single quotes doubled, and dates are written in
                        // year-month-day form.
                        assetids = assetids + Conversion.C.Int(dr["assetdetail_pid"]) + ",";
                        sb.Append("insert into tbl_assetdetailbalances (assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal, company_fid, valueadj, depadj, depdouble, deptriple, depaddl,daysinuse,progcost,progdep,currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid,currDepRate,useStartDate,useEndDate,monthsinuse,reasonforzero,subperiod_fid) "
                           + "values(" + Conversion.C.Int(dr["assetdetail_pid"]).ToString() + "," + periodid + ",'" + bookid + "'," + Conversion.C.Dbl(dr["openingbal"]).ToString() + "," + Conversion.C.Dbl(dr["costadd"]).ToString() + ","
                           + Conversion.C.Dbl(dr["assetsalevalue"]).ToString() + "," + Conversion.C.Dbl(dr["discardvalue"]).ToString() + "," + Conversion.C.Dbl(dr["writeoff"]).ToString() + "," + Conversion.C.Dbl(dr["depreciation"]).ToString() + "," + Conversion.C.Dbl(dr["closingbal"]).ToString()
                           + "," + Users.CompanyId + "," + Conversion.C.Dbl(dr["valueadj"]).ToString() + "," + Conversion.C.Dbl(dr["depadj"]).ToString() + "," + Conversion.C.Dbl(dr["depdouble"]).ToString() + "," + Conversion.C.Dbl(dr["deptriple"]).ToString() + "," + Conversion.C.Dbl(dr["depaddl"]).ToString()
                           + "," + Conversion.C.Int(dr["daysinuse"]).ToString() + "," + Conversion.C.Dbl(dr["progcost"]).ToString() + "," + Conversion.C.Dbl(dr["progdep"]).ToString()
                           + "," + Conversion.C.Int(dr["Location_fid"]).ToString() + "," + Conversion.C.Int(dr["Costcenter_fid"]).ToString() + "," + Conversion.C.Int(dr["Custodian_fid"]).ToString() + "," + Conversion.C.Int(dr["Department_fid"]).ToString() + "," + Conversion.C.Int(dr["Assetuser_fid"]).ToString() + "," + Conversion.C.Int(dr["AssetCategory_Fid"]).ToString() + ",'" + Conversion.C.Str(dr["depmethod_fid"]).ToString().Replace("'", "''") + "'," + Conversion.C.Dbl(dr["deprate"]).ToString() + ",'" + Conversion.C.Date(dr["useStartDate"]).ToString("yyyy-MM-dd") + "','" + Conversion.C.Date(dr["useEndDate"]).ToString("yyyy-MM-dd") + "'," + Conversion.C.Int(dr["monthsinuse"]) + ",'" + Conversion.C.Str(dr["reasonforzero"]).Replace("'", "''") + "'," + Conversion.C.Int(subperiodid) + ");"
                           + "");
                    }
                    // Example: rows for assets 7 and 9 give "0,7,9," which trimming turns into
                    // "0,7,9". This replaces "####" in the delete.
                    assetids = assetids.Trim(new char[] { ',', ' ' });
                    sqry = sb.ToString();
                    sqry = sqry.Replace("####", assetids);
                }
                else if (addType == "ItBook")
                {
                    // Refuses the post when any later period of the book already has block
                    // balances.
                    sqry = "select assetblockbalance_pid from tbl_periods,tbl_assetblockbalances  where  period_pid=period_fid and "
                        + "periodfrom >'" + dtto.ToString("yyyy-MM-dd") + "' and tbl_periods.book_fid='" + bookid + "' and tbl_periods.company_fid=" + Users.CompanyId;
                    if (dtr.checkloginexist(sqry, out dtr.Err))
                    {
                        DisplayMessage.ShowMessage(2, "Depreciation cannot be posted for this period", dtr.Err); return (0);
                    }
                    // Because of the left join, a previous period flagged opening=1 yields 1 and
                    // one with block balances yields a balance id. A period with neither yields
                    // null, and the check below treats that as "not calculated".
                    sqry = "select (case when (opening=1) then 1 else assetblockbalance_pid end) from tbl_periods left join tbl_assetblockbalances  "
                           + " on period_pid=period_fid where period_pid='" + prevperiodid + "' and tbl_periods.book_fid='" + bookid + "' and tbl_periods.company_fid=" + Users.CompanyId + "";
                    // A previous period id of 0 or less skips this check, so a first period can be
                    // posted without an earlier one.
                    if (Conversion.C.IsEmpty(dtr.GetExecuteScalar(sqry, out dtr.Err)) && Conversion.C.Int(prevperiodid) > 0)
                    {
                        DisplayMessage.ShowMessage(2, "Dep not calculated for previous period", dtr.Err); return (0);
                    }

                    // The period's block balances and block calculation rows are cleared before
                    // the inserts in the same batch. This way a repeat post replaces the rows
                    // instead of adding a second set.
                    sb.Append("delete from tbl_assetblockbalances where period_fid='" + periodid + "' and book_fid='" + bookid + "';"
                            + "delete from tbl_blockcalc where period_fid=" + periodid + ";");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        System.Data.DataRow dr = dt.Rows[i];
                        // One block balance row is inserted per DataTable row. The full-rate and
                        // half-rate groups come from the matching columns:
                        // cost180/sale180/fullBlock and _cost180/_sale180/halfBlock.
                        sb.Append("insert into tbl_assetblockbalances (period_fid, book_fid, block_fid, blockopeningbal,"
                                  + " blockcostaddition180more, blocksaleoutof180more, blockforfullrate,"
                                  + " blockcostaddition180less, blocksaleoutof180less, blockforhalfrate,"
                                  + " depreciationfullrate, depreciationhalfrate, addldepreciationfullrate,"
                                  + " addldepreciationhalfrate, blockdepreciation, blockclosingbal) values("
                                  + periodid + ",'" + bookid + "'," + Conversion.C.Int(dr["block_fid"]).ToString() + ","
                                  + Conversion.C.Dbl(dr["actopwdv"]).ToString() + "," + Conversion.C.Dbl(dr["cost180"]).ToString()
                                  + "," + Conversion.C.Dbl(dr["sale180"]).ToString() + "," + Conversion.C.Dbl(dr["fullBlock"]).ToString() + ","
                                  + Conversion.C.Dbl(dr["_cost180"]).ToString() + "," + Conversion.C.Dbl(dr["_sale180"]).ToString() + "," + Conversion.C.Dbl(dr["halfBlock"]).ToString() + ","
                                  + Conversion.C.Dbl(dr["depFull"]).ToString() + "," + Conversion.C.Dbl(dr["depHalf"]).ToString() + "," + Conversion.C.Dbl(dr["addDepFull"]).ToString() + ","
                                  + Conversion.C.Dbl(dr["addDepHalf"]).ToString() + "," + Conversion.C.Dbl(dr["totalDep"]).ToString() + "," + Conversion.C.Dbl(dr["closingBal"]).ToString() + ");");
                        // assetStatus holds '|'-separated entries. Only an entry with exactly five
                        // comma-separated values is inserted, and it is used as is as the value
                        // list for assetdetail_fid, period_fid, morethan180, costadd and sold. For
                        // example, "12,3,1,5000,0" becomes values(12,3,1,5000,0). Entries without
                        // a comma, such as an empty trailing entry, are skipped.
                        string[] assetids = Conversion.C.Str(dr["assetStatus"]).Split(new char[] { '|' });
                        for (int j = 0; j < assetids.Length; j++)
                        {
                            if (assetids[j].Contains(","))
                            {
                                if (assetids[j].Split(new char[] { ',' }).Length == 5)
                                {
                                    sb.Append("insert into tbl_blockcalc(assetdetail_fid,period_fid,morethan180,costadd,sold) values(" + assetids[j] + ");");
                                }
                            }
                        }

                    }
                    sqry = sb.ToString();

                }
                // Strips leading and trailing semicolons from the batch, which ends with ';' after
                // its last statement.
                sqry = sqry.Trim(new char[] { ';' });
            }

            // Any count above 0 is reported as success, with message kind 1. Zero or less gives
            // message kind 0 with dtr.Err.
            int count = dtr.UpdateDB(sqry, out dtr.Err);
            if (count > 0)
            {
                DisplayMessage.ShowMessage(1, "Records successfully posted for the period.", dtr.Err);

            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return (count);
        }

        /// <summary>
        /// Removes posted data by h["Type"], but only for the latest posting. "SubPeriod" deletes a
        /// subperiod and its balances, "Others" clears a subperiod's asset balances, and "ItBook"
        /// clears a period's block data. When the order check fails it returns 0 after a kind-2
        /// message. Otherwise it returns UpdateDB's count.
        /// </summary>
        public override int DeleteData(object o)
        {
            string sqry = "";
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            string addType = h["Type"].ToString();
            // BookId and PeriodId are read for every Type, so both keys must be present even where
            // a branch does not use them.
            string bookid = h["BookId"].ToString().Replace("'", "''");
            string periodid = Conversion.C.Int(h["PeriodId"]).ToString();
            int count = 0;
            if (addType == "SubPeriod")
            {
                // Only the subperiod with the latest end date for this book may be deleted. If the
                // id passed is any other subperiod, the delete is refused.
                sqry = "select top 1 subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid where tbl_subperiods.company_fid=" + Users.CompanyId + "  and book_fid='" + bookid + "' order by subperiodto desc";
                object lastperiod = dtr.GetExecuteScalar(sqry, out dtr.Err);
                if (Conversion.C.Int(lastperiod) != Conversion.C.Int(h["SubPeriodId"]))
                {
                    DisplayMessage.ShowMessage(2, "Sub period canot be deleted", dtr.Err);
                    return (0);
                }
                // The subperiod's balance rows are deleted before the subperiod row itself, in the
                // same batch.
                sqry = "delete from tbl_assetdetailbalances where period_fid='" + periodid + "' and book_fid='" + bookid + "' and subperiod_fid="
                     + Conversion.C.Int(h["SubPeriodId"]);
                sqry = sqry + ";delete from tbl_subperiods where subperiod_pid=" + Conversion.C.Int(h["SubPeriodId"]);
            }
            else if (addType == "Others")
            {
                string subperiodid = Conversion.C.Int(h["SubPeriodId"]).ToString();
                // Refuses when this book and company have balance rows in any subperiod that ends
                // after the one being cleared. Otherwise gaps would be left behind later postings.
                sqry = "select * from tbl_subperiods,tbl_assetdetailbalances  where subperiod_fid=subperiod_pid  and tbl_assetdetailbalances.book_fid='" + bookid + "' and tbl_assetdetailbalances.company_fid=" + Users.CompanyId + " and "
                       + "subperiodto >(select subperiodto from tbl_subperiods join tbl_periods on period_pid=period_fid where book_fid='"
                       + bookid + "'  and subperiod_pid=" + subperiodid + ")";
                if (dtr.checkloginexist(sqry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Records cannot be deleted for this period.", dtr.Err); return (0);
                }
                sqry = "delete from tbl_assetdetailbalances where period_fid='" + periodid + "' and book_fid='" + bookid + "' and subperiod_fid="
                     + Conversion.C.Int(h["SubPeriodId"]);
            }
            else if (addType == "ItBook")
            {
                // The same order check at period level, against block balances.
                sqry = "select * from tbl_periods,tbl_assetblockbalances  where period_fid=period_pid and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_assetblockbalances.book_fid='" + bookid + "' and "
                       + " periodto >(select periodto from tbl_periods where book_fid='"
                       + bookid + "'  and period_pid=" + periodid + " and tbl_periods.company_fid=" + Users.CompanyId + ")";
                if (dtr.checkloginexist(sqry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Records cannot be deleted for this period.", dtr.Err); return (0);
                }
                // Clears the period's block balances and block calculation rows, which
                // InsertData's "ItBook" branch rebuilds.
                sqry = "delete from tbl_assetblockbalances where period_fid='" + periodid + "' and book_fid='" + bookid + "';"
                  + "delete from tbl_blockcalc where period_fid=" + periodid + ";";
            }
            count = dtr.UpdateDB(sqry, out dtr.Err);
            if (count > 0)
            {
                DisplayMessage.ShowMessage(1, "Records successfully deleted for the period.", dtr.Err);

            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }
            return (count);
        }

        /// <summary>
        /// Reads dated depreciation runs from tbl_datewise, based on the string form of o. An input
        /// containing "Grid|" is split on '|' as "Grid|name|type" and returns the per-asset rows of
        /// that named run. Any other input is split as "book|from|to|type" and returns the distinct
        /// run names for that book, type and date range. Both forms are limited to the current
        /// company.
        /// </summary>
        public override System.Data.DataTable SelectData(object o)
        {
            string sqry = "";
            if (Conversion.C.Str(o).Contains("Grid|"))
            {
                string[] str = Conversion.C.Str(o).Split(new char[] { '|' });
                sqry = "SELECT depaddl,daysinuse,assetdetail_pid,assetcode,assetdetaildescription,openingbal ,costaddition as costadd,"
                      + " writeoff,valueadj,depadj,depreciation,depdouble,deptriple,closingbal as closingbal "
                      + " FROM tbl_datewise,tbl_assetdetails,tbl_assets where assetdetail_fid=assetdetail_pid and asset_pid=asset_fid and "
                      + " tbl_datewise.depname='" + str[1].Replace("'", "''") + "' and type='" + str[2].Replace("'", "''") + "' and tbl_datewise.company_fid=" + Users.CompanyId;
            }
            else
            {
                string[] str = Conversion.C.Str(o).Split(new char[] { '|' });
                // The two dates pass through DAL.DataTier.yymmdd, and both ends of the range are
                // included.
                sqry = "select distinct depname from tbl_datewise where book_fid='" + str[0].Replace("'", "''") + "' and depdate >='" + DAL.DataTier.yymmdd(str[1]) + "' and depdate<='" + DAL.DataTier.yymmdd(str[2]) + "' and type='" + str[3].Replace("'", "''") + "' and company_fid=" + Users.CompanyId;
            }
                // Returns the table produced by ExecuteDataTable. Any error text is left in
                // dtr.Err.
                return dtr.ExecuteDataTable(sqry, out dtr.Err);
        }
    }




}
