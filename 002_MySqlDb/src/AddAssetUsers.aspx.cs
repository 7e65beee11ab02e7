/*
 * Drives a form for one asset user in add, edit or view mode, chosen by the "type" query value. On
 * first load, Page_Load fills the location and department lists through loadDdl before LoadData
 * sets their selected values. In edit or view mode it also keeps the record id and the loaded code
 * and name in ViewState. btnSubmit_Click picks insert or update from the button text set on first
 * load and builds the record from the form. On a positive result it writes a change-tracking
 * entry. The hidden hdnSuccess field gives the outcome to the client: "1" on success, "2"
 * otherwise.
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
using ViewStateToFS;

public partial class AddAssetUsers : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // In each mode branch this holds the SetPermissions answer, and the submit button is shown
        // only when it is true.
        bool chkEvtPermission = false;

        // These client handlers are added on every request, postbacks included. A false return
        // from either script cancels the postback.
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Name of User::1');");

        // Runs only on the first request, so the lists and loaded values are not reset before
        // btnSubmit_Click reads them on postback.
        if (!IsPostBack)
        {
            // Must run before LoadData, which sets SelectedValue on these lists and needs their
            // items to be present.
            loadDdl();
            if (Request.QueryString["type"] == "A")
            {
                chkEvtPermission = SetPermissions("A");
                btnSubmit.Visible = chkEvtPermission;
                // The button text doubles as the mode flag that btnSubmit_Click tests, so "Submit"
                // and "Update" must match the strings used there.
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }

            else if (Request.QueryString["type"] == "E")
            {
                chkEvtPermission = SetPermissions("E");
                btnSubmit.Visible = chkEvtPermission;
                String getId = Request.QueryString["pid"];
                // btnSubmit_Click reads the update key from ViewState["pid"], not from the query
                // string.
                ViewState["pid"] = getId;
                LoadData(getId);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode checks the "A/E" permission but disables the button below, so the form
                // stays read-only even when the button shows.
                chkEvtPermission = SetPermissions("A/E");
                btnSubmit.Visible = chkEvtPermission;
                String getId = Request.QueryString["pid"];
                ViewState["pid"] = getId;
                LoadData(getId);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }

    /// <summary>
    /// Fills both lists from the "LoadDdl" data class and puts a "&lt;Please select&gt;" item with
    /// value "0" at index 0. If a query returns no rows, that list is left unbound and gets no
    /// placeholder.
    /// </summary>
    private void loadDdl()
    {
        FamsData fdata = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable table = new DataTable();

        table = fdata.SelectData("Location");
        if (table.Rows.Count > 0)
        {
            ddlLocation.DataSource = table;
            ddlLocation.DataTextField = Conversion.C.Str(table.Columns["locationname"]);
            ddlLocation.DataValueField = Conversion.C.Str(table.Columns["location_pid"]);
            ddlLocation.DataBind();
            ListItem lst = new ListItem("<Please select>", "0");
            ddlLocation.Items.Insert(0, lst);
              
        }
          
        table = fdata.SelectData("Department");
        if (table.Rows.Count > 0)
        {
            ddlDepartment.DataSource = table;
            ddlDepartment.DataTextField = Conversion.C.Str(table.Columns["departmentname"]);
            ddlDepartment.DataValueField = Conversion.C.Str(table.Columns["department_pid"]);
            ddlDepartment.DataBind();
            ListItem lst = new ListItem("<Please select>", "0");
            ddlDepartment.Items.Insert(0, lst);
            
        }

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fdata = (FamsData)GetInstance.GetClass("MstAssetUsers");

        FieldNames.AssetUsers ty = new FieldNames.AssetUsers();
        ty.AssetUserName = txtName.Text;
        ty.AssetUserCode = txtCode.Text;
        ty.Address = txtAddress.Text;
        ty.City = txtCity.Text;
        ty.Pincode = txtPincode.Text;
        ty.State = txtState.Text;
        ty.Country = txtCountry.Text;
        ty.ContactNo1 = txtContactNo1.Text;
        ty.ContactNo2 = txtContactNo2.Text;
        ty.Fax = txtFax.Text;
        ty.MobileNo = txtMobileNo.Text;
        ty.Email = txtEmail.Text;
        // With the placeholder chosen, SelectedValue is "0".
        ty.LocationFid = Conversion.C.Int(ddlLocation.SelectedValue);
        ty.DepartmentFid = Conversion.C.Int(ddlDepartment.SelectedValue);
        ty.Designation = txtDesignation.Text;

        int result = 0;

        // Audit fields for TrackChanges are gathered before the save but stored only when the save
        // returns a positive result.
        Hashtable htForTrackChg = new Hashtable();
        htForTrackChg["parenttype"] = "Master";
        htForTrackChg["typem"] = "Asset user";
        htForTrackChg["typecode"] = txtCode.Text; 
        // Quotes in the name are doubled and the whole value is wrapped in quotes, so O'Neil
        // becomes 'O''Neil' in SQL literal form.
        htForTrackChg["typename"] = "'" + txtName.Text.Replace("'", "''") + "'";
        htForTrackChg["typedescription"] = "Contact Person:" + txtContactNo2.Text +
            ", Address: " + txtAddress.Text + ",City :" + txtCity.Text + ", Pincode: " + txtPincode.Text + ",State: " + txtState.Text +
            ", Country:" + txtCountry.Text + ", Contact No1: " + txtContactNo1.Text + ", Fax :" + txtFax.Text + ",Mobile No:" +
            txtMobileNo.Text + ", Email :" + txtEmail.Text + ", Location :" + ddlLocation.SelectedItem.Text + ", Department :" + ddlDepartment.SelectedItem.Text;

        // The mode comes from the button text set in Page_Load, not from the query string.
        if (btnSubmit.Text == "Submit")
        {
            result = fdata.InsertData(ty);
            // InsertData's return value is both the success test below and the tracked entity id.
            htForTrackChg["entityid"] = result;
            htForTrackChg["tracktype"] = "insert";
            htForTrackChg["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            // The key saved in ViewState on first load identifies the row to update.
            ty.AssetUser_Pid = Conversion.C.Int(ViewState["pid"]);
            result = fdata.UpdateData(ty);
            htForTrackChg["modnum"] = "02";
            // The code and name saved by LoadData let the change record show what was replaced.
            htForTrackChg["oldcode"] = ViewState["assetusercode"];
            htForTrackChg["oldname"] = ViewState["assetusername"];
            htForTrackChg["entityid"] = Conversion.C.Int(ty.AssetUser_Pid);
            htForTrackChg["tracktype"] = "update";

        }
        // Only a positive result counts as success. If the button text matches neither mode,
        // result stays 0 and this takes the failure branch.
        if (result > Conversion.C.Int(0))
        {
            FamsData fdataChg = (FamsData)GetInstance.GetClass("TrackChanges");           
            fdataChg.InsertData(htForTrackChg);

            // Disabling submit after a successful save stops a second submission from the same
            // page state.
            btnSubmit.Enabled = false;
            hdnSuccess.Value = "1";

        }
        else 
        {
            btnSubmit.Enabled = true;
            hdnSuccess.Value = "2";   
        }
    }
    /// <summary>
    /// Reads the record by id and copies the first row into the form. An empty table makes Rows[0]
    /// throw, and so does a stored list value that is not among the items. Any such exception is
    /// caught and its message shown through DisplayMessage.
    /// </summary>
    public void LoadData(String id)
    {
        try
        {
            pnlDataEntry.Visible = true;
            FamsData fdata = (FamsData)GetInstance.GetClass("MstAssetUsers");
            FieldNames.AssetUsers Ty = new FieldNames.AssetUsers();
            Ty.AssetUser_Pid = Conversion.C.Int(id);
            DataTable table = fdata.SelectData(Ty);
            txtName.Text = Conversion.C.Str(table.Rows[0]["assetusername"]);
            txtCode.Text = Conversion.C.Str(table.Rows[0]["assetusercode"]);
            txtAddress.Text = Conversion.C.Str(table.Rows[0]["address"]);
            txtCity.Text = Conversion.C.Str(table.Rows[0]["city"]);
            txtPincode.Text = Conversion.C.Str(table.Rows[0]["pincode"]);
            txtState.Text = Conversion.C.Str(table.Rows[0]["state"]);
            txtCountry.Text = Conversion.C.Str(table.Rows[0]["country"]);
            txtContactNo1.Text = Conversion.C.Str(table.Rows[0]["contactno1"]);
            txtContactNo2.Text = Conversion.C.Str(table.Rows[0]["contactno2"]);
            txtFax.Text = Conversion.C.Str(table.Rows[0]["fax"]);
            txtMobileNo.Text = Conversion.C.Str(table.Rows[0]["mobileno"]);
            txtEmail.Text = Conversion.C.Str(table.Rows[0]["email"]);
            ddlLocation.SelectedValue = Conversion.C.Str(table.Rows[0]["assetuserlocation_fid"]);
            ddlDepartment.SelectedValue = Conversion.C.Str(table.Rows[0]["assetuserdepartment_fid"]);
            txtDesignation.Text = Conversion.C.Str(table.Rows[0]["userdesignation"]);
           
            // Kept for the oldcode and oldname entries that btnSubmit_Click writes on update.
            ViewState["assetusercode"] = Conversion.C.Str(table.Rows[0]["assetusercode"]);
            ViewState["assetusername"] = Conversion.C.Str(table.Rows[0]["assetusername"]);

        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }

}
