/*
 * Serves a popup form that adds, edits or views one custodian record, chosen by the type query
 * value A, E or V. Page_Load sets up the buttons, and for E and V it fills the text boxes from the
 * stored record through LoadData. On submit, the button caption decides between insert and update
 * through the MstCustodian data object. A successful save writes a change-tracking entry and sets
 * hidden fields that go back to the browser.
 */
using System;
using System.Collections;
using System.Data;
using C = Conversion.C;

public partial class AddCustodian : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// This is a plain field and is not kept between requests, so Page_Load sets it again on every
    /// postback before btnSubmit_Click reads it.
    /// </summary>
    private String mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool add = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Custodian Name::1');");
    
        // This check sits outside the IsPostBack test so that the Assetmode value is still present
        // in the click handler's request.
        if(Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")        
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text ="Submit";
             btnCancel.Text = "Cancel";
        }

        if (!IsPostBack)
        {
            // The captions set here also act as state, because btnSubmit_Click reads
            // btnSubmit.Text to choose between insert and update.
            switch (Request.QueryString["type"])
            {
                case "A":
                    add = SetPermissions("A");
                    btnSubmit.Visible = add;
                    btnSubmit.Text ="Submit";
                    btnCancel.Text = "Cancel";
                    break;

                case "E":
                    add = SetPermissions("E");
                    btnSubmit.Visible = add;
                    String iniId = Request.QueryString["pid"];
                    // Kept in view state so that the update branch of btnSubmit_Click can set the
                    // primary key after the postback.
                    ViewState["pid"] = iniId;
                    LoadData(iniId);
                    btnSubmit.Text ="Update";
                    btnCancel.Text = "Close";
                    break;

                case "V":
                    // View mode asks for the combined A/E permission to decide visibility, but the
                    // button is disabled below either way, so the form stays read-only.
                    add = SetPermissions("A/E");
                    btnSubmit.Visible = add;
                    String iniId1 = Request.QueryString["pid"];
                    ViewState["pid"] = iniId1;
                    LoadData(iniId1);
                    btnSubmit.Text ="Update";
                    btnSubmit.Enabled = false;
                    btnCancel.Text = "Close";
                    break;
            }

        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        
        FamsData famsData = (FamsData)GetInstance.GetClass("MstCustodian");
        FieldNames.Custodian objCols = new FieldNames.Custodian();
         objCols.CustodianName =  txtName.Text;
         objCols.CustodianCode = txtCode.Text;
         objCols.Address = txtAddress.Text;
         objCols.City = txtCity.Text;
         objCols.Pincode = txtPincode.Text;
         objCols.State =  txtState.Text;
         objCols.Country =  txtCountry.Text;
         objCols.Fax = txtFax.Text;
         objCols.ContactNo1 = txtContactNo1.Text;
         objCols.ContactNo2 =  txtContactNo2.Text;
         objCols.MobileNo = txtMobileNo.Text;
         objCols.Email =  txtEmail.Text;
         objCols.WebSite = txtWebsite.Text;

         int temp = 0;

         Hashtable htPost = new Hashtable();
         htPost["parenttype"] = "Master";
         htPost["typem"] = "Custodian";
         // The logged name is wrapped in single quotes, with backslashes doubled and single quotes
         // doubled, so O'Neil becomes 'O''Neil'.
         htPost["typename"] = "'" + txtName.Text.Replace("\\", "\\\\").Replace("'", "''") + "'";
         // A caption matching neither value leaves temp at 0, so the code goes to the failure
         // branch.
         if (btnSubmit.Text == "Submit")
         {
             temp = famsData.InsertData(objCols);
            if (mode == "Assetmode") {
                 htPost["modnum"] = "05";
            }
            else {
                 htPost["modnum"] = "01";
            }
             
         }
         else if (btnSubmit.Text == "Update")
         {
             htPost["modnum"] = "02";
             objCols.Custodian_Pid = C.Int(ViewState["pid"]);
             temp = famsData.UpdateData(objCols);
         }
         // A positive result from InsertData or UpdateData counts as success, and only then is the
         // tracking entry written.
         if (temp > 0)
         {
             FamsData objTrack = (FamsData)GetInstance.GetClass("TrackChanges");
             objTrack.InsertData(htPost);
             btnSubmit.Enabled = false;
             if (mode == "Assetmode")
             {
                 hdnasset.Value = "5";
             }
             else {
                 hdnIsClose.Value = "1";
             }
             
         }
         else
         {
             // On failure the button is re-enabled so the user can retry, and code 2 is returned
             // in the hidden field.
             btnSubmit.Enabled = true;
             hdnIsClose.Value = "2";
         }  
    }

    /// <summary>
    /// Reads only the first row for the id. An empty result makes Rows[0] throw, and the catch then
    /// shows the exception message in place of filling the boxes.
    /// </summary>
    public void LoadData(String id)
    {
        try
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("MstCustodian");
            FieldNames.Custodian objCols = new FieldNames.Custodian();
            objCols.Custodian_Pid = C.Int(id);
            DataTable objtable = famsData.SelectData(objCols);
            txtName.Text =  C.Str(objtable.Rows[0]["custodianname"]);
            txtCode.Text =  C.Str(objtable.Rows[0]["custodiancode"]);
            txtAddress.Text =  C.Str(objtable.Rows[0]["address"]);
            txtContactNo1.Text =  C.Str(objtable.Rows[0]["contactno1"]); 
            txtContactNo2.Text = C.Str(objtable.Rows[0]["contactno2"]);
            txtMobileNo.Text =  C.Str(objtable.Rows[0]["mobileno"]);
            txtEmail.Text =  C.Str(objtable.Rows[0]["email"]);
            txtWebsite.Text =  C.Str(objtable.Rows[0]["website"]);
            txtCity.Text =  C.Str(objtable.Rows[0]["city"]);
            txtPincode.Text =  C.Str(objtable.Rows[0]["pincode"]);
            txtState.Text =  C.Str(objtable.Rows[0]["state"]);
            txtCountry.Text =  C.Str(objtable.Rows[0]["country"]);
            txtFax.Text =  C.Str(objtable.Rows[0]["fax"]);
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }

}
