/*
 * Adds, edits or views one cost center: a name, a code and an optional parent chosen from the
 * existing cost centers. The "type" query string picks the mode on first load. After that, the
 * submit button's caption decides between insert and update, and the record id is kept in
 * ViewState["upid"]. A "mode" value of Assetmode changes the logged modnum and which hidden field
 * reports success to the client. Each successful save is logged through TrackChanges.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class AddCostCenter : ViewStateToFS.BasePageViewState
{    
    /// <summary>
    /// Rebuilt on each request and filled in Page_Load, so btnSubmit_Click can see it on the submit
    /// postback.
    /// </summary>
    private string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool Permission = false;

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return SubmitCheck();");
        // Runs outside the IsPostBack check, so mode is set again on every postback for add
        // requests in Assetmode.
        if (Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }
                    
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                Permission = SetPermissions("A");
                btnSubmit.Visible = Permission;
                pnlButton.Visible = true;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                Permission = SetPermissions("E");
                btnSubmit.Visible = Permission;
                ViewState["upid"] = Request.QueryString["pid"];
                // In edit and view modes LoadData runs before LoadDdl binds the parent list below.
                LoadData(Request.QueryString["pid"]);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                Permission = SetPermissions("A/E");
                btnSubmit.Visible = Permission;
                ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
            // Loads the parent cost center list after the mode-specific setup.
            LoadDdl();
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData data = (FamsData)GetInstance.GetClass("MstCostCenter");
        FieldNames.CostCenter varFN = new FieldNames.CostCenter();
        varFN.CostCenterName = txtName.Text;
        varFN.CostCenterCode = txtCode.Text;
        // The parent id comes from the dropdown. Both the "None" entry and the empty-list
        // placeholder post "0".
        varFN.CostCenter_ParentId = Conversion.C.Int(ddlData.SelectedValue);
        int i = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Master";
        ht["typem"] = "Cost Center";
        // The name is wrapped in single quotes with quotes inside it doubled.
        ht["typename"] = "'" + txtName.Text.Replace("'", "''") + "'";
        if (btnSubmit.Text == "Submit")
        {
            i = data.InsertData(varFN);
            if (mode == "Assetmode")
            {
                // A record added from the asset screen is logged with modnum "05" instead of "01".
                ht["modnum"] = "05";
            }
            else
            {
                ht["modnum"] = "01";
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            varFN.CostCenter_Pid = Conversion.C.Int(Conversion.C.Str(ViewState["upid"]));
            i = data.UpdateData(varFN);
            ht["modnum"] = "02";
        }
        // On success the button is disabled, and either hdnasset is set to "5" (Assetmode) or
        // hdnSuccess to "1" for client script. On failure the button is re-enabled and hdnSuccess
        // becomes "2".
        if (i > 0)
        {
            FamsData trackdata = (FamsData)GetInstance.GetClass("TrackChanges");
            trackdata.InsertData(ht);
            btnSubmit.Enabled = false;
            if (mode == "Assetmode")
            {
                hdnasset.Value = "5";
            }
            else
            {
                hdnSuccess.Value = "1";
            }
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnSuccess.Value = "2";
        }
    }
    /// <summary>
    /// Queries MstCostCenter with an unfilled CostCenter object and binds the result as parent
    /// choices. A "None" entry with value "0" is inserted at the top after binding.
    /// </summary>
    public void LoadDdl()
    {
        FamsData data = (FamsData)GetInstance.GetClass("MstCostCenter");
        FieldNames.CostCenter varFN = new FieldNames.CostCenter();
        DataTable DtOutput = data.SelectData(varFN);
        ListItem item;
        if (DtOutput.Rows.Count > 0)
        {
            ddlData.DataSource = DtOutput;
            ddlData.DataTextField = Conversion.C.Str(DtOutput.Columns["costcentername"]);
            ddlData.DataValueField = Conversion.C.Str(DtOutput.Columns["costcenter_pid"]);
            ddlData.DataBind();
            item = new ListItem("None", "0");
            ddlData.Items.Insert(0, item);
        }
        else
        {
            // With no rows, a single placeholder entry with value "0" is added instead.
            item = new ListItem("No cost center's defined so far.", "0");
            ddlData.Items.Insert(0, item);
        }
    }
    /// <summary>
    /// Loads name, code and parent from the first row returned for the id. Any error, including an
    /// empty result, is shown as a failure message.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData data = (FamsData)GetInstance.GetClass("MstCostCenter");
            FieldNames.CostCenter varFN = new FieldNames.CostCenter();
            varFN.CostCenter_Pid = Conversion.C.Int(Conversion.C.Str(id));
            DataTable DtOutput = data.SelectData(varFN);
            txtName.Text = Conversion.C.Str(DtOutput.Rows[0]["costcentername"]);
            txtCode.Text = Conversion.C.Str(DtOutput.Rows[0]["costcentercode"]);
            // A parent id of "0" means no parent, so the dropdown is left at its default entry.
            if (Conversion.C.Str(DtOutput.Rows[0]["costcenter_ParentId"]) != "0")
            {
                ddlData.SelectedValue = Conversion.C.Str(DtOutput.Rows[0]["costcenter_ParentId"]);
            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(msg.Msg.msgType.Failure, "", ex.Message);
        }
    }
}
