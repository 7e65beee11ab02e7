/*
 * Builds MySQL query text from a Hashtable of parameters and runs it through one DataTier
 * instance. The Hashtable's "Type" entry picks the branch. ReturnDataSet returns whole result
 * sets. For sold or discarded assets it gathers asset rows with their rates, write-offs, shift
 * usage, the company row and balances carried forward; it also serves block and balance listings.
 * SelectObject returns one value: a period range, an earlier period or sub-period id, or a closing
 * balance or cost sum that a caller would feed from earlier lookups. Every query is scoped by
 * values spliced into the SQL text, mostly Users.CompanyId and the BookId entry.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DAL;
using MsSqlDb;
namespace MySqlDb
{
    /// <summary>
    /// Overrides the two FamsData entry points; both read a "Type" key and throw if the Hashtable
    /// lacks it, because ToString is called on a null entry.
    /// </summary>
    public class ProfitLoss : FamsData
    {
        /// <summary>
        /// Shared by both methods. Err is passed as an out argument, so each call overwrites
        /// dtr.Err with that call's error state.
        /// </summary>
        DataTier dtr = new DataTier();
        public ProfitLoss()
        {

        }

        /// <summary>
        /// Returns one DataSet for the query batch built for the requested Type. A Type other than
        /// Others, ItBook or Balance leaves query empty, and that empty text is what is executed. A
        /// Balance call whose "book" is neither IT nor NonIT does the same.
        /// </summary>
        public override DataSet ReturnDataSet(object o)
        {
            string query = "";
            System.Collections.Hashtable ht = (System.Collections.Hashtable)o;
            string Type = ht["Type"].ToString();
            if (Type == "Others")
            {

                string BookId = ht["BookId"].ToString();
                string saleId = ht["saleId"].ToString();
                string PeriodId = ht["PeriodId"].ToString();
                // These unboxing casts throw if an entry is missing or holds something other than
                // a DateTime. DtFrom and DtTo bound the period; SubDtFrom and SubDtTo bound the
                // sub-period.
                DateTime DtFrom = (DateTime)ht["DtFrom"];
                DateTime DtTo = (DateTime)ht["DtTo"];
                DateTime SubDtFrom = (DateTime)ht["SubDtFrom"];
                DateTime SubDtTo = (DateTime)ht["SubDtTo"];

                string Mode = Conversion.C.Str(ht["Mode"]);
                string param = "";
                // Mode "Sale" limits assets to those on the sale document saleId; any other Mode,
                // including a missing one, uses the discard document with the same id. Both are
                // narrowed to the locations in Users.Locations.
                if (Mode == "Sale")
                {
                    param = " and assetdetail_pid in (select assetdetail_fid from tbl_assetsaledetails where assetsale_fid=" + Conversion.C.Int(saleId) + " and location_fid in (" + Users.Locations + "))";
                }
                else
                {
                    param = " and assetdetail_pid in  (select assetdetail_fid from tbl_assetdiscarddetails where assetdiscard_fid=" + Conversion.C.Int(saleId) + " and location_fid in (" + Users.Locations + "))";
                }

                // Main asset query, one row per asset detail. children counts detail rows under
                // this asset bought strictly before SubDtTo. headcompcost, for Head or ind types
                // only, sums the book cost of the asset itself plus children bought on or before
                // SubDtTo. For example, a head costing 1000 with one child at 200 gives 1200;
                // other types get 0. Dependent or other assets with useparentdate=1 take their
                // parent's usedate and purchasedate.
                query = "SELECT  leasedate,parentid,ownershiptype_fid,isnotprorata,residualtype,residualvalue,(select count(assetdetail_pid) from tbl_assetdetails as ad where ad.parentid=tbl_assetdetails.assetdetail_pid and purchasedate<'" + SubDtTo.ToString("yyyy-MM-dd") + "') as children," +
                    "if(assettype_fid='Head' or assettype_fid='ind' ,(select sum(cost) from tbl_assetcost as ac join tbl_assetdetails as ad on ad.assetdetail_pid=ac.assetdetail_fid  where ((ad.parentid=tbl_assetdetails.assetdetail_pid and ad.purchasedate<='" + SubDtTo.ToString("yyyy-MM-dd") + "') or ad.assetdetail_pid=tbl_assetdetails.assetdetail_pid)  and ac.book_fid='" + BookId + "' ),0) as headcompcost" +
                    ",quantitywisedepr,assettype_fid,quantity,periodfrom,opening,periodto,assetdetail_pid,assetdetaildescription,assetcode,barcode,cost,accdep,addldeprate,if((assettype_fid='dependent' or assettype_fid='other') and useparentdate=1,(select usedate from tbl_assetdetails as ad join tbl_assetcost as ac on ad.assetdetail_pid=ac.assetdetail_fid where book_fid='" + BookId + "' and  ad.assetdetail_pid = tbl_assetdetails.parentid limit 1),usedate) as usedate,if((assettype_fid='dependent' or assettype_fid='other') and useparentdate=1,(select purchasedate from tbl_assetdetails as ad where ad.assetdetail_pid = tbl_assetdetails.parentid),purchasedate) as purchasedate,Location_fid,Costcenter_fid,Custodian_fid,Department_fid,Assetuser_fid,AssetCategory_Fid" +
                    ",if(defaultdeprate,(select deprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),deprate) as deprate" +
                        ",if(defaultdeprate,(select depmethod_fid from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),depmethod_fid) as depmethod_fid" +
                        ",if(defaultshift,(select shiftapplicable from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),shiftapplicable) as shiftapplicable" +
                        ",if(defaultshift,(select doubledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),doubleshiftdeprate) as doubleshiftdeprate" +
                        ",if(defaultshift,(select tripledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),tripleshiftdeprate) as tripleshiftdeprate" +
                        ",if(defaultwriteoff,(select writeoffbelowlimit from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),writeoffbelowlimit) as writeoffbelowlimit" +
                        ",if(defaultwriteoff,(select writeoffwdvpercent from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),writeoffwdvpercent) as writeoffwdvpercent" +
                        ",if(defaultwriteoff,(select writeoffwdvpercentForSlmOnly from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),writeoffwdvpercentForSlmOnly) as writeoffwdvpercentForSlmOnly" +
                        ",(SELECT assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsalevalue" +
                        ",(SELECT assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsaledate" +
                        ",(SELECT assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid limit 1) as assetdiscarddate,'' as assetsplitdate FROM tbl_assets,tbl_assetdetails,tbl_assetcost,tbl_assetrates,tbl_periods " +
                    "where  asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and assetdetail_pid=tbl_assetrates.assetdetail_fid and tbl_assetrates.book_fid=tbl_assetcost.book_fid and tbl_assetrates.period_fid=period_pid " +
                    " and tbl_assetdetails.company_fid=" + Users.CompanyId + " and tbl_assetrates.book_fid='" + BookId + "' and tbl_periods.book_fid='" + BookId + "' and period_pid=" + PeriodId + "  and assettype_fid<>'wip' and usedate is not  null and usedate <> ''" +
                        "  and purchasedate<='" + SubDtTo.ToString("yyyy-MM-dd") + "'" + param;

                // Second statement: write-offs dated inside the period, oldest first. Rows of type
                // 'W' are negated, so a 500 'W' row reads as -500 and other types stay +500. This
                // statement filters by company only, not by book.
                query = query + ";SELECT assetwriteoffdate,assetdetail_fid,if(type='W',-assetwriteoffvalue,assetwriteoffvalue) as assetwriteoffvalue,type FROM tbl_assetwriteoff,tbl_assetwriteoffdetails where (assetwriteoffdate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + DtTo.ToString("yyyy-MM-dd") + "')  and assetwriteoff_pid=assetwriteoff_fid and tbl_assetwriteoff.company_fid=" + Users.CompanyId + " order by assetwriteoffdate";

                // Third statement: shift usage per asset inside the sub-period, ordered by date.
                query = query + ";select assetdetail_fid,shiftdate,shiftused from tbl_assetshiftdetails where shiftdate between '" + SubDtFrom.ToString("yyyy-MM-dd") + "' and '" + SubDtTo.ToString("yyyy-MM-dd") + "' and company_fid=" + Users.CompanyId + " order by shiftdate";

                // Fourth statement: the company's own row.
                query = query + ";select * from tbl_company where company_pid=" + Users.CompanyId;

                // Fifth statement: totals per asset over every sub-period of the book that starts
                // before SubDtFrom. progcost counts openingbal only on rows flagged opening=1,
                // plus additions, value adjustments and write-offs. An opening row of 1000 plus a
                // later addition of 200 gives 1200. progdep sums every depreciation component.
                query = query + ";select assetdetail_fid,(sum((case when (opening=1) then openingbal else 0 end)+costaddition+valueadj+writeoff)) as progcost,sum(depreciation+depadj+depdouble+deptriple+depaddl) as progdep FROM tbl_assetdetailbalances,tbl_periods,tbl_subperiods   " +
                    " where tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=period_pid and tbl_assetdetailbalances.subperiod_fid=subperiod_pid and tbl_subperiods.period_fid=period_pid and subperiodfrom<'" + SubDtFrom.ToString("yyyy-MM-dd") + "' group by assetdetail_fid";
            }

            else if (Type == "ItBook")
            {

                // IT book listing: assets with a cost row in BookId plus their sale, discard and
                // split dates, the block definitions for PeriodId, and the company row, appended
                // in that order.
                string BookId = ht["BookId"].ToString();
                string PeriodId = ht["PeriodId"].ToString();
                query = "SELECT assetdetail_pid,assetdetaildescription,assetcode,block_fid" +
                        ",barcode,cost,accdep,usedate,purchasedate,(SELECT assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsalevalue,(SELECT assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsaledate,(SELECT assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid limit 1) as assetdiscarddate,(SELECT assetsplitdate FROM tbl_assetsplit where assetdetail_fid=assetdetail_pid limit 1) as assetsplitdate FROM tbl_assets,tbl_assetdetails,tbl_assetcost " +
                        "where asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid='" + BookId + "' and tbl_assetdetails.company_fid=" + Users.CompanyId;

                query = query + ";select * from tbl_block,tbl_blockdetails,tbl_headblock " +
                    "where block_fid=block_pid and tbl_blockdetails.period_fid=" + PeriodId + " and headblock_fid=headblock_pid";

                query = query + ";select * from tbl_company where company_pid=" + Users.CompanyId;

            }

            else if (Type == "Balance")
            {
                string BookId = ht["BookId"].ToString();
                string PeriodId = ht["PeriodId"].ToString();
                query = "";
                // The "book" key must be present; its text picks block-level balances (IT) or
                // asset-level balances (NonIT), each filtered only by PeriodId.
                if (ht["book"].ToString() == "IT")
                {
                    // Columns are renamed for the caller. For example, additions and sales are
                    // split by their 180 more/less suffix into cost180/_cost180 and
                    // sale180/_sale180, and depreciation into full- and half-rate parts.
                    query = "SELECT assetblockbalance_pid,headblockname,blockname,blockopeningbal as actopwdv " +
                    ",blockcostaddition180more as cost180,blockcostaddition180less as _cost180" +
                    ", blocksaleoutof180more as sale180,  blocksaleoutof180less as _sale180,depreciationhalfrate as depHalf,depreciationfullrate as depFull,addldepreciationfullrate as adddepFull,addldepreciationhalfrate as adddephalf" +
                    ", blockclosingbal as closingBal FROM tbl_assetblockbalances ,tbl_block,tbl_headblock " +
                    " where block_fid=block_pid and headblock_fid=headblock_pid and period_fid=" + PeriodId;
                }
                else if (ht["book"].ToString() == "NonIT")
                {

                    query = "SELECT assetdetail_pid,assetcode,assetdetaildescription,openingbal " +
                    ",costaddition as costadd,writeoff,valueadj,depadj,depreciation,depdouble,deptriple,closingbal as closingbal  FROM tbl_assetdetailbalances,tbl_assetdetails,tbl_assets " +
                    "where assetdetail_fid=assetdetail_pid and asset_pid=asset_fid and period_fid=" + PeriodId;
                
                }
            }
            // The statements above are joined with semicolons into one batch, so their append
            // order is the order a caller must read the result sets in.
            return dtr.ExecuteDataSet(query, out dtr.Err);
        }

        /// <summary>
        /// Returns the single value produced for the requested Type, through GetExecuteScalar.
        /// Unknown types leave query empty. The PeriodRange test stands apart from the chain that
        /// follows, but a PeriodRange call matches nothing in that chain, so its query is kept.
        /// </summary>
        public override object SelectObject(object o)
        {
            System.Collections.Hashtable ht = (System.Collections.Hashtable)o;
            string Type = ht["Type"].ToString();
            string query = "";
            if (Type == "PeriodRange")
            {
                string PeriodId = ht["PeriodId"].ToString();
                // Both ends come back as one string joined by '|', so a caller splits it to get
                // the from and to values.
                query = "select concat(periodFrom,'|',periodTo) from tbl_periods where period_pid=" + PeriodId;
            }
            if (Type == "SubPeriodRange")
            {
                string SubPeriodId = ht["SubPeriodId"].ToString();
                query = "select concat(subperiodFrom,'|',subperiodTo) from tbl_subperiods where subperiod_pid=" + SubPeriodId;
            }
            else if (Type == "OldPeriodId")
            {
                string bookId = ht["BookId"].ToString();
                DateTime dtFrom = (DateTime)ht["DtFrom"];
                DateTime dtTo = (DateTime)ht["DtTo"];
                // The descending sort on periodto puts the nearest period that ended before DtFrom
                // first. That is the immediately previous period, provided the scalar read takes
                // the first row.
                query = "select period_pid from tbl_periods where periodTo <'" + dtFrom.ToString("yyyy-MM-dd") + "' and book_fid='" + bookId + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (Type == "OldSubPeriodId")
            {
                string bookId = ht["BookId"].ToString();
                // SaleDate passes through DataTier.yy_mm_dd before being quoted into the
                // comparison. The descending order again makes the latest earlier sub-period come
                // first.
                string date = DataTier.yy_mm_dd(Conversion.C.Str(ht["SaleDate"]));

                query = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid " +
                        " where subperiodTo <'" + date + "' and book_fid='" + bookId + "' " +
                        "and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodto desc";

            }
            else if (Type == "PeriodId")
            {
                string bookId = Conversion.C.Str(ht["BookId"]);
                string date = DataTier.yy_mm_dd(Conversion.C.Str(ht["SaleDate"]));

                // Finds the period whose range contains the date, with both ends inclusive.
                query = "select period_pid from tbl_periods where periodfrom <='" + date + "' and periodto >='" + date + "'  and book_fid='" + bookId + "' " +
                        "and company_fid=" + Users.CompanyId + " order by periodto desc";

            }

            else if (Type == "AssetCost")
            {
                string bookId = ht["BookId"].ToString();
                string assetdetail_pid = ht["assetdetail_pid"].ToString();
                string prevsubPeriodId = ht["PrevSubPeriodId"].ToString();

                // Closing balance of one asset at the end of the given earlier sub-period in this
                // book.
                query = "select closingbal from tbl_assetdetailbalances where assetdetail_fid=" + assetdetail_pid + " and book_fid='" + bookId + "' and subperiod_fid=" + prevsubPeriodId;
            }
            else if (Type == "AssetCostPeriodWise")
            {
                string bookId = ht["BookId"].ToString();
                string assetdetail_pid = ht["assetdetail_pid"].ToString();
                string prevPeriodId = ht["PrevPeriodId"].ToString();
                DateTime DtFrom = (DateTime)ht["DtFrom"];

                // Picks the previous period's sub-period that ends the day before DtFrom. When
                // DtFrom is the first of a month, that is the sub-period ending on the last day of
                // the month before.
                query = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=" + assetdetail_pid + " and tbl_assetdetailbalances.book_fid='" + bookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
            }
            else if (Type == "DependentAssetOpeningBal")
            {
                string bookId = ht["BookId"].ToString();
                string assetdetail_pid = ht["assetdetail_pid"].ToString();
                string prevsubPeriodId = ht["PrevSubPeriodId"].ToString();
                string prevPeriodId = ht["PrevPeriodId"].ToString();
                DateTime DtFrom = (DateTime)ht["DtFrom"];
                DateTime DtTo = (DateTime)ht["DtTo"];


                // Sums the children of parentid. Sub-period-wise depreciation matches the previous
                // sub-period id directly. Otherwise it uses the previous period's sub-period
                // ending the day before DtFrom, as in AssetCostPeriodWise. With no children the
                // SQL SUM yields NULL rather than 0.
                if (Users.SubPeriodWiseDepr)
                {
                    query = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" + Conversion.C.Int(ht["parentid"]) + "   and book_fid='" + bookId + "' and subperiod_fid=" + prevsubPeriodId;
                }
                else
                {
                    query = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" + Conversion.C.Int(ht["parentid"]) + "   and tbl_assetdetailbalances.book_fid='" + bookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }

            }
            else if (Type == "DependentAssetCostAdd")
            {
                string bookId = ht["BookId"].ToString();
                string assetdetail_pid = ht["assetdetail_pid"].ToString();
                string prevsubPeriodId = ht["PrevSubPeriodId"].ToString();
                string prevPeriodId = ht["PrevPeriodId"].ToString();
                DateTime SubDtFrom = (DateTime)ht["SubDtFrom"];
                DateTime SubDtTo = (DateTime)ht["SubDtTo"];
                DateTime DtFrom = (DateTime)ht["DtFrom"];
                DateTime DtTo = (DateTime)ht["DtTo"];

                // Sums cost plus accumulated depreciation of children bought in a window, treating
                // a null part as 0. A child costing 300 with null accdep adds 300. Sub-period-wise
                // the window is the current sub-period; otherwise it runs from the period start
                // DtFrom to SubDtTo, covering every sub-period so far.
                if (Users.SubPeriodWiseDepr)
                {
                    query = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" + Conversion.C.Int(ht["parentid"]) + "   and book_fid='" + bookId + "' and (purchasedate between '" + SubDtFrom.ToString("yyyy-MM-dd") + "' and '" + SubDtTo.ToString("yyyy-MM-dd") + "')";
                }
                else
                {
                    query = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" + Conversion.C.Int(ht["parentid"]) + "   and book_fid='" + bookId + "' and (purchasedate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + SubDtTo.ToString("yyyy-MM-dd") + "')";
                }
            }
            else if (Type == "BlockCost")
            {
                string bookId = ht["BookId"].ToString();
                string blockId = ht["BlockId"].ToString();
                string prevPeriodId = ht["PrevPeriodId"].ToString();

                // Closing balance of one block in the previous period for this book.
                query = "select blockclosingbal from tbl_assetblockbalances where block_fId=" + blockId + " and book_fid='" + bookId + "' and period_fid=" + prevPeriodId;
            }




            return dtr.GetExecuteScalar(query, out dtr.Err);
        }

    }

}
