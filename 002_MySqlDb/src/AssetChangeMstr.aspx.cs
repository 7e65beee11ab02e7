/*
 * Records a reassignment of location, department, custodian, cost center, block, category and user
 * for the assets whose ids sit in hdnSelectedIds. With query string type "V" it shows a stored
 * history record as read-only; otherwise every dropdown is filled and topped with a "No Change"
 * item valued "0". Submitting runs three gates in order: a check for sold or discarded assets, a
 * requirement that at least one dropdown was changed, and a date query. The insert runs only if
 * all three pass. A failed gate sets hdnclose to "0" and shows a message, except when nothing was
 * changed, which returns silently.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using Conversion;
using ViewStateToFS;

public partial class AssetChangeMstr : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The cancel button closes the window on the client and returns false, so no postback
        // happens.
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["type"] == "V")
            {

                LoadData();
            }
            else
            {
                DefaultLoadDdl();
            }
        }
    }
    /// <summary>
    /// Any row returned for the "Assetsalesdiscard" query over the selected ids means the submit
    /// must be refused.
    /// </summary>
    public DataTable CheckData()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
        Hashtable param = new Hashtable();
        param["Type"] = "Assetsalesdiscard";
        param["ids"] = hdnSelectedIds.Value;
        DataTable dt = famsData.SelectData(param);
        return dt;
    }
    private void LoadData()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
        Hashtable param = new Hashtable();
        param["Type"] = "HistoryDetail";
        // The history record's id comes from the query string.
        param["ID"] = C.Int(Request.QueryString["id"]);
        DataTable dt = famsData.SelectData(param);
        if (dt.Rows.Count > 0)
        {
            txtChallanNo.Text = C.Str(dt.Rows[0]["challanno"]);
            txtDate.Text = C.Date(dt.Rows[0]["changedate"]).ToString("dd-MM-yyyy");
            txtTransport.Text = C.Str(dt.Rows[0]["transport"]);
            txtRemarks.Text = C.Str(dt.Rows[0]["remarks"]);
            // Hiding the master lists and disabling submit keeps a viewed record from being
            // resubmitted.
            tblMasters.Visible = false;
            btnSubmit.Enabled = false;
            trSelected.Visible = false;
        }
    }
    protected void btnSubmitAsset_Click(object sender, EventArgs e)
    {

        DataTable dt1 = CheckData();
        // A null or empty result means none of the selected assets blocks the change.
        if (dt1 != null && dt1.Rows.Count > 0)
        {
            hdnclose.Value = "0";
            DisplayMessage.ShowMessage(2, "Assets cannot be modified,assets may contain sold or discard asset.", "");
            return;
        }

        // Index 0 is the "No Change" item added in DefaultLoadDdl. If every list is left there,
        // the handler does nothing and shows no message.
        if (ddlLocation.SelectedIndex > 0 || ddlDepartment.SelectedIndex > 0 || ddlCustodian.SelectedIndex > 0 || ddlCostCenter.SelectedIndex > 0 || ddlBlockName.SelectedIndex > 0 || ddlAssetCat.SelectedIndex > 0 || ddlOUser.SelectedIndex>0)
        {

            FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
            FieldNames.Assets Asst = new FieldNames.Assets();
            Hashtable param = new Hashtable();
            // Unchanged lists pass their "No Change" value "0" into the field set.
            Asst.Block_Fid = C.Int(ddlBlockName.SelectedValue);
            Asst.AssetCategory_Fid = C.Int(ddlAssetCat.SelectedValue);
            Asst.Location_Fid = C.Int(ddlLocation.SelectedValue);
            Asst.CostCenter_Fid = C.Int(ddlCostCenter.SelectedValue);
            Asst.Custodian_Fid = C.Int(ddlCustodian.SelectedValue);
            Asst.Department_Fid = C.Int(ddlDepartment.SelectedValue);
            // The asset user goes into the hashtable directly, not into the Assets field object.
            param["AssetUser_Fid"] = C.Int(ddlOUser.SelectedValue);
            Asst.NewAsset = "0";
            param["CompIds"] = hdnSelectedIds.Value;
            param["Fields"] = Asst;
            param["Cdate"] = txtDate.Text;
            param["Modify"] = 1;
            param["Challan"] = txtChallanNo.Text;
            param["Remarks"] = txtRemarks.Text;
            param["Transport"] = txtTransport.Text;
            DataTable dt = new DataTable();
            // The same hashtable is reused: it still carries "DatePresent" as Type when it is
            // passed to InsertData below.
            param["Type"] = "DatePresent";
            dt = famsData.SelectData(param);
            // Any returned row stops the save before InsertData is reached.
            if (dt.Rows.Count > 0)
            {
                hdnclose.Value = "0";
                DisplayMessage.ShowMessage(0, "Modify Date should be greater then the data present ..", "Modify Date should be greater then the data present ...");
                return;
            }
            famsData.InsertData(param);

        }
    }

    public void DefaultLoadDdl()
    {
      
        
        DataTable dt = new DataTable();
        FamsData famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        dt = famsData.SelectData("Location");
        // An empty table skips binding, leaving that list with only "No Change".
        if (dt.Rows.Count > 0)
        {
            ddlLocation.DataSource = dt;
            ddlLocation.DataTextField = C.Str(dt.Columns["locationname"]);
            ddlLocation.DataValueField = C.Str(dt.Columns["location_pid"]);
            ddlLocation.DataBind();

        }
        // "No Change" is inserted after DataBind, so binding does not replace it and it always
        // sits at index 0. That is why SelectedIndex > 0 means a real change was picked.
        ListItem loc = new ListItem("No Change", "0");
        ddlLocation.Items.Insert(0, loc);
        dt = famsData.SelectData("CostCenter");
        if (dt.Rows.Count > 0)
        {
            ddlCostCenter.DataSource = dt;
            ddlCostCenter.DataTextField = C.Str(dt.Columns["costcentername"]);
            ddlCostCenter.DataValueField = C.Str(dt.Columns["costcenter_pid"]);
            ddlCostCenter.DataBind();
        }
        loc = new ListItem("No Change", "0");
        ddlCostCenter.Items.Insert(0, loc);
        dt = famsData.SelectData("AssetCategory");
        if (dt.Rows.Count > 0)
        {
            ddlAssetCat.DataSource = dt;
            ddlAssetCat.DataTextField = C.Str(dt.Columns["assetcategoryname"]);
            ddlAssetCat.DataValueField = C.Str(dt.Columns["assetcategory_pid"]);
            ddlAssetCat.DataBind();
        }
        loc = new ListItem("No Change", "0");
        ddlAssetCat.Items.Insert(0, loc);
        dt = famsData.SelectData("BlockName");
        if (dt.Rows.Count > 0)
        {
            ddlBlockName.DataSource = dt;
            ddlBlockName.DataTextField = C.Str(dt.Columns["blockname"]);
            ddlBlockName.DataValueField = C.Str(dt.Columns["block_pid"]);
            ddlBlockName.DataBind();
        }
        loc = new ListItem("No Change", "0");
        ddlBlockName.Items.Insert(0, loc);
        dt = famsData.SelectData("Custodian");
        if (dt.Rows.Count > 0)
        {
            ddlCustodian.DataSource = dt;
            ddlCustodian.DataTextField = C.Str(dt.Columns["custodianname"]);
            ddlCustodian.DataValueField = C.Str(dt.Columns["custodian_pid"]);
            ddlCustodian.DataBind();
        }
        loc = new ListItem("No Change", "0");
        ddlCustodian.Items.Insert(0, loc);
        dt = famsData.SelectData("Department");
        if (dt.Rows.Count > 0)
        {
            ddlDepartment.DataSource = dt;
            ddlDepartment.DataTextField = C.Str(dt.Columns["departmentname"]);
            ddlDepartment.DataValueField = C.Str(dt.Columns["department_pid"]);
            ddlDepartment.DataBind();
        }
        loc = new ListItem("No Change", "0");
        ddlDepartment.Items.Insert(0, loc);
        dt = famsData.SelectData("AssetUser");
        if (dt.Rows.Count > 0)
        {
            ddlOUser.DataSource = dt;
            ddlOUser.DataTextField = dt.Columns["assetusername"].ToString();
            ddlOUser.DataValueField = dt.Columns["assetuser_pid"].ToString();
            ddlOUser.DataBind();
        }
        loc = new ListItem("No Change", "0");
        ddlOUser.Items.Insert(0, loc);
    }
}
