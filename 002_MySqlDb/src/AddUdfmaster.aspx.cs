/*
 * Serves a form for adding, editing or viewing one user-defined field name. On first load
 * Page_Load picks a mode from the type query value and asks SetPermissions whether the matching
 * right is held, hiding the submit button when it is not. Edit and view also keep the pid in
 * ViewState and fill the name through LoadData. btnSubmit_Click inserts or updates through the
 * MstUdfmaster data class according to the button text, records a TrackChanges entry when rows
 * were affected, and reports the result in hdnIsClose.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class AddUdfmaster : ViewStateToFS.BasePageViewState
{
    #region GUI Code
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected Global Global1;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlButton;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected System.Web.UI.WebControls.Panel pnlDataEntry;
    protected System.Web.UI.UpdatePanel UpdatePanel1; 
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Stays false when type is missing or unrecognised; then no branch runs and the button's
        // visibility is not touched here.
        bool Canaccess = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtName:Udf Name::1');");
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")			// for Add
            {
                Canaccess = SetPermissions("A");
                btnSubmit.Visible = Canaccess;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            if (Request.QueryString["type"] == "E")			// for Edit  
            {
                Canaccess = SetPermissions("E");
                btnSubmit.Visible = Canaccess;
                string pid = Request.QueryString["pid"];
                this.ViewState["pid"] = pid;
                LoadData(pid);
                // The text is set after LoadData, and btnSubmit_Click relies on it to choose
                // update over insert.
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            if (Request.QueryString["type"] == "V")			// for View  
            {
                // View checks the combined A/E right before showing the button, even though the
                // button is disabled below.
                Canaccess = SetPermissions("A/E");
                btnSubmit.Visible = Canaccess;
                string pid = Request.QueryString["pid"];
                this.ViewState["pid"] = pid;
                LoadData(pid);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("MstUdfmaster");
        FieldNames.UdfMaster tblUdfmaster = new FieldNames.UdfMaster();
        tblUdfmaster.FieldName = txtName.Text;
        int i = 0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Master";
        ht["typem"] = "Udfmaster";
        // Escaped and quoted before storing, e.g. Colour's becomes 'Colour''s'.
        ht["typename"] = "'" + EscapeSqlLiteral(txtName.Text) + "'";
        if (btnSubmit.Text == "Submit")
        {
            i = famsData.InsertData(tblUdfmaster);
            ht["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            ht["modnum"] = "02";
            // The pid comes back from ViewState as a string and is converted to the integer key
            // that the update targets.
            tblUdfmaster.Udf_Pid = Conversion.C.Int(Conversion.C.Str(this.ViewState["pid"]));
            i = famsData.UpdateData(tblUdfmaster);	    // Update 
        }
        if (i > 0)
        {
            FamsData P1 = (FamsData)GetInstance.GetClass("TrackChanges");
            P1.InsertData(ht);

            // Disabling the button after a tracked save keeps a second click from saving again; on
            // failure it stays enabled for a retry.
            btnSubmit.Enabled = false;
            hdnIsClose.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }
    private static string EscapeSqlLiteral(string value)
    {
        // Null gives an empty string, so typename becomes ''.
        if (value == null)
            return string.Empty;
        // Backslashes are doubled first, then single quotes.
        return value.Replace("\\", "\\\\").Replace("'", "''");
    }
    public void LoadData(string id)
    {
        try
        {
            FamsData famsData;
            famsData = (FamsData)GetInstance.GetClass("MstUdfmaster");			// calling instance and casting
            FieldNames.UdfMaster tblUdfmaster = new FieldNames.UdfMaster();		// TABLE CLASS REFERENCE
            tblUdfmaster.Udf_Pid = Conversion.C.Int(Conversion.C.Str(id));						// passing the ID
            DataTable dt = famsData.SelectData(tblUdfmaster);						// fetching data based on the id procedure                      
            // Rows[0] throws if no record matches the id, and the catch shows the exception
            // message instead.
            txtName.Text = Conversion.C.Str(dt.Rows[0]["fieldname"]);			// Banding value to controls

        }
        catch (Exception exc)
        {
            DisplayMessage.ShowMessage(0, "", exc.Message);
        }
    }
}
