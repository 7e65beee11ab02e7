/*
 * Builds MySQL statements for depreciation runs and runs them through one shared DataTier
 * instance. Every public method takes a Hashtable and switches on its "Type" entry to pick the
 * SQL, except SelectData and UpdateData, which also accept non-Hashtable input. ReturnDataSet
 * gathers the input rows for a calculation in one multi-statement batch. InsertData writes the
 * computed balances back. DeleteData removes posted rows, and SelectObject answers single-value
 * lookups such as period ranges or the previous period's id. After posting or deleting subperiod
 * balances, FillAssetdetailsBalancesView rebuilds the matching rows of
 * tbl_assetdetailbalancesview, which groups dependent assets under their parent. Errors land in
 * dtr.Err, and DisplayMessage reports the outcome to the user.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Collections;
using CrystalDecisions.Shared;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Configuration.Provider;
using Conversion;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Data-access class derived from FamsData. It overrides ReturnDataSet, SelectObject,
    /// InsertData, DeleteData, SelectData and UpdateData, and each override builds SQL text from
    /// Hashtable values plus Users.CompanyId. Id values are mostly passed through NumericId or
    /// IdList, and book ids through MySqlHelper.EscapeString, before being concatenated into the
    /// statements.
    /// </summary>
    public class Depreciation : FamsData
    {
        /// <summary>
        /// Single DataTier used by every method of the instance. Each call passes dtr.Err as an out
        /// argument, so the field holds the error text of the most recent call, and the
        /// DisplayMessage calls and the "dtr.Err == \"\"" checks in DeleteData read that field.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// Initializes a new instance of the Depreciation class.
        /// </summary>
        public Depreciation()
        {
        }


        #region Public Methods

        /// <summary>
        /// Returns a DataSet for the "Type" in the Hashtable. "Others" yields the subperiod
        /// depreciation inputs, "ItBook" the block-wise inputs, "Balance" the posted balances for
        /// display, and "GetValidation" the category and rate gaps to check before a run. Each
        /// batch holds several SELECTs, one per result set. When no type matches, strSql stays
        /// empty and that empty string is still passed to ExecuteDataSet.
        /// </summary>
        public override DataSet ReturnDataSet(object o)
        {
            string strSql = "";

            // The cast throws InvalidCastException for anything but a Hashtable. A missing "Type"
            // key makes ToString throw NullReferenceException, because the Hashtable indexer
            // returns null for absent keys.
            Hashtable h = (Hashtable)o;
            string strCallType = h["Type"].ToString();
            if (strCallType == "Others")
            {
                // EscapeString escapes quote and backslash characters, so the book id can be
                // placed inside the single-quoted literals used throughout the batch.
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string PeriodId = NumericId(h["PeriodId"].ToString());
                string SubPeriodId = NumericId(h["SubPeriodId"].ToString());


                // Unboxing casts: each of these four keys must hold a boxed DateTime, otherwise
                // InvalidCastException is thrown (or NullReferenceException if the key is absent).
                // DtFrom/DtTo bound the whole period, and SubDtFrom/SubDtTo bound the subperiod
                // being calculated.
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];
                DateTime subDtFrom = (DateTime)h["SubDtFrom"];
                DateTime subDtTo = (DateTime)h["SubDtTo"];

                // The previous period and subperiod ids are only used by the cost subqueries
                // spliced in at the final SELECT, where they locate last closing balances.
                string prevSubPeriodId = NumericId(h["PrevSubPeriodId"].ToString());
                string prevPeriodId = NumericId(h["PrevPeriodId"].ToString());
                string assetFilter = "";
                // IdList turns a comma list into cleaned integers. The filter is added only when
                // the session flag "DeprAssets" is set to something other than "0" and the list is
                // non-empty, so with the flag at "0" every asset of the company is processed.
                string assetId = IdList(h["AssetId"].ToString());
                if (C.Str(HttpContext.Current.Session["DeprAssets"]) != "0" && assetId != "")
                {
                    assetFilter = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in (" + assetId + ")";
                }

                // Replaces the parent-or-self expression with plain assetdetail_pid, so the filter
                // finally applied is " and assetdetail_pid in (...)". It matches the listed detail
                // ids themselves rather than every detail grouped under them. The same filter
                // string is reused by the cost SELECT near the end of this branch.
                assetFilter = assetFilter.Replace("if(ifnull(parentid,0)=0,assetdetail_pid,parentid)", "assetdetail_pid");

                // Builds three temporary tables first. tbl_temp_assetsdetailNew copies
                // tbl_assetdetails and adds parentidnew, which is the parentid, or the row's own
                // id when parentid is null or 0. tbl_temp_assetsdetailsbal holds this book's
                // locked balance rows for the period and subperiod. tbl_temp_assetsdetails1
                // gathers detail ids to skip, starting with those sold or discarded strictly
                // before SubDtFrom. Each table is dropped first, so reruns on the same connection
                // start clean.
                strSql = " DROP TABLE IF  EXISTS tbl_temp_assetsdetailNew; \r\n                          create temporary table tbl_temp_assetsdetailNew as \r\n                          select tbl_assetdetails.*,(Case When IFNULL(parentid, 0) = 0 then assetdetail_pid else parentid end) parentidnew from tbl_assetdetails;\r\n                          create index index_assetdetail_pid on tbl_temp_assetsdetailNew(assetdetail_pid);\r\n\r\n\r\n                        DROP TABLE IF  EXISTS tbl_temp_assetsdetailsbal; \r\n                        create temporary table tbl_temp_assetsdetailsbal as \r\n                        SELECT  assetdetail_fid,locked,book_fid,period_fid,subperiod_fid  FROM tbl_assetdetailbalances WHERE\r\n                        IFNULL(locked, 0) = 1\r\n                         AND book_fid = '" + BookId + "'\r\n                         AND period_fid = " + PeriodId + "\r\n                         AND subperiod_fid = " + SubPeriodId + ";\r\n                        create index index_assetdetail_fid on tbl_temp_assetsdetailsbal(assetdetail_fid);\r\n \r\n                        DROP TABLE IF  EXISTS tbl_temp_assetsdetails1; \r\n                        create temporary table tbl_temp_assetsdetails1 as \r\n                        SELECT assetdetail_fid as assetdetail_pid  FROM tbl_assetsale\r\n                        INNER JOIN tbl_assetsaledetails ON assetsale_pid = assetsale_fid\r\n                        WHERE assetsaledate < '" + subDtFrom.ToString("yyyy-MM-dd") + @"' 
                                
	                    UNION
                                
                        SELECT assetdetail_fid as assetdetail_pid FROM tbl_assetdiscard
                        INNER JOIN tbl_assetdiscarddetails ON assetdiscard_pid = assetdiscard_fid
                        WHERE assetdiscarddate < '" + subDtFrom.ToString("yyyy-MM-dd") + "'";

                // Continues the same CREATE ... UNION, because the previous string ends without a
                // semicolon. It adds every detail whose parentidnew has a locked balance row, so a
                // locked head also excludes its children, and a locked standalone asset excludes
                // itself. The index on assetdetail_pid speeds up the NOT IN test in the main
                // query.
                strSql = strSql + @" UNION 
                            
                       SELECT  assetdetail_pid FROM tbl_temp_assetsdetailNew t1
                        JOIN tbl_temp_assetsdetailsbal t2 ON t1.parentidnew = t2.assetdetail_fid
                        WHERE
                        IFNULL(locked, 0) = 1
                        AND book_fid = '" + BookId + "'\r\n                        AND period_fid = " + PeriodId + "\r\n                        AND subperiod_fid = " + SubPeriodId + " ; create index index_assetdetail_pid on tbl_temp_assetsdetails1(assetdetail_pid);\r\n";
                // Main asset query, which is the first SELECT of the batch. Each row is an asset
                // detail valid for the period and subperiod, with category values from
                // tbl_assetcategorydetails substituted wherever defaultdeprate, default180,
                // defaultshift or defaultwriteoff is set. Dependent and other details with
                // useparentdate take the parent's usedate and purchasedate. impstatus1 is 1 for a
                // stop-depreciation impairment before SubDtFrom, and impstatus2 is 1 for a
                // non-stopping impairment inside the subperiod. WIP assets, assets not yet in use
                // by subperiodto, and ids in tbl_temp_assetsdetails1 are left out. The final ORDER
                // BY puts rows with no parent before rows that have one.
                strSql = strSql + @"
                        SELECT 
                        0 AS rcd_fid,
                        leasedate,
                        estimatedlifeexpirydate,
                        parentid,
                        ownershiptype_fid,
                        inwardtype_fid,
                        isnotprorata,
                        residualtype,
                        residualvalue,
                        overrideleasemethod,
                        defaultdeprate,
                        (SELECT 
                                COUNT(assetdetail_pid)
                            FROM
                                tbl_assetdetails AS ad
                            WHERE
                                ad.parentid = tbl_assetdetails.assetdetail_pid
                                    AND purchasedate < tbl_subperiods.subperiodto) AS children,
                        quantitywisedepr,
                        assettype_fid,
                        quantity,
                        periodfrom,
                        opening,
                        IF(opening = 1
                                AND subperiodfrom = periodfrom,
                            1,
                            0) AS subperiodopening,
                        periodto,
                        assetdetail_pid,
                        asset_fid,
                        assetdetaildescription,
                        assetcode,
                        barcode,
                        cost,
                        accdep,
                        addldeprate,
                        IF((assettype_fid = 'dependent'
                                OR assettype_fid = 'other')
                                AND useparentdate = 1,
                            (SELECT 
                                    usedate
                                FROM
                                    tbl_assetdetails AS ad
                                        JOIN
                                    tbl_assetcost AS ac ON ad.assetdetail_pid = ac.assetdetail_fid
                                WHERE
                                    book_fid = '" + BookId + @"'
                                        AND ad.assetdetail_pid = tbl_assetdetails.parentid
                                LIMIT 1),
                            usedate) AS usedate,
                        IF((assettype_fid = 'dependent'
                                OR assettype_fid = 'other')
                                AND useparentdate = 1,
                            (SELECT 
                                    purchasedate
                                FROM
                                    tbl_assetdetails AS ad
                                WHERE
                                    ad.assetdetail_pid = tbl_assetdetails.parentid),
                            purchasedate) AS purchasedate,
                        Location_fid,
                        Costcenter_fid,
                        Custodian_fid,
                        Department_fid,
                        Assetuser_fid,
                        AssetCategory_Fid,
                        (SELECT 
                                residualvalue
                            FROM
                                tbl_assetcategorydetails
                            WHERE
                                period_fid = tbl_assetrates.period_fid
                                    AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                    AND book_fid = tbl_assetrates.book_fid
                            LIMIT 1) AS cat_residualvalue,
                        (SELECT 
                                residualtype
                            FROM
                                tbl_assetcategorydetails
                            WHERE
                                period_fid = tbl_assetrates.period_fid
                                    AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                    AND book_fid = tbl_assetrates.book_fid
                            LIMIT 1) AS cat_residualtype,
                        (SELECT 
                                nousageperiod
                            FROM
                                tbl_assetcategorydetails
                            WHERE
                                period_fid = tbl_assetrates.period_fid
                                    AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                    AND book_fid = tbl_assetrates.book_fid
                            LIMIT 1) AS isnotproratacategory,
                        (SELECT 
                                noprorataBlock
                            FROM
                                tbl_assetcategorydetails
                            WHERE
                                period_fid = tbl_assetrates.period_fid
                                    AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                    AND book_fid = tbl_assetrates.book_fid
                            LIMIT 1) AS noprorataBlock,
                        (SELECT 
                                noprorataBlock_Month
                            FROM
                                tbl_assetcategorydetails
                            WHERE
                                period_fid = tbl_assetrates.period_fid
                                    AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                    AND book_fid = tbl_assetrates.book_fid
                            LIMIT 1) AS noprorataBlock_Month,
                        IF(defaultdeprate,
                            (SELECT 
                                    CalculateDeprOnExpiry_Category
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),CalculateDeprOnExpiry) AS CalcOnExpiry,
                        (SELECT 
                                considerresidualwriteoff
                            FROM
                                tbl_assetcategorydetails
                            WHERE
                                period_fid = tbl_assetrates.period_fid
                                    AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                    AND book_fid = tbl_assetrates.book_fid
                            LIMIT 1) AS ConsiderResidualWriteOff,
                        IF(default180,
                            (SELECT 
                                    days180
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            days180) AS days180dep,
                        IF(default180,
                            (SELECT 
                                    lessthan180rate
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            lessthan180rate) AS days180deprate,
                        IF(defaultdeprate,
                            (SELECT 
                                    deprate
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            deprate) AS deprate,
                        IF(defaultdeprate,
                            (SELECT 
                                    depmethod_fid
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            depmethod_fid) AS depmethod_fid,
                        IF(defaultshift,
                            (SELECT 
                                    shiftapplicable
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            shiftapplicable) AS shiftapplicable,
                        IF(defaultshift,
                            (SELECT 
                                    doubledeprate
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            doubleshiftdeprate) AS doubleshiftdeprate,
                        IF(defaultshift,
                            (SELECT 
                                    tripledeprate
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            tripleshiftdeprate) AS tripleshiftdeprate,
                        IF(defaultwriteoff,
                            (SELECT 
                                    writeoffbelowlimit
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            writeoffbelowlimit) AS writeoffbelowlimit,
                        IF(defaultwriteoff,
                            (SELECT 
                                    writeoffwdvpercent
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            writeoffwdvpercent) AS writeoffwdvpercent,
                        IF(defaultwriteoff,
                            (SELECT 
                                    writeoffwdvpercentForSlmOnly
                                FROM
                                    tbl_assetcategorydetails
                                WHERE
                                    period_fid = tbl_assetrates.period_fid
                                        AND tbl_assets.AssetCategory_Fid = tbl_assetcategorydetails.AssetCategory_Fid
                                        AND book_fid = tbl_assetrates.book_fid
                                LIMIT 1),
                            writeoffwdvpercentForSlmOnly) AS writeoffwdvpercentForSlmOnly,
                        (SELECT 
                                assetsalevalue
                            FROM
                                tbl_assetsale,
                                tbl_assetsaledetails
                            WHERE
                                assetsale_pid = assetsale_fid
                                    AND assetdetail_fid = assetdetail_pid
                            LIMIT 1) AS assetsalevalue,
                        (SELECT 
                                assetsaledate
                            FROM
                                tbl_assetsale,
                                tbl_assetsaledetails
                            WHERE
                                assetsale_pid = assetsale_fid
                                    AND assetdetail_fid = assetdetail_pid
                            LIMIT 1) AS assetsaledate,
                        (SELECT 
                                assetdiscarddate
                            FROM
                                tbl_assetdiscard,
                                tbl_assetdiscarddetails
                            WHERE
                                assetdiscard_pid = assetdiscard_fid
                                    AND assetdetail_fid = assetdetail_pid
                            LIMIT 1) AS assetdiscarddate,
                        (SELECT 
                                1
                            FROM
                                tbl_assetimpairment
                                    JOIN
                                tbl_assetimpairmentdetails ON imp_pid = imp_fid
                            WHERE
                                stopdep = 1 AND impdate < '" + subDtFrom.ToString("yyyy-MM-dd") + @"'
                                    AND tbl_assetimpairment.book_fid = '" + BookId + @"'
                                    AND (tbl_assetimpairmentdetails.assetdetail_fid = assetdetail_pid
                                    OR tbl_assetimpairmentdetails.assetdetail_fid = IFNULL(parentid, 0))
                            ORDER BY impdate DESC
                            LIMIT 1) AS impstatus1,
                        (SELECT 
                                1
                            FROM
                                tbl_assetimpairment
                                    JOIN
                                tbl_assetimpairmentdetails ON imp_pid = imp_fid
                            WHERE
                                stopdep = 0
                                    AND (impdate BETWEEN  '" + subDtFrom.ToString("yyyy-MM-dd") + @"' and '" + subDtTo.ToString("yyyy-MM-dd") + @"')
                                    AND tbl_assetimpairment.book_fid = '" + BookId + @"'
                                    AND (tbl_assetimpairmentdetails.assetdetail_fid = assetdetail_pid
                                    OR tbl_assetimpairmentdetails.assetdetail_fid = IFNULL(parentid, 0))
                            ORDER BY impdate DESC
                            LIMIT 1) AS impstatus2,
                        '' AS assetsplitdate,
                        tbl_periods.numberofdays AS totalWorkingDays
                        FROM tbl_assets
                        join tbl_temp_assetsdetailNew as tbl_assetdetails on asset_pid = asset_fid
                        join tbl_assetcost on  assetdetail_pid = tbl_assetcost.assetdetail_fid
                        join tbl_assetrates on assetdetail_pid = tbl_assetrates.assetdetail_fid and tbl_assetrates.book_fid = tbl_assetcost.book_fid
                        join tbl_periods on tbl_assetrates.period_fid = period_pid
                        join tbl_subperiods on tbl_subperiods.period_fid = period_pid
                        where
                        tbl_assetdetails.company_fid = " + Users.CompanyId + @"
                        AND tbl_assetrates.book_fid = '" + BookId + @"'
                        AND tbl_periods.book_fid = '" + BookId + @"'
                        AND period_pid = " + PeriodId + @"
                        AND subperiod_pid =" + SubPeriodId + @"
                        AND assettype_fid <> 'wip'
                        AND usedate IS NOT NULL
                        AND purchasedate <= subperiodto
                        AND usedate <= subperiodto

                        AND assetdetail_pid NOT IN (select assetdetail_pid from tbl_temp_assetsdetails1) 
                        " + assetFilter + @"
                        ORDER BY IF(IFNULL(tbl_assetdetails.parentid, 0) > 0,1,0) ASC ";

                // Second SELECT: write-offs of the company dated within the whole period
                // DtFrom..DtTo, oldest first. Rows of type 'W' are negated, so a 'W' entry of 500
                // comes back as -500 while other types keep their sign.
                strSql += ";SELECT assetwriteoffdate,assetdetail_fid,if(type='W',-assetwriteoffvalue,assetwriteoffvalue) as assetwriteoffvalue,type FROM tbl_assetwriteoff,tbl_assetwriteoffdetails where (assetwriteoffdate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + DtTo.ToString("yyyy-MM-dd") + "')  and assetwriteoff_pid=assetwriteoff_fid and tbl_assetwriteoff.company_fid=" + Users.CompanyId + " order by assetwriteoffdate";

                // Third SELECT: shift usage per asset inside the subperiod, ordered by date,
                // limited to the id list from the "AssetId" key.
                strSql += ";select assetdetail_fid,shiftdate,shiftused from tbl_assetshiftdetails where shiftdate between '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "' and company_fid=" + Users.CompanyId + " and assetdetail_fid in (" + assetId + ") order by shiftdate";

                // Fourth SELECT: the company row, with an extra openingperiod column holding the
                // start of the first period of this book that is flagged as opening.
                strSql += ";select *,(select periodfrom from  tbl_periods where book_fid = '" + BookId + "' and ifnull(opening,0)=1 limit 1) as openingperiod from tbl_company where company_pid=" + Users.CompanyId;
                // Fifth SELECT: progressive cost and depreciation per asset, summed over balance
                // rows of subperiods that start before SubDtFrom. openingbal counts only on the
                // first subperiod of an opening period. For example, opening 1000, a later cost
                // addition of 200 and a write-off of -50 give progcost 1150. progdep adds normal,
                // adjustment, double, triple and additional depreciation.
                strSql += ";select assetdetail_fid,(sum((case when (opening=1  and subperiodfrom=periodfrom) then openingbal else 0 end)+ifnull(costaddition,0)+ifnull(valueadj,0)+ifnull(writeoff,0) )) as progcost,sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0)) as progdep FROM tbl_assetdetailbalances,tbl_periods,tbl_subperiods    where tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=period_pid and tbl_assetdetailbalances.subperiod_fid=subperiod_pid and tbl_subperiods.period_fid=period_pid and subperiodfrom<'" + subDtFrom.ToString("yyyy-MM-dd") + "' group by assetdetail_fid";
                // Indexed temporary table of detail ids and parents purchased on or before DtTo.
                // headCompCost joins it in the next statement, so it must be created before that
                // SELECT. It is dropped again at the end of the batch.
                strSql += "; create temporary table  tbl_tempAssetDet\r\n                            (INDEX my_index_name (assetdetail_pid),INDEX my_index_name1 (parentid))\r\n                            as\r\n                            (select assetdetail_pid,parentid from tbl_assetdetails where purchasedate <= '" + DtTo.ToString("yyyy-MM-dd") + "')";
                // Sixth SELECT: per-detail cost figures built from the private fragment methods
                // below, each used as a correlated subquery against the tbl_assetdetails alias.
                // Only 'head' and 'ind' rows get headcompcost, DependentAssetOpeningBal and
                // DependentAssetCostAdd; other types get 0. assetcost and AssetCostPeriodWise
                // become -1 instead of NULL when no earlier balance row is found. Rows are ordered
                // by id and filtered by the same assetFilter.
                strSql += ";select assetdetail_pid,(case when assettype_fid='head' or assettype_fid='ind' then ( " +
                    headCompCost(BookId, prevPeriodId, prevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo) + ") else 0 end) as headcompcost, ifnull(( " +
                    assetCost(BookId, prevPeriodId, prevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo) + "),-1) as assetcost, ifnull(( " +
                    assetCostPeriodWise(BookId, prevPeriodId, prevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo) +
                    "),-1) as AssetCostPeriodWise, (case when assettype_fid='head' or assettype_fid='ind' then ( " +
                    dependentAssetOpeningBal(BookId, prevPeriodId, prevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo) +
                    ") else 0 end) as DependentAssetOpeningBal, (case when assettype_fid='head' or assettype_fid='ind' then ( " +
                    dependentAssetCostAdd(BookId, prevPeriodId, prevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo) +
                    ") else 0 end) as DependentAssetCostAdd  from tbl_temp_assetsdetailNew as tbl_assetdetails where tbl_assetdetails.company_fid=" +
                    Users.CompanyId + " " + assetFilter +
                    "order by assetdetail_pid ; ";
                // Drops tbl_tempAssetDet. Its CREATE has no DROP IF EXISTS in front of it, so if
                // the same connection runs this batch again, that CREATE would fail while the
                // table still existed.
                strSql = strSql + "DROP TABLE IF  EXISTS tbl_tempAssetDet; ";
            }
            else if (strCallType == "ItBook")
            {
                // "ItBook" batch for block-wise depreciation. It returns asset details with their
                // book cost and sale, discard and split info; the blocks with their period details
                // and head blocks; progressive block depreciation per asset from earlier periods;
                // the company row; and additional half-rate depreciation from the block balances
                // of the latest earlier period.
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string PeriodId = NumericId(h["PeriodId"].ToString());
                strSql = "SELECT assetdetail_pid,assetdetaildescription,assetcode,block_fid,barcode,cost,accdep,usedate,purchasedate,(SELECT assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsalevalue,(SELECT assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsaledate,(SELECT assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid limit 1) as assetdiscarddate,(SELECT assetsplitdate FROM tbl_assetsplit where assetdetail_fid=assetdetail_pid limit 1) as assetsplitdate FROM tbl_assets,tbl_assetdetails,tbl_assetcost where asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and tbl_assetcost.book_fid='" + BookId + "' and tbl_assetdetails.company_fid=" + Users.CompanyId;
                strSql += ";select * from tbl_block,tbl_blockdetails,tbl_headblock where block_fid=block_pid and tbl_blockdetails.period_fid=" + PeriodId + " and headblock_fid=headblock_pid";
                strSql += ";SELECT assetdetail_fid,sum(ifnull(depreciation,0)+ifnull(addldep,0)) as progdep from tbl_blockcalc join tbl_periods on period_pid=period_fid  where tbl_blockcalc.company_fid=" + Users.CompanyId + " and periodfrom <(select per.periodfrom from tbl_periods as per where per.period_pid=" + PeriodId + ") group by assetdetail_fid";
                strSql += ";select * from tbl_company where company_pid=" + Users.CompanyId;
                // The block balance lookup selects the period with the literal book id 'book1'
                // rather than BookId, taking the latest period that starts before the requested
                // one.
                strSql += ";select addldepreciationhalfrate,addldepreciationhalfrate_current,block_fid from tbl_assetblockbalances where period_fid=(select period_pid from tbl_periods where book_fid='book1' and periodfrom <(select per.periodfrom from tbl_periods as per where per.period_pid=" + PeriodId + ") order by periodto desc limit 1)";
            }
            else if (strCallType == "Balance")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string PeriodId = NumericId(h["PeriodId"].ToString());
                strSql = "";
                // Reads the "book" key, which is distinct from "BookId". For "IT", block balances
                // of the period are returned with aliases such as actopwdv, cost180, _cost180,
                // sale180, _sale180, depHalf, depFull and closingBal, the same column names
                // InsertData's "ItBook" branch reads from its DT table. Any other value of "book"
                // leaves strSql empty.
                if (h["book"].ToString() == "IT")
                {
                    strSql = "SELECT block_pid,assetblockbalance_pid,headblockname,blockname,blockopeningbal as actopwdv ,blockcostaddition180more as cost180,blockcostaddition180less as _cost180, blocksaleoutof180more as sale180,  blocksaleoutof180less as _sale180,depreciationhalfrate as depHalf,depreciationfullrate as depFull,addldepreciationfullrate as adddepFull,addldepreciationhalfrate as adddephalf, blockclosingbal as closingBal FROM tbl_assetblockbalances ,tbl_block,tbl_headblock  where block_fid=block_pid and headblock_fid=headblock_pid and period_fid=" + PeriodId;
                }
                else if (h["book"].ToString() == "NonIT")
                {

                    string DepFilter = "";
                    // An optional session restriction to specific asset ids. It is appended only
                    // in the two branches below where PeriodId is non-empty; the period-'0'
                    // queries ignore it.
                    if (C.Str(HttpContext.Current.Session["DepFilter"]) != "0" && C.Str(HttpContext.Current.Session["DepFilter"]) != "")
                    {
                        DepFilter = " and tbl_assetdetailbalancesview.assetdetail_fid in (" + IdList(C.Str(HttpContext.Current.Session["DepFilter"])) + ")";
                    }
                    // With showchildAsset set, raw per-detail rows are returned with no grouping.
                    // The sort key is the parent id, or the row's own id for rows without a
                    // parent, then the id. So head 10 with children 15 and 12, followed by head
                    // 11, comes out as 10, 12, 15, 11.
                    if (C.Bool(h["showchildAsset"]))
                    {
                        if (PeriodId != "")
                        {
                            strSql = "SELECT tbl_assetdetailbalances.*,tbl_assetdetailbalances.costaddition as costadd,ifnull(parentid,0) as parentid,assetdetail_pid,assetcode,assetdetaildescription  FROM tbl_assetdetailbalances join tbl_assetdetails on assetdetail_fid=assetdetail_pid join tbl_assets on asset_pid=asset_fid where subperiod_fid=" + C.Int(h["SubPeriodId"]) + " and period_fid=" + PeriodId + DepFilter + " and tbl_assetdetailbalances.company_fid=" + Users.CompanyId + " and tbl_assets.location_fid in (" + Users.Locations + ") ";
                        }
                        else
                        {
                            // An empty PeriodId selects rows stored under period_fid '0' for the
                            // subperiod.
                            strSql = "SELECT tbl_assetdetailbalances.*,tbl_assetdetailbalances.costaddition as costadd,ifnull(parentid,0) as parentid,assetdetail_pid,assetcode,assetdetaildescription  FROM tbl_assetdetailbalances join tbl_assetdetails on assetdetail_fid=assetdetail_pid join tbl_assets on asset_pid=asset_fid where subperiod_fid=" + C.Int(h["SubPeriodId"]) + " and period_fid='0'  and tbl_assetdetailbalances.company_fid=" + Users.CompanyId + " and tbl_assets.location_fid in (" + Users.Locations + ") ";
                        }
                        strSql += " order by if(ifnull(parentid,0)=0,assetdetail_pid,parentid), assetdetail_pid";
                    }
                    else
                    {
                        if (PeriodId != "")
                        {
                            // Without child rows, amounts come from tbl_assetdetailbalancesview,
                            // where dependent assets are already rolled into their parent by
                            // FillAssetdetailsBalancesView. They are summed per period and asset
                            // detail. The left join picks the detail's subcategory only when that
                            // category has a parent, and company and ledger codes are added.
                            strSql = @"SELECT sum(progdep) as progdep,
                            Sum(depadj)as depadj,
                            sum(depreciation) as  depreciation,
                            sum(salevalue) as salevalue,
                            sum(closingbal) as closingbal,
                            sum(valueadj) as valueadj,
                            Sum(costaddition) as costaddition,
                            Sum(depaddl) as depaddl,
                            sum(deptriple) as deptriple,
                            sum(progcost) as  progcost,
                            sum(openingbal) as openingbal,
                            sum(discardvalue) as discardvalue,
                            sum(writeoff) as writeoff,
                            assetdetail_fid,
                            currassetcategory_fid,
                            depdouble,
                            book_fid,
                            currassetuser_fid,
                            useenddate,
                            daysinuse,
                            monthsinuse,
                            period_fid,
                            locked,
                            currdepmethod_fid,
                            currdepartment_fid,
                            currlocation_fid,
                            usestartdate,
                            tbl_assetdetailbalancesview.company_fid,
                            subperiod_fid,
                            currcostcenter_fid,
                            currdeprate,
                            currcustodian_fid,
                            assetdetailbalance_pid,tbl_assetdetailbalancesview.costaddition as costadd,ifnull(parentid,0) as parentid,assetdetail_pid,assetcode,assetdetaildescription
                            ,companycode,assetcategory_pid as subcategoryID,creditcode,debitcode  
                            FROM tbl_assetdetailbalancesview 
                            join tbl_assetdetails on assetdetail_fid=assetdetail_pid
                            left join  tbl_assetcategory  on  assetcategory_pid= tbl_assetdetails.subcategory_fid  and ifnull(assetcategory_ParentId,0)<>0
                            join tbl_company on company_pid = tbl_assetdetailbalancesview.company_fid
                            join tbl_assets on asset_pid=asset_fid 
                            where subperiod_fid=" + C.Int(h["SubPeriodId"]) + " and period_fid=" + PeriodId + DepFilter + @" and tbl_assetdetailbalancesview.company_fid=" + Users.CompanyId + " and tbl_assets.location_fid in (" + Users.Locations + ") group by period_fid,assetdetail_fid ";
                        }
                        else
                        {
                            strSql = "SELECT sum(progdep) as progdep,\r\n                            Sum(depadj)as depadj,\r\n                            sum(depreciation) as  depreciation,\r\n                            sum(salevalue) as salevalue,\r\n                            sum(closingbal) as closingbal,\r\n                            sum(valueadj) as valueadj,\r\n                            Sum(costaddition) as costaddition,\r\n                            Sum(depaddl) as depaddl,\r\n                            sum(deptriple) as deptriple,\r\n                            sum(progcost) as  progcost,\r\n                            sum(openingbal) as openingbal,\r\n                            sum(discardvalue) as discardvalue,\r\n                            sum(writeoff) as writeoff,\r\n                            assetdetail_fid,\r\n                            currassetcategory_fid,\r\n                            depdouble,\r\n                            book_fid,\r\n                            currassetuser_fid,\r\n                            useenddate,\r\n                            daysinuse,\r\n                            monthsinuse,\r\n                            period_fid,\r\n                            locked,\r\n                            currdepmethod_fid,\r\n                            currdepartment_fid,\r\n                            currlocation_fid,\r\n                            usestartdate,\r\n                            tbl_assetdetailbalancesview.company_fid,\r\n                            subperiod_fid,\r\n                            currcostcenter_fid,\r\n                            currdeprate,\r\n                            currcustodian_fid,\r\n                            assetdetailbalance_pid,tbl_assetdetailbalancesview.costaddition as costadd,ifnull(parentid,0) as parentid,assetdetail_pid,assetcode,assetdetaildescription  FROM tbl_assetdetailbalancesview join tbl_assetdetails on assetdetail_fid=assetdetail_pid join tbl_assets on asset_pid=asset_fid where subperiod_fid=" + C.Int(h["SubPeriodId"]) + " and period_fid='0'  and tbl_assetdetailbalancesview.company_fid=" + Users.CompanyId + " and tbl_assets.location_fid in (" + Users.Locations + ") group by period_fid,assetdetail_fid";
                        }
                        // The grouped result is ordered by asset code, while the child-asset
                        // result above is ordered by the parent grouping.
                        strSql += " order by assetcode ";
                    }
                }

            }
            else if (C.Str(h["Type"]) == "GetValidation")
            {
                string bookId = MySqlHelper.EscapeString(C.Str(h["bookid"]));


                strSql = "select assetcategoryname,periodfrom,periodto,period_pid,book_name  from tbl_assetcategory\r\n                            cross join tbl_periods\r\n                            join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid\r\n                            where assetcategory_pid not in  (select assetcategory_fid from tbl_assetcategorydetails\r\n                            join tbl_assetcategory on assetcategory_pid = assetcategory_fid\r\n                            join tbl_periods on period_pid = period_fid\r\n                            where period_fid=" + C.Int(h["Periodid"]) + " and tbl_assetcategorydetails.book_fid='" + bookId + "' and tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " )\r\n                            and assetcategory_parentid=0 and period_pid=" + C.Int(h["Periodid"]) + " and tbl_bookcompanywise.book_fid='" + bookId + "' and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_assetcategory.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + ";";

                strSql += " select assetcategoryname,book_name,periodfrom,periodto,deprate from tbl_assetcategorydetails\r\n                            join tbl_assetcategory on assetcategory_pid = assetcategory_fid\r\n                            join tbl_periods on period_pid = period_fid\r\n                            join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid\r\n                            where period_fid=" + C.Int(h["Periodid"]) + " and tbl_assetcategorydetails.book_fid='" + bookId + "' and ifnull(deprate,0)=0 and tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + ";";

                strSql += " select assetcategoryname,book_name,periodfrom,periodto,CalculateDeprOnExpiry_Category from tbl_assetcategorydetails\r\n                            join tbl_assetcategory on assetcategory_pid = assetcategory_fid\r\n                            join tbl_periods on period_pid = period_fid\r\n                            join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid\r\n                            where period_fid=" + C.Int(h["Periodid"]) + " and tbl_assetcategorydetails.book_fid='" + bookId + "' and ifnull(CalculateDeprOnExpiry_Category,0)=0 and tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + ";";


                strSql += " select assetcode,assetdetaildescription,estimatedlifeexpirydate from tbl_assetdetails where  ifnull(estimatedlifeexpirydate,'')=''\r\n                            and company_fid=" + Users.CompanyId + " limit 100 ;";

                strSql += "   SELECT  assetcode,assetdetaildescription,defaultdeprate FROM tbl_assetrates\r\n                                join tbl_assetdetails on assetdetail_pid = assetdetail_fid\r\n                                where ifnull(defaultdeprate,0)=0 and  period_fid=" + C.Int(h["Periodid"]) + " and book_fid='" + bookId + "' and tbl_assetrates.company_fid=" + Users.CompanyId + " limit 100 ;";
            }

            // Executes whatever batch was built. The error text goes into dtr.Err.
            return dtr.ExecuteDataSet(strSql, out dtr.Err);

        }

        /// <summary>
        /// Returns a scalar subquery: the head's own cost in this book plus the cost in this book
        /// of every detail whose parentid is the head, taken through tbl_tempAssetDet so only
        /// details purchased by DtTo count. Each part falls back to 0 when empty. It only works
        /// inside a query that exposes tbl_assetdetails, and only after tbl_tempAssetDet exists.
        /// </summary>
        private string headCompCost(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo)
        {
            string strSql = "";
            strSql = "((select ifnull(sum(cost),0)  from tbl_assetcost as ac where ac.assetdetail_fid=tbl_assetdetails.assetdetail_pid and ac.book_fid='" + BookId + "') +" +
                "     (select IFNULL(SUM(case when ac.book_fid = '" + BookId + "' then cost else 0 end ), 0) from tbl_assetcost as ac  INNER JOIN tbl_tempAssetDet AS ad ON ac.assetdetail_fid = ad.assetdetail_pid WHERE ad.parentid = tbl_assetdetails.assetdetail_pid))";

            return strSql;
        }

        /// <summary>
        /// Returns a subquery giving the closing balance of the outer detail in the previous
        /// subperiod of this book. It only matches when the detail's usedate is before SubDtFrom,
        /// and the caller wraps it in ifnull(...,-1). The "AssetCost" case of SelectObject runs the
        /// same query for one id.
        /// </summary>
        private string assetCost(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo)
        {
            string strSql = "";
            strSql = "select closingbal from tbl_assetdetailbalances join tbl_Assetcost on  tbl_assetdetailbalances.assetdetail_fid=tbl_Assetcost.assetdetail_fid and tbl_assetdetailbalances.book_fid=tbl_Assetcost.book_fid where tbl_assetdetailbalances.assetdetail_fid=assetdetail_pid and usedate < '" + subDtFrom.ToString("yyyy-MM-dd") + "' and  tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.subperiod_fid=" + prevSubPeriodId;


            return strSql;
        }

        /// <summary>
        /// Returns a subquery giving the outer detail's closing balance in the previous period, for
        /// the subperiod that ends exactly one day before DtFrom. That subperiod is the last one of
        /// the previous period when the periods are contiguous. The subtraction of a one-day
        /// TimeSpan produces that date.
        /// </summary>
        private string assetCostPeriodWise(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo)
        {
            string strSql = "";
            strSql = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=assetdetail_pid and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";


            return strSql;
        }


        /// <summary>
        /// Returns a subquery that sums closingbal over balance rows joined to their detail rows
        /// where parentid equals assetdetail_pid, for this book. With Users.SubPeriodWiseDepr it
        /// reads the previous subperiod; otherwise it reads the previous period's subperiod ending
        /// the day before DtFrom.
        /// </summary>
        private string dependentAssetOpeningBal(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo)
        {
            string strSql = "";
            if (Users.SubPeriodWiseDepr)
            {
                strSql = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
            }
            else
            {
                strSql = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
            }
            return strSql;
        }

        /// <summary>
        /// Returns a subquery that sums cost plus accdep over detail and cost rows where parentid
        /// equals assetdetail_pid, for this book. The purchase date must fall in the subperiod when
        /// Users.SubPeriodWiseDepr is set, and between the period start DtFrom and SubDtTo
        /// otherwise.
        /// </summary>
        private string dependentAssetCostAdd(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo)
        {
            string strSql = "";
            if (Users.SubPeriodWiseDepr)
            {
                strSql = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and (purchasedate between '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
            }
            else
            {
                strSql = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and (purchasedate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
            }
            return strSql;
        }


        /// <summary>
        /// Builds one scalar query for the "Type" and returns the value from GetExecuteScalar. The
        /// first test is a separate if, so "PeriodRange" sets strSql and then falls through the
        /// else-if chain, which matches nothing and leaves strSql unchanged. When no type matches,
        /// an empty statement is run.
        /// </summary>
        public override object SelectObject(object o)
        {
            Hashtable h = (Hashtable)o;
            string strCallType = h["Type"].ToString();
            string strSql = "";
            if (strCallType == "PeriodRange")
            {
                string PeriodId = NumericId(h["PeriodId"].ToString());

                // Returns the period's start and end joined by '|' in one string, so both dates
                // come back from a single scalar call.
                strSql = "select concat(periodFrom,'|',periodTo) from tbl_periods where period_pid=" + PeriodId;
            }
            if (strCallType == "SubPeriodRange")
            {
                string SubPeriodId = NumericId(h["SubPeriodId"].ToString());
                strSql = "select concat(subperiodFrom,'|',subperiodTo) from tbl_subperiods where subperiod_pid=" + SubPeriodId;
            }
            else if (strCallType == "OldPeriodId")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];

                // Lists the book's periods that end before DtFrom, newest first. The first row,
                // the one a scalar read yields, is the period just before the current one. DtTo is
                // read but not used in the query.
                strSql = "select period_pid from tbl_periods where periodTo <'" + DtFrom.ToString("yyyy-MM-dd") + "' and book_fid='" + BookId + "' and company_fid=" + Users.CompanyId + " order by periodto desc";

            }
            else if (strCallType == "OldSubPeriodId")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                DateTime DtFrom = (DateTime)h["SubDtFrom"];
                DateTime DtTo = (DateTime)h["SubDtTo"];

                // Same idea for subperiods: the book's subperiods ending before SubDtFrom, newest
                // first, so the first value is the immediately preceding subperiod.
                strSql = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid   where book_fid='" + BookId + "' and subperiodTo <'" + DtFrom.ToString("yyyy-MM-dd") + "'  and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodto desc";
            }
            else if (strCallType == "PeriodId")
            {
                string BookId = MySqlHelper.EscapeString(C.Str(h["BookId"]));
                string dtDep = MSDataTier.yy_mm_dd(C.Str(h["DepDate"]));
                // Finds the period of the book whose range contains the depreciation date.
                // MSDataTier.yy_mm_dd formats the date text from the "DepDate" key.
                strSql = "select period_pid from tbl_periods where periodfrom <='" + dtDep + "' and periodto >='" + dtDep + "'  and book_fid='" + BookId + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (strCallType == "AssetCost")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string AssetId = NumericId(h["assetdetail_pid"].ToString());
                string prevSubPeriodId = NumericId(h["PrevSubPeriodId"].ToString());
                DateTime subDtFrom = (DateTime)h["SubDtFrom"];

                // Single-asset form of the assetCost fragment. The asset id is a literal here, and
                // there is no -1 fallback, so a missing balance row comes back as whatever the
                // scalar call returns for no rows.
                strSql = "select closingbal from tbl_assetdetailbalances join tbl_Assetcost on  tbl_assetdetailbalances.assetdetail_fid=tbl_Assetcost.assetdetail_fid and tbl_assetdetailbalances.book_fid=tbl_Assetcost.book_fid where tbl_assetdetailbalances.assetdetail_fid=" + AssetId + " and usedate < '" + subDtFrom.ToString("yyyy-MM-dd") + "' and  tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.subperiod_fid=" + prevSubPeriodId;
            }

            else if (strCallType == "AssetCostPeriodWise")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string AssetId = NumericId(h["assetdetail_pid"].ToString());
                string prevPeriodId = NumericId(h["PrevPeriodId"].ToString());
                DateTime DtFrom = (DateTime)h["DtFrom"];

                // Single-asset form of assetCostPeriodWise: the closing balance in the previous
                // period's subperiod that ends the day before DtFrom.
                strSql = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=" + AssetId + " and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
            }

            else if (strCallType == "DependentAssetOpeningBal")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string assetDetId = h["assetdetail_pid"].ToString();
                string prevSubPeriodId = NumericId(h["PrevSubPeriodId"].ToString());
                string prevPeriodId = NumericId(h["PrevPeriodId"].ToString());
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];
                // Here parentid is the literal id from the "parentid" key, so the sum covers the
                // closing balances of that parent's dependent details. Users.SubPeriodWiseDepr
                // chooses between the previous subperiod and the end of the previous period, as in
                // dependentAssetOpeningBal.
                if (Users.SubPeriodWiseDepr)
                {
                    strSql = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
                }
                else
                {
                    strSql = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }

            }
            else if (strCallType == "DependentAssetCostAdd")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string assetDetId = h["assetdetail_pid"].ToString();
                string prevSubPeriodId = h["PrevSubPeriodId"].ToString();
                string prevPeriodId = h["PrevPeriodId"].ToString();
                DateTime subDtFrom = (DateTime)h["SubDtFrom"];
                DateTime subDtTo = (DateTime)h["SubDtTo"];
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];
                // Sums cost plus accdep of the given parent's dependents bought in the subperiod
                // (subperiod-wise mode) or from the period start through SubDtTo.
                if (Users.SubPeriodWiseDepr)
                {
                    strSql = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and (purchasedate between '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
                }
                else
                {
                    strSql = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" + C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and (purchasedate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
                }
            }
            else if (strCallType == "BlockCost")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string BlockId = NumericId(h["BlockId"].ToString());
                string prevPeriodId = NumericId(h["PrevPeriodId"].ToString());


                // Closing balance of one block in the previous period, which serves as that
                // block's opening figure for the next block calculation.
                strSql = "select blockclosingbal from tbl_assetblockbalances where block_fId=" + BlockId + "" +
                    " and book_fid='" + BookId + "' and period_fid=" + prevPeriodId;
            }
            else if (strCallType == "AssetOpeningWDV")
            {

                // Closing written-down value of one asset in the block calculation table for a
                // period.
                strSql = "select closingbal from tbl_blockcalc where assetdetail_fId=" + C.Int(h["AssetDetailId"]) + " and period_fid=" + C.Int(h["PeriodID"]);
            }
            else if (strCallType == "ValidPeriods")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                // Returns a string ",last,next,". For books other than "book1" (compared
                // case-insensitively), last is the latest subperiod that already has balance rows,
                // and next is the first subperiod starting after the latest posted subperiodto.
                // With nothing posted, the '1000-01-01' fallback makes next the book's first
                // subperiod, so the result is ",,<first id>,". For example, posted through
                // subperiod 7 with 8 following gives ",7,8,".
                if (BookId.ToLower() != "book1")
                {
                    strSql = "select Concat(',', ifnull((select subperiod_pid from tbl_Assetdetailbalances join tbl_subperiods on subperiod_fid=subperiod_pid and book_fid='" + BookId + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " group by subperiod_pid order by subperiodto desc limit 1),''),',',ifnull((select subperiod_pid from tbl_subperiods join tbl_periods on period_fid=period_pid where subperiodfrom > (select ifnull(max(subperiodto),'1000-01-01') from  tbl_Assetdetailbalances join tbl_subperiods on subperiod_fid=subperiod_pid and book_fid='" + BookId + "' and tbl_subperiods.company_fid=" + Users.CompanyId + ") and book_fid='" + BookId + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodfrom asc limit 1),''),',')";
                }
                else
                {
                    // The "book1" form works on periods and tbl_assetblockbalances instead of
                    // subperiods and detail balances. It produces the same ",last,next," shape.
                    strSql = "select Concat(',', ifnull((select period_fid from tbl_assetblockbalances join tbl_periods on period_fid=period_pid and tbl_assetblockbalances.book_fid='" + BookId + "' and tbl_periods.company_fid=" + Users.CompanyId + " group by period_pid order by periodto desc limit 1),''),',',ifnull((select period_pid from tbl_periods where periodfrom > (select ifnull(max(periodto),'1000-01-01') from  tbl_assetblockbalances join tbl_periods on period_fid=period_pid and tbl_assetblockbalances.book_fid='" + BookId + "' and tbl_periods.company_fid=" + Users.CompanyId + ") and book_fid='" + BookId + "' and company_fid=" + Users.CompanyId + " order by periodfrom asc limit 1),''),',')";

                }

            }
            else if (strCallType == "ITLockStatus")
            {
                // Lock flag of a period, with a missing flag read as 0.
                strSql = "select ifnull(periodlocked,0) from tbl_periods where period_pid=" + C.Int(h["PeriodID"]);
            }
            else if (strCallType == "RecoverDepr")
            {
                // Total depreciation of one asset in the period across all subperiods except the
                // given one: normal, adjustment, double, triple and additional.
                strSql = "select sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0))  from tbl_assetdetailbalances where assetdetail_fId=" + C.Int(h["AssetDetailId"]) + " and period_fid=" + C.Int(h["PeriodID"]) + " and subperiod_fid <>" + C.Int(h["SubPeriodId"]);
            }
            return dtr.GetExecuteScalar(strSql, out dtr.Err);

        }


        /// <summary>
        /// Writes data for the "Type" and shows a success or error message based on the resulting
        /// count. "SubPeriod"/"SubPeriodInsert" add a subperiod and return its new id. "Others"
        /// posts subperiod balances from the DataTable in "DT". "ItBook" posts block balances from
        /// "DT" and per-asset block rows from "DtDetails". Refusals show a message and return 0
        /// before the final message step.
        /// </summary>
        public override int InsertData(object o)
        {
            string strSql = "";
            StringBuilder sbSql = new StringBuilder();
            Hashtable h = (Hashtable)o;
            int intValue = 0;
            string objValue = "";


            string strCallType = h["Type"].ToString();
            

            if (strCallType == "SubPeriod" || strCallType == "SubPeriodInsert")
            {
                strSql = "insert into tbl_subperiods(subperiodfrom, subperiodto, period_fid, company_fid) values('" + DataTier.yymmdd(C.Str(h["PeriodFrom"])) + "','" + DataTier.yymmdd(C.Str(h["PeriodTo"])) + "'," + C.Int(h["PeriodId"]) + "," + Users.CompanyId + ")";
                // Appending "select @@identity" to the insert makes the scalar call return the id
                // generated by that insert. C.Int converts it to the return value.
                strSql += ";select @@identity";
                objValue = dtr.GetExecuteScalar(strSql, "",out dtr.Err);
                intValue = C.Int(objValue);
            }

            else if (strCallType == "ItBook" || strCallType == "Others")
            {
                string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
                string PeriodId = NumericId(h["PeriodId"].ToString());
                

                //Check if dep can be Posted in the given subperiod
                DataTable dtAssets = (DataTable)h["DT"];

                // For "Others", posting is refused unless RecalcDep is set and no balance rows of
                // this book exist in any subperiod starting after SubDtTo. This keeps posting to
                // the latest subperiod, unless a single asset is being recalculated.
                if (strCallType == "Others")
                {
                    string SubPeriodId = NumericId(h["SubPeriodId"].ToString());
                    if (!C.Bool(h["RecalcDep"]))
                    {
                        DateTime DtFrom = (DateTime)h["SubDtFrom"];
                        DateTime DtTo = (DateTime)h["SubDtTo"];
                        strSql = "select assetdetailbalance_pid from tbl_assetdetailbalances inner join tbl_subperiods  on subperiod_pid=subperiod_fid inner join tbl_periods on period_pid=tbl_subperiods.period_fid  and subperiodfrom >'" + DtTo.ToString("yyyy-MM-dd") + "' and tbl_periods.book_fid='" + BookId + "' and tbl_subperiods.company_fid=" + Users.CompanyId;
                        if (dtr.checkloginexist(strSql, out dtr.Err))
                        {
                            DisplayMessage.ShowMessage(2, "Depreciation cannot be posted for this period", dtr.Err);
                            return 0;
                        }
                    }
                    // The id lists start with "0," so that an "in (...)" list built from them is
                    // never empty. sbEditAssetsArray holds the ids of the current batch only, and
                    // sbEditAssetsArrayView keeps every id for the view rebuild.
                    StringBuilder sbAssetsArray = new StringBuilder();
                    sbAssetsArray.Append("0,");

                    StringBuilder sbEditAssetsArray = new StringBuilder();
                    sbEditAssetsArray.Append("0,");
                    StringBuilder sbEditAssetsArrayView = new StringBuilder();
                    sbEditAssetsArrayView.Append("0,");

                    string strValues = "";
                    // Keys on both tables are disabled before the bulk inserts and enabled again
                    // after the loop and the view rebuild. These statements go out with the first
                    // batch because sbSql already holds them.
                    sbSql.Append("ALTER TABLE tbl_assetdetailbalances DISABLE KEYS;");
                    sbSql.Append("ALTER TABLE tbl_assetdetailbalancesview DISABLE KEYS;");

                    strValues = "";
                    DateTime assetsalevalue = DateTime.MinValue;
                    double assetsalevalues = 0;
                    for (int intRow = 0; intRow < dtAssets.Rows.Count; intRow++)
                    {
                        DataRow drAsset = dtAssets.Rows[intRow];

                        sbAssetsArray.Append(C.Int(drAsset["assetdetail_pid"]) + ",");
                        sbEditAssetsArray.Append(C.Int(drAsset["assetdetail_pid"]) + ",");
                        sbEditAssetsArrayView.Append(C.Int(drAsset["assetdetail_pid"]) + ",");

                        assetsalevalue = C.Date(drAsset["assetsaledate"]);
                        assetsalevalues = 0;
                        // The sale value is posted only when the asset's sale date falls inside
                        // the subperiod. A sale in another subperiod posts 0, and an empty date
                        // converted by C.Date does not pass the range test unless it falls in the
                        // subperiod.
                        if (assetsalevalue >= C.Date(h["SubDtFrom"]) && assetsalevalue <= C.Date(h["SubDtTo"]))
                        {
                            assetsalevalues = C.Dbl(drAsset["assetsalevalue"]);
                        }
                        // One INSERT per row, with column values taken from the row by name.
                        // Amounts pass through C.Dbl, ids through C.Int, and text through
                        // EscapeString. The subperiod id comes from the Hashtable, not from the
                        // row.
                        strValues = "insert into tbl_assetdetailbalances (assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal, company_fid, valueadj, depadj, depdouble, deptriple, depaddl,daysinuse,progcost,progdep,currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid,currDepRate,useStartDate,useEndDate,monthsinuse,reasonforzero,subperiod_fid) values(" +
                            C.Int(drAsset["assetdetail_pid"]).ToString() + "," + PeriodId + ",'" + BookId + "'," + C.Dbl(drAsset["openingbal"]).ToString() + "," + C.Dbl(drAsset["costadd"]).ToString() + "," + assetsalevalues + "," + C.Dbl(drAsset["discardvalue"]).ToString() + "," + C.Dbl(drAsset["writeoff"]).ToString() + "," + C.Dbl(drAsset["depreciation"]).ToString() + "," + C.Dbl(drAsset["closingbal"]).ToString() + "," + Users.CompanyId + "," + C.Dbl(drAsset["valueadj"]).ToString() + "," + C.Dbl(drAsset["depadj"]).ToString() + "," + C.Dbl(drAsset["depdouble"]).ToString() + "," + C.Dbl(drAsset["deptriple"]).ToString() + "," + C.Dbl(drAsset["depaddl"]).ToString() + "," + C.Int(drAsset["daysinuse"]).ToString() + "," + C.Dbl(drAsset["progcost"]).ToString() + "," + C.Dbl(drAsset["progdep"]).ToString() + "," +
                            C.Int(drAsset["Location_fid"]).ToString() + "," + C.Int(drAsset["Costcenter_fid"]).ToString() + "," + C.Int(drAsset["Custodian_fid"]).ToString() + "," + C.Int(drAsset["Department_fid"]).ToString() + "," + C.Int(drAsset["Assetuser_fid"]).ToString() + "," + C.Int(drAsset["AssetCategory_Fid"]).ToString() + ",'" + MySqlHelper.EscapeString(C.Str(drAsset["depmethod_fid"])) + "'," +
                            C.Dbl(drAsset["deprate"]).ToString() + ",'" + C.Date(drAsset["useStartDate"]).ToString("yyyy-MM-dd") + "','" + C.Date(drAsset["useEndDate"]).ToString("yyyy-MM-dd") + "'," + C.Int(drAsset["monthsinuse"]) + ",'" + MySqlHelper.EscapeString(C.Str(drAsset["reasonforzero"])) + "'," + C.Int(SubPeriodId) + ");";
                        // A double that is NaN prints as "NaN", which is not a valid value in the
                        // SQL. This replacement turns it into 0 when it sits between two commas.
                        strValues = strValues.Replace(",NaN,", ",0,");
                        sbSql.Append(strValues);
                        // Flushes when intRow is a multiple of 500, which includes row 0. So the
                        // first call carries the key-disable statements plus one row, and later
                        // calls carry 500 rows each. With 1203 rows, flushes happen at rows 0, 500
                        // and 1000, and rows 1001–1202 go out in the final flush.
                        if (intRow % 500 == 0 && sbSql.Length > 0)
                        {
                            strSql = "";
                            strSql = sbSql.ToString();

                            // Each batch first deletes this book's existing rows for the same
                            // period, subperiod and asset ids, so reposting replaces earlier
                            // figures instead of adding duplicates. Trim(';') removes the trailing
                            // semicolon from the joined statements.
                            string sqlBackUp = "delete from tbl_assetdetailbalances where period_fid='" + PeriodId + "' and subperiod_fid=" + SubPeriodId + " and book_fid='" + BookId + "' and assetdetail_fid in (" + sbEditAssetsArray.ToString().Trim(',', ' ') + ");";
                            strSql = sqlBackUp + strSql.Trim(';');
                            intValue = dtr.UpdateDB(strSql, out dtr.Err);

                            //Reset values
                            sbEditAssetsArray = new StringBuilder();
                            // Starting a fresh list with "0," limits the next batch's delete to
                            // the ids inserted in that batch.
                            sbEditAssetsArray.Append("0,");
                            sbSql.Length = 0;
                        }
                    }
                    // Sends rows left after the last multiple-of-500 flush, with the same
                    // delete-then-insert pattern for their ids.
                    if (sbSql.Length > 0)
                    {
                        strSql = "";
                        strSql = sbSql.ToString();

                        string sqlBackUp = "delete from tbl_assetdetailbalances where period_fid='" + PeriodId + "' and subperiod_fid=" + SubPeriodId + " and book_fid='" + BookId + "' and assetdetail_fid in (" + sbEditAssetsArray.ToString().Trim(',', ' ') + ");";
                        sbEditAssetsArray = new StringBuilder();
                        sbEditAssetsArray.Append("0,");
                        strSql = sqlBackUp.ToString() + strSql.Trim(';');

                        intValue = dtr.UpdateDB(strSql, out dtr.Err);
                        sbSql.Length = 0;
                    }
                    if (dtAssets.Rows.Count > 0)
                    {

                        // Rebuilds the grouped view rows for every posted id at once, using the
                        // accumulated list, after all balance rows are written.
                        strSql = FillAssetdetailsBalancesView(BookId, C.Int(PeriodId), C.Int(SubPeriodId), sbEditAssetsArrayView.ToString().Trim(',', ' '));

                        dtr.UpdateDB(strSql, out dtr.Err);

                        //Reset values
                        sbEditAssetsArrayView = new StringBuilder();
                        sbEditAssetsArrayView.Append("0,");
                    }

                    // Re-enables keys on both tables. intValue is then set to 1, so the success
                    // message for this branch does not depend on the counts returned by the
                    // earlier UpdateDB calls.
                    strSql = "ALTER TABLE tbl_assetdetailbalances ENABLE KEYS";
                    strSql = strSql + ";ALTER TABLE tbl_assetdetailbalancesview ENABLE KEYS";
                    intValue = dtr.UpdateDB(strSql, out dtr.Err);
                    intValue = 1;
                }
                else if (strCallType == "ItBook")
                {
                    // Block posting is refused when this book already has block balances for a
                    // period starting after DtTo.
                    string prevPeriodId = NumericId(h["PrevPeriodId"].ToString());
                    DateTime DtTo = (DateTime)h["DtTo"];
                    
                    strSql = "select assetblockbalance_pid from tbl_periods,tbl_assetblockbalances  where  period_pid=period_fid and periodfrom >'" + DtTo.ToString("yyyy-MM-dd") + "' and tbl_periods.book_fid='" + BookId + "' and tbl_periods.company_fid=" + Users.CompanyId;
                    if (dtr.checkloginexist(strSql, out dtr.Err))
                    {
                        DisplayMessage.ShowMessage(2, "Depreciation cannot be posted for this period",dtr.Err);
                        return 0;
                    }
                    // The scalar is '1' for an opening period and the block balance id when the
                    // previous period was posted. It is empty when neither holds, and then posting
                    // stops. The test applies only when prevPeriodId converts to a positive
                    // number, so the first period needs no predecessor.
                    strSql = "select if(opening,'1',assetblockbalance_pid) from tbl_periods left join tbl_assetblockbalances   on period_pid=period_fid where period_pid='" + prevPeriodId + "' and tbl_periods.book_fid='" + BookId + "' and tbl_periods.company_fid=" + Users.CompanyId;
                    if (C.IsEmpty(dtr.GetExecuteScalar(strSql, out dtr.Err)) && C.Int(prevPeriodId) > 0)
                    {
                        DisplayMessage.ShowMessage(2, "Dep not calculated for previous period",dtr.Err);
                        return 0;
                    }

                    // Existing block balances of this book and period, and the period's
                    // tbl_blockcalc rows, are deleted in the same batch before the inserts, so
                    // posting again replaces the period.
                    sbSql.Append("delete from tbl_assetblockbalances where period_fid='" + PeriodId + "' and book_fid='" + BookId + "';" +
                    "delete from tbl_blockcalc where period_fid=" + PeriodId + ";");

                    for (int intBlockno = 0; intBlockno < dtAssets.Rows.Count; intBlockno++)
                    {
                        DataRow drBlock = dtAssets.Rows[intBlockno];
                        // One block balance row per block, with column names matching the aliases
                        // produced by the "Balance"/"IT" query in ReturnDataSet.
                        sbSql.Append("insert into tbl_assetblockbalances (period_fid, book_fid, block_fid, blockopeningbal, blockcostaddition180more, blocksaleoutof180more, blockforfullrate, blockcostaddition180less, blocksaleoutof180less, blockforhalfrate, depreciationfullrate, depreciationhalfrate, addldepreciationfullrate, addldepreciationhalfrate, addldepreciationhalfrate_current,blockdepreciation, blockclosingbal) values(" + PeriodId + ",'" + BookId + "'," + C.Int(drBlock["block_fid"]).ToString() + "," + C.Dbl(drBlock["actopwdv"]) + "," + C.Dbl(drBlock["cost180"]) + "," + C.Dbl(drBlock["sale180"]) + "," + C.Dbl(drBlock["fullBlock"]) + "," + C.Dbl(drBlock["_cost180"]) + "," + C.Dbl(drBlock["_sale180"]) + "," + C.Dbl(drBlock["halfBlock"]) + "," + C.Dbl(drBlock["depFull"]) + "," + C.Dbl(drBlock["depHalf"]) + "," + C.Dbl(drBlock["addDepFull"]) + "," + C.Dbl(drBlock["addDepHalf"]) + "," + C.Dbl(drBlock["addDepHalf_Current"]) + "," + C.Dbl(drBlock["totalDep"]) + "," + C.Dbl(drBlock["closingBal"]) + ");");
                    }

                    // Per-asset rows for tbl_blockcalc come from a second DataTable under
                    // "DtDetails".
                    DataTable dtAssetsBlockBalance = (DataTable)h["DtDetails"];

                    for (int intBlockno = 0; intBlockno < dtAssetsBlockBalance.Rows.Count; intBlockno++)
                    {
                        DataRow drBlock = dtAssetsBlockBalance.Rows[intBlockno];
                        // The openingbal column receives costaddition when iscostadd is 1 and
                        // openingbal otherwise. So an asset added in this period with costaddition
                        // 300 stores 300 as its opening figure.
                        sbSql.Append("insert into tbl_blockcalc(assetdetail_fid, period_fid, morethan180, costadd, sold, openingbal, progcost, progdep, depreciation, addlDep, closingbal, block_fid,company_fid)  values(" + C.Int(drBlock["assetdetail_fid"])
                            + "," + PeriodId + "," + C.Int(drBlock["morethan180"]) + "," + C.Int(drBlock["iscostadd"]) + "," + C.Int(drBlock["sold"]) + "," + ((C.Int(drBlock["iscostadd"]) == 1) ? C.Dbl(drBlock["costaddition"]) : C.Dbl(drBlock["openingbal"])) + "," + C.Dbl(drBlock["progcost"])
                            + "," + C.Dbl(drBlock["progdep"]) + "," + C.Dbl(drBlock["depreciation"]) + "," + C.Dbl(drBlock["addlDep"]) + "," + C.Dbl(drBlock["closingbal"]) + "," + C.Dbl(drBlock["block_fid"]) + "," + Users.CompanyId + ");");
                    }



                    // All block deletes and inserts go to the database in one UpdateDB call, so
                    // intValue reflects that single call.
                    strSql = sbSql.ToString();
                    strSql = strSql.Trim(';');
                    intValue = dtr.UpdateDB(strSql, out dtr.Err);
                }
            }
            // Success needs a positive intValue. The message text depends on the RecalcDep key,
            // which is read here for every type, including subperiod inserts.
            if (intValue > 0)
            {
                if (C.Bool(h["RecalcDep"]))
                {
                    DisplayMessage.ShowMessage(1, "Depreciation successfully recalculated for the asset.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(1, "Records successfully posted for the period.", dtr.Err);
                }
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }


            return intValue;


        }


        /// <summary>
        /// Deletes data for the "Type". "SubPeriod" removes the book's latest subperiod and its
        /// balances. "Others" removes posted balances for a subperiod, optionally only unlocked
        /// rows or only listed assets. "ItBook" removes a period's block balances and block
        /// calculations. Each branch refuses when later data exists. BookId and PeriodId are read
        /// for every type.
        /// </summary>
        public override int DeleteData(object o)
        {
            string strSql = "";
            Hashtable h = (Hashtable)o;
            string strCallType = h["Type"].ToString();

            string BookId = MySqlHelper.EscapeString(h["BookId"].ToString());
            string PeriodId = NumericId(h["PeriodId"].ToString());


            int intValue = 0;
            if (strCallType == "SubPeriod")
            {
                //Check if the subperiod is deletable or not
                strSql = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid where tbl_subperiods.company_fid=" + Users.CompanyId + "  and book_fid='" + BookId + "' order by subperiodto desc limit 1";
                // The scalar is the id of the book's most recent subperiod. Any other subperiod id
                // is refused, so subperiods can only be removed from the end.
                object objValue=dtr.GetExecuteScalar(strSql, out dtr.Err);

                if (C.Int(objValue) != C.Int(h["SubPeriodId"]))
                {

                    DisplayMessage.ShowMessage(2, "Sub period canot be deleted",dtr.Err);
                    return 0;
                }

                //Check if the subperiod is used in retrospective change data
                strSql = "select * from tbl_retrochangemaster where subperiod_fid = " + C.Int(h["SubPeriodId"]);
                // A subperiod referenced by a retrospective change record is refused. The message
                // shows the date of effect from the first such record.
                DataTable dtr1 = dtr.ExecuteDataTable(strSql, out dtr.Err);
                if (dtr1.Rows.Count > 0)
                {
                    DisplayMessage.ShowMessage(2, "Cannot delete subperiod, this subperiod has been used in restrospective change data, Date of effect=" + C.Date(dtr1.Rows[0]["dateofchange"]),dtr.Err);
                    return 0;
                }
                // Removes this book's balances for the subperiod, then all balances carrying that
                // subperiod id, then the subperiod row itself.
                strSql = "delete from tbl_assetdetailbalances where period_fid='" + PeriodId + "' and book_fid='" + BookId + "' and subperiod_fid=" + C.Int(h["SubPeriodId"]) + ";" +
                    " delete from tbl_assetdetailbalances where subperiod_fid=" + C.Int(h["SubPeriodId"]) + "; delete from tbl_subperiods where subperiod_pid=" + C.Int(h["SubPeriodId"]);

                intValue = dtr.UpdateDB(strSql, out dtr.Err);
                if (dtr.Err == "")
                {
                    // Runs only when the delete reported no error. The view rows for the book,
                    // period and subperiod are deleted, and the re-insert finds no balances for
                    // the removed subperiod.
                    strSql = FillAssetdetailsBalancesView(BookId, C.Int(PeriodId), C.Int(h["SubPeriodId"]), "");
                    dtr.UpdateDB(strSql, out dtr.Err);
                }

            }
            else if (strCallType == "Others")
            {
                string subPeriodId = NumericId(h["SubPeriodId"].ToString());

                // Refuses when this book has balance rows in a subperiod ending after the one
                // being cleared, so only the latest posted subperiod can be undone.
                strSql = "select * from tbl_subperiods,tbl_assetdetailbalances  where subperiod_fid=subperiod_pid "
                   + " and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.company_fid=" + Users.CompanyId + " and subperiodto >(select subperiodto from tbl_subperiods join tbl_periods on period_pid=period_fid where book_fid='" + BookId + "'  and subperiod_pid=" + subPeriodId + ")";
                if (dtr.checkloginexist(strSql, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Records cannot be deleted for this period.",dtr.Err);
                    return 0;
                }


                // With "Unlocked" set, only rows whose locked flag is 0 or null are removed, so
                // locked assets keep their figures. A non-empty "AssetId" further narrows the
                // delete to those ids.
                strSql = "delete from tbl_assetdetailbalances where period_fid='" + PeriodId + "' and book_fid='" + BookId + "' and subperiod_fid=" + C.Int(h["SubPeriodId"]) + (C.Bool(h["Unlocked"]) ? " and ifnull(locked,0)=0" : "");
                if (C.Str(h["AssetId"]) != "")
                {
                    strSql += " and assetdetail_fid in (" + IdList(C.Str(h["AssetId"])) + ")";
                }

                intValue = dtr.UpdateDB(strSql, out dtr.Err);
                if (dtr.Err == "")
                {
                    if (C.Str(h["AssetId"]) != "")
                    {
                        // The view is refreshed with the same asset list as the delete, or for the
                        // whole book, period and subperiod when no list was given.
                        strSql = FillAssetdetailsBalancesView(BookId, C.Int(PeriodId), C.Int(h["SubPeriodId"]), C.Str(h["AssetId"]));
                    }
                    else
                    {
                        strSql = FillAssetdetailsBalancesView(BookId, C.Int(PeriodId), C.Int(h["SubPeriodId"]), "");
                    }
                    intValue = dtr.UpdateDB(strSql, out dtr.Err);
                }
            }
            else if (strCallType == "ItBook")
            {
                // Block data can only be deleted for the latest posted period of the book. Any
                // block balances in a later period block the delete.
                strSql = "select * from tbl_periods,tbl_assetblockbalances  where period_fid=period_pid and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_assetblockbalances.book_fid='" + BookId + "' and  periodto >(select periodto from tbl_periods where book_fid='" + BookId + "'  and period_pid=" + PeriodId + " and tbl_periods.company_fid=" + Users.CompanyId + ")";
                if (dtr.checkloginexist(strSql,out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Records cannot be deleted for this period.",dtr.Err);
                    return 0;
                }
                strSql = "delete from tbl_assetblockbalances where period_fid='" + PeriodId + "' and book_fid='" + BookId + "';" +
                    "delete from tbl_blockcalc where period_fid=" + PeriodId + ";";

                intValue = dtr.UpdateDB(strSql, out dtr.Err);
            }
            if (intValue > 0)
            {
                DisplayMessage.ShowMessage(1, "Records successfully deleted for the period.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", dtr.Err);
            }


            return intValue;
        }

        /// <summary>
        /// Returns one DataTable. A Hashtable with "GetValidation" builds the same five-statement
        /// validation batch as ReturnDataSet. For a string input the '|'-split branches add no SQL,
        /// so strSql stays empty.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string strSql = "";
            if (o is Hashtable)
            {
                Hashtable h = (Hashtable)o;

                if (C.Str(h["Type"]) == "GetValidation")
                {
                    string bookId = MySqlHelper.EscapeString(C.Str(h["bookid"]));


                    strSql = "select assetcategoryname,periodfrom,periodto,period_pid,book_name  from tbl_assetcategory\r\n                            cross join tbl_periods\r\n                            join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid\r\n                            where assetcategory_pid not in  (select assetcategory_fid from tbl_assetcategorydetails\r\n                            join tbl_assetcategory on assetcategory_pid = assetcategory_fid\r\n                            join tbl_periods on period_pid = period_fid\r\n                            where period_fid=" + C.Int(h["Periodid"]) + " and tbl_assetcategorydetails.book_fid='" + bookId + "' and tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " )\r\n                            and assetcategory_parentid=0 and period_pid=" + C.Int(h["Periodid"]) + " and tbl_bookcompanywise.book_fid='" + bookId + "' and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_assetcategory.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + ";";

                    strSql += " select assetcategoryname,book_name,periodfrom,periodto,deprate from tbl_assetcategorydetails\r\n                            join tbl_assetcategory on assetcategory_pid = assetcategory_fid\r\n                            join tbl_periods on period_pid = period_fid\r\n                            join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid\r\n                            where period_fid=" + C.Int(h["Periodid"]) + " and tbl_assetcategorydetails.book_fid='" + bookId + "' and ifnull(deprate,0)=0 and tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + ";";

                    strSql += " select assetcategoryname,book_name,periodfrom,periodto,CalculateDeprOnExpiry_Category from tbl_assetcategorydetails\r\n                            join tbl_assetcategory on assetcategory_pid = assetcategory_fid\r\n                            join tbl_periods on period_pid = period_fid\r\n                            join tbl_bookcompanywise on tbl_bookcompanywise.book_fid = tbl_periods.book_fid\r\n                            where period_fid=" + C.Int(h["Periodid"]) + " and tbl_assetcategorydetails.book_fid='" + bookId + "' and ifnull(CalculateDeprOnExpiry_Category,0)=0 and tbl_assetcategorydetails.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + ";";


                    strSql += " select assetcode,assetdetaildescription,estimatedlifeexpirydate from tbl_assetdetails where  ifnull(estimatedlifeexpirydate,'')=''\r\n                            and company_fid=" + Users.CompanyId + " limit 100 ;";

                    strSql += "   SELECT  assetcode,assetdetaildescription,defaultdeprate FROM tbl_assetrates\r\n                                join tbl_assetdetails on assetdetail_pid = assetdetail_fid\r\n                                where ifnull(defaultdeprate,0)=0 and  period_fid=" + C.Int(h["Periodid"]) + " and book_fid='" + bookId + "' and tbl_assetrates.company_fid=" + Users.CompanyId + " limit 100 ;";
                }
            }
            else
            {
                string SelectedTaball = o.ToString();
                string[] SelectedTaballs = SelectedTaball.Split('|');
                if (SelectedTaballs[0] == "OtherGrid")
                {


                }
                else if (SelectedTaballs[0] == "ITGrid")
                {

                }
            }
            return dtr.ExecuteDataTable(strSql, out dtr.Err);
        }

        /// <summary>
        /// Applies an update for the input. A Hashtable selects "UpdateRetrospectiveData" or
        /// "SubPeriodUpdate", and the plain string "DropAssetDetailBalancesView" drops that object.
        /// The returned count is 0 when nothing ran.
        /// </summary>
        public override int UpdateData(object o)
        {
            string strSql = "";
            int intValue = 0;
            if (o is Hashtable)
            {
                Hashtable h = (Hashtable)o;
                // The indexer returns object, so == here compares the object with the string
                // literal rather than using string equality.
                if (h["Type"] == "UpdateRetrospectiveData")
                {
                    // Moves retrospective data rows tied to sales dated within
                    // PeriodFrom..PeriodTo to the given period and subperiod. The second statement
                    // does the same for discards. The link goes through rcd_fid and rcdtype in
                    // tbl_retrospectivedataview.
                    strSql = "update tbl_retrospectivedata set period_fid=" +
                                                    C.Int(h["PeriodId"]) + " ,subperiod_fid=" + C.Int(h["SubPeriodId"]) + "";
                    strSql = strSql + " where retrospective_Pid in (select retrospective_Pid from tbl_retrospectivedataview\r\n                             inner join tbl_assetsaledetails on assetsaledetail_pid = rcd_fid\r\n                             inner join tbl_assetsale on assetsale_pid= assetsale_fid\r\n                             where tbl_assetsale.assetsaledate between '" + DataTier.yymmdd(h["PeriodFrom"].ToString()) +
                    "' and  '" + DataTier.yymmdd(h["PeriodTo"].ToString()) + "' and tbl_assetsale.company_fid=" + Users.CompanyId + " and rcdtype='sale') ";

                    strSql = strSql + "; update tbl_retrospectivedata set period_fid=" +
                                                      C.Int(h["PeriodId"]) + " ,subperiod_fid=" + C.Int(h["SubPeriodId"]) + "";
                    strSql = strSql + " where retrospective_Pid in (select retrospective_Pid from tbl_retrospectivedataview\r\n                             inner join tbl_assetdiscarddetails on assetdiscarddetail_pid = rcd_fid\r\n                             inner join tbl_assetdiscard on assetdiscard_pid= assetdiscard_fid\r\n                             where tbl_assetdiscard.assetdiscarddate between '" + DataTier.yymmdd(h["PeriodFrom"].ToString()) +
                    "' and  '" + DataTier.yymmdd(h["PeriodTo"].ToString()) + "' and tbl_assetdiscard.company_fid=" + Users.CompanyId + " and rcdtype='discard') ";
                    intValue = dtr.UpdateDB(strSql, out dtr.Err);
                }
                if (h["Type"] == "SubPeriodUpdate")
                {
                    // Rewrites the date range of one subperiod, with both dates formatted through
                    // DataTier.yymmdd.
                    strSql = "update tbl_subperiods set subperiodfrom = '" + DataTier.yymmdd(C.Str(h["PeriodFrom"])) + "', subperiodto = '" + DataTier.yymmdd(C.Str(h["PeriodTo"])) + "' where subperiod_pid = " + C.Int(h["SubPeriodId"]) + "";

                    intValue = dtr.UpdateDB(strSql, out dtr.Err);
                }

            }
            else if (C.Str(o) == "DropAssetDetailBalancesView")
            {
                // Drops a view named tbl_assetdetailbalancesview if one exists, while the other
                // methods here fill, truncate and index an object of that name.
                strSql = "drop view if exists tbl_assetdetailbalancesview;";

                intValue = dtr.UpdateDB(strSql, out dtr.Err);
            }
            return intValue;
        }


        #endregion

        /// <summary>
        /// Blank or whitespace-only input is returned unchanged, so "  " stays "  " and the SQL
        /// gets no number. Any other text goes through C.Int, so " 12 " becomes whatever C.Int
        /// yields for it. Null input throws NullReferenceException on Trim.
        /// </summary>
        private static string NumericId(string value)
        {
            return value.Trim() == "" ? value : C.Int(value).ToString();
        }

        /// <summary>
        /// Null or empty input is returned as is. Otherwise blank entries are dropped and each
        /// remaining entry goes through C.Int, so " 4, ,7," becomes "4,7".
        /// </summary>
        private static string IdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            return string.Join(",", ids.Split(',').Where(s => s.Trim() != "").Select(s => C.Int(s.Trim()).ToString()).ToArray());
        }

        /// <summary>
        /// Builds SQL that replaces rows of tbl_assetdetailbalancesview matching the filter. For
        /// example, book "b1", period 3, subperiod 9 and ids "4,7" give " 1=1  and book_fid='b1'
        /// and period_fid='3' and subperiod_fid='9'  and assetdetail_fid in (4,7)". The matching
        /// view rows are deleted and re-inserted from tbl_assetdetailbalances. A zero period, a
        /// zero subperiod or an empty book or id list simply drops that condition.
        /// </summary>
        public static string FillAssetdetailsBalancesView(string bookID, int periodID, int subPeriodId, string assetdetailsID)
        {


            string filter = " 1=1 ";
            if (bookID != "")
            { filter += " and book_fid='" + bookID + "'"; }

            if (C.Int(periodID) > 0)
            { filter += " and period_fid='" + periodID + "'"; }

            if (C.Int(subPeriodId) > 0)
            { filter += " and subperiod_fid='" + subPeriodId + "'"; }

            if (assetdetailsID != "")
            {
                filter = filter + "  and assetdetail_fid in (" + IdList(C.Str(assetdetailsID)) + ")";
            }
            string strSql = "";
            // With every argument empty or zero, the whole view table is truncated instead of
            // deleted row by row.
            if (bookID == "" && assetdetailsID == "" && periodID == 0 && subPeriodId == 0)
            {
                strSql += "ALTER TABLE tbl_assetdetailbalancesview DISABLE KEYS;";
                strSql = " truncate table tbl_assetdetailbalancesview; ";
            }
            else
            {
                strSql = "delete from tbl_assetdetailbalancesview  where " + filter + ";";
            }
            // Balance rows of 'other' and 'dependent' details are grouped under their parentid,
            // and all other rows under their own id, then summed per book, period, subperiod and
            // company. For example, head 10 with depreciation 1000 and dependent 12 (parent 10)
            // with 200 gives one row for 10 with 1200. Dependents add 0 to days, months, ids and
            // rate, and contribute empty or NULL method and dates, so those values come from the
            // head.
            strSql += @"insert into tbl_assetdetailbalancesview(
                                    assetdetailbalance_pid,locked,book_fid,period_fid,subperiod_fid,monthsinuse,daysinuse,assetdetail_fid,company_fid,openingbal,costaddition,salevalue,discardvalue,writeoff,depreciation,closingbal,valueadj,depadj,depdouble,deptriple,depaddl,progcost,progdep,currlocation_fid,currcostcenter_fid,currcustodian_fid,currdepartment_fid ,currassetuser_fid,currassetcategory_fid,currdepmethod_fid,currdeprate ,usestartdate,useenddate
                                 )(
                                 select `tbl_assetdetailbalances`.`assetdetailbalance_pid` AS `assetdetailbalance_pid`,ifnull( `tbl_assetdetailbalances`.`locked`,0) AS `locked`, `tbl_assetdetailbalances`.`book_fid` AS `book_fid`, `tbl_assetdetailbalances`.`period_fid` AS `period_fid`, `tbl_assetdetailbalances`.`subperiod_fid` AS `subperiod_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`monthsinuse`)) AS `monthsinuse`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`daysinuse`)) AS `daysinuse`,if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')), `tbl_assetdetails`.`parentid`, `tbl_assetdetails`.`assetdetail_pid`) AS `assetdetail_fid`, `tbl_assetdetails`.`company_fid` AS `company_fid`,sum( `tbl_assetdetailbalances`.`openingbal`) AS `openingbal`,sum( `tbl_assetdetailbalances`.`costaddition`) AS `costaddition`,sum( `tbl_assetdetailbalances`.`salevalue`) AS `salevalue`,sum( `tbl_assetdetailbalances`.`discardvalue`) AS `discardvalue`,sum( `tbl_assetdetailbalances`.`writeoff`) AS `writeoff`,sum( `tbl_assetdetailbalances`.`depreciation`) AS `depreciation`,sum( `tbl_assetdetailbalances`.`closingbal`) AS `closingbal`,sum( `tbl_assetdetailbalances`.`valueadj`) AS `valueadj`,sum( `tbl_assetdetailbalances`.`depadj`) AS `depadj`,sum( `tbl_assetdetailbalances`.`depdouble`) AS `depdouble`,sum( `tbl_assetdetailbalances`.`deptriple`) AS `deptriple`,sum( `tbl_assetdetailbalances`.`depaddl`) AS `depaddl`,sum( `tbl_assetdetailbalances`.`progcost`) AS `progcost`,sum( `tbl_assetdetailbalances`.`progdep`) AS `progdep`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currLocation_fid`)) AS `currlocation_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currCostcenter_fid`)) AS `currcostcenter_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currCustodian_fid`)) AS `currcustodian_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currDepartment_fid`)) AS `currdepartment_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currAssetuser_fid`)) AS `currassetuser_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currAssetCategory_Fid`)) AS `currassetcategory_fid`,max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),_utf8'', `tbl_assetdetailbalances`.`currDepMethod_Fid`)) AS `currdepmethod_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currDepRate`)) AS `currdeprate`,max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),NULL, `tbl_assetdetailbalances`.`useStartDate`)) AS `usestartdate`,max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),NULL, `tbl_assetdetailbalances`.`useEndDate`)) AS `useenddate`
                                 from ( `tbl_assetdetailbalances` join  `tbl_assetdetails` on(( `tbl_assetdetailbalances`.`assetdetail_fid` =  `tbl_assetdetails`.`assetdetail_pid`)))
                                 where " + filter + @"
                                group by if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')), `tbl_assetdetails`.`parentid`, `tbl_assetdetails`.`assetdetail_pid`), `tbl_assetdetailbalances`.`book_fid`, `tbl_assetdetailbalances`.`period_fid`, `tbl_assetdetailbalances`.`subperiod_fid`, `tbl_assetdetails`.`company_fid` order by null

                                );";

            // Keys on the view table are enabled again only when no book id was given.
            if (bookID == "")
            {
                strSql += "ALTER TABLE tbl_assetdetailbalancesview ENABLE KEYS;";
            }
            return strSql;
        }
    }
}
