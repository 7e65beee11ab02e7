/*
 * Adds, edits or shows one measurement unit name in a popup form. The mode comes from the "type"
 * query value: A for add, E for edit, V for view. Page_Load sets the buttons for that mode and,
 * for E and V, loads the record. btnSubmit_Click later uses the button caption to choose between
 * insert and update. After a successful save it writes a change-log entry and reports the outcome
 * through a hidden field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Collections;
using FieldNames;
using System.Data.SqlClient;

public partial class AddMeasurementUnit : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stays false unless one of the three mode branches sets it, so with an unknown or missing
        // type the submit button keeps its markup defaults.
        bool bAccess =false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Measurement Unit Name::1');");
        
        if (!IsPostBack)
        {
            // The setup only runs on the first request. The button captions and the stored record
            // id survive postbacks in ViewState.
            if (Request.QueryString["type"] == "A")
            {
                 bAccess = SetPermissions("A");
                btnSubmit.Visible = bAccess;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                bAccess = SetPermissions("E");
                btnSubmit.Visible = bAccess;
                // The id is stored so the update on postback still knows which record to change.
                ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode asks for the combined permission and shows the button, but disables it
                // so the record cannot be saved.
                bAccess = SetPermissions("A/E");
                btnSubmit.Visible = bAccess;
                ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("MstMeasurementUnit"); 
        FieldNames.MeasurementUnit  mu= new FieldNames.MeasurementUnit();
        mu.MeasurementUnitName = txtName.Text;
        int res = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Master";
        ht["typem"] = "Measurement Unit";
        // Single quotes are doubled and the name is wrapped in quotes, so the change log gets a
        // ready SQL string literal. For example, O'Brien becomes 'O''Brien'.
        ht["typename"] = "'" + txtName.Text.Replace("'", "''") + "'";
        // The caption set in Page_Load picks the action: Submit inserts and Update updates. Any
        // other caption leaves res at 0 and takes the failure branch.
        if (btnSubmit.Text == "Submit")
        {
            res = fd.InsertData(mu); ht["modnum"] = "01";
        }
        else if(btnSubmit.Text=="Update")
        {
            mu.MeasurementUnit_Pid = Conversion.C.Int(ViewState["upid"]);
            res = fd.UpdateData(mu);
            ht["modnum"] = "02";            
        }
        // The change log is written only when the data call reports affected rows.
        if (res > 0)
        {
            FamsData fd2 = (FamsData)GetInstance.GetClass("TrackChanges");
            fd2.InsertData(ht);
            // Disabling the button after success stops a second save of the same record.
            btnSubmit.Enabled = false;
            hdnSuccess.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnSuccess.Value = "2";
        }
    }
    public void LoadData(string id)
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("MstMeasurementUnit");
            FieldNames.MeasurementUnit mu = new FieldNames.MeasurementUnit();
            mu.MeasurementUnit_Pid = Conversion.C.Int(id);
            DataTable dt = fd.SelectData(mu);
            // Only the first row is read. An empty result throws here and the catch shows the
            // message.
            txtName.Text = Conversion.C.Str(dt.Rows[0]["measurementunitname"]);           
        }
        catch (Exception e)
        {
            DisplayMessage.ShowMessage(0, "", e.Message);
        }
    }
    
}
