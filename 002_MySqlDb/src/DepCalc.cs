/*
 * Calculates one sub-period's depreciation for every asset row of a book and returns the asset
 * table with its result columns filled. CalculateDep clears the static fields, resolves period and
 * sub-period ids and date ranges through successive FamsData queries, loads a six-table DataSet
 * and adds the output columns. GetDepreciation then walks the asset rows in order, giving each a
 * calculation window, base amounts and one path: lease, write-off limit, SLM, WDV or none,
 * optionally replaced by the expiry-based routine, then residual-value capping and closing
 * figures. All run state sits in shared static fields, so one run must finish before the next
 * starts.
 */
using System;
using System.Web;
using System.Data;
using System.Collections;
using DAL;
using Conversion;

public class DepCalc
{

    /// <summary>
    /// Kind of calculation requested. The value is passed to the data layer under the DepType key;
    /// inside this class only RetroAsset, RetroComponent and RetroCategory change behaviour, in
    /// ApplyRetrospectiveRates.
    /// </summary>
    public enum DepCalcType
    {
        None,
        AssetSale,
        AssetDiscard,
        AssetValuation,
        AssetImpairment,
        RetroCategory,
        RetroAsset,
        RetroComponent,
        Recalculate,
        AsOnDate,
        BookClosing
    }

    #region Variables

    static DepCalcType depType = DepCalcType.None;

    /// <summary>
    /// Period and sub-period ids are kept as strings because they go straight into Hashtable
    /// parameters and a RowFilter; the previous ids become "-1" when their lookups return nothing
    /// usable.
    /// </summary>
    static string prevPeriodId = "";
    static string periodId = "";
    static string prevSubPeriodId = "";
    static string subPeriodId = "";
    /// <summary>
    /// Date-of-entry argument; when non-empty, CalculateDep replaces it with a quoted, reformatted
    /// copy for the data layer.
    /// </summary>
    static string doe = "";
    /// <summary>
    /// Comma-wrapped id lists such as ",12,,15," of head assets already given a write-off in this
    /// run. Components search for ",parentid," here, so a parent row must come before its
    /// components in table order.
    /// </summary>
    static string WriteoffLimitIds = "";
    static string WriteoffWdvPercLimitIds = "";

    /// <summary>
    /// AssetCost is the current row's base, gross cost for SLM and carried value otherwise.
    /// RoundOff also caps depreciation at it, so it must still hold the row being rounded.
    /// </summary>
    static double AssetCost = 0;
    /// <summary>
    /// Base for WDV and expiry calculations: carried value less residual value, never below zero.
    /// </summary>
    static double AssetCostForDepr = 0;
    static double OpnBalForWDVLimit = 0;
    /// <summary>
    /// Period-wise base read only by the expiry calculation; assigned only for rows with
    /// CalcOnExpiry.
    /// </summary>
    static double AssetCostForDepr_Period = 0;
    /// <summary>
    /// Day counts for the current row: ActualDays is the inclusive length of DtStart..DtEnd,
    /// TotalDays the period length forced to 365 or 366, and NotUsed, DblShift and TplShift the
    /// shift-table days marked 0, 1 and 2 inside the window.
    /// </summary>
    static int ActualDays = 0;
    static int TotalDays = 0;
    static int NotUsed = 0;
    static int DblShift = 0;
    static int TplShift = 0;

    /// <summary>
    /// SubDtFrom/SubDtTo bound the sub-period and DtFrom/DtTo the whole period. DtStart/DtEnd are
    /// the current row's window after GetDate and clamping, DtStart_Period is the start clamped
    /// only to the period, and DtStart_CompanyPeriod is the settings' opening period date.
    /// </summary>
    static DateTime SubDtFrom;
    static DateTime SubDtTo;
    static DateTime DtFrom;
    static DateTime DtTo;
    static DateTime DtStart;
    static DateTime DtStart_Period;
    static DateTime DtEnd;
    static DateTime DtStart_CompanyPeriod;

    static bool firstSubPeriod = false;
    static bool doeFromStart = false;
    /// <summary>
    /// Read from the settings row by GetDepreciation: Consider365Days turns any 366-day count into
    /// 365, and SeasonalFactory lowers the working-day floor for shift rates from 240 to 180.
    /// </summary>
    static bool Consider365Days = false;
    static bool SeasonalFactory = false;

    static string BookID = "";
    static string ActionDate = "";
    static string Filter = "";

    /// <summary>
    /// Data loaded by CalculateDep: table 0 assets (also the result), 1 write-off entries, 2 daily
    /// shift records, 3 a single settings row, 4 progcost/progdep amounts, 5 per-asset amounts
    /// keyed by assetdetail_pid. dtRetro is the caller's retrospective rate table.
    /// </summary>
    static DataSet DsDep = null;
    static DataTable dtRetro = null;

    static double AssetOriginalCost = 0; //used for DDBM Method - as per requirement to consider original cost
    static double OriginalAssetCost = 0; //used for DDBM Method - as per requirement to consider original cost
    /// <summary>
    /// Per-unit gross cost that the expiry routine tests against the write-off limit.
    /// </summary>
    static double AssetCostQuantityWise = 0;
    #endregion

    #region Initialise Variables
    /// <summary>
    /// Clears run state before a calculation. doe, Consider365Days and SeasonalFactory are not
    /// touched here; CalculateDep and GetDepreciation assign them on every run.
    /// </summary>
    public static void InitialiseVariables()
    {
        depType = DepCalcType.None;

        firstSubPeriod = false;
        doeFromStart = false;

        subPeriodId = prevSubPeriodId = periodId = prevPeriodId = "";

        DtEnd = DtStart = DtTo = DtFrom = SubDtTo = SubDtFrom = new DateTime();
        WriteoffLimitIds = WriteoffWdvPercLimitIds = "";

        DsDep = null;
        dtRetro = null;

        OpnBalForWDVLimit = AssetCostForDepr = AssetCost = 0;
        TplShift = DblShift = NotUsed = TotalDays = ActualDays = 0;
        BookID = "";
        ActionDate = "";
        Filter = "";
    }
    #endregion

    #region Calculate Depreciation
    /// <summary>
    /// Entry point: resolves the period and sub-period for actDate through queries that share one
    /// Hashtable, loads the data and returns the computed asset table. The Type key picks each
    /// query while earlier keys stay in the table, so every later query also sees the ids and dates
    /// found before it.
    /// </summary>
    public static DataTable CalculateDep(string bookID, string filter, string actDate, DepCalcType depCalcType, DataTable dtRetroData, bool isFirstSubPeriod, bool DOEFromStart, string DOE)
    {
        InitialiseVariables();

        depType = depCalcType;
        dtRetro = dtRetroData;

        BookID = bookID;
        Filter = filter;
        ActionDate = actDate;
        firstSubPeriod = isFirstSubPeriod;

        doeFromStart = DOEFromStart;
        doe = DOE;

        // One data-access object answers every lookup below; GetDepreciation gets its own instance
        // for the recover-depreciation query.
        FamsData famsData = (FamsData)GetInstance.GetClass("DepAsOn");

        Hashtable Htab = new Hashtable();
        Htab["FirstSubPeriod"] = C.Int(firstSubPeriod);
        Htab["DepType"] = depType;
        Htab["DOEFromStart"] = doeFromStart;

        // An empty DOE adds no DOE key; otherwise the date is reformatted by MSDataTier.yy_mm_dd,
        // wrapped in single quotes, and that quoted form also replaces the static doe.
        if (doe != "")
        {
            doe = "'" + MSDataTier.yy_mm_dd(doe) + "'";
            Htab["DOE"] = doe;
        }

        Htab["BookId"] = BookID;
        Htab["ActionDate"] = ActionDate;

        Htab["Type"] = "PeriodId";
        periodId = C.Str(famsData.SelectObject(Htab));

        Htab["PeriodId"] = periodId;
        Htab["Type"] = "PeriodRange";
        Object obj = famsData.SelectObject(Htab);

        // The range arrives as one string "from|to" split at the first '|'; a result without '|'
        // makes IndexOf return -1 and Substring throw.
        DtFrom = C.Date(obj.ToString().Substring(0, obj.ToString().IndexOf("|")));
        DtTo = C.Date(obj.ToString().Substring(obj.ToString().IndexOf("|") + 1));

        Htab["DtFrom"] = DtFrom;
        Htab["DtTo"] = DtTo;

        Htab["Type"] = "OldPeriodId";
        prevPeriodId = C.Str(famsData.SelectObject(Htab));
        // A missing or non-positive previous period becomes "-1", so later queries never get an
        // empty or zero id here.
        prevPeriodId = C.Int(prevPeriodId) > 0 ? prevPeriodId : "-1";

        Htab["Type"] = "OldSubPeriodId";
        String prevSubPeriodIdTemp = C.Str(famsData.SelectObject(Htab));
        // An empty result becomes "-1"; anything else is normalised through C.Int.
        if (C.IsEmpty(prevSubPeriodIdTemp))
            prevSubPeriodId = "-1";
        else
            prevSubPeriodId = C.Int(prevSubPeriodIdTemp).ToString();

        Htab["Type"] = "SubPeriodId";
        // This lookup also receives PeriodId, DtFrom and DtTo, which are already in the table.
        subPeriodId = C.Str(famsData.SelectObject(Htab));

        Htab["SubPeriodId"] = subPeriodId;
        Htab["Type"] = "SubPeriodRange";
        Object objSubPeriod = famsData.SelectObject(Htab);
        // Parsed the same way as the period range, so the result must contain '|'.
        SubDtFrom = C.Date(objSubPeriod.ToString().Substring(0, objSubPeriod.ToString().IndexOf("|")));
        SubDtTo = C.Date(objSubPeriod.ToString().Substring(objSubPeriod.ToString().IndexOf("|") + 1));

        Htab["SubDtFrom"] = SubDtFrom;
        Htab["SubDtTo"] = SubDtTo;

        Htab["PrevSubPeriodId"] = prevSubPeriodId;
        Htab["PrevPeriodId"] = prevPeriodId;
        Htab["Filter"] = Filter;
        Htab["DepType"] = depType;

        Htab["Type"] = "Others";
        // Loads the six tables that GetDepreciation and the helpers read by index; their order
        // comes from the data layer.
        DsDep = famsData.ReturnDataSet(Htab);

        // Output columns added to the asset table; rows that GetDepreciation skips keep DBNull in
        // all of them.
        DsDep.Tables[0].Columns.Add("openingbal", typeof(double));
        DsDep.Tables[0].Columns.Add("costadd", typeof(double));
        DsDep.Tables[0].Columns.Add("assetcostact", typeof(double));
        DsDep.Tables[0].Columns.Add("discardvalue", typeof(double));
        DsDep.Tables[0].Columns.Add("depreciation", typeof(double));
        DsDep.Tables[0].Columns.Add("depdouble", typeof(double));
        DsDep.Tables[0].Columns.Add("deptriple", typeof(double));
        DsDep.Tables[0].Columns.Add("depaddl", typeof(double));
        DsDep.Tables[0].Columns.Add("writeoff", typeof(double));
        DsDep.Tables[0].Columns.Add("valueadj", typeof(double));
        DsDep.Tables[0].Columns.Add("depadj", typeof(double));
        DsDep.Tables[0].Columns.Add("closingbal", typeof(double));
        DsDep.Tables[0].Columns.Add("daysinuse", typeof(int));
        DsDep.Tables[0].Columns.Add("progcost", typeof(double));
        DsDep.Tables[0].Columns.Add("progdep", typeof(double));
        DsDep.Tables[0].Columns.Add("actualval", typeof(double));
        DsDep.Tables[0].Columns.Add("totaldep", typeof(double));
        DsDep.Tables[0].Columns.Add("actopn", typeof(double));
        DsDep.Tables[0].Columns.Add("pl", typeof(double));
        DsDep.Tables[0].Columns.Add("monthsinuse", typeof(int));
        DsDep.Tables[0].Columns.Add("reasonforzero");
        DsDep.Tables[0].Columns.Add("useStartDate", typeof(DateTime));
        DsDep.Tables[0].Columns.Add("useEndDate", typeof(DateTime));
        DsDep.Tables[0].Columns.Add("openingperiod", typeof(DateTime)); 


        DataTable assetDetails = DsDep.Tables[5];
        // The primary key lets getAmount call Rows.Find by assetdetail_pid, and Find throws
        // without one, so this must come before GetDepreciation.
        assetDetails.PrimaryKey = new DataColumn[] { assetDetails.Columns["assetdetail_pid"] };


        return GetDepreciation();
    }
    #endregion




    /// <summary>
    /// Needs DsDep and the period fields set by CalculateDep. Each row with a purchase date gets
    /// its window, base amounts and adjustment sums, then one depreciation path, then closing
    /// balance, totals, days in use and profit or loss. Rows run in table order, which matters when
    /// components inherit a head asset's write-off.
    /// </summary>
    public static DataTable GetDepreciation()
    {
        DataTable dt = DsDep.Tables[0];
        DataTable dtwr = DsDep.Tables[1];
        DataTable dtshift = DsDep.Tables[2];
        DataTable dtSettings = DsDep.Tables[3];
        DataTable dtNoProdDays = DsDep.Tables[4];
        // These track the real use dates for reporting, unlike DtStart/DtEnd, which GetDate may
        // move to day or month boundaries.
        DateTime useDate = DateTime.MinValue;
        DateTime useEndDate = DateTime.MinValue;

        // The settings table must hold at least one row; only row 0 is read anywhere in this
        // class.
        Consider365Days = C.Bool(dtSettings.Rows[0]["365days"]);
        SeasonalFactory = C.Bool(dtSettings.Rows[0]["isseasonal"]);

        FamsData famsData = (FamsData)GetInstance.GetClass("DepAsOn");
        Hashtable htParam = new Hashtable();
        htParam["FirstSubPeriod"] = C.Int(firstSubPeriod);
        htParam["DepType"] = depType;
        htParam["BookId"] = BookID;
        htParam["PrevPeriodId"] = prevPeriodId;
        htParam["PeriodId"] = periodId;
        htParam["PrevSubPeriodId"] = prevSubPeriodId;
        htParam["SubPeriodId"] = subPeriodId;
        htParam["SubDtFrom"] = SubDtFrom;
        htParam["SubDtTo"] = SubDtTo;
        htParam["DtFrom"] = DtFrom;
        htParam["DtTo"] = DtTo;

        // RoundOff = 1 rounds to whole units and any other value to two decimals; RoundOff()
        // applies the same rule to the results.
        int roundOffDigits = 2;
        if (C.Int(dtSettings.Rows[0]["RoundOff"]) == 1)
            roundOffDigits = 0;

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow dr = dt.Rows[i];
            // Copied into each row so LeaseMethod can read the opening period date from the row
            // itself.
            dr["openingperiod"] = dtSettings.Rows[0]["openingperiod"];

            DtStart_CompanyPeriod = C.Date(dtSettings.Rows[0]["openingperiod"]);

            // Must run before depmethod_fid and deprate are read below, because it may replace
            // both.
            ApplyRetrospectiveRates(dr);

            bool sold = false;
            bool discarded = false;

            // Rounded first so every cost-minus-accdep base below uses the rounded figure.
            dr["accdep"] = Math.Round(C.Dbl(dr["accdep"]), roundOffDigits);

            // Rows without a purchase date are skipped entirely and keep DBNull in every added
            // column.
            if (!C.IsEmpty(dr["purchasedate"]))
            {
                if (C.IsEmpty(dr["assetsalevalue"])) dr["assetsalevalue"] = 0;

                // The start comes from usedate moved by the Purchase rule in GetDate, while
                // useDate keeps the unmoved date for reporting.
                DtStart = GetDate(C.Date(dr["usedate"]), "Purchase");
                useDate = C.Date(dr["usedate"]);

                // Start clamped only to the period; the expiry routine uses it when
                // Users.SlmExpiryRateConstant is set.
                DtStart_Period = DtStart;
                if (DtStart_Period < DtFrom) DtStart_Period = DtFrom;

                // A start before the sub-period is clamped to its first day for both the window
                // and the reported use date.
                if (DtStart < SubDtFrom) { DtStart = SubDtFrom; useDate = SubDtFrom; }

                DtEnd = SubDtTo;
                useEndDate = SubDtTo;

                dr["discardvalue"] = 0;

                // A discard date takes precedence: when one exists, the sale date is not checked,
                // even if the discard falls after the sub-period.
                if (!C.IsEmpty(dr["assetdiscarddate"]))
                {
                    // Only a discard on or before the sub-period end marks the row discarded and
                    // ends the window at the discard date as moved by GetDate.
                    if (C.Date(dr["assetdiscarddate"]) <= SubDtTo)
                    {
                        discarded = true;
                       
                        DtEnd = GetDate(C.Date(dr["assetdiscarddate"]), "Discard");
                        useEndDate = C.Date(dr["assetdiscarddate"]);

                        // SLM discards are valued at gross cost. Other methods take the asset's
                        // carried value once AssetCost is set for this row below.
                        if (C.Str(dr["depmethod_fid"]) == "SLM")
                            dr["discardvalue"] = C.Dbl(dr["cost"]);
                    }
                }
                else if (!C.IsEmpty(dr["assetsaledate"]))
                {
                    // Only a sale on or before the sub-period end marks the row sold and ends the
                    // window at the sale date as moved by GetDate.
                    if (C.Date(dr["assetsaledate"]) <= SubDtTo)
                    {
                        sold = true;

                        useEndDate = C.Date(dr["assetsaledate"]);
                        DtEnd = GetDate(C.Date(dr["assetsaledate"]), "Sale");
                    }
                }
                else
                {
                    DtEnd = SubDtTo;
                    useEndDate = SubDtTo;
                }

                // GetDate can move an end date past SubDtTo, for example to a month end, so both
                // ends are clamped back.
                if (DtEnd > SubDtTo) DtEnd = SubDtTo;
                if (useEndDate > SubDtTo) useEndDate = SubDtTo;

                // Non-prorata rows (asset or category flag) start at the sub-period start, or at
                // the period start when first used in this sub-period, and end at SubDtTo even if
                // sold or discarded. With a block of N months, use on or after DtFrom plus N
                // months starts there instead: DtFrom 1 Apr, N = 6, use 15 Nov starts 1 Oct; use
                // 15 Jun starts 1 Apr.
                if (C.Bool(dr["isnotprorata"]) || C.Bool(dr["isnotproratacategory"]))
                {
                    DtStart = SubDtFrom;

                    if (C.Date(dr["usedate"]) >= SubDtFrom && C.Date(dr["usedate"]) <= SubDtTo)
                    {
                        int months = C.Int(dr["noprorataBlock_Month"]);
                        if (C.Bool(dr["noprorataBlock"]) && C.Date(dr["usedate"]) >= DtFrom.AddMonths(months))
                            DtStart = DtFrom.AddMonths(months);
                        else
                            DtStart = DtFrom;
                    }

                    DtEnd = SubDtTo;
                }

                htParam["assetdetail_pid"] = C.Str(dr["assetdetail_pid"]);
                // Stored amount for this asset from table 5, or -1 when table 5 has no row for it;
                // -1 selects the cost-minus-accdep fallback in the lines below.
                double amt = getAmount("AssetCost", C.Int(dr["assetdetail_pid"]));

                // SLM works from gross cost, other methods from carried value. Example: cost
                // 100000, accdep 30000 and no table-5 row give an SLM base of 100000 and 70000 for
                // the others.
                if (C.Str(dr["depmethod_fid"]) == "SLM")
                    AssetCost = C.Dbl(dr["cost"]);
                else
                    AssetCost = amt == -1 ? C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]) : amt;

                OpnBalForWDVLimit = amt == -1 ? C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]) : amt;

                // Residual value comes off this base. The stored amount is used only when it
                // exists and Users.SlmExpiryRateConstant is set; otherwise cost minus accdep is
                // used. Negative results become zero.
                AssetCostForDepr = amt == -1 || !Users.SlmExpiryRateConstant ? C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]) - GetResidualValue(dr) : amt - GetResidualValue(dr);
                AssetCostForDepr = AssetCostForDepr < 0 ? 0 : AssetCostForDepr;

                // Switches to the period-wise amount for SLM expiry rows with the constant-rate
                // flag, and for non-expiry rows when depreciation is not sub-period-wise.
                // Non-expiry WDV rows without WDVResidualValueBeforeDepr keep residual value in
                // the base. The result also becomes the opening amount for the write-off-percent
                // rule.
                if ((C.Str(dr["depmethod_fid"]) == "SLM" && C.Bool(dr["CalcOnExpiry"]) && Users.SlmExpiryRateConstant) || (!Users.SubPeriodWiseDepr && !C.Bool(dr["CalcOnExpiry"])))
                {
                    double amt1 = getAmount("AssetCostPeriodWise", C.Int(dr["assetdetail_pid"]));

                    if (C.Str(dr["depmethod_fid"]) == "WDV" && !Users.WDVResidualValueBeforeDepr && !C.Bool(dr["CalcOnExpiry"]))
                        AssetCostForDepr = amt1 == -1 ? C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]) : amt1;
                    else
                        AssetCostForDepr = amt1 == -1 ? C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]) - GetResidualValue(dr) : amt1 - GetResidualValue(dr);

                    AssetCostForDepr = AssetCostForDepr < 0 ? 0 : AssetCostForDepr;
                    OpnBalForWDVLimit = AssetCostForDepr;
                }

                AssetCostForDepr = AssetCostForDepr < 0 ? 0 : AssetCostForDepr;

                // for DDBM Method as per requirement

                AssetOriginalCost = C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]);
                OriginalAssetCost = C.Dbl(dr["cost"]);


                // For Expiry Method                
                if (C.Bool(dr["CalcOnExpiry"]))
                {
                    double amt1 = getAmount("AssetCostPeriodWise", C.Int(dr["assetdetail_pid"]));
                    AssetCostForDepr_Period = amt1 == -1 ? C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]) - GetResidualValue(dr) : amt1 - GetResidualValue(dr);
                    AssetCostForDepr_Period = AssetCostForDepr_Period < 0 ? 0 : AssetCostForDepr_Period;
                }

                // For Expiry Method End

                dr["assetcostact"] = AssetCost;
                if (discarded && C.Str(dr["depmethod_fid"]) != "SLM") dr["discardvalue"] = AssetCost;

                // Cost minus accdep is the opening balance only for opening-flagged rows used
                // before the period, and only in the sub-period that starts the period; otherwise
                // it is the stored amount, or 0 with no table-5 row.
                if (C.Int(dr["opening"]) == 1 && C.Date(dr["usedate"]) < DtFrom && SubDtFrom == DtFrom)
                    dr["openingbal"] = C.Dbl(dr["cost"]) - C.Dbl(dr["accdep"]);
                else
                    dr["openingbal"] = amt == -1 ? 0 : amt;

                // Cost added counts only for rows first used inside this sub-period; rows used
                // after it get no value here.
                if (C.Date(dr["usedate"]) >= SubDtFrom && C.Date(dr["usedate"]) <= SubDtTo)
                    dr["costadd"] = AssetCost;
                else if (C.Date(dr["usedate"]) < SubDtFrom)
                    dr["costadd"] = 0;

                // Days in the window marked shiftused = 0. The filters compare dates as yyyy-MM-dd
                // strings and include both ends.
                NotUsed = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and shiftused=0"));

                // Inclusive period length. Any length other than 365 or 366 counts as 365, so a
                // 183-day period still divides annual rates by 365.
                TimeSpan ts = DtTo.Subtract(DtFrom);
                TotalDays = ts.Days + 1;

                if (TotalDays != 365 && TotalDays != 366) TotalDays = 365;

                if (Consider365Days && TotalDays == 366) TotalDays = 365;
                if (Consider365Days && NotUsed == 366) NotUsed = 365;

                // Inclusive window length: 1 Apr to 30 Jun gives 91.
                ts = DtEnd.Subtract(DtStart);
                ActualDays = ts.Days + 1;

                if (Consider365Days && ActualDays == 366) ActualDays = 365;

                // A window of 180 days or fewer swaps in the 180-day rate; with days180dep set,
                // the method routines then charge it without prorating.
                if (ActualDays <= 180 && C.Bool(dr["days180dep"]))
                    dr["deprate"] = C.Dbl(dr["days180deprate"]);

                // Write-offs (W), value adjustments (V) and depreciation adjustments (D) dated
                // inside the window are stored on the row. LeaseMethod reads these columns, while
                // the closing balance below uses sums over all dates.
                dr["writeoff"] = C.Dbl(dtwr.Compute("SUM(assetwriteoffvalue)", "assetdetail_fid = " + C.Str(dr["assetdetail_pid"]) + " and assetwriteoffdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and type='W' "));
                dr["valueadj"] = C.Dbl(dtwr.Compute("SUM(assetwriteoffvalue)", "assetdetail_fid = " + C.Str(dr["assetdetail_pid"]) + " and assetwriteoffdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and type='V' "));
                dr["depadj"] = C.Dbl(dtwr.Compute("SUM(assetwriteoffvalue)", "assetdetail_fid = " + C.Str(dr["assetdetail_pid"]) + " and assetwriteoffdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and type='D' "));

               


                // With Users.RecoverDepreciation set, a sold or discarded asset has the
                // RecoverDepr amount subtracted from its stored depadj.
                if (Users.RecoverDepreciation)
                {
                    if (sold || discarded)
                    {
                        Hashtable htBalances = new Hashtable();
                        htBalances["Type"] = "RecoverDepr";
                        htBalances["BookId"] = BookID;
                        htBalances["PeriodID"] = periodId;
                        htBalances["SubPeriodId"] = subPeriodId;
                        htBalances["AssetDetailId"] = C.Int(dr["assetdetail_pid"]);

                        DsDep.Tables[0].Rows[i]["depadj"] = C.Dbl(DsDep.Tables[0].Rows[i]["depadj"]) + (C.Dbl(famsData.SelectObject(htBalances)) * -1);
                    }
                }

                // Leased assets on the default rate without an override go to LeaseMethod, which
                // skips the write-off rules, method routines, totaldep and sale or discard
                // handling of the else branch.
                if (C.Str(dr["ownershiptype_fid"]).ToLower() == "lease" && C.Int(dr["defaultdeprate"]) == 1
                    && C.Int(dr["overrideleasemethod"]) == 0)
                {
                    LeaseMethod(dr, C.Str(DsDep.Tables[3].Rows[0]["CalcType"]));
                }
                else
                {
                    DblShift = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and shiftused=1"));

                    TplShift = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and shiftused=2"));

                    if (Consider365Days && DblShift == 366) DblShift = 365;
                    if (Consider365Days && TplShift == 366) TplShift = 365;

                    // Local copy, so adding dependants' amounts below leaves the static value
                    // unchanged.
                    double openingBalForLimit = OpnBalForWDVLimit;

                    // new write off limit conditions as per discussion
                    bool AssetType = C.Str(dr["assettype_fid"]).ToLower() == "ind" || C.Str(dr["assettype_fid"]).ToLower() == "head";
                    bool ComponentType = C.Str(dr["assettype_fid"]).ToLower() == "dependent" || C.Str(dr["assettype_fid"]).ToLower() == "other";

                    // 'ind' and 'head' assets can trigger the limit rules themselves; 'dependent'
                    // and 'other' components only follow a parent listed earlier in this run.
                    bool hasChildren = C.Int(dr["children"]) > 0;
                    // Cost used by both limit rules; 0 when table 5 has no row, which fails the
                    // first rule's greater-than-zero test.
                    double headCompCost = getAmount("headcompcost", C.Int(dr["assetdetail_pid"]));
                    double headCompCostQtyWise = headCompCost;
                    double assetCost = C.Dbl(dr["cost"]);

                    // With quantity-wise depreciation the limit test uses per-unit cost: 10 units
                    // costing 30000 give 3000.
                    if (C.Int(dr["quantitywisedepr"]) == 1 && C.Dbl(dr["quantity"]) > 1)
                    {
                        headCompCostQtyWise /= C.Dbl(dr["quantity"]);
                        assetCost /= C.Dbl(dr["quantity"]);
                    }
                    if (AssetType)
                    {
                        // A head asset with children adds its dependants' opening balance and cost
                        // added to the limit base.
                        if (hasChildren)
                        {
                            double assetopngbal = getAmount("DependentAssetOpeningBal", C.Int(dr["assetdetail_pid"]));
                            double assetcostadd = getAmount("DependentAssetCostAdd", C.Int(dr["assetdetail_pid"]));
                            openingBalForLimit += assetopngbal + assetcostadd;
                        }
                    }

                    // First rule: per-unit head cost above 0 and at or below writeoffbelowlimit,
                    // first used in this sub-period, writes off the whole base at once. The id
                    // goes in as ",id,", so a parent id of 1 does not match inside ",12,".
                    if (AssetType && headCompCostQtyWise > 0 && headCompCostQtyWise <= C.Dbl(dr["writeoffbelowlimit"]) && C.Date(dr["usedate"]) >= SubDtFrom && C.Date(dr["usedate"]) <= SubDtTo)
                    {
                        ApplyWriteOff(dr, AssetCost);
                        WriteoffLimitIds += "," + C.Int(dr["assetdetail_pid"]) + ",";
                    }

                    else if (C.Dbl(dr["writeoffwdvpercent"]) > 0 && AssetType != false && (openingBalForLimit) <= (C.Dbl(dr["writeoffwdvpercent"]) / 100 * headCompCost)
                        && (C.Int(dr["writeoffwdvpercentForSLMOnly"]) != 1 || C.Str(dr["depmethod_fid"]) == "SLM"))
                    {
                        // With the SLM-only flag set, the rule applies to SLM rows only. Other
                        // methods go on to their usual depreciation below.
                        if (C.Int(dr["writeoffwdvpercentForSLMOnly"]) == 1)
                        {
                            if (C.Str(dr["depmethod_fid"]) == "SLM")
                            {
                                ApplyWriteOffWdvPerc(dr, AssetCost);
                                WriteoffWdvPercLimitIds += "," + C.Int(dr["assetdetail_pid"]) + ",";
                            }
                        }
                        else
                        {
                            ApplyWriteOffWdvPerc(dr, AssetCost);
                            WriteoffWdvPercLimitIds += "," + C.Int(dr["assetdetail_pid"]) + ",";
                        }
                    }

                    else if (ComponentType && WriteoffLimitIds.Contains("," + C.Int(dr["parentid"]) + ","))
                    {
                        ApplyWriteOff(dr, AssetCost);
                    }

                    else if (C.Dbl(dr["writeoffwdvpercent"]) > 0 && ComponentType != false && WriteoffWdvPercLimitIds.Contains("," + C.Int(dr["parentid"]) + ","))
                    {
                        ApplyWriteOffWdvPerc(dr, AssetCost);
                    }

                    else
                    {
                        // Methods other than SLM, WDV and NODEP leave the four figures untouched
                        // here; DDBM rows get theirs from CalcDeprBasedOnExpiry below.
                        if (C.Str(dr["depmethod_fid"]) == "SLM")
                        {
                            SLMDepMethod(dr, C.Str(DsDep.Tables[3].Rows[0]["CalcType"]));
                        }
                        else if (C.Str(dr["depmethod_fid"]) == "WDV")
                        {
                            WDVDepMethod(dr, C.Str(DsDep.Tables[3].Rows[0]["CalcType"]));
                        }
                        else if (C.Str(dr["depmethod_fid"]) == "NODEP")
                        {
                            NODepMethod(dr);
                        }

                        if (C.Dbl(dr["depreciation"]) < 0) dr["depreciation"] = 0;
                        if (C.Dbl(dr["depdouble"]) < 0) dr["depdouble"] = 0;
                        if (C.Dbl(dr["deptriple"]) < 0) dr["deptriple"] = 0;
                        if (C.Dbl(dr["depaddl"]) < 0) dr["depaddl"] = 0;
                    }


                    // Adjustment sums over all dates for this asset, used by the closing balance
                    // and the residual check; they differ from the window-only columns set
                    // earlier.
                    double writeoff = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='W'"));
                    double valueadj = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='V'"));
                    double depadj = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D'"));

                    CheckForImpairmentStatus(dr);

                    // Expiry rows and every DDBM row have their four figures recomputed. The
                    // routine returns early, keeping the figures set earlier, when no expiry date
                    // is set or the per-unit cost is within the write-off limit for an asset first
                    // used this period.
                    if (C.Bool(dr["CalcOnExpiry"]) || C.Str(dr["depmethod_fid"]) == "DDBM")
                    {
                        CalcDeprBasedOnExpiry(dr, sold, discarded);
                    }
                    RoundOff(dr);

                    // Closing = opening + cost added + V + W - D - all four charges, rounded to 4
                    // places. Example: 50000 + 0 + 0 + 0 - 0 - 5000 gives 45000.
                    double closingbal = Math.Round(C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) + valueadj + writeoff - depadj - C.Dbl(dr["depreciation"]) - C.Dbl(dr["depdouble"]) - C.Dbl(dr["deptriple"]) - C.Dbl(dr["depaddl"]), 4);
                    dr["closingbal"] = closingbal;


                    // The residual check is skipped for first-rule write-offs unless
                    // considerresidualwriteoff is set; WriteOffWDV rows still go through it.
                    if (!C.Str(dr["reasonforzero"]).ToLower().Contains("writeofflimit") || C.Bool(dr["considerresidualwriteoff"]))
                    {
                        ApplyResidualValueCheck(dr, valueadj, writeoff, depadj);
                    }

                    // Computed before the sale and discard handling below, so zeroing the charges
                    // there leaves totaldep as set here.
                    dr["totaldep"] = C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depreciation"]) + C.Dbl(dr["depaddl"]);

                    if (sold)
                    {
                        dr["closingbal"] = 0;
                        dr["reasonforzero"] = "Sale";
                    }
                    else if (discarded)
                    {
                        dr["closingbal"] = 0;
                        dr["reasonforzero"] = "Discard";
                    }

                    if (sold || discarded)
                    {
                        if (Users.NoDiscardSaleDepr)
                        {
                            dr["depdouble"] = 0;
                            dr["deptriple"] = 0;
                            dr["depreciation"] = 0;
                            dr["depaddl"] = 0;
                        }
                    }

                    // With saveDeprDays, days and months follow the calculation window; otherwise
                    // they follow the real use dates. Both subtract idle days: 1 Apr to 30 Jun
                    // with 5 idle days gives 86.
                    if (C.Bool(dtSettings.Rows[0]["saveDeprDays"]))
                    {
                        dr["monthsinuse"] = GetMonthDiff(DtStart, DtEnd);
                        dr["daysinuse"] = ((DtEnd - DtStart).Days + 1) - NotUsed;
                        if (Consider365Days && C.Int(dr["daysinuse"]) == 366)
                            dr["daysinuse"] = 365;
                    }
                    else
                    {
                        dr["monthsinuse"] = GetMonthDiff(useDate, useEndDate);
                        dr["daysinuse"] = ((useEndDate - useDate).Days + 1) - NotUsed;
                    }

                    // Progress cost is the table-4 sum plus accdep, with the opening balance added
                    // for rows flagged as sub-period opening.
                    dr["progcost"] = C.Dbl(dtNoProdDays.Compute("sum(progcost)", "assetdetail_fid=" + dr["assetdetail_pid"])) +
                        (C.Int(dr["subperiodopening"]) == 1 ? C.Dbl(dr["openingbal"]) + C.Dbl(dr["accdep"]) : C.Dbl(dr["accdep"]));

                    dr["progdep"] = C.Dbl(dtNoProdDays.Compute("sum(progdep)", "assetdetail_fid=" + dr["assetdetail_pid"])) + C.Dbl(dr["accdep"]);

                    // Book value after this sub-period's charges, and the profit or loss against
                    // sale value. Example: opening 40000, totaldep 5000 and sale 38000 give
                    // actualval 35000 and pl 3000.
                    dr["actualval"] = C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) - C.Dbl(dr["totaldep"]);
                    dr["actopn"] = C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]);

                    dr["pl"] = C.Dbl(dr["assetsalevalue"]) - C.Dbl(dr["actualval"]);

                    dr["useStartDate"] = useDate.ToString("yyyy-MM-dd");
                    dr["useEndDate"] = useEndDate.ToString("yyyy-MM-dd");
                }
            }
        }
        // The whole asset table is returned, skipped rows included.
        return DsDep.Tables[0];
    }


    /// <summary>
    /// Reads one column of table 5 by assetdetail_pid. With no row, the two cost fields return -1
    /// so callers can fall back to cost minus accdep, and every other field returns 0; the
    /// field-name test is case-insensitive.
    /// </summary>
    private static double getAmount(string fieldName, int assetDetailID)
    {
        DataTable dtAmts = DsDep.Tables[5];
        DataRow dr = dtAmts.Rows.Find(assetDetailID);

        if (dr != null)
            return C.Dbl(dr[fieldName]);
        else
        {
            if (fieldName.ToLower() == "assetcost" || fieldName.ToLower() == "assetcostperiodwise")
                return -1;
            else
                return 0;
        }
    }


    #region Apply Retrospective Rates
    /// <summary>
    /// For the three retrospective kinds, replaces a row's method and rate from dtRetro; other
    /// kinds leave the row as it is. The category and component cases use Rows.Find, so dtRetro
    /// needs a primary key on the matching id. The category and asset cases apply only to rows on
    /// the default rate.
    /// </summary>
    public static void ApplyRetrospectiveRates(DataRow dr)
    {
        if (depType == DepCalcType.RetroAsset || depType == DepCalcType.RetroComponent || depType == DepCalcType.RetroCategory)
        {
            DataRow drRetro = null; ;

            if (depType == DepCalcType.RetroCategory && C.Bool(dr["defaultdeprate"]))
            {
                drRetro = dtRetro.Rows.Find(C.Int(dr["assetcategory_fid"]));
            }
            else if (depType == DepCalcType.RetroAsset && C.Bool(dr["defaultdeprate"]))
            {
                // The asset case filters dtRetro's DefaultView by asset and current period and
                // takes the first match; the filter stays on that view afterwards.
                DataView dv = dtRetro.DefaultView;
                dv.RowFilter = " entityid=" + C.Int(dr["asset_fid"]) + " and period_fid=" + periodId;
                if (dtRetro.DefaultView.Count > 0)
                {
                    drRetro = dtRetro.DefaultView[0].Row;
                }
            }
            else if (depType == DepCalcType.RetroComponent)
            {
                // A component without its own entry takes its parent's entry.
                drRetro = dtRetro.Rows.Find(C.Int(dr["assetdetail_pid"]));
                if (drRetro == null && C.Int(dr["parentid"]) > 0)
                    drRetro = dtRetro.Rows.Find(C.Int(dr["parentid"]));
            }

            if (drRetro != null)
            {
                dr["depmethod_fid"] = C.Str(drRetro["depmethod_fid"]);
                dr["deprate"] = C.Dbl(drRetro["deprate"]);

                // rcd_fid is written only when the asset table has that column.
                if (dr.Table.Columns.Contains("rcd_fid"))
                    dr["rcd_fid"] = C.Int(drRetro["rcd_pid"]);
            }
        }
    }
    #endregion

    #region Apply Write Off
    /// <summary>
    /// Charges the whole given base as plain depreciation in one step, zeroing the other charges
    /// and the closing balance.
    /// </summary>
    private static void ApplyWriteOff(DataRow dr, double _assetCost)
    {
        dr["depdouble"] = 0;
        dr["deptriple"] = 0;
        dr["depreciation"] = _assetCost;
        dr["depaddl"] = 0;
        dr["closingbal"] = 0;
        dr["reasonforzero"] = "WriteOffLimit";
    }
    #endregion

    #region Apply Write Off Wdv Percentage
    /// <summary>
    /// Charges nothing and carries the given base to the closing balance, tagged WriteOffWDV.
    /// </summary>
    private static void ApplyWriteOffWdvPerc(DataRow dr, double _assetCost)
    {
        dr["depdouble"] = 0;
        dr["deptriple"] = 0;
        dr["depreciation"] = 0;
        dr["depaddl"] = 0;
        dr["closingbal"] = _assetCost;
        dr["reasonforzero"] = "WriteOffWDV";
    }
    #endregion

    #region RoundOff Depreciation
    /// <summary>
    /// Rounds the four charges per the RoundOff setting and caps plain depreciation at the current
    /// row's static AssetCost when that is positive. Example: AssetCost 10000 turns a charge of
    /// 10250.4 into 10000.
    /// </summary>
    private static void RoundOff(DataRow dr)
    {
        DataTable dtSettings = DsDep.Tables[3];

        int RoundOff = 2;
        if (C.Int(dtSettings.Rows[0]["RoundOff"]) == 1)
            RoundOff = 0;

        dr["depreciation"] = Math.Round(C.Dbl(dr["depreciation"]), RoundOff);
        dr["depdouble"] = Math.Round(C.Dbl(dr["depdouble"]), RoundOff);
        dr["deptriple"] = Math.Round(C.Dbl(dr["deptriple"]), RoundOff);
        dr["depaddl"] = Math.Round(C.Dbl(dr["depaddl"]), RoundOff);

        if (AssetCost > 0 && C.Dbl(dr["depreciation"]) > AssetCost)
        {
            dr["depreciation"] = AssetCost;
        }
    }
    #endregion

    #region Get Month Difference
    /// <summary>
    /// Counts one-month steps from dtFrom while still on or before dtTo, so both ends count: 1 Apr
    /// to 31 Mar gives 12, 15 Jan to 14 Feb gives 1, 15 Jan to 15 Feb gives 2, and dtFrom after
    /// dtTo gives 0. AddMonths clamps to month ends, so 31 Jan steps to 28 or 29 Feb and then stays
    /// on that day.
    /// </summary>
    private static int GetMonthDiff(DateTime dtFrom, DateTime dtTo)
    {
        int monthCounter = 0;

        for (DateTime i = dtFrom; i <= dtTo; i = i.AddMonths(1))
        {
            monthCounter++;
        }
        return monthCounter;
    }
    #endregion

    #region Get Dates based on Settings
    /// <summary>
    /// Moves an event date to where the settings say depreciation should start or stop. In CalcType
    /// D, an exclusion flag set to 1 moves a purchase one day later and the end events one day
    /// earlier; in M, dates move to month boundaries. Unknown types or CalcType values return the
    /// date unchanged.
    /// </summary>
    public static DateTime GetDate(DateTime dt, string type)
    {
        DataTable dt1 = DsDep.Tables[3];

        if (C.Str(dt1.Rows[0]["CalcType"]) == "D")
        {
            TimeSpan ts = new TimeSpan(1, 0, 0, 0);

            if (type == "Purchase")
            {
                if (C.Int(dt1.Rows[0]["ExcPurch"]) == 1)
                    dt = dt.Add(ts);
            }
            else if (type == "Discard")
            {
                if (C.Int(dt1.Rows[0]["ExcDiscard"]) == 1)
                    dt = dt.Subtract(ts);
            }
            else if (type == "Lease")
            {
                if (C.Int(dt1.Rows[0]["ExcLease"]) == 1)
                    dt = dt.Subtract(ts);
            }
            else if (type == "Sale")
            {
                if (C.Int(dt1.Rows[0]["ExcSale"]) == 1)
                    dt = dt.Subtract(ts);
            }
            else if (type == "Split")
            {
                if (C.Int(dt1.Rows[0]["ExcSplit"]) == 1)
                    dt = dt.Subtract(ts);
            }
        }
        else if (C.Str(dt1.Rows[0]["CalcType"]) == "M")
        {
            // ts starts as dt.Day days, so subtracting it lands on the last day of the previous
            // month.
            TimeSpan ts = new TimeSpan(dt.Day, 0, 0, 0);

            if (type == "Purchase")
            {
                // With ExcPurch set, the start moves to the first of next month, otherwise to the
                // first of this month. With lessthan15days also set, 15 or more days left in the
                // month keep this month. March example: 10 Mar has 22 days left and starts 1 Mar;
                // 20 Mar has 12 and starts 1 Apr.
                bool includePurchDtForMonth = C.Bool(dt1.Rows[0]["ExcPurch"]);

                if (includePurchDtForMonth && C.Bool(dt1.Rows[0]["lessthan15days"]) &&
                    (DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day + 1) >= 15)
                    includePurchDtForMonth = false;

                if (includePurchDtForMonth)
                {
                    ts = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day + 1, 0, 0, 0);
                    dt = dt.Add(ts);
                }
                else
                {
                    ts = new TimeSpan(dt.Day - 1, 0, 0, 0);
                    dt = dt.Subtract(ts);
                }
            }
            else if (type == "Discard")
            {
                // With the flag set, the end moves back to the previous month end, otherwise to
                // this month's end. With lessthan15days also set, dates on or after the 15th keep
                // this month: with both flags, 20 Mar ends 31 Mar and 10 Mar ends on the last day
                // of February.
                bool includeDiscardDtForMonth = C.Bool(dt1.Rows[0]["ExcDiscard"]);

                if (includeDiscardDtForMonth && C.Bool(dt1.Rows[0]["lessthan15days"]) && dt.Day >= 15)
                    includeDiscardDtForMonth = false;

                if (includeDiscardDtForMonth)
                {
                    dt = dt.Subtract(ts);
                }
                else
                {
                    ts = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(ts);
                }
            }
            else if (type == "Lease")
            {
                // Lease, Sale and Split follow the Discard rule with their own flags.
                bool includeLeaseDtForMonth = C.Bool(dt1.Rows[0]["ExcLease"]);

                if (includeLeaseDtForMonth && C.Bool(dt1.Rows[0]["lessthan15days"]) && dt.Day >= 15)
                    includeLeaseDtForMonth = false;

                if (includeLeaseDtForMonth)
                {
                    dt = dt.Subtract(ts);
                }
                else
                {
                    ts = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(ts);
                }
            }
            else if (type == "Sale")
            {
                bool includeSaleDtForMonth = C.Bool(dt1.Rows[0]["ExcSale"]);

                if (includeSaleDtForMonth && C.Bool(dt1.Rows[0]["lessthan15days"]) && dt.Day >= 15)
                    includeSaleDtForMonth = false;

                if (includeSaleDtForMonth)
                {
                    dt = dt.Subtract(ts);
                }
                else
                {
                    ts = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(ts);
                }
            }
            else if (type == "Split")
            {
                bool includeSplitDtForMonth = C.Bool(dt1.Rows[0]["ExcSplit"]);

                if (includeSplitDtForMonth && C.Bool(dt1.Rows[0]["lessthan15days"]) && dt.Day >= 15)
                    includeSplitDtForMonth = false;

                if (includeSplitDtForMonth)
                {
                    dt = dt.Subtract(ts);
                }
                else
                {
                    ts = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(ts);
                }
            }
        }
        return dt;
    }
    #endregion

    #region Depreciation Methods

    #region Lease Method
    /// <summary>
    /// Depreciates a leased asset over its lease term rather than by rate. A lease ending inside
    /// the sub-period is charged down to residual value, with zero closing balance and reason
    /// LeaseEnd; otherwise the amount is spread evenly over the term and the window's share is
    /// charged. It reads the window columns writeoff, valueadj and depadj and fills its own day,
    /// month, progress and date columns.
    /// </summary>
    public static void LeaseMethod(DataRow dr, string calcType)
    {
        double depAmt = 0;
        double totAmtForDepCalc = 0;

        // The spread amount is cost less residual value, and also less accdep when
        // Users.ConsiderAccDepOnLease is set.
        if (Users.ConsiderAccDepOnLease)
            totAmtForDepCalc = C.Dbl(dr["cost"]) - GetResidualValue(dr) - C.Dbl(dr["accdep"]);
        else
            totAmtForDepCalc = C.Dbl(dr["cost"]) - GetResidualValue(dr);


        DataTable dtProgress = DsDep.Tables[4];

        DateTime leaseDate = C.Date(dr["leasedate"]);
        DateTime fromDate = new DateTime();


        // With that flag, a start before the company opening period is taken from the opening
        // period date; otherwise from usedate moved by the Purchase rule.
        if (Users.ConsiderAccDepOnLease)
        {
            DateTime useDate = C.Date(dr["usedate"]);
            DateTime periodOpeningDate = C.Date(dr["openingperiod"]);
            if (periodOpeningDate > useDate)
            {
                fromDate = periodOpeningDate;
            }
            else
            {
                fromDate = GetDate(C.Date(dr["usedate"]), "Purchase");
            }
        }
        else
        {
            fromDate = GetDate(C.Date(dr["usedate"]), "Purchase");
        }

        DateTime useStartDate = C.Date(dr["usedate"]);
        DateTime useEndDate = new DateTime();

        if (fromDate < SubDtFrom) DtStart = SubDtFrom;
        if (useStartDate < SubDtFrom) useStartDate = SubDtFrom;

        double writeoff = C.Dbl(dr["writeoff"]);
        double valueadj = C.Dbl(dr["valueadj"]);
        double depadj = C.Dbl(dr["depadj"]);

        double closingBalance = 0;

        // Lease ending inside the sub-period: everything above residual value is charged now,
        // never below zero.
        if (leaseDate >= SubDtFrom && leaseDate <= SubDtTo)
        {
            depAmt = Math.Max(0, C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) + valueadj + writeoff - depadj - C.Dbl(GetResidualValue(dr)));
            useEndDate = leaseDate;
            dr["reasonforzero"] = "LeaseEnd";
            closingBalance = 0;

            if (depAmt <= 0) depAmt = 0;

            dr["closingbal"] = closingBalance;
            dr["depreciation"] = depAmt;
            dr["depdouble"] = 0;
            dr["deptriple"] = 0;
            dr["depaddl"] = 0;
        }
        else
        {
            // The lease end moves by the Lease rule; the reported end is clamped to the
            // sub-period, but the calculation keeps the full lease end.
            leaseDate = GetDate(C.Date(dr["leasedate"]), "Lease");
            useEndDate = leaseDate;

            if (useEndDate > SubDtTo) useEndDate = SubDtTo;

            // No charge when the lease ended before the window or the asset starts after it.
            if (leaseDate < DtStart || fromDate > DtEnd) depAmt = 0;

            else if (calcType == "D")
            {
                // Day mode spreads the amount over inclusive lease days and multiplies by window
                // days: 36600 over 366 days with a 30-day window gives 3000.
                TimeSpan dd = leaseDate - fromDate;
                int leaseInUseDays = dd.Days + 1;

                if (leaseInUseDays > 0)
                    depAmt = Math.Round(totAmtForDepCalc / leaseInUseDays * ((DtEnd - DtStart).Days + 1), 2);
            }
            else if (calcType == "M")
            {
                // Month mode does the same with GetMonthDiff: 60000 over 60 months with a 3-month
                // window gives 3000.
                int leaseInUseMonth = GetMonthDiff(fromDate, leaseDate);
                if (leaseInUseMonth > 0)
                    depAmt = Math.Round(totAmtForDepCalc / leaseInUseMonth * GetMonthDiff(DtStart, DtEnd), 2);
            }

            dr["depreciation"] = depAmt;
            dr["depdouble"] = 0;
            dr["deptriple"] = 0;
            dr["depaddl"] = 0;

            // Checked before the closing balance, so a suppressed charge leaves the full balance
            // in place.
            CheckForImpairmentStatus(dr);

            closingBalance = C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) - C.Dbl(dr["depreciation"]) + valueadj + writeoff - depadj;
            dr["closingbal"] = closingBalance;
        }

        // Runs in both branches and may raise the closing balance and trim the charges.
        ApplyResidualValueCheck(dr, valueadj, writeoff, depadj);

        dr["daysinuse"] = ((useEndDate - useStartDate).Days + 1) - NotUsed;
        // Progress columns use max() over table 4 here, where GetDepreciation uses sum().
        dr["progcost"] = C.Dbl(dtProgress.Compute("max(progcost)", "assetdetail_fid=" + dr["assetdetail_pid"])) +
            (C.Int(dr["subperiodopening"]) == 1 ? C.Dbl(dr["openingbal"]) + C.Dbl(dr["accdep"]) : C.Dbl(dr["accdep"]));
        dr["progdep"] = C.Dbl(dtProgress.Compute("max(progdep)", "assetdetail_fid=" + dr["assetdetail_pid"])) + C.Dbl(dr["accdep"]);
        dr["useStartDate"] = useStartDate.ToString("yyyy-MM-dd");
        dr["useEndDate"] = useEndDate.ToString("yyyy-MM-dd");
        dr["monthsinuse"] = GetMonthDiff(useStartDate, useEndDate);

        // Rounding comes last, after the residual check has trimmed the charges.
        RoundOff(dr);
    }
    #endregion

    #region SLM Method
    /// <summary>
    /// Straight-line charge on AssetCost less residual value. Shift charges spread the shift rate
    /// over working days, floored at 180 for seasonal factories and 240 otherwise, with shift days
    /// capped at that figure. Example: base 100000, double-shift rate 5, 120 days and 240 working
    /// days give 2500.
    /// </summary>
    public static void SLMDepMethod(DataRow dr, string calcType)
    {
        double totAmtForDepCalc = 0;
        totAmtForDepCalc = AssetCost - GetResidualValue(dr);

        double slmDeprRate = C.Dbl(dr["deprate"]);
        double dbShiftDeprRate = C.Dbl(dr["doubleshiftdeprate"]);
        double trShiftDeprRate = C.Dbl(dr["tripleshiftdeprate"]);
        double addlDeprRate = C.Dbl(dr["addldeprate"]);

        int ttlWorkingDays = C.Int(dr["totalWorkingDays"]);
        if (SeasonalFactory)
        {
            ttlWorkingDays = ttlWorkingDays < 180 ? 180 : ttlWorkingDays;
        }
        else
        {
            ttlWorkingDays = ttlWorkingDays < 240 ? 240 : ttlWorkingDays;
        }

        DblShift = DblShift > ttlWorkingDays ? ttlWorkingDays : DblShift;
        TplShift = TplShift > ttlWorkingDays ? ttlWorkingDays : TplShift;

        dr["depdouble"] = Math.Round(((totAmtForDepCalc * dbShiftDeprRate / 100) * DblShift) / ttlWorkingDays, 2);
        dr["deptriple"] = Math.Round(((totAmtForDepCalc * trShiftDeprRate / 100) * TplShift) / ttlWorkingDays, 2);

        // Day mode prorates by days used over period days: base 100000, rate 10, 183 window days,
        // 3 idle days and 365 period days give 10000 times 180 / 365 = 4931.51. With days180dep,
        // the full annual charge applies.
        if (calcType == "D")
        {

            if (C.Bool(dr["days180dep"]))
            {
                dr["depreciation"] = Math.Round((totAmtForDepCalc * slmDeprRate / 100), 2);
            }
            else
            {
                dr["depreciation"] = Math.Round((totAmtForDepCalc * slmDeprRate / 100) * (ActualDays - NotUsed) / TotalDays, 2);
            }

            dr["depaddl"] = Math.Round((totAmtForDepCalc * addlDeprRate / 100) * (ActualDays - NotUsed) / TotalDays, 2);
        }
        else
        {
            // Month mode takes window months over 12 less idle days over period days: 10000 times
            // 6 / 12 minus 10000 times 10 / 365 = 4726.03.
            if (C.Bool(dr["days180dep"]))
            {
                dr["depreciation"] = Math.Round((totAmtForDepCalc * slmDeprRate / 100), 2);
            }
            else
            {
                dr["depreciation"] = Math.Round((totAmtForDepCalc * slmDeprRate / 100) * GetMonthDiff(DtStart, DtEnd) / 12 - (totAmtForDepCalc * slmDeprRate / 100) * NotUsed / TotalDays, 2);
            }

            dr["depaddl"] = Math.Round((totAmtForDepCalc * addlDeprRate / 100) * GetMonthDiff(DtStart, DtEnd) / 12 - (totAmtForDepCalc * addlDeprRate / 100) * NotUsed / TotalDays, 2);
        }
    }
    #endregion

    #region WDV Method
    /// <summary>
    /// Written-down-value charge on AssetCostForDepr. Entries dated before the sub-period adjust
    /// the balance first, non-D entries adding and D entries subtracting; later entries re-base it,
    /// so each stretch is charged on the balance current then. Day mode splits the window at entry
    /// dates, month mode steps month by month; shift charges use working days in day mode and
    /// period days in month mode.
    /// </summary>
    public static void WDVDepMethod(DataRow dr, string calcType)
    {
        DataTable dtwr = DsDep.Tables[1];
        DataTable dtshift = DsDep.Tables[2];

        double deprRate = C.Dbl(dr["deprate"]);
        double dbShiftDeprRate = C.Dbl(dr["doubleshiftdeprate"]);
        double trShiftDeprRate = C.Dbl(dr["tripleshiftdeprate"]);
        double addlDeprRate = C.Dbl(dr["addldeprate"]);

        double plainDepr = 0;
        double addlDepr = 0;
        double dblDepr = 0;
        double trpDepr = 0;

        double assetCostForWDVDepr = AssetCostForDepr;

        int dblShiftDays = 0;
        int trpShiftDays = 0;
        int prevDays = 0;
        int subTotalDays = 0;

        double wdvPrevPdWo = 0, wdvPrevPdWo_D = 0;

        int ttlWorkingDays = C.Int(dr["totalWorkingDays"]);
        if (SeasonalFactory)
        {
            ttlWorkingDays = ttlWorkingDays < 180 ? 180 : ttlWorkingDays;
        }
        else
        {
            ttlWorkingDays = ttlWorkingDays < 240 ? 240 : ttlWorkingDays;
        }

        if (calcType == "D")
        {
            // Earlier entries here include ones dated on SubDtFrom; month mode takes only those
            // strictly before it.
            wdvPrevPdWo = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type<>'D' and assetwriteoffdate <='" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            assetCostForWDVDepr += wdvPrevPdWo;

            wdvPrevPdWo_D = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D' and assetwriteoffdate <='" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            assetCostForWDVDepr += (wdvPrevPdWo_D) * -1;

            // Entries after DtStart up to DtEnd are copied out through the default view's filter,
            // and blank rows dated DtStart and DtEnd are added at both ends, so neighbouring rows
            // bound each segment. The filter stays on the table's DefaultView.
            DataView dv = dtwr.DefaultView;
            dv.RowFilter = "assetdetail_fid=" + dr["assetdetail_pid"] + " and assetwriteoffdate >'" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' ";
            dtwr = dtwr.DefaultView.ToTable();

            DataRow drins = dtwr.NewRow();
            dtwr.Rows.InsertAt(drins, 0);

            drins = dtwr.NewRow();
            dtwr.Rows.Add(drins);

            TimeSpan ts = new TimeSpan();

            dtwr.Rows[0]["assetwriteoffdate"] = DtStart;
            dtwr.Rows[dtwr.Rows.Count - 1]["assetwriteoffdate"] = DtEnd;

            // Each segment runs from the previous boundary to this one, and only the last adds 1
            // to include DtEnd. Example: 1 Apr to 30 Sep with one entry on 1 Jul gives 91 + 92 =
            // 183 days, the inclusive window length.
            for (int i = 1; i < dtwr.Rows.Count; i++)
            {
                DateTime dt1 = C.Date(dtwr.Rows[i - 1]["assetwriteoffdate"]);
                DateTime dt2 = C.Date(dtwr.Rows[i]["assetwriteoffdate"]);

                ts = dt2.Subtract(dt1);
                if (i == dtwr.Rows.Count - 1)
                    subTotalDays = ts.Days + 1;
                else
                    subTotalDays = ts.Days;

                prevDays = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + dt1.ToString("yyyy-MM-dd") + "' and shiftdate <='" + C.Date(dtwr.Rows[i]["assetwriteoffdate"]).ToString("yyyy-MM-dd") + "' and shiftused=0"));
                dblShiftDays = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + dt1.ToString("yyyy-MM-dd") + "' and shiftdate <='" + C.Date(dtwr.Rows[i]["assetwriteoffdate"]).ToString("yyyy-MM-dd") + "' and shiftused=1"));
                trpShiftDays = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + dt1.ToString("yyyy-MM-dd") + "' and shiftdate <='" + C.Date(dtwr.Rows[i]["assetwriteoffdate"]).ToString("yyyy-MM-dd") + "' and shiftused=2"));

                if (Consider365Days && subTotalDays == 366) subTotalDays = 365;
                if (Consider365Days && prevDays == 366) prevDays = 365;
                if (Consider365Days && dblShiftDays == 366) dblShiftDays = 365;
                if (Consider365Days && trpShiftDays == 366) trpShiftDays = 365;

                dblShiftDays = dblShiftDays > ttlWorkingDays ? ttlWorkingDays : dblShiftDays;
                trpShiftDays = trpShiftDays > ttlWorkingDays ? ttlWorkingDays : trpShiftDays;

                // Charges accrue on the current balance, and idle days come off the plain and
                // additional charges only. After each segment, the entry ending it changes the
                // balance, D entries reducing it.
                trpDepr += assetCostForWDVDepr * trShiftDeprRate / 100 * trpShiftDays/ ttlWorkingDays;
                dblDepr += assetCostForWDVDepr * dbShiftDeprRate / 100 * dblShiftDays/ ttlWorkingDays;

                plainDepr += (assetCostForWDVDepr * deprRate / 100 * (subTotalDays - prevDays) / TotalDays);
                addlDepr += (assetCostForWDVDepr * addlDeprRate / 100 * (subTotalDays - prevDays) / TotalDays);

                assetCostForWDVDepr += (C.Str(dtwr.Rows[i]["type"]).ToLower() == "d") ? -1 * C.Dbl(dtwr.Rows[i]["assetwriteoffvalue"]) : C.Dbl(dtwr.Rows[i]["assetwriteoffvalue"]);
            }
        }
        else
        {
           
            wdvPrevPdWo = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type<>'D' and assetwriteoffdate <'" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            assetCostForWDVDepr += wdvPrevPdWo;

            wdvPrevPdWo_D = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D' and assetwriteoffdate <'" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            assetCostForWDVDepr += (wdvPrevPdWo_D) * -1;
			
            // Steps by calendar months from DtStart to DtEnd; each step's shift and idle counts
            // run from the first of its month to the day before the next step.
            for (DateTime dt1 = DtStart; dt1 <= DtEnd; dt1 = dt1.AddMonths(1))
            {
                DateTime fromDt = new DateTime(dt1.Year, dt1.Month, 1);
                string fromDtStr = fromDt.ToString("yyyy-MM-dd");
                string toDtStr = dt1.AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd");

                // These bound the month before the step: for a step on 1 May, the previous day is
                // 30 Apr and April has 30 days, giving 1 Apr to 30 Apr.
                DateTime psFromDt = dt1.Subtract(new TimeSpan(DateTime.DaysInMonth(dt1.Subtract(new TimeSpan(1, 0, 0, 0)).Year, dt1.Subtract(new TimeSpan(1, 0, 0, 0)).Month), 0, 0, 0));
                string psFromDtStr = psFromDt.ToString("yyyy-MM-dd");
                string psToDtStr = dt1.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd");

                double openingWriteoff_P = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type <>'D' and assetwriteoffdate >='" + psFromDtStr + "' and assetwriteoffdate <='" + psToDtStr + "'"));
                double openingWriteoff_D = C.Dbl(dtwr.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D' and assetwriteoffdate >='" + psFromDtStr + "' and assetwriteoffdate <='" + psToDtStr + "'"));

                prevDays = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + fromDtStr + "' and shiftdate <='" + toDtStr + "' and shiftused=0"));
                dblShiftDays = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + fromDtStr + "' and shiftdate <='" + toDtStr + "' and shiftused=1"));
                trpShiftDays = C.Int(dtshift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + fromDtStr + "' and shiftdate <='" + toDtStr + "' and shiftused=2"));

                // Each month charges a twelfth of the annual amount less idle days over period
                // days, rounded per month: 120000 at 15 percent with 2 idle days gives 1500 -
                // 98.63 = 1401.37.
                trpDepr += Math.Round(assetCostForWDVDepr * trShiftDeprRate / 100 * trpShiftDays/ TotalDays, 2);
                dblDepr += Math.Round(assetCostForWDVDepr * dbShiftDeprRate / 100 * dblShiftDays/ TotalDays, 2);

                plainDepr += Math.Round((assetCostForWDVDepr * deprRate / 100) * 1 / 12 - (assetCostForWDVDepr * deprRate / 100 * prevDays / TotalDays), 2);
                addlDepr += Math.Round((assetCostForWDVDepr * addlDeprRate / 100) * 1 / 12 - (assetCostForWDVDepr * addlDeprRate / 100 * prevDays / TotalDays), 2);

                // After the month's charge, entries dated in the month before the step change the
                // balance.
                assetCostForWDVDepr += openingWriteoff_P + (openingWriteoff_D * -1);
            }
        }

        dr["depdouble"] = Math.Round(dblDepr, 2);
        dr["deptriple"] = Math.Round(trpDepr, 2);

        // With days180dep, the charge is the full annual rate on the final balance, replacing the
        // accumulated segment or monthly amounts.
        if (C.Bool(dr["days180dep"]))
        {
            dr["depreciation"] = Math.Round(assetCostForWDVDepr * deprRate / 100, 2);
        }
        else
        {
            dr["depreciation"] = Math.Round(plainDepr, 2);
        }
        dr["depaddl"] = Math.Round(addlDepr, 2);
    }
    #endregion

    #region No Depreciation
    public static void NODepMethod(DataRow dr)
    {
        dr["depdouble"] = 0;
        dr["deptriple"] = 0;
        dr["depreciation"] = 0;
        dr["depaddl"] = 0;
    }
    #endregion

    #endregion

    #region Calculate Depreciation based on Estimated Expiry
     
    /// <summary>
    /// Recomputes the four charges from the estimated life expiry date instead of the row rate. The
    /// base comes from AssetCostForDepr and AssetCostForDepr_Period, with residual value added back
    /// according to method flags. WDV derives a rate that brings the base to residual value at
    /// expiry, DDBM doubles the straight-line rate and SLM spreads evenly; the derived rate is
    /// written back to the row.
    /// </summary>
    private static void CalcDeprBasedOnExpiry(DataRow dr, bool soldstatus, bool discardstatus)
    {
        DataTable dtShift = DsDep.Tables[2];

        double mainAmt = 0;
        double plainDepr = 0;
        double dblDepr = 0;
        double trpDepr = 0;

        DateTime useDate = C.Date(dr["usedate"]);
        DateTime expiryDate = C.Date(dr["estimatedlifeexpirydate"]);

        DateTime assetSaleDate = C.Date(dr["assetsaledate"]);
        DateTime assetDiscardDate = C.Date(dr["assetdiscarddate"]);

        // An expiry year of 1950 or earlier counts as no expiry date and keeps the charges set
        // earlier.
        if (expiryDate.Year <= 1950) return;

        AssetCostQuantityWise = OriginalAssetCost;
        if (C.Int(dr["quantitywisedepr"]) == 1 && C.Dbl(dr["quantity"]) > 1)
        {
            AssetCostQuantityWise = OriginalAssetCost / C.Dbl(dr["quantity"]);
        }

        // An asset whose per-unit original cost is within the write-off limit, first used in this
        // period, keeps the write-off figures already set.
        if (AssetCostQuantityWise <= C.Dbl(dr["writeoffbelowlimit"]) && useDate >= DtFrom && useDate <= DtTo)
            return;

        double residualVal = GetResidualValue(dr);
        double origResidualVal = residualVal;

        mainAmt = AssetCostForDepr;
        double mainAmtPeriodWise = AssetCostForDepr_Period;

        // Residual value goes back into the base for WDV unless WDVResidualValueBeforeDepr is set,
        // for DDBM when DDBMResidualValueAfterDepr is set, and for other methods when
        // SLMResidualValueAfterDepr is set; DDBM leaves the period-wise base unchanged.
        if (C.Str(dr["depmethod_fid"]) == "WDV")
        {
            if (Users.WDVResidualValueBeforeDepr)
            {
                mainAmt = AssetCostForDepr;
                mainAmtPeriodWise = AssetCostForDepr_Period;
            }
            else
            {
                mainAmt = AssetCostForDepr + origResidualVal;
                mainAmtPeriodWise = AssetCostForDepr_Period + origResidualVal;
            }
        }
        else if (C.Str(dr["depmethod_fid"]) == "DDBM")
        {
            if (Users.DDBMResidualValueAfterDepr)
                mainAmt = AssetCostForDepr + origResidualVal;
            else
                mainAmt = AssetCostForDepr;
        }
        else
        {
            if (Users.SLMResidualValueAfterDepr)
            {
                mainAmt = AssetCostForDepr + origResidualVal;
                mainAmtPeriodWise = AssetCostForDepr_Period + origResidualVal;
            }
            else
            {
                mainAmt = AssetCostForDepr;
                mainAmtPeriodWise = AssetCostForDepr_Period;
            }
        }

        // From here useDate is the window start, so distances to expiry are measured from DtStart.
        useDate = DtStart;

        string calcType = C.Str(DsDep.Tables[3].Rows[0]["CalcType"]);

        double newDep = 0, calWdvRt = 0;

        // Residual values of zero or less become 0.1 in the rate formulas, so a WDV rate stays
        // below 1.
        residualVal = residualVal <= 0 ? .1 : residualVal;

        if (calcType == "D")
        {
            TimeSpan dd = expiryDate - useDate;
            // Inclusive days from the window start to expiry; zero or less leaves every charge at
            // zero.
            double daysToExpiry = dd.Days + 1;

            double DblShiftDays = C.Int(dtShift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=1"));
            double TplShiftDays = C.Int(dtShift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=2"));

            if (daysToExpiry > 0)
            {
                if (C.Str(dr["depmethod_fid"]) == "WDV")
                {
                    double Diff = 0;

                    if (Users.SubPeriodWiseDepr)
                    {
                        // Rate = 1 - (residual / base) ^ (1 / years). Example: base 100000,
                        // residual 5000, about 5 years: 0.05 ^ 0.2 is about 0.549, so the rate is
                        // about 0.451 and a 91-day window in a 365-day period charges about 11237.
                        double Years = (daysToExpiry / 365);
                        if (mainAmt > 0)
                            calWdvRt = 1 - Math.Pow(residualVal / mainAmt, 1 / Years); ;

                        double PerDay = (mainAmt * calWdvRt) / ((DtTo - DtFrom).Days + 1);
                        plainDepr = Math.Round(PerDay * ((DtEnd - DtStart).Days + 1), 2);
                    }
                    else
                    {

                        // Without sub-period-wise depreciation, years run from the later of
                        // usedate and period start, and the period-wise base is used.
                        daysToExpiry = ((expiryDate - (C.Date(dr["usedate"]) > DtFrom ? C.Date(dr["usedate"]) : DtFrom)).Days + 1);
                        double Years = (daysToExpiry / 365);

                        Diff = 0;

                        // With under a year left and expiry inside the period, one year is used,
                        // so the rate is 1 - residual / base.
                        if (daysToExpiry < 365 && expiryDate <= DtTo)
                        {
                            Years = 1;
                            if (mainAmt > 0)
                                calWdvRt = 1 - Math.Pow(residualVal / mainAmtPeriodWise, 1 / Years); ;

                            double calDepreciation = (mainAmtPeriodWise * calWdvRt);

                            double PerDay = calDepreciation / ((DtTo - DtFrom).Days + 1);
                            plainDepr = Math.Round(PerDay * ((DtEnd - DtStart).Days + 1), 2);

                            // With Users.DevideBydaysIfAssetExpire, the charge becomes a
                            // straight-line daily amount down to residual value over the remaining
                            // days, charged from SubDtFrom to the earliest of SubDtTo, expiry,
                            // sale and discard; dates equal to DateTime.MinValue are ignored.
                            if (Users.DevideBydaysIfAssetExpire)
                            {
                                Diff = (mainAmtPeriodWise - residualVal) / daysToExpiry;
                                DateTime useEndDate = new DateTime();

                                useEndDate = SubDtTo;
                                if (useEndDate > expiryDate && expiryDate != DateTime.MinValue)
                                    useEndDate = expiryDate;

                                if (useEndDate > assetSaleDate && assetSaleDate != DateTime.MinValue)
                                    useEndDate = assetSaleDate;

                                if (useEndDate > assetDiscardDate && assetDiscardDate != DateTime.MinValue)
                                    useEndDate = assetDiscardDate;

                                newDep = (useEndDate - SubDtFrom).Days + 1;
                                plainDepr = Diff * newDep;
                            }
                        }
                        else
                        {
                            if (mainAmt > 0)
                                calWdvRt = 1 - Math.Pow(residualVal / mainAmtPeriodWise, 1 / Years); ;

                            double calDepreciation = (mainAmtPeriodWise * calWdvRt);

                            double PerDay = calDepreciation / ((DtTo - DtFrom).Days + 1);
                            plainDepr = Math.Round(PerDay * ((DtEnd - DtStart).Days + 1), 2);
                        }
                    }

                    // Double shifts use half the derived rate and triple shifts all of it; working
                    // days become the period's inclusive length, so the row's totalWorkingDays is
                    // overwritten.
                    double dblRate = calWdvRt * 0.5;
                    double trpRate = calWdvRt;

                    int ttlWorkingDays = C.Int(dr["totalWorkingDays"]);

                    TimeSpan ts = DtTo - DtFrom;
                    ttlWorkingDays = ts.Days + 1;

                    DblShiftDays = DblShiftDays > ttlWorkingDays ? ttlWorkingDays : DblShiftDays;
                    TplShiftDays = TplShiftDays > ttlWorkingDays ? ttlWorkingDays : TplShiftDays;

                    dblDepr = mainAmt * dblRate * DblShiftDays / ttlWorkingDays;
                    trpDepr = mainAmt * trpRate * TplShiftDays / ttlWorkingDays;

                }
                else if (C.Str(dr["depmethod_fid"]) == "DDBM")
                {
                    // DDBM day mode: the cost cancels, so the daily rate is 2 / days from usedate
                    // to expiry. Example: 1826 days, a 91-day window and base 100000 give 100000
                    // times 2 times 91 / 1826 = 9967.14 and a window rate of 9.97 percent.
                    TimeSpan ts = DtEnd - DtStart;
                    int prdDays = ts.Days + 1;

                    TimeSpan ts1 = expiryDate - C.Date(dr["usedate"]);
                    daysToExpiry = ts1.Days + 1;

                    double perday = AssetOriginalCost / daysToExpiry;
                    double rt = perday / AssetOriginalCost * 2;

                    plainDepr = Math.Round(mainAmt * rt * prdDays, 2);
                    calWdvRt = Math.Round(rt * 100 * prdDays, 2);
                }
                else
                {
                    // Depreciation calculation for SLM mehtod issue
                    DateTime perDaydep = new DateTime();
                    // SLM spreads the base evenly per day from the later of the company opening
                    // period and usedate to expiry, or from DtStart_Period when
                    // Users.SlmExpiryRateConstant is set; each double-shift day adds half a day's
                    // amount, each triple-shift day a full one.
                    if (DtStart_CompanyPeriod > C.Date(dr["usedate"]))
                    {
                        perDaydep = DtStart_CompanyPeriod;
                    }
                    else
                    {
                        perDaydep = C.Date(dr["usedate"]);
                    }
                    double perDayDepVal = mainAmt / ((expiryDate - perDaydep).Days + 1);

                    if (Users.SlmExpiryRateConstant)
                        perDayDepVal = mainAmt / ((expiryDate - DtStart_Period).Days + 1);

                    plainDepr = Math.Round(perDayDepVal * ((DtEnd - DtStart).Days + 1), 2);

                    if (DblShiftDays > 0)
                        dblDepr = Math.Round(perDayDepVal * DblShiftDays * 0.5, 2);
                    if (TplShiftDays > 0)
                        trpDepr = Math.Round(perDayDepVal * TplShiftDays, 2);
                }
            }
        }
        else if (calcType == "M")
        {
            // Month mode counts months from the window start to expiry; zero months leaves every
            // charge at zero. The shift counts are still days taken from the shift table.
            int monthsToExpiry = GetMonthDiff(useDate, expiryDate);

            double DblShiftMonth = C.Int(dtShift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=1"));
            double TplShiftMonth = C.Int(dtShift.Compute("count(assetdetail_fid)", "assetdetail_fid=" + C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=2"));

            if (monthsToExpiry > 0)
            {
                if (C.Str(dr["depmethod_fid"]) == "WDV")
                {
                    // Same WDV rate with years = months / 12, charged per month of the window.
                    if (Users.SubPeriodWiseDepr)
                    {
                        if (mainAmt > 0)
                            calWdvRt = 1 - Math.Pow(residualVal / mainAmt, 1 / ((double)monthsToExpiry / 12));

                        plainDepr = Math.Round(mainAmt * calWdvRt / 12 * GetMonthDiff(DtStart, DtEnd), 2);
                    }
                    else
                    {
                        monthsToExpiry = GetMonthDiff(C.Date(dr["usedate"]) > DtFrom ? C.Date(dr["usedate"]) : DtFrom, expiryDate);

                        // With under 12 months left and expiry inside the period, a one-year rate
                        // of 1 - residual / base is used.
                        if (monthsToExpiry < 12 && expiryDate <= DtTo)
                        {
                            if (mainAmt > 0)
                                calWdvRt = 1 - Math.Pow(residualVal / mainAmtPeriodWise, 1);

                            plainDepr = Math.Round(mainAmtPeriodWise * calWdvRt / 12 * GetMonthDiff(DtStart, DtEnd), 2);
                        }
                        else
                        {
                            if (mainAmt > 0)
                                calWdvRt = 1 - Math.Pow(residualVal / mainAmtPeriodWise, 1 / ((double)monthsToExpiry / 12));

                            plainDepr = Math.Round(mainAmtPeriodWise * calWdvRt / 12 * GetMonthDiff(DtStart, DtEnd), 2);
                        }
                    }

                    double dblRate = calWdvRt * 0.5;
                    double trpRate = calWdvRt;

                    // Month-mode shift charges divide shift days by the period's day count.
                    dblDepr = Math.Round((mainAmt * dblRate * DblShiftMonth) / TotalDays, 2);
                    trpDepr = Math.Round((mainAmt * trpRate * TplShiftMonth) / TotalDays, 2);
                }
                else if (C.Str(dr["depmethod_fid"]) == "DDBM")
                {
                    // DDBM month mode: the monthly rate is 2 / months from usedate to expiry, so
                    // 60 months and a 3-month window charge 10 percent of the base.
                    monthsToExpiry = GetMonthDiff(C.Date(dr["usedate"]), expiryDate);

                    double perday = AssetOriginalCost / monthsToExpiry;
                    double rt = perday / AssetOriginalCost * 2;

                    plainDepr = Math.Round(mainAmt * rt * GetMonthDiff(DtStart, DtEnd), 2);
                    calWdvRt = Math.Round(rt * 100 * GetMonthDiff(DtStart, DtEnd), 2);
                }
                else
                {
                    // SLM month mode: base over months to expiry, or over months from
                    // DtStart_Period with the constant-rate flag, times window months.
                    double perMonthDepVal = mainAmt / monthsToExpiry;

                    if (Users.SlmExpiryRateConstant)
                        perMonthDepVal = mainAmt / GetMonthDiff(DtStart_Period, expiryDate);

                    plainDepr = Math.Round(perMonthDepVal * GetMonthDiff(DtStart, DtEnd), 2);

                    if (DblShiftMonth > 0)
                        dblDepr = Math.Round(perMonthDepVal * DblShiftMonth * 0.5, 2);
                    if (TplShiftMonth > 0)
                        trpDepr = Math.Round(perMonthDepVal * TplShiftMonth, 2);
                }
            }
        }

        // A negative plain charge becomes zero, and depaddl is cleared on every run that reaches
        // this point.
        plainDepr = plainDepr <= 0 ? 0 : plainDepr;

        dr["depreciation"] = plainDepr;
        dr["depdouble"] = dblDepr;
        dr["deptriple"] = trpDepr;
        dr["depaddl"] = 0;

        // The rate column is rewritten as a percentage: the WDV rate times 100, DDBM's window rate
        // as it is, and for SLM the charge over the base. Skipped when the base is zero or less.
        if (mainAmt > 0)
            dr["depRate"] = C.Str(dr["depmethod_fid"]) == "WDV" ? calWdvRt * 100 :
                C.Str(dr["depmethod_fid"]) == "DDBM" ? calWdvRt : Math.Round(plainDepr * 100 / mainAmt, 2);
    }
    #endregion

    #region GetResidualValue
    /// <summary>
    /// Residual value from the row, falling back to the category's value and type when the row's
    /// value is zero or less. "=" is a fixed amount and "%" a percentage of cost capped at 100; any
    /// other type gives 0. Example: cost 50000 at 5% gives 2500. Users.ResidualValueRoundOff rounds
    /// the result to whole units.
    /// </summary>
    public static double GetResidualValue(DataRow dr)
    {
        double val = 0;

        double dbResiudalValue = C.Dbl(dr["residualvalue"]);
        string resType = C.Str(dr["residualtype"]).Trim();

        if (dbResiudalValue <= 0)
        {
            dbResiudalValue = C.Dbl(dr["cat_residualvalue"]);
            resType = C.Str(dr["cat_residualtype"]).Trim();
        }

        if (dbResiudalValue > 0)
        {
            if (resType == "=")
            {
                if (Users.ResidualValueRoundOff)
                    val = Math.Round(dbResiudalValue);
                else
                    val = dbResiudalValue;
            }
            else if (resType == "%")
            {
                dbResiudalValue = dbResiudalValue > 100 ? 100 : dbResiudalValue;

                if (Users.ResidualValueRoundOff)
                    val = Math.Round(C.Dbl(dr["cost"]) * dbResiudalValue / 100);
                else
                    val = C.Dbl(dr["cost"]) * dbResiudalValue / 100;
            }
        }
        return val;
    }
    #endregion

    #region Apply Residual Value Check

    /// <summary>
    /// Keeps the closing balance from dropping below residual value. For rows with a cost, residual
    /// is capped at the opening balance, or at cost added when there is none. If closing falls
    /// below it, closing becomes the residual and charges are cut in the order additional, triple,
    /// double, plain until they fit.
    /// </summary>
    public static void ApplyResidualValueCheck(DataRow dr, double valueAdj, double writeoff, double depAdj)
    {
        double openingBal = C.Dbl(dr["openingbal"]) <= 0 ? C.Dbl(dr["costadd"]) : C.Dbl(dr["openingbal"]);

        double residualVal = GetResidualValue(dr);
        if (C.Dbl(dr["cost"]) > 0)
        {
            residualVal = residualVal > openingBal ? openingBal : residualVal;

            if (C.Dbl(dr["closingbal"]) < residualVal)
            {
                dr["closingbal"] = residualVal;

                // Example: opening 10000, residual 1000, charges 8000 plain, 1500 double, 500
                // additional: 9000 is allowed, so additional goes to 0, triple stays 0 and double
                // drops to 1000.
                double openingCost = C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) + valueAdj + writeoff - depAdj - residualVal;
                if (C.Dbl(dr["depreciation"]) + C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depaddl"]) > openingCost)
                {

                    dr["depaddl"] = Math.Max(0, openingCost - (C.Dbl(dr["depreciation"]) + C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"])));

                    if (C.Dbl(dr["depreciation"]) + C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depaddl"]) > openingCost)
                        dr["deptriple"] = Math.Max(0, openingCost - (C.Dbl(dr["depreciation"]) + C.Dbl(dr["depdouble"]) + C.Dbl(dr["depaddl"])));

                    if (C.Dbl(dr["depreciation"]) + C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depaddl"]) > openingCost)
                        dr["depdouble"] = Math.Max(0, openingCost - (C.Dbl(dr["depreciation"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depaddl"])));

                    if (C.Dbl(dr["depreciation"]) + C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depaddl"]) > openingCost)
                        dr["depreciation"] = Math.Max(0, openingCost - (C.Dbl(dr["depdouble"]) + C.Dbl(dr["deptriple"]) + C.Dbl(dr["depaddl"])));
                }
            }
        }
        else
        {
            // Rows without cost: a forex row with a residual value and closing at or below it, or
            // another row with a positive closing at or below residual, is set to residual with
            // the whole excess charged as plain depreciation.
            if (C.Str(dr["inwardtype_fid"]) == "forex" && residualVal > 0 && C.Dbl(dr["closingbal"]) <= residualVal)
            {
                dr["closingbal"] = residualVal;

                dr["depreciation"] = C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) + valueAdj + writeoff - depAdj - residualVal;

                dr["depdouble"] = dr["deptriple"] = dr["depaddl"] = 0;
            }
            else if (C.Str(dr["inwardtype_fid"]) != "forex" && C.Dbl(dr["closingbal"]) <= residualVal && C.Dbl(dr["closingbal"]) > 0)
            {
                dr["closingbal"] = residualVal;
                dr["depreciation"] = C.Dbl(dr["openingbal"]) + C.Dbl(dr["costadd"]) + valueAdj + writeoff - depAdj - residualVal;

                dr["depdouble"] = dr["deptriple"] = dr["depaddl"] = 0;
            }
        }

    }
    #endregion

    #region CheckForImpairmentStatus
    /// <summary>
    /// Impairment status 1 with second status 0 suppresses every charge for the row.
    /// </summary>
    private static void CheckForImpairmentStatus(DataRow dr)
    {
        if (C.Int(dr["impstatus1"]) == 1 && C.Int(dr["impstatus2"]) == 0)
        {
            dr["depdouble"] = 0;
            dr["deptriple"] = 0;
            dr["depreciation"] = 0;
            dr["depaddl"] = 0;
        }
    }
    #endregion
}
