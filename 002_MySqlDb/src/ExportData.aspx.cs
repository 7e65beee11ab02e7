/*
 * Builds an Excel or CSV export of a fixed-asset report, picking the report kind from the "type"
 * query string and the report criteria from a hashtable kept in session under "Reports". BindGrid
 * fetches the report dataset, picks one table, adds derived columns where the report needs them,
 * defines the grid's columns for that kind and stores the table in session under "dtdata".
 * Page_Load calls it on the first request, and the grid's NeedDataSource handler calls it on every
 * rebind, so columns and data are rebuilt each time. The toolbar handler then exports through the
 * grid's own Excel export, or through a CSV helper that reads the session table and opens a
 * download page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Conversion;
using System.Collections;
using System.Data;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
public partial class ExportData : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// The grid that shows and exports the report; its master table columns are cleared and rebuilt
    /// by BindGrid on each bind rather than declared in markup.
    /// </summary>
    protected Telerik.Web.UI.RadGrid dgData;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected HtmlInputHidden hdnId;
    protected HtmlInputHidden hdnPrint;
    /// <summary>
    /// Report kind from the "type" query string; BindGrid matches it by exact, case-sensitive
    /// comparison against ScheduleBookWise, AssetAquisition, RelocationReport, AssetSale and
    /// RegisterAllCompany, spelled as written.
    /// </summary>
    public string Qstype
    {
        get
        {
            return Request.QueryString["type"];
        }
    }
    /// <summary>
    /// Report name from the "name" query string; it becomes the Excel file name and caption, and
    /// with spaces and dots removed it is the base name for the CSV file.
    /// </summary>
    public string QsName
    {
        get
        {
            return Request.QueryString["name"];
        }
    }
    /// <summary>
    /// Binds only on the first request; on postbacks the grid asks for its data through
    /// dgData_NeedDataSource instead.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            BindGrid();
        }
    }
    /// <summary>
    /// Copies each row of the schedule table into a new table whose columns carry display headers,
    /// taking the period start date from the first row of dtCommon. If dtCommon is empty or the
    /// report kind is not ScheduleBookWise, it returns a table with no columns and no rows.
    /// </summary>
    private DataTable GetData(DataTable dt, DataTable dtCommon)
    {
        DataTable dtreport = new DataTable();
        DataRow row;
        if (dtCommon.Rows.Count > 0)
        {
            string DateFrom = C.Str(dtCommon.Rows[0]["datefrom"]);
            string DateTo = C.Str(dtCommon.Rows[0]["dateto"]);
            if (Qstype == "ScheduleBookWise")
            {
               
                dtreport.Columns.Add("AssetId");
                dtreport.Columns.Add("Asset Code");
                dtreport.Columns.Add("Asset Desc");
                dtreport.Columns.Add("Dep Rate");
                dtreport.Columns.Add("Cost as at" + DateFrom);
                dtreport.Columns.Add("Addition During period");
                dtreport.Columns.Add("Deletion/Adjustment during Period");
                dtreport.Columns.Add("Cost as at Dateto");
                dtreport.Columns.Add("Dep as on");
                dtreport.Columns.Add("Dep during Period");
                dtreport.Columns.Add("Dep due to deletion/Adjustment");
                dtreport.Columns.Add("Dep on up to dateto");
                dtreport.Columns.Add("Asset at date from");
                dtreport.Columns.Add("Asset at date to");
                // The table was just created, so this leaves it with its new columns and no rows
                // before the copy loop fills it.
                dtreport.Clear();
               
                // One output row per source row, in the same order, mapping source fields such as
                // CostAtStart and NetClose to the display columns.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    row = dtreport.NewRow();
                    row["AssetId"] = dt.Rows[i]["assetDetail_fid"];
                    row["Asset Code"] = dt.Rows[i]["assetcode"];
                    row["Asset Desc"] = dt.Rows[i]["assetdetaildescription"];
                    row["Dep Rate"] = dt.Rows[i]["currdeprate"];
                    row["Cost as at Date from"] = dt.Rows[i]["CostAtStart"];
                    row["Addition During period"] = dt.Rows[i]["AdditionalCost"];
                    row["Deletion/Adjustment during Period"] = dt.Rows[i]["CostAdjust"];
                    row["Cost as at Dateto"] = dt.Rows[i]["CostAtEnd"];
                    row["Dep as on"] = dt.Rows[i]["DepAtStart"];
                    row["Dep during Period"] = dt.Rows[i]["DepForPeriod"];
                    row["Dep due to deletion/Adjustment"] = dt.Rows[i]["DepAdjust"];
                    row["Dep on up to dateto"] = dt.Rows[i]["DepAtEnd"];
                    row["Asset at date from"] = dt.Rows[i]["NetOpen"];
                    row["Asset at date to"] = dt.Rows[i]["NetClose"];
                    dtreport.Rows.Add(row);
                }
            }
        }
        return dtreport;
    }
    /// <summary>
    /// Telerik raises this whenever the grid needs data, including on Rebind, sorting and paging,
    /// so each of these runs BindGrid again and refreshes Session["dtdata"].
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    /// <summary>
    /// Builds a bound column with field df, unique name un and header ht, all 100 pixels wide; only
    /// type "datetime" adds a dd/MM/yyyy format, so a date of 5 March 2021 shows as 05/03/2021, and
    /// any other type string leaves the value unformatted.
    /// </summary>
    private GridBoundColumn returnDC(string df, string un, string ht, string type)
    {
        GridBoundColumn dc = new GridBoundColumn();
        dc.DataField = df;
        dc.UniqueName = un;
        dc.HeaderText = ht;
        dc.HeaderStyle.Width =100;
        if(type=="datetime")
        {
            dc.DataFormatString="{0:dd/MM/yyyy}";
        }
        return dc;
    }
    /// <summary>
    /// Loads the report dataset from the session criteria, chooses a table and column set by report
    /// kind, then sets it as the grid's source and saves it in session. An unrecognised kind leaves
    /// dt as an empty new table and adds no columns, so the grid binds to nothing.
    /// </summary>
    public void BindGrid()
    {

        // The criteria hashtable must already be in session; it feeds both the data fetch and the
        // grouping and child-asset options read below.
        Hashtable htReports = (Hashtable)Session["Reports"];
        FamsData Fams = (FamsData)GetInstance.GetClass("Reports");
        dsReports ds = Fams.ReturnDsReports(htReports);
        DataTable dt = new DataTable();
        DataTable dtc = new DataTable();
        DataTable dtFinal = new DataTable();
        // Columns are added programmatically on every bind, so clearing first keeps them from
        // piling up across rebinds.
        dgData.MasterTableView.Columns.Clear();
        if (Qstype == "ScheduleBookWise")
        {
            dt = ds.Tables["dtSchedule"];
            // Added without a type, so the column holds strings and each computed residual value
            // is stored as its text form.
            dt.Columns.Add("calresval");
            double dblresval = 0;
            // With showchildassets set, each asset's own cost is used; otherwise the
            // ParentChildCost field is used as the base for a percentage residual.
            bool showchild = C.Bool(htReports["showchildassets"]);
            double cost = 0;
            for (int a = 0; a < dt.Rows.Count; a++)
            {
                dblresval = 0;
                DataRow row = dt.Rows[a];
                if (showchild)
                {
                    cost = C.Dbl(row["cost"]);
                }
                else
                {
                    cost = C.Dbl(row["ParentChildCost"]);
                }
                // A residual type of "%" treats residualval as a percentage of cost: residualval 5
                // on a cost of 20000 gives 5 / 100 * 20000 = 1000. Any other type uses residualval
                // as the amount itself.
                if (C.Str(row["residualtype"]) == "%")
                {
                    dblresval = ((C.Dbl(row["residualval"]) / 100) * cost);
                }
                else
                {
                    dblresval = C.Dbl(row["residualval"]);
                }
                row["calresval"] = dblresval;
            }
            dtc = ds.Tables["dtCommon"];
            // Reads the first row of dtCommon, so that table must hold at least one row for this
            // report kind; the two dates feed the period column headers below.
            string DateFrom = C.Str(dtc.Rows[0]["datefrom"]);
            string DateTo = C.Str(dtc.Rows[0]["dateto"]);
            // Stored in ViewState because the Excel export runs on a later postback and puts the
            // company name in the caption; only this report kind sets it.
            ViewState["companyname"] = C.Str(dtc.Rows[0]["companyname"]);

            // Grouping columns go first: GROUP1 adds one column headed by the "groupby" criterion,
            // GROUP2 adds that plus one headed by "groupby2", and GROUP0 or any other value adds
            // none. The comparison is upper-cased, so "group1" also matches.
            if (!(C.Str(htReports["groupdefinition"]).ToUpper() == "GROUP0"))
            {
                if (C.Str(htReports["groupdefinition"]).ToUpper() == "GROUP1")
                {
                    dgData.MasterTableView.Columns.Add(returnDC("Group1displayfield", "Group1displayfield", C.Str(htReports["groupby"]), ""));
                }
                else if (C.Str(htReports["groupdefinition"]).ToUpper() == "GROUP2")
                {
                    dgData.MasterTableView.Columns.Add(returnDC("Group1displayfield", "Group1displayfield", C.Str(htReports["groupby"]), ""));
                    dgData.MasterTableView.Columns.Add(returnDC("Group2displayfield", "Group2displayfield", C.Str(htReports["groupby2"]), ""));
                }
            }
            dgData.MasterTableView.Columns.Add(returnDC("assetcode", "assetcode", "Asset Code",""));
            dgData.MasterTableView.Columns.Add(returnDC("Assettypename", "Assettypename", "Asset Type",""));
            dgData.MasterTableView.Columns.Add(returnDC("Parentcode", "Parentcode", "Parent Asset Code",""));
            dgData.MasterTableView.Columns.Add(returnDC("physicalno", "physicalno", "Physical No.",""));
            dgData.MasterTableView.Columns.Add(returnDC("serialno", "serialno", "Serial No.",""));
            dgData.MasterTableView.Columns.Add(returnDC("assetdetaildescription", "assetdetaildescription", "Asset Desc",""));
            dgData.MasterTableView.Columns.Add(returnDC("DepMethodName", "DepMethodName", "Dep Method",""));
            dgData.MasterTableView.Columns.Add(returnDC("currdeprate", "currdeprate", "Dep Rate",""));
            // Period headers embed the dates read from dtCommon, so the exported header text
            // changes with the report period.
            dgData.MasterTableView.Columns.Add(returnDC("CostAtStart", "CostAtStart", "Cost as at " + DateFrom,""));
            dgData.MasterTableView.Columns.Add(returnDC("AdditionalCost", "AdditionalCost", "Addition During period",""));
            dgData.MasterTableView.Columns.Add(returnDC("CostAdjust", "CostAdjust", "Deletion/Adjustment during Period",""));
            dgData.MasterTableView.Columns.Add(returnDC("CostAtEnd", "CostAtEnd", "Cost as at " + DateTo,""));
            dgData.MasterTableView.Columns.Add(returnDC("DepAtStart", "DepAtStart", "Dep as at " + DateFrom,""));
            dgData.MasterTableView.Columns.Add(returnDC("DepForPeriod", "DepForPeriod", "Dep on during Period",""));
            dgData.MasterTableView.Columns.Add(returnDC("DepAdjust", "DepAdjust", "Dep due to deletion/Adjustment",""));
            dgData.MasterTableView.Columns.Add(returnDC("DepAtEnd", "DepAtEnd", "Dep on up to " + DateTo,""));
            dgData.MasterTableView.Columns.Add(returnDC("NetOpen", "NetOpen", "Asset at " + DateFrom,""));
            dgData.MasterTableView.Columns.Add(returnDC("NetClose", "NetClose", "Asset at " + DateTo,""));
            dgData.MasterTableView.Columns.Add(returnDC("Locationname", "Locationname", "Location",""));
            dgData.MasterTableView.Columns.Add(returnDC("CustodianName", "CustodianName", "Custodian",""));
            dgData.MasterTableView.Columns.Add(returnDC("DepartmentName", "DepartmentName", "Department",""));
            dgData.MasterTableView.Columns.Add(returnDC("Groupname", "Groupname", "Group",""));
            dgData.MasterTableView.Columns.Add(returnDC("blockname", "blockname", "Asset Block", ""));
            dgData.MasterTableView.Columns.Add(returnDC("PurchaseDate", "PurchaseDate", "PurchaseDate","datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("DateOfCapitalisation", "DateOfCapitalisation", "Date Of Capitalisation","datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("useddays", "useddays", "Days in use",""));
            dgData.MasterTableView.Columns.Add(returnDC("estimatedlifeinyears", "estimatedlifeinyears", "Estimated life In Years",""));
            dgData.MasterTableView.Columns.Add(returnDC("expirydate", "expirydate", "Expiry Date","datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("residualval", "residualval", "Residual Value",""));
            dgData.MasterTableView.Columns.Add(returnDC("residualtype", "residualtype", "Residual Type",""));
            dgData.MasterTableView.Columns.Add(returnDC("calresval", "calresval", "Calculated Residual Value",""));
            dgData.MasterTableView.Columns.Add(returnDC("remainingdays", "remainingdays", "Remaining Days",""));
            dgData.MasterTableView.Columns.Add(returnDC("assetsaledate", "assetsaledate", "Asset Sale Date","datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("assetdiscarddate", "assetdiscarddate", "Asset Discard Date","datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("salevalue", "salevalue", "Sale Value",""));
            dgData.MasterTableView.Columns.Add(returnDC("assetquantity", "assetquantity", "Quantity",""));
            dgData.MasterTableView.Columns.Add(returnDC("assetvouchervendorname", "assetvouchervendorname", "Vendor Name",""));
            dgData.MasterTableView.Columns.Add(returnDC("voucherbillno", "voucherbillno", "Voucher Bill No",""));
            dgData.MasterTableView.Columns.Add(returnDC("pono", "pono", "PO No",""));
        }
        else if (Qstype == "AssetAquisition")
        {
            // Uses the same grouping rules as the schedule report, but reads no dtCommon row, so
            // the company name in ViewState is not set for this kind.
            dt = ds.Tables["dtAcquisitionDate"];
           
            if (!(C.Str(htReports["groupdefinition"]).ToUpper() == "GROUP0"))
            {
                if (C.Str(htReports["groupdefinition"]).ToUpper() == "GROUP1")
                {
                    dgData.MasterTableView.Columns.Add(returnDC("Group1displayfield", "Group1displayfield", C.Str(htReports["groupby"]),""));
                }
                else if (C.Str(htReports["groupdefinition"]).ToUpper() == "GROUP2")
                {
                    dgData.MasterTableView.Columns.Add(returnDC("Group1displayfield", "Group1displayfield", C.Str(htReports["groupby"]),""));
                    dgData.MasterTableView.Columns.Add(returnDC("Group2displayfield", "Group2displayfield", C.Str(htReports["groupby2"]),""));
                }
            }
            dgData.MasterTableView.Columns.Add(returnDC("assetcode", "assetcode", "Asset Code",""));
            dgData.MasterTableView.Columns.Add(returnDC("assetdescription", "assetdescription", "Asset Desc.",""));
            dgData.MasterTableView.Columns.Add(returnDC("locationname", "locationname", "Location",""));
            dgData.MasterTableView.Columns.Add(returnDC("vendorname", "vendorname", "Vendor",""));
            dgData.MasterTableView.Columns.Add(returnDC("purchasedate", "purchasedate", " Date Of Purchase", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("usedate", "usedate", "Use Date", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("expirydate", "expirydate", "Expiry Date", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("measurementunitname", "measurementunitname", "Quatity", ""));
            dgData.MasterTableView.Columns.Add(returnDC("cost", "cost", "Cost", ""));
            dgData.MasterTableView.Columns.Add(returnDC("cenvat", "cenvat", "Cenvat", ""));
            dgData.MasterTableView.Columns.Add(returnDC("accdep", "accdep", "Accr. Depreciation", ""));

          
        }
        else if (Qstype == "RelocationReport")
        {
            // No grouping columns and no derived values here; each column maps straight to a field
            // of the relocation table.
            dt = ds.Tables["dtAssetRelocation"];
            dgData.MasterTableView.Columns.Add(returnDC("assetcode", "assetcode", "Asset Code",""));
            dgData.MasterTableView.Columns.Add(returnDC("assetdetaildescription", "assetdetaildescription", "Asset Desc.",""));
            dgData.MasterTableView.Columns.Add(returnDC("cost", "cost", "Cost",""));
            dgData.MasterTableView.Columns.Add(returnDC("relocationdate", "relocationdate", "Relocation Date","datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("transport", "transport", "Transport",""));
            dgData.MasterTableView.Columns.Add(returnDC("challanno", "challanno", "Challan No",""));
            dgData.MasterTableView.Columns.Add(returnDC("remarks", "remarks", "Remarks",""));
            dgData.MasterTableView.Columns.Add(returnDC("oldlococation", "oldlococation", "Old Location",""));
            dgData.MasterTableView.Columns.Add(returnDC("newlocation", "newlocation", "New Location",""));
            dgData.MasterTableView.Columns.Add(returnDC("olddepartment", "oldldepartment", "Old Department",""));
            dgData.MasterTableView.Columns.Add(returnDC("newdepartment", "newdepartment", "New Department",""));
            dgData.MasterTableView.Columns.Add(returnDC("oldcustodian", "oldcustodian", "Old Custodian",""));
            dgData.MasterTableView.Columns.Add(returnDC("newcustodian", "newcustodian", "New Custodian",""));
            dgData.MasterTableView.Columns.Add(returnDC("oldcostcenter", "oldcostcenter", "Old CostCenter",""));
            dgData.MasterTableView.Columns.Add(returnDC("newcostcenter", "newcostcenter", "New CostCenter",""));
            dgData.MasterTableView.Columns.Add(returnDC("oldblockname", "oldblockname", "Old Blockname",""));
            dgData.MasterTableView.Columns.Add(returnDC("newblockname", "newblockname", "New Blockname",""));
            dgData.MasterTableView.Columns.Add(returnDC("oldassetcategoryname", "oldassetcategoryname", "Old Asset Category",""));
            dgData.MasterTableView.Columns.Add(returnDC("newassetcategoryname", "newassetcategoryname", "New Asset Category",""));
            dgData.MasterTableView.Columns.Add(returnDC("oldassetusername", "oldassetusername", "Old Asset Username",""));
            dgData.MasterTableView.Columns.Add(returnDC("newassetusername", "newassetusername", "New Asset Username",""));
            dgData.MasterTableView.Columns.Add(returnDC("serialno", "serialno", "Serial No",""));
            dgData.MasterTableView.Columns.Add(returnDC("chassisno", "chassisno", "Chassis No",""));
            dgData.MasterTableView.Columns.Add(returnDC("docno", "docno", "Document No",""));
            dgData.MasterTableView.Columns.Add(returnDC("modelno", "modelno", "Model No",""));
        }
        else if (Qstype == "AssetSale")
        {
            // Adds a profitloss column, untyped and so holding strings, and fills it for every
            // sale row before the columns are defined.
            dt = ds.Tables["dtSales"];
            dt.Columns.Add("profitloss");
            double dblOpenBal = 0;
            double dblWDV = 0;
            double dblProfitLoss = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dblOpenBal = 0;
                dblWDV = 0;
                dblProfitLoss = 0;

                DataRow row = dt.Rows[i];
                // Opening balance minus cost addition, less depreciation, gives the written-down
                // value, and the sale value minus that is the result. Example: openingbal 10000,
                // costaddition 2000 and newdepreciation 1500 give 8000, then a WDV of 6500; a sale
                // value of 7000 yields 500, while a sale value of 6000 yields -500.
                dblOpenBal = C.Dbl(row["openingbal"]) - C.Dbl(row["costaddition"]);
                dblWDV = dblOpenBal - C.Dbl(row["newdepreciation"]);
                dblProfitLoss = C.Dbl(row["assetsalevalue"]) - dblWDV;
                row["profitloss"] = dblProfitLoss;
            }
            // dtc is taken here, but no header text for this report kind reads from it.
            dtc = ds.Tables["dtCommon"];
            dgData.MasterTableView.Columns.Add(returnDC("assetsaledate", "assetsaledate", "Asset SaleDate", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("partyname", "partyname", "Party Name", ""));
            dgData.MasterTableView.Columns.Add(returnDC("voucherno", "voucherno", "Voucher No", ""));
            dgData.MasterTableView.Columns.Add(returnDC("voucherdate", "voucherdate", "Voucher Date", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("assetcode", "assetcode", "Asset Code", ""));
            dgData.MasterTableView.Columns.Add(returnDC("assetdescription", "assetdescription", "Asset Desc.", ""));
            dgData.MasterTableView.Columns.Add(returnDC("purchasedate", "purchasedate", " Date Of Purchase", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("quantity", "quantity", "Quantity", ""));
            dgData.MasterTableView.Columns.Add(returnDC("cost", "cost", "Asset Cost", ""));
            dgData.MasterTableView.Columns.Add(returnDC("assetsalevalue", "assetsalevalue", "Asset Sales", ""));
            dgData.MasterTableView.Columns.Add(returnDC("openingbal", "openingbal", "Opening Balance", ""));
            dgData.MasterTableView.Columns.Add(returnDC("newdepreciation", "newdepreciation", "Depreciation", ""));
            dgData.MasterTableView.Columns.Add(returnDC("profitloss", "profitloss", "Profit Loss", ""));
        }
        else if (Qstype == "RegisterAllCompany")
        {

            // Uses the register table as fetched, with no derived columns and no grouping columns.
            dt = ds.Tables["dtRegister"];
                
            dgData.MasterTableView.Columns.Add(returnDC("barcode", "barcode", "Comapny Name", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("headblockname", "headblockname", "Head Block", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("blockname", "blockname", "Block", ""));
            dgData.MasterTableView.Columns.Add(returnDC("assetcategoryname", "assetcategoryname", "Asset Category", ""));
            // Here the unique name differs from the data field, so code that looks this column up
            // by unique name must use "Location".
            dgData.MasterTableView.Columns.Add(returnDC("locationname", "Location", "Location", ""));
            dgData.MasterTableView.Columns.Add(returnDC("departmentname", "departmentname", "Department", ""));
            dgData.MasterTableView.Columns.Add(returnDC("costcentername", "costcentername", "Costcenter", ""));
            dgData.MasterTableView.Columns.Add(returnDC("custodianname", "custodianname", "Custodian", ""));
            dgData.MasterTableView.Columns.Add(returnDC("assetusername", "assetusername", "Asset User", ""));
            dgData.MasterTableView.Columns.Add(returnDC("assetcode", "assetcode", "Asset Code", ""));
            dgData.MasterTableView.Columns.Add(returnDC("assetdetaildescription", "assetdetaildescription", "Asset Desc.", ""));
            dgData.MasterTableView.Columns.Add(returnDC("purchasedate", "purchasedate", " Date Of Purchase", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("usedate", "usedate", "Use Date", "datetime"));
            dgData.MasterTableView.Columns.Add(returnDC("quantity", "quantity", "Quantity", ""));
            dgData.MasterTableView.Columns.Add(returnDC("Costatstart", "Costatstart", " Cost as at", ""));
            dgData.MasterTableView.Columns.Add(returnDC("additionalcost", "additionalcost", "Additional During Period", ""));
            dgData.MasterTableView.Columns.Add(returnDC("depatstart", "depatstart", "Dep. as at", ""));
            dgData.MasterTableView.Columns.Add(returnDC("depforperiod", "depforperiod", "Dep. for Period", ""));
            dgData.MasterTableView.Columns.Add(returnDC("wdvason", "wdvason", "WDV As on", ""));
        }
        // Session["dtdata"] keeps this table for the CSV export, which reads it from session
        // rather than from the grid.
        dgData.DataSource = dt;
        Session["dtdata"] = dt;
        
    }
    /// <summary>
    /// Handles the export toolbar: command "EX" uses the grid's Excel export, and "ECSV" rebinds
    /// and writes a CSV file through a helper. Any other command does nothing.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "EX")
        {
            // Both parts are HTML-encoded before being joined with a <br> tag, so text in the
            // company name or report name cannot add markup to the caption.
            dgData.MasterTableView.Caption = HttpUtility.HtmlEncode(C.Str(ViewState["companyname"])) + "<br>" + HttpUtility.HtmlEncode(QsName);
            // These settings export every row regardless of paging, in the same response, as
            // ExcelML saved with an .xls extension and named after the "name" query string.
            dgData.ExportSettings.ExportOnlyData = true;
            dgData.ExportSettings.IgnorePaging = true;
            dgData.ExportSettings.OpenInNewWindow = false;
            dgData.ExportSettings.Excel.Format = Telerik.Web.UI.GridExcelExportFormat.ExcelML;
            dgData.ExportSettings.FileName = this.QsName;
            dgData.ExportSettings.Excel.FileExtension = "xls";
            dgData.ExportSettings.HideStructureColumns = true;
            dgData.MasterTableView.ExportToExcel();
        }
        else if (((RadToolBarButton)e.Item).CommandName == "ECSV")
        {
            if (AppManager.IsDebug())
            {
                AppManager.WriteLog("Before grid bind");
            }
            // Rebind raises NeedDataSource, which runs BindGrid and refreshes Session["dtdata"]
            // and the columns before the table is read back below; this order keeps the CSV in
            // step with the current criteria.
            dgData.Rebind();
            if (AppManager.IsDebug())
            {
                AppManager.WriteLog("After grid bind");
            }
            try
            {
                if (AppManager.IsDebug())
                {
                    AppManager.WriteLog("Before export to csv");
                }

                // Only reached after the Rebind above has stored a fresh table, so the session
                // value holds this request's data.
                DataTable dt = (DataTable)Session["dtdata"];
                    ExportToCSV _objexport = new ExportToCSV();
                    // The report name with spaces and dots removed is the file's base name; the
                    // helper returns the path of the written file.
                    string Filename = _objexport.ExportToCSV1(dgData, dt, Request.QueryString["name"].Replace(" ", "").Replace(".", ""));
                    // Backslashes in the returned path become forward slashes, and the whole path
                    // is URL-encoded so it survives as one query-string value for Download.aspx.
                    string fileUrl = "Download.aspx?IsFile=1&FileName=" + HttpUtility.UrlEncode(Filename.Replace("\\", "/"));
                    // The URL is JavaScript-string-encoded before it is placed inside the quoted
                    // window.open argument, and the popup is sized 1 by 1 with browser chrome
                    // turned off.
                    string s = "window.open('" + HttpUtility.JavaScriptStringEncode(fileUrl) + "', " + "'', " + "'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                    // Registered through ScriptManager so the script runs on partial postbacks
                    // too; AppManager.UniqueString supplies the registration key, and the block
                    // calls _download straight away.
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this, GetType(), AppManager.UniqueString, "function _download(){" + s + ";}  _download();", true);
            }
            catch (OutOfMemoryException ex)
            {
                if (AppManager.IsDebug())
                {
                    AppManager.WriteLog("Memory Exception:" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                if (AppManager.IsDebug())
                {
                    AppManager.WriteLog("Normal Exception:" + ex.Message);
                }
            }
            // Written whether or not the export succeeded, marking the end of the CSV path in the
            // debug log.
            if (AppManager.IsDebug())
            {
                AppManager.WriteLog("End");
            }
        }
    }
}
