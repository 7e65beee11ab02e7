using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic;
using Conversion;

using FieldNames;


public partial class AddInsuranceAuthority : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Set on every request from the query string, so it is empty unless type is A and mode is
    /// Assetmode.
    /// </summary>
    string mode="";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool cansubmit = false;           
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // The client-side check names txtName, so the insurance authority name must be filled in
        // before the form posts back.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Insurance Authority Name::1');");
        // Runs on postbacks too, so mode is restored before btnSubmit_Click reads it.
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
                cansubmit = SetPermissions("A");


                btnSubmit.Visible = cansubmit;
                pnlButton.Visible = true;

                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";

            }
            else if (Request.QueryString["type"] == "E")
            {
                cansubmit = SetPermissions("E");

                btnSubmit.Visible = cansubmit;
                string id = Request.QueryString["pid"];
                // The pid is kept in ViewState because the update handler runs on a postback and
                // reads it from there.
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                pnlButton.Visible = true;

                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode asks for the combined A/E permission but then disables the button, so
                // nothing can be submitted from this view.
                cansubmit = SetPermissions("A/E");
                btnSubmit.Visible = cansubmit;
                string id = Request.QueryString["pid"];
                ViewState["pid"] = id;
                LoadData(id);

                btnSubmit.Enabled = false;

                btnCancel.Text = "Close";
            }
        }

    }
    /// <summary>
    /// The action is chosen from the button caption, so the captions "Submit" and "Update" set in
    /// Page_Load must stay exactly as they are. Any other caption leaves i at 0 and reports a
    /// failure.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstInsuranceAuthority");
        FieldNames.InsuranceAuthority blInsuranceAuthority = new FieldNames.InsuranceAuthority();
        blInsuranceAuthority.InsuranceAuthorityName = txtName.Text;
        blInsuranceAuthority.Address = txtAddress.Text;
        blInsuranceAuthority.City = txtCity.Text;
        blInsuranceAuthority.Pincode = txtPincode.Text;
        blInsuranceAuthority.State = txtState.Text;
        blInsuranceAuthority.Country = txtCountry.Text;
        blInsuranceAuthority.Fax = txtFax.Text;
        blInsuranceAuthority.ContactNo1 = txtContactNo1.Text;
        blInsuranceAuthority.ContactNo2 = txtContactNo2.Text;
        blInsuranceAuthority.MobileNo = txtMobileNo.Text;
        blInsuranceAuthority.Email = txtEmail.Text;
        blInsuranceAuthority.WebSite = txtWebsite.Text;
        int i = 0;

        Hashtable hshTrackChanges = new Hashtable();
        hshTrackChanges["parenttype"] = "Master";
        hshTrackChanges["typem"] = "Insurance Authority";
        // The name is stored wrapped in single quotes, so a name of ABC is logged as 'ABC'.
        hshTrackChanges["typename"] = "'" + txtName.Text.Replace("'", "''") + "'";
        if (btnSubmit.Text == "Submit")
        {
            i = obj.InsertData(blInsuranceAuthority);
            hshTrackChanges["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            blInsuranceAuthority.InsuranceAuthority_Pid = C.Int(ViewState["pid"]);
            i = obj.UpdateData(blInsuranceAuthority);
            hshTrackChanges["modnum"] = "02";
        }
        // A change is logged only when the insert or update reports more than zero affected rows.
        if (i > 0)
        {
            FamsData objTrack = (FamsData)GetInstance.GetClass("TrackChanges");
            objTrack.InsertData(hshTrackChanges);
            btnSubmit.Enabled = false;
            // In asset mode, success goes to hdnasset with the value 5 instead of hdnSuccess, so
            // the page script must look at the right hidden field.
            if (mode == "Assetmode")
                hdnasset.Value = "5";
            else
                hdnSuccess.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            // A value of 2 tells the page script that the save failed, and the button stays
            // enabled so the user can retry.
            hdnSuccess.Value = "2";
        }

    }
    
    public void LoadData(string id)
    {
        pnlDataEntry.Visible = true;
        try
        {
            FamsData obj = (FamsData)GetInstance.GetClass("MstInsuranceAuthority");
            FieldNames.InsuranceAuthority blInsuranceAuthority = new FieldNames.InsuranceAuthority();
            blInsuranceAuthority.InsuranceAuthority_Pid = C.Int(id);
            // A missing or unknown pid leaves no row at index 0. The exception this raises is
            // caught below and its message is shown to the user, with the fields left blank.
            DataTable dt = obj.SelectData(blInsuranceAuthority);
            txtName.Text = C.Str(dt.Rows[0]["insuranceauthorityname"]);
            txtAddress.Text = C.Str(dt.Rows[0]["address"]);
            txtContactNo1.Text = C.Str(dt.Rows[0]["contactno1"]);
            txtContactNo2.Text = C.Str(dt.Rows[0]["contactno2"]);
            txtMobileNo.Text = C.Str(dt.Rows[0]["mobileno"]);
            txtEmail.Text = C.Str(dt.Rows[0]["email"]);
            txtWebsite.Text = C.Str(dt.Rows[0]["website"]);
            txtCity.Text = C.Str(dt.Rows[0]["city"]);
            txtPincode.Text = C.Str(dt.Rows[0]["pincode"]);
            txtState.Text = C.Str(dt.Rows[0]["state"]);
            txtCountry.Text = C.Str(dt.Rows[0]["country"]);

            txtFax.Text = C.Str(dt.Rows[0]["fax"]);

        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
}
