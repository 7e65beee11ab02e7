/*
 * Runs a Telerik page for creating, editing or viewing an asset sale and the per-asset sale lines
 * under it. Page_Load reads the query string: "type" picks the button captions or a read-only
 * view, and "pid" loads the sale header through LoadData and is stored in ViewState["upid"]. Every
 * later grid, delete, export, report and recalculation call uses that value as the sale key. The
 * grid binds through NeedDataSource to BindGridIntermediate, and ItemDataBound totals the sale
 * values into the footer. Submitting inserts or updates the header; an update also saves the grid
 * values through SaveData and then reruns depreciation per book in StartCalculation. Each
 * successful write is logged through the TrackChanges data class.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using Telerik.Web.UI;

public partial class AddAssetSale : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Holds the grid's command toolbar, captured from the sender in OnInittoolbar.
    /// </summary>
    private RadToolBar RadToolBar1;
    /// <summary>
    /// Set by LoadData from the period-lock check on the loaded sale date; PeriodLock exposes it as
    /// an int.
    /// </summary>
    public bool periodlocked;

    /// <summary>
    /// Parses "pid" from the query string; the page's own handlers read the sale id from
    /// ViewState["upid"] instead.
    /// </summary>
    public int QsId
    {
        get { return (Conversion.C.Int(Request.QueryString["pid"])); }
    }
    /// <summary>
    /// Reads hdnId, which Page_Load and btnSubmit_Click fill with the current sale id.
    /// </summary>
    public int Hiddenvalue
    {
        get { return (Conversion.C.Int(hdnId.Value)); }
    }
    public string Qstype
    {
        get { return (Request.QueryString["type"]); }
    }
    public int PeriodLock
    {
        get { return Conversion.C.Int(periodlocked); }
    }
    /// <summary>
    /// Handles the toolbar's init: finds the book dropdown inside the "dropdown" button's template
    /// and fills it, so the "PL" command can later read the selected book.
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {
        RadToolBar1 = (RadToolBar)sender;
        RadToolBarButton combo = (RadToolBarButton)RadToolBar1.FindItemByValue("dropdown");
        DropDownList ddlBook = (DropDownList)combo.FindControl("ddlBook");
        LoadBook(ddlBook);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The submit button is shown only when SetPermissions grants "A/E".
        bool modeedit = SetPermissions("A/E");
        btnSubmit.Visible = modeedit;

        // Client-side checkForm validates the sale date and party before postback; if it fails,
        // the click returns false and no postback happens.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDate:Sale Date:date(dmy):1','ctl00_ContentPlaceHolder1_ddlParty:Party:list:1'));else return false");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Hidden on every request; grid values are written through SaveData when an existing sale
        // is updated.
        btnSave.Visible = false;
        // Captions and data are set only on the first request; postbacks rely on ViewState and
        // control state.
        if (!IsPostBack)
        {
            // The caption is the mode switch: btnSubmit_Click inserts when the text is "Submit"
            // and updates when it is "Update".
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode disables both save buttons, leaving the page read-only.
                btnSubmit.Enabled = false;
                btnSave.Enabled = false;
            }

            // A pid means an existing sale; its id goes into ViewState and hdnId before the header
            // is loaded.
            if (Request.QueryString["pid"] != null)
            {
                this.ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
            }
            else
            {
                // For a new sale, upid stays "0" until btnSubmit_Click stores the id returned by
                // the insert.
                this.ViewState["upid"] = "0";
                btnSave.Enabled = false;
            }
            LoadDdl();
            this.ViewState["sort"] = "";
        }
    }
    /// <summary>
    /// Adds each row's txtsalevalue to totalamount and writes the sum into the footer, which is
    /// bound after the data rows. For example, rows of 1200 and 800.5 give "Total: 2000.5".
    /// </summary>
    protected void dgData_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem dataItem = (GridDataItem)e.Item;
            RadNumericTextBox amt = ((RadNumericTextBox)dataItem.FindControl("txtsalevalue"));
            totalamount += Conversion.C.Dbl(amt.Text);
        }
        if (e.Item is GridFooterItem)
        {
            GridFooterItem footer = e.Item as GridFooterItem;
            footer["assetsalevalue"].Text = "Total: " + totalamount.ToString();
        }
    }
    /// <summary>
    /// The grid calls this on its first bind and on every Rebind, so each Rebind in this class
    /// re-queries the sale lines.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        this.BindGridIntermediate();
    }
    /// <summary>
    /// Running total for the footer; it starts at 0 for each request's page instance.
    /// </summary>
    private double totalamount;
    /// <summary>
    /// Dispatches on the toolbar button's CommandName: "D" deletes the selected lines, "PL"
    /// prepares the profit/loss report, and "ExportData" downloads the sale lines to Excel.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            string strdateval = "";
            string strIds = "";
            string strAssetDetailIds = "";
            Hashtable ht = new Hashtable();
            // Builds comma lists from each selected row's cells 3, 10 and 5, then trims the
            // trailing comma. For example, rows with ids 14 and 15 give "14,15". The indices
            // follow the grid's column order, so moving a column changes what is read.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem item1 = dgData.SelectedItems[i];
                strdateval = strdateval + item1.Cells[5].Text + ",";
                strAssetDetailIds = strAssetDetailIds + item1.Cells[10].Text + ",";
                strIds = strIds + item1.Cells[3].Text + ",";
            }
            FamsData deletesale = (FamsData)GetInstance.GetClass("AssetSaleDetails");
            ht["AssetSaleDetail_Pid"] = strIds.Trim(',');
            ht["AssetDetail_Fid"] = strAssetDetailIds.Trim(',');
            ht["AssetSale_Fid"] = this.ViewState["upid"];
            int iRowAffected2 = deletesale.DeleteData(ht);
            // The change-log entry lists the dates of the deleted rows and is written only if the
            // delete affected at least one row.
            Hashtable chtrack = new Hashtable();
            chtrack["parenttype"] = "Asset";
            chtrack["typem"] = "Sale";
            chtrack["modnum"] = "05";
            chtrack["typename"] = "' Date " + txtDate.Text + "'";
            chtrack["modtype"] = strdateval.Trim(',');

            if (iRowAffected2 > 0)
            {
                dgData.Rebind();
                FamsData trackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
                trackChanges.InsertData(chtrack);
            }
        }
        else if (((RadToolBarButton)e.Item).CommandName == "PL")
        {
            // Finds the book dropdown and the "use actual depreciation" checkbox inside the
            // toolbar of the grid's first command item.
            GridTableView itable = this.dgData.MasterTableView;
            GridCommandItem Commanditem = (GridCommandItem)itable.GetItems(GridItemType.CommandItem)[0];
            RadToolBar toolbar = (RadToolBar)Commanditem.FindControl("RadToolBar1");
            RadToolBarButton combo2 = (RadToolBarButton)toolbar.FindItemByValue("dropdown");
            DropDownList ddlBook = (DropDownList)combo2.FindControl("ddlBook");
            CheckBox ChkUsePrevDepr = (CheckBox)((RadToolBarButton)toolbar.FindItemByValue("PlChk")).FindControl("chkUseActDepr");
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetSale");

            // Both the period and the subperiod for the sale date and book must exist. If both are
            // missing, the message is "Period & SubPeriod  does not exist"; if only the subperiod
            // is missing, it is "& SubPeriod  does not exist".
            string PeriodSelect = "isPeriod|" + txtDate.Text + "|" + ddlBook.SelectedValue;
            DataTable dt1 = famsData.SelectData(PeriodSelect);

            string SubPeriodSelect = "isSubPeriod|" + txtDate.Text + "|" + ddlBook.SelectedValue;
            DataTable dt2 = famsData.SelectData(SubPeriodSelect);
            string NoData = "";
            if (dt1.Rows.Count <= 0)
            {
                NoData += "Period ";
            }
            if (dt2.Rows.Count <= 0)
            {
                NoData += "& SubPeriod ";

            }
            if (NoData != "")
            {
                NoData += " does not exist";
                DisplayMessage.ShowMessage(2, NoData, "");
                return;
            }

            // Starts from any existing Session["Reports"] filter so that its other keys are kept.
            // It overwrites the profit/loss keys for this sale and book, and drops DateTo and
            // commonfilterids.
            Hashtable htFilter = new Hashtable();

            {
                if (Session["Reports"] != null)
                {
                    htFilter = (Hashtable)Session["Reports"];
                }
                htFilter["type"] = "ProfitLoss";
                htFilter["repname"] = "PLMain.rpt";
                htFilter["BookName"] = ddlBook.SelectedItem.Text;
                htFilter["BookID"] = ddlBook.SelectedValue;
                htFilter["DateFrom"] = txtDate.Text;
                htFilter["PLTypes"] = ",SALE,";
                htFilter["ShowDetails"] = true;
                htFilter["DepreciationInDetail"] = true;
                htFilter["amountinwords"] = "Actual";
                htFilter["amount"] = "1";
                htFilter["SaleID"] = this.ViewState["upid"];
                htFilter.Remove("DateTo");
                htFilter.Remove("commonfilterids");
                htFilter["RespectDepr"] = ChkUsePrevDepr.Checked;

                Session["Reports"] = htFilter;
                // Marks the page with "2", unlike the "1" that btnSubmit_Click sets after a
                // successful save.
                hdnIsClose.Value = "2";
            }
        }
        else if (((RadToolBarButton)e.Item).CommandName == "ExportData")
        {
            FamsData tbl = (FamsData)GetInstance.GetClass("AssetSaleDetails");
            // Queries with the key "saleId|GetExportSaleDetailsData".
            object oAssetID = Conversion.C.Str(this.ViewState["upid"]) + "|GetExportSaleDetailsData";
            DataTable dt = tbl.SelectData(oAssetID);

            if (dt != null && dt.Rows.Count > 0)
            {
                // The table is parked in Session under the name passed to Download.aspx as
                // FileName, so the pop-up can find it. Nothing is opened when there are no rows.
                string strSessionName = "AssetSaleDetails";
                Session[strSessionName] = dt;
                string sPopupSettings = "window.open('Download.aspx?IsFile=0&Type=Excel&FileName=" + strSessionName + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                sPopupSettings = sPopupSettings.Replace("\\", "/");
                // A unique key per registration keeps repeated exports from replacing each other's
                // script block.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString, "function _download(){" + sPopupSettings + ";}  _download();", true);
            }
        }
    }
    /// <summary>
    /// Binds the "NonITBook" list, showing book_name and submitting book_fid.
    /// </summary>
    public void LoadBook(DropDownList ddlBook)
    {
        FamsData ld = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = ld.SelectData("NonITBook");
        ddlBook.DataSource = dt;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
    }
    /// <summary>
    /// Fills the party list and always inserts a "0" item at the top, so SelectedValue is "0" until
    /// a real party is picked.
    /// </summary>
    public void LoadDdl()
    {
        FamsData sdd = (FamsData)GetInstance.GetClass("MstParty");
        FieldNames.Party dd = new FieldNames.Party();
        DataTable dt4 = sdd.SelectData(dd);

        if (dt4.Rows.Count > 0)
        {
            ddlParty.DataSource = dt4;
            ddlParty.DataTextField = Conversion.C.Str(dt4.Columns["partyname"]);
            ddlParty.DataValueField = Conversion.C.Str(dt4.Columns["party_pid"]);

            ddlParty.DataBind();

            ListItem itm1 = new ListItem("Select Party", "0");
            ddlParty.Items.Insert(0, itm1);
        }
        else
        {
            ListItem itm1 = new ListItem("No Party defined so far.", "0");
            ddlParty.Items.Insert(0, itm1);
        }
    }
    /// <summary>
    /// Refuses to save when the sale date falls in a locked period, before any data is built.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (checkPeriodLocked(txtDate.Text))
        {
            DisplayMessage.ShowMessage(2, "Record cannot be added for locked period...", "");
            return;
        }
        FamsData sale = (FamsData)GetInstance.GetClass("AssetSale");
        FieldNames.AssetSale ss = new FieldNames.AssetSale();
        ss.AssetSaleRemarks = txtRemarks.Text;
        ss.AssetSaleDate = txtDate.Text;
        // A voucher date that converts to earlier than 1/1/1950 is stored as an empty string;
        // otherwise the typed text is kept.
        ss.VoucherDate = (Conversion.C.Date(Conversion.C.FormatDate(txtVDate.Text)) < Conversion.C.Date("1/1/1950") ? "" : txtVDate.Text);
        ss.VoucherNo = txtVNo.Text;
        ss.Party_Fid = Conversion.C.Int(ddlParty.SelectedValue);
        int iRes = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Asset";
        ht["typem"] = "Sale";
        // The description is wrapped in single quotes, so quotes in the party name are doubled.
        ht["typename"] = "'Sale date " + txtDate.Text + " and Party name " + ddlParty.SelectedItem.Text.Replace("'", "''") + "'";
        if (btnSubmit.Text == "Submit")
        {
            // InsertData's result is used as the new sale id. It goes into hdnId and upid, so grid
            // and toolbar actions address the new sale, and the caption flips to "Update" so the
            // next submit updates it.
            iRes = sale.InsertData(ss);
            hdnId.Value = iRes.ToString();
            this.ViewState["upid"] = iRes;
            ht["modnum"] = "01";
            if (iRes > 0)
            {
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                hdnIsClose.Value = "1";
                dgData.Rebind();
                hdnId.Value = iRes.ToString();
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            // On update, SaveData runs before StartCalculation, so the grid's sale values are
            // written before depreciation is recalculated.
            ss.AssetSale_Pid = Conversion.C.Int(this.ViewState["upid"]);
            iRes = sale.UpdateData(ss);
            ht["modnum"] = "02";
            if (iRes > 0)
            {
                SaveData();
                StartCalculation();
                hdnIsClose.Value = "1";
            }
        }
        // Logs the change only when the insert or update reported success.
        if (iRes > 0)
        {
            FamsData chtrack = (FamsData)GetInstance.GetClass("TrackChanges");
            chtrack.InsertData(ht);
        }
    }
    protected void btnAsset_Click(object sender, EventArgs e)
    {
        LoadDdl();
    }
    /// <summary>
    /// Fills the header from the first row of the "id|detailid" query and formats dates as
    /// dd-MM-yyyy. It then disables submit when the sale date is in a locked period. Any exception,
    /// such as an empty result, is shown as a message.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetSale");
            FieldNames.AssetSale ses = new FieldNames.AssetSale();
            ses.AssetSale_Pid = Conversion.C.Int(id);
            DataTable dt = famsData.SelectData(id + "|detailid");
            txtRemarks.Text = Conversion.C.Str(dt.Rows[0]["assetsaleremarks"]);
            txtVNo.Text = Conversion.C.Str(dt.Rows[0]["voucherno"]);

            if (dt.Rows[0]["assetsaledate"] == null)
                txtDate.Text = "";
            else
                txtDate.Text = (Conversion.C.IsEmpty(dt.Rows[0]["assetsaledate"]) ? "" : Conversion.C.Date(dt.Rows[0]["assetsaledate"]).ToString("dd-MM-yyyy"));

            if (dt.Rows[0]["voucherdate"] == null)
                txtVDate.Text = "";
            else
                txtVDate.Text = (Conversion.C.IsEmpty(dt.Rows[0]["voucherdate"]) ? "" : Conversion.C.Date(dt.Rows[0]["voucherdate"]).ToString("dd-MM-yyyy"));

            ddlParty.SelectedValue = Conversion.C.Str(dt.Rows[0]["party_fid"]);


            if (checkPeriodLocked(txtDate.Text))
            {
                btnSubmit.Enabled = false;
                periodlocked = true;
                DisplayMessage.ShowMessage(2, "Period Is locked...", "");
            }
            else
            {
                btnSubmit.Enabled = true;
                periodlocked = false;
            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }

    /// <summary>
    /// A date counts as locked if the "date|PeriodLocked" query returns any row.
    /// </summary>
    private bool checkPeriodLocked(string period)
    {
        FamsData data_fam1 = (FamsData)GetInstance.GetClass("AssetSale");
        DataTable dt1 = data_fam1.SelectData(period + "|PeriodLocked");
        if (dt1.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only assigns DataSource; binding itself is left to the grid, which calls this from
    /// NeedDataSource.
    /// </summary>
    public void BindGridIntermediate()
    {
        FamsData sale = (FamsData)GetInstance.GetClass("AssetSaleDetails");
        object iAssetID = Conversion.C.Str(this.ViewState["upid"]) + "|inter";
        DataTable dt = sale.SelectData(iAssetID);
        dgData.DataSource = dt;
    }
    /// <summary>
    /// Builds one AssetSaleDetails per grid row, taking the id from cell 3 and the value from
    /// txtsalevalue, and sends all of them in a single UpdateData call. An empty grid returns
    /// without calling the data layer.
    /// </summary>
    private void SaveData()
    {
        if (dgData.Items.Count <= 0)
        {
            return;
        }
        FieldNames.AssetSaleDetails[] fld = new FieldNames.AssetSaleDetails[dgData.Items.Count];
        FamsData saleDet = (FamsData)GetInstance.GetClass("AssetSaleDetails");
        for (int Count = 0; Count < dgData.Items.Count; Count++)
        {
            fld[Count] = new FieldNames.AssetSaleDetails();
            GridDataItem myItem = dgData.Items[Count];
            RadNumericTextBox svalue = ((RadNumericTextBox)myItem.Cells[9].FindControl("txtsalevalue"));
            fld[Count].AssetSaleDetail_Pid = Conversion.C.Int(myItem.Cells[3].Text);
            fld[Count].AssetSaleValue = Conversion.C.Dbl(svalue.Text);
        }
        Hashtable ht = new Hashtable();
        ht["AssetSale"] = fld;
        int rowaffect = saleDet.UpdateData(ht);
        if (rowaffect > 0)
        {
            dgData.Rebind();
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        SaveData();
    }

    /// <summary>
    /// Fetches the book/period rows for the sale ("SaleData") and a filter string ("SaleFilter").
    /// For each row it then computes sale depreciation and saves it under that book, period and
    /// subperiod. No rows gives a warning and nothing is saved; a null dataset gives an error
    /// message.
    /// </summary>
    public void StartCalculation()
    {
        FamsData sale = (FamsData)GetInstance.GetClass("AssetSaleDetails");
        Hashtable ht = new Hashtable();
        ht["Type"] = "SaleData";
        ht["SID"] = Conversion.C.Int(this.ViewState["upid"]);
        ht["DateOfSale"] = txtDate.Text;
        DataSet ds = sale.SelectDataSet(ht);
        ht["Type"] = "SaleFilter";
        string sFilter = sale.GetStringData(ht);

        if (ds != null)
        {
            DataTable dtDates = ds.Tables[0];
            if (dtDates.Rows.Count <= 0)
            {
                DisplayMessage.ShowMessage(2, "No subperiod defined for this sale date. Profit/Loss could not be calculated.", "");
                return;
            }

            for (int iCnt = 0; iCnt < dtDates.Rows.Count; iCnt++)
            {
                // The same Hashtable is reused for every row, with each key overwritten before
                // InsertData.
                DataTable dt = DepCalc.CalculateDep(Conversion.C.Str(dtDates.Rows[iCnt]["book_pid"]), sFilter, txtDate.Text, DepCalc.DepCalcType.AssetSale, null, false, false, "");

                ht["Type"] = "SaveDepreciation";
                ht["DT"] = dt;
                ht["RcdType"] = "SALE";
                ht["BookId"] = Conversion.C.Str(dtDates.Rows[iCnt]["book_pid"]);
                ht["PeriodId"] = Conversion.C.Int(dtDates.Rows[iCnt]["period_pid"]);
                ht["SubPeriodId"] = Conversion.C.Int(dtDates.Rows[iCnt]["subperiod_pid"]);
                // Only the first row is flagged. For example, three books give true, false, false.
                ht["FirstLoop"] = (iCnt == 0);
                sale.InsertData(ht);
            }
        }
        else
            DisplayMessage.ShowMessage(0, "", "No Restrospective data found.");
    }
}
