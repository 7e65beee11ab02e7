/*
 * Adds, edits or views one asset group, with the query-string "type" (A, E or V) choosing the
 * mode. On first load, edit and view read the record id from "pid", keep it in ViewState and fill
 * the name and code boxes through LoadData. On submit, the button's text picks insert ("Submit")
 * or update ("Update"). A positive result from the data layer writes a TrackChanges entry and sets
 * a hidden field for the client page. The mode field is rebuilt from the query string on every
 * request, because btnSubmit_Click runs on a postback and needs it.
 */
using FieldNames;
using RightsControl;
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Conversion;





public partial class AddGroup : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Stays "" unless the request has type=A and mode=Assetmode; page fields are not kept between
    /// requests, so Page_Load sets this each time.
    /// </summary>
    string mode = "";


    protected void Page_Load(object sender, EventArgs e)
    {
        bool permission = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Group Name::1');");
        // This sits outside the IsPostBack check so that mode is also set on the postback that
        // raises btnSubmit_Click.
        if (Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                permission = SetPermissions("A");
                btnSubmit.Visible = permission;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                permission = SetPermissions("E");
                btnSubmit.Visible = permission;

                string pid = Request.QueryString["pid"];
                // Kept in ViewState so btnSubmit_Click can read the id on postback; in add mode it
                // is never stored, so the Id read there comes from a null entry.
                this.ViewState["pid"] = pid;
                LoadData(pid);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode checks the "A/E" permission, but Submit is disabled just below in any
                // case.
                permission = SetPermissions("A/E");
                btnSubmit.Visible = permission;
                string pid = Request.QueryString["pid"];
                this.ViewState["pid"] = pid;
                LoadData(pid);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }

  
   
    /// <summary>
    /// Validations are done and Asset Group values are added into the same
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData dataOperation = (FamsData)GetInstance.GetClass("MstAssetGroup");

        Hashtable htin = new Hashtable();
        htin["GroupName"] = txtName.Text;
        htin["GroupCode"] = txtCode.Text;
        htin["Id"] = Conversion.C.Int(this.ViewState["pid"]);

        int max = 0;
        htin["parenttype"] = "Master";
        htin["typem"] = "AssetGroup";
        // Quoted and escaped as a literal, so a name Plant becomes 'Plant' in the TrackChanges
        // entry.
        htin["typename"] = "'" + C.StrDBSafe(txtName.Text) + "'";
        // The button text set on first load doubles as the operation switch; any other text leaves
        // max at 0 and takes the failure branch.
        if (btnSubmit.Text == "Submit")
        {
            // modnum is set after the insert, so only the TrackChanges entry uses it: "05" in
            // Assetmode, "01" otherwise.
            max = dataOperation.InsertData(htin);
            if (mode == "Assetmode")
            {
                htin["modnum"] = "05";
            }
            else
            {
                htin["modnum"] = "01";
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            htin["modnum"] = "02";
            max = dataOperation.UpdateData(htin);
        }
        // Only a positive count counts as success; zero re-enables Submit and sets hdnIsClose to
        // "2".
        if (max > 0)
        {
            FamsData dataOperation1 = (FamsData)GetInstance.GetClass("TrackChanges");
            dataOperation1.InsertData(htin);
            btnSubmit.Enabled = false;

            if (mode == "Assetmode")
            {
                hdnasset.Value = "5";
            }
            else
            {
                hdnIsClose.Value = "1";
            }
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }

    /// <summary>
    /// Loads a selected record by using the ID to the user interface
    /// </summary>
    /// <param name="id"></param>
    public void LoadData(string id)
    {
        try
        {
            FamsData dataOperation = (FamsData)GetInstance.GetClass("MstAssetGroup");
            Hashtable htin = new Hashtable();
            htin["Id"] = Conversion.C.Int(id); ;

            DataTable dtMstAssetGroup = dataOperation.SelectData(htin);
            // Only the first row is read; an empty table throws here, and the catch shows the
            // message.
            txtName.Text = Conversion.C.Str(dtMstAssetGroup.Rows[0]["groupname"]);
            txtCode.Text = Conversion.C.Str(dtMstAssetGroup.Rows[0]["groupcode"]);

        }
        catch (Exception exp)
        {
            DisplayMessage.ShowMessage(0, "", exp.Message);
        }
    }
}
