/*
 * Adds, edits or views one Active Directory connection record on a form page. On the first request
 * the "type" query string picks the mode: A starts an empty form, while E and V load the record
 * named by "pid" through LoadData and keep that id in view state. V also disables the submit
 * button. The submit handler reads the form into a Hashtable and sends it to the
 * "MstActiveDirectory" data class as an insert or an update. It chooses between them by the button
 * caption that Page_Load set, so caption text and mode must stay in step.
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
using DAL;
using Telerik.Web.UI;
using ASP;

public partial class MasterActiveDirectory_Add : ViewStateToFS.BasePageViewState
{
    string mode = "";
    string id = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool flag = false;
        // Client handlers are attached on every request, postbacks included; returning the
        // script's result lets a false value stop the postback.
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','txtDomainController:Domain Name::1','txtSchema:Server Name::1');");
       
        if (!IsPostBack)
        {

            mode = Request.QueryString["mode"];
            if (Request.QueryString["type"] == "A")
            {
                // The submit button is shown only when SetPermissions returns true for this mode.
                flag = SetPermissions("A");
                btnSubmit.Visible = flag;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                flag = SetPermissions("E");
                btnSubmit.Visible = flag;
                id = Request.QueryString["pid"];
                // The id field is reset on each request, so the id is kept in view state for
                // btnSubmit_Click to read back on the postback.
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                flag = SetPermissions("A/E");
                btnSubmit.Visible = flag;
                // This local id hides the field of the same name, so the field stays empty in view
                // mode.
                string id = Request.QueryString["pid"];
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }  
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable htparam = new Hashtable();
        FamsData fd = (FamsData)GetInstance.GetClass("MstActiveDirectory");
        htparam["DomainController"] = txtDomainController.Text;
        htparam["Schema"] = txtSchema.Text;
        htparam["IPAddress"] = ((RadInputControl)txtIPAddress).Text;
        htparam["ApplicableGroup"] = ((RadInputControl)txtApplicableGroup).Text;
        htparam["IsNested"] = chkNested.Checked;
        htparam["Portno"] = ((RadInputControl)txtPortno).Text;
        // This is null in add mode, because only the E and V branches store pid.
        htparam["ID"] = ViewState["pid"];
        htparam["LdapType"] = rcbType.Text;
        htparam["AuthType"] = rcbAuthtype.Text;

        // Button text survives the postback in view state, so it still holds the caption Page_Load
        // chose: "Submit" means insert and "Update" means update.
        if (btnSubmit.Text == "Submit")
        {
            htparam["Type"] = "InsertActiveDirectory";
            fd.InsertData(htparam);
            hdnIsClose.Value = "1";
        }
        else if (btnSubmit.Text == "Update")
        {
            htparam["Type"] = "UpdateActiveDirectory";
            fd.UpdateData(htparam);
            hdnIsClose.Value = "1";
        }
    }
    public void LoadData(string id)
    {
        try
        {
            Hashtable htparam = new Hashtable();
            FamsData fd = (FamsData)GetInstance.GetClass("MstActiveDirectory");
            htparam["Type"] = "ActiveDirectoryItem";
            htparam["ID"] = id;
            DataTable dt = fd.SelectData(htparam);
            if (dt != null && dt.Rows.Count > 0)
            {
                txtDomainController.Text = Conversion.C.Str(dt.Rows[0]["domaincontrollername"]);
                txtSchema.Text = Conversion.C.Str(dt.Rows[0]["adschema"]);
                ((RadInputControl)txtIPAddress).Text = Conversion.C.Str(dt.Rows[0]["ipaddress"]);
                ((RadInputControl)txtApplicableGroup).Text = Conversion.C.Str(dt.Rows[0]["aplicablegroup"]);
                ((RadInputControl)txtPortno).Text = Conversion.C.Str(dt.Rows[0]["portno"]);
                chkNested.Checked = Conversion.C.Bool(dt.Rows[0]["considernestedgroup"]);
                rcbType.SelectedValue = Conversion.C.Str(dt.Rows[0]["ldaptype"]);
                rcbAuthtype.SelectedValue = Conversion.C.Str(dt.Rows[0]["authenticationtype"]);
                // A non-empty applicable group ticks chkUserGroup; an empty one leaves the box as
                // it was.
                if (Conversion.C.Str(dt.Rows[0]["aplicablegroup"]) != "")
                {
                    chkUserGroup.Checked = true;
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in the lookup or the field mapping is shown as a message instead of
            // ending the request.
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
}
