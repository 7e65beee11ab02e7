/*
 * Adds, edits or shows one voucher vendor record through a form of text boxes. On the first
 * request, Page_Load reads the query-string type (A add, E edit, V view), sets the button
 * captions, and shows the submit button according to SetPermissions. For E and V it also fills the
 * form through LoadData. btnSubmit_Click later copies every box into an AssetVoucherVendor object
 * and inserts or updates it, choosing by the submit button's caption. When the save reports
 * success, it writes a TrackChanges entry and reports the outcome through hidden fields.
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
using FieldNames;

public partial class AddVoucherVendor : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Empty unless the request has type A and mode Assetmode; btnSubmit_Click reads it to choose
    /// which hidden field reports success.
    /// </summary>
    string mode = "";
   
    protected void Page_Load(object sender, EventArgs e)
    {
        bool bool1 = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // The text box is named by its rendered client id, so renaming the control or its content
        // placeholder breaks this check.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtVoucherVendorName:Vendor Name::1');");

        // Checked on every request, postbacks included, because a page field is not kept between
        // requests and the Submit postback needs mode set again.
        if(Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }

        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                // The submit button stays visible only when SetPermissions grants the right for
                // this type.
                bool1 = SetPermissions("A");
                btnSubmit.Visible = bool1;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                bool1 = SetPermissions("E");
                btnSubmit.Visible = bool1;
                string id = Request.QueryString["pid"];
                // The record id is kept in view state so the Update postback can read it back in
                // btnSubmit_Click.
                ViewState["id"] = id;
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                LoadData(id);
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode asks for "A/E" permission and loads the record as edit does, but the
                // button is disabled so nothing can be saved.
                bool1 = SetPermissions("A/E");
                btnSubmit.Visible = bool1;
                string id = Request.QueryString["pid"];
                ViewState["id"] = id;
                LoadData(id);
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData objFAMS = (FamsData)GetInstance.GetClass("MstAssetVoucherVendor");
        AssetVoucherVendor objField = new AssetVoucherVendor();
        objField.AssetVoucherVendorName = txtVoucherVendorName.Text;
        objField.AssetVoucherVendorCode = txtVoucherVendorCode.Text;
        objField.City = txtCity.Text;
        objField.Pincode = txtPincode.Text;
        objField.State = txtState.Text;
        objField.Country = txtCountry.Text;
        objField.Fax = txtFax.Text;
        objField.Address = txtAddress.Text;
        objField.ContactNo1 = txtContactNo1.Text;
        objField.ContactNo2 = txtContactNo2.Text;
        objField.MobileNo = txtMobileNo.Text;
        objField.Email = txtEmail.Text;
        objField.WebSite = txtWebsite.Text;
        objField.AssetVoucherVendorPanNo = txtPAN.Text;
        objField.AssetVoucherVendorServiceTaxNo = txtServiceTaxNo.Text;
        objField.AssetVoucherVendorVatTinNo = txtVatTinNo.Text;
        objField.AssetVoucherVendorExsiseNo = txtExciseNo.Text;
        objField.AssetVoucherVendorGSTNo = txtGSTNo.Text;
        int ret = 0;

        //wrtting in trackchanges
        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        ht["parenttype"] = "Master";
        ht["typem"] = "Vendor";
        // The name is quoted, with single quotes doubled and backslashes escaped, so it can be placed inside SQL text, for
        // example O'Neil becomes 'O''Neil'.
        ht["typename"] = "'" + Conversion.C.StrDBSafe(txtVoucherVendorName.Text) + "'"; //Name

        // The branch follows the caption Page_Load gave the button, which the button carries
        // across the postback; a caption of neither value leaves ret at 0 and takes the failure
        // path below.
        if (btnSubmit.Text == "Submit")
        {
            ret = objFAMS.InsertData(objField);
            // modnum records the kind of change for TrackChanges: "01" for an insert, "02" for an
            // update.
            ht["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            objField.AssetVoucherVendor_Pid = Conversion.C.Int(ViewState["id"]);
            ret = objFAMS.UpdateData(objField);
            ht["modnum"] = "02";
        }

        // A positive return counts as success; only then is the change logged and the button
        // disabled against a second submit, while failure re-enables it and sets hdnIsClose to
        // "2".
        if (ret > 0)
        {
            FamsData objfamtrack = (FamsData)GetInstance.GetClass("TrackChanges");
            objfamtrack.InsertData(ht);
            btnSubmit.Enabled = false;
            // In asset mode success is reported through hdnasset with "5" instead of through
            // hdnIsClose.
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

    public void LoadData(string id)
    {
        try
        {
            FamsData objFAMS = (FamsData)GetInstance.GetClass("MstAssetVoucherVendor");
            AssetVoucherVendor objField = new AssetVoucherVendor();
            objField.AssetVoucherVendor_Pid = Conversion.C.Int(id);
            DataTable dt = objFAMS.SelectData(objField);

            // Only row 0 is read; if SelectData returns no rows this indexing throws, and the
            // catch shows the exception message instead of filling the form.
            txtVoucherVendorName.Text = Conversion.C.Str(dt.Rows[0]["assetvouchervendorname"]);
            txtVoucherVendorCode.Text = Conversion.C.Str(dt.Rows[0]["assetvouchervendorcode"]);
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
            txtPAN.Text = Conversion.C.Str(dt.Rows[0]["panno"]);
            txtServiceTaxNo.Text = Conversion.C.Str(dt.Rows[0]["servicetaxno"]);
            txtVatTinNo.Text = Conversion.C.Str(dt.Rows[0]["vattinno"]);
            txtExciseNo.Text = Conversion.C.Str(dt.Rows[0]["exciseno"]);
            txtGSTNo.Text = Conversion.C.Str(dt.Rows[0]["gstno"]);
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
}
