/*
 * Imports per-asset depreciation balances from a spreadsheet DataTable into
 * tbl_assetdetailbalances for one book, period and sub period, then rebuilds the grouped
 * tbl_assetdetailbalancesview rows for that scope. InsertData reads the scope from a Hashtable,
 * makes sure the imported column exists and loads prior progressive totals once. It then handles
 * each spreadsheet row in turn: it looks up the asset, reads amounts through GetCellData, derives
 * or takes the opening and closing balances, and floors them with ApplyResidualValueCheck. In Add
 * mode it then replaces the stored balance row. The amount fields are per-row working state shared
 * by InsertData and ApplyResidualValueCheck, so they are reset at the start of each row and must
 * be filled before the residual check runs. GetStringData finds the previous period or sub period
 * id for a date.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Telerik.Web.UI;

namespace AssetImportMysqlDb
{
    /// <summary>
    /// this Management Class is used to import Asset Depreciation balances from excel into database
    /// </summary>
    public class AssetDepreciation:FamsData
    {
        /// <summary>
        /// Data-access object used by every query here; each call writes its error text into
        /// dtr.Err through the out argument, so Err reflects only the most recent call.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        private DataTable dtBook;//holds book table
        //excel fields
        public StringBuilder sb;//string builder to hold log data
        /// <summary>
        /// Source rows for the import; columns are addressed by their display labels such as "Asset
        /// Code" or "Opening Balance", so renamed columns read as blank.
        /// </summary>
        private DataTable dtExcel;//holds excel data
        private RadGrid dgMapFields;//holds map fields grid
        /// <summary>
        /// The amount fields below hold the current spreadsheet row's values; InsertData zeroes
        /// them at the start of each row, and ApplyResidualValueCheck reads openingbal,
        /// costaddition and closingbalance and may overwrite closingbalance and the depreciation
        /// fields before they are inserted.
        /// </summary>
        private double openingbal;//holds opening balance
        private double costaddition;//holds cost addition
        private double writeoff;//holds write off
        private double valueadj;//holds value adjustment
        private double depadj;//holds depreciation adjustment
        private double depreciation;//holds depreciation
        private double depdoubleshift;//holds double shift depreciation
        private double deptripleshift;//holds triple shift depreciation
        /// <summary>
        /// Final closing value for the row; it is either computed or taken from the sheet, then
        /// possibly raised to the residual value, and forced to 0 when the asset has a sale or
        /// discard date.
        /// </summary>
        private double closingbalance;//holds closing balance
        private double depaddl;//holds additional depreciation
        /// <summary>
        /// The scope ids below come from the Hashtable passed to InsertData and are concatenated
        /// into every query, including GetOpeningBal, which therefore depends on InsertData having
        /// set them first.
        /// </summary>
        string BookID = string.Empty;//holds bookid
        string PeriodID = string.Empty;//holds periodid
        string SubPeriodID = string.Empty;//holds subperiodid
        string PrevPeriodID = string.Empty;//holds previous periodid
        string PrevSubPreriodID = string.Empty;//holds previous subperiodid
        /// <summary>
        /// Start and end of the sub period being imported; they bound the impairment and
        /// prior-balance filters and serve as default use start and end dates for blank cells.
        /// </summary>
        DateTime SubDtFrom = DateTime.MinValue;//holds subdatefrom
        DateTime SubDtTo = DateTime.MinValue;//holds subdateto 
        /// <summary>
        /// When false, the opening balance is taken from the previous sub period's stored closing
        /// balance instead of the sheet.
        /// </summary>
        bool isopeningbal = true;//holds bool flag for opening balance
        /// <summary>
        /// When false, the closing balance is computed from the row's components instead of read
        /// from the sheet.
        /// </summary>
        bool isclosingbal = true;//holds bool flag for closing balance
        /// <summary>
        /// Asset code of the row in progress; it is both the lookup key in the asset query and the
        /// identifier written in log lines.
        /// </summary>
        string assetcode = string.Empty;//holds assetcode

        string assetdesc = string.Empty;//holds assetdescription

        string SchemaName = string.Empty;//holds schema name

        /// <summary>
        /// this is management class constructor sets the local variables with the passed object
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="_dgMapFields"></param>
        public AssetDepreciation(DataTable dt, RadGrid _dgMapFields)
        {
            dtExcel = dt;
            dgMapFields = _dgMapFields;
        }

        /// <summary>
        /// this funciton gets the data column index 
        /// </summary>
        /// <param name="ColumnName">columnName</param>
        /// <returns>returns ccolumn index</returns>
        private int GetCellIndex(string ColumnName)
        {
            // The DataColumnCollection name indexer returns null for a missing column, so this
            // throws for an unknown name, unlike GetCellData, which returns blank.
            Int32 i = dtExcel.Columns[ColumnName].Ordinal;

            return i;
        }

        /// <summary>
        /// this function gets the correct excel cell data
        /// </summary>
        /// <param name="j">row no</param>
        /// <param name="fieldname">field name</param>
        /// <returns>celldata</returns>
        private string GetCellData(int j, string fieldname)
        {
            string strdata = "";
            // A column absent from the sheet yields an empty string, so optional columns simply
            // read as blank instead of failing.
            if (dtExcel.Columns.Contains(fieldname))
            {
                // j must be a valid zero-based row index of dtExcel; the value is converted to
                // text and trimmed before the blank checks.
                strdata = Conversion.C.Str(dtExcel.Rows[j][fieldname]).Trim();
                // "&nbsp;" is treated as blank because grid-rendered cells can carry it in place
                // of an empty value.
                if (strdata == null || strdata == "" || strdata == "&nbsp;")
                {

                    strdata = "";

                }
                else
                {
                    return strdata;
                }
            }


            // Reached for missing columns and blank cells, returning "" in both cases; non-blank
            // text returns earlier through the else branch.
            return strdata;

        }

        /// <summary>
        /// this function Imports the data from excel into database
        /// </summary>
        /// <param name="o">hash table</param>
        /// <param name="s">error string</param>
        /// <returns></returns>
        public override int InsertData(object o, out string s)
        {

            // Overwritten by each row's write in Add mode, so the return value is the affected
            // count of the last attempted write, not a total; it stays 0 if nothing was written.
            int recs = 0;
            string sqlsel = "";
            s = "";

            // A fresh log per call, so messages from an earlier import are not carried over.
            sb = new StringBuilder();
            // The argument must be a Hashtable; any other type makes this cast throw before
            // anything is read or written.
            Hashtable ht = (Hashtable)o;

            // Keys read here are bookid, periodid, subperiodid, prevperiodid, prevsubperiodid,
            // DtFrom, DtTo, IsOpening and IsClosing; all values pass through Conversion.C before
            // use.
            BookID = Conversion.C.Str(ht["bookid"]);
            PeriodID = Conversion.C.Str(ht["periodid"]);
            SubPeriodID = Conversion.C.Str(ht["subperiodid"]);
            PrevPeriodID = Conversion.C.Str(ht["prevperiodid"]);
            PrevSubPreriodID = Conversion.C.Str(ht["prevsubperiodid"]);
            SubDtFrom = Conversion.C.Date(ht["DtFrom"]);
            SubDtTo = Conversion.C.Date(ht["DtTo"]);
            isopeningbal = Conversion.C.Bool(ht["IsOpening"]);
            isclosingbal = Conversion.C.Bool(ht["IsClosing"]);

            Int32 updateresult = 0;

            // Looks in information_schema for an imported column on tbl_assetdetailbalances within
            // the current user's database, since the insert below writes that column.
            string sqlCheckAry = " select * from information_schema.COLUMNS  WHERE COLUMN_NAME='imported' AND TABLE_NAME='tbl_assetdetailbalances' and TABLE_SCHEMA='" + MySqlHelper.EscapeString(Conversion.C.Str(Users.DatabaseName)) + "'";
            DataTable dtAry = dtr.ExecuteDataTable(sqlCheckAry, out dtr.Err);
            if (dtAry.Rows.Count <= 0)
            {
                // Adds the column when the check found nothing; the check is then repeated so the
                // guard below sees the column even if the ALTER reports zero changed rows.
                string str = "alter table tbl_assetdetailbalances add imported TINYINT(3)";
                updateresult = dtr.UpdateDB(str, out dtr.Err);
                dtAry = dtr.ExecuteDataTable(sqlCheckAry, out dtr.Err);
            }
            // Per asset detail, totals every earlier sub period of this book (sub period start
            // before SubDtFrom): progcost adds the opening balance only for rows flagged opening
            // in a period's first sub period, plus cost additions, value adjustments and
            // write-offs; progdep adds all five depreciation components.
            string sqlsel2 = ";select assetdetail_fid,(sum((case when (opening=1  and subperiodfrom=periodfrom)" +
            " then openingbal else 0 end)+ifnull(costaddition,0)+ifnull(valueadj,0)+ifnull(writeoff,0) )) as progcost,sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0)) " +
            " as progdep FROM tbl_assetdetailbalances,tbl_periods,tbl_subperiods    where tbl_assetdetailbalances.book_fid='" +
            MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "' and tbl_assetdetailbalances.period_fid=period_pid and tbl_assetdetailbalances.subperiod_fid=subperiod_pid and tbl_subperiods.period_fid=period_pid and subperiodfrom<'" + SubDtFrom.ToString("yyyy-MM-dd") + "' group by assetdetail_fid";
            // Loaded once before the row loop and then filtered per asset with DataTable.Compute,
            // instead of being queried again for each row.
            DataTable dtAry2 = dtr.ExecuteDataTable(sqlsel2, out dtr.Err);

            // Rows are imported only when the imported column exists or the alter
            // reported rows changed; otherwise nothing is written and 0 is returned.
            if (updateresult > 0 || dtAry.Rows.Count > 0)
            {

                // One iteration per spreadsheet row; j is zero-based, while log messages show j +
                // 1 so they match the sheet's row numbering.
                for (int j = 0; j < dtExcel.Rows.Count; j++)
                {
                    ImportProgressBar.RunProgressBar(dtExcel, j);
                    // Zeroing here keeps a previous row's amounts from leaking into this one,
                    // because these are instance fields that ApplyResidualValueCheck also reads
                    // and changes.
                    openingbal = 0;
                    costaddition = 0;
                    writeoff = 0;
                    valueadj = 0;
                    depadj = 0;
                    depreciation = 0;
                    depdoubleshift = 0;
                    deptripleshift = 0;
                    closingbalance = 0;
                    depaddl = 0;
                    FieldNames.AssetDetailBalances AssetBalanceFields = new FieldNames.AssetDetailBalances();
                    // Read per row; only the "Add" mode further down writes anything, so in any
                    // other mode rows are looked up and computed but not stored.
                    string mode = Users.Mode;
                    string strfield = "";
                    strfield = "Asset Code";
                    assetcode = Conversion.C.Str(GetCellData(j, strfield)).Trim();

                    // The query below joins asset, detail, cost, rates, period and sub period rows
                    // for this company, book, period, sub period and asset code. Where a default
                    // flag is set, rates, shift, write-off and 180-day settings come from the
                    // category. The openingbal subquery takes the previous sub period's stored
                    // closing balance for the same asset code, limited to a use date before
                    // SubDtFrom.
                    DataTable dtv;//holds dtAssetView                        
                    //select the asset details, rates and previous closing balance for the current sub period
                    sqlsel = "SELECT " +
                                    " 0 as rcd_fid," +
                                    "leasedate," +
                                    "estimatedlifeexpirydate," +
                                    "parentid," +
                                    "ownershiptype_fid," +
                                    "inwardtype_fid," +
                                    "isnotprorata," +
                                    "residualtype," +
                                    "residualvalue," +
                                    "overrideleasemethod," +
                                    "defaultdeprate," +
                                    "(select count(assetdetail_pid) from tbl_assetdetails as ad where ad.parentid=tbl_assetdetails.assetdetail_pid " +
                                    " and purchasedate<tbl_subperiods.subperiodto) as children, " +
                                    "quantitywisedepr," +
                                    "assettype_fid," +
                                    "quantity," +
                                    "periodfrom," +
                                    "opening, " +
                                    " if(opening=1 and subperiodfrom=periodfrom,1,0) as subperiodopening," +
                                    "periodto," +
                                    "assetdetail_pid," +
                                    "asset_fid," +
                                    "assetdetaildescription," +
                                    "assetcode," +
                                    "barcode," +
                                    "cost," +
                                    "accdep," +
                                    "addldeprate," +
                                    "if((assettype_fid='dependent' or assettype_fid='other') and useparentdate=1,(select usedate from tbl_assetdetails as ad join tbl_assetcost as ac " +
                                    "on ad.assetdetail_pid=ac.assetdetail_fid where book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "' and  ad.assetdetail_pid = tbl_assetdetails.parentid limit 1),usedate) as usedate," +
                                    "if((assettype_fid='dependent' or assettype_fid='other') and useparentdate=1,(select purchasedate from tbl_assetdetails as ad where ad.assetdetail_pid = tbl_assetdetails.parentid),purchasedate) as purchasedate," +
                                    "Location_fid," +
                                    "Costcenter_fid," +
                                    "Custodian_fid," +
                                    "Department_fid," +
                                    "Assetuser_fid," +
                                    "AssetCategory_Fid," +
                                    "(select residualvalue from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1) as cat_residualvalue," +
                                    "(select residualtype from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1) as cat_residualtype," +
                                    "(select nousageperiod from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1) as isnotproratacategory, " +
                                    "(select noprorataBlock from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1) as noprorataBlock, " +
                                    "(select noprorataBlock_Month from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1) as noprorataBlock_Month, " +
                                     " if(CalculateDeprOnExpiry,CalculateDeprOnExpiry,(select CalculateDeprOnExpiry_Category from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1)) as CalcOnExpiry," +
                                     "(select considerresidualwriteoff from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1) as ConsiderResidualWriteOff," +
                                    "if(default180,(select days180 from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),days180) as days180dep," +
                                    "if(default180,(select lessthan180rate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),lessthan180rate) as days180deprate," +
                                    "if(defaultdeprate,(select deprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),deprate) as deprate," +
                                    "if(defaultdeprate,(select depmethod_fid from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),depmethod_fid) as depmethod_fid," +
                                    "if(defaultshift,(select shiftapplicable from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),shiftapplicable) as shiftapplicable," +
                                    "if(defaultshift,(select doubledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),doubleshiftdeprate) as doubleshiftdeprate," +
                                    "if(defaultshift,(select tripledeprate from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),tripleshiftdeprate) as tripleshiftdeprate," +
                                    "if(defaultwriteoff,(select writeoffbelowlimit from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),writeoffbelowlimit) as writeoffbelowlimit," +
                                    "if(defaultwriteoff,(select writeoffwdvpercent from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),writeoffwdvpercent) as writeoffwdvpercent," +
                                    "if(defaultwriteoff,(select writeoffwdvpercentForSlmOnly from tbl_assetcategorydetails where period_fid=tbl_assetrates.period_fid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid  and book_fid=tbl_assetrates.book_fid limit 1),writeoffwdvpercentForSlmOnly) as writeoffwdvpercentForSlmOnly," +
                                    "(SELECT assetsalevalue FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsalevalue," +
                                    "(SELECT assetsaledate FROM tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetdetail_fid=assetdetail_pid limit 1) as assetsaledate," +
                                    "(SELECT assetdiscarddate FROM tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdetail_fid=assetdetail_pid limit 1) as assetdiscarddate," +
                                    "(select  1 from tbl_assetimpairment join tbl_assetimpairmentdetails on imp_pid=imp_fid" +
                                    " where stopdep=1 and impdate <'" + SubDtFrom.ToString("yyyy-MM-dd") + "' and tbl_assetimpairment.book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "' and (tbl_assetimpairmentdetails.assetdetail_fid=assetdetail_pid or tbl_assetimpairmentdetails.assetdetail_fid=ifnull(parentid,0))" +
                                    " order by impdate desc limit 1) as impstatus1," +
                                    "(select  1 from tbl_assetimpairment join tbl_assetimpairmentdetails on imp_pid=imp_fid" +
                                    " where stopdep=0 and (impdate between '" + SubDtFrom.ToString("yyyy-MM-dd") + "' and '" + SubDtTo.ToString("yyyy-MM-dd") + "') and tbl_assetimpairment.book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) +
                                    "' and (tbl_assetimpairmentdetails.assetdetail_fid=assetdetail_pid or tbl_assetimpairmentdetails.assetdetail_fid=ifnull(parentid,0))" +
                                     " order by impdate desc limit 1) as impstatus2,'' as assetsplitdate,(select closingbal from tbl_assetdetailbalances tbl_astblview,tbl_assetdetails tblastdtl,tbl_Assetcost tbl_ac" +
                                    " where tbl_astblview.assetdetail_fid=tblastdtl.assetdetail_pid  and tbl_ac.usedate < '" + SubDtFrom.ToString("yyyy-MM-dd") + "'" +
                                    " and  tbl_astblview.period_fid=" + Conversion.C.Int(PrevPeriodID) + " and tbl_astblview.subperiod_fid=" + Conversion.C.Int(PrevSubPreriodID) +
                                    " and tbl_astblview.book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "'" +
                                 "and tblastdtl.assetcode='" + MySqlHelper.EscapeString(Conversion.C.Str(assetcode)) + "' and tblastdtl.company_fid=" + Users.CompanyId + " limit 1" +
                                    "  ) as openingbal " +
                                "FROM tbl_assets,tbl_assetdetails,tbl_assetcost,tbl_assetrates,tbl_periods,tbl_subperiods  where " +
                                    " tbl_subperiods.period_fid = period_pid and asset_pid=asset_fid and " +
                                     "assetdetail_pid=tbl_assetcost.assetdetail_fid and assetdetail_pid=tbl_assetrates.assetdetail_fid  and " +
                                     "tbl_assetrates.book_fid=tbl_assetcost.book_fid and tbl_assetrates.period_fid=period_pid and " +
                                     " tbl_assetdetails.company_fid=" + Users.CompanyId + " and tbl_assetrates.book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "' and tbl_periods.book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "' and period_pid=" + Conversion.C.Int(PeriodID)
                                    + " and subperiod_pid=" + Conversion.C.Int(SubPeriodID) + "  and assetcode='" + MySqlHelper.EscapeString(Conversion.C.Str(assetcode)) + "'";
                    // Only the first table of the returned DataSet holds the asset row.
                    DataSet ds = dtr.ExecuteDataSet(sqlsel, out dtr.Err);
                    dtv = ds.Tables[0];
                    // An unknown code, or one with no rates or cost in this book and period, is
                    // logged and skipped; nothing is deleted or inserted for that row.
                    if (dtv.Rows.Count == 0)
                    {
                        sb.AppendLine("Row " + (j + 1) + ": asset code " + assetcode + " not found in the selected book, period or sub period.");
                        s = sb.ToString();
                        continue;
                    }
                    // If the joins return several rows for one code, only the first is used for
                    // every later value.
                    DataRow dr = dtv.Rows[0];
                    strfield = "Asset Description";
                    assetdesc = Conversion.C.Str(GetCellData(j, strfield)).Trim();
                    strfield = "Opening Balance";

                    //Here we check if we are going to import the opening balance or to take the existing closing balance as the openingbalance
                    if (!isopeningbal)
                    {
                        // Uses the prior sub period's closing balance from the asset query, so any
                        // Opening Balance cell in the sheet is ignored in this mode.
                        openingbal = Conversion.C.Dbl(dtv.Rows[0]["openingbal"]);

                    }
                    else
                    {

                        openingbal = Conversion.C.Dbl(GetCellData(j, strfield));
                    }


                    strfield = "Cost Addition";
                    // Each amount below goes through GetCellData, so a missing column or a blank
                    // cell yields an empty string before conversion to double.
                    costaddition = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Write Off";
                    writeoff = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Value Adj";
                    valueadj = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Dep Adj";
                    depadj = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Depreciation";
                    depreciation = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Dep Double shift";
                    depdoubleshift = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Dep Triple Shift";
                    deptripleshift = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Depreciation Additional";
                    depaddl = Conversion.C.Dbl(GetCellData(j, strfield));
                    strfield = "Closing Balance";

                    //Here we check if we have to calculate the closing balance or take the closing balance from excel file
                    if (!isclosingbal)
                    {
                        // Write-off is added, so a reduction must arrive as a negative number.
                        // Example: opening 1000 + value adj 0 + addition 200 + write-off 0 −
                        // depreciation 150 − dep adj 0 − double 20 − triple 0 − additional 10
                        // gives 1020, rounded to four decimals.
                        closingbalance = Math.Round(Conversion.C.Dbl(openingbal + valueadj + costaddition + writeoff - depreciation - depadj - depdoubleshift - deptripleshift - depaddl),4);
                    }
                    else
                    {
                        // Taken as given from the sheet; it is not checked against the components,
                        // though the residual check that follows may still raise it.
                        closingbalance = Conversion.C.Dbl(GetCellData(j, strfield));
                    }

                    //here we take care of the residual value to stop depreciation
                    ApplyResidualValueCheck(dr, valueadj, writeoff, depadj);
                    // Reached only after the residual check has settled closingbalance and the
                    // depreciation fields; blank day and month counts become "0" so the later
                    // integer conversion in the insert has a number to work with.
                    strfield = "Days in Use";
                    string daysinuse = Conversion.C.Str(GetCellData(j, strfield)).Trim();
                    if (daysinuse == "") { daysinuse = "0"; }
                    strfield = "Months in Use";
                    string monthsinuse = Conversion.C.Str(GetCellData(j, strfield)).Trim();
                    if (monthsinuse == "") { monthsinuse = "0"; }
                    strfield = "Use Start Date";
                    string usestartdate = Conversion.C.Str(GetCellData(j, strfield)).Trim();
                    // Blank start dates default to the sub period start. Either way the value is
                    // built as a quoted SQL literal, because it is concatenated directly into the
                    // insert's value list.
                    if (usestartdate == "")
                    {
                        usestartdate = "'" + SubDtFrom.ToString("yyyy-MM-dd") + "'";

                    }
                    else
                    {
                        // Sheet dates are reformatted through DAL.DataTier.yymmdd and escaped
                        // before being quoted.
                        usestartdate = "'" + MySqlHelper.EscapeString(Conversion.C.Str(DAL.DataTier.yymmdd(usestartdate))) + "'";

                    }

                    strfield = "Use End Date";
                    string useenddate = Conversion.C.Str(GetCellData(j, strfield)).Trim();
                    // Blank end dates default to the sub period end, again as a quoted literal.
                    if (useenddate == "")
                    {
                        useenddate = "'" + SubDtTo.ToString("yyyy-MM-dd") + "'";
                    }
                    else
                    {
                        useenddate = "'" + MySqlHelper.EscapeString(Conversion.C.Str(DAL.DataTier.yymmdd(useenddate))) + "'";
                    }
                    // Sale and discard values come from the asset query's subqueries; an empty
                    // date string means the asset has no such record.
                    string assetsaledate = Conversion.C.Str(dr["assetsaledate"]);
                    string assetdiscarddate = Conversion.C.Str(dr["assetdiscarddate"]);
                    double assetsalevalue = Conversion.C.Dbl(dr["assetsalevalue"]);

                    // Current location, cost center, custodian, department, user, category, method
                    // and rate are copied from the asset row into the balance's curr* columns.
                    string locationid = Conversion.C.Str(dr["Location_fid"]);
                    string constcenterid = Conversion.C.Str(dr["Costcenter_fid"]);
                    string custodianid = Conversion.C.Str(dr["Custodian_fid"]);
                    string depid = Conversion.C.Str(dr["Department_fid"]);
                    string assetuserid = Conversion.C.Str(dr["Assetuser_fid"]);
                    string assetcategoryid = Conversion.C.Str(dr["Assetcategory_fid"]);
                    string assetdepmethodid = Conversion.C.Str(dr["depmethod_fid"]);
                    double assetdepratid = Conversion.C.Dbl(dr["deprate"]);
                    string assetdatailsid = Conversion.C.Str(dr["assetdetail_pid"]);

                    double existingopening = 0;
                    // For an opening asset already in use before this sub period, the carried-in
                    // amount is net book value. Example: cost 5000 and accdep 1200 give 3800.
                    if (Conversion.C.Int(dr["opening"]) == 1 && Conversion.C.Date(dr["usedate"]) < SubDtFrom)
                    {
                        existingopening = Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]);

                    }
                    else
                    {
                        existingopening = Conversion.C.Dbl(dr["opening"]);

                    }

                    // Adds this asset's prior progressive cost to its accumulated depreciation,
                    // plus existingopening when this is the period's opening sub period. Example:
                    // prior 0, opening sub period, existingopening 3800, accdep 1200 gives 5000,
                    // which equals the original cost.
                    double progcost = Conversion.C.Dbl(dtAry2.Compute("max(progcost)", "assetdetail_fid=" + dr["assetdetail_pid"])) + (
                        Conversion.C.Int(dr["subperiodopening"]) == 1 ? existingopening + Conversion.C.Dbl(dr["accdep"]) :
                        Conversion.C.Dbl(dr["accdep"]));
                    // Prior summed depreciation for this asset plus accumulated depreciation from
                    // the asset row; for example, prior 300 and accdep 1200 give 1500.
                    double progdep = Conversion.C.Dbl(dtAry2.Compute("max(progdep)", "assetdetail_fid=" + dr["assetdetail_pid"])) + Conversion.C.Dbl(dr["accdep"]);
                    // The discard value is written as 0 for every imported row.
                    double assetdiscardvalue = 0;
                    string reasonforzero=string.Empty;
                    // A sold asset closes at zero whatever the sheet or the computation gave.
                    // reasonforzero records why, and is stored in the insert.
                    if (assetsaledate != "")
                    {
                        closingbalance = 0;
                        reasonforzero="sale";
                    }
                    // Checked after the sale test, so an asset with both a sale and a discard date
                    // is recorded with reason "discard".
                    if (assetdiscarddate != "")
                    {
                        closingbalance = 0;
                        reasonforzero="discard";
                    }
                    if (mode == "Add")
                    {
                        // The delete and the insert go in one batch, so importing the same asset,
                        // book, period and sub period again replaces the earlier balance row
                        // instead of adding a second one.
                        sqlsel = " Delete from tbl_assetdetailbalances where assetdetail_fid=" + Conversion.C.Int(assetdatailsid) + " and  book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "'" + "and period_fid=" + Conversion.C.Int(PeriodID) +
                        " and subperiod_fid=" + Conversion.C.Int(SubPeriodID) + " and company_fid=" + Conversion.C.Int(Users.CompanyId) + ";";
                        object sqlselobjj = sqlsel;
                        // Every inserted row gets imported = 1, the column ensured at the start,
                        // so imported balances can be told apart from others in the table.
                        sqlsel = sqlselobjj + " insert into tbl_assetdetailbalances" +
                        "(assetdetail_fid,book_fid,period_fid,subperiod_fid,openingbal," +
                        "costaddition,writeoff,depreciation,closingbal,valueadj,depadj,depdouble,deptriple,daysinuse,monthsinuse,currlocation_fid,currcostcenter_fid,currcustodian_fid" +
                        ",currdepartment_fid,currassetuser_fid,currassetcategory_fid,currdepmethod_fid ,currdeprate ,progdep,progcost,salevalue,discardvalue,depaddl,usestartdate,useenddate,reasonforzero,company_fid,imported)" +
                        "values (" + Conversion.C.Int(assetdatailsid) + ",'" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "'," + Conversion.C.Int(PeriodID) + "," + Conversion.C.Int(SubPeriodID) + "," + Conversion.C.Dbl(openingbal) + "," +
                        Conversion.C.Dbl(costaddition) + "," + Conversion.C.Dbl(writeoff) + "," + Conversion.C.Dbl(depreciation) + "," + Conversion.C.Dbl(closingbalance) + "," + Conversion.C.Dbl(valueadj) + "," + Conversion.C.Dbl(depadj) + "," +
                        Conversion.C.Dbl(depdoubleshift) + "," + Conversion.C.Dbl(deptripleshift) + "," + Conversion.C.Int(daysinuse) + "," + Conversion.C.Int(monthsinuse) + "," + Conversion.C.Int(locationid) + "," + Conversion.C.Int(constcenterid) + "," +
                        Conversion.C.Int(custodianid) + "," + Conversion.C.Int(depid) + "," + Conversion.C.Int(assetuserid) + "," + Conversion.C.Int(assetcategoryid) + ",'" + MySqlHelper.EscapeString(Conversion.C.Str(assetdepmethodid)) + "'," + Conversion.C.Dbl(assetdepratid) + "," + Conversion.C.Dbl(progdep)
                        + "," + Conversion.C.Dbl(progcost) + "," + Conversion.C.Dbl(assetsalevalue) + "," + Conversion.C.Dbl(assetdiscardvalue) + "," + Conversion.C.Dbl(depaddl) + "," + usestartdate + "," + useenddate +",'"+ Conversion.C.Str(reasonforzero)
                        + "'," + Conversion.C.Int(Users.CompanyId) + ",1)";

                        recs = dtr.UpdateDB(sqlsel, out dtr.Err);
                        // A failed write is logged with the row number and error text, and the
                        // loop carries on with the next row.
                        if (Conversion.C.Str(dtr.Err) != "")
                        {
                            sb.AppendLine("Row " + (j + 1) + ": asset code " + assetcode + " not imported: " + Conversion.C.Str(dtr.Err));
                        }

                        // Refreshed after each write so the out string always holds the full log
                        // gathered so far.
                        s = sb.ToString();

                    }


                }
                // Runs once after all rows, even if every row was skipped. It rebuilds the grouped
                // view for the whole book, period and sub period; the empty id list means no
                // per-asset filter.
                string assetview = FillAssetdetailsBalancesView(BookID, Conversion.C.Int(PeriodID), Conversion.C.Int(SubPeriodID), "");
                // Any error from this rebuild only lands in dtr.Err; it is not added to the log.
                dtr.UpdateDB(assetview, out dtr.Err);
                ImportProgressBar.EndProgressBar(dtExcel);
            }
            // Returns the last row's affected count, or 0 when the imported-column guard failed or
            // no row reached the write.
            return recs;
        }


        /// <summary>
        /// Fill the Tbl_Assetdetailbalancesview table with the specified bookID,period,subperiord
        /// </summary>
        /// <param name="bookID"></param>
        /// <param name="periodID"></param>
        /// <param name="subPeriodId"></param>
        /// <returns></returns>
        public string FillAssetdetailsBalancesView(string bookID, int periodID, int subPeriodId, string assetdetailsID)
        {

            // Starting from "1=1" lets each optional filter below be appended with a leading
            // "and".
            string strwh = " 1=1 ";
            if (bookID != "")
            {
                strwh = strwh + " and book_fid='" + MySqlHelper.EscapeString(bookID) + "'";
            }
            // A period or sub period id of 0 or less adds no filter, so that level is not limited.
            if (Conversion.C.Int(periodID) > 0)
            {
                object objstr = strwh;
                strwh = objstr + " and period_fid='" + periodID + "'";
            }
            if (Conversion.C.Int(subPeriodId) > 0)
            {
                object objstr = strwh;
                strwh = objstr + " and subperiod_fid='" + subPeriodId + "'";
            }
            if (assetdetailsID != "")
            {
                // Turns a comma list into numeric ids. Example: " 12, 7," is trimmed to "12, 7",
                // split, and each part trimmed and converted, giving "in (12,7)".
                strwh = strwh + "  and assetdetail_fid in (" + string.Join(",", Conversion.C.Str(assetdetailsID).Trim(new char[] { ',', ' ' }).Split(',').Select(id => Conversion.C.Int(id.Trim()).ToString())) + ")";
            }
            string sqlqry = "";

            // With no filters at all the whole view table is emptied by truncate; otherwise only
            // rows in scope are deleted.
            if (bookID == "" && assetdetailsID == "" && periodID == 0 && subPeriodId == 0)
            {
                sqlqry += "ALTER TABLE tbl_assetdetailbalancesview DISABLE KEYS;";
                sqlqry = " truncate table tbl_assetdetailbalancesview; ";

            }
            else
            {
                // Uses the same where clause as the insert below, so the rebuilt rows replace
                // exactly the rows removed.
                sqlqry = "delete from tbl_assetdetailbalancesview  where " + strwh + ";";

            }
            // Rebuilds the view rows from the balances, folding 'other' and 'dependent' details
            // into their parent. Amounts are summed across parent and children. Child days,
            // months, ids and rate count as 0, and child methods and dates count as '' or NULL.
            // Example: parent 10 closing 800 plus dependent child of 10 closing 200 gives one row
            // for 10 with 1000.
            sqlqry = sqlqry + "insert into tbl_assetdetailbalancesview(" +
                                    "assetdetailbalance_pid,locked,book_fid,period_fid,subperiod_fid,monthsinuse,daysinuse,assetdetail_fid,company_fid,openingbal,costaddition,salevalue,discardvalue,writeoff,depreciation,closingbal,valueadj,depadj,depdouble,deptriple,depaddl,progcost,progdep,currlocation_fid,currcostcenter_fid,currcustodian_fid,currdepartment_fid" +
                                    ",currassetuser_fid,currassetcategory_fid,currdepmethod_fid,currdeprate" +
                                    ",usestartdate,useenddate)(" +
                                    " select " +
                                    "`tbl_assetdetailbalances`.`assetdetailbalance_pid` AS `assetdetailbalance_pid`," +
                                            "ifnull( `tbl_assetdetailbalances`.`locked`,0) AS `locked`," +
                                            " `tbl_assetdetailbalances`.`book_fid` AS `book_fid`," +
                                            " `tbl_assetdetailbalances`.`period_fid` AS `period_fid`," +
                                            " `tbl_assetdetailbalances`.`subperiod_fid` AS `subperiod_fid`," +
                                            "(sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`monthsinuse`))) AS `monthsinuse`," +
                                            "(sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`daysinuse`))) AS `daysinuse`," +
                                            "if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')), `tbl_assetdetails`.`parentid`, `tbl_assetdetails`.`assetdetail_pid`) AS `assetdetail_fid`," +
                                            " `tbl_assetdetails`.`company_fid` AS `company_fid`," +
                                            "sum( `tbl_assetdetailbalances`.`openingbal`) AS `openingbal`," +
                                            "sum( `tbl_assetdetailbalances`.`costaddition`) AS `costaddition`," +
                                            "sum( `tbl_assetdetailbalances`.`salevalue`) AS `salevalue`,"+
                                            "sum( `tbl_assetdetailbalances`.`discardvalue`) AS `discardvalue`,"+
                                            "sum( `tbl_assetdetailbalances`.`writeoff`) AS `writeoff`," +
                                            "sum( `tbl_assetdetailbalances`.`depreciation`) AS `depreciation`," +
                                            "sum( `tbl_assetdetailbalances`.`closingbal`) AS `closingbal`," +
                                            "sum( `tbl_assetdetailbalances`.`valueadj`) AS `valueadj`," +
                                            "sum( `tbl_assetdetailbalances`.`depadj`) AS `depadj`," +
                                            "sum( `tbl_assetdetailbalances`.`depdouble`) AS `depdouble`," +
                                            "sum( `tbl_assetdetailbalances`.`deptriple`) AS `deptriple`," +
                                            "sum( `tbl_assetdetailbalances`.`depaddl`) AS `depaddl`," +
                                            "sum( `tbl_assetdetailbalances`.`progcost`) AS `progcost`," +
                                            "sum( `tbl_assetdetailbalances`.`progdep`) AS `progdep`," +
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currLocation_fid`)) AS `currlocation_fid`," +
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currCostcenter_fid`)) AS `currcostcenter_fid`," +
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currCustodian_fid`)) AS `currcustodian_fid`," +
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currDepartment_fid`)) AS `currdepartment_fid`," +
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currAssetuser_fid`)) AS `currassetuser_fid`," +
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currAssetCategory_Fid`)) AS `currassetcategory_fid`," +
                                            "max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),_utf8'', `tbl_assetdetailbalances`.`currDepMethod_Fid`)) AS `currdepmethod_fid`,"+
                                            "sum(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),0, `tbl_assetdetailbalances`.`currDepRate`)) AS `currdeprate`," +
                                            "max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),NULL, `tbl_assetdetailbalances`.`useStartDate`)) AS `usestartdate`," +
                                            " max(if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')),NULL, `tbl_assetdetailbalances`.`useEndDate`)) AS `useenddate`\n" +
                                  " from ( `tbl_assetdetailbalances` join  `tbl_assetdetails` on(( `tbl_assetdetailbalances`.`assetdetail_fid` =  `tbl_assetdetails`.`assetdetail_pid`))) \n" +
                                  " where " + strwh + "\n" +
                                  "group by if((( `tbl_assetdetails`.`assettype_fid` = _utf8'other') or ( `tbl_assetdetails`.`assettype_fid` = _utf8'dependent')), `tbl_assetdetails`.`parentid`, `tbl_assetdetails`.`assetdetail_pid`),"+
                                    "`tbl_assetdetailbalances`.`book_fid`, `tbl_assetdetailbalances`.`period_fid`, `tbl_assetdetailbalances`.`subperiod_fid`, `tbl_assetdetails`.`company_fid` order by null\n" +
                                  "\n" +
                                ");";


            // ENABLE KEYS is appended whenever no book filter was given.
            if (bookID == "")
            {
                sqlqry += "ALTER TABLE tbl_assetdetailbalancesview ENABLE KEYS;";

            }
            // Only builds the SQL text; the caller runs it, as InsertData does through
            // dtr.UpdateDB.
            return sqlqry;

        }

        
        /// <summary>
        /// this function calculates the residual value of the asset based on the cost 
        /// </summary>
        /// <param name="dr">Asset data row</param>
        /// <returns></returns>
        public double GetResidualValue(DataRow dr)
        {
            // Stays 0 when neither the asset nor its category gives a positive residual, or when
            // the type is neither "=" nor "%".
            double residualValue = 0;
            double resValue = Conversion.C.Dbl(dr["residualvalue"]);
            string resType = Conversion.C.Str(dr["residualtype"]).Trim();
            // A zero or negative asset-level residual falls back to the category's value and type,
            // which the asset query takes for the current period and book.
            if (resValue <= 0)
            {
                resValue = Conversion.C.Dbl(dr["cat_residualvalue"]);
                resType = Conversion.C.Str(dr["cat_residualtype"]).Trim();
            }

            if (resValue > 0)
            {
                // "=" means a fixed amount, rounded to a whole number only when the user setting
                // asks for it.
                if (resType == "=")
                {

                    if (Users.ResidualValueRoundOff)
                    {
                        residualValue = Math.Round(resValue);
                    }
                    else
                    {
                        residualValue = resValue;
                    }
                }
                else if (resType == "%")
                {
                    // Percentages are capped at 100 and applied to cost. Example: cost 10000 at 5%
                    // gives 500, while 150% is capped and gives 10000.
                    resValue = resValue > 100 ? 100 : resValue;
                    if (Users.ResidualValueRoundOff)
                    {
                        residualValue = Math.Round(Conversion.C.Dbl(dr["cost"]) * resValue / 100);
                    }
                    else
                    {
                        residualValue = Conversion.C.Dbl(dr["cost"]) * resValue / 100;
                    }
                }
            }
            return residualValue;
        }

        
        /// <summary>
        /// this function limits the closing balance to the residual value and recalculates the depreciation when the limit is reached
        /// </summary>
        /// <param name="dr">Asset data row</param>
        /// <param name="valueAdj">value adjustment</param>
        /// <param name="writeoff">write off</param>
        /// <param name="depAdj">depreciation adjustment</param>
        public void ApplyResidualValueCheck(DataRow dr, double valueAdj, double writeoff, double depAdj)
        {
            // Works on the instance fields set by InsertData, so it must run after openingbal,
            // costaddition and closingbalance are filled for the current row.
            double resValue = GetResidualValue(dr);
            // The residual is capped at the opening balance, or at the cost addition when there is
            // no positive opening. Example: residual 500 and opening 300 leave 300.
            double closingBal = (openingbal > 0) ? openingbal : costaddition;

            resValue = (resValue > closingBal) ? closingBal : resValue;

            // Forex assets are floored only when their residual is positive; others are floored
            // whenever closing is at or below it, including a residual of 0 with a closing of zero
            // or less.
            if ((Conversion.C.Str(dr["inwardtype_fid"]) == "forex" && resValue > 0 && closingbalance <= resValue) || ((Conversion.C.Str(dr["inwardtype_fid"]) != "forex" && closingbalance <= resValue)))
            {
                // The floor takes all remaining value as ordinary depreciation. Example: opening
                // 1000, no other movements, residual 100 and computed closing 50 give closing 100
                // and depreciation 900, with shift and additional depreciation set to 0.
                closingbalance = resValue;
                depreciation = openingbal + costaddition + valueAdj + writeoff - depAdj - closingbalance;
                depdoubleshift = deptripleshift = depaddl = 0;
            }
        }

        /// <summary>
        /// this funciton gets the openign balance
        /// </summary>
        /// <param name="assetdatailsid">assetdetailsid</param>
        /// <returns>returns opening balance</returns>
        private string GetOpeningBal(string assetdatailsid)
        {
            // Reads the stored closing balance of the previous period and sub period from the
            // grouped view for one detail id in this book and company, returned as text.
            string openingbal = string.Empty;
            string qry = "";
            qry = " select closingbal from tbl_assetdetailbalancesview where period_fid="
            + Conversion.C.Int(PrevPeriodID) + " and subperiod_fid=" + Conversion.C.Int(PrevSubPreriodID) + " and book_fid='" + MySqlHelper.EscapeString(Conversion.C.Str(BookID)) + "' and assetdetail_fid=" + Conversion.C.Int(assetdatailsid) + " and company_fid=" + Conversion.C.Int(Users.CompanyId) + ""
            ;
            openingbal = Conversion.C.Str(dtr.GetExecuteScalar(qry, out dtr.Err));
            return openingbal;


        }

        /// <summary>
        /// this funciton gets the assetdetailsid
        /// </summary>
        /// <param name="assetcode">assetcode</param>
        /// <returns>returns assetdetailsid</returns>
        private string GetAssetDetailsId(string assetcode)
        {
            string detailsid = string.Empty;
            string qry = "";

            // Looks up the detail id for an asset code within the current company; the scalar call
            // returns a single value.
            qry = " select assetdetail_pid from tbl_assetdetails where assetcode='" + MySqlHelper.EscapeString(Conversion.C.Str(assetcode)) + "' and company_fid=" + Conversion.C.Int(Users.CompanyId) + "";
            detailsid = Conversion.C.Str(dtr.GetExecuteScalar(qry, out dtr.Err));

            return detailsid;
        }


        public override string GetStringData(object o)
        {
            // The Type entry picks which previous-id lookup is built; each branch uses BookId plus
            // a start date from the table.
            Hashtable ht = (Hashtable)o;
            string qry = "";
            if (ht["Type"] == "PervPeriodID")
            {
                string bookid = ht["BookId"].ToString();
                DateTime dateform = Conversion.C.Date(ht["DtFrom"]);
                DateTime dateTo = Conversion.C.Date(ht["DtTo"]);
                // Finds the latest period of the book, in this company, that ends before DtFrom,
                // which is the period immediately before the given one.
                qry = "select period_pid from tbl_periods where periodTo <'" + dateform.ToString("yyyy-MM-dd") + "' and book_fid='" + MySqlHelper.EscapeString(bookid) + "' and company_fid=" + Users.CompanyId + "" +
                      " order by periodto desc limit 1";
            }
            else if (ht["Type"] == "PervSubPeriodID")
            {
                string bookid = ht["BookId"].ToString();
                DateTime dateform = Conversion.C.Date(ht["subDtFrom"]);
                DateTime dateTo = Conversion.C.Date(ht["SubDtTo"]);
                // Finds the latest sub period of the book, in this company, that ends before
                // subDtFrom, by joining sub periods to their periods for the book filter.
                qry = "select subperiod_pid from tbl_subperiods join tbl_periods on period_pid=period_fid " +
                      "  where book_fid='" + MySqlHelper.EscapeString(bookid) + "' and subperiodTo <'" + dateform.ToString("yyyy-MM-dd") + "'  and tbl_subperiods.company_fid=" + Users.CompanyId + "" +
                      " order by subperiodto desc limit 1";

            }

            // The id found by the chosen query, returned as text.
            return Conversion.C.Str(dtr.GetExecuteScalar(qry, out dtr.Err));
        }
    }
}
