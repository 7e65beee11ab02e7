/*
 * Handles a popup form that updates the selected asset records with a work-in-progress asset type.
 * Page_Load turns away requests with a missing or foreign-host referrer, wires the client scripts,
 * and fills the asset-type list on the first request only. On submit, btnSubmitAsset_Click gathers
 * form and hidden-field values into one Hashtable and passes it to the MstAssetDetails data class
 * as an AssetUpdate. A positive result sets hdnIsClose for the client side.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FieldNames;
using Conversion;
using System.Data;
using System.Collections;
using ViewStateToFS;
public partial class AddAssetWIP : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A direct request with no referrer, or one linked from a different host, goes to the
        // error page; Redirect with true ends the response, so nothing below runs.
        if (HttpContext.Current.Request.UrlReferrer == null || HttpContext.Current.Request.Url.Host != HttpContext.Current.Request.UrlReferrer.Host)
        {
            HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }
        ddlAssetType.Attributes.Add("onchange", "ShowParentList(this);");
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");

        if (!IsPostBack)
        {
            // Binding only on the first request keeps the user's chosen asset type across
            // postbacks, since rebinding would reset the selection.
            DefaultLoadDdl();
        }
    }

    public void DefaultLoadDdl()
    {
        DataTable dt = new DataTable();
        FamsData famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        dt = famsData.SelectData("AssetTypeWIP");
        // An empty result leaves the list unbound instead of binding zero items.
        if (dt.Rows.Count > 0)
        {
            ddlAssetType.DataSource = dt;
            ddlAssetType.DataTextField = C.Str(dt.Columns["assettypename"]);
            ddlAssetType.DataValueField = C.Str(dt.Columns["assettype_pid"]);
            ddlAssetType.DataBind();
        }
    }
    protected void btnSubmitAsset_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
        Assets assets = new Assets();
        Hashtable htAssets = new Hashtable();




        // The hidden dropdown values are copied only when a parent was picked on the client
        // (hdnParentName set); otherwise those keys are absent from the table.
        if (hdnParentName.Value != "")
        {
            hplParent.Text = HttpUtility.HtmlEncode(hdnParentName.Value);
            hplParent.NavigateUrl = "javascript:void(0);OpenParent(" + C.Int(hdnParent.Value) + ")";
            hplFind.Text = "Change Parent";

            htAssets["ddlBlockName"] = hdnddlBlockName.Value;
            htAssets["ddlAssetCat"] = hdnddlAssetCat.Value;
            htAssets["ddlLocation"] = hdnddlLocation.Value;
            htAssets["ddlCostCenter"] = hdnddlCostCenter.Value;
            htAssets["ddlDepartment"] = hdnddlDepartment.Value;
            htAssets["ddlCustodian"] = hdnddlCustodian.Value;
            htAssets["ddlSub"] = hdnddlSub.Value;
            htAssets["ddlAssetGroup"] = hdnddlAssetGroup.Value;
            htAssets["ddlOUser"] = hdnddlOUser.Value;
            htAssets["ddlDMeasurement"] = hdnddlDMeasurement.Value;
        }

        assets.AssetType_Pid = C.Str(ddlAssetType.SelectedValue);
        htAssets["AssetType_Pid"] = C.Str(ddlAssetType.SelectedValue);

        htAssets["Cdate"] = txtDate.Text;
        htAssets["ParentId"] = hdnParent.Value;

        htAssets["ChangeDate"] = txtChangeDate.Text;

        htAssets["Description"] = txtDescription.Text;

        htAssets["ProcessType"] = "WIP";


        htAssets["Type"] = "AssetUpdate";
        // hdnSelectedIds carries the ids of the asset details to update as one string, passed on
        // without parsing.
        htAssets["AssetDetailsPid"] = hdnSelectedIds.Value;
        int i = famsData.UpdateData(htAssets);

        if (i > 0)
        {
            hdnIsClose.Value = "1";
        }
    }
}
