/*
 * Computes fixed-asset depreciation for a chosen book and period, saves it, and shows, prints or
 * exports the saved balances. The book whose value is "Book1" is handled as the IT book:
 * FillDataset loads the period range, then ITBook and GetItDepreciation work out depreciation per
 * block. Every other book is handled per asset within a sub-period: FillDataset loads DsDep, then
 * GetDepreciation walks each asset row. That walk calls GetDate, getAmount, GetResidualValue, a
 * method routine (SLM, WDV, lease, expiry-based), RoundOff and ApplyResidualValueCheck, which all
 * share the per-row instance fields DtStart, DtEnd, AssetCost and their kin, so they are only
 * valid once GetDepreciation has set those fields for the current row. Dropdown changes cascade
 * book → period → sub-period, and each grid rebind reaches BindGrid through NeedDataSource.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using FAMS;

public class Depreciation : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Bounds of the selected period, filled by FillDataset from the "PeriodRange" lookup. A page
    /// instance lives for one request only, so these and the other calculation fields must be set
    /// again before each run.
    /// </summary>
    private System.DateTime DtFrom;
    private System.DateTime DtTo;
    /// <summary>
    /// Bounds of the selected sub-period, filled by FillDataset for non-IT books only. Every
    /// per-asset window in GetDepreciation is clipped to this range.
    /// </summary>
    private System.DateTime SubDtFrom;
    private System.DateTime SubDtTo;
    /// <summary>
    /// In-use window of the asset currently being processed, written per row by GetDepreciation and
    /// GetItDepreciation (LeaseMethod may also move DtStart). The helper methods read it as a
    /// shared input.
    /// </summary>
    private System.DateTime DtStart;
    /// <summary>
    /// Start of use clipped to the period start rather than the sub-period start. With
    /// SlmExpiryRateConstant it is the base date for the expiry-based SLM daily rate.
    /// </summary>
    private System.DateTime DtStart_Period;
    private System.DateTime DtEnd;
    /// <summary>
    /// The "openingperiod" date from the settings table; the expiry-based SLM path measures life
    /// from whichever is later, this date or the use date.
    /// </summary>
    private System.DateTime DtStart_CompanyPeriod;
    /// <summary>
    /// Data set for non-IT books. Table 0 holds one row per asset and receives the computed
    /// columns; 1 holds adjustments (assetwriteoffvalue with type W, V or D); 2 holds shift days
    /// (shiftused 0, 1 or 2); 3 holds a single settings row; 4 holds earlier progcost and progdep;
    /// 5 holds per-asset carried amounts keyed by assetdetail_pid.
    /// </summary>
    private System.Data.DataSet DsDep;
    /// <summary>
    /// Total number of asset ids taken from Session["DeprAssets"]. It is passed to GetDepreciation
    /// as the progress total.
    /// </summary>
    private int ArrAssetIDLen;
    /// <summary>
    /// Base amount for the current row: cost for SLM, otherwise the carried amount (or cost minus
    /// accdep). RoundOff also uses it as the cap on plain depreciation.
    /// </summary>
    private double AssetCost;
    /// <summary>
    /// Depreciable amount for the current row after the residual value is taken off, floored at 0.
    /// It seeds WDVDepMethod and the expiry-based calculation.
    /// </summary>
    private double AssetCostForDepr;
    /// <summary>
    /// Opening value that is compared with the writeoffwdvpercent threshold to pick the WDV-percent
    /// write-off path.
    /// </summary>
    private double OpnBalForWDVLimit;
    /// <summary>
    /// Day counts for the current row: ActualDays is the inclusive length of the window, TotalDays
    /// the period length used as the yearly divisor, and NotUsed the shift-table days marked
    /// shiftused=0 inside the window.
    /// </summary>
    private int ActualDays;
    private int TotalDays;
    private int NotUsed;
    /// <summary>
    /// Shift-table day counts inside the window with shiftused=1 and shiftused=2. SLMDepMethod caps
    /// both at its working-day divisor.
    /// </summary>
    private int DblShift;
    private int TplShift;
    /// <summary>
    /// Settings flags read from table 3 at the start of GetDepreciation. Consider365Days turns any
    /// count of exactly 366 into 365. SeasonalFactory lowers the working-day floor from 240 to 180.
    /// </summary>
    private bool Consider365Days;
    private bool SeasonalFactory;
    /// <summary>
    /// Depreciable amount built from the period-wise carried amount, used only by the expiry-based
    /// calculation as its full-period base.
    /// </summary>
    private double AssetCostForDepr_Period;
    /// <summary>
    /// AssetOriginalCost is cost minus accdep, OriginalAssetCost is cost alone.
    /// AssetCostQuantityWise is the per-unit cost tested against the write-off limit in
    /// CalcDeprBasedOnExpiry.
    /// </summary>
    private double AssetOriginalCost;
    private double OriginalAssetCost;
    private double AssetCostQuantityWise;
    /// <summary>
    /// Data set for the IT book. Table 0 holds assets, 1 holds block rows that receive the computed
    /// columns, 2 holds progressive depreciation, 3 holds settings, and 4 holds the previous
    /// period's block depreciation.
    /// </summary>
    private System.Data.DataSet dsItDep;
    /// <summary>
    /// Ids as strings. FillDataset stores "-1" whenever the previous-period or previous-sub-period
    /// lookup does not give a positive number.
    /// </summary>
    private string prevPeriodId = "";
    private string periodId = "";
    private string subPeriodId = "";
    private string prevSubPeriodId = "";
    /// <summary>
    /// Comma-wrapped lists of asset ids (",id,") that took the write-off-limit or WDV-percent path
    /// during this request. A child asset inherits its parent's treatment only when the parent's
    /// row was handled earlier in the same request.
    /// </summary>
    private string WriteoffLimitIds = "";
    private string WriteoffWdvPercLimitIds = "";
    protected msg.ActionMessage ActionMessage1;
    protected global::Global Global1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubPeriods;
    protected global::System.Web.UI.WebControls.Button btnDeleteSubPeriod;
    protected global::System.Web.UI.WebControls.Button btnLoadSubPeriod;
    protected global::System.Web.UI.WebControls.CheckBox chkShowChild;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trShowChildAsset;
    protected global::System.Web.UI.WebControls.Label lblType;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::Telerik.Web.UI.RadToolBar RadToolBar1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSession;
    protected global::System.Web.UI.WebControls.Panel pnlOther;
    protected global::Telerik.Web.UI.RadGrid dgItBook;
    protected global::Telerik.Web.UI.RadToolBar RadToolBar2;
    protected global::System.Web.UI.WebControls.Panel pnlIt;
    protected global::System.Web.UI.WebControls.Label lblPeriodLocked;
    protected global::System.Web.UI.WebControls.Panel pnls;
    protected global::System.Web.UI.WebControls.Panel pnlGrid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
    protected global::System.Web.UI.WebControls.Panel pnlMain;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Button btnCalc;
    protected global::System.Web.UI.WebControls.Button btnDeleteSelected;
    protected global::System.Web.UI.WebControls.Button btnDelOthAll;
    protected global::System.Web.UI.WebControls.Button btnDelOthSel;
    protected global::System.Web.UI.WebControls.Button btnDelCancel;
    /// <summary>
    /// Runs on every request. Add permission controls whether the calculate and delete buttons on
    /// both toolbars are shown, and a blocked installation hides the whole page. On the first load
    /// only, it clears progress, fills the book list and cascades selection through LoadGrid.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        bool canAdd = SetPermissions("A");
        ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Visible = canAdd;
        ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("D")).Visible = canAdd;
        ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Visible = canAdd;
        ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("D")).Visible = canAdd;
        if (AppManager.SoftwareBlocked) {
            pnlMain.Visible = false;
            DisplayMessage.ShowMessage(0, "", "Exception occurred");
            return;
        }
        // The session id is the key for ProgressInfo, so progress written during calculation can
        // be read back under the same id.
        hdnSession.Value = Session.SessionID;
        // The browser confirm returns false on Cancel, which stops the postback, so nothing is
        // deleted.
        btnDeleteSubPeriod.Attributes.Add("onclick", "return confirm('The current sub-period along with depreciation data will be deleted.Do you wish to continue?');");
        if (!IsPostBack) {
            // An empty EntityStatus replaces any progress left over from an earlier run under this
            // session key.
            EntityStatus es = new EntityStatus();
            ProgressInfo.SetEntityStatus(hdnSession.Value, es);
            LoadList();
            pnlOther.Visible = false;
            pnlIt.Visible = false;
            LoadGrid();
        }
    }
    /// <summary>
    /// Both grids share BindGrid, which picks the IT or non-IT grid from the selected book itself,
    /// so either event refreshes whichever grid applies.
    /// </summary>
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
        BindGrid();
    }
    protected void dgItBook_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
        BindGrid();
    }
    /// <summary>
    /// The rebind raises NeedDataSource, and BindGrid passes the checkbox state on as
    /// showchildAsset.
    /// </summary>
    protected void chkShowChild_CheckedChanged(object sender, System.EventArgs e) {
        dgData.Rebind();
    }
    /// <summary>
    /// Toolbar for the non-IT grid. "P" builds a print data set, "ECSV" exports the grid to CSV,
    /// and "EXML" writes a journal XML file per subcategory from the data last bound.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e) {
        if (((RadToolBarButton)e.Item).CommandName == "P") {
            FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
            Hashtable hshIn = new Hashtable();
            hshIn["Type"] = "Balance";
            hshIn["BookId"] = ddlBook.SelectedValue;
            hshIn["PeriodId"] = ddlPeriod.SelectedValue;
            // Sub-period values have the form "id|lockflag"; index 0 is the sub-period id.
            hshIn["SubPeriodId"] = ddlSubPeriods.SelectedValue.Split('|')[0];
            hshIn["book"] = "NonIT";
            DataSet ds = _famsData.ReturnDataSet(hshIn);
            if (ds == null) {
                return;
            }
            DataTable dt = ds.Tables[0];
            dsReports dsR = new dsReports();
            DataRow dr;
            // Copies each balance row into the typed report table, but only the columns that table
            // also has. Values that Conversion.C.IsEmpty reports as empty become DBNull.
            for (int i = 0; i < dt.Rows.Count; i++) {
                dr = dsR.Tables["dtNonItDep"].NewRow();
                for (int j = 0; j < dt.Columns.Count; j++) {
                    if (dsR.Tables["dtNonItDep"].Columns.Contains(dt.Columns[j].ColumnName)) {
                        if (Conversion.C.IsEmpty(dt.Rows[i][dt.Columns[j].ColumnName])) {
                            dr[dt.Columns[j].ColumnName] = System.DBNull.Value;
                        } else {
                            dr[dt.Columns[j].ColumnName] = dt.Rows[i][dt.Columns[j].ColumnName];
                        }
                    }
                }
                dsR.Tables["dtNonItDep"].Rows.Add(dr);
            }
            DataRow drCommon = dsR.Tables["dtCommon"].NewRow();
            drCommon["companyname"] = Users.CompanyName;
            drCommon["bookname"] = ddlBook.SelectedItem.Text;
            drCommon["Periodname"] = ddlSubPeriods.SelectedItem.Text;
            dsR.Tables["dtCommon"].Rows.Add(drCommon);
            // hdnPrint tells the client whether a report is ready in Session["Reports"]: "1" when
            // there were rows, "0" otherwise.
            if (dsR.Tables["dtNonItDep"].Rows.Count > 0) {
                Hashtable shPrint = new Hashtable();
                shPrint.Remove("type");
                shPrint["Mode"] = "NonIT";
                shPrint["type"] = "dep";
                shPrint["ds"] = dsR;
                Session["Reports"] = shPrint;
                hdnPrint.Value = "1";
            } else {
                hdnPrint.Value = "0";
            }
        } else if (((RadToolBarButton)e.Item).CommandName == "ECSV") {
            try {
                // Reads the data set that BindGrid last stored in Session["dtdata"]. Any failure,
                // including a missing entry, ends in the empty catch, so no download starts.
                DataSet ds1 = (DataSet)Session["dtdata"];
                DataTable dt = ds1.Tables[0];
                ExportToCSV _export = new ExportToCSV();
                string path = _export.ExportToCSV1(dgData, dt, "AssetDepreciation");
                // Backslashes from the Windows file path are turned into forward slashes before
                // the script runs, because inside a JavaScript string literal a backslash would
                // act as an escape character.
                string script = "window.open('Download.aspx?IsFile=1&FileName=" + path + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                script = script.Replace("\\", "/");
                // The script defines _download and hooks it to the end of the current async
                // postback. It then clears itself so that later partial postbacks do not open the
                // file again.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString,
                "function _download(){" + script + ";};" +
                "var _ajx = Sys.WebForms.PageRequestManager.getInstance();_ajx.add_endRequest(" +
                "function(){if(_download != null){_download();}_download=null;});"
                , true);
            } catch (Exception) {
            }
        } else if (((RadToolBarButton)e.Item).CommandName == "EXML") {
            try {
                DataSet ds = (DataSet)Session["dtdata"];
                DataTable dt = ds.Tables[0];
                // Sorting the view by subcategoryID places rows of the same subcategory next to
                // each other, and the sorted view lets FindRows return every row of one
                // subcategory.
                dt.DefaultView.Sort = "subcategoryID";
                DataTable dtSub = dt.DefaultView.ToTable();
                dtSub.DefaultView.Sort = "subcategoryID";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string companyCode = "";
                if (dtSub.Rows.Count > 0) {
                    string[] arrPeriod = ddlSubPeriods.SelectedItem.Text.Replace("To", "/").Split('/');
                    string period = Conversion.C.FormatDate(arrPeriod[1].Trim());
                    companyCode = Conversion.C.Str(dtSub.Rows[0]["companycode"]);
                    for (int i = 0; i < dtSub.Rows.Count; i++) {
                        DataRow drCat = dtSub.Rows[i];
                        // Only the first row of each subcategory group emits output, so each
                        // subcategory yields exactly one pair of rows.
                        if ((i == 0 || Conversion.C.Str(drCat["subcategoryID"]) != Conversion.C.Str(dtSub.Rows[i - 1]["subcategoryID"]))) {
                            int subcategoryID = Conversion.C.Int(drCat["subcategoryID"]);
                            // FindRows searches on the view's sort key, so it needs the
                            // "subcategoryID" sort set just above.
                            DataRowView[] drv = dtSub.DefaultView.FindRows(subcategoryID);
                            if (drv.Length > 0) {
                                double value = 0;
                                for (int j = 0; j < drv.Length; j++) {
                                    value = value + Conversion.C.Dbl(drv[j]["depreciation"]);
                                }
                                // Each subcategory produces a credit row (creditcode, amount
                                // negated) and a debit row (debitcode, positive amount). Both
                                // carry the same business date, a document number made of the date
                                // without hyphens plus "FA", and the company code as property_id.
                                sb.AppendLine("<Row>");
                                sb.AppendLine("<gl_code><![CDATA[" + Conversion.C.Str(drv[0]["creditcode"]) + "]]></gl_code>");
                                sb.AppendLine("<date_business><![CDATA[" + period + "]]></date_business>");
                                sb.AppendLine("<amount><![CDATA[-" + value + "]]></amount>");
                                sb.AppendLine("<document_no><![CDATA[" + period.Replace("-", "") + "FA]]></document_no>");
                                sb.AppendLine("<particulars></particulars>");
                                sb.AppendLine("<source_id><![CDATA[FA]]></source_id>");
                                sb.AppendLine("<outlet_id></outlet_id>");
                                sb.AppendLine("<property_id><![CDATA[" + Conversion.C.Str(drv[0]["companycode"]) + "]]></property_id>");
                                sb.AppendLine("</Row>");
                                sb.AppendLine("<Row>");
                                sb.AppendLine("<gl_code><![CDATA[" + Conversion.C.Str(drv[0]["debitcode"]) + "]]></gl_code>");
                                sb.AppendLine("<date_business><![CDATA[" + period + "]]></date_business>");
                                sb.AppendLine("<amount><![CDATA[" + value + "]]></amount>");
                                sb.AppendLine("<document_no><![CDATA[" + period.Replace("-", "") + "FA]]></document_no>");
                                sb.AppendLine("<particulars></particulars>");
                                sb.AppendLine("<source_id><![CDATA[FA]]></source_id>");
                                sb.AppendLine("<outlet_id></outlet_id>");
                                sb.AppendLine("<property_id><![CDATA[" + Conversion.C.Str(drv[0]["companycode"]) + "]]></property_id>");
                                sb.AppendLine("</Row>");
                            }
                        }
                    }
                    // Nothing is written unless at least one row pair was appended.
                    if (!Conversion.C.IsEmpty(sb.ToString())) {
                        string stXml = "<Table>" + sb.ToString() + "</Table>";
                        System.Xml.XmlDocument xmld = new System.Xml.XmlDocument();
                        // The assembled text is parsed as XML. A parse error goes to the empty
                        // catch below, so no file is saved.
                        xmld.LoadXml(stXml);
                        string fileName = "";
                        string stCur = Conversion.C.Str(arrPeriod[1]);
                        string[] stDate = stCur.Split('-');
                        DateTime dtS = new DateTime(Conversion.C.Int(stDate[2]), Conversion.C.Int(stDate[1]), Conversion.C.Int(stDate[0]));
                        fileName = "AssetExpert_" + AppManager.GetUniqueString() + ".xml";
                        // The file is named "GL" + two-digit day + upper-case month abbreviation +
                        // four-digit year + "_FA_" + company code with spaces removed + ".xml". A
                        // company code "AB 1" gives a name ending "_FA_AB1.xml". The first name
                        // built on the line above is replaced.
                        fileName = "GL" + Conversion.C.Date(dtS).ToString("dd") + "" + Conversion.C.Date(dtS).ToString("MMM").ToUpper() + "" + Conversion.C.Date(dtS).ToString("yyyy") + "_FA_" + companyCode.Replace(" ", "") + ".xml";
                        // Saved in the application's temp folder. A second export for the same
                        // date and company overwrites the earlier file.
                        string fName = System.Web.HttpContext.Current.Server.MapPath("temp\\" + fileName);
                        xmld.Save(fName);
                        string script = "window.open('Download.aspx?IsFile=1&FileName=" + fName + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                        script = script.Replace("\\", "/");
                        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString,
                        "function _download(){" + script + ";};" +
                        "var _ajx = Sys.WebForms.PageRequestManager.getInstance();_ajx.add_endRequest(" +
                        "function(){if(_download != null){_download();}_download=null;});"
                        , true);
                    }
                }
            } catch (Exception) {
            }
        }
    }
    /// <summary>
    /// Toolbar for the IT grid. "D" deletes the IT book's depreciation for the period, "P" builds
    /// the IT print data set, and "ECSV" exports the IT grid.
    /// </summary>
    protected void RadToolBar2_ButtonClick(object sender, RadToolBarEventArgs e) {
        if (((RadToolBarButton)e.Item).CommandName == "D") {
            Hashtable hshDelete = new Hashtable();
            hshDelete["Type"] = "ItBook";
            hshDelete["BookId"] = ddlBook.SelectedValue;
            hshDelete["PeriodId"] = ddlPeriod.SelectedValue;
            FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
            int res = _famsData.DeleteData(hshDelete);
            // Only when the delete removed something: valid periods are reloaded, buttons are
            // re-enabled, the grid is refreshed and a change-log row is written.
            if (res > 0) {
                SetValidPeriodViewState();
                EnableCalc();
                BindEmptyTable("dgItBook");
                hshDelete = new Hashtable();
                hshDelete["parenttype"] = "Asset";
                hshDelete["typem"] = "Depreciation";
                hshDelete["modnum"] = "03";
                hshDelete["typename"] = "'For Book " + ddlBook.SelectedItem.Text + " and For Period " + ddlPeriod.SelectedItem.Text + "'";
                FamsData famsData = (FamsData)GetInstance.GetClass("TrackChanges");
                famsData.InsertData(hshDelete);
            }
        } else if (((RadToolBarButton)e.Item).CommandName == "P") {
            FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
            Hashtable hshIn = new Hashtable();
            hshIn["Type"] = "Balance";
            hshIn["BookId"] = ddlBook.SelectedValue;
            hshIn["PeriodId"] = ddlPeriod.SelectedValue;
            // The IT print query has no sub-period; IT depreciation is stored per whole period.
            hshIn["book"] = "IT";
            DataSet ds = _famsData.ReturnDataSet(hshIn);
            if (ds == null) {
                return;
            }
            DataTable dt = ds.Tables[0];
            dsReports dsR = new dsReports();
            DataRow dr;
            for (int i = 0; i < dt.Rows.Count; i++) {
                dr = dsR.Tables["dtItDep"].NewRow();
                for (int j = 0; j < dt.Columns.Count; j++) {
                    if (dsR.Tables["dtItDep"].Columns.Contains(dt.Columns[j].ColumnName)) {
                        if (Conversion.C.IsEmpty(dt.Rows[i][dt.Columns[j].ColumnName])) {
                            dr[dt.Columns[j].ColumnName] = System.DBNull.Value;
                        } else {
                            dr[dt.Columns[j].ColumnName] = dt.Rows[i][dt.Columns[j].ColumnName];
                        }
                    }
                }
                dsR.Tables["dtItDep"].Rows.Add(dr);
            }
            DataRow drCommon = dsR.Tables["dtCommon"].NewRow();
            drCommon["companyname"] = Users.CompanyName;
            drCommon["bookname"] = ddlBook.SelectedItem.Text;
            drCommon["Periodname"] = ddlPeriod.SelectedItem.Text;
            dsR.Tables["dtCommon"].Rows.Add(drCommon);
            if (dsR.Tables["dtItDep"].Rows.Count > 0) {
                Hashtable shPrint = new Hashtable();
                shPrint.Remove("type");
                shPrint["Mode"] = "IT";
                shPrint["type"] = "dep";
                shPrint["ds"] = dsR;
                Session["Reports"] = shPrint;
                hdnPrint.Value = "1";
            } else {
                hdnPrint.Value = "0";
            }
        } else if (((RadToolBarButton)e.Item).CommandName == "ECSV") {
            try {
                DataSet ds1 = (DataSet)Session["dtdata"];
                DataTable dt = ds1.Tables[0];
                ExportToCSV _export = new ExportToCSV();
                string path = _export.ExportToCSV1(dgItBook, dt, "AssetDepreciation");
                string script = "window.open('Download.aspx?IsFile=1&FileName=" + path + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                script = script.Replace("\\", "/");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString,
                "function _download(){" + script + ";};" +
                "var _ajx = Sys.WebForms.PageRequestManager.getInstance();_ajx.add_endRequest(" +
                "function(){if(_download != null){_download();}_download=null;});"
                , true);
            } catch (Exception) {
            }
        }
    }
    /// <summary>
    /// Fills the book list. LoadGrid picks the initial selection afterwards.
    /// </summary>
    public void LoadList() {
        FamsData _famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable tblBook = _famsData.SelectData("Book");
        ddlBook.DataSource = tblBook;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
    }
    /// <summary>
    /// Selects the second book when there are two or more, otherwise the first. Setting
    /// SelectedIndex in code does not raise the change event, so the handler is called directly to
    /// load periods and grids.
    /// </summary>
    public void LoadGrid() {
        if (ddlBook.Items.Count > 1) {
            ddlBook.SelectedIndex = 1;
        } else {
            ddlBook.SelectedIndex = 0;
        }
        EventArgs e = new EventArgs();
        ddlBook_SelectedIndexChanged(ddlBook, e);
    }
    /// <summary>
    /// Hides and unchecks the show-child option for the IT book. Then it reloads that book's
    /// periods and either cascades to the period handler or, when no periods exist, disables
    /// calculation and refreshes the applicable grid.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object sender, System.EventArgs e) {
        if (ddlBook.SelectedValue != "Book1") {
            trShowChildAsset.Visible = true;
        } else {
            chkShowChild.Checked = false;
            trShowChildAsset.Visible = false;
        }
        // Resets Session["DepFilter"] to "0" on every selection change; the period and sub-period
        // handlers do the same.
        Session["DepFilter"] = "0";
        ddlSubPeriods.Visible = false;
        FamsData _famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable tblPeriod = _famsData.SelectData("Period|" + ddlBook.SelectedValue);
        ddlPeriod.Items.Clear();
        ddlPeriod.DataSource = tblPeriod;
        ddlPeriod.DataTextField = "period";
        ddlPeriod.DataValueField = "period_pid";
        ddlPeriod.DataBind();
        if (tblPeriod.Rows.Count > 0) {
            // Valid periods must be loaded before EnableCalc, which reads them from ViewState.
            SetValidPeriodViewState();
            EnableCalc();
            ddlPeriod_SelectedIndexChanged(ddlPeriod, new EventArgs());
        } else {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = false;
            ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = false;
            if (ddlBook.SelectedValue == "Book1") {
                dgItBook.Rebind();
            } else {
                ddlSubPeriods.Visible = false;
                dgData.Rebind();
            }
        }
    }
    /// <summary>
    /// For the IT book, EnableCalc runs first and a locked period then disables the buttons again,
    /// so the lock wins. Any other book whose value contains "Book" loads sub-periods; the non-IT
    /// grid is rebound only on that branch.
    /// </summary>
    protected void ddlPeriod_SelectedIndexChanged(object sender, System.EventArgs e) {
        Session["DepFilter"] = "0";
        this.ViewState["sort"] = "";
        ddlSubPeriods.Visible = false;
        if (ddlBook.SelectedValue == "Book1") {
            EnableCalc();
            if (PeriodIsLocked("IT")) {
                lblPeriodLocked.Text = "Period is locked";
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = false;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = false;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("D")).Enabled = false;
            } else {
                lblPeriodLocked.Text = "";
            }
            dgItBook.Rebind();
        } else if (ddlBook.SelectedValue.Contains("Book")) {
            LoadSubPeriods();
            ddlSubPeriods.Visible = true;
            dgData.Rebind();
        }
    }
    /// <summary>
    /// The flag after "|" marks a locked sub-period when it is "1". EnableCalc runs first, so the
    /// lock then switches off calculate, delete and sub-period delete whatever EnableCalc decided.
    /// </summary>
    protected void ddlSubPeriods_SelectedIndexChanged(object sender, System.EventArgs e) {
        EnableCalc();
        if (ddlSubPeriods.SelectedValue.Split('|')[1] == "1") {
            btnDeleteSubPeriod.Enabled = false;
            lblPeriodLocked.Text = "Period is locked";
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = false;
            ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("D")).Enabled = false;
        } else {
            lblPeriodLocked.Text = "";
        }
        Session["DepFilter"] = "0";
        dgData.Rebind();
    }
    /// <summary>
    /// Enables calculate and delete only when the current period id (IT book) or sub-period id
    /// (other books) appears in ViewState["ValidPeriods"] with a comma on each side. The stored
    /// text ",3,7," matches id 7 but would not match id 1 against ",17,".
    /// </summary>
    public void EnableCalc() {
        if (ddlBook.SelectedValue == "Book1") {
            if (Conversion.C.Str(this.ViewState["ValidPeriods"]).Contains("," + ddlPeriod.SelectedValue + ",")) {
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = true;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = true;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("D")).Enabled = true;
            } else {
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = false;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = false;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("D")).Enabled = false;
            }
        } else {
            if (Conversion.C.Str(this.ViewState["ValidPeriods"]).Contains("," + ddlSubPeriods.SelectedValue.Split('|')[0] + ",")) {
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = true;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = true;
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("D")).Enabled = true;
                btnDeleteSubPeriod.Enabled = true;
            } else {
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = false;
                ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = false;
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("D")).Enabled = false;
                btnDeleteSubPeriod.Enabled = false;
            }
            // The last sub-period in the list can always be deleted, even when it is not in the
            // valid list.
            if (ddlSubPeriods.SelectedIndex == (ddlSubPeriods.Items.Count - 1)) {
                btnDeleteSubPeriod.Enabled = true;
            }
        }
    }
    /// <summary>
    /// Only "IT" queries the lock status; any other type returns false.
    /// </summary>
    public bool PeriodIsLocked(string type) {
        if (type == "IT") {
            Hashtable hshIn = new Hashtable();
            hshIn["Type"] = "ITLockStatus";
            hshIn["BookId"] = ddlBook.SelectedValue;
            hshIn["PeriodID"] = ddlPeriod.SelectedValue;
            FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
            return Conversion.C.Bool(_famsData.SelectObject(hshIn));
        }
        return false;
    }
    /// <summary>
    /// Rebinds the sub-period list for the selected period. When rows exist it enables calculation
    /// and then runs the sub-period handler, which may disable it again; otherwise it clears the
    /// grid and disables calculation.
    /// </summary>
    private void LoadSubPeriods() {
        FamsData _famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable tblPeriods = _famsData.SelectData("SubPeriod|" + ddlPeriod.SelectedValue);
        ddlSubPeriods.Items.Clear();
        ddlSubPeriods.DataSource = tblPeriods;
        ddlSubPeriods.DataTextField = "subperiod";
        ddlSubPeriods.DataValueField = "value";
        ddlSubPeriods.DataBind();
        if (tblPeriods.Rows.Count > 0) {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = true;
            ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = true;
            ddlSubPeriods_SelectedIndexChanged(ddlSubPeriods, new EventArgs());
        } else {
            BindEmptyTable("dgData");
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Cal")).Enabled = false;
            ((RadToolBarButton)RadToolBar2.Items.FindItemByValue("Cal")).Enabled = false;
        }
    }
    /// <summary>
    /// Stores the book's valid period ids, as returned by the "ValidPeriods" lookup, in ViewState
    /// for EnableCalc.
    /// </summary>
    private void SetValidPeriodViewState() {
        Hashtable hshTemp = new Hashtable();
        hshTemp["Type"] = "ValidPeriods";
        hshTemp["BookId"] = ddlBook.SelectedValue;
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        this.ViewState["ValidPeriods"] = Conversion.C.Str(_famsData.SelectObject(hshTemp));
    }
    /// <summary>
    /// Runs the calculation. For non-IT books it reads the comma list in Session["DeprAssets"] and
    /// sends it through FillDataset and GetDepreciation in batches of 1000, rebinding after each
    /// batch. With 2500 ids the calls are (2500, 1000, 0), (2500, 2000, 0) and, for the last 500,
    /// (2500, 2499, 2500). An empty list computes nothing. The IT book runs FillDataset and ITBook
    /// once for the whole period.
    /// </summary>
    protected void btnSubmit_Click(object sender, System.EventArgs e) {
        this.ViewState["sort"] = "";
        Session["DepFilter"] = "0";
        lblType.Text = "";
        if (ddlBook.SelectedValue != "Book1") {
            EntityStatus es = new EntityStatus();
            es.EntityName = "Preparing data for processing...";
            ProgressInfo.SetEntityStatus(hdnSession.Value, es);
        }
        if (ddlBook.SelectedValue != "Book1") {
            if (!Conversion.C.IsEmpty(Conversion.C.Str(System.Web.HttpContext.Current.Session["DeprAssets"]))) {
                string[] arrAssetId = Conversion.C.Str(System.Web.HttpContext.Current.Session["DeprAssets"]).Split(',');
                ArrAssetIDLen = arrAssetId.Length;
                int count = 0;
                string tmpAssetIds = "";
                for (int i = 0; i < arrAssetId.Length; i++) {
                    count++;
                    tmpAssetIds += arrAssetId[i] + ",";
                    // A full batch of 1000 is processed at once. When the list length is an exact
                    // multiple of 1000, this branch also handles the final batch and the else-if
                    // below is never reached for it.
                    if (count >= 1000) {
                        tmpAssetIds = tmpAssetIds.Trim(',');
                        FillDataset(tmpAssetIds);
                        if (ddlBook.SelectedValue != "Book1") {
                            GetDepreciation(ArrAssetIDLen, i + 1, 0);
                            dgData.Rebind();
                        } else {
                            ITBook();
                            dgItBook.Rebind();
                        }
                        tmpAssetIds = "";
                        count = 0;
                    } else if (i == (arrAssetId.Length - 1)) {
                        tmpAssetIds = tmpAssetIds.Trim(',');
                        if (ddlBook.SelectedValue != "Book1") {
                            EntityStatus es = new EntityStatus();
                            es.EntityName = "Preparing data for processing...";
                            ProgressInfo.SetEntityStatus(hdnSession.Value, es);
                        }
                        FillDataset(tmpAssetIds);
                        if (ddlBook.SelectedValue != "Book1") {
                            GetDepreciation(ArrAssetIDLen, i, ArrAssetIDLen);
                            dgData.Rebind();
                        } else {
                            ITBook();
                            dgItBook.Rebind();
                        }
                    }
                }
            }
        } else {
            string tmpAssetIds = "";
            FillDataset(tmpAssetIds);
            ITBook();
            dgItBook.Rebind();
        }
        // Saving can change which periods are valid, so the list is reloaded and the buttons are
        // re-evaluated after the run.
        SetValidPeriodViewState();
        EnableCalc();
    }
    /// <summary>
    /// Loads the period range and previous period id, which every calculation needs. For non-IT
    /// books it also loads the sub-period range, the previous sub-period id and DsDep for the given
    /// asset ids. The range lookups return "from|to", split at the first "|". For the IT book DsDep
    /// is left untouched.
    /// </summary>
    public void FillDataset(string strAssetId) {
        this.ViewState["sort"] = "";
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        Hashtable hshIn = new Hashtable();
        hshIn["BookId"] = ddlBook.SelectedValue;
        periodId = ddlPeriod.SelectedValue;
        hshIn["PeriodId"] = periodId;
        hshIn["Type"] = "PeriodRange";
        object obj = _famsData.SelectObject(hshIn);
        DtFrom = Conversion.C.Date(obj.ToString().Substring(0, obj.ToString().IndexOf("|")));
        DtTo = Conversion.C.Date(obj.ToString().Substring(obj.ToString().IndexOf("|") + 1));
        hshIn["DtFrom"] = DtFrom;
        hshIn["DtTo"] = DtTo;
        hshIn["Type"] = "OldPeriodId";
        prevPeriodId = Conversion.C.Str(_famsData.SelectObject(hshIn));
        prevPeriodId = Conversion.C.Int(prevPeriodId) > 0 ? prevPeriodId : "-1";
        hshIn["PrevPeriodId"] = prevPeriodId;
        if (ddlBook.SelectedValue != "Book1") {
            subPeriodId = ddlSubPeriods.SelectedValue.Split('|')[0];
            hshIn["SubPeriodId"] = subPeriodId;
            hshIn["Type"] = "SubPeriodRange";
            obj = _famsData.SelectObject(hshIn);
            SubDtFrom = Conversion.C.Date(obj.ToString().Substring(0, obj.ToString().IndexOf("|")));
            SubDtTo = Conversion.C.Date(obj.ToString().Substring(obj.ToString().IndexOf("|") + 1));
            hshIn["SubDtFrom"] = SubDtFrom;
            hshIn["SubDtTo"] = SubDtTo;
            hshIn["Type"] = "OldSubPeriodId";
            prevSubPeriodId = Conversion.C.Str(_famsData.SelectObject(hshIn));
            prevSubPeriodId = Conversion.C.Int(prevSubPeriodId) > 0 ? prevSubPeriodId : "-1";
            hshIn["PrevSubPeriodId"] = prevSubPeriodId;
            hshIn["AssetId"] = strAssetId;
            hshIn["Type"] = "Others";
            DsDep = _famsData.ReturnDataSet(hshIn);
            // These columns start empty and are filled row by row in GetDepreciation before the
            // whole table is saved. Rows skipped there keep them empty.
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
            DsDep.Tables[0].Columns.Add("useStartDate", typeof(DateTime));
            DsDep.Tables[0].Columns.Add("useEndDate", typeof(DateTime));
            DsDep.Tables[0].Columns.Add("monthsinuse", typeof(int));
            DsDep.Tables[0].Columns.Add("reasonforzero");
            DsDep.Tables[0].Columns.Add("openingperiod", typeof(DateTime));
            DataTable dtCalc = DsDep.Tables[5];
            // getAmount finds rows with Rows.Find, which needs this primary key. Setting the key
            // fails if table 5 holds a duplicate assetdetail_pid.
            dtCalc.PrimaryKey = new DataColumn[1] { dtCalc.Columns["assetdetail_pid"] };
        }
    }
    /// <summary>
    /// Computes one batch of non-IT depreciation in DsDep table 0, reporting progress per asset,
    /// then saves the batch through SaveBooks. currentasset is the index reached in the full id
    /// list, so currentasset - 1000 is where this batch starts. roundOff is 2 decimals, or 0 when
    /// the settings RoundOff flag is 1.
    /// </summary>
    public void GetDepreciation(int totalassetlen, int currentasset, int finalassetcount) {
        DataTable dt = DsDep.Tables[0];
        DataTable tblAdjustments = DsDep.Tables[1];
        DataTable tblShifts = DsDep.Tables[2];
        tblShifts.DefaultView.Sort = "assetdetail_fid";
        DataTable dtDepType = DsDep.Tables[3];
        DataTable tblCalc = DsDep.Tables[4];
        Consider365Days = Conversion.C.Bool(dtDepType.Rows[0]["365days"]);
        SeasonalFactory = Conversion.C.Bool(dtDepType.Rows[0]["isseasonal"]);
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        Hashtable hshExp = new Hashtable();
        hshExp["BookId"] = ddlBook.SelectedValue;
        hshExp["PrevPeriodId"] = prevPeriodId;
        hshExp["PeriodId"] = periodId;
        hshExp["PrevSubPeriodId"] = prevSubPeriodId;
        hshExp["SubPeriodId"] = subPeriodId;
        hshExp["SubDtFrom"] = SubDtFrom;
        hshExp["SubDtTo"] = SubDtTo;
        hshExp["DtFrom"] = DtFrom;
        hshExp["DtTo"] = DtTo;
        EntityStatus es1 = new EntityStatus();
        int roundOff = 2;
        if (Conversion.C.Int(dtDepType.Rows[0]["RoundOff"]) == 1) {
            roundOff = 0;
        }
        for (int i = 0; i < dt.Rows.Count; i++) {
            DataRow dr = dt.Rows[i];
            dr["openingperiod"] = dtDepType.Rows[0]["openingperiod"];
            DtStart_CompanyPeriod = Conversion.C.Date(dtDepType.Rows[0]["openingperiod"]);
            es1.EntityName = Conversion.C.Str(dr["assetdetaildescription"]);
            es1.EntityCode = Conversion.C.Str(dr["assetcode"]);
            // Progress position within the whole list. For the first full batch (currentasset
            // 1000), row i reports i + 1.
            if ((currentasset - 1000 + i == (dt.Rows.Count - 1))) {
                es1.CurrentPosition = (currentasset - 1000) + dt.Rows.Count - 1;
            } else {
                es1.CurrentPosition = (currentasset - 1000) + i + 1;
            }
            es1.Total = totalassetlen;
            ProgressInfo.SetEntityStatus(hdnSession.Value, es1);
            // accdep is rounded first, so every later balance built from it uses the rounded
            // figure.
            dr["accdep"] = System.Math.Round(Conversion.C.Dbl(dr["accdep"]), roundOff);
            bool soldstatus = false;
            bool discardstatus = false;
            // Rows without a purchase date are passed over; their computed columns stay empty but
            // the row is still saved with the batch.
            if (Conversion.C.IsEmpty(dr["purchasedate"]) == false) {
                if (Conversion.C.IsEmpty(dr["assetsalevalue"])) {
                    dr["assetsalevalue"] = 0;
                }
                // DtStart is the use date moved by GetDate according to the exclusion settings.
                // DtStart_Period is that date clipped to the period start, while DtStart and
                // useStartDate are clipped to the sub-period start.
                DtStart = GetDate(Conversion.C.Date(dr["usedate"]), "Purchase");
                DateTime useStartDate = Conversion.C.Date(dr["usedate"]);
                DtStart_Period = DtStart;
                if (DtStart_Period < DtFrom) {
                    DtStart_Period = DtFrom;
                }
                if (DtStart < SubDtFrom) {
                    DtStart = SubDtFrom;
                    useStartDate = SubDtFrom;
                }
                // The window ends at the sub-period end unless a discard (checked first) or a sale
                // falls on or before it. A discard also records discardvalue: cost for SLM,
                // otherwise the carried amount or cost minus accdep.
                DtEnd = SubDtTo;
                DateTime useEndDate = SubDtTo;
                dr["discardvalue"] = 0;
                if (Conversion.C.IsEmpty(dr["assetdiscarddate"]) == false) {
                    if (Conversion.C.Date(dr["assetdiscarddate"]) <= SubDtTo) {
                        discardstatus = true;
                        DtEnd = GetDate(Conversion.C.Date(dr["assetdiscarddate"]), "Discard");
                        useEndDate = Conversion.C.Date(dr["assetdiscarddate"]);
                        if (Conversion.C.Str(dr["depmethod_fid"]) == "SLM") {
                            dr["discardvalue"] = Conversion.C.Dbl(dr["cost"]);
                        } else {
                            double dDiscardCost = getAmount("AssetCost", Conversion.C.Int(dr["assetdetail_pid"]));
                            dr["discardvalue"] = (dDiscardCost == -1 ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) : dDiscardCost);
                        }
                    }
                } else if (Conversion.C.IsEmpty(dr["assetsaledate"]) == false) {
                    if (Conversion.C.Date(dr["assetsaledate"]) <= SubDtTo) {
                        soldstatus = true;
                        useEndDate = Conversion.C.Date(dr["assetsaledate"]);
                        DtEnd = GetDate(Conversion.C.Date(dr["assetsaledate"]), "Sale");
                    }
                } else {
                    DtEnd = SubDtTo;
                    useEndDate = SubDtTo;
                }
                // The adjusted end can still lie beyond the sub-period, so both end dates are
                // clipped here.
                if (DtEnd > SubDtTo) {
                    DtEnd = SubDtTo;
                }
                if (useEndDate > SubDtTo) {
                    useEndDate = SubDtTo;
                }
                // Non-prorata assets take the whole sub-period. If the use date falls inside the
                // sub-period, the start goes back to the period start, or, with noprorataBlock set
                // and the use date at or after period start + N months, to that month mark. With N
                // = 6, a use date in month 8 starts at month 6 and one in month 3 starts at the
                // period start.
                if (Conversion.C.Bool(dr["isnotprorata"]) || Conversion.C.Bool(dr["isnotproratacategory"])) {
                    DtStart = SubDtFrom;
                    if (Conversion.C.Date(dr["usedate"]) >= SubDtFrom && Conversion.C.Date(dr["usedate"]) <= SubDtTo) {
                        int noProrataBlockMonth = Conversion.C.Int(dr["noprorataBlock_Month"]);
                        if (Conversion.C.Bool(dr["noprorataBlock"]) && Conversion.C.Date(dr["usedate"]) >= DtFrom.AddMonths(noProrataBlockMonth)) {
                            DtStart = DtFrom.AddMonths(noProrataBlockMonth);
                        } else {
                            DtStart = DtFrom;
                        }
                    }
                    DtEnd = SubDtTo;
                }
                hshExp["assetdetail_pid"] = Conversion.C.Str(dr["assetdetail_pid"]);
                // -1 from getAmount means table 5 has no carried amount for the asset, so cost
                // minus accdep is used instead.
                double dAssetCost = getAmount("AssetCost", Conversion.C.Int(dr["assetdetail_pid"]));
                if (Conversion.C.Str(dr["depmethod_fid"]) == "SLM") {
                    AssetCost = Conversion.C.Dbl(dr["cost"]);
                } else {
                    AssetCost = (dAssetCost == -1 ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) : dAssetCost);
                }
                this.OpnBalForWDVLimit = (dAssetCost == -1 ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) : dAssetCost);
                // Without a carried amount, or with SlmExpiryRateConstant off, the base is cost -
                // accdep - residual; otherwise it is the carried amount minus residual. Cost 1000,
                // accdep 200 and residual 50 give 750.
                AssetCostForDepr = (dAssetCost == -1 || !Users.SlmExpiryRateConstant ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) - GetResidualValue(dr) : dAssetCost - GetResidualValue(dr));
                AssetCostForDepr = AssetCostForDepr < 0 ? 0 : AssetCostForDepr;
                // Recomputes the base from the period-wise carried amount in two cases: SLM with
                // CalcOnExpiry under a constant expiry rate, or sub-period-wise depreciation off
                // without CalcOnExpiry. WDV without residual-before-depreciation keeps the
                // residual in the base. The WDV-percent comparison value follows the new base.
                if ((Conversion.C.Str(dr["depmethod_fid"]) == "SLM" && Conversion.C.Bool(dr["CalcOnExpiry"]) && Users.SlmExpiryRateConstant) ||
                ((Users.SubPeriodWiseDepr) == false && Conversion.C.Bool(dr["CalcOnExpiry"]) == false)) {
                    double dAssetCostPeriod = getAmount("AssetCostPeriodWise", Conversion.C.Int(dr["assetdetail_pid"]));
                    if (Conversion.C.Str(dr["depmethod_fid"]) == "WDV" && Users.WDVResidualValueBeforeDepr == false && Conversion.C.Bool(dr["CalcOnExpiry"]) == false) {
                        AssetCostForDepr = (dAssetCostPeriod == -1 ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) : dAssetCostPeriod);
                    } else {
                        AssetCostForDepr = (dAssetCostPeriod == -1 ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) - GetResidualValue(dr) : dAssetCostPeriod - GetResidualValue(dr));
                    }
                    AssetCostForDepr = AssetCostForDepr < 0 ? 0 : AssetCostForDepr;
                    OpnBalForWDVLimit = AssetCostForDepr;
                }
                AssetCostForDepr = AssetCostForDepr < 0 ? 0 : AssetCostForDepr;
                AssetOriginalCost = Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]);
                OriginalAssetCost = Conversion.C.Dbl(dr["cost"]);
                // Expiry-based assets also get a full-period base from the period-wise amount,
                // which CalcDeprBasedOnExpiry uses for its rate.
                if (Conversion.C.Bool(dr["CalcOnExpiry"])) {
                    double dAssetCostPeriod = getAmount("AssetCostPeriodWise", Conversion.C.Int(dr["assetdetail_pid"]));
                    AssetCostForDepr_Period = (dAssetCostPeriod == -1 ? Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]) - GetResidualValue(dr) : dAssetCostPeriod - GetResidualValue(dr));
                    AssetCostForDepr_Period = AssetCostForDepr_Period < 0 ? 0 : AssetCostForDepr_Period;
                }
                dr["assetcostact"] = AssetCost;
                // An opening asset used before the period starts, when this is the first
                // sub-period, opens at cost minus accdep. Every other row opens at the carried
                // amount, or 0 when none exists.
                if (Conversion.C.Int(dr["opening"]) == 1 && Conversion.C.Date(dr["usedate"]) < DtFrom && SubDtFrom == DtFrom) {
                    dr["openingbal"] = (Conversion.C.Dbl(dr["cost"]) - Conversion.C.Dbl(dr["accdep"]));
                } else {
                    dr["openingbal"] = (dAssetCost == -1 ? 0 : dAssetCost);
                }
                // Cost is treated as an addition only when the asset went into use within the
                // sub-period. Earlier use gives 0, and a use date after the sub-period leaves
                // costadd unset.
                if ((Conversion.C.Date(dr["usedate"]) >= SubDtFrom && Conversion.C.Date(dr["usedate"]) <= SubDtTo)) {
                    dr["costadd"] = AssetCost;
                } else if ((Conversion.C.Date(dr["usedate"]) < SubDtFrom)) {
                    dr["costadd"] = 0;
                }
                // Days the asset was marked unused (shiftused=0) inside its window. The dates are
                // written as yyyy-MM-dd text inside the filter expression.
                this.NotUsed = Conversion.C.Int(tblShifts.Compute(
"count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and shiftused=0"));
                // The period length divides the yearly rate. Any length other than 365 or 366 is
                // treated as 365, so a 181-day period still divides by 365.
                this.TotalDays = DtTo.Subtract(DtFrom).Days + 1;
                if (TotalDays != 365 && TotalDays != 366) {
                    TotalDays = 365;
                }
                if (Consider365Days && TotalDays == 366) {
                    TotalDays = 365;
                }
                if (Consider365Days && NotUsed == 366) {
                    NotUsed = 365;
                }
                // Inclusive day count: a window that starts and ends on the same day counts 1.
                this.ActualDays = DtEnd.Subtract(DtStart).Days + 1;
                if (Consider365Days && ActualDays == 366) {
                    ActualDays = 365;
                }
                // For 180 days or fewer with days180dep set, the row's deprate is replaced by
                // days180deprate before the method routines read it.
                if (ActualDays <= 180 && Conversion.C.Bool(dr["days180dep"])) {
                    dr["deprate"] = Conversion.C.Dbl(dr["days180deprate"]);
                }
                // Sums the adjustments of types W (write-off), V (value adjustment) and D
                // (depreciation adjustment) dated inside the window.
                dr["writeoff"] = Conversion.C.Dbl(tblAdjustments.Compute("SUM(assetwriteoffvalue)", "assetdetail_fid = " + Conversion.C.Str(dr["assetdetail_pid"]) + " and assetwriteoffdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and type='W' "));
                dr["valueadj"] = Conversion.C.Dbl(tblAdjustments.Compute("SUM(assetwriteoffvalue)", "assetdetail_fid = " + Conversion.C.Str(dr["assetdetail_pid"]) + " and assetwriteoffdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and type='V' "));
                dr["depadj"] = Conversion.C.Dbl(tblAdjustments.Compute("SUM(assetwriteoffvalue)", "assetdetail_fid = " + Conversion.C.Str(dr["assetdetail_pid"]) + " and assetwriteoffdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and type='D' "));
                // With RecoverDepreciation on, a sold or discarded asset has the looked-up
                // recoverable amount subtracted from depadj, since it is added with the sign
                // reversed.
                if (Users.RecoverDepreciation) {
                    if ((soldstatus || discardstatus)) {
                        Hashtable hshRecoverDepr = new Hashtable();
                        hshRecoverDepr["Type"] = "RecoverDepr";
                        hshRecoverDepr["BookId"] = ddlBook.SelectedValue;
                        hshRecoverDepr["PeriodID"] = periodId;
                        hshRecoverDepr["SubPeriodId"] = subPeriodId;
                        hshRecoverDepr["AssetDetailId"] = Conversion.C.Int(dr["assetdetail_pid"]);
                        dr["depadj"] = Conversion.C.Dbl(dr["depadj"]) + (Conversion.C.Dbl(_famsData.SelectObject(hshRecoverDepr)) * -1);
                    }
                }
                // A leased asset on default rates that does not override the lease method is
                // depreciated over the lease term instead of by its own method.
                if (Conversion.C.Str(dr["ownershiptype_fid"]).ToLower() == "lease" && Conversion.C.Int(dr["defaultdeprate"]) == 1 && Conversion.C.Int(dr["overrideleasemethod"]) == 0) {
                    LeaseMethod(dr, Conversion.C.Str(DsDep.Tables[3].Rows[0]["CalcType"]));
                } else {
                    this.DblShift = Conversion.C.Int(tblShifts.Compute("count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and shiftused=1"));
                    this.TplShift = Conversion.C.Int(tblShifts.Compute("count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' and shiftused=2"));
                    if (Consider365Days && DblShift == 366) {
                        DblShift = 365;
                    }
                    if (Consider365Days && TplShift == 366) {
                        TplShift = 365;
                    }
                    double dbOpBal = this.OpnBalForWDVLimit;
                    // Asset-type groups as they stand: "ind" and "head" count as isIdle,
                    // "dependent" and "other" as isChildAsset. Only head assets with children add
                    // dependents' opening and addition amounts to the WDV-percent comparison
                    // value.
                    bool isIdle = Conversion.C.Str(dr["assettype_fid"]).ToLower() == "ind" || Conversion.C.Str(dr["assettype_fid"]).ToLower() == "head";
                    bool isChildAsset = Conversion.C.Str(dr["assettype_fid"]).ToLower() == "dependent" || Conversion.C.Str(dr["assettype_fid"]).ToLower() == "other";
                    bool hasChildren = Conversion.C.Int(dr["children"]) > 0 ? true : false;
                    // headCompcost comes from table 5 (0 when missing). With quantity-wise
                    // depreciation it and the cost are divided by quantity, so the write-off limit
                    // is tested per unit.
                    double headCompcost = getAmount("headcompcost", Conversion.C.Int(dr["assetdetail_pid"]));
                    double lowValue = headCompcost;
                    double assetCost = Conversion.C.Dbl(dr["cost"]);
                    if (Conversion.C.Int(dr["quantitywisedepr"]) == 1 && Conversion.C.Dbl(dr["quantity"]) > 1) {
                        lowValue = lowValue / Conversion.C.Dbl(dr["quantity"]);
                        assetCost = assetCost / Conversion.C.Dbl(dr["quantity"]);
                    }
                    if (isIdle) {
                        if (hasChildren) {
                            double result1 = getAmount("DependentAssetOpeningBal", Conversion.C.Int(dr["assetdetail_pid"]));
                            double result2 = getAmount("DependentAssetCostAdd", Conversion.C.Int(dr["assetdetail_pid"]));
                            dbOpBal = dbOpBal + result1 + result2;
                        }
                    }
                    // Picks one path. First, a per-unit value at or below writeoffbelowlimit put
                    // into use this sub-period is written off in full. Second, an opening value at
                    // or below writeoffwdvpercent % of headCompcost takes the WDV-percent path,
                    // optionally only for SLM; with 5 % of 10000, an opening value of 480
                    // qualifies. Children of assets recorded on either path follow their parent.
                    // Everything else uses its depreciation method.
                    if (isIdle && lowValue > 0 && lowValue <= Conversion.C.Dbl(dr["writeoffbelowlimit"]) && Conversion.C.Date(dr["usedate"]) >= SubDtFrom && Conversion.C.Date(dr["usedate"]) <= SubDtTo) {
                        ApplyWriteOff(dr, AssetCost);
                        WriteoffLimitIds = WriteoffLimitIds + "," + Conversion.C.Int(dr["assetdetail_pid"]) + ",";
                    } else if (Conversion.C.Dbl(dr["writeoffwdvpercent"]) > 0 && isIdle == true && dbOpBal <= ((Conversion.C.Dbl(dr["writeoffwdvpercent"]) / 100) * headCompcost)) {
                        if (Conversion.C.Int(dr["writeoffwdvpercentForSLMOnly"]) == 1) {
                            if (Conversion.C.Str(dr["depmethod_fid"]) == "SLM") {
                                ApplyWriteOffWdvPerc(dr, AssetCost);
                                WriteoffWdvPercLimitIds = WriteoffWdvPercLimitIds + "," + Conversion.C.Int(dr["assetdetail_pid"]) + ",";
                            }
                        } else {
                            ApplyWriteOffWdvPerc(dr, AssetCost);
                            WriteoffWdvPercLimitIds = WriteoffWdvPercLimitIds + "," + Conversion.C.Int(dr["assetdetail_pid"]) + ",";
                        }
                    } else if (isChildAsset && WriteoffLimitIds.Contains("," + Conversion.C.Int(dr["parentid"]) + ",")) {
                        ApplyWriteOff(dr, AssetCost);
                    } else if (Conversion.C.Dbl(dr["writeoffwdvpercent"]) > 0 && isChildAsset == true && WriteoffWdvPercLimitIds.Contains("," + Conversion.C.Int(dr["parentid"]) + ",")) {
                        ApplyWriteOffWdvPerc(dr, AssetCost);
                    } else {
                        if (Conversion.C.Str(dr["depmethod_fid"]) == "SLM") {
                            SLMDepMethod(dr, Conversion.C.Str(DsDep.Tables[3].Rows[0]["CalcType"]));
                        } else if (Conversion.C.Str(dr["depmethod_fid"]) == "WDV") {
                            WDVDepMethod(dr, Conversion.C.Str(DsDep.Tables[3].Rows[0]["CalcType"]));
                        } else if (Conversion.C.Str(dr["depmethod_fid"]) == "NODEP") {
                            NODepMethod(dr);
                        }
                        // Each part is floored at zero after the method routines run.
                        if (Conversion.C.Dbl(dr["depreciation"]) < 0) {
                            dr["depreciation"] = 0;
                        }
                        if (Conversion.C.Dbl(dr["depdouble"]) < 0) {
                            dr["depdouble"] = 0;
                        }
                        if (Conversion.C.Dbl(dr["deptriple"]) < 0) {
                            dr["deptriple"] = 0;
                        }
                        if (Conversion.C.Dbl(dr["depaddl"]) < 0) {
                            dr["depaddl"] = 0;
                        }
                    }
                    // Adjustment figures are taken before impairment and expiry handling so the
                    // closing balance below uses the window's own adjustments.
                    double writeoff = Conversion.C.Dbl(dr["writeoff"]);
                    double valueadj = Conversion.C.Dbl(dr["valueadj"]);
                    double depAdj = Conversion.C.Dbl(dr["depAdj"]);
                    CheckForImpairmentStatus(dr);
                    // Expiry-based calculation replaces the method result for CalcOnExpiry assets
                    // and for every DDBM asset.
                    if (Conversion.C.Bool(dr["CalcOnExpiry"]) || Conversion.C.Str(dr["depmethod_fid"]) == "DDBM") {
                        CalcDeprBasedOnExpiry(dr, soldstatus, discardstatus);
                    }
                    RoundOff(dr);
                    double closingBal = 0;
                    // Closing = opening + addition + value adjustment + write-off - depreciation
                    // adjustment - the four depreciation parts, rounded to 4 places. Opening 1000
                    // with depreciation 100 and nothing else gives 900. This replaces any closing
                    // balance set by the write-off helpers.
                    closingBal = System.Math.Round(Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["costadd"]) + valueadj + writeoff - depAdj - Conversion.C.Dbl(dr["depreciation"]) - Conversion.C.Dbl(dr["depdouble"]) - Conversion.C.Dbl(dr["deptriple"]) - Conversion.C.Dbl(dr["depaddl"]), 4);
                    dr["closingbal"] = closingBal;
                    // "WriteOffLimit" rows skip the residual check unless considerresidualwriteoff
                    // is set. The lower-case test does not match "WriteOffWDV", so those rows are
                    // always checked.
                    if (Conversion.C.Str(dr["reasonforzero"]).ToLower().Contains("writeofflimit") == false || Conversion.C.Bool(dr["considerresidualwriteoff"])) {
                        ApplyResidualValueCheck(dr, valueadj, writeoff, depAdj);
                    }
                    // Rounded again because the residual check can leave unrounded parts.
                    RoundOff(dr);
                    // A sale or discard inside the window forces the closing balance to 0 with its
                    // reason; NoDiscardSaleDepr also clears all depreciation parts.
                    if (soldstatus) {
                        dr["closingbal"] = 0;
                        dr["reasonforzero"] = "Sale";
                    } else if (discardstatus) {
                        dr["closingbal"] = 0;
                        dr["reasonforzero"] = "Discard";
                    }
                    if (soldstatus || discardstatus) {
                        if (Users.NoDiscardSaleDepr) {
                            dr["depdouble"] = 0;
                            dr["deptriple"] = 0;
                            dr["depreciation"] = 0;
                            dr["depaddl"] = 0;
                        }
                    }
                    // Months count whole month steps from start to end (see GetMonthDiff). Days in
                    // use subtract the unused shift days from the inclusive window.
                    dr["monthsinuse"] = GetMonthDiff(DtStart, DtEnd);
                    dr["daysinuse"] = ((DtEnd - DtStart).Days + 1) - NotUsed;
                    if (Consider365Days && Conversion.C.Int(dr["daysinuse"]) == 366) {
                        dr["daysinuse"] = 365;
                    }
                    // Progressive cost = highest earlier progcost in table 4 + opening balance +
                    // accdep when subperiodopening is 1, or + accdep alone otherwise. Progressive
                    // depreciation = highest earlier progdep + accdep.
                    dr["progcost"] = Conversion.C.Dbl(tblCalc.Compute("max(progcost)", "assetdetail_fid=" + dr["assetdetail_pid"])) + (Conversion.C.Int(dr["subperiodopening"]) == 1 ? Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["accdep"]) : Conversion.C.Dbl(dr["accdep"]));
                    dr["progdep"] = Conversion.C.Dbl(tblCalc.Compute("max(progdep)", "assetdetail_fid=" + dr["assetdetail_pid"])) + Conversion.C.Dbl(dr["accdep"]);
                    dr["useStartDate"] = useStartDate.ToString("yyyy-MM-dd");
                    dr["useEndDate"] = useEndDate.ToString("yyyy-MM-dd");
                }
            }
        }
        // The whole batch table is saved in one call. Changing the row loop cannot save rows one
        // at a time.
        hshExp["Type"] = "Others";
        hshExp["DT"] = DsDep.Tables[0];
        hshExp["DtTo"] = DtTo;
        hshExp["Yearly"] = true;
        es1 = new EntityStatus();
        es1.CurrentPosition = (currentasset - 1000) + dt.Rows.Count - 1;
        es1.Total = totalassetlen;
        SaveBooks(hshExp);
        // Progress is marked complete either on the last partial batch (finalassetcount equals the
        // total) or when a full batch ends exactly at the total, e.g. 1000 + 1000 rows of 2000.
        if ((finalassetcount == totalassetlen) || ((currentasset - 1000) + dt.Rows.Count) == totalassetlen) {
            es1.EntityName = "Saving depreciation data";
            ProgressInfo.SetEntityStatus(hdnSession.Value, es1);
            es1 = ProgressInfo.GetEntityStatus(hdnSession.Value);
            es1.CurrentPosition = es1.Total;
            ProgressInfo.SetEntityStatus(hdnSession.Value, es1);
        }
    }
    /// <summary>
    /// Looks up an amount in DsDep table 5 by assetdetail_pid, which relies on the primary key set
    /// in FillDataset. A missing row gives -1 for "AssetCost" and "AssetCostPeriodWise" (any letter
    /// case) so callers can tell "no carried amount", and 0 for any other field.
    /// </summary>
    private double getAmount(string fieldName, int assetDetailID) {
        DataTable dtCalc = DsDep.Tables[5];
        DataRow row = dtCalc.Rows.Find(assetDetailID);
        if (row != null) {
            return Conversion.C.Dbl(row[fieldName]);
        } else {
            if (fieldName.ToLower() == "assetcost" || fieldName.ToLower() == "assetcostperiodwise") {
                return -1;
            } else {
                return 0;
            }
        }
    }
    /// <summary>
    /// Charges the whole given amount as plain depreciation with reason "WriteOffLimit".
    /// GetDepreciation recomputes the closing balance afterwards.
    /// </summary>
    private void ApplyWriteOff(DataRow dr, double _assetCost) {
        dr["depdouble"] = 0;
        dr["deptriple"] = 0;
        dr["depreciation"] = _assetCost;
        dr["depaddl"] = 0;
        dr["closingbal"] = 0;
        dr["reasonforzero"] = "WriteOffLimit";
    }
    /// <summary>
    /// Charges no depreciation and leaves the value in closing balance with reason "WriteOffWDV";
    /// GetDepreciation then recomputes closing from the row's figures.
    /// </summary>
    private void ApplyWriteOffWdvPerc(DataRow dr, double _assetCost) {
        dr["depdouble"] = 0;
        dr["deptriple"] = 0;
        dr["depreciation"] = 0;
        dr["depaddl"] = 0;
        dr["closingbal"] = _assetCost;
        dr["reasonforzero"] = "WriteOffWDV";
    }
    /// <summary>
    /// Rounds the four depreciation parts to the settings precision, then caps plain depreciation
    /// at the shared AssetCost when that is positive: 520 against an AssetCost of 500 becomes 500.
    /// It is therefore valid only for the row that set AssetCost.
    /// </summary>
    private void RoundOff(DataRow dr) {
        DataTable dtDepType = DsDep.Tables[3];
        int roundOff = 2;
        if (Conversion.C.Int(dtDepType.Rows[0]["RoundOff"]) == 1) {
            roundOff = 0;
        }
        dr["depreciation"] = System.Math.Round(Conversion.C.Dbl(dr["depreciation"]), roundOff);
        dr["depdouble"] = System.Math.Round(Conversion.C.Dbl(dr["depdouble"]), roundOff);
        dr["deptriple"] = System.Math.Round(Conversion.C.Dbl(dr["deptriple"]), roundOff);
        dr["depaddl"] = System.Math.Round(Conversion.C.Dbl(dr["depaddl"]), roundOff);
        if (AssetCost > 0 && Conversion.C.Dbl(dr["depreciation"]) > AssetCost) {
            dr["depreciation"] = AssetCost;
        }
    }
    /// <summary>
    /// Recomputes depreciation so the asset reaches its residual value at its estimated expiry
    /// date. Per-day or per-month rates come from the remaining life and the method (WDV, DDBM or
    /// straight line) and are applied to the window. In the sub-period of expiry the total is
    /// stretched to the remaining net value.
    /// </summary>
    private void CalcDeprBasedOnExpiry(DataRow dr, bool soldstatus, bool discardstatus) {
        DataTable tblShifts = DsDep.Tables[2];
        double totPeriodDepr = 0;
        double dblDepr = 0;
        double plainDepr = 0;
        double trpDepr = 0;
        DateTime usedate = Conversion.C.Date(dr["usedate"]);
        DateTime estimatedlifeexpirydate = Conversion.C.Date(dr["estimatedlifeexpirydate"]);
        DateTime dtAssetSale = Conversion.C.Date(dr["assetsaledate"]);
        DateTime dtAssetDiscard = Conversion.C.Date(dr["assetdiscarddate"]);
        // An expiry year of 1950 or earlier, which includes DateTime.MinValue, leaves the method's
        // figures unchanged.
        if (estimatedlifeexpirydate.Year <= 1950) {
            return;
        }
        this.AssetCostQuantityWise = OriginalAssetCost;
        if (Conversion.C.Int(dr["quantitywisedepr"]) == 1 && Conversion.C.Dbl(dr["quantity"]) > 1) {
            AssetCostQuantityWise = OriginalAssetCost / Conversion.C.Dbl(dr["quantity"]);
        }
        // An asset under the write-off limit that went into use this period keeps its earlier
        // figures.
        if (AssetCostQuantityWise <= Conversion.C.Dbl(dr["writeoffbelowlimit"]) && Conversion.C.Date(dr["usedate"]) >= this.DtFrom && Conversion.C.Date(dr["usedate"]) <= this.DtTo) {
            return;
        }
        double residualvalue = GetResidualValue(dr);
        double dtmp_residualvalue = residualvalue;
        totPeriodDepr = AssetCostForDepr;
        double totPeriodFullDepr = AssetCostForDepr_Period;
        // Whether the residual is added back to the base depends on the method and its flag: WDV
        // adds it unless WDVResidualValueBeforeDepr, DDBM adds it when DDBMResidualValueAfterDepr,
        // and SLM adds it when SLMResidualValueAfterDepr.
        if (Conversion.C.Str(dr["depmethod_fid"]) == "WDV") {
            if (Users.WDVResidualValueBeforeDepr) {
                totPeriodDepr = AssetCostForDepr;
                totPeriodFullDepr = AssetCostForDepr_Period;
            } else {
                totPeriodDepr = AssetCostForDepr + dtmp_residualvalue;
                totPeriodFullDepr = AssetCostForDepr_Period + dtmp_residualvalue;
            }
        } else if (Conversion.C.Str(dr["depmethod_fid"]) == "DDBM") {
            if (Users.DDBMResidualValueAfterDepr) {
                totPeriodDepr = AssetCostForDepr + dtmp_residualvalue;
                totPeriodFullDepr = AssetCostForDepr_Period + dtmp_residualvalue;
            } else {
                totPeriodDepr = AssetCostForDepr;
                totPeriodFullDepr = AssetCostForDepr_Period;
            }
        } else {
            if (Users.SLMResidualValueAfterDepr) {
                totPeriodDepr = AssetCostForDepr + dtmp_residualvalue;
                totPeriodFullDepr = AssetCostForDepr_Period + dtmp_residualvalue;
            } else {
                totPeriodDepr = AssetCostForDepr;
                totPeriodFullDepr = AssetCostForDepr_Period;
            }
        }
        DateTime dStart = DtStart;
        string calcType = Conversion.C.Str(DsDep.Tables[3].Rows[0]["CalcType"]);
        double rate = 0;
        double halfrate = 0;
        double halfrate2 = 0;
        // A residual of 0 or less becomes 0.1 so the Pow base is never zero. Amount 1000 with no
        // residual over one year gives a rate of 1 - 0.1/1000 = 0.9999.
        residualvalue = residualvalue <= 0 ? 0.1 : residualvalue;
        // Daily mode. Single and double shift days in the window feed the shift parts.
        if (calcType == "D") {
            int workingDays = (estimatedlifeexpirydate - dStart).Days + 1;
            double shiftUsedSingle = Conversion.C.Int(tblShifts.Compute(
            "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=1"));
            double shiftUsedDouble = Conversion.C.Int(tblShifts.Compute(
            "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=2"));
            if (workingDays > 0) {
                if (Conversion.C.Str(dr["depmethod_fid"]) == "WDV") {
                    if (Users.SubPeriodWiseDepr) {
                        // WDV rate that brings the base down to the residual over the remaining
                        // years: rate = 1 - (residual/base)^(1/years). Base 1000, residual 100
                        // over 730 days (2 years) gives 1 - √0.1 ≈ 0.684. The yearly charge is
                        // spread per period day and multiplied by the days in the window.
                        double years = (double)workingDays / 365;
                        if (totPeriodDepr > 0) {
                            rate = (1 - System.Math.Pow(residualvalue / totPeriodDepr, 1 / years));
                        }
                        double periodDepr = totPeriodDepr * rate;
                        double periodDays = (double)(this.DtTo - this.DtFrom).Days + 1;
                        double dailyDepr = periodDepr / periodDays;
                        double usedDays2 = (DtEnd - DtStart).Days + 1;
                        plainDepr = System.Math.Round(dailyDepr * usedDays2, 2);
                    } else {
                        // Remaining life is counted from the later of the use date and the period
                        // start.
                        workingDays = ((estimatedlifeexpirydate - (Conversion.C.Date(dr["usedate"]) > this.DtFrom ? Conversion.C.Date(dr["usedate"]) : this.DtFrom)).Days + 1);
                        double restDays = ((double)workingDays / 365);
                        double dailyDepr2 = 0;
                        double usedDays = 0;
                        // With under a year of life left and expiry inside this period, the
                        // exponent is 1, so the rate is 1 - residual/base and the year's charge
                        // equals base minus residual: base 1000 and residual 100 give 900.
                        // DevideBydaysIfAssetExpire instead spreads base minus residual over the
                        // remaining days and charges the days from sub-period start to the
                        // earliest of sub-period end, expiry, sale and discard.
                        if (workingDays < 365 && estimatedlifeexpirydate <= this.DtTo) {
                            restDays = 1;
                            if (totPeriodDepr > 0) {
                                rate = (1 - System.Math.Pow(residualvalue / totPeriodFullDepr, 1 / restDays));
                            }
                            double periodDepr2 = totPeriodFullDepr * rate;
                            double periodDays2 = (double)(this.DtTo - this.DtFrom).Days + 1;
                            double dailyDepr1 = periodDepr2 / periodDays2;
                            double usedDays1 = (DtEnd - DtStart).Days + 1;
                            plainDepr = System.Math.Round(dailyDepr1 * usedDays1, 2);
                            if (Users.DevideBydaysIfAssetExpire) {
                                dailyDepr2 = (totPeriodFullDepr - residualvalue) / workingDays;
                                DateTime useEndDate = this.SubDtTo;
                                if (useEndDate > estimatedlifeexpirydate && estimatedlifeexpirydate != DateTime.MinValue) {
                                    useEndDate = estimatedlifeexpirydate;
                                }
                                if (useEndDate > dtAssetSale && dtAssetSale != DateTime.MinValue) {
                                    useEndDate = dtAssetSale;
                                }
                                if (useEndDate > dtAssetDiscard && dtAssetDiscard != DateTime.MinValue) {
                                    useEndDate = dtAssetDiscard;
                                }
                                usedDays = (useEndDate - this.SubDtFrom).Days + 1;
                                plainDepr = dailyDepr2 * usedDays;
                            }
                        } else {
                            if (totPeriodDepr > 0) {
                                rate = (1 - System.Math.Pow(residualvalue / totPeriodFullDepr, 1 / restDays));
                            }
                            double periodDepr3 = totPeriodFullDepr * rate;
                            double periodDays3 = (double)(this.DtTo - this.DtFrom).Days + 1;
                            double dailyDepr3 = periodDepr3 / periodDays3;
                            double usedDays3 = (DtEnd - DtStart).Days + 1;
                            plainDepr = System.Math.Round(dailyDepr3 * usedDays3, 2);
                        }
                    }
                    // Shift parts use half the WDV rate for single-shift days and the full rate
                    // for double-shift days, each share taken over the period's day count, with
                    // shift days capped at that count.
                    halfrate = rate * 0.5;
                    halfrate2 = rate;
                    int closingPeriodday = Conversion.C.Int(dr["totalWorkingDays"]);
                    TimeSpan actDaysCalcBasedOnExpiry = this.DtTo - this.DtFrom;
                    closingPeriodday = actDaysCalcBasedOnExpiry.Days + 1;
                    shiftUsedSingle = shiftUsedSingle > closingPeriodday ? closingPeriodday : shiftUsedSingle;
                    shiftUsedDouble = shiftUsedDouble > closingPeriodday ? closingPeriodday : shiftUsedDouble;
                    dblDepr = totPeriodDepr * halfrate * shiftUsedSingle / closingPeriodday;
                    trpDepr = totPeriodDepr * halfrate2 * shiftUsedDouble / closingPeriodday;
                } else if (Conversion.C.Str(dr["depmethod_fid"]) == "DDBM") {
                    // DDBM daily: dDepRate / AssetOriginalCost × 2 reduces to 2 ÷ life days. A
                    // 1000-day life gives 0.002 per day, so a base of 5000 over 90 days gives 900.
                    // halfrate2 is that rate as a percentage of the window.
                    TimeSpan actDays = DtEnd - DtStart;
                    int usedDays = actDays.Days + 1;
                    TimeSpan totDays = estimatedlifeexpirydate - Conversion.C.Date(dr["usedate"]);
                    workingDays = totDays.Days + 1;
                    double dDepRate = (AssetOriginalCost / workingDays);
                    halfrate = dDepRate / AssetOriginalCost * 2;
                    plainDepr = System.Math.Round(totPeriodDepr * halfrate * usedDays, 2);
                    halfrate2 = System.Math.Round(halfrate * 100 * usedDays, 2);
                } else {
                    // Straight line over remaining life: the base is divided by the days from the
                    // later of the company opening date and the use date to expiry. With a
                    // constant rate, the days start from DtStart_Period instead. A single shift
                    // adds half the daily charge per shift day and a double shift the full daily
                    // charge.
                    DateTime tmpUseDate = new DateTime();
                    if (DtStart_CompanyPeriod > Conversion.C.Date(dr["usedate"])) {
                        tmpUseDate = DtStart_CompanyPeriod;
                    } else {
                        tmpUseDate = Conversion.C.Date(dr["usedate"]);
                    }
                    double tmpAmount = totPeriodDepr;
                    TimeSpan tsWrkDay = estimatedlifeexpirydate - tmpUseDate;
                    workingDays = tsWrkDay.Days + 1;
                    double dailyDepr = tmpAmount / workingDays;
                    if (Users.SlmExpiryRateConstant) {
                        dailyDepr = totPeriodDepr / ((estimatedlifeexpirydate - DtStart_Period).Days + 1);
                    }
                    plainDepr = System.Math.Round(dailyDepr * ((DtEnd - DtStart).Days + 1), 2);
                    if (shiftUsedSingle > 0) {
                        dblDepr = System.Math.Round(dailyDepr * shiftUsedSingle * 0.5, 2);
                    }
                    if (shiftUsedDouble > 0) {
                        trpDepr = System.Math.Round(dailyDepr * shiftUsedDouble, 2);
                    }
                }
            }
        } else if (calcType == "M") {
            int workingDays = GetMonthDiff(dStart, estimatedlifeexpirydate);
            double shiftUsedSingle = Conversion.C.Int(tblShifts.Compute(
            "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=1"));
            double shiftUsedDouble = Conversion.C.Int(tblShifts.Compute(
            "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + DtStart.ToString("yyyy-MM-dd") + "' and shiftdate <='" + DtEnd.ToString("yyyy-MM-dd") + "'  and shiftused=2"));
            if (workingDays > 0) {
                if (Conversion.C.Str(dr["depmethod_fid"]) == "WDV") {
                    if (Users.SubPeriodWiseDepr) {
                        if (totPeriodDepr > 0) {
                            rate = (1 - System.Math.Pow(residualvalue / totPeriodDepr, 1 / ((double)workingDays / 12)));
                        }
                        plainDepr = System.Math.Round(totPeriodDepr * rate / 12 * GetMonthDiff(DtStart, DtEnd), 2);
                    } else {
                        workingDays = GetMonthDiff(Conversion.C.Date(dr["usedate"]) > this.DtFrom ? Conversion.C.Date(dr["usedate"]) : this.DtFrom, estimatedlifeexpirydate);
                        if (workingDays < 12 && estimatedlifeexpirydate <= this.DtTo) {
                            if (totPeriodDepr > 0) {
                                rate = (1 - System.Math.Pow(residualvalue / totPeriodFullDepr, 1 / 1));
                            }
                            plainDepr = System.Math.Round(totPeriodFullDepr * rate / 12 * GetMonthDiff(DtStart, DtEnd), 2);
                        } else {
                            if (totPeriodDepr > 0) {
                                rate = (1 - System.Math.Pow(residualvalue / totPeriodFullDepr, 1 / ((double)workingDays / 12)));
                            }
                            plainDepr = System.Math.Round(totPeriodFullDepr * rate / 12 * GetMonthDiff(DtStart, DtEnd), 2);
                        }
                    }
                    halfrate = rate * 0.5;
                    halfrate2 = rate;
                    // Monthly WDV shift parts divide by TotalDays because shift counts are in
                    // days.
                    dblDepr = System.Math.Round(totPeriodDepr * halfrate * shiftUsedSingle / TotalDays, 2);
                    trpDepr = System.Math.Round(totPeriodDepr * halfrate2 * shiftUsedDouble / TotalDays, 2);
                } else if (Conversion.C.Str(dr["depmethod_fid"]) == "DDBM") {
                    // DDBM monthly uses 2 ÷ life months per month; a 60-month life gives about
                    // 0.0333 a month.
                    workingDays = GetMonthDiff(Conversion.C.Date(dr["usedate"]), estimatedlifeexpirydate);
                    double dDepRate = (AssetOriginalCost / (workingDays));
                    halfrate = dDepRate / AssetOriginalCost * 2;
                    plainDepr = System.Math.Round(totPeriodDepr * halfrate * GetMonthDiff(DtStart, DtEnd), 2);
                    halfrate2 = System.Math.Round(halfrate * 100 * GetMonthDiff(DtStart, DtEnd), 2);
                } else {
                    // Monthly straight line charges the base ÷ months of life per month in the
                    // window; a single shift adds half that charge for the whole window.
                    double dailyDepr = totPeriodDepr / (GetMonthDiff(DtStart_CompanyPeriod, estimatedlifeexpirydate));
                    if (Users.SlmExpiryRateConstant) {
                        dailyDepr = totPeriodDepr / (GetMonthDiff(DtStart_Period, estimatedlifeexpirydate));
                    }
                    plainDepr = System.Math.Round(dailyDepr * GetMonthDiff(DtStart, DtEnd), 2);
                    if (shiftUsedSingle > 0) {
                        dblDepr = System.Math.Round(dailyDepr * GetMonthDiff(DtStart, DtEnd) * 0.5, 2);
                    }
                    if (shiftUsedDouble > 0) {
                        trpDepr = System.Math.Round(dailyDepr * GetMonthDiff(DtStart, DtEnd), 2);
                    }
                }
            }
        }
        plainDepr = plainDepr <= 0 ? 0 : plainDepr;
        // When the asset expires within the sub-period and is still held, the parts are scaled so
        // their total approaches the remaining net value (balance minus residual), and closing is
        // set to 0 with reason "Asset-Expiry". With plain 80, double 20, triple 0 and net 110,
        // plain becomes 80 + 0.8 × 10 = 88; the later shares use the already-updated sum.
        if ((estimatedlifeexpirydate >= SubDtFrom && estimatedlifeexpirydate <= SubDtTo) &&
        (soldstatus == false && discardstatus == false)) {
            double netDep = System.Math.Max(0, (Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["costadd"]) + Conversion.C.Dbl(dr["valueadj"]) + Conversion.C.Dbl(dr["writeoff"]) - Conversion.C.Dbl(dr["depAdj"]) - Conversion.C.Dbl(GetResidualValue(dr))));
            netDep = netDep <= 0 ? 0 : netDep;
            double diff = netDep - (plainDepr + dblDepr + trpDepr);
            if (diff != 0 && (plainDepr + dblDepr + trpDepr) > 0) {
                plainDepr = plainDepr + ((plainDepr / (plainDepr + dblDepr + trpDepr)) * diff);
                if ((plainDepr + dblDepr + trpDepr) > 0) {
                    dblDepr = dblDepr + ((dblDepr / (plainDepr + dblDepr + trpDepr)) * diff);
                    trpDepr = trpDepr + ((trpDepr / (plainDepr + dblDepr + trpDepr)) * diff);
                }
            }
            dr["reasonforzero"] = "Asset-Expiry";
            dr["closingbal"] = 0;
        }
        // The expiry result replaces all parts; additional depreciation is cleared.
        dr["depreciation"] = plainDepr;
        dr["depdouble"] = dblDepr;
        dr["deptriple"] = trpDepr;
        dr["depaddl"] = 0;
        // Reported rate: WDV shows rate × 100, DDBM shows halfrate2, and others show plain
        // depreciation as a percentage of the base. Plain 150 on a base of 1000 shows 15.
        if (totPeriodDepr > 0) {
            dr["depRate"] = Conversion.C.Str(dr["depmethod_fid"]) == "WDV" ? (rate * 100) : (Conversion.C.Str(dr["depmethod_fid"]) == "DDBM" ? halfrate2 : (System.Math.Round((plainDepr * 100) / totPeriodDepr, 2)));
        }
    }
    /// <summary>
    /// Residual value for a row. With defaultdeprate set, the asset's own value is used when
    /// positive and the category's value and type otherwise. Type "=" is a fixed amount and "%" a
    /// percentage of cost capped at 100, so cost 1000 at 5 % gives 50. Any other type gives 0.
    /// ResidualValueRoundOff rounds with Math.Round, which sends halves to the even number.
    /// </summary>
    private double GetResidualValue(DataRow dr) {
        double residualvalue = 0;
        double dblResidualValue = Conversion.C.Dbl(dr["residualvalue"]);
        string strResidualType = Conversion.C.Str(dr["residualtype"]).Trim();
        if (Conversion.C.Bool(dr["defaultdeprate"])) {
            if (dblResidualValue <= 0) {
                dblResidualValue = Conversion.C.Dbl(dr["cat_residualvalue"]);
                strResidualType = Conversion.C.Str(dr["cat_residualtype"]).Trim();
            }
            if (dblResidualValue > 0) {
                if (strResidualType == "=") {
                    if (Users.ResidualValueRoundOff) {
                        residualvalue = System.Math.Round(dblResidualValue);
                    } else {
                        residualvalue = dblResidualValue;
                    }
                } else if (strResidualType == "%") {
                    dblResidualValue = (dblResidualValue > 100) ? 100 : dblResidualValue;
                    if (Users.ResidualValueRoundOff) {
                        residualvalue = System.Math.Round(Conversion.C.Dbl(dr["cost"]) * dblResidualValue / 100);
                    } else {
                        residualvalue = Conversion.C.Dbl(dr["cost"]) * dblResidualValue / 100;
                    }
                }
            }
        } else {
            if (strResidualType == "=") {
                if (Users.ResidualValueRoundOff) {
                    residualvalue = System.Math.Round(dblResidualValue);
                } else {
                    residualvalue = dblResidualValue;
                }
            } else if (strResidualType == "%") {
                dblResidualValue = (dblResidualValue > 100) ? 100 : dblResidualValue;
                if (Users.ResidualValueRoundOff) {
                    residualvalue = System.Math.Round(Conversion.C.Dbl(dr["cost"]) * dblResidualValue / 100);
                } else {
                    residualvalue = Conversion.C.Dbl(dr["cost"]) * dblResidualValue / 100;
                }
            }
        }
        return residualvalue;
    }
    /// <summary>
    /// Keeps the closing balance from falling below the residual. The residual is first capped at
    /// the opening balance, or the addition when opening is 0 or less. If closing is lower, closing
    /// is raised to the residual and the parts are trimmed in the order additional, triple, double,
    /// plain until they fit. Opening 1000, residual 100 and plain 950 give closing 100 and plain
    /// 900.
    /// </summary>
    private void ApplyResidualValueCheck(DataRow dr, double valueAdj, double writeoff, double depAdj) {
        double remValue = Conversion.C.Dbl(dr["openingbal"]) <= 0 ? Conversion.C.Dbl(dr["costadd"]) : Conversion.C.Dbl(dr["openingbal"]);
        double residualvalue = GetResidualValue(dr);
        if (Conversion.C.Dbl(dr["cost"]) > 0) {
            residualvalue = residualvalue > remValue ? remValue : residualvalue;
            if (Conversion.C.Dbl(dr["closingbal"]) < residualvalue) {
                dr["closingbal"] = residualvalue;
                double diff = Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["costadd"]) + valueAdj + writeoff - depAdj - residualvalue;
                if ((Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["deptriple"]) + Conversion.C.Dbl(dr["depaddl"])) > diff) {
                    dr["depaddl"] = System.Math.Max(0, diff - (Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["deptriple"])));
                    if ((Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["deptriple"]) + Conversion.C.Dbl(dr["depaddl"]))>diff) {
                        dr["deptriple"] = System.Math.Max(0, diff - (Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["depaddl"])));
                    }
                    if ((Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["deptriple"]) + Conversion.C.Dbl(dr["depaddl"]))>diff) {
                        dr["depdouble"] = System.Math.Max(0, diff - (Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["deptriple"]) + Conversion.C.Dbl(dr["depaddl"])));
                    }
                    if ((Conversion.C.Dbl(dr["depreciation"]) + Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["deptriple"]) + Conversion.C.Dbl(dr["depaddl"]))>diff) {
                        dr["depreciation"] = System.Math.Max(0, diff - (Conversion.C.Dbl(dr["depdouble"]) + Conversion.C.Dbl(dr["deptriple"]) + Conversion.C.Dbl(dr["depaddl"])));
                    }
                }
            }
        } else if ((Conversion.C.Str(dr["inwardtype_fid"]) == "forex" && residualvalue > 0 && Conversion.C.Dbl(dr["closingbal"]) <= residualvalue) ||
            (Conversion.C.Str(dr["inwardtype_fid"]) != "forex" && Conversion.C.Dbl(dr["closingbal"]) <= residualvalue && Conversion.C.Dbl(dr["closingbal"]) > 0)) {
            dr["closingbal"] = residualvalue;
            dr["depreciation"] = (Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["costadd"]) + valueAdj + writeoff - depAdj - residualvalue);
            dr["depdouble"] = dr["deptriple"] = dr["depaddl"] = 0;
        }
    }
    /// <summary>
    /// impstatus1 = 1 with impstatus2 = 0 stops all depreciation for the row.
    /// </summary>
    private void CheckForImpairmentStatus(DataRow dr) {
        if (Conversion.C.Int(dr["impstatus1"]) == 1 && Conversion.C.Int(dr["impstatus2"]) == 0) {
            dr["depdouble"] = 0;
            dr["deptriple"] = 0;
            dr["depreciation"] = 0;
            dr["depaddl"] = 0;
        }
    }
    /// <summary>
    /// Counts month steps from dtFrom while still on or before dtTo, so both ends count. The same
    /// day gives 1, the first to the last day of one month gives 1, the first of a month to the
    /// first of the next gives 2, and a start after the end gives 0. AddMonths clamps to a shorter
    /// month's last day, and later steps keep that smaller day.
    /// </summary>
    int GetMonthDiff(DateTime dtFrom, DateTime dtTo) {
        int total = 0;
        for (DateTime date = dtFrom; date <= dtTo; date = date.AddMonths(1)) {
            total++;
        }
        return total;
    }
    /// <summary>
    /// Moves a date according to the exclusion settings in DsDep table 3. In daily mode, an
    /// excluded purchase starts the next day and an excluded discard, lease end, sale or split ends
    /// the day before. In monthly mode dates snap to month boundaries (see below). Any other
    /// CalcType returns the date unchanged.
    /// </summary>
    public DateTime GetDate(DateTime dt, string type) {
        DataTable dtSetting = DsDep.Tables[3];
        TimeSpan tsDays;
        if (Conversion.C.Str(dtSetting.Rows[0]["CalcType"]) == "D") {
            tsDays = new TimeSpan(1, 0, 0, 0);
            if (type == "Purchase") {
                if (Conversion.C.Int(dtSetting.Rows[0]["ExcPurch"]) == 1) {
                    dt = dt.Add(tsDays);
                }
            } else if (type == "Discard") {
                if (Conversion.C.Int(dtSetting.Rows[0]["ExcDiscard"]) == 1) {
                    dt = dt.Subtract(tsDays);
                }
            } else if (type == "Lease") {
                if (Conversion.C.Int(dtSetting.Rows[0]["ExcLease"]) == 1) {
                    dt = dt.Subtract(tsDays);
                }
            } else if (type == "Sale") {
                if (Conversion.C.Int(dtSetting.Rows[0]["ExcSale"]) == 1) {
                    dt = dt.Subtract(tsDays);
                }
            } else if (type == "Split") {
                if (Conversion.C.Int(dtSetting.Rows[0]["ExcSplit"]) == 1) {
                    dt = dt.Subtract(tsDays);
                }
            }
        } else if (Conversion.C.Str(dtSetting.Rows[0]["CalcType"]) == "M") {
            // Subtracting dt.Day days lands on the last day of the previous month.
            tsDays = new TimeSpan(dt.Day, 0, 0, 0);
            if (type == "Purchase") {
                bool dateConsideration = Conversion.C.Bool(dtSetting.Rows[0]["ExcPurch"]);
                // Monthly purchase: an excluded purchase moves to the first of the next month,
                // otherwise to the first of its own month. With lessthan15days set, exclusion is
                // dropped when 15 or more days remain: in a 30-day month, day 10 leaves 21 and
                // stays in its month, day 20 leaves 11 and moves on.
                if (dateConsideration == true && Conversion.C.Bool(dtSetting.Rows[0]["lessthan15days"]) == true && (DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day + 1) >= 15) {
                    dateConsideration = false;
                }
                if (dateConsideration == true) {
                    tsDays = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day + 1, 0, 0, 0);
                    dt = dt.Add(tsDays);
                } else {
                    tsDays = new TimeSpan(dt.Day - 1, 0, 0, 0);
                    dt = dt.Subtract(tsDays);
                }
            } else if (type == "Discard") {
                bool dateConsideration = Conversion.C.Bool(dtSetting.Rows[0]["ExcDiscard"]);
                // Monthly end dates: an excluded date moves to the last day of the previous month,
                // otherwise to the last day of its own month. With lessthan15days set, day 15 or
                // later is not excluded. Lease, sale and split below follow the same rule.
                if (dateConsideration == true && Conversion.C.Bool(dtSetting.Rows[0]["lessthan15days"]) == true && dt.Day >= 15) {
                    dateConsideration = false;
                }
                if (dateConsideration == true) {
                    dt = dt.Subtract(tsDays);
                } else {
                    tsDays = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(tsDays);
                }
            } else if (type == "Lease") {
                bool dateConsideration = Conversion.C.Bool(dtSetting.Rows[0]["ExcLease"]);
                if (dateConsideration == true && Conversion.C.Bool(dtSetting.Rows[0]["lessthan15days"]) == true && dt.Day >= 15) {
                    dateConsideration = false;
                }
                if (dateConsideration == true) {
                    dt = dt.Subtract(tsDays);
                } else {
                    tsDays = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(tsDays);
                }
            } else if (type == "Sale") {
                bool dateConsideration = Conversion.C.Bool(dtSetting.Rows[0]["ExcSale"]);
                if (dateConsideration == true && Conversion.C.Bool(dtSetting.Rows[0]["lessthan15days"]) == true && dt.Day >= 15) {
                    dateConsideration = false;
                }
                if (dateConsideration == true) {
                    dt = dt.Subtract(tsDays);
                } else {
                    tsDays = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(tsDays);
                }
            } else if (type == "Split") {
                bool dateConsideration = Conversion.C.Bool(dtSetting.Rows[0]["ExcSplit"]);
                if (dateConsideration == true && Conversion.C.Bool(dtSetting.Rows[0]["lessthan15days"]) == true && dt.Day >= 15) {
                    dateConsideration = false;
                }
                if (dateConsideration == true) {
                    dt = dt.Subtract(tsDays);
                } else {
                    tsDays = new TimeSpan(DateTime.DaysInMonth(dt.Year, dt.Month) - dt.Day, 0, 0, 0);
                    dt = dt.Add(tsDays);
                }
            }
        }
        return dt;
    }
    /// <summary>
    /// Depreciates a leased asset straight-line over the lease term. The amount is cost minus
    /// residual, less accdep when ConsiderAccDepOnLease. Table 4 here supplies progcost and
    /// progdep. When the lease ends within the sub-period the whole remaining balance above
    /// residual is charged and closing becomes 0.
    /// </summary>
    public void LeaseMethod(DataRow dr, string calcType) {
        double total = 0;
        double periodDepr = 0;
        if (Users.ConsiderAccDepOnLease) {
            periodDepr = Conversion.C.Dbl(dr["cost"]) - GetResidualValue(dr) - Conversion.C.Dbl(dr["accdep"]);
        } else {
            periodDepr = Conversion.C.Dbl(dr["cost"]) - GetResidualValue(dr);
        }
        DataTable tblShifts = DsDep.Tables[4];
        DateTime leasedate = Conversion.C.Date(dr["leasedate"]);
        DateTime dStart = new DateTime();
        // With accumulated depreciation considered, the term starts at the company opening date
        // when that is later than the use date.
        if (Users.ConsiderAccDepOnLease) {
            DateTime assetPurchaseDate = Conversion.C.Date(dr["usedate"]);
            DateTime CompanyOpeningDate = Conversion.C.Date(dr["openingperiod"]);
            if (CompanyOpeningDate > assetPurchaseDate) {
                dStart = CompanyOpeningDate;
            } else {
                dStart = GetDate(Conversion.C.Date(dr["usedate"]), "Purchase");
            }
        } else {
            dStart = GetDate(Conversion.C.Date(dr["usedate"]), "Purchase");
        }
        DateTime useStartDate = new DateTime();
        DateTime useEndDate = new DateTime();
        useStartDate = Conversion.C.Date(dr["usedate"]);
        if (dStart < SubDtFrom) {
            DtStart = SubDtFrom;
        }
        if (useStartDate < SubDtFrom) {
            useStartDate = SubDtFrom;
        }
        double writeoff = Conversion.C.Dbl(dr["writeoff"]);
        double valueadj = Conversion.C.Dbl(dr["valueadj"]);
        double depadj = Conversion.C.Dbl(dr["depadj"]);
        double bal = 0;
        if (leasedate >= SubDtFrom && leasedate <= SubDtTo) {
            total = System.Math.Max(0, (Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["costadd"]) + valueadj + writeoff - depadj - Conversion.C.Dbl(GetResidualValue(dr))));
            useEndDate = leasedate;
            dr["reasonforzero"] = "LeaseEnd";
            bal = 0;
            if (total <= 0) {
                total = 0;
            }
            dr["closingbal"] = bal;
            dr["depreciation"] = total;
            dr["depdouble"] = 0;
            dr["deptriple"] = 0;
            dr["depaddl"] = 0;
        } else {
            leasedate = GetDate(Conversion.C.Date(dr["leasedate"]), "Lease");
            useEndDate = leasedate;
            if (useEndDate > SubDtTo) {
                useEndDate = SubDtTo;
            }
            // No charge when the adjusted lease end is before the window or the start is after it.
            // Otherwise daily mode charges amount ÷ term days × window days: 3650 over 365 days
            // for a 90-day window gives 900. Monthly mode uses month counts the same way.
            if (leasedate < DtStart || dStart > DtEnd) {
                total = 0;
            } else if (calcType == "D") {
                TimeSpan tsWDays = (leasedate - dStart);
                int workingDays = tsWDays.Days + 1;
                if (workingDays > 0) {
                    total = System.Math.Round(periodDepr / workingDays * ((DtEnd - DtStart).Days + 1), 2);
                }
            } else if (calcType == "M") {
                int workingDays = GetMonthDiff(dStart, leasedate);
                if (workingDays > 0) {
                    total = System.Math.Round(periodDepr / workingDays * GetMonthDiff(DtStart, DtEnd), 2);
                }
            }
            dr["depreciation"] = total;
            dr["depdouble"] = 0;
            dr["deptriple"] = 0;
            dr["depaddl"] = 0;
            CheckForImpairmentStatus(dr);
            bal = (Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["costadd"]) - Conversion.C.Dbl(dr["depreciation"]) + valueadj + writeoff - depadj);
            dr["closingbal"] = bal;
        }
        // Lease rows get their own residual check, usage fields and rounding, because
        // GetDepreciation skips its general steps for them.
        ApplyResidualValueCheck(dr, valueadj, writeoff, depadj);
        dr["daysinuse"] = ((useEndDate - useStartDate).Days + 1) - NotUsed;
        dr["progcost"] = Conversion.C.Dbl(tblShifts.Compute("max(progcost)", "assetdetail_fid=" + dr["assetdetail_pid"])) + (Conversion.C.Int(dr["subperiodopening"]) == 1 ? Conversion.C.Dbl(dr["openingbal"]) + Conversion.C.Dbl(dr["accdep"]) : Conversion.C.Dbl(dr["accdep"]));
        dr["progdep"] = Conversion.C.Dbl(tblShifts.Compute("max(progdep)", "assetdetail_fid=" + dr["assetdetail_pid"])) + Conversion.C.Dbl(dr["accdep"]);
        dr["useStartDate"] = useStartDate.ToString("yyyy-MM-dd");
        dr["useEndDate"] = useEndDate.ToString("yyyy-MM-dd");
        dr["monthsinuse"] = GetMonthDiff(useStartDate, useEndDate);
        RoundOff(dr);
    }
    /// <summary>
    /// Straight-line depreciation on AssetCost less residual, or on AssetCost alone when the
    /// residual is applied after depreciation. Shift parts use the shift rate over working days,
    /// floored at 240 (180 when seasonal): 10000 at 5 % for 120 of 240 days gives 250.
    /// </summary>
    public void SLMDepMethod(DataRow dr, string calcType) {
        DataTable dtcalc = DsDep.Tables[0];
        DataTable tblAdjustments = DsDep.Tables[1];
        DataTable tblShifts = DsDep.Tables[2];
        double total = AssetCost - GetResidualValue(dr);
        if (Users.SLMResidualValueAfterDepr) {
            total = AssetCost;
        }
        double rate = Conversion.C.Dbl(dr["deprate"]);
        double doublerate = Conversion.C.Dbl(dr["doubleshiftdeprate"]);
        double triplerate = Conversion.C.Dbl(dr["tripleshiftdeprate"]);
        double addlrate = Conversion.C.Dbl(dr["addldeprate"]);
        int workingDays = Conversion.C.Int(dr["totalWorkingDays"]);
        if (SeasonalFactory) {
            workingDays = (workingDays < 180) ? 180 : workingDays;
        } else {
            workingDays = (workingDays < 240) ? 240 : workingDays;
        }
        DblShift = (DblShift > workingDays) ? workingDays : DblShift;
        TplShift = (TplShift > workingDays) ? workingDays : TplShift;
        dr["depdouble"] = System.Math.Round(total * doublerate / 100 * DblShift / workingDays, 2);
        dr["deptriple"] = System.Math.Round(total * triplerate / 100 * TplShift / workingDays, 2);
        // Daily mode charges the rate on the used days over TotalDays: 10000 at 10 % for 183 days
        // with none unused over 365 gives 501.37. days180dep charges the full yearly rate, which
        // may already be days180deprate.
        if (calcType == "D") {
            if (Conversion.C.Bool(dr["days180dep"])) {
                dr["depreciation"] = System.Math.Round(total * rate / 100, 2);
            } else {
                dr["depreciation"] = System.Math.Round(total * rate / 100 * (ActualDays - NotUsed) / TotalDays, 2);
            }
            dr["depaddl"] = System.Math.Round(total * addlrate / 100 * (ActualDays - NotUsed) / TotalDays, 2);
        } else {
            if (Conversion.C.Bool(dr["days180dep"])) {
                dr["depreciation"] = System.Math.Round(total * rate / 100, 2);
            } else {
                // Monthly mode charges the rate for the months in the window ÷ 12, minus the share
                // for unused days over TotalDays.
                dr["depreciation"] = System.Math.Round((total * rate / 100) * GetMonthDiff(DtStart, DtEnd) / 12 - (total * rate / 100) * NotUsed / TotalDays, 2);
            }
            dr["depaddl"] = System.Math.Round((total * addlrate / 100) * GetMonthDiff(DtStart, DtEnd) / 12 - (total * addlrate / 100) * NotUsed / TotalDays, 2);
        }
    }
    /// <summary>
    /// Written-down-value depreciation that follows the balance through the window, changing it at
    /// each adjustment. The starting balance is AssetCostForDepr plus earlier W and V adjustments
    /// minus earlier D adjustments. Shift parts are floored at 240 working days (180 when
    /// seasonal), as in SLM.
    /// </summary>
    public void WDVDepMethod(DataRow dr, string calcType) {
        DataTable dtcalc = DsDep.Tables[0];
        DataTable tblAdjustments = DsDep.Tables[1];
        DataTable tblShifts = DsDep.Tables[2];
        double dblRate = Conversion.C.Dbl(dr["deprate"]);
        double dblDoubleRate = Conversion.C.Dbl(dr["doubleshiftdeprate"]);
        double dblTripleRate = Conversion.C.Dbl(dr["tripleshiftdeprate"]);
        double dblAddlRate = Conversion.C.Dbl(dr["addldeprate"]);
        double dblHalfDepr = 0;
        double dblSingleDepr = 0;
        double dblFullDepr = 0;
        double dblTripleDepr = 0;
        double dblFullAmount = AssetCostForDepr;
        int intUsedNotUsed = 0;
        int intUsedShiftsSingle = 0;
        int intUsedShift = 0;
        int intNoOfDaysUsed = 0;
        double dblAdjAmt = 0;
        double dblValAdj = 0;
        int intWorkingDays = Conversion.C.Int(dr["totalWorkingDays"]);
        if (SeasonalFactory) {
            intWorkingDays = (intWorkingDays < 180) ? 180 : intWorkingDays;
        } else {
            intWorkingDays = (intWorkingDays < 240) ? 240 : intWorkingDays;
        }
        if (calcType == "D") {
            dblAdjAmt = Conversion.C.Dbl(tblAdjustments.Compute(
            "sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type<>'D' and assetwriteoffdate <='" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            dblFullAmount = dblFullAmount + dblAdjAmt;
            dblValAdj = Conversion.C.Dbl(tblAdjustments.Compute(
            "sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D' and assetwriteoffdate <='" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            dblFullAmount = dblFullAmount - dblValAdj;
            // ToTable copies the filtered adjustments into a new table, so the boundary rows added
            // at the window start and end never reach DsDep. Each pair of neighbouring dates forms
            // a segment charged at the balance in force; only the last segment counts its end day.
            tblAdjustments.DefaultView.RowFilter = "assetdetail_fid=" + dr["assetdetail_pid"] +
            " and assetwriteoffdate >'" + DtStart.ToString("yyyy-MM-dd") + "' and assetwriteoffdate <='" + DtEnd.ToString("yyyy-MM-dd") + "' ";
            tblAdjustments = tblAdjustments.DefaultView.ToTable();
            DataRow drs1 = tblAdjustments.NewRow();
            tblAdjustments.Rows.InsertAt(drs1, 0);
            DataRow drs2 = tblAdjustments.NewRow();
            tblAdjustments.Rows.Add(drs2);
            TimeSpan ts;
            ts = new TimeSpan();
            tblAdjustments.Rows[0]["assetwriteoffdate"] = DtStart;
            tblAdjustments.Rows[tblAdjustments.Rows.Count - 1]["assetwriteoffdate"] = DtEnd;
            // With one +500 adjustment 100 days after DtStart and the window ending 365 days in,
            // the first segment charges 100 days on the starting balance and the second 265 days
            // on that balance + 500.
            for (int i = 1; i < tblAdjustments.Rows.Count; i++) {
                DateTime pdt = Conversion.C.Date(tblAdjustments.Rows[i - 1]["assetwriteoffdate"]);
                DateTime cdt = Conversion.C.Date(tblAdjustments.Rows[i]["assetwriteoffdate"]);
                ts = cdt.Subtract(pdt);
                if (i == (tblAdjustments.Rows.Count - 1)) {
                    intNoOfDaysUsed = ts.Days + 1;
                } else {
                    intNoOfDaysUsed = ts.Days;
                }
                intUsedNotUsed = Conversion.C.Int(tblShifts.Compute(
                "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + pdt.ToString("yyyy-MM-dd") + "' and shiftdate <='" + Conversion.C.Date(tblAdjustments.Rows[i]["assetwriteoffdate"]).ToString("yyyy-MM-dd") + "' and shiftused=0"));
                intUsedShiftsSingle = Conversion.C.Int(tblShifts.Compute(
                "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + pdt.ToString("yyyy-MM-dd") + "' and shiftdate <='" + Conversion.C.Date(tblAdjustments.Rows[i]["assetwriteoffdate"]).ToString("yyyy-MM-dd") + "' and shiftused=1"));
                intUsedShift = Conversion.C.Int(tblShifts.Compute(
                "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + pdt.ToString("yyyy-MM-dd") + "' and shiftdate <='" + Conversion.C.Date(tblAdjustments.Rows[i]["assetwriteoffdate"]).ToString("yyyy-MM-dd") + "' and shiftused=2"));
                if (Consider365Days && intNoOfDaysUsed == 366)
                    intNoOfDaysUsed = 365;
                if (Consider365Days && intUsedNotUsed == 366)
                    intUsedNotUsed = 365;
                if (Consider365Days && intUsedShiftsSingle == 366)
                    intUsedShiftsSingle = 365;
                if (Consider365Days && intUsedShift == 366)
                    intUsedShift = 365;
                intUsedShiftsSingle = (intUsedShiftsSingle > intWorkingDays) ? intWorkingDays : intUsedShiftsSingle;
                intUsedShift = (intUsedShift > intWorkingDays) ? intWorkingDays : intUsedShift;
                dblFullDepr = dblFullDepr + ((dblFullAmount * dblDoubleRate / 100) * intUsedShiftsSingle / intWorkingDays);
                dblTripleDepr = dblTripleDepr + ((dblFullAmount * dblTripleRate / 100) * intUsedShift / intWorkingDays);
                dblSingleDepr = dblSingleDepr + ((dblFullAmount * dblRate / 100) * (intNoOfDaysUsed - intUsedNotUsed) / TotalDays);
                dblHalfDepr = dblHalfDepr + ((dblFullAmount * dblAddlRate / 100) * (intNoOfDaysUsed - intUsedNotUsed) / TotalDays);
                // After each segment the balance moves by the adjustment dated at its end: D types
                // reduce it, all other types raise it.
                dblFullAmount += (Conversion.C.Str(tblAdjustments.Rows[i]["type"]).ToLower() == "d" ? ((-1) * Conversion.C.Dbl(tblAdjustments.Rows[i]["assetwriteoffvalue"])) : Conversion.C.Dbl(tblAdjustments.Rows[i]["assetwriteoffvalue"]));
            }
        } else {
            dblAdjAmt = Conversion.C.Dbl(tblAdjustments.Compute(
            "sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type<>'D' and assetwriteoffdate <'" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            dblFullAmount = dblFullAmount + dblAdjAmt;
            dblValAdj = Conversion.C.Dbl(tblAdjustments.Compute(
            "sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D' and assetwriteoffdate <'" + SubDtFrom.ToString("yyyy-MM-dd") + "'"));
            dblFullAmount = dblFullAmount - dblValAdj;
            // Monthly mode steps one month at a time from DtStart. Each month charges rate ÷ 12
            // less the unused-day share on the current balance, then adds the adjustments dated in
            // the month-length span ending the day before that step.
            for (DateTime d = DtStart; d <= DtEnd; d = d.AddMonths(1)) {
                DateTime dt_start = new DateTime(d.Year, d.Month, 1);
                string strStart = dt_start.ToString("yyyy-MM-dd");
                string strEnd = d.AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd");
                DateTime prevDay = d.Subtract(new TimeSpan(1, 0, 0, 0));
                string ustrStart = d.Subtract(new TimeSpan(DateTime.DaysInMonth(prevDay.Year, prevDay.Month), 0, 0, 0)).ToString("yyyy-MM-dd");
                string ustrEnd = d.Subtract(new TimeSpan(1, 0, 0, 0)).ToString("yyyy-MM-dd");
                dblAdjAmt = Conversion.C.Dbl(tblAdjustments.Compute(
                "sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type <>'D' and assetwriteoffdate >='" + ustrStart + "' and assetwriteoffdate <='" + ustrEnd + "'"));
                dblValAdj = Conversion.C.Dbl(tblAdjustments.Compute("sum(assetwriteoffvalue)", "assetdetail_fid=" + dr["assetdetail_pid"] + " and type='D' and assetwriteoffdate >='" + ustrStart + "' and assetwriteoffdate <='" + ustrEnd + "'"));
                intUsedNotUsed = Conversion.C.Int(tblShifts.Compute(
                "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + strStart + "' and shiftdate <='" + strEnd + "' and shiftused=0"));
                intUsedShiftsSingle = Conversion.C.Int(tblShifts.Compute(
                "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + strStart + "' and shiftdate <='" + strEnd + "' and shiftused=1"));
                intUsedShift = Conversion.C.Int(tblShifts.Compute(
                "count(assetdetail_fid)", "assetdetail_fid=" + Conversion.C.Str(dr["assetdetail_pid"]) + " and shiftdate >='" + strStart + "' and shiftdate <='" + strEnd + "' and shiftused=2"));
                dblFullDepr += System.Math.Round(dblFullAmount * dblDoubleRate / 100 * intUsedShiftsSingle / TotalDays, 2);
                dblTripleDepr += System.Math.Round(dblFullAmount * dblTripleRate / 100 * intUsedShift / TotalDays, 2);
                dblSingleDepr += System.Math.Round(dblFullAmount * dblRate / 100 * 1 / 12 - (dblFullAmount * dblRate / 100) * intUsedNotUsed / TotalDays, 2);
                dblHalfDepr += System.Math.Round(dblFullAmount * dblAddlRate / 100 * 1 / 12 - (dblFullAmount * dblAddlRate / 100) * intUsedNotUsed / TotalDays, 2);
                dblFullAmount = dblFullAmount + dblAdjAmt + (-1) * dblValAdj;
            }
        }
        dr["depdouble"] = System.Math.Round(dblFullDepr, 2);
        dr["deptriple"] = System.Math.Round(dblTripleDepr, 2);
        // days180dep charges the full rate on the final balance instead of the accumulated
        // per-segment amount.
        if (Conversion.C.Bool(dr["days180dep"])) {
            dr["depreciation"] = System.Math.Round(dblFullAmount * dblRate / 100, 2);
        } else {
            dr["depreciation"] = System.Math.Round(dblSingleDepr, 2);
        }
        dr["depaddl"] = System.Math.Round(dblHalfDepr, 2);
    }
    /// <summary>
    /// NODEP rows get zero in every depreciation part.
    /// </summary>
    public void NODepMethod(DataRow dr) {
        dr["depdouble"] = 0;
        dr["deptriple"] = 0;
        dr["depreciation"] = 0;
        dr["depaddl"] = 0;
    }
    /// <summary>
    /// Computes IT-book depreciation per block in dsItDep table 1 and logs per-asset movement in
    /// dtMovement, then saves both in one call. It relies on FillDataset having set DtFrom, DtTo
    /// and prevPeriodId earlier in the same request.
    /// </summary>
    public void ITBook() {
        Hashtable hshIn = new Hashtable();
        hshIn["BookId"] = ddlBook.SelectedValue;
        hshIn["Type"] = "ItBook";
        hshIn["PeriodId"] = ddlPeriod.SelectedValue;
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        dsItDep = _famsData.ReturnDataSet(hshIn);
        dsItDep.Tables[1].Columns.Add("actOpWdv", typeof(double));
        dsItDep.Tables[1].Columns.Add("cost180", typeof(double));
        dsItDep.Tables[1].Columns.Add("_cost180", typeof(double));
        dsItDep.Tables[1].Columns.Add("sale180", typeof(double));
        dsItDep.Tables[1].Columns.Add("_sale180", typeof(double));
        dsItDep.Tables[1].Columns.Add("depFull", typeof(double));
        dsItDep.Tables[1].Columns.Add("depHalf", typeof(double));
        dsItDep.Tables[1].Columns.Add("addDepFull", typeof(double));
        dsItDep.Tables[1].Columns.Add("addDepHalf", typeof(double));
        dsItDep.Tables[1].Columns.Add("addDepHalf_Current", typeof(double));
        dsItDep.Tables[1].Columns.Add("soldOut", typeof(bool));
        dsItDep.Tables[1].Columns.Add("fullBlock", typeof(double));
        dsItDep.Tables[1].Columns.Add("halfBlock", typeof(double));
        dsItDep.Tables[1].Columns.Add("totalDep", typeof(double));
        dsItDep.Tables[1].Columns.Add("closingBal", typeof(double));
        dsItDep.Tables[1].Columns.Add("assetStatus", typeof(string));
        DataTable dtMovement = new DataTable();
        dtMovement.Columns.Add("assetdetail_fid", typeof(int));
        dtMovement.Columns.Add("block_fid", typeof(double));
        dtMovement.Columns.Add("period_fid", typeof(int));
        dtMovement.Columns.Add("morethan180", typeof(int));
        dtMovement.Columns.Add("iscostadd", typeof(int));
        dtMovement.Columns.Add("sold", typeof(int));
        dtMovement.Columns.Add("openingbal", typeof(double));
        dtMovement.Columns.Add("costaddition", typeof(double));
        dtMovement.Columns.Add("depreciation", typeof(double));
        dtMovement.Columns.Add("addldep", typeof(double));
        dtMovement.Columns.Add("salevalue", typeof(double));
        dtMovement.Columns.Add("progcost", typeof(double));
        dtMovement.Columns.Add("progdep", typeof(double));
        dtMovement.Columns.Add("closingbal", typeof(double));
        DataTable dtAssets = dsItDep.Tables[0];
        DataTable dtDt = dsItDep.Tables[1];
        if (dtDt.Rows.Count > 0) {
            DataTable dtPrvPeriod = dsItDep.Tables[3];
            DataTable dtDepDetail = dsItDep.Tables[4];
            for (int i = 0; i < dtDt.Rows.Count; i++) {
                DataRow dr = dtDt.Rows[i];
                hshIn["BookId"] = ddlBook.SelectedValue;
                hshIn["BlockId"] = Conversion.C.Str(dr["block_pid"]);
                hshIn["PrevPeriodId"] = prevPeriodId;
                hshIn["Type"] = "BlockCost";
                object obj = _famsData.SelectObject(hshIn);
                // Opening WDV is the block cost from the previous period when that lookup gives
                // any text, otherwise the row's OpWdv column.
                double dblOpWDV = Conversion.C.Str(obj) == "" ? Conversion.C.Dbl(dr["OpWdv"]) : Conversion.C.Dbl(obj);
                dr["actOpWdv"] = dblOpWDV;
                GetItDepreciation(dr, dtMovement, dsItDep.Tables[2], dtDepDetail);
                // With RoundOff = 1 the figures are rounded to whole units, and total depreciation
                // and a positive closing balance are rebuilt from the rounded parts so they still
                // add up.
                if (Conversion.C.Int(dtPrvPeriod.Rows[0]["RoundOff"]) == 1) {
                    dr["actOpWdv"] = System.Math.Round(Conversion.C.Dbl(dr["actOpWdv"]), 0);
                    dr["cost180"] = System.Math.Round(Conversion.C.Dbl(dr["cost180"]), 0);
                    dr["_cost180"] = System.Math.Round(Conversion.C.Dbl(dr["_cost180"]), 0);
                    dr["sale180"] = System.Math.Round(Conversion.C.Dbl(dr["sale180"]), 0);
                    dr["_sale180"] = System.Math.Round(Conversion.C.Dbl(dr["_sale180"]), 0);
                    dr["depFull"] = System.Math.Round(Conversion.C.Dbl(dr["depFull"]), 0);
                    dr["depHalf"] = System.Math.Round(Conversion.C.Dbl(dr["depHalf"]), 0);
                    dr["addDepFull"] = System.Math.Round(Conversion.C.Dbl(dr["addDepFull"]), 0);
                    dr["addDepHalf"] = System.Math.Round(Conversion.C.Dbl(dr["addDepHalf"]), 0);
                    dr["addDepHalf_current"] = System.Math.Round(Conversion.C.Dbl(dr["addDepHalf_current"]), 0);
                    dr["fullBlock"] = System.Math.Round(Conversion.C.Dbl(dr["fullBlock"]), 0);
                    dr["halfBlock"] = System.Math.Round(Conversion.C.Dbl(dr["halfBlock"]), 0);
                    dr["totalDep"] = System.Math.Round(Conversion.C.Dbl(dr["totalDep"]), 0);
                    dr["closingBal"] = System.Math.Round(Conversion.C.Dbl(dr["closingBal"]), 0);
                    dr["totalDep"] = Conversion.C.Dbl(dr["depFull"]) + Conversion.C.Dbl(dr["depHalf"]) + Conversion.C.Dbl(dr["addDepFull"]) + Conversion.C.Dbl(dr["addDepHalf"]);
                    if (Conversion.C.Dbl(dr["closingBal"]) > 0) {
                        dr["closingBal"] = Conversion.C.Dbl(dr["fullBlock"]) + Conversion.C.Dbl(dr["halfBlock"]) - Conversion.C.Dbl(dr["totalDep"]);
                    }
                }
            }
            hshIn["PeriodId"] = ddlPeriod.SelectedValue;
            hshIn["DtTo"] = DtTo;
            hshIn["Type"] = "ItBook";
            hshIn["DT"] = dtDt;
            hshIn["DtDetails"] = dtMovement;
            SaveBooks(hshIn);
        } else {
            // Without block rows nothing is calculated or saved; a message is shown instead.
            DisplayMessage.ShowMessage(2, "Block depreciation rates have not been defined for this period.", "Block depreciation rates have not been defined for this period.");
        }
    }
    /// <summary>
    /// Works out one block's depreciation. Each asset used by the period end is sorted into the
    /// full-rate pool (cost180, sale180) or the half-rate pool (_cost180, _sale180) and logged in
    /// dtLog. The block figures are then computed from the pools and the opening WDV. soldOut stays
    /// true only if every asset looked at left within the period, so a block without qualifying
    /// assets is zeroed at the end.
    /// </summary>
    public void GetItDepreciation(DataRow dr, DataTable dtLog, DataTable dtProg, DataTable dtPrevDep) {
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        DataTable dtAssets = dsItDep.Tables[0];
        dtAssets.DefaultView.RowFilter = "block_fid='" + Conversion.C.Str(dr["block_pid"]) + "'";
        DataTable dt = dtAssets.DefaultView.ToTable();
        double dblCost180 = 0;
        double dblCost180Half = 0;
        double dblSold180 = 0;
        double dblSold180Half = 0;
        bool soldOut = true;
        for (int i = 0; i < dt.Rows.Count; i++) {
            double dblAccDep = 0;
            if (Users.ItDeprDetails) {
                dblAccDep = Conversion.C.Dbl(dt.Rows[i]["accdep"]);
            }
            if (Conversion.C.IsEmpty(dt.Rows[i]["usedate"]) == false && Conversion.C.Date(dt.Rows[i]["usedate"]) <= DtTo && Conversion.C.Date(dt.Rows[i]["purchasedate"]) <= DtTo) {
                bool isPurchaseDateinDepPeriod = Conversion.C.Date(dt.Rows[i]["purchasedate"]) >= this.DtFrom && Conversion.C.Date(dt.Rows[i]["purchasedate"]) <= this.DtTo;
                DtStart = Conversion.C.Date(dt.Rows[i]["usedate"]);
                if (DtStart < this.DtFrom) {
                    DtStart = this.DtFrom;
                }
                if (Conversion.C.IsEmpty(dt.Rows[i]["assetdiscarddate"]) == false && Conversion.C.Date(dt.Rows[i]["assetdiscarddate"]) <= DtTo) {
                    DtEnd = Conversion.C.Date(dt.Rows[i]["assetdiscarddate"]);
                } else if (Conversion.C.IsEmpty(dt.Rows[i]["assetsaledate"]) == false && Conversion.C.Date(dt.Rows[i]["assetsaledate"]) <= DtTo) {
                    DtEnd = Conversion.C.Date(dt.Rows[i]["assetsaledate"]);
                } else {
                    soldOut = false;
                    DtEnd = DtTo;
                }
                if (DtEnd >= DtFrom) {
                    DataRow drMovement = dtLog.NewRow();
                    TimeSpan tsWrkDay = DtEnd.Subtract(DtStart);
                    int workingDays = tsWrkDay.Days + 1;
                    drMovement["assetdetail_fid"] = Conversion.C.Int(dt.Rows[i]["assetdetail_pid"]);
                    drMovement["period_fid"] = Conversion.C.Int(ddlPeriod.SelectedValue);
                    drMovement["block_fid"] = Conversion.C.Int(dr["block_fid"]);
                    // An asset in use for 180 days or more in the period joins the full-rate pool.
                    // Its cost counts as an addition only if it went into use within the period; a
                    // sale within the period adds to the full-rate sale total.
                    if (workingDays >= 180) {
                        drMovement["morethan180"] = 1;
                        if (Conversion.C.Date(dt.Rows[i]["purchasedate"]) >= DtFrom && Conversion.C.Date(dt.Rows[i]["usedate"]) >= DtFrom) {
                            dblCost180 = dblCost180 + Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep;
                            drMovement["iscostadd"] = 1;
                            drMovement["costaddition"] = (Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep);
                        } else if (Conversion.C.Date(dt.Rows[i]["purchasedate"]) <= DtFrom && Conversion.C.Date(dt.Rows[i]["usedate"]) >= DtFrom) {
                            dblCost180 = dblCost180 + Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep;
                            drMovement["iscostadd"] = 1;
                            drMovement["costaddition"] = (Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep);
                        } else {
                            drMovement["iscostadd"] = 0;
                        }
                        if (Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]) > 0 && Conversion.C.Date(dt.Rows[i]["assetsaledate"]) <= DtTo) {
                            dblSold180 = dblSold180 + Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                            drMovement["sold"] = 1;
                            drMovement["salevalue"] = Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                        } else {
                            drMovement["sold"] = 0;
                        }
                    } else if (Conversion.C.Date(dt.Rows[i]["purchasedate"]) < this.DtFrom && Conversion.C.Date(dt.Rows[i]["usedate"]) >= this.DtFrom && Conversion.C.Date(dt.Rows[i]["usedate"]) <= this.DtTo) {
                        drMovement["morethan180"] = 1;
                        dblCost180 = dblCost180 + Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep;
                        drMovement["iscostadd"] = 1;
                        drMovement["costaddition"] = (Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep);
                        if (Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]) > 0 && Conversion.C.Date(dt.Rows[i]["assetsaledate"]) <= DtTo) {
                            dblSold180 = dblSold180 + Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                            drMovement["sold"] = 1;
                            drMovement["salevalue"] = Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                        } else {
                            drMovement["sold"] = 0;
                        }
                    } else if (Conversion.C.Date(dt.Rows[i]["purchasedate"]) < this.DtFrom && Conversion.C.Date(dt.Rows[i]["usedate"]) < this.DtFrom) {
                        drMovement["morethan180"] = 1;
                        dblCost180 = dblCost180 + 0;
                        drMovement["iscostadd"] = 0;
                        drMovement["costaddition"] = (Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep);
                        if (Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]) > 0 && Conversion.C.Date(dt.Rows[i]["assetsaledate"]) <= DtTo) {
                            dblSold180 = dblSold180 + Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                            drMovement["sold"] = 1;
                            drMovement["salevalue"] = Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                        } else {
                            drMovement["sold"] = 0;
                        }
                    } else if (Conversion.C.Date(dt.Rows[i]["purchasedate"]) >= this.DtFrom) {
                        drMovement["morethan180"] = 0;
                        drMovement["iscostadd"] = 1;
                        if (Conversion.C.Date(dt.Rows[i]["usedate"]) <= DtTo) {
                            dblCost180Half = dblCost180Half + Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep;
                            drMovement["costaddition"] = (Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep);
                        }
                        if (Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]) > 0 && Conversion.C.Date(dt.Rows[i]["assetsaledate"]) <= DtTo) {
                            dblSold180Half = dblSold180Half + Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                            drMovement["sold"] = 1;
                            drMovement["salevalue"] = Conversion.C.Dbl(dt.Rows[i]["assetsalevalue"]);
                        } else {
                            drMovement["sold"] = 0;
                        }
                    } else if (Conversion.C.Date(dt.Rows[i]["purchasedate"]) < this.DtFrom && Conversion.C.Date(dt.Rows[i]["usedate"]) > DtTo) {
                        drMovement["morethan180"] = 1;
                        drMovement["iscostadd"] = 0;
                        drMovement["sold"] = 0;
                    } else {
                        drMovement["morethan180"] = 0;
                        drMovement["iscostadd"] = 0;
                        drMovement["sold"] = 0;
                    }
                    // With ItDeprDetails on, a per-asset figure is computed: opening is 0 for
                    // additions, otherwise the previous period's WDV (or cost minus accdep). An
                    // asset whose opening is 0 or less is skipped before its movement row is
                    // added. Full-rate assets use rate / 100 and half-rate assets rate / 200, so
                    // 10000 at 15 gives 1500 or 750.
                    if (Users.ItDeprDetails) {
                        if (Conversion.C.Int(drMovement["iscostadd"]) == 1) {
                            drMovement["openingbal"] = 0;
                        } else {
                            Hashtable hshOpBal = new Hashtable();
                            hshOpBal["AssetDetailId"] = Conversion.C.Int(drMovement["assetdetail_fid"]);
                            hshOpBal["Type"] = "AssetOpeningWDV";
                            hshOpBal["PeriodID"] = prevPeriodId;
                            object objOpBal = _famsData.SelectObject(hshOpBal);
                            drMovement["openingbal"] = Conversion.C.IsEmpty(objOpBal) ? Conversion.C.Dbl(dt.Rows[i]["cost"]) - dblAccDep : Conversion.C.Dbl(objOpBal);
                            drMovement["costaddition"] = 0;
                            if (Conversion.C.Dbl(drMovement["openingbal"]) <= 0) {
                                continue;
                            }
                        }
                        if (Conversion.C.Int(drMovement["morethan180"]) == 1) {
                            drMovement["depreciation"] = System.Math.Round(((Conversion.C.Dbl(drMovement["openingbal"])) + (Conversion.C.Dbl(drMovement["costaddition"])) - Conversion.C.Dbl(drMovement["salevalue"])) * Conversion.C.Dbl(dr["deprate"]) / 100, 2);
                            // With additionalrate_acquisitionyear set, additional depreciation
                            // applies only to assets purchased within this period.
                            if (Conversion.C.Bool(dr["additionalrate_acquisitionyear"]) && !isPurchaseDateinDepPeriod) {
                                drMovement["addldep"] = 0;
                            } else {
                                drMovement["addldep"] = System.Math.Round(((Conversion.C.Dbl(drMovement["openingbal"])) + (Conversion.C.Dbl(drMovement["costaddition"])) - Conversion.C.Dbl(drMovement["salevalue"])) * Conversion.C.Dbl(dr["addldeprate"]) / 100, 2);
                            }
                        } else {
                            drMovement["depreciation"] = System.Math.Round(((Conversion.C.Dbl(drMovement["openingbal"])) + (Conversion.C.Dbl(drMovement["costaddition"])) - Conversion.C.Dbl(drMovement["salevalue"])) * Conversion.C.Dbl(dr["deprate"]) / 200, 2);
                            drMovement["addldep"] = System.Math.Round(((Conversion.C.Dbl(drMovement["openingbal"])) + (Conversion.C.Dbl(drMovement["costaddition"])) - Conversion.C.Dbl(drMovement["salevalue"])) * Conversion.C.Dbl(dr["addldeprate"]) / 200, 2);
                        }
                        drMovement["progcost"] = Conversion.C.Dbl(dt.Rows[i]["cost"]);
                        DataRow[] drTmp = dtProg.Select("assetdetail_fid=" + Conversion.C.Int(drMovement["assetdetail_fid"]));
                        if (drTmp.Length > 0) {
                            drMovement["progdep"] = (Conversion.C.Dbl(drTmp[0]["progdep"]) + dblAccDep);
                        } else {
                            drMovement["progdep"] = dblAccDep;
                        }
                        drMovement["closingbal"] = (Conversion.C.Dbl(drMovement["openingbal"])) + (Conversion.C.Dbl(drMovement["costaddition"])) - Conversion.C.Dbl(drMovement["salevalue"]) - Conversion.C.Dbl(drMovement["depreciation"]) - Conversion.C.Dbl(drMovement["addldep"]);
                    }
                    dtLog.Rows.Add(drMovement);
                }
            }
        }
        dr["_cost180"] = dblCost180Half;
        dr["cost180"] = dblCost180;
        dr["_sale180"] = dblSold180Half;
        dr["sale180"] = dblSold180;
        // Block figures: depFull = (opening WDV + cost180 - sale180) × rate / 100, so 50000 +
        // 10000 - 5000 at 15 gives 8250. depHalf uses the half pool at rate / 200. Additional
        // depreciation drops the opening WDV when additionalrate_acquisitionyear is set.
        dr["depFull"] = System.Math.Round((Conversion.C.Dbl(dr["actOpWdv"]) + dblCost180 - dblSold180) * Conversion.C.Dbl(dr["deprate"]) / 100, 2);
        dr["depHalf"] = System.Math.Round((dblCost180Half - dblSold180Half) * Conversion.C.Dbl(dr["deprate"]) / 200, 2);
        dr["addDepFull"] = System.Math.Round(((Conversion.C.Bool(dr["additionalrate_acquisitionyear"]) ? 0 : Conversion.C.Dbl(dr["actOpWdv"])) + dblCost180) * Conversion.C.Dbl(dr["addldeprate"]) / 100, 2);
        dr["addDepHalf"] = System.Math.Round(dblCost180Half * Conversion.C.Dbl(dr["addldeprate"]) / 200, 2);
        dr["addDepHalf_Current"] = Conversion.C.Dbl(dr["addDepHalf"]);
        // The current half-rate additional depreciation is capped at what remains of both pools
        // after the other parts, and floored at 0.
        dr["addDepHalf_Current"] = System.Math.Max(0, System.Math.Min(Conversion.C.Dbl(dr["actOpWdv"]) + dblCost180 - dblSold180 + dblCost180Half - dblSold180Half - Conversion.C.Dbl(dr["depFull"]) - Conversion.C.Dbl(dr["depHalf"]) - Conversion.C.Dbl(dr["addDepFull"]), Conversion.C.Dbl(dr["addDepHalf_Current"])));

        // With CarryForwardITDep, the previous period's current half-rate additional depreciation
        // for the block is added to this period's half-rate additional figure.
        if (Users.CarryForwardITDep) {
            DataRow[] drPreviousDep = dtPrevDep.Select("block_fid=" + Conversion.C.Int(dr["block_fid"]));
            if (drPreviousDep.Length > 0) {
                dr["addDepHalf"] = Conversion.C.Dbl(dr["addDepHalf"]) + (Conversion.C.Dbl(drPreviousDep[0]["addldepreciationhalfrate_current"]) <= 0 ? Conversion.C.Dbl(drPreviousDep[0]["addldepreciationhalfrate_current"]) : Conversion.C.Dbl(drPreviousDep[0]["addldepreciationhalfrate_current"]));
            }
        }
        // Caps the half-rate additional figure first and the full-rate one second, so the four
        // parts never exceed the combined block value.
        dr["addDepHalf"] = System.Math.Max(0, System.Math.Min(Conversion.C.Dbl(dr["actOpWdv"]) + dblCost180 - dblSold180 + dblCost180Half - dblSold180Half - Conversion.C.Dbl(dr["depFull"]) - Conversion.C.Dbl(dr["depHalf"]) - Conversion.C.Dbl(dr["addDepFull"]), Conversion.C.Dbl(dr["addDepHalf"])));
        dr["addDepFull"] = System.Math.Max(0, System.Math.Min(Conversion.C.Dbl(dr["actOpWdv"]) + dblCost180 - dblSold180 + dblCost180Half - dblSold180Half - Conversion.C.Dbl(dr["depFull"]) - Conversion.C.Dbl(dr["depHalf"]) - Conversion.C.Dbl(dr["addDepHalf"]), Conversion.C.Dbl(dr["addDepFull"])));
        dr["fullBlock"] = Conversion.C.Dbl(dr["actOpWdv"]) + dblCost180 - dblSold180;
        dr["halfBlock"] = dblCost180Half - dblSold180Half;
        dr["soldOut"] = soldOut;
        if (Conversion.C.Dbl(dr["depHalf"]) < 0) {
            dr["depHalf"] = 0;
        }
        if (Conversion.C.Dbl(dr["depFull"]) < 0) {
            dr["depFull"] = 0;
        }
        if (Conversion.C.Dbl(dr["addDepFull"]) < 0) {
            dr["addDepFull"] = 0;
        }
        if (Conversion.C.Dbl(dr["addDepHalf"]) < 0) {
            dr["addDepHalf"] = 0;
        }
        if (Conversion.C.Dbl(dr["fullBlock"]) < 0) {
            dr["fullBlock"] = 0;
        }
        if (Conversion.C.Dbl(dr["halfBlock"]) < 0) {
            dr["halfBlock"] = 0;
        }
        if (Conversion.C.Dbl(dr["totalDep"]) < 0) {
            dr["totalDep"] = 0;
        }
        // Total depreciation is rebuilt from the floored parts, replacing any earlier value.
        dr["totalDep"] = Conversion.C.Dbl(dr["depFull"]) + Conversion.C.Dbl(dr["depHalf"]) + Conversion.C.Dbl(dr["addDepFull"]) + Conversion.C.Dbl(dr["addDepHalf"]);
        // A sold-out block, or one whose combined value is 0 or less, ends with every figure at 0;
        // otherwise closing is the block value minus total depreciation.
        if (soldOut) {
            dr["closingBal"] = 0;
            dr["totalDep"] = 0;
            dr["depHalf"] = 0;
            dr["depFull"] = 0;
            dr["addDepFull"] = 0;
            dr["addDepHalf"] = 0;
        } else {
            if ((Conversion.C.Dbl(dr["fullBlock"]) + Conversion.C.Dbl(dr["halfBlock"])) <= 0) {
                dr["closingBal"] = 0;
                dr["totalDep"] = 0;
                dr["depHalf"] = 0;
                dr["depFull"] = 0;
                dr["addDepFull"] = 0;
                dr["addDepHalf"] = 0;
            } else {
                dr["closingBal"] = Conversion.C.Dbl(dr["fullBlock"]) + Conversion.C.Dbl(dr["halfBlock"]) - Conversion.C.Dbl(dr["totalDep"]);
            }
        }
    }
    /// <summary>
    /// Saves the given calculation through the "Depreciation" data class and, when the insert
    /// reports affected rows, records a change-log entry naming the book and period in single
    /// quotes.
    /// </summary>
    private void SaveBooks(Hashtable hshDep) {
        Hashtable hshTrack = new Hashtable();
        hshTrack["parenttype"] = "Asset";
        hshTrack["typem"] = "Depreciation";
        hshTrack["modnum"] = "01";
        hshTrack["typename"] = "'For Book " + ddlBook.SelectedItem.Text + " and For Period " + ddlPeriod.SelectedItem.Text + "'";
        FamsData fData = (FamsData)GetInstance.GetClass("Depreciation");
        int intRes = fData.InsertData(hshDep);
        if (intRes > 0) {
            FamsData famsData = (FamsData)GetInstance.GetClass("TrackChanges");
            famsData.InsertData(hshTrack);
        }
    }
    /// <summary>
    /// Deletes the stored non-IT depreciation for the sub-period. Unlocked is true only when the
    /// clicked button's ID is btnDelOthSel. After a delete that removed rows, valid periods,
    /// buttons and the grid are refreshed and a change-log entry is written.
    /// </summary>
    protected void btnDeleteOth_Click(object sender, EventArgs e) {
        Hashtable hshDelete = new Hashtable();
        hshDelete["Type"] = "Others";
        hshDelete["BookId"] = ddlBook.SelectedValue;
        hshDelete["PeriodId"] = ddlPeriod.SelectedValue;
        hshDelete["SubPeriodId"] = ddlSubPeriods.SelectedValue.Split('|')[0];
        hshDelete["Yearly"] = true;
        hshDelete["Unlocked"] = ((Button)sender).ID == "btnDelOthSel" ? true : false;
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        int res = _famsData.DeleteData(hshDelete);
        if (res > 0) {
            SetValidPeriodViewState();
            EnableCalc();
            BindEmptyTable("dgData");
            hshDelete = new Hashtable();
            hshDelete["parenttype"] = "Asset";
            hshDelete["typem"] = "Depreciation";
            hshDelete["modnum"] = "03";
            hshDelete["typename"] = "'For Book " + ddlBook.SelectedItem.Text + " and For Period " + ddlPeriod.SelectedItem.Text + "'";
            FamsData famsData = (FamsData)GetInstance.GetClass("TrackChanges");
            famsData.InsertData(hshDelete);
        }
    }
    /// <summary>
    /// Collects the data key of each selected grid row into a comma list and deletes only those
    /// assets' depreciation for the sub-period. The remaining steps match btnDeleteOth_Click.
    /// </summary>
    protected void btnDeleteSelected_Click(object sender, System.EventArgs e) {
        string strAssetId = "";
        string strAssetCode = "";
        for (int i = 0; i < dgData.SelectedItems.Count; i++) {
            Telerik.Web.UI.GridItem dItem = dgData.SelectedItems[i];
            strAssetId = strAssetId + Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]) + ",";
            strAssetCode = strAssetCode + ((TableRow)dItem).Cells[3].Text + ",";
        }
        Hashtable hshDelete = new Hashtable();
        hshDelete["Type"] = "Others";
        hshDelete["BookId"] = ddlBook.SelectedValue;
        hshDelete["PeriodId"] = ddlPeriod.SelectedValue;
        hshDelete["SubPeriodId"] = ddlSubPeriods.SelectedValue.Split('|')[0];
        hshDelete["Yearly"] = true;
        hshDelete["Unlocked"] = ((Button)sender).ID == "btnDelOthSel" ? true : false;
        hshDelete["AssetId"] = strAssetId.Trim(',');
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        int res = _famsData.DeleteData(hshDelete);
        if (res > 0) {
            SetValidPeriodViewState();
            EnableCalc();
            BindEmptyTable("dgData");
            hshDelete = new Hashtable();
            hshDelete["parenttype"] = "Asset";
            hshDelete["typem"] = "Asset Depreciation";
            hshDelete["modnum"] = "03";
            hshDelete["typename"] = "'For Book " + ddlBook.SelectedItem.Text + " and For Period " + ddlPeriod.SelectedItem.Text + "'";
            FamsData famsData = (FamsData)GetInstance.GetClass("TrackChanges");
            famsData.InsertData(hshDelete);
        }
    }
    /// <summary>
    /// Loads saved balances for the selected book and period (and sub-period for non-IT) and sets
    /// them on the matching grid, showing its panel and hiding the other. The same data set goes
    /// into Session["dtdata"] for the CSV and XML exports. When the query returns null, the grid's
    /// data source is left unchanged.
    /// </summary>
    public void BindGrid() {
        DataSet dsDep = new DataSet();
        FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
        Hashtable hshIn = new Hashtable();
        hshIn["Type"] = "Balance";
        hshIn["BookId"] = ddlBook.SelectedValue;
        hshIn["PeriodId"] = ddlPeriod.SelectedValue;
        hshIn["showchildAsset"] = chkShowChild.Checked;
        if (ddlBook.SelectedValue == "Book1") {
            pnlIt.Visible = true;
            pnlOther.Visible = false;
            hshIn["book"] = "IT";
            dsDep = _famsData.ReturnDataSet(hshIn);
            if (dsDep == null) {
                return;
            }
            dgItBook.DataSource = dsDep;
            Session["dtdata"] = dsDep;
        } else {
            // In monthly mode column 13 shows months in use instead of its usual field.
            if (Users.CalcType == "M") {
                ((GridBoundColumn)dgData.Columns[13]).DataField = "monthsinuse";
                ((GridColumn)(GridBoundColumn)dgData.Columns[13]).HeaderText = "Months in use";
            }
            pnlOther.Visible = true;
            pnlIt.Visible = false;
            hshIn["SubPeriodId"] = ddlSubPeriods.SelectedValue.Split('|')[0];
            hshIn["book"] = "NonIT";
            dsDep = _famsData.ReturnDataSet(hshIn);
            if (dsDep == null) {
                return;
            }
            dgData.DataSource = dsDep;
            Session["dtdata"] = dsDep;
        }
    }
    /// <summary>
    /// Despite its name, the grid is refilled by Rebind through NeedDataSource and BindGrid, so it
    /// shows whatever is still stored after a delete.
    /// </summary>
    public void BindEmptyTable(string type) {
        DataTable dtQuery = new DataTable();
        if (type == "dgData") {
            for (int iLoop = 0; iLoop < dgData.Columns.Count; iLoop++) {
                if (dgData.Columns[iLoop] is Telerik.Web.UI.GridBoundColumn) {
                    dtQuery.Columns.Add(((Telerik.Web.UI.GridBoundColumn)dgData.Columns[iLoop]).DataField);
                }
            }
            dgData.Rebind();
        } else if (type == "dgItBook") {
            for (int iLoop = 0; iLoop < dgItBook.Columns.Count; iLoop++) {
                if (dgItBook.Columns[iLoop] is Telerik.Web.UI.GridBoundColumn) {
                    dtQuery.Columns.Add(((Telerik.Web.UI.GridBoundColumn)dgItBook.Columns[iLoop]).DataField);
                }
            }
            dgItBook.Rebind();
        }
    }
    /// <summary>
    /// Reloads sub-periods, selects the last one and runs the sub-period handler so lock status and
    /// buttons match it.
    /// </summary>
    protected void btnLoadSubPeriod_Click(object sender, System.EventArgs e) {
        LoadSubPeriods();
        ddlSubPeriods.SelectedIndex = ddlSubPeriods.Items.Count - 1;
        ddlSubPeriods_SelectedIndexChanged(ddlPeriod, new EventArgs());
        SetValidPeriodViewState();
        EnableCalc();
    }
    protected void btnLoadOthers_Click(object sender, System.EventArgs e) {
        BindGrid();
    }
    /// <summary>
    /// Needs delete permission. It deletes the selected sub-period together with its depreciation,
    /// reloads the list (which reselects and rebinds), and refreshes valid periods and buttons.
    /// </summary>
    protected void btnDeleteSubPeriod_Click(object sender, System.EventArgs e) {
        if (SetPermissions("D", 263)) {
            Hashtable hshDelete = new Hashtable();
            hshDelete["Type"] = "SubPeriod";
            hshDelete["BookId"] = ddlBook.SelectedValue;
            hshDelete["PeriodId"] = ddlPeriod.SelectedValue;
            hshDelete["SubPeriodId"] = ddlSubPeriods.SelectedValue.Split('|')[0];
            FamsData _famsData = (FamsData)GetInstance.GetClass("Depreciation");
            _famsData.DeleteData(hshDelete);
            LoadSubPeriods();
            SetValidPeriodViewState();
            EnableCalc();
        } else {
            DisplayMessage.ShowMessage(0, "", "Do not have to access to delete sub period.");
        }
    }
}
