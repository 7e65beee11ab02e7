/*
 * Adds, edits or shows one manufacturer record in a popup form. Page_Load reads the query string
 * type (A add, E edit, V view). On first load it sets the submit button's visibility from
 * SetPermissions, fills the form through LoadData for E and V, and labels the submit button Submit
 * or Update. btnSubmit_Click picks insert or update from that button text, which view state
 * carries across the postback. On success it writes a change-tracking row and sets a hidden field
 * for the browser. For updates, the record id travels in ViewState["upid"] from first load to the
 * click.
 */
using System;
using static DisplayMessage;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Conversion;
using FieldNames;

public class AddManufacturer : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// The field is not persisted, so Page_Load sets it on every request. btnSubmit_Click runs
    /// after Page_Load on the postback and reads it to decide which hidden field reports success.
    /// </summary>
    string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool permissions = false;              
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // The click posts back only if the client checkForm call returns true.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Manufacturer Name::1');");
        // This check sits outside the IsPostBack block so that mode is set again on the submit
        // postback, not only on first load.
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
                // The SetPermissions result decides whether the submit button is shown at all;
                // Cancel is left visible.
                permissions = SetPermissions("A");

                btnSubmit.Visible = permissions;
                        
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";

            }
            else if (Request.QueryString["type"] == "E")
            {
                permissions = SetPermissions("E");
                btnSubmit.Visible = permissions;
                // The pid is kept in view state so btnSubmit_Click can still read it after the
                // postback and set Manufacturer_Pid for the update.
                this.ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                        
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode loads the same data as edit mode, but it disables the Update button
                // further down, so nothing can be saved from this mode.
                permissions = SetPermissions("A/E");
                btnSubmit.Visible = permissions;                
                this.ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);                
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }
    /// <summary>
    /// The button text set in Page_Load selects the action: Submit inserts, Update updates using
    /// the pid from ViewState["upid"]. Any other text leaves ret at 0, which sends control to the
    /// failure branch.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstManufacturer");
        FieldNames.Manufacturer objVal = new FieldNames.Manufacturer();

        objVal.ManufacturerName = txtName.Text;
        objVal.ManufacturerCode = txtCode.Text;
        objVal.Address = txtAddress.Text;
        objVal.City = txtCity.Text;
        objVal.Pincode = txtPincode.Text;
        objVal.State = txtState.Text;
        objVal.Country = txtCountry.Text;
        objVal.Fax = txtFax.Text;
        objVal.ContactNo1 = txtContactNo1.Text;
        objVal.ContactNo2 = txtContactNo2.Text;
        objVal.MobileNo = txtMobileNo.Text;
        objVal.Email = txtEmail.Text;
        objVal.WebSite = txtWebsite.Text;


        int ret = 0;

        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Master";
        htTrack["typem"] = "Manufacturer";
        // Single quotes in the name are doubled and the name is wrapped in quotes, e.g. Ace's
        // becomes 'Ace''s'.
        htTrack["typename"] = "'"+txtName.Text.Replace("'", "''")+"'";
        if (btnSubmit.Text == "Submit")
        {

            ret = obj.InsertData(objVal);
            htTrack["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            objVal.Manufacturer_Pid = Conversion.C.Int(this.ViewState["upid"]);

            ret = obj.UpdateData(objVal);
            htTrack["modnum"] = "02";

        }

        // Only a positive return counts as success. The tracking row is written only then, with
        // modnum 01 for an insert and 02 for an update.
        if (ret > 0)
        {
            FamsData objt = (FamsData)GetInstance.GetClass("TrackChanges");
            objt.InsertData(htTrack);
            // A disabled button cannot be clicked, so the same form cannot be submitted twice
            // after a successful save.
            btnSubmit.Enabled = false;
            // In asset mode, success is reported through hdnasset with 5; otherwise hdnSuccess
            // gets 1. On failure hdnSuccess gets 2 and the button is re-enabled so the user can
            // retry.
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
    /// Fills every text box from the first row returned for the given id. If the table has no rows,
    /// Rows[0] throws, and the catch shows the exception message instead of filling the form.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData obj = (FamsData)GetInstance.GetClass("MstManufacturer");
            FieldNames.Manufacturer objVal = new FieldNames.Manufacturer();
            objVal.Manufacturer_Pid = Conversion.C.Int(id);

            DataTable dt = new DataTable();
            dt = obj.SelectData(objVal);
            txtName.Text = Conversion.C.Str(dt.Rows[0]["manufacturername"]);
            txtCode.Text = Conversion.C.Str(dt.Rows[0]["manufacturercode"]);
            txtAddress.Text = Conversion.C.Str(dt.Rows[0]["address"]);
            txtContactNo1.Text = Conversion.C.Str(dt.Rows[0]["contactno1"]);
            txtContactNo2.Text = Conversion.C.Str(dt.Rows[0]["contactno2"]);
            txtMobileNo.Text = Conversion.C.Str(dt.Rows[0]["mobileno"]);
            txtEmail.Text = Conversion.C.Str(dt.Rows[0]["email"]);
            txtWebsite.Text = Conversion.C.Str(dt.Rows[0]["website"]);
            txtCity.Text = Conversion.C.Str(dt.Rows[0]["city"]);
            txtPincode.Text = Conversion.C.Str(dt.Rows[0]["pincode"]);
            txtState.Text = Conversion.C.Str(dt.Rows[0]["state"]);
            txtCountry.Text = Conversion.C.Str(dt.Rows[0]["country"]);
            txtFax.Text = Conversion.C.Str(dt.Rows[0]["fax"]);
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(MessageType.Error, "", ex.Message);
        }
    }


    /// <summary>
    /// The page parser fills these protected fields, matching them by ID to the controls declared
    /// in the markup.
    /// </summary>
    protected Label Label1;
    protected TextBox txtName;
    protected Label lblCode;
    protected TextBox txtCode;
    protected Label Label3;
    protected TextBox txtContactNo2;
    protected Label Label12;
    protected TextBox txtAddress;
    protected Label Label7;
    protected TextBox txtCity;
    protected Label Label8;
    protected TextBox txtPincode;
    protected Label Label9;
    protected TextBox txtState;
    protected Label Label10;
    protected TextBox txtCountry;
    protected Label Label2;
    protected TextBox txtContactNo1;
    protected Label Label11;
    protected TextBox txtFax;
    protected Label Label4;
    protected TextBox txtMobileNo;
    protected Label Label5;
    protected TextBox txtEmail;
    protected Label Label6;
    protected TextBox txtWebsite;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Panel pnlButton;
    protected HtmlInputHidden hdnSuccess;
    protected HtmlInputHidden hdnasset;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected Panel pnlDataEntry;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    /// <summary>
    /// Hides the base Profile with a version typed as DefaultProfile, read from the current
    /// HttpContext.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
