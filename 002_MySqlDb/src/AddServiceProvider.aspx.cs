/*
 * Adds, edits or shows one service provider with its address, contact and tax fields, and writes a
 * change-tracking entry after each successful save. Page_Load sets captions and permissions. For
 * edit or view, it keeps pid in view state under id and fills the form through LoadData. LoadData
 * also keeps the loaded name in view state so that an update can record the name it replaced.
 * btnSubmit_Click copies every box into the field object, picks insert or update from the button
 * caption, and reports the outcome through hdnIsClose or hdnasset.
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

using FAMS;

public partial class AddServiceProvider : ViewStateToFS.BasePageViewState
{
    private string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        
        Boolean SetVisible = false;

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        

        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm'," +
                                                "'ctl00_ContentPlaceHolder1_txtName:Service Provider Name::1');");
        

        // Evaluated on every request, so the mode field is set again before the click handler runs
        // on postback.
        if (Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }
        

        // Permissions and captions are set only on the first request; the caption persists through
        // view state and later selects insert or update.
        if (!IsPostBack)
        
        {
            if (Request.QueryString["type"] == "A")
            {
                SetVisible = SetPermissions("A");
                btnSubmit.Visible = SetVisible;

                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                SetVisible = SetPermissions("E");
                btnSubmit.Visible = SetVisible;
                
                string id = Request.QueryString["pid"];
                ViewState["id"] = id;

                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                LoadData(id);
            }
            else if (Request.QueryString["type"] == "V")
            {
                SetVisible = SetPermissions("A/E");
                btnSubmit.Visible = SetVisible;

                string id = Request.QueryString["pid"];
                ViewState["id"] = id;
                btnSubmit.Text = "Update";
                // View uses the Update caption but disables the button, while still filling the
                // form below.
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
                LoadData(id);
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        FamsData mstserviceprovider = (FamsData)GetInstance.GetClass("MstServiceProvider");
        FieldNames.ServiceProvider field = new FieldNames.ServiceProvider();
        field.ServiceProviderName = txtName.Text;
        field.City = txtCity.Text;
        field.Pincode = txtPincode.Text;
        field.State = txtState.Text;
        field.Country = txtCountry.Text;
        field.Fax = txtFax.Text;
        field.Address = txtAddress.Text;
        field.ContactNo1 = txtContactNo1.Text;
        field.ContactNo2 = txtContactNo2.Text;
        field.MobileNo = txtMobileNo.Text;
        field.Email = txtEmail.Text;
        field.WebSite = txtWebsite.Text;
        field.ServiceTaxNo = txtServiceTaxNo.Text;
        field.VAT = txtVAT.Text;
        field.PAN = txtPAN.Text;
        int retrows = 0;

        Hashtable htrack = new Hashtable();
        htrack["parenttype"] = "Master";
        htrack["typem"] = "Service Provider";
        htrack["typecode"] = "";
        // Tracking data is built before the save; typename wraps the name in quotes with
        // apostrophes doubled, and typedescription is a readable summary such as " Address: X,City
        // :Y, Pincode: Z" and so on.
        htrack["typename"] = "'" + txtName.Text.Replace("'", "''") + "'";
        htrack["typedescription"] = " Address: " + txtAddress.Text + ",City :" + txtCity.Text + ", Pincode: " + txtPincode.Text +
                                     ",State: " + txtState.Text + ", Country:" + txtCountry.Text + ", Fax :" + txtFax.Text + 
                                     ", Contact No1: " + txtContactNo1.Text + ", Contact No2:" + txtContactNo2.Text + 
                                     ",Mobile No:" + txtMobileNo.Text + ", Email :" + txtEmail.Text + ", Website :" + txtWebsite.Text;


        if (btnSubmit.Text.Equals("Submit"))
        {
            retrows = mstserviceprovider.InsertData(field);
            // The insert's return value is recorded as entityid, and the same value is the one
            // tested for success below.
            htrack["entityid"] = retrows;
            htrack["tracktype"] = "insert";
            htrack["modnum"] = "01";
        }
        else if (btnSubmit.Text.Equals("Update"))
        {
            field.ServiceProvider_Pid = Conversion.C.Int(ViewState["id"]);                    
            retrows = mstserviceprovider.UpdateData(field);

            htrack["modnum"] = "02";
            htrack["oldcode"] = "";
            // oldname is the name LoadData saved on the first request, so it is the stored name
            // from before this update, not the text now in the box.
            htrack["oldname"] = ViewState["serviceprovidername"];
            htrack["entityid"] = Conversion.C.Int(field.ServiceProvider_Pid);
            htrack["tracktype"] = "update";
        }

        // Only a positive result writes the tracking entry; otherwise the button stays usable for
        // another attempt.
        if (retrows > 0)
        {
            FamsData tc = (FamsData)GetInstance.GetClass("TrackChanges");
            tc.InsertData(htrack);

            btnSubmit.Enabled = false;

            // Asset mode signals through hdnasset with 5; other saves set hdnIsClose to 1.
            if (mode.Equals("Assetmode"))
                hdnasset.Value = "5";
            else
                hdnIsClose.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2"; //error 
        }


    }

    public void LoadData(string id)
    {
        // The entry panel is made visible before the lookup, so it shows even when loading fails
        // and the catch reports the error.
        pnlDataEntry.Visible = true;
        try
        {
            FamsData mstserviceprovider = (FamsData)GetInstance.GetClass("MstServiceProvider");
            FieldNames.ServiceProvider field = new FieldNames.ServiceProvider();
            field.ServiceProvider_Pid = Conversion.C.Int(id);
            DataTable retDt = mstserviceprovider.SelectData(field);
            // Rows[0] throws when no provider matches id; the catch turns that into a displayed
            // message.
            txtName.Text = Conversion.C.Str(retDt.Rows[0]["serviceprovidername"]);
            txtAddress.Text = Conversion.C.Str(retDt.Rows[0]["address"]);
            txtContactNo1.Text = Conversion.C.Str(retDt.Rows[0]["contactno1"]);
            txtContactNo2.Text = Conversion.C.Str(retDt.Rows[0]["contactno2"]);
            txtMobileNo.Text = Conversion.C.Str(retDt.Rows[0]["mobileno"]);
            txtEmail.Text = Conversion.C.Str(retDt.Rows[0]["email"]);
            txtWebsite.Text = Conversion.C.Str(retDt.Rows[0]["website"]);
            txtCity.Text = Conversion.C.Str(retDt.Rows[0]["city"]);
            txtPincode.Text = Conversion.C.Str(retDt.Rows[0]["pincode"]);
            txtState.Text = Conversion.C.Str(retDt.Rows[0]["state"]);
            txtCountry.Text = Conversion.C.Str(retDt.Rows[0]["country"]);
            txtFax.Text = Conversion.C.Str(retDt.Rows[0]["fax"]);
            
            // Saved for the update path, which records it as oldname.
            ViewState["serviceprovidername"] = Conversion.C.Str(retDt.Rows[0]["serviceprovidername"]);

            txtServiceTaxNo.Text = Conversion.C.Str(retDt.Rows[0]["servicetaxno"]);
            txtVAT.Text = Conversion.C.Str(retDt.Rows[0]["vat"]);
            txtPAN.Text = Conversion.C.Str(retDt.Rows[0]["pan"]);
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);

        }

    }
}
