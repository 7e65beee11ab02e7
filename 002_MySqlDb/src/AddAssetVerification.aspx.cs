/*
 * Adds, edits or views an asset verification, which is a verification date plus a Telerik grid of
 * detail rows, each marked verified or not with a remark and a done-by name. Page_Load sets the
 * buttons from a permission check and the "type" query string, and loads the date when a "pid" is
 * given. ViewState["upid"] holds the current verification id, and loading, submitting, grid
 * binding and saving all read it. Submit inserts or updates the header and then writes every grid
 * row back in one batch. Toolbar deletes remove the selected rows. Successful inserts, updates and
 * deletes each add a TrackChanges entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using FieldNames;
using Conversion;
using msg;

public partial class AddAssetVerification : ViewStateToFS.BasePageViewState
{
    #region "Predefined Variables"
    #endregion



    #region "Properties"
    public Int32 QsId
    {
        get { return C.Int(Request.QueryString["pid"]); }
    }
    public Int32 Hiddenvalue
    {
        get { return C.Int(this.hdnId.Value); }
    }
    public string Qstype
    {
        get { return Request.QueryString["type"]; }
    }
    #endregion


    #region "Page Specific Events"
    protected void Page_Load(object sender, EventArgs e)
    {

        bool bol;
        // The permission result decides only whether Submit is visible; Save is hidden on every
        // request, postbacks included.
        bol = SetPermissions("A/E");
        this.btnSubmit.Visible = bol;
        this.btnSave.Visible = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // The postback goes ahead only when the client-side checkForm accepts txtDate, described
        // by its client id, a label and a dmy date format.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDate:Verification Date:date(dmy):1'))return true;else return false;");
        if (!IsPostBack)
        {
            if (!string.IsNullOrEmpty(Request.QueryString["pid"]))
            {
                // upid carries the verification id across postbacks; grid binding and the Update
                // branch of btnSubmit_Click read it from here.
                ViewState["upid"] = Request.QueryString["pid"];
                this.hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);

            }
            else
            {
                // "0" marks an unsaved record, so Save stays disabled until a successful insert
                // enables it.
                ViewState["upid"] = "0";
                this.btnSave.Enabled = false;

            }
            // The button text set here later picks the insert or update branch in btnSubmit_Click;
            // "V" disables both buttons.
            if (Request.QueryString["type"] == "A")
            {
                this.btnSubmit.Text = "Submit";
                this.btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                this.btnSubmit.Text = "Update";

            }
            else if (Request.QueryString["type"] == "V")
            {
                this.btnSubmit.Enabled = false;
                this.btnSave.Enabled = false;

            }
            ViewState["sort"] = "";




        }
    }
    #endregion


    #region "Control Specific Events"

    // Event to Bind Grid
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // Telerik raises NeedDataSource whenever the grid needs data, including after each Rebind
        // call below.
        this.BindGridIntermediate();
    }
    // Event to Delete Record
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            string s_Identity = "";
            string s_reference = "";
            string s_assetid = "";
            // Builds comma-separated lists from the selected rows, e.g. ids 7 and 9 in cell 3 give
            // "7,9," and then "7,9" after Trim.
            for (int g = 0; g < dgData.SelectedItems.Count; g++)
            {
                GridItem item = dgData.SelectedItems[g];
                s_assetid = s_assetid + item.Cells[3].Text + ",";
                s_Identity = s_Identity + item.Cells[5].Text + ",";
                s_reference = s_reference + item.Cells[11].Text + ",";

            }
            FamsData objD = (FamsData)GetInstance.GetClass("AssetVerificationDetails");
            Hashtable hash = new Hashtable();
            hash["AssetVerificationDetail_Pid"] = s_assetid.Trim(',');
            hash["AssetDetail_Fid"] = s_reference.Trim(',');
            // The grid is rebound and the change recorded only when DeleteData returns a positive
            // count.
            int i = objD.DeleteData(hash);
            Hashtable tr = new Hashtable();
            tr["parenttype"] = "Asset";
            tr["typem"] = "Verification";
            tr["modnum"] = "05";
            tr["typename"] = QuoteLiteral("Verification Date " + txtDate.Text);
            tr["modtype"] = s_Identity.Trim(',');
            if (i > 0)
            {

                dgData.Rebind();
                FamsData objFams2 = (FamsData)GetInstance.GetClass("TrackChanges");
                objFams2.InsertData(tr);
            }
        }

    }
    #endregion

    #region "Methods"
    public void LoadData(string id)
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("AssetVerification");
            FieldNames.AssetVerification av = new FieldNames.AssetVerification();
            av.AssetVerification_Pid = C.Int(id);
            // The key is the id followed by "|detailid"; only the first returned row is read, and
            // an empty table lands in the catch below.
            DataTable i = fd.SelectData(id + "|detailid");
            if (i.Rows[0]["assetverificationdate"] == null)
            {
                this.txtDate.Text =  "";
            }
            else
            {
                // The date is blanked when C.IsEmpty holds, otherwise shown as dd-MM-yyyy to match
                // the dmy check on the client.
                this.txtDate.Text = (C.IsEmpty(i.Rows[0]["assetverificationdate"]) ? "" : C.Date(i.Rows[0]["assetverificationdate"]).ToString("dd-MM-yyyy")); ; ;

            }
        }
        catch (Exception ex)
        {
            // Load failures are shown as a page message instead of being thrown.
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }


    #endregion

    // Event to submit Asset
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData objAssetVerification = (FamsData)GetInstance.GetClass("AssetVerification");
        FieldNames.AssetVerification asv = new FieldNames.AssetVerification();
        asv.AssetVerificationDate = this.txtDate.Text;

        int d = 0;
        Hashtable tr = new Hashtable();
        tr["parenttype"] = "Asset";
        tr["typem"] = "Verification";
        tr["typename"] = QuoteLiteral("Verification Date " + txtDate.Text);

        if (this.btnSubmit.Text == "Submit")
        {
            // The insert result is stored as the new id in both hdnId and upid before it is
            // checked for success.
            d = objAssetVerification.InsertData(asv);
            tr["modnum"] = "01";
            this.hdnId.Value = C.Str(d);
            ViewState["upid"] = d;
            if (d > 0)
            {
                // After a successful insert the page switches to edit mode: Save is enabled,
                // Submit becomes Update, Cancel becomes Close, and the grid rebinds for the new
                // id.
                this.hdnIsClose.Value = "1";
                this.btnSave.Enabled = true;
                this.btnSubmit.Text = "Update";
                this.btnCancel.Text = "Close";
                this.dgData.Rebind();
            }
        }
        else if (this.btnSubmit.Text == "Update")
        {
            asv.AssetVerification_Pid = C.Int(ViewState["upid"]);
            d = objAssetVerification.UpdateData(asv);
            tr["modnum"] = "02";
            if (d > 0)
            {

                this.hdnIsClose.Value = "1";
            }
        }
        // Shared by both branches: detail rows are saved and a tracking entry is written with
        // modnum "01" for an insert or "02" for an update.
        if (d > 0)
        {
            SaveData();
            FamsData objFams2 = (FamsData)GetInstance.GetClass("TrackChanges");
            objFams2.InsertData(tr);

        }
    }

    #region "Methods"
    public void BindGridIntermediate()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetVerificationDetails");
        // The key is upid followed by "|inter"; a new record passes "0".
        DataTable dt = fd.SelectData(C.Str(ViewState["upid"]) + "|inter");
        this.dgData.DataSource = dt;
        if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
        {
            this.hdnIsClose.Value = "1";

        }
    }

    private static string QuoteLiteral(string value)
    {
        // Wraps the text in single quotes and doubles any embedded quote, e.g. O'Neil becomes
        // 'O''Neil', and null becomes ''.
        return "'" + (value ?? "").Replace("'", "''") + "'";
    }

    private void SaveData()
    {
        // With no grid rows nothing is written, and the caller still records its change.
        if (dgData.Items.Count <= 0) { return; }
        AssetVerificationDetail[] AssetVerificationDetailRecords = new AssetVerificationDetail[dgData.Items.Count];

        FamsData objAssetVerification1 = (FamsData)GetInstance.GetClass("AssetVerificationDetails");

        for (int i = 0; i < dgData.Items.Count; i++)
        {

            AssetVerificationDetailRecords[i] = new AssetVerificationDetail();
            GridDataItem item = dgData.Items[i];
            // Cells 7 to 9 hold the editable checkbox and text boxes, while cell 3 holds the
            // detail id used as the key.
            CheckBox selchkVerified = ((CheckBox)item.Cells[7].FindControl("chkVerified"));
            TextBox txtVerificationRemark = ((TextBox)item.Cells[8].FindControl("txtVerificationRemark"));
            TextBox txtVerificationDoneby = ((TextBox)item.Cells[9].FindControl("txtVerificationDoneby"));
            AssetVerificationDetailRecords[i].AssetVerificationDetail_Pid = C.Int(item.Cells[3].Text);
            // The flag is the negation of the checkbox, so a ticked row passes false to C.Int.
            AssetVerificationDetailRecords[i].NotVerified = C.Int((selchkVerified.Checked == false));
            AssetVerificationDetailRecords[i].AssetVerificationRemarks = C.Str(txtVerificationRemark.Text);
            AssetVerificationDetailRecords[i].AssetVerificationDoneBy = C.Str(txtVerificationDoneby.Text);

        }

        Hashtable hash = new Hashtable();
        // All rows go to the data layer in one UpdateData call, and the grid source is refreshed
        // only when it reports a positive count.
        hash["AssetVerification"] = AssetVerificationDetailRecords;
        int i2 = objAssetVerification1.UpdateData(hash);

        if (i2 > 0)
        {
            BindGridIntermediate();
        }




    }

    #endregion

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // Saves the grid rows only; the header date is not touched and no tracking entry is
        // written.
        SaveData();
    }
}
