/*
 * Shows one inward type read-only. In view mode ("type" = "V"), LoadData fills the id and name
 * boxes from the pid query-string value, and the submit button is disabled. btnSubmit_Click would
 * insert or update according to the button caption, using the id box text as the key. It sets
 * hdnIsClose to "1" when rows were affected.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



public partial class ViewInwardTypes : ViewStateToFS.BasePageViewState
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtInwardTypePid;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtInwardTypeName;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected RightsControl.RightsManager RightsManager1;
    protected System.Web.UI.WebControls.Panel pnlDataEntry;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Cancel runs the page's gotoroot script.
        btnCancel.Attributes.Add("onclick", "return gotoroot();");

        if (!IsPostBack)
        {
            // Only view mode is handled; any other type leaves the boxes empty and submit enabled.
            if (Request.QueryString["type"] == "V")
            {
                string id = Request.QueryString["pid"];
                this.ViewState["id"] = id;
                LoadData(id);
                btnSubmit.Enabled = false;
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        FamsData ed = (FamsData)GetInstance.GetClass("MstInwardTypes");
        FieldNames.InwardTypes Inward = new FieldNames.InwardTypes();

        // The key is taken from the editable id box, not from the view-state id, for both insert
        // and update.
        Inward.InwardType_Pid = txtInwardTypePid.Text;
        Inward.InwardTypeName = txtInwardTypeName.Text;

        int temp = 0;
        if (btnSubmit.Text == "Submit")
        {

            temp = ed.InsertData(Inward);
        }
        else if (btnSubmit.Text == "Update")
        {
            temp = ed.UpdateData(Inward);
        }

        if (temp > 0)
        {

            hdnIsClose.Value = "1";
        }
    }
  
   
   #region " Load record for update/view "
    public void LoadData(string id)
    {
        try
        {
            FamsData ed = (FamsData)GetInstance.GetClass("MstInwardTypes");
            FieldNames.InwardTypes Inward = new FieldNames.InwardTypes();
            
            // The id is passed as text and the name left empty for the lookup; an empty result
            // makes Rows[0] throw, which the catch reports.
            Inward.InwardType_Pid = Conversion.C.Str(id);
            Inward.InwardTypeName = "";
            DataTable dt = ed.SelectData(Inward);

            txtInwardTypePid.Text = Conversion.C.Str(dt.Rows[0]["inwardtype_pid"]);
            txtInwardTypeName.Text = Conversion.C.Str(dt.Rows[0]["inwardtypename"]);
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
     #endregion
}
