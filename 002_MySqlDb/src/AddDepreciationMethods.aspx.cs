/*
 * Serves a form for entering, editing or viewing one depreciation method, made of a code and a
 * name. On first load Page_Load reads the type query value and, for E or V, keeps the pid in
 * ViewState and calls LoadData to fill both text boxes from the MstDepreciationMethods data class.
 * btnSubmit_Click picks its branch from the button's current text and saves through the same data
 * class. When rows are reported it also writes a TrackChanges entry, and it leaves the outcome in
 * hdnIsClose for client script.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using msg;
using RightsControl;

public partial class AddDepreciationMethods : ViewStateToFS.BasePageViewState
{
    #region GUI Code
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtDepMethodPid;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtDepMethodName;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel Panel2;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected RightsControl.RightsManager RightsManager1;
    protected System.Web.UI.WebControls.Panel pnlDataEntry;
    protected System.Web.UI.UpdatePanel UpdatePanel1; 
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // The checkForm arguments name each text box by its rendered client id, followed by a
        // label; if the master page or placeholder ids change, these strings stop matching the
        // controls.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDepMethodPid:Depreciation Method code::1','ctl00_ContentPlaceHolder1_txtDepMethodName:Depreciation Method name::1');");

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "E")			// for Edit  
            {
                string pid = Request.QueryString["pid"];
                this.ViewState["id"] = pid;
                btnSubmit.Text = "Update";
                LoadData(pid);
            }
            // View loads the record the same way as edit but disables the button, so the form can
            // be read but not saved.
            if (Request.QueryString["type"] == "V")			// for View  
            {
                string pid = Request.QueryString["pid"];
                this.ViewState["id"] = pid;
                btnSubmit.Text = "Update";
                LoadData(pid);
                btnSubmit.Enabled = false;

            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("MstDepreciationMethods");
        FieldNames.DepMethodCompWise tblDepreciationmethod = new FieldNames.DepMethodCompWise();        
        tblDepreciationmethod.DepMethod_Fid = txtDepMethodPid.Text;
        tblDepreciationmethod.DepMethodName = txtDepMethodName.Text;
        int i=0;
        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Company";
        ht["typem"] = "Depreciation Method";
        // The name is escaped and then wrapped in single quotes, e.g. O'Brien becomes 'O''Brien';
        // an empty box gives ''.
        ht["typename"] = "'" + EscapeSqlLiteral(txtDepMethodName.Text) + "'";
        // Page_Load sets the text to Update for E and V, so that is how the branch is chosen; only
        // the Update branch sets modnum, so a tracked Submit has no modnum key.
        if (btnSubmit.Text == "Submit")
        {
             i = famsData.InsertData(tblDepreciationmethod);
        }
        else if (btnSubmit.Text == "Update")
        {
            ht["modnum"] = "02";
            i = famsData.InsertData(tblDepreciationmethod);
        }
        // The change is logged only when the data class reports more than zero affected rows.
        if (i > 0)
        {
            FamsData P1 = (FamsData)GetInstance.GetClass("TrackChanges");
            P1.InsertData(ht);

            hdnIsClose.Value = "1";
        }
        else
        {
            hdnIsClose.Value = "2";
        }
    }
    /// <summary>
    /// Backslashes are doubled before quotes are doubled, e.g. a\b'c becomes a\\b''c; null yields
    /// an empty string rather than throwing.
    /// </summary>
    private static string EscapeSqlLiteral(string value)
    {
        if (value == null)
            return string.Empty;
        return value.Replace("\\", "\\\\").Replace("'", "''");
    }
    public void LoadData(string id)
    {
        try
        {

            FamsData famsData;
            famsData = (FamsData)GetInstance.GetClass("MstDepreciationMethods");		// calling instance and casting
            FieldNames.DepMethodCompWise tblDepreciationmethod = new FieldNames.DepMethodCompWise();
            tblDepreciationmethod.DepMethod_Fid = Conversion.C.Str(id);							// passing the ID
            DataTable dt = famsData.SelectData(tblDepreciationmethod);							// fetching data based on the id procedure
            // Rows[0] throws when the id matches no row; the catch below shows that message, like
            // any other failure, and leaves the boxes unchanged.
            txtDepMethodPid.Text = Conversion.C.Str(dt.Rows[0]["depmethod_pid"]);
           
            // A database null in a DataRow comes back as DBNull.Value, not null, so this check
            // only matches a literal null.
            txtDepMethodName.Text = dt.Rows[0]["depmethodname"] == null ? "" : Conversion.C.Str(dt.Rows[0]["depmethodname"]);
        }
        catch (Exception exc)
        {
            DisplayMessage.ShowMessage(0, "", exc.Message);
        }
    }
}
