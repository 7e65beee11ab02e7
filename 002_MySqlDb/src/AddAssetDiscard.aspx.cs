/*
 * Edits one asset discard record. The header (discard date and remarks) is created or updated
 * through the "AssetDiscard" data class, and the grid lists the record's asset lines fetched
 * through "AssetDiscardDetails". The record id arrives as the "pid" query string and is then kept
 * in ViewState["upid"] and hdnId. Grid binding, line deletion, the header update, depreciation
 * recalculation and the profit/loss report setup all read that kept id. Successful saves and
 * deletes also write a TrackChanges entry. A toolbar inside the grid either deletes the selected
 * lines or fills the Session report settings and opens the print window.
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
using System.Data.SqlClient;
using System.Collections;

public partial class AddAssetDiscard : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Record id parsed from the "pid" query string with Conversion.C.Int.
    /// </summary>
    public int QsId
    {
        get
        {
            return Conversion.C.Int(Request.QueryString["pid"]);
        }
    }
    /// <summary>
    /// Id held in the hdnId hidden field. It is set from "pid" on first load and overwritten with
    /// the new id after an insert, so it survives postbacks.
    /// </summary>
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
    /// <summary>
    /// Only LoadData sets this field. Each request builds a new page object, so on a postback where
    /// LoadData does not run it keeps its default of false.
    /// </summary>
    public bool periodlocked;
    /// <summary>
    /// Exposes periodlocked as an integer through Conversion.C.Int, for consumers that need a
    /// number rather than a bool.
    /// </summary>
    public int PeriodLock
    {
        get
        {
            return Conversion.C.Int(periodlocked);
        }
    }


    /// <summary>
    /// Init handler for the grid toolbar. It finds the template item whose value is "dropdown" and
    /// fills the ddlBook inside it with the book list, so the list exists before the "PL" button
    /// reads it.
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {
        Telerik.Web.UI.RadToolBar RadToolBar1 = (Telerik.Web.UI.RadToolBar)sender;
        DropDownList ddlBook = (DropDownList)((sender as Telerik.Web.UI.RadToolBar).FindItemByValue("dropdown") as Telerik.Web.UI.RadToolBarButton).FindControl("ddlBook");
        LoadBook(ddlBook);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // One "A/E" permission check decides whether the submit button shows, whatever the page
        // type is.
        bool Permission = SetPermissions("A/E");
        btnSubmit.Visible = Permission;

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // checkForm gets the form id and a colon-separated rule for the date textbox. Returning
        // false stops the postback, so the server never sees a submit without that check.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDate:Discard Date:date(dmy):1');");

        // Button captions are set only on the first request and are then carried in view state.
        // btnSubmit_Click relies on this, because it chooses insert or update by comparing the
        // caption to "Submit" or "Update".
        if (!Page.IsPostBack)
        {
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
                btnSubmit.Enabled = false;
            }

            // With a pid the existing record is loaded. Without one, upid becomes "0", so grid
            // queries run for id 0 until an insert supplies a real id.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
            }
            else
                ViewState["upid"] = "0";

            ViewState["sort"] = "";
        }
    }
    /// <summary>
    /// Telerik raises this whenever the grid needs rows, including after each Rebind call, so the
    /// grid always reflects the current upid.
    /// </summary>
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGridIntermediate();
    }
    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {
        // Command "D" deletes the grid rows that are currently selected.
        if (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName == "D")
        {
            string assetdetailfid = "", assetdetailpid = "",assetid="";
            // Builds comma lists from cells 3, 5 and 9 of each selected row. For example, two rows
            // with 7 and 9 in cell 3 give "7,9,", which Trim(',') turns into "7,9".
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                Telerik.Web.UI.GridItem item = dgData.SelectedItems[i];
                assetid += item.Cells[3].Text + ",";
                assetdetailfid += item.Cells[5].Text + ",";
                assetdetailpid += item.Cells[9].Text + ",";
            }

            FamsData data = (FamsData)GetInstance.GetClass("AssetDiscardDetails");
            Hashtable ht = new Hashtable();
            // The cell 3 list is sent as AssetDiscardDetail_Pid and the cell 9 list as
            // AssetDetail_Fid. The cell 5 list is used only in the change log below.
            ht["AssetDiscardDetail_Pid"] = assetid.Trim(',');
            ht["AssetDetail_Fid"] = assetdetailpid.Trim(',');
            ht["AssetDiscard_Fid"] = Conversion.C.Int(ViewState["upid"]);

            // DeleteData returns an affected-row count. A count above zero gates both the log
            // entry and the grid refresh.
            int colsaffected = data.DeleteData(ht);

            Hashtable htnew = new Hashtable();
            htnew["parenttype"] = "Asset";
            htnew["typem"] = "Discard";
            htnew["modnum"] = "05";
            htnew["modtype"] = "" + assetdetailfid.Trim(',') + "";
            // Text is wrapped in single quotes, with quotes inside the remarks doubled.
            htnew["typename"] = "'Discard date " + txtDate.Text + " and Remarks" + txtRemarks.Text.Replace("'", "''") + "'";

            if (colsaffected > 0)
            {
                FamsData trackdata = (FamsData)GetInstance.GetClass("TrackChanges");
                trackdata.InsertData(htnew);
                dgData.Rebind();
            }
        }
        else if (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName == "PL")
        {
            // The toolbar lives inside the grid's command item, so the first command item is
            // looked up to reach the book dropdown and the actual-depreciation checkbox.
            Telerik.Web.UI.GridItem newItem = dgData.MasterTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0];
            Telerik.Web.UI.RadToolBar RadToolBar1 = ((Telerik.Web.UI.RadToolBar)newItem.FindControl("RadToolBar1"));
            DropDownList ddlBook = (DropDownList)((RadToolBar1.FindItemByValue("dropdown")) as Telerik.Web.UI.RadToolBarButton).FindControl("ddlBook");
            CheckBox chk_actdep = ((CheckBox)((RadToolBar1.FindItemByValue("PlChk")) as Telerik.Web.UI.RadToolBarButton).FindControl("chkUseActDepr"));

            FamsData data = (FamsData)GetInstance.GetClass("AssetDiscard");
            // Lookups use pipe-delimited strings of the form "isPeriod|date|book" and
            // "isSubPeriod|date|book". An empty result means no period or subperiod covers that
            // date for that book.
            string bookperiod = "isPeriod|" + txtDate.Text + "|" + ddlBook.SelectedValue;
            DataTable dtbook = data.SelectData(bookperiod);
            string subperiod = "isSubPeriod|" + txtDate.Text + "|" + ddlBook.SelectedValue;
            DataTable dt = data.SelectData(subperiod);
            string message = "";
            // The warning text is assembled from whichever lookups were empty. For example, if
            // only the subperiod is missing the text becomes "& SubPeriod  does not exist", and if
            // both are missing it becomes "Period & SubPeriod  does not exist".
            if (dtbook.Rows.Count <= 0)
            {
                message = message + "Period ";
            }
            if (dt.Rows.Count <= 0)
            {
                message = message + "& SubPeriod ";
            }
            if (message != "")
            {
                message = message + " does not exist";
                DisplayMessage.ShowMessage(msg.Msg.msgType.Warning, message, "");
            }
            else
            {
                Hashtable ht = new Hashtable();
                // An existing Session report table is reused, so keys not overwritten here keep
                // their earlier values. DateTo and commonfilterids are then removed so earlier
                // settings for them do not carry into this report.
                if (Session["Reports"] != null)
                {
                    ht = (Hashtable)Session["Reports"];
                }
                ht["type"] = "ProfitLoss";
                ht["repname"] = "PLMain.rpt";
                ht["BookName"] = ddlBook.SelectedItem.Text;
                ht["BookID"] = ddlBook.SelectedValue;
                ht["DateFrom"] = txtDate.Text;
                ht["PLTypes"] = "DISCARD";
                ht["ShowDetails"] = true;
                ht["DepreciationInDetail"] = true;
                ht["amountinwords"] = "Actual";
                ht["amount"] = "1";
                ht["RespectDepr"] = chk_actdep.Checked;
                ht["DiscardID"] = ViewState["upid"];
                ht.Remove("DateTo");
                ht.Remove("commonfilterids");
                Session["Reports"] = ht;
                // hdnIsClose "2" and the registered OpenPrint() call reach the browser after this
                // postback and open the report with the Session settings just stored.
                hdnIsClose.Value = "2";
                Page.ClientScript.RegisterStartupScript(this.GetType(), "myScript", "OpenPrint();", true);
            }
        }
    }

    /// <summary>
    /// Binds the list returned by the "NonITBook" query, showing book_name and posting book_fid as
    /// the selected value.
    /// </summary>
    public void LoadBook(DropDownList ddlBook)
    {
        FamsData data = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = data.SelectData("NonITBook");
        ddlBook.DataSource = dt;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The lock check uses the date text as typed, so a locked period blocks both inserts and
        // updates.
        if (checkPeriodLocked(txtDate.Text))
        {
            DisplayMessage.ShowMessage(msg.Msg.msgType.Warning, "Record cannot be added for locked period...", "");
        }
        else
        {
            FamsData data = (FamsData)GetInstance.GetClass("AssetDiscard");
            FieldNames.AssetDiscard varFN = new FieldNames.AssetDiscard();
            Hashtable ht = new Hashtable();
            ht["parenttype"] = "Asset";
            ht["typem"] = "Discard";
            ht["typename"] = "'Discard date " + txtDate.Text + " and Remarks " + txtRemarks.Text.Replace("'", "''") + "'";
            varFN.AssetDiscardRemarks = txtRemarks.Text;
            varFN.AssetDiscardDate = txtDate.Text;
            int i = 0;
            if (btnSubmit.Text == "Submit")
            {
                ht["modnum"] = "01";
                // InsertData's return value is treated as the new record id. It is copied to hdnId
                // and upid even when it is zero or less.
                i = data.InsertData(varFN);
                hdnId.Value = i.ToString();
                ViewState["upid"] = i;
                if (i > 0)
                {
                    // After a successful insert the captions switch, so the next click on this
                    // button runs the update branch for the same id.
                    btnSubmit.Text = "Update";
                    btnCancel.Text = "Close";
                    hdnIsClose.Value = "1";
                    dgData.Rebind();
                }
            }
            else if (btnSubmit.Text == "Update")
            {
                ht["modnum"] = "02";
                varFN.AssetDiscard_Pid = Conversion.C.Int(ViewState["upid"]);
                // A successful header update triggers StartCalculation, which recomputes
                // depreciation for the saved date.
                i = data.UpdateData(varFN);
                if (i > 0)
                {
                    StartCalculation();
                    hdnIsClose.Value = "1";
                }
            }

            // modnum "01" marks an insert and "02" marks an update. A log entry is written only
            // when the data call returned a positive value.
            if (i > 0)
            {

                FamsData trackdata = (FamsData)GetInstance.GetClass("TrackChanges");
                trackdata.InsertData(ht);
            }
        }
    }
    /// <summary>
    /// Sends "date|PeriodLocked" to the AssetDiscard query and treats any returned row as locked.
    /// An empty table means the period is open.
    /// </summary>
    private bool checkPeriodLocked(string period)
    {
        bool retvalue = false;
        FamsData data = (FamsData)GetInstance.GetClass("AssetDiscard");
        DataTable dt = data.SelectData(period + "|PeriodLocked");
        if (dt.Rows.Count > 0)
        {
            retvalue = true;
        }
        return retvalue;
    }
    /// <summary>
    /// First fetches the book, period and subperiod rows for this discard id and date, then fetches
    /// an asset filter string by changing only "Type" in the same Hashtable. That table is reused
    /// for each save, so DID and DateOfDiscard stay present on every SaveDepreciation call.
    /// </summary>
    public void StartCalculation()
    {
        FamsData data = (FamsData)GetInstance.GetClass("AssetDiscardDetails");
        Hashtable htparam = new Hashtable();
        htparam["Type"] = "DiscardData";
        htparam["DID"] = Conversion.C.Int(ViewState["upid"]);
        htparam["DateOfDiscard"] = txtDate.Text;
        DataSet ds = data.SelectDataSet(htparam);
        htparam["Type"] = "DiscardFilter";
        string assetfilter = data.GetStringData(htparam);
        if (ds != null)
        {
            DataTable dtbook = ds.Tables[0];
            if (dtbook.Rows.Count > 0)
            {
                for (int i = 0; i < dtbook.Rows.Count; i++)
                {
                    // For each returned row, depreciation is calculated for that row's book with
                    // the asset filter and discard date, and the result is saved along with the
                    // row's book, period and subperiod ids.
                    DataTable dt = DepCalc.CalculateDep(Conversion.C.Str(dtbook.Rows[i]["book_pid"]), assetfilter, txtDate.Text, DepCalc.DepCalcType.AssetDiscard, null, false, false, "");
                    htparam["Type"] = "SaveDepreciation";
                    htparam["DT"] = dt;
                    htparam["RcdType"] = "DISCARD";
                    htparam["BookId"] = Conversion.C.Str(dtbook.Rows[i]["book_pid"]);
                    htparam["PeriodId"] = Conversion.C.Int(dtbook.Rows[i]["period_pid"]);
                    htparam["SubPeriodId"] = Conversion.C.Int(dtbook.Rows[i]["subperiod_pid"]);
                    // FirstLoop is true only for row 0. With three rows it is true, false, false,
                    // which lets the data layer treat the first save differently from the rest.
                    htparam["FirstLoop"] = (i == 0);
                    data.InsertData(htparam);
                }
            }
            else
            {
                // A dataset with no rows means no subperiod matches the discard date, so nothing
                // is calculated.
                DisplayMessage.ShowMessage(msg.Msg.msgType.Warning, "No subperiod defined for this discard date. Profit/Loss could not be calculated.", "");
            }
        }
        else
        {
            DisplayMessage.ShowMessage(msg.Msg.msgType.Failure, "", "No Restrospective data found.");
        }
    }
    /// <summary>
    /// Fills the header controls from the "id|detailid" query. The date is formatted as dd-MM-yyyy,
    /// the same text later passed to checkPeriodLocked and posted back on save.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            pnlDataEntry.Visible = true;
            FamsData data = (FamsData)GetInstance.GetClass("AssetDiscard");
            FieldNames.AssetDiscard varFN = new FieldNames.AssetDiscard();
            varFN.AssetDiscard_Pid = Conversion.C.Int(id);
            // Reading Rows[0] throws when nothing is found, and that exception is shown by the
            // catch block below.
            DataTable DtOutput = data.SelectData(id + "|detailid");
            txtRemarks.Text = Conversion.C.Str(DtOutput.Rows[0]["assetdiscardremarks"]);
            txtDate.Text = Conversion.C.IsEmpty(DtOutput.Rows[0]["assetdiscarddate"]) ? "" : Conversion.C.Date(DtOutput.Rows[0]["assetdiscarddate"]).ToString("dd-MM-yyyy");
            // A locked period disables the submit button and warns the user, so existing records
            // in locked periods become read-only.
            if (checkPeriodLocked(txtDate.Text))
            {
                btnSubmit.Enabled = false;
                periodlocked = true;
                DisplayMessage.ShowMessage(msg.Msg.msgType.Warning, "Period Is locked...", "");
            }
            else
            {
                btnSubmit.Enabled = true;
                periodlocked = false;
            }

        }
        catch (System.Exception ex)
        {
            DisplayMessage.ShowMessage(msg.Msg.msgType.Failure, "", ex.Message);
        }
        finally
        {
            // The finally block sets the grid source even when loading fails, so the grid still
            // receives data for the current upid.
            BindGridIntermediate();
        }
    }
    /// <summary>
    /// Only assigns DataSource from the "upid|inter" query and does not call DataBind. The grid
    /// binds it itself, both from NeedDataSource and after LoadData.
    /// </summary>
    public void BindGridIntermediate()
    {
        FamsData data = (FamsData)GetInstance.GetClass("AssetDiscardDetails");
        string param = Conversion.C.Str(ViewState["upid"]) + "|inter";
        DataTable DtOutput = data.SelectData(param);
        dgData.DataSource = DtOutput;
    }
}
