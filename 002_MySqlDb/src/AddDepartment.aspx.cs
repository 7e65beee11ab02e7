/*
 * Adds, edits or shows one department record and writes a change-tracking entry after a successful
 * save. Page_Load sets captions and permissions. For edit or view, it also stores pid in view
 * state and fills the name and code boxes through LoadData. btnSubmit_Click picks insert or update
 * from the button caption, then tracks the change and reports the result through hidden fields.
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

public partial class AddDeparment : ViewStateToFS.BasePageViewState
{
    private string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        Boolean SetVisible = false;

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
                
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm'," +
                                                "'ctl00_ContentPlaceHolder1_txtName:Department Name::1');");

        // Runs on every request, so the mode field is set again before the click handler on
        // postback; asset-mode add requests still get their permissions from the A branch below.
        if (Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }
        
        // Captions are set only on the first request; the button text then survives postbacks in
        // view state, and btnSubmit_Click relies on it.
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
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";

            }
            else if (Request.QueryString["type"] == "V")
            {
                SetVisible = SetPermissions("A/E");
                btnSubmit.Visible = SetVisible;
                string id = Request.QueryString["pid"];
                ViewState["pid"] = id;
                LoadData(id);
                // View sets the Update caption but disables the button, so nothing can be saved
                // from it.
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }                
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData mstdepartment = (FamsData)GetInstance.GetClass("MstDepartment");
        FieldNames.Department field = new FieldNames.Department();
        field.DepartmentName = txtName.Text;
        field.DepartmentCode = txtCode.Text;
        int retrows = 0;

        Hashtable htrack = new Hashtable();
        htrack["parenttype"] = "Master";
        htrack["typem"] = "Department";
        // Quotes the name and doubles embedded apostrophes, so Main's becomes 'Main''s'.
        htrack["typename"] = "'" + txtName.Text.Replace("'", "''") + "'";


        if (btnSubmit.Text.Equals("Submit"))
        {
            retrows = mstdepartment.InsertData(field);

            // Asset-mode inserts track modnum 05 and other inserts 01; updates use 02.
            if (mode.Equals("Assetmode"))
                htrack["modnum"] = "05";
            else
                htrack["modnum"] = "01";
        }
        else if (btnSubmit.Text.Equals("Update"))
        {
            htrack["modnum"] = "02";   
            // The pid stored on the first request identifies the row to update.
            field.Department_Pid = Conversion.C.Int(Conversion.C.Str(ViewState["pid"]));
            retrows = mstdepartment.UpdateData(field);
         }

        // Shared outcome for both paths: a positive result writes the tracking entry and disables
        // the button, while zero or less re-enables it and sets hdnIsClose to 2.
        if (retrows > 0)
        {
            FamsData tc = (FamsData)GetInstance.GetClass("TrackChanges");
            tc.InsertData(htrack);

            btnSubmit.Enabled = false;


            if (mode.Equals("Assetmode"))
                hdnasset.Value = "5";
            else
                hdnIsClose.Value = "1";
       }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }
/// <summary>
/// Fills the two text boxes from the first row selected by id; no row or a missing column throws,
/// and the error is shown through DisplayMessage.
/// </summary>
public void LoadData(string id)
    {
        
        try
        {
            FamsData mstdepartment = (FamsData)GetInstance.GetClass("MstDepartment");
            FieldNames.Department field = new FieldNames.Department();
            field.Department_Pid = Conversion.C.Int(Conversion.C.Str(id));
            DataTable retDT = mstdepartment.SelectData(field);
            txtName.Text = Conversion.C.Str(retDT.Rows[0]["departmentname"]);
            txtCode.Text = Conversion.C.Str(retDT.Rows[0]["departmentcode"]);

        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    
    }
}
