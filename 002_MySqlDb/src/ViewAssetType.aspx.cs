/*
 * Add, edit or view form for an asset type, with id and name fields. Page_Load picks the mode from
 * the "type" query value and sets the button text. btnSubmit_Click later tests that text to choose
 * InsertData or UpdateData on the "MstAssetTypes" data class. A positive result sets hdnIsClose to
 * "1" for the client.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using ViewStateToFS;

public partial class ViewAssetType : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
            }
            else if (Request.QueryString["type"] == "E")
            {
                String getId = Request.QueryString["pid"];
                ViewState["id"] = getId;

                btnSubmit.Text = "Update";
                LoadData(getId);
            }
            else if (Request.QueryString["type"] == "V")
            {
                String getId = Request.QueryString["pid"];
                ViewState["id"] = getId;
                LoadData(getId);
                // View mode loads the record the same way as edit but disables submit.
                btnSubmit.Enabled = false;

            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fdata = (FamsData)GetInstance.GetClass("MstAssetTypes");

        FieldNames.AssetTypes Ty = new FieldNames.AssetTypes();
        // The key for insert and update is taken from the id text box.
        Ty.AssetType_Pid = txtAssetTypePid.Text;
        Ty.Assettypename = txtAssetTypeName.Text;

        int result = 0;
        if (btnSubmit.Text == "Submit")
        {
            result = fdata.InsertData(Ty);
        }
        else if (btnSubmit.Text == "Update")
        {
            result = fdata.UpdateData(Ty);
        }
        // A zero or negative result leaves hdnIsClose unchanged.
        if (result > Conversion.C.Int(0))
        {
            hdnIsClose.Value = "1";
        }
    }
    /// <summary>
    /// Shows the entry panel and fills both fields from the row whose assettype_pid equals id as a
    /// string. If no row matches, [0] throws and the catch shows the message through
    /// DisplayMessage.
    /// </summary>
    public void LoadData(String id)
    {
        try
        {
            pnlDataEntry.Visible = true;
            FamsData fdata = (FamsData)GetInstance.GetClass("MstAssetTypes");
            FieldNames.AssetTypes Ty = new FieldNames.AssetTypes();
            Ty.AssetType_Pid = id.ToString();
            DataTable table = fdata.SelectData(Ty);
            // MstAssetTypes.SelectData gives every type: the one asked for is picked here.
            DataRow row = table.Select("assettype_pid = '" + Ty.AssetType_Pid + "'")[0];
            txtAssetTypePid.Text = row["assettype_pid"].ToString();
            txtAssetTypeName.Text = row["assettypename"].ToString();
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }

    }
}
