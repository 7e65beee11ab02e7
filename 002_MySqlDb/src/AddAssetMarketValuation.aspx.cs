/*
 * Adds, edits or shows one asset market valuation: a header with date, done-by, remarks and book,
 * plus a grid of per-asset market values. Page_Load sets the button captions from the "type" query
 * value and loads the header named by "pid". ViewState["upid"] holds the valuation id, with "0"
 * when there is none, and every grid bind, delete, detail save and calculation is keyed by it.
 * Submit inserts the header and switches the button to Update. Update saves the header, then the
 * grid values, then runs the valuation calculation. Change-tracking rows are written only after a
 * data call reports a count above zero.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Conversion;
using System.Collections;

public partial class AddAssetMarketValuation : ViewStateToFS.BasePageViewState
{
    public int QsId
   {
       get 
       {
           return Conversion.C.Int(Request.QueryString["pid"]);
       }
   }
   public int Hiddenvalue
   {
       get
       {
           return Conversion.C.Int(hdnId.Value);
       }
   }
    public string Qstype
    {
        get
        {
            return Request.QueryString["type"];
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The Submit button is shown only when SetPermissions("A/E") grants it. The Save button is
        // always hidden by this handler.
        bool savePermission = false;
        savePermission = SetPermissions("A/E");
        btnSubmit.Visible = savePermission;
        btnSave.Visible = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Runs the client-side checkForm validation on the date and done-by fields; returning
        // false stops the postback.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDate:Market Valuation Date:date(dmy):1','ctl00_ContentPlaceHolder1_txtDoneby:Market Valuation Done by::1'))return true; else return false;");
        // Mode setup runs only on the first request. The captions set here persist across
        // postbacks, and btnSubmit_Click branches on btnSubmit.Text.
        if (!IsPostBack)
        {
            LoadBook();
            if (Request.QueryString["type"]=="A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
                btnSave.Enabled = false;
            }
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
            }
            else if (Request.QueryString["type"] == "V")
            {
                btnSubmit.Enabled = false;
                btnSave.Enabled = false;
            }
            if (Request.QueryString["pid"] != null)
            {
                // The same pid goes into ViewState and into hdnId. Every later data call reads the
                // ViewState copy.
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);  
            }
            else
            {
                ViewState["upid"] = "0";
            }
            ViewState["sort"] = "";
        }
    }
    /// <summary>
    /// Telerik raises this event whenever the grid needs data, including after each dgData.Rebind()
    /// call.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGridIntermediate();
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            string type = "";
            string ids = "";
            string pids = "";
            // Builds comma-joined lists from cells 3, 5 and 8 of each selected row. For example,
            // two rows with pids 11 and 12 give "11,12,", which Trim(',') turns into "11,12".
            for (int i = 0; i <= dgData.SelectedItems.Count - 1; i++)
            {
                GridItem gi = dgData.SelectedItems[i];
                pids = pids + ((TableRow)gi).Cells[3].Text + ",";
                type = type + ((TableRow)gi).Cells[5].Text + ",";
                ids = ids + ((TableRow)gi).Cells[8].Text + ",";
            }
            FamsData obje = (FamsData)GetInstance.GetClass("AssetMarketValuationDetails");
            Hashtable hstVal = new Hashtable();
            hstVal["AssetMarketValuationDetails_Pid"] = pids.Trim(',');
            hstVal["AssetDetail_Fid"] = ids.Trim(',');
            hstVal["AssetMarketValuation_Fid"] = C.Int(ViewState["upid"]);
            int cnt = obje.DeleteData(hstVal);
            Hashtable hshTrack = new Hashtable();
            hshTrack["parenttype"] = "Asset";
            hshTrack["typem"] = "Market Valuation";
            hshTrack["modnum"] = "05";
            // The date text is wrapped in single quotes before it is stored as typename.
            hshTrack["typename"] = "' Date " + txtDate.Text + "'";
            hshTrack["modtype"] = type.Trim(',');
            if (cnt > 0)
            {
                dgData.Rebind();
                FamsData objT = (FamsData)GetInstance.GetClass("TrackChanges");
                objT.InsertData(hshTrack);
            }
        }
        else if (((RadToolBarButton)e.Item).CommandName == "ViewReport")
        {
            Hashtable hstRep = new Hashtable();
            // Reuses any existing report hashtable, so keys set elsewhere survive and only the
            // keys below are overwritten.
            if (Session["Reports"] != null)
            {
                hstRep = (Hashtable)Session["Reports"];
            }
            hstRep["type"] = "ProfitLoss";
            hstRep["repname"] = "PLMain.rpt";
            hstRep["BookName"] = ddlBook.SelectedItem.Text;
            hstRep["BookID"] = ddlBook.SelectedValue;
            // From and to are both the valuation date, so the report covers that single day.
            hstRep["DateFrom"] = txtDate.Text;
            hstRep["DateTo"] = txtDate.Text;
            hstRep["PLTypes"] = "VALUATION";
            hstRep["ShowDetails"] = true;
            hstRep["DepreciationInDetail"] = true;
            hstRep["amountinwords"] = "Actual";
            hstRep["amount"] = "1";

            Session["Reports"] = hstRep;
            // hdnIsClose is "2" here. The save paths set it to "1" after a successful save or a
            // grid load with rows.
            hdnIsClose.Value = "2";
        }
    }
    public void LoadBook()
    {
        FamsData obje = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = obje.SelectData("NonITBook");
        ddlBook.DataSource = dt;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData obje = (FamsData)GetInstance.GetClass("AssetMarketValuation");
        FieldNames.AssetMarketValuation fldObj = new FieldNames.AssetMarketValuation();
        fldObj.AssetMarketValuationRemarks = txtRemarks.Text;
        fldObj.AssetMarketValuationDate = txtDate.Text;
        fldObj.AssetMarketValuationDoneBy = txtDoneby.Text;
        fldObj.Book_Fid = ddlBook.SelectedValue;
        int cnt = 0;
        Hashtable hshTrack = new Hashtable();
        hshTrack["parenttype"] = "Asset";
        hshTrack["typem"] = "Market Valuation";
        hshTrack["typename"] = "' Date " + txtDate.Text + "'";
        // The action is chosen by the button caption set in Page_Load or after an earlier insert,
        // not by the query string.
        if (btnSubmit.Text == "Submit")
        {
            hshTrack["modnum"] = "01";
            // InsertData's return value is taken as the new valuation id. It is stored in hdnId
            // and upid even when it is 0.
            cnt = obje.InsertData(fldObj);
            hdnId.Value = C.Str(cnt);
            ViewState["upid"] = cnt;
            if (cnt > 0)
            {
                hdnId.Value = C.Str(cnt);
                hdnIsClose.Value = "1";
                btnSubmit.Text = "Update";
                // Rebinding now loads the detail grid under the newly returned id.
                dgData.Rebind();
                btnCancel.Text = "Close";
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            fldObj.AssetMarketValuation_Pid = C.Int(ViewState["upid"]);
            cnt = obje.UpdateData(fldObj);
            hshTrack["modnum"] = "02";
            if (cnt > 0)
            {
                // SaveData writes the grid's market values before StartCalculation runs for the
                // same valuation id and date.
                SaveData();
                StartCalculation();
                hdnIsClose.Value = "1";
            }
        }
        if (cnt > 0)
        {
            FamsData objT= (FamsData)GetInstance.GetClass("TrackChanges");
            objT.InsertData(hshTrack);
        }
    }

    /// <summary>
    /// Fills the header fields from the first row returned for the id. If no row comes back,
    /// indexing Rows[0] throws, and the catch shows the exception message instead.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            pnlDataEntry.Visible = true;
            FamsData obje = (FamsData)GetInstance.GetClass("AssetMarketValuation");
            FieldNames.AssetMarketValuation fldObj = new FieldNames.AssetMarketValuation();
            fldObj.AssetMarketValuation_Pid = C.Int(id);
            DataTable dt = obje.SelectData(fldObj);
            txtRemarks.Text = C.Str(dt.Rows[0]["assetmarketvaluationremarks"]);
            // An empty date stays blank. Any other date is shown as dd-MM-yyyy, for example
            // "05-03-2021".
            txtDate.Text = C.IsEmpty(dt.Rows[0]["assetmarketvaluationdate"]) ? "" : C.Date(dt.Rows[0]["assetmarketvaluationdate"]).ToString("dd-MM-yyyy");
            txtDoneby.Text = C.Str(dt.Rows[0]["assetmarketvaluationdoneby"]);
            if (!C.IsEmpty(dt.Rows[0]["book_fid"]))
            {
                ddlBook.SelectedValue = C.Str(dt.Rows[0]["book_fid"]);
            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }

    /// <summary>
    /// Loads the detail rows with the key "&lt;upid&gt;|inter", for example "42|inter". Save is
    /// enabled only when rows exist and the type is not V. With rows and type A or E, hdnIsClose is
    /// set to "1".
    /// </summary>
    public void BindGridIntermediate()
    {
        FamsData objc = (FamsData)GetInstance.GetClass("AssetMarketValuationDetails");
        string key = C.Str(ViewState["upid"]) + "|inter";
        DataTable dt = objc.SelectData(key);
        dgData.DataSource = dt;
        if (dt.Rows.Count > 0)
        {
            if (Request.QueryString["type"] != "V")
            {
                btnSave.Enabled = true;
            }
            if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
            {
                hdnIsClose.Value = "1";
            }
        }
        else
        {
            btnSave.Enabled = false;
        }
    }

    /// <summary>
    /// Collects one detail object per grid item: the pid from cell 3 and the value typed into the
    /// txtMarketvalue box in cell 7. It sends them all in one UpdateData call under the
    /// "AssetMarketValuation" key. An empty grid returns before any data call.
    /// </summary>
    private void SaveData()
    {
        int cnt;
        if (dgData.Items.Count <= 0)
        {
            return;
        }
        FieldNames.AssetMarketValuationDetails[] fldObj = new FieldNames.AssetMarketValuationDetails[dgData.Items.Count];
        FamsData obj = (FamsData)GetInstance.GetClass("AssetMarketValuationDetails");
        for (int i = 0; i < dgData.Items.Count; i++)
        {
            fldObj[i] = new FieldNames.AssetMarketValuationDetails();
            GridDataItem item = dgData.Items[i];
            RadNumericTextBox txtMV = (RadNumericTextBox)item.Cells[7].FindControl("txtMarketvalue");
            fldObj[i].AssetMarketValuationDetails_Pid = C.Int(item.Cells[3].Text);
            // The text box value goes through C.Dbl before it is stored as MarketValue.
            fldObj[i].MarketValue = C.Dbl(txtMV.Text);
        }
        Hashtable hstInput = new Hashtable();
        hstInput["AssetMarketValuation"] = fldObj;
        cnt = obj.UpdateData(hstInput);
        if (cnt > 0)
        {
            dgData.Rebind();
        }
    }

    /// <summary>
    /// Fetches the sub-period rows for the valuation id, date and book, and a filter string from
    /// GetStringData. For each row, it computes depreciation through DepCalc.CalculateDep with
    /// AssetValuation and saves the result as VALUATION records for that period and sub-period.
    /// </summary>
    public void StartCalculation()
    {
        FamsData obje = (FamsData)GetInstance.GetClass("AssetMarketValuationDetails");
        Hashtable hst = new Hashtable();
        hst["Type"] = "ValuationData";
        hst["VID"] = C.Int(ViewState["upid"]);
        hst["DateOfValuation"] = txtDate.Text;
        hst["BookID"] = ddlBook.SelectedValue;
        DataSet ds = null;
        ds = obje.SelectDataSet(hst);
        hst["Type"] = "ValuationFilter";
        string sql = obje.GetStringData(hst);

        if (ds != null)
        {
            DataTable dt = ds.Tables[0];
            // With no rows, a message is shown and nothing is calculated or saved.
            if (dt.Rows.Count <= 0)
            {
                DisplayMessage.ShowMessage(2, "No subperiod defined for this date. Profit/Loss could not be calculated.", "");
                return;
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataTable dtn = DepCalc.CalculateDep(ddlBook.SelectedValue, sql, txtDate.Text, DepCalc.DepCalcType.AssetValuation, null, false, false, "");
                hst["Type"] = "SaveDepreciation";
                hst["DT"] = dtn;
                hst["RcdType"] = "VALUATION";
                hst["BookId"] = ddlBook.SelectedValue;
                hst["PeriodId"] = C.Int(dt.Rows[i]["period_pid"]);
                hst["SubPeriodId"] = C.Int(dt.Rows[i]["subperiod_pid"]);
                // FirstLoop is true only for the first sub-period row (i == 0) and false for every
                // later one.
                hst["FirstLoop"] = i == 0;
                obje.InsertData(hst);

            }
        }
        else
        {
            // A null dataset shows this message instead of saving anything.
            DisplayMessage.ShowMessage(0, "",  "No Restrospective data found.");
        }
    }

    /// <summary>
    /// Saves only the grid's market values. It does not update the header or run the calculation.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        SaveData();
    }
}
