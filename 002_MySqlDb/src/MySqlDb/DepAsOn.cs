/*
 * Builds SQL text for a depreciation run and executes it through the DataTier held in dtr,
 * choosing the query from the "Type" entry of a Hashtable argument. ReturnDataSet's "Others"
 * branch sends one multi-statement batch: it creates temporary tables, selects the assets eligible
 * in a sub-period, and then selects write-offs, shift usage, the company row, running totals and
 * per-asset opening figures. The private helpers return correlated subquery text that is spliced
 * into that batch's last SELECT. SelectObject builds single-asset scalar versions of the same
 * lookups plus period and sub-period id lookups. GetStringData returns an " and ..." fragment
 * shaped like the Filter text that ReturnDataSet appends after its WHERE conditions.
 */
using System;
using System.Linq;
using System.Data;

namespace MySqlDb
{
    /// <summary>
    /// Every override takes an object that is cast straight to a Hashtable, so passing anything
    /// else throws InvalidCastException before any SQL is built. The methods share only the dtr
    /// field and the static Users values (CompanyId, Locations, SubPeriodWiseDepr) read while the
    /// SQL is composed.
    /// </summary>
    public  class DepAsOn : FamsData
    {
        /// <summary>
        /// Every query in this class runs through this one instance, and each call writes its error
        /// result into dtr.Err through the out parameter, so Err reflects only the most recent
        /// call.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();

        public DepAsOn() 
        { 
        }

        /// <summary>
        /// Returns the DataSet for a multi-statement batch, or for a single SELECT when Type is
        /// "Balance". When Type matches neither branch, or "book" matches neither balance kind,
        /// strsql stays empty and the empty string is still passed to ExecuteDataSet.
        /// </summary>
        public override System.Data.DataSet ReturnDataSet(object o)
        {
            string strsql = "";
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            // A missing "Type" key yields null here, and calling ToString on it throws
            // NullReferenceException; the comparisons below are exact and case-sensitive.
            string type = h["Type"].ToString();

            // This branch needs BookId, PeriodId, DtFrom, DtTo, SubPeriodId, SubDtFrom, SubDtTo,
            // PrevSubPeriodId, PrevPeriodId, Mode, Filter and FirstSubPeriod. DepType is optional,
            // and the retrospective types also read DOE and DOEFromStart. DtFrom and DtTo bound
            // the whole period, while SubDtFrom and SubDtTo bound the sub-period being calculated.
            if (type == "Others")
            {
                // BookId is always placed inside single quotes in the SQL below, whereas PeriodId,
                // SubPeriodId and the previous-period ids are inserted unquoted, so those must be
                // numeric text.
                string BookId = h["BookId"].ToString();
                string PeriodId = h["PeriodId"].ToString();
                // This is an unboxing cast, so the stored value must be a boxed DateTime; a date
                // held as a string, or a missing key (null), throws here.
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];
                string SubPeriodId = h["SubPeriodId"].ToString();
                DateTime subDtFrom = (DateTime)h["SubDtFrom"];
                DateTime subDtTo = (DateTime)h["SubDtTo"];
                string PrevSubPeriodId = h["PrevSubPeriodId"].ToString();
                string prevPeriodId = h["PrevPeriodId"].ToString();
                string mode = Conversion.C.Str(h["Mode"]);
                string filter = Conversion.C.Str(h["Filter"]);
                // The queries below read asset details from tbl_temp_assetsdetailNew, which
                // already carries this expression as the column parentidnew, so a filter written
                // against the raw expression is rewritten to use that column. The match is exact
                // text, so the same expression written with different spacing or case is left
                // untouched.
                filter = filter.Replace("if(ifnull(parentid,0)=0,assetdetail_pid,parentid)", "parentidnew");
                // DepType stays None when the key is absent; when present, the boxed value must be
                // a DepCalc.DepCalcType, or the cast throws.
                DepCalc.DepCalcType DepType = DepCalc.DepCalcType.None;
                if (h.ContainsKey("DepType"))
                {
                    DepType = (DepCalc.DepCalcType)h["DepType"];
                }
                // The first statements build three temporary tables, each dropped first so that a
                // second run on the same connection does not fail on an existing table.
                // tbl_temp_assetsdetailNew copies every asset detail and adds parentidnew: the
                // detail's own id when parentid is null or 0, otherwise its parent's id. For
                // example, head 7 gets 7 and its component 9 with parentid 7 also gets 7.
                // tbl_temp_assetsdetailsbal keeps the locked balance rows for this book, period
                // and sub-period. tbl_temp_assetsdetails1 collects the ids to exclude, starting
                // with details sold or discarded strictly before the sub-period start.
                strsql = @" DROP TABLE IF  EXISTS tbl_temp_assetsdetailNew; 
                          create temporary table tbl_temp_assetsdetailNew as 
                          select tbl_assetdetails.*,(Case When IFNULL(parentid, 0) = 0 then assetdetail_pid else parentid end) parentidnew from tbl_assetdetails;
                          create index index_assetdetail_pid on tbl_temp_assetsdetailNew(assetdetail_pid);


                        DROP TABLE IF  EXISTS tbl_temp_assetsdetailsbal; 
                        create temporary table tbl_temp_assetsdetailsbal as 
                        SELECT  assetdetail_fid,locked,book_fid,period_fid,subperiod_fid  FROM tbl_assetdetailbalances WHERE
                        IFNULL(locked, 0) = 1
                         AND book_fid = '" + BookId + @"'
                         AND period_fid = " + PeriodId + @"
                         AND subperiod_fid = " + SubPeriodId + @";
                        create index index_assetdetail_fid on tbl_temp_assetsdetailsbal(assetdetail_fid);
 
 

                        DROP TABLE IF  EXISTS tbl_temp_assetsdetails1; 
                        create temporary table tbl_temp_assetsdetails1 as 
                        SELECT assetdetail_fid as assetdetail_pid  FROM tbl_assetsale
                        INNER JOIN tbl_assetsaledetails ON assetsale_pid = assetsale_fid
                        WHERE assetsaledate < '" + subDtFrom.ToString("yyyy-MM-dd") + @"' 
                                
	                    UNION
                                
                        SELECT assetdetail_fid as assetdetail_pid FROM tbl_assetdiscard
                        INNER JOIN tbl_assetdiscarddetails ON assetdiscard_pid = assetdiscard_fid
                        WHERE assetdiscarddate < '" + subDtFrom.ToString("yyyy-MM-dd") + "'";



                // Unless DepType is Recalculate, the exclusion list also gets every detail whose
                // parentidnew matches a locked balance row. Because a head's parentidnew is its
                // own id, locking a head excludes the head and all of its components. Under
                // Recalculate, locked details stay in the calculation. The leading UNION continues
                // the SELECT that fills tbl_temp_assetsdetails1, so this text must come before the
                // semicolon appended next.
                if (!(DepType == DepCalc.DepCalcType.Recalculate))
                {
                    strsql = strsql + @" UNION 
                            
                       SELECT  assetdetail_pid FROM tbl_temp_assetsdetailNew t1
                        JOIN tbl_temp_assetsdetailsbal t2 ON t1.parentidnew = t2.assetdetail_fid
                        WHERE
                        IFNULL(locked, 0) = 1
                        AND book_fid = '" + BookId + @"'
                        AND period_fid = " + PeriodId + @"
                        AND subperiod_fid = " + SubPeriodId;
                }
                // The semicolon ends the table-filling SELECT, and the index then speeds up the
                // NOT IN check. The main SELECT returns one row per detail, cost row and rate row
                // for the book, period and sub-period, dropping wip assets, null usedate, and
                // purchase or use after subperiodto. Each settings column comes from the category
                // when the asset's matching default flag (defaultdeprate, default180,
                // defaultshift, defaultwriteoff) is set, and from the asset otherwise. impstatus1
                // and impstatus2 are 1 or NULL. Filter is appended raw, so it must be empty or
                // start with AND. The ORDER BY places top-level details before children.
                strsql = strsql + @" ; create index index_assetdetail_pid on tbl_temp_assetsdetails1(assetdetail_pid);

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
                                        AND (impdate BETWEEN  '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + @"')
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
                            "
                                + filter + @"
                            ORDER BY IF(IFNULL(tbl_assetdetails.parentid, 0) > 0,1,0) ASC ";

                // Second result: write-offs dated within the whole period (DtFrom to DtTo, both
                // inclusive) rather than only the sub-period, with the value negated for type 'W'.
                // For example, a 'W' row of 500 comes back as -500 and any other type as +500, so
                // callers can sum the values directly. Rows are ordered by date.
                strsql = strsql + ";" + @"SELECT assetwriteoffdate,assetdetail_fid,if(type='W',-assetwriteoffvalue,assetwriteoffvalue) as assetwriteoffvalue,type FROM tbl_assetwriteoff,tbl_assetwriteoffdetails where (assetwriteoffdate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + DtTo.ToString("yyyy-MM-dd") + "')  and assetwriteoff_pid=assetwriteoff_fid and tbl_assetwriteoff.company_fid=" + Users.CompanyId + " order by assetwriteoffdate";
                // Third result: shift usage rows whose shiftdate falls inside the sub-period,
                // inclusive at both ends and ordered by date; the company filter uses the current
                // Users.CompanyId.
                strsql = strsql + ";" + @"select assetdetail_fid,shiftdate,shiftused from tbl_assetshiftdetails where shiftdate between '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "' and company_fid=" + Users.CompanyId + " order by shiftdate";

                // Fourth result: the current company's row with an extra openingperiod column,
                // taken from a period of this book flagged opening. When no period is flagged, the
                // subquery yields NULL.
                strsql = strsql + ";" + @"select *,(select periodfrom from  tbl_periods where book_fid = '" + BookId + @"' and ifnull(opening,0)=1 limit 1) as openingperiod from tbl_company where company_pid=" + Users.CompanyId;

                // The fifth result holds per-detail running totals (progcost, progdep) up to the
                // start of the sub-period. For the retrospective types they are read from
                // tbl_retrospectivedata; for every other type, including None and Recalculate,
                // they come from tbl_assetdetailbalances.
                if (DepType == DepCalc.DepCalcType.RetroAsset || DepType == DepCalc.DepCalcType.RetroCategory || DepType == DepCalc.DepCalcType.RetroComponent)
                {
                    // openingbal counts only for the sub-period that opens an opening period, then
                    // costaddition, valueadj and writeoff are added; for example 1000 + 200 + 0 +
                    // (-50) gives 1150. h["DOE"] is spliced in without quotes, so its text must
                    // already be a valid SQL date literal or expression. These terms are not
                    // wrapped in IFNULL, so a row with any NULL term adds nothing to the SUM.
                    strsql = strsql + @" ; select assetdetail_fid,(sum((case when (opening=1 and subperiodfrom=periodfrom) then openingbal else 0 end)+costaddition+valueadj+writeoff)) as progcost,sum(depreciation+depadj+depdouble+deptriple+depaddl) as progdep 
                                FROM tbl_retrospectivedata
                                join tbl_temp_assetsdetailNew on  tbl_retrospectivedata.assetdetail_fid = assetdetail_pid
                                join tbl_periods on tbl_retrospectivedata.period_fid = period_pid
                                join tbl_subperiods on tbl_retrospectivedata.subperiod_fid = subperiod_pid and  tbl_subperiods.period_fid = period_pid " +
                                " where  tbl_retrospectivedata.book_fid='" + BookId + "'  and subperiodfrom>= " + Conversion.C.Str(h["DOE"]) + " and subperiodfrom<'" + subDtFrom.ToString("yyyy-MM-dd") + "' " + filter + " group by assetdetail_fid";
                    // When DOEFromStart is false, a second SELECT adds totals from regular
                    // balances for sub-periods starting before DOE, and retrospective data covers
                    // DOE onward. A detail can therefore appear in two rows, one per source, and
                    // UNION drops a second row only when it is identical to the first.
                    if (!(Conversion.C.Bool(h["DOEFromStart"])))
                    {
                        strsql = strsql + " union select assetdetail_fid,(sum((case when (opening=1 and subperiodfrom=periodfrom) then openingbal else 0 end)+ifnull(costaddition,0)+ifnull(valueadj,0)+ifnull(writeoff,0) )) as progcost,sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0)) as progdep FROM tbl_assetdetailbalances,tbl_assetdetails,tbl_periods,tbl_subperiods    where tbl_assetdetailbalances.assetdetail_fid = assetdetail_pid and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=period_pid and tbl_assetdetailbalances.subperiod_fid=subperiod_pid and tbl_subperiods.period_fid=period_pid and subperiodfrom<" + Conversion.C.Str(h["DOE"]) + filter + " group by assetdetail_fid";
                    }
                }
                else
                {
                    // In the non-retrospective case the totals cover every balance sub-period that
                    // starts before the current sub-period. The results are grouped by detail id
                    // and limited by the same rewritten filter.
                    strsql = strsql + @"; select assetdetail_fid,(sum((case when (opening=1 and subperiodfrom=periodfrom) then openingbal else 0 end)+costaddition+valueadj+writeoff)) as progcost,sum(depreciation+depadj+depdouble+deptriple+depaddl) as progdep 
                            FROM tbl_assetdetailbalances
                            join tbl_temp_assetsdetailNew on  tbl_assetdetailbalances.assetdetail_fid = assetdetail_pid
                            join tbl_periods on tbl_assetdetailbalances.period_fid = period_pid
                            join tbl_subperiods on tbl_assetdetailbalances.subperiod_fid = subperiod_pid and  tbl_subperiods.period_fid = period_pid   
                            where  tbl_assetdetailbalances.book_fid='" + BookId + "'  and subperiodfrom<'" + subDtFrom.ToString("yyyy-MM-dd") + "' " + filter + " group by assetdetail_fid";
                }

                // depCondn makes the helpers read previous balances from tbl_retrospectivedata
                // instead of tbl_assetdetailbalances. It is true only when this is not the first
                // sub-period and DepType is one of the three retrospective types, because the
                // first sub-period has no earlier retrospective row to read.
                bool depCondn = !Conversion.C.Bool(h["FirstSubPeriod"]) && (DepType == DepCalc.DepCalcType.RetroAsset || DepType == DepCalc.DepCalcType.RetroCategory || DepType == DepCalc.DepCalcType.RetroComponent);
                // Last result: one row per detail of the company, in id order. headcompcost and
                // the two dependent columns are computed only for 'head' or 'ind' types and are 0
                // otherwise. assetcost and AssetCostPeriodWise become -1 when their subquery finds
                // no row or a NULL balance, which keeps "no previous balance" distinct from a real
                // zero. Each subquery must return at most one row per detail, or the statement
                // fails; DependentAssetCostAdd has no IFNULL, so an empty sum stays NULL.
                strsql = strsql + ";" + @"select assetdetail_pid,(case when assettype_fid='head' or assettype_fid='ind' then ( " + this.headCompCost(BookId, prevPeriodId, PrevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo) + ") else 0 end) as headcompcost, ifnull(( " + this.assetCost(BookId, prevPeriodId, PrevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo, depCondn) + "),-1) as assetcost, ifnull(( " + this.assetCostPeriodWise(BookId, prevPeriodId, PrevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo, depCondn) + "),-1) as AssetCostPeriodWise, " + "(case when assettype_fid='head' or assettype_fid='ind' then ( " + this.dependentAssetOpeningBal(BookId, prevPeriodId, PrevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo, depCondn) + ") else 0 end) as DependentAssetOpeningBal, " + "(case when assettype_fid='head' or assettype_fid='ind' then ( " + this.dependentAssetCostAdd(BookId, prevPeriodId, PrevSubPeriodId, DtFrom, DtTo, subDtFrom, subDtTo, depCondn) + ") else 0 end) as DependentAssetCostAdd " + " from tbl_temp_assetsdetailNew as tbl_assetdetails where tbl_assetdetails.company_fid=" + Users.CompanyId + " " + filter + "order by assetdetail_pid";


            }
            else if (type == "Balance")
            {
                // "Balance" needs BookId, PeriodId and "book"; a missing "book" key throws on
                // ToString.
                string BookId = h["BookId"].ToString();
                string PeriodId = h["PeriodId"].ToString();
                strsql = @"";

                if (h["book"].ToString() == "IT")
                {
                    // Tax-book listing: block balances for the period joined to their block and
                    // head block names, with the columns renamed (for example blockopeningbal as
                    // actopwdv) for the consumer.
                    strsql = "SELECT assetblockbalance_pid,headblockname,blockname,blockopeningbal as actopwdv ,blockcostaddition180more as cost180,blockcostaddition180less as _cost180, blocksaleoutof180more as sale180,  blocksaleoutof180less as _sale180,depreciationhalfrate as depHalf,depreciationfullrate as depFull,addldepreciationfullrate as adddepFull,addldepreciationhalfrate as adddephalf, blockclosingbal as closingBal FROM tbl_assetblockbalances ,tbl_block,tbl_headblock  where block_fid=block_pid and headblock_fid=headblock_pid and period_fid=" + PeriodId;
                }
                else if (h["book"].ToString() == "NonIT")
                {
                    // Book-wise listing: one balance row per detail for the period, joined through
                    // the detail to its asset, with costaddition renamed costadd.
                    strsql = "SELECT assetdetail_pid,assetcode,assetdetaildescription,openingbal ,costaddition as costadd,writeoff,valueadj,depadj,depreciation,depdouble,deptriple,closingbal as closingbal  FROM tbl_assetdetailbalances,tbl_assetdetails,tbl_assets where assetdetail_fid=assetdetail_pid and asset_pid=asset_fid and period_fid=" + PeriodId;
                }
            }
            // For "Others" the batch yields its SELECT results in this order: eligible assets,
            // write-offs, shifts, company, running totals, then opening figures; the CREATE, DROP
            // and INDEX statements return no rows.
            return dtr.ExecuteDataSet(strsql, out dtr.Err);
        }

        /// <summary>
        /// Returns a parenthesised expression that adds the detail's own cost rows for the book to
        /// the cost of its direct children purchased on or before the sub-period end. For example,
        /// a head costing 10000 with children of 2000 (in range) and 500 (bought later) gives
        /// 12000. Unqualified tbl_assetdetails.assetdetail_pid binds to the outer query's alias.
        /// </summary>
        private string headCompCost(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo)
        {
            string sqlstr = "";
            sqlstr = "(    (select ifnull(sum(cost),0)  from tbl_assetcost as ac where ac.assetdetail_fid=tbl_assetdetails.assetdetail_pid and ac.book_fid='" + BookId + @"') + 
                     (select ifnull(sum(cost),0) from tbl_assetcost as ac inner join tbl_assetdetails as ad on ac.assetdetail_fid=ad.assetdetail_pid where ad.parentid=tbl_assetdetails.assetdetail_pid and ac.book_fid='" + BookId + "' and ad.purchasedate<='" + subDtTo.ToString("yyyy-MM-dd") + "'))";
            return sqlstr;
        }

        /// <summary>
        /// Returns the detail's closing balance for the previous sub-period. When depCondn is set,
        /// it reads that balance from retrospective data. Otherwise it reads regular balances, and
        /// only for cost rows whose usedate falls before the current sub-period, so an asset first
        /// used in this sub-period finds no row and the caller reports -1.
        /// </summary>
        private string assetCost(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo, bool depCondn)
        {
            string sqlstr = "";

            if (depCondn)
            {
                sqlstr = "select closingbal from tbl_retrospectivedata where assetdetail_fid=assetdetail_pid and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
            }
            else
            {
                sqlstr = "select closingbal from tbl_assetdetailbalances join tbl_Assetcost on  tbl_assetdetailbalances.assetdetail_fid=tbl_Assetcost.assetdetail_fid and tbl_assetdetailbalances.book_fid=tbl_Assetcost.book_fid where tbl_assetdetailbalances.assetdetail_fid=assetdetail_pid and usedate < '" + subDtFrom.ToString("yyyy-MM-dd") + "' and  tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.subperiod_fid=" + prevSubPeriodId;
            }
            return sqlstr;
        }

        /// <summary>
        /// Looks up the closing balance in the previous period for the sub-period that ends the day
        /// before DtFrom, which is the period's last sub-period. For example, if DtFrom is the
        /// first of a month, the match is on the last day of the prior month. When no sub-period
        /// ends exactly on that day, there is no row and the caller gets -1.
        /// </summary>
        private string assetCostPeriodWise(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo, bool depCondn)
        {
            string sqlstr = "";
            if (depCondn)
            {
                sqlstr = "select closingbal from tbl_retrospectivedata join tbl_periods on period_pid=tbl_retrospectivedata.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=assetdetail_pid and tbl_retrospectivedata.book_fid='" + BookId + "' and tbl_retrospectivedata.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
            }
            else
            {
                sqlstr = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=assetdetail_pid and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
            }
            return sqlstr;
        }

        /// <summary>
        /// Sums closing balances from rows joined to tbl_assetdetails on parentid=assetdetail_pid.
        /// When Users.SubPeriodWiseDepr is set, it reads the previous sub-period; otherwise it
        /// reads the previous period's sub-period ending the day before DtFrom. depCondn picks
        /// retrospective or regular balances in either mode.
        /// </summary>
        private string dependentAssetOpeningBal(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo, bool depCondn)
        {
            string sqlstr = "";

            if (Users.SubPeriodWiseDepr)
            {
                if (depCondn)
                {
                    sqlstr = "select sum(closingbal) from tbl_retrospectivedata join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
                }
                else
                {
                    sqlstr = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
                }
            }
            else
            {
                if (depCondn)
                {
                    sqlstr = "select sum(closingbal) from tbl_retrospectivedata join tbl_periods on period_pid=tbl_retrospectivedata.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and tbl_retrospectivedata.book_fid='" + BookId + "' and tbl_retrospectivedata.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }
                else
                {
                    sqlstr = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }
            }
            return sqlstr;
        }
        /// <summary>
        /// Sums cost plus accdep, with NULLs counted as 0, for rows matched on
        /// parentid=assetdetail_pid and purchased within a window. With SubPeriodWiseDepr the
        /// window is the sub-period only; otherwise it runs from the period start to the sub-period
        /// end, both inclusive. No matching rows gives NULL rather than 0.
        /// </summary>
        private string dependentAssetCostAdd(string BookId, string prevPeriodId, string prevSubPeriodId, DateTime DtFrom, DateTime DtTo, DateTime subDtFrom, DateTime subDtTo, bool depCondn)
        {
            string sqlstr = "";

            if (Users.SubPeriodWiseDepr)
            {
                sqlstr = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and (purchasedate between '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
            }
            else
            {
                sqlstr = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=assetdetail_pid   and book_fid='" + BookId + "' and (purchasedate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
            }
            return sqlstr;
        }

        /// <summary>
        /// Builds one query from h["Type"] and returns the GetExecuteScalar result. An unrecognised
        /// Type sends an empty query string. DepType is read once up front because several branches
        /// switch on it, and its cast needs a boxed DepCalc.DepCalcType.
        /// </summary>
        public override object SelectObject(object o)
        {
            object val = "";
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            string type = h["Type"].ToString();
            string strsql = "";
            DepCalc.DepCalcType DepType = DepCalc.DepCalcType.None;
            if (h.ContainsKey("DepType"))
            {
                DepType = (DepCalc.DepCalcType)h["DepType"];
            }
            if (type == "PeriodRange")
            {
                string PeriodId = h["PeriodId"].ToString();
                // The single column joins the period start and end with a '|' separator, so a
                // caller receives both dates in one scalar string.
                strsql = "select concat(periodFrom,'|',periodTo) from tbl_periods where period_pid=" + PeriodId;
            }

            else if (type == "SubPeriodRange")
            {
                string SubPeriodId = h["SubPeriodId"].ToString();
                strsql = "select concat(subperiodFrom,'|',subperiodTo) from tbl_subperiods where subperiod_pid=" + SubPeriodId;
            }
            else if (type == "OldPeriodId")
            {
                string BookId = h["BookId"].ToString();
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];
                // Picks periods of this book and company that end before DtFrom, newest first, so
                // the first row is the period immediately preceding it. When none exists, there
                // are no rows.
                strsql = "select period_pid from tbl_periods where periodTo <'" + DtFrom.ToString("yyyy-MM-dd") + "' and book_fid='" + BookId + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (type == "OldSubPeriodId")
            {
                string BookId = h["BookId"].ToString();
                var ActionDate = DAL.DataTier.yy_mm_dd(Conversion.C.Str(h["ActionDate"]));
                // Same idea at sub-period level: sub-periods ending before ActionDate, newest
                // first. The book filter comes from the joined period, and the company filter is
                // on the sub-period table.
                strsql = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid  where subperiodTo <'" + ActionDate + "' and book_fid='" + BookId + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodto desc";
            }
            else if (type == "PeriodId")
            {
                string BookId = Conversion.C.Str(h["BookId"]);
                var ActionDate = DAL.DataTier.yy_mm_dd(Conversion.C.Str(h["ActionDate"]));
                // Finds the period whose range contains ActionDate, with both ends inclusive;
                // BookId here goes through Conversion.C.Str rather than ToString.
                strsql = "select period_pid from tbl_periods where periodfrom <='" + ActionDate + "' and periodto >='" + ActionDate + "'  and book_fid='" + BookId + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (type == "SubPeriodId")
            {
                string BookId = Conversion.C.Str(h["BookId"]);
                var ActionDate = DAL.DataTier.yy_mm_dd(Conversion.C.Str(h["ActionDate"]));
                // Finds the sub-period containing ActionDate, inclusive at both ends, for the book
                // and company.
                strsql = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid where subperiodfrom <='" + ActionDate + "' and subperiodto >='" + ActionDate + "'   and book_fid='" + BookId + "' and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodto desc";
            }
            else if (type == "AssetCost")
            {
                string BookId = h["BookId"].ToString();
                string assetdetail_pid = h["assetdetail_pid"].ToString();
                string PrevSubPeriodId = h["PrevSubPeriodId"].ToString();
                DateTime subDtFrom = (DateTime)h["SubDtFrom"];

                // Single-asset form of assetCost: the detail id is inserted as a literal instead
                // of binding to an outer row. The retrospective-versus-balances choice follows the
                // same rule as depCondn.
                if (Conversion.C.Bool(h["FirstSubPeriod"]) == false && (DepType == DepCalc.DepCalcType.RetroAsset || DepType == DepCalc.DepCalcType.RetroCategory || DepType == DepCalc.DepCalcType.RetroComponent))
                {
                    strsql = "select closingbal from tbl_retrospectivedata where assetdetail_fid=" + assetdetail_pid + " and book_fid='" + BookId + "' and subperiod_fid=" + PrevSubPeriodId;
                }
                else
                {
                    strsql = "select closingbal from tbl_assetdetailbalances join tbl_Assetcost on  tbl_assetdetailbalances.assetdetail_fid=tbl_Assetcost.assetdetail_fid and tbl_assetdetailbalances.book_fid=tbl_Assetcost.book_fid where tbl_assetdetailbalances.assetdetail_fid=" + assetdetail_pid + " and usedate < '" + subDtFrom.ToString("yyyy-MM-dd") + "' and  tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.subperiod_fid=" + PrevSubPeriodId;
                }
            }
            else if (type == "AssetCostPeriodWise")
            {
                string BookId = h["BookId"].ToString();
                string assetdetail_pid = h["assetdetail_pid"].ToString();
                string prevPeriodId = h["PrevPeriodId"].ToString();
                DateTime DtFrom = (DateTime)h["DtFrom"];
                // Single-asset form of assetCostPeriodWise, matching the previous period's
                // sub-period that ends the day before DtFrom.
                if (Conversion.C.Bool(h["FirstSubPeriod"]) == false && (DepType == DepCalc.DepCalcType.RetroAsset || DepType == DepCalc.DepCalcType.RetroCategory || DepType == DepCalc.DepCalcType.RetroComponent))
                {
                    strsql = "select closingbal from tbl_retrospectivedata join tbl_periods on period_pid=tbl_retrospectivedata.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=" + assetdetail_pid + " and tbl_retrospectivedata.book_fid='" + BookId + "' and tbl_retrospectivedata.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }
                else
                {
                    strsql = "select closingbal from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid where assetdetail_fid=" + assetdetail_pid + " and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                }
            }
            else if (type == "RecoverDepr")
            {
                // Sums all depreciation kinds for one detail over the other sub-periods of a
                // period, leaving out the given sub-period. There is no book filter here.
                // Hashtable keys are case-sensitive, so this branch needs "PeriodID" and
                // "AssetDetailId", spelled unlike PeriodId elsewhere.
                strsql = "select sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0))  from tbl_assetdetailbalances where assetdetail_fId=" + Conversion.C.Int(h["AssetDetailId"]) + " and period_fid=" + Conversion.C.Int(h["PeriodID"]) + " and subperiod_fid <>" + Conversion.C.Int(h["SubPeriodId"]);
            }

            else if (type == "DependentAssetOpeningBal")
            {
                string BookId = h["BookId"].ToString();
                string assetdetail_pid = h["assetdetail_pid"].ToString();
                string prevSubPeriodId = h["PrevSubPeriodId"].ToString();
                string prevPeriodId = h["PrevPeriodId"].ToString();
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];

                // Single-asset form of dependentAssetOpeningBal; it filters children by
                // h["parentid"], so that key must be present alongside the ones read above.
                if (Users.SubPeriodWiseDepr)
                {
                    if (Conversion.C.Bool(h["FirstSubPeriod"]) == false && (DepType == DepCalc.DepCalcType.RetroAsset || DepType == DepCalc.DepCalcType.RetroCategory || DepType == DepCalc.DepCalcType.RetroComponent))
                    {
                        strsql = "select sum(closingbal) from tbl_retrospectivedata join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" +
                            Conversion.C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
                    }
                    else
                    {
                        strsql = "select sum(closingbal) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" +
                            Conversion.C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and subperiod_fid=" + prevSubPeriodId;
                    }
                }
                else
                {
                    if (Conversion.C.Bool(h["FirstSubPeriod"]) == false && (DepType == DepCalc.DepCalcType.RetroAsset || DepType == DepCalc.DepCalcType.RetroCategory || DepType == DepCalc.DepCalcType.RetroComponent))
                    {
                        strsql = "select sum(closingbal) from tbl_retrospectivedata join tbl_periods on period_pid=tbl_retrospectivedata.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" +
                            Conversion.C.Int(h["parentid"]) + "   and tbl_retrospectivedata.book_fid='" + BookId + "' and tbl_retrospectivedata.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                    }
                    else
                    {
                        strsql = "select sum(closingbal) from tbl_assetdetailbalances join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_subperiods on subperiod_pid=subperiod_fid and tbl_subperiods.period_fid=period_pid join tbl_assetdetails on assetdetail_pid=assetdetail_fid where  parentid=" +
                            Conversion.C.Int(h["parentid"]) + "   and tbl_assetdetailbalances.book_fid='" + BookId + "' and tbl_assetdetailbalances.period_fid=" + prevPeriodId + " and subperiodto='" + DtFrom.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd") + "'";
                    }
                }
            }
            else if (type == "DependentAssetCostAdd")
            {
                string BookId = h["BookId"].ToString();
                string assetdetail_pid = h["assetdetail_pid"].ToString();
                string prevSubPeriodId = h["PrevSubPeriodId"].ToString();
                string prevPeriodId = h["PrevPeriodId"].ToString();
                DateTime subDtFrom = (DateTime)h["SubDtFrom"];
                DateTime subDtTo = (DateTime)h["SubDtTo"];
                DateTime DtFrom = (DateTime)h["DtFrom"];
                DateTime DtTo = (DateTime)h["DtTo"];

                // Single-asset form of dependentAssetCostAdd, with the same two purchase-date
                // windows and filtered by h["parentid"].
                if (Users.SubPeriodWiseDepr)
                {
                    strsql = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" +
                        Conversion.C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and (purchasedate between '" + subDtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
                }
                else
                {
                    strsql = "select sum(ifnull(cost,0) + ifnull(accdep,0))   from tbl_assetdetails join tbl_assetcost on assetdetail_pid=assetdetail_fid where  parentid=" +
                        Conversion.C.Int(h["parentid"]) + "   and book_fid='" + BookId + "' and (purchasedate between '" + DtFrom.ToString("yyyy-MM-dd") + "' and '" + subDtTo.ToString("yyyy-MM-dd") + "')";
                }
            }
            val = dtr.GetExecuteScalar(strsql, out dtr.Err);
            return val;
        }
        /// <summary>
        /// Returns an IN-list condition with a leading space and "and", so it can follow an
        /// existing WHERE clause unchanged. Any Type other than "Sale" or "Discard" returns an
        /// empty string, which adds no condition.
        /// </summary>
        public override string GetStringData(object o)
        {
            System.Collections.Hashtable h = (System.Collections.Hashtable)o;
            string type = h["Type"].ToString();
            string result = "";
            if (type == "Sale")
            {
                // Keeps only the details on the given sale whose asset sits in one of
                // Users.Locations. That value is inserted verbatim into IN (...), so it must be a
                // comma-separated list, and an empty value makes the SQL invalid.
                result = " and assetdetail_pid in (select assetdetail_fid from tbl_assetsaledetails join tbl_assetdetails as innerassetdtl on assetdetail_pid=innerassetdtl.assetdetail_pid join tbl_assets as innerasset on innerasset.asset_pid=innerassetdtl.asset_fid where assetsale_fid=" + Conversion.C.Int(h["ID"]) + " and location_fid in (" + Users.Locations + "))";
            }
            else if (type == "Discard")
            {
                // Same restriction for a discard document, with assetdiscard_fid taking the place
                // of the sale id.
                result = " and assetdetail_pid in  (select assetdetail_fid from tbl_assetdiscarddetails join tbl_assetdetails as innerassetdtl on assetdetail_pid=innerassetdtl.assetdetail_pid join tbl_assets as innerasset on innerasset.asset_pid=innerassetdtl.asset_fid where assetdiscard_fid=" + Conversion.C.Int(h["ID"]) + " and location_fid in (" + Users.Locations + "))";
            }
            return result;
        }
    }
}
