/*
 * Imports per-asset depreciation balances for one book, period and subperiod from an on-screen
 * grid into tbl_assetdetailbalances, and then rebuilds the aggregated tbl_assetdetailbalancesview
 * rows for that scope. InsertData reads the import parameters from a Hashtable and makes sure the
 * imported column exists. It then walks the grid rows, looking up each asset code with one large
 * query and reading the amounts from the cells. Each row's closing balance is either taken from
 * the grid or derived, then held at or above a residual floor and forced to zero on sale or
 * discard. In Add mode the row is written with a delete followed by an insert. The per-row amounts
 * live in class fields because ApplyResidualValueCheck reads and overwrites them, so it must run
 * after they are all set. Failures are appended to a shared StringBuilder log and the grid row is
 * painted red. GetStringData separately resolves the previous period or subperiod id for a book.
 */
#region
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DAL;
using FieldNames;
using MySql.Data.MySqlClient;
#endregion

namespace MySqlDb
{
    /// <summary>
    /// MySQL implementation of the FamsData import for depreciation balances; keeps the grid and
    /// progress controls given to the constructor plus the state of the row currently being
    /// imported.
    /// </summary>
    public class AssetDepreciation : FamsData
    {
        /// <summary>
        /// Runs every SQL statement in this class; each call writes its error text into dtr.Err
        /// through the out parameter, so dtr.Err reflects only the most recent call.
        /// </summary>
        private readonly DataTier dtr = new DataTier();

        /// <summary>
        /// Escaped once in InsertData and then concatenated inside quotes into every query and
        /// statement that filters by book.
        /// </summary>
        private string BookID = string.Empty;
        private DataTable dtBook;
        private DataGridView dgData;
        private DataGridView dgMapFields;
        private ProgressBar pb;
        private Label lbl_pb;
        /// <summary>
        /// Error log for the current import; rebuilt at the start of each InsertData call and
        /// copied into the out string after each reported problem or written row.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Numeric ids kept as strings; PeriodID and SubPeriodID are placed directly into the
        /// lookup query, and the others go through Conversion.C.Int first.
        /// </summary>
        string PeriodID = string.Empty;
        string SubPeriodID = string.Empty;
        /// <summary>
        /// Previous period and subperiod ids; the lookup query uses them to fetch last subperiod's
        /// closing balance, which becomes the opening balance when the grid does not supply one.
        /// </summary>
        string PrevPeriodID = string.Empty;
        string PrevSubPreriodID = string.Empty;
        /// <summary>
        /// Subperiod bounds: the start date is the cutoff for the progressive totals and impairment
        /// checks, and both dates are the defaults for blank use start and end dates.
        /// </summary>
        DateTime SubDtFrom=DateTime.MinValue;
        DateTime SubDtTo = DateTime.MinValue;
        /// <summary>
        /// True means the grid column supplies the opening or closing balance; false means the
        /// value is fetched (opening) or computed (closing).
        /// </summary>
        bool isopeningbal = true, isclosingbal = true;
        string assetcode = string.Empty;
        string assetdesc = string.Empty;
        /// <summary>
        /// Per-row amounts, reset to zero at the top of each loop pass; they are fields so
        /// ApplyResidualValueCheck can read and replace closingbalance and the depreciation
        /// figures.
        /// </summary>
        private double openingbal;
        private double costaddition;
        private double writeoff;
        private double valueadj;
        private double depadj;
        private double depreciation;
        private double depdoubleshift;
        private double deptripleshift;
        private double closingbalance;
        private double depaddl;
        /// <summary>
        /// Database schema name, escaped and used to find the imported column in
        /// information_schema.
        /// </summary>
        string SchemaName = string.Empty;

        /// <summary>
        /// Keeps references only; InsertData reads dg's rows and colours its cells, and it drives
        /// passed_pb and passed_lbl_pb as progress indicators.
        /// </summary>
        public AssetDepreciation(DataGridView dg,ProgressBar passed_pb,Label passed_lbl_pb,DataGridView _dgMapFields)
        {
            dgData = dg;
            pb = passed_pb;
            lbl_pb = passed_lbl_pb;
            dgMapFields = _dgMapFields;
        }
        
        /// <summary>
        /// o must be a Hashtable carrying bookid, periodid, subperiodid, prevperiodid,
        /// prevsubperiodid, DtFrom, DtTo, IsOpening, IsClosing and DbName. The return value is the
        /// sum of the positive UpdateDB results for the rows written, and s receives the
        /// accumulated error log.
        /// </summary>
        public override int InsertData(object o, out string s)
        {
            string strsql = "";
            s = "";

            // Header of the error log with connection and company details; the row-level errors
            // follow the second separator.
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing Assets Depreciation :");
            sb.AppendLine("====================================================================");
            sb.AppendLine("");
            sb.AppendLine("Connected to server : " + Users.ServerName);
            sb.AppendLine("Database type : " + Users.DBType);
            sb.AppendLine("Database name : " + Users.DBName);
            sb.AppendLine("Importing data for company : " + Users.CompanyName);
            sb.AppendLine("Occurred at : " + DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
            sb.AppendLine("");
            sb.AppendLine("Error details :");
            sb.AppendLine("====================================================================");
            sb.AppendLine("");


            // Direct cast, so any other argument type throws InvalidCastException before anything
            // is written.
            Hashtable ht = (Hashtable)o;
            BookID = MySqlHelper.EscapeString(Conversion.C.Str(ht["bookid"]));
            PeriodID = Conversion.C.Str(ht["periodid"]);
            SubPeriodID = Conversion.C.Str(ht["subperiodid"]);
            PrevPeriodID = Conversion.C.Str(ht["prevperiodid"]);
            PrevSubPreriodID = Conversion.C.Str(ht["prevsubperiodid"]);
            SubDtFrom = Conversion.C.Date(ht["DtFrom"]);
            SubDtTo = Conversion.C.Date(ht["DtTo"]);
            isopeningbal = Conversion.C.Bool(ht["IsOpening"]);
            isclosingbal = Conversion.C.Bool(ht["IsClosing"]);
            SchemaName = MySqlHelper.EscapeString(Conversion.C.Str(ht["DbName"]));

            int rslt = 0;
            // Maximum equals the row count while Value is set to the loop index, so the bar stops
            // one step short of full.
            pb.Maximum = dgData.Rows.Count;
            pb.Minimum = 0;
            pb.Value = 0;

            int iNoColumn = 0;
            // Checks whether tbl_assetdetailbalances already has the imported column that every
            // insert below fills with 1.
            string sqlNoColumn = " select * from information_schema.COLUMNS  WHERE COLUMN_NAME='imported' AND TABLE_NAME='tbl_assetdetailbalances' and TABLE_SCHEMA='" + SchemaName + "'";

            DataTable Notable = dtr.ExecuteDataTable(sqlNoColumn, out dtr.Err);
            // When the column is missing it is added, and the lookup is repeated so that Notable
            // shows the new column; the loop condition then passes even if the ALTER reported zero
            // affected rows.
            if (Notable.Rows.Count <= 0)
            {
                string sqlAddColumn = "alter table tbl_assetdetailbalances add imported TINYINT(3)";
                iNoColumn = dtr.UpdateDB(sqlAddColumn, out dtr.Err);
                Notable = dtr.ExecuteDataTable(sqlNoColumn, out dtr.Err);
            }

            // No grid row is imported unless the imported column exists or was just added.
            if (iNoColumn > 0 || Notable.Rows.Count > 0)
            {
                for (int i = 0; i < dgData.RowCount; i++)
                {
                    // Clears every amount so that values from the previous row never leak into
                    // this one, including rows that are skipped later.
                    openingbal = costaddition= writeoff= valueadj= depadj= depreciation= depdoubleshift= deptripleshift= closingbalance = depaddl=0;

                    pb.Value = i;
                    // Label refresh and DoEvents every 100 rows (0, 100, 200, …) keep the window
                    // responsive without repainting on each row.
                    if (i % 100 == 0)
                    {
                        lbl_pb.Text = "Creating Record for Row " + i;
                        lbl_pb.Refresh();
                        Application.DoEvents();
                    }

                    // A row whose second cell has a Wheat background is skipped entirely: it is
                    // not looked up, not logged and not counted.
                    if(dgData.Rows[i].Cells[1].Style.BackColor == Color.Wheat)
                        continue;

                    var assetdetailbalances = new AssetDetailBalances();
                    // Only the "Add" mode writes rows; in any other mode the row is read and
                    // computed but nothing is stored.
                    string Mode = Users.Mode;

                    // Other Data
                    string strCol;
                    strCol = "Asset Code";
                    // The asset code is escaped because it is concatenated inside quotes into the
                    // lookup query.
                    assetcode = MySqlHelper.EscapeString(Conversion.C.Str(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value).Trim());

                    // One row per asset detail for this book, period and subperiod. Each
                    // category-level setting replaces the asset's own value when its default flag
                    // is set, and dependent or other assets with useparentdate take their parent's
                    // use and purchase dates. progcost and progdep total the balances of
                    // subperiods that start before SubDtFrom, and openingbal is the previous
                    // subperiod's closing balance. Only some of the selected columns are read
                    // below.
                    strsql = "SELECT  0 as rcd_fid,leasedate,estimatedlifeexpirydate,parentid,ownershiptype_fid,inwardtype_fid,isnotprorata,residualtype,residualvalue,overrideleasemethod,defaultdeprate, (select count(assetdetail_pid) from tbl_assetdetails as ad where ad.parentid=tbl_assetdetails.assetdetail_pid and purchasedate<tbl_subperiods.subperiodto) as children, quantitywisedepr,assettype_fid,quantity,periodfrom,opening, if(opening=1 and subperiodfrom=periodfrom,1,0) as subperiodopening, periodto,assetdetail_pid,asset_fid,assetdetaildescription,assetcode,barcode,cost,accdep,addldeprate, if((assettype_fid='dependent' or assettype_fid='other') and useparentdate=1,(select usedate from tbl_assetdetails as ad join tbl_assetcost as ac on ad.assetdetail_pid=ac.assetdetail_fid where book_fid='" + BookID + "' and  ad.assetdetail_pid = tbl_assetdetails.parentid limit 1),usedate) as usedate, if((assettype_fid='dependent' or assettype_fid='other') and useparentdate=1,(select purchasedate from tbl_assetdetails as ad where ad.assetdetail_pid = tbl_assetdetails.parentid),purchasedate) as purchasedate, Location_fid,Costcenter_fid,Custodian_fid,Department_fid,Assetuser_fid,AssetCategory_Fid, (select residualvalue from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1) as cat_residualvalue, (select residualtype from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1) as cat_residualtype, (select nousageperiod from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1) as isnotproratacategory, (select noprorataBlock from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1) as noprorataBlock, (select noprorataBlock_Month from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1) as noprorataBlock_Month, if(CalculateDeprOnExpiry,CalculateDeprOnExpiry,(select CalculateDeprOnExpiry_Category from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1)) as CalcOnExpiry,(select considerresidualwriteoff from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1) as ConsiderResidualWriteOff, if(default180,(select days180 from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),days180) as days180dep, if(default180,(select lessthan180rate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),lessthan180rate) as days180deprate, if(defaultdeprate,(select deprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),deprate) as deprate, if(defaultdeprate,(select depmethod_fid from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),depmethod_fid) as depmethod_fid, if(defaultshift,(select shiftapplicable from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),shiftapplicable) as shiftapplicable, if(defaultshift,(select doubledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),doubleshiftdeprate) as doubleshiftdeprate, if(defaultshift,(select tripledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),tripleshiftdeprate) as tripleshiftdeprate, if(defaultwriteoff,(select writeoffbelowlimit from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),writeoffbelowlimit) as writeoffbelowlimit, if(defaultwriteoff,(select writeoffwdvpercent from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),writeoffwdvpercent) as writeoffwdvpercent, if(defaultwriteoff,(select writeoffwdvpercentForSlmOnly from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid=tbl_assetrates.book_fid limit 1),writeoffwdvpercentForSlmOnly) as writeoffwdvpercentForSlmOnly, (SELECT assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsalevalue, (SELECT assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsaledate, (SELECT assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid limit 1) as assetdiscarddate, (select  1 from tbl_assetimpairment join tbl_assetimpairmentdetails on imp_pid=imp_fid where stopdep=1 and impdate <'" + SubDtFrom.ToString("yyyy-MM-dd") + "' and tbl_assetimpairment.book_fid='" + BookID + "' and (tbl_assetimpairmentdetails.assetdetail_fid=assetdetail_pid or tbl_assetimpairmentdetails.assetdetail_fid=ifnull(parentid,0)) order by impdate desc limit 1) as impstatus1, (select  1 from tbl_assetimpairment join tbl_assetimpairmentdetails on imp_pid=imp_fid where stopdep=0 and (impdate between '" + SubDtFrom.ToString("yyyy-MM-dd") + "' and '" + SubDtTo.ToString("yyyy-MM-dd") + "') and tbl_assetimpairment.book_fid='" + BookID + "' and (tbl_assetimpairmentdetails.assetdetail_fid=assetdetail_pid or tbl_assetimpairmentdetails.assetdetail_fid=ifnull(parentid,0)) order by impdate desc limit 1) as impstatus2, '' as assetsplitdate, (select (sum((case when (opening=1  and subperiodfrom=periodfrom) then openingbal else 0 end)+ifnull(costaddition,0)+ifnull(valueadj,0)+ifnull(writeoff,0) )) as progcost FROM tbl_assetdetailbalances tbldtlbal ,tbl_periods tblprd,tbl_subperiods tblsubprd, tbl_assetdetails  tblastdtl   where tbldtlbal.book_fid='" + BookID + "' and tbldtlbal.period_fid=tblprd.period_pid and tbldtlbal.subperiod_fid=tblsubprd.subperiod_pid and tblsubprd.period_fid=tblprd.period_pid and tblsubprd.subperiodfrom<'" + SubDtFrom.ToString("yyyy-MM-dd") + "' and tbldtlbal.assetdetail_fid=tblastdtl.assetdetail_pid  and  tblastdtl.assetcode='" + Conversion.C.Str(assetcode) + "' and tblastdtl.company_fid=" + Users.CompanyId + " group by tbldtlbal.assetdetail_fid limit 1) as progcost, (select sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0)) as progdep FROM tbl_assetdetailbalances tbldtlbal,tbl_periods tblprd,tbl_subperiods tblsubprd,tbl_assetdetails  tblastdtl  where tbldtlbal.book_fid='" + BookID + "' and tbldtlbal.period_fid=tblprd.period_pid and tbldtlbal.subperiod_fid=tblsubprd.subperiod_pid and tblsubprd.period_fid=tblprd.period_pid and tblsubprd.subperiodfrom<'" + SubDtFrom.ToString("yyyy-MM-dd") + "' and tbldtlbal.assetdetail_fid=tblastdtl.assetdetail_pid  and  tblastdtl.assetcode='" + Conversion.C.Str(assetcode) + "'  and tblastdtl.company_fid=" + Users.CompanyId + "  group by tbldtlbal.assetdetail_fid limit 1) as progdep, (select closingbal from tbl_assetdetailbalances tbl_astblview,tbl_assetdetails tblastdtl where tbl_astblview.assetdetail_fid=tblastdtl.assetdetail_pid  and  tbl_astblview.period_fid=" + Conversion.C.Int(PrevPeriodID) + " and tbl_astblview.subperiod_fid=" + Conversion.C.Int(PrevSubPreriodID) + " and tbl_astblview.book_fid='" + Conversion.C.Str(BookID) + "' and tblastdtl.assetcode='" + Conversion.C.Str(assetcode) + "'  and tblastdtl.company_fid=" + Users.CompanyId + "  ) as openingbal FROM tbl_assets,tbl_assetdetails,tbl_assetcost,tbl_assetrates,tbl_periods,tbl_subperiods  where tbl_subperiods.period_fid = period_pid and asset_pid=asset_fid and assetdetail_pid=tbl_assetcost.assetdetail_fid and assetdetail_pid=tbl_assetrates.assetdetail_fid and tbl_assetrates.book_fid=tbl_assetcost.book_fid and tbl_assetrates.period_fid=period_pid  and tbl_assetdetails.company_fid=" + Users.CompanyId + " and tbl_assetrates.book_fid='" + BookID + "' and tbl_periods.book_fid='" + BookID + "' and period_pid=" + PeriodID + " and subperiod_pid=" + SubPeriodID + "  and assetcode='" + Conversion.C.Str(assetcode) + "'"; 

                    DataTable dt = dtr.ExecuteDataTable(strsql, out dtr.Err);

                    // An asset code with no match in this book and period is logged, its first
                    // cell is painted red, and the row is skipped.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        sb.AppendLine("Row " + (i + 1) + " : Asset Code " + assetcode + " not found for the selected book and period.");
                        dgData.Rows[i].Cells[0].Style.BackColor = Color.Red;
                        s = sb.ToString();
                        continue;
                    }

                    // If the code matches more than one detail row, only the first is used.
                    var dr = dt.Rows[0];

                    strCol = "Asset Description";
                    assetdesc = Conversion.C.Str(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value).Trim();

                    strCol = "Opening Balance";
                    // With IsOpening false the opening balance comes from the previous subperiod's
                    // closing balance in the query; otherwise it is the grid value.
                    if (!isopeningbal)
                    {
                        openingbal = Conversion.C.Dbl(dt.Rows[0]["openingbal"]);
                    }
                    else
                    {
                        openingbal = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);
                    }

                    strCol = "Cost Addition";
                    costaddition = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Write Off";
                    writeoff = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Value Adj";
                    valueadj = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Dep Adj";
                    depadj = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Depreciation";
                    depreciation = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Dep Double shift";
                    depdoubleshift = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Dep Triple Shift";
                    deptripleshift = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Depreciation Additional";
                    depaddl = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);

                    strCol = "Closing Balance";
                    // Derived closing balance, rounded to 4 places, with write-off added as
                    // entered; e.g. opening 1000 + addition 200 − depreciation 150 = 1050.
                    if (!isclosingbal)
                    {
                        closingbalance = Math.Round(openingbal
                      + costaddition + valueadj + writeoff - depadj - depreciation - depdoubleshift - deptripleshift - depaddl, 4);
                    }
                    else
                    {
                        closingbalance = Conversion.C.Dbl(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value);
                    }
                    // Runs after the closing balance is known and before any values are written,
                    // because it may replace closingbalance and depreciation and zero the shift
                    // and additional depreciation.
                    ApplyResidualValueCheck(dr, valueadj, writeoff, depadj);

                    strCol = "Days in Use";
                    string daysinuse = Conversion.C.Str(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value).Trim();
                    // Blank day and month counts become "0" so that Conversion.C.Int receives a
                    // number.
                    if (daysinuse=="")
                      daysinuse="0";

                    strCol = "Months in Use";
                    string monthsinuse = Conversion.C.Str(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value).Trim();
                    if (monthsinuse == "")
                      monthsinuse="0";

                    strCol = "Use Start Date";
                    string UsestartDate = Conversion.C.Str(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value).Trim();
                    // The use dates are wrapped in quotes here so they can be placed directly into
                    // the insert; a blank start or end defaults to the subperiod's start or end
                    // date.
                    if (UsestartDate == "")
                        UsestartDate = "'" + SubDtFrom.ToString("yyyy-MM-dd") + "'";
                    else
                        UsestartDate = "'" + DataTier.yymmdd(UsestartDate) + "'";

                    strCol = "Use End Date";
                    string UseEndDate = Conversion.C.Str(((DataGridViewTextBoxCell)dgData.Rows[i].Cells[strCol]).Value).Trim();
                    if (UseEndDate == "")
                        UseEndDate = "'" + SubDtTo.ToString("yyyy-MM-dd") + "'";
                    else
                        UseEndDate = "'" + DataTier.yymmdd(UseEndDate) + "'";

                    // These are empty strings when the asset has no sale or discard record; they
                    // only decide whether the closing balance is zeroed.
                    string assetsaledate = Conversion.C.Str(dt.Rows[0]["assetsaledate"]);
                    string assetdiscarddate = Conversion.C.Str(dt.Rows[0]["assetdiscarddate"]);
                    double assetsalevalue = Conversion.C.Dbl(dt.Rows[0]["assetsalevalue"]);
                   
                   
                    // The current location, cost centre, custodian, department, user and category
                    // ids are copied from the asset into the balance row.
                    string Location_fid = Conversion.C.Str(dt.Rows[0]["Location_fid"]);
                    string Costcenter_fid = Conversion.C.Str(dt.Rows[0]["Costcenter_fid"]);
                    string Custodian_fid = Conversion.C.Str(dt.Rows[0]["Custodian_fid"]);
                    string Department_fid = Conversion.C.Str(dt.Rows[0]["Department_fid"]);
                    string Assetuser_fid = Conversion.C.Str(dt.Rows[0]["Assetuser_fid"]);
                    string Assetcategory_fid = Conversion.C.Str(dt.Rows[0]["Assetcategory_fid"]);

                    // The method and rate already reflect the category default when the asset's
                    // defaultdeprate flag is set.
                    string depmethod_fid = Conversion.C.Str(dt.Rows[0]["depmethod_fid"]);
                    double deprate = Conversion.C.Dbl(dt.Rows[0]["deprate"]);

                    string assetdetail_pid = Conversion.C.Str(dt.Rows[0]["assetdetail_pid"]);
                    // The depreciation to date is the total of earlier subperiods plus the
                    // accumulated depreciation stored with the asset cost; e.g. 300 from earlier
                    // subperiods plus accdep 100 gives 400.
                    double progdep = Conversion.C.Dbl(dt.Rows[0]["progdep"]) + Conversion.C.Dbl(dt.Rows[0]["accdep"]);
                    double progcost = Conversion.C.Dbl(dt.Rows[0]["progcost"]);
                    
                    // discardvalue is always written as 0 from this import.
                    double discardvalue = 0;
                    string reasonforzero = string.Empty;
                    // A sale or discard forces the closing balance to 0 and records why; discard
                    // is checked second, so "discard" is the reason when both dates exist.
                    if (assetsaledate != "")
                    {
                        closingbalance = 0;
                        reasonforzero = "sale";
                    }
                    if (assetdiscarddate != "")
                    {
                        closingbalance = 0;
                        reasonforzero = "discard";
                    }
                    if (Mode == "Add")
                    {
                        // Deleting the matching balance row before the insert makes a re-import of
                        // the same asset, book, period and subperiod replace the earlier row
                        // instead of adding a duplicate.
                        strsql = " Delete from tbl_assetdetailbalances where assetdetail_fid=" + Conversion.C.Int(assetdetail_pid) + " and  book_fid='" + Conversion.C.Str(BookID) + "'and period_fid=" + Conversion.C.Int(PeriodID) + " and subperiod_fid=" + Conversion.C.Int(SubPeriodID) + " and company_fid=" + Conversion.C.Int(Users.CompanyId) + ";";
                        // Both statements go to the database as one batch; imported is set to 1 so
                        // imported rows can be told apart from calculated ones.
                        strsql = strsql + " insert into tbl_assetdetailbalances(assetdetail_fid,book_fid,period_fid,subperiod_fid,openingbal,costaddition,writeoff,depreciation,closingbal,valueadj,depadj,depdouble,deptriple,daysinuse,monthsinuse,currlocation_fid,currcostcenter_fid,currcustodian_fid,currdepartment_fid,currassetuser_fid,currassetcategory_fid,currdepmethod_fid ,currdeprate ,progdep,progcost,salevalue,discardvalue,depaddl,usestartdate,useenddate,reasonforzero,company_fid,imported) values (" + Conversion.C.Int(assetdetail_pid) + ",'" + Conversion.C.Str(BookID) + "'," + Conversion.C.Int(PeriodID) + "," + Conversion.C.Int(SubPeriodID) + "," + Conversion.C.Dbl(openingbal) + "," + Conversion.C.Dbl(costaddition) + "," + Conversion.C.Dbl(writeoff) + "," + Conversion.C.Dbl(depreciation) + "," + Conversion.C.Dbl(closingbalance) + "," + Conversion.C.Dbl(valueadj) + "," + Conversion.C.Dbl(depadj) + "," + Conversion.C.Dbl(depdoubleshift) + "," + Conversion.C.Dbl(deptripleshift) + "," + Conversion.C.Int(daysinuse) + "," + Conversion.C.Int(monthsinuse) + "," + Conversion.C.Int(Location_fid) + "," + Conversion.C.Int(Costcenter_fid) + "," + Conversion.C.Int(Custodian_fid) + "," + Conversion.C.Int(Department_fid) + "," + Conversion.C.Int(Assetuser_fid) + "," + Conversion.C.Int(Assetcategory_fid) + ",'" + Conversion.C.Str(depmethod_fid) + "'," + Conversion.C.Dbl(deprate) + "," + Conversion.C.Dbl(progdep) + "," + Conversion.C.Dbl(progcost) + "," + Conversion.C.Dbl(assetsalevalue) + "," + Conversion.C.Dbl(discardvalue) + "," + Conversion.C.Dbl(depaddl) + "," + UsestartDate + "," + UseEndDate + ",'" + Conversion.C.Str(reasonforzero) + "'," + Conversion.C.Int(Users.CompanyId) + ",1)";

                        int rowRslt = dtr.UpdateDB(strsql, out dtr.Err);
                        // A non-positive result is treated as failure, so the DataTier error is
                        // logged and the row is painted red.
                        if (rowRslt > 0)
                            rslt += rowRslt;
                        else
                        {
                            sb.AppendLine("Row " + (i + 1) + " : Asset Code " + assetcode + " : " + dtr.Err);
                            dgData.Rows[i].Cells[0].Style.BackColor = Color.Red;
                        }

                        s = sb.ToString();
                    }
                }

                string strviewsql;
                strviewsql = "";
                // After the loop, the view rows for this book, period and subperiod are rebuilt
                // from the balances. This happens in every mode, and the result of UpdateDB is not
                // checked.
                strviewsql = FillAssetdetailsBalancesView(BookID, Conversion.C.Int(PeriodID), Conversion.C.Int(SubPeriodID), "");

                dtr.UpdateDB(strviewsql, out dtr.Err);
               
            }
            return rslt;
        }

        /// <summary>
        /// Builds, but does not run, a SQL batch that removes the view rows in scope and re-inserts
        /// them aggregated from tbl_assetdetailbalances. An empty bookID or assetdetailsID, or a
        /// period id of 0 or less, drops that filter.
        /// </summary>
        public string FillAssetdetailsBalancesView(string bookID, int periodID, int subPeriodId, string assetdetailsID)
        {
            // The " 1=1 " base lets every optional filter be appended with a leading "and".
            string cond = " 1=1 ";

            if (bookID != "")
            {
                cond = cond + " and book_fid='" + bookID + "'";
            }

            if (Conversion.C.Int(periodID) > 0)
            {
                cond = cond + " and period_fid='" + periodID + "'";
            }

            if (Conversion.C.Int(subPeriodId) > 0)
            {
                cond = cond + " and subperiod_fid='" + subPeriodId + "'";
            }

            if (assetdetailsID != "")
            {
                // assetdetailsID is a comma-separated id list; stray edge commas and spaces are
                // trimmed, e.g. ",12,15, " becomes "12,15".
                cond = cond + "  and assetdetail_fid in (" + Conversion.C.Str(assetdetailsID).Trim(',',' ') + ")";
            }

            // for full delete / on Save only
            string sqlDelete = "";
            // With no filter at all the whole view table is truncated; otherwise only the rows
            // that match the same cond used by the insert are deleted, so the deleted and
            // re-inserted sets line up.
            if (bookID == "" && assetdetailsID == "" && periodID == 0 && subPeriodId == 0)
            {
                sqlDelete = sqlDelete + "ALTER TABLE tbl_assetdetailbalancesview DISABLE KEYS;";
                // Can only trucate full table
                sqlDelete = " truncate table tbl_assetdetailbalancesview; ";
            }
            else
            {
                // Filtered delete for a partial rebuild.
                sqlDelete = "delete from tbl_assetdetailbalancesview  where " + cond + ";";
            }

            // Rows of assets of type other or dependent are grouped under their parentid, so the
            // parent gets one view row holding the summed amounts; e.g. a parent closing 800 with
            // a dependent closing 200 gives one row of 1000. For those child rows the day and
            // month counts, current ids and rate add 0, the method contributes '' and the use
            // dates NULL, so the parent's own values decide those columns. A null locked value
            // becomes 0.
            sqlDelete = sqlDelete + @"insert into tbl_assetdetailbalancesview(
                                    assetdetailbalance_pid,locked,book_fid,period_fid,subperiod_fid,monthsinuse,daysinuse,assetdetail_fid,company_fid,openingbal,costaddition,salevalue,discardvalue,writeoff,depreciation,closingbal,valueadj,depadj,depdouble,deptriple,depaddl,progcost,progdep,currlocation_fid,currcostcenter_fid,currcustodian_fid,currdepartment_fid ,currassetuser_fid,currassetcategory_fid,currdepmethod_fid,currdeprate ,usestartdate,useenddate
                                 )(
                                 select `tbl_assetdetailbalances`.`assetdetailbalance_pid` AS `assetdetailbalance_pid`,ifnull( `tbl_assetdetailbalances`.`locked`,0) AS `locked`, `tbl_assetdetailbalances`.`book_fid` AS `book_fid`, `tbl_assetdetailbalances`.`period_fid` AS `period_fid`, `tbl_assetdetailbalances`.`subperiod_fid` AS `subperiod_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`monthsinuse`)) AS `monthsinuse`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`daysinuse`)) AS `daysinuse`,if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')), `tbl_assetdetails`.`parentid`, `tbl_assetdetails`.`assetdetail_pid`) AS `assetdetail_fid`, `tbl_assetdetails`.`company_fid` AS `company_fid`,sum( `tbl_assetdetailbalances`.`openingbal`) AS `openingbal`,sum( `tbl_assetdetailbalances`.`costaddition`) AS `costaddition`,sum( `tbl_assetdetailbalances`.`salevalue`) AS `salevalue`,sum( `tbl_assetdetailbalances`.`discardvalue`) AS `discardvalue`,sum( `tbl_assetdetailbalances`.`writeoff`) AS `writeoff`,sum( `tbl_assetdetailbalances`.`depreciation`) AS `depreciation`,sum( `tbl_assetdetailbalances`.`closingbal`) AS `closingbal`,sum( `tbl_assetdetailbalances`.`valueadj`) AS `valueadj`,sum( `tbl_assetdetailbalances`.`depadj`) AS `depadj`,sum( `tbl_assetdetailbalances`.`depdouble`) AS `depdouble`,sum( `tbl_assetdetailbalances`.`deptriple`) AS `deptriple`,sum( `tbl_assetdetailbalances`.`depaddl`) AS `depaddl`,sum( `tbl_assetdetailbalances`.`progcost`) AS `progcost`,sum( `tbl_assetdetailbalances`.`progdep`) AS `progdep`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currLocation_fid`)) AS `currlocation_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currCostcenter_fid`)) AS `currcostcenter_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currCustodian_fid`)) AS `currcustodian_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currDepartment_fid`)) AS `currdepartment_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currAssetuser_fid`)) AS `currassetuser_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currAssetCategory_Fid`)) AS `currassetcategory_fid`,max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),_utf8'', `tbl_assetdetailbalances`.`currDepMethod_Fid`)) AS `currdepmethod_fid`,sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currDepRate`)) AS `currdeprate`,max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),NULL, `tbl_assetdetailbalances`.`useStartDate`)) AS `usestartdate`,max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),NULL, `tbl_assetdetailbalances`.`useEndDate`)) AS `useenddate`
                                 from ( `tbl_assetdetailbalances` join  `tbl_assetdetails` on(( `tbl_assetdetailbalances`.`assetdetail_fid` =  `tbl_assetdetails`.`assetdetail_pid`)))
                                 where " + cond + @"
                                group by if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')), `tbl_assetdetails`.`parentid`, `tbl_assetdetails`.`assetdetail_pid`), `tbl_assetdetailbalances`.`book_fid`, `tbl_assetdetailbalances`.`period_fid`, `tbl_assetdetailbalances`.`subperiod_fid`, `tbl_assetdetails`.`company_fid` order by null

                                );";

            // for full delete / on Save only
            if (bookID == "")
            {
                // The ENABLE KEYS statement is appended only when no book filter was given.
                sqlDelete = sqlDelete + "ALTER TABLE tbl_assetdetailbalancesview ENABLE KEYS;";
            }

            return sqlDelete;
        }

        /// <summary>
        /// par["Type"] selects the query. "PervPeriodID" looks for periods of the book that end
        /// before DtFrom, and "PervSubPeriodID" looks for subperiods that end before subDtFrom.
        /// Both are ordered latest first, so the scalar result is the id of the immediately
        /// preceding period or subperiod.
        /// </summary>
        public override string GetStringData(object o)
        {
            Hashtable par = (Hashtable)o;
            string sql = "";
            if (par["Type"] == "PervPeriodID")
            {
                string bookid = MySqlHelper.EscapeString(par["BookId"].ToString());
                DateTime dtFrom = Conversion.C.Date(par["DtFrom"]);
                DateTime dtto = Conversion.C.Date(par["DtTo"]);
                // Filters by company as well as book; periodTo is compared as a yyyy-MM-dd string
                // literal.
                sql = "select period_pid from tbl_periods where periodTo <'" + dtFrom.ToString("yyyy-MM-dd") + "' and book_fid='" + bookid + "' and company_fid=" + Users.CompanyId + " order by periodto desc";
            }
            else if (par["Type"] == "PervSubPeriodID")
            {
                string bookid = MySqlHelper.EscapeString(par["BookId"].ToString());
                DateTime dtFrom = Conversion.C.Date(par["subDtFrom"]);
                DateTime dtto = Conversion.C.Date(par["SubDtTo"]);
                // The join to tbl_periods is needed because book_fid is filtered through the
                // periods table; the company filter is on the subperiod.
                sql = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid   where book_fid='" + bookid + "' and subperiodTo <'" + dtFrom.ToString("yyyy-MM-dd") + "'  and tbl_subperiods.company_fid=" + Users.CompanyId + " order by subperiodto desc";
            }

            return Conversion.C.Str(dtr.GetExecuteScalar(sql, out dtr.Err)); ;
        }

        /// <summary>
        /// Uses the asset's own residual setting when its value is positive and otherwise falls
        /// back to the category's setting. "=" means a fixed amount and "%" means a percentage of
        /// cost capped at 100; e.g. 5% of cost 20000 gives 1000, and 150% is treated as 100%. Any
        /// other type, or a value of 0 or less, gives 0.
        /// </summary>
        public double GetResidualValue(DataRow dr)
        {
            double residualValue = 0;
            double asstResidualvalue = Conversion.C.Dbl(dr["residualvalue"]);
            string asstResidualType = Conversion.C.Str(dr["residualtype"]).Trim();
            if (asstResidualvalue <= 0)
            {
                asstResidualvalue = Conversion.C.Dbl(dr["cat_residualvalue"]);
                asstResidualType = Conversion.C.Str(dr["cat_residualtype"]).Trim();
            }
            if (asstResidualvalue > 0)
            {
                if (asstResidualType == "=")
                {
                    residualValue = asstResidualvalue;
                }
                else if (asstResidualType == "%")
                {
                    asstResidualvalue = asstResidualvalue > 100 ? 100 : asstResidualvalue;
                    residualValue = Conversion.C.Dbl(dr["cost"]) * asstResidualvalue / 100;
                }
            }
            return residualValue;
        }

        /// <summary>
        /// Caps the residual at the cost base, which is the opening balance when it is positive and
        /// otherwise the cost addition. If the closing balance is at or below that floor, the
        /// closing balance becomes the floor and depreciation absorbs the whole movement. Example:
        /// opening 1000, residual 100, depreciation 950 gives closing 50, so closing becomes 100
        /// and depreciation becomes 1000 − 0 − 100 = 900.
        /// </summary>
        public void ApplyResidualValueCheck(DataRow dr, double valueAdj, double writeoff, double depAdj)
        {
            double residualValue = GetResidualValue(dr);
            // e.g. residual 1000 with opening 0 and cost addition 600 is capped to 600.
            double costbase = openingbal <= 0 ? costaddition : openingbal;
            residualValue = residualValue > costbase ? costbase : residualValue;
            // for new assets,cost addition which represnects the cost is 0 since there is not openingbal
            if ((Conversion.C.Str(dr["inwardtype_fid"]) == "forex" && residualValue > 0 && closingbalance <= residualValue) || 
                (Conversion.C.Str(dr["inwardtype_fid"]) != "forex" && closingbalance <= residualValue))
            {
                // For forex inward assets the floor applies only when the residual is positive;
                // for every other inward type it also applies at residual 0, which lifts a
                // negative closing balance to 0.
                closingbalance = residualValue;
                depreciation = (openingbal + costaddition + valueAdj + writeoff) - depAdj - residualValue;
                // The shift and additional depreciation are cleared so that the single recomputed
                // depreciation figure reconciles the opening balance to the residual.
                depdoubleshift = deptripleshift = depaddl = 0;
            }
        }

        /// <summary>
        /// Reads the previous subperiod's closing balance for one asset detail id from the
        /// aggregated view table, using the shared previous period ids and BookID.
        /// </summary>
        string GetOpeningBal(string assetdatailsid)
        {
            string importValue = string.Empty;

            string strsql = "";
            strsql = " select closingbal from tbl_assetdetailbalancesview where period_fid=" + Conversion.C.Int(PrevPeriodID) + " and subperiod_fid=" + Conversion.C.Int(PrevSubPreriodID) + " and book_fid='" + Conversion.C.Str(BookID) + "' and assetdetail_fid=" + Conversion.C.Int(assetdatailsid) + " and company_fid=" + Conversion.C.Int(Users.CompanyId);
            importValue = Conversion.C.Str(dtr.GetExecuteScalar(strsql, out dtr.Err));
            return importValue;
        }

        /// <summary>
        /// Looks up the asset detail id for an asset code within the current company; the code is
        /// escaped before it is quoted into the query.
        /// </summary>
        string GetAssetDetailsId(string assetcode)
        {
            string importValue = string.Empty;

            string strsql = "";
            strsql = " select assetdetail_pid from tbl_assetdetails where assetcode='" + MySqlHelper.EscapeString(Conversion.C.Str(assetcode)) + "' and company_fid=" + Conversion.C.Int(Users.CompanyId);

            importValue = Conversion.C.Str(dtr.GetExecuteScalar(strsql, out dtr.Err));

            return importValue;
        }
    }
}
