/*
 * Adds, edits or views one outgoing email configuration, chosen by the query-string values type
 * ("A", "E" or "V") and pid. Page_Load sets the buttons for the mode. For "E" and "V" it calls
 * LoadData, which fills the form and keeps the stored password in ViewState. btnSubmit_Click
 * collects the form into a hashtable and inserts or updates according to the button text set in
 * Page_Load, so the two must stay in step. btnTest_Click sends a test message built from the
 * current form values.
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
public class MasterEmailConfig_Add : ViewStateToFS.BasePageViewState
{
    #region Declaration
    string mode = "";
    string id = "";
    #endregion
    #region Properties

    #region ItemID
    /// <summary>
    /// The record id is read from the query string on every access, including postbacks.
    /// </summary>
    public string ItemID
    {
        get
        {
            return Request.QueryString["pid"];
        }
    }
    #endregion

    #region Page Type
    /// <summary>
    /// The page mode is re-read from the query string on each request. btnSubmit_Click relies on it
    /// being the same after postback.
    /// </summary>
    public string PageType
    {
        get
        {
            return Request.QueryString["type"];
        }
    }
    #endregion
  
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        bool isEdit = false;
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        chkChangePassword.Attributes.Add("onclick", "return HandleChangePassword(this);");
      
        // Mode setup runs on the first request only. Button texts and visibility then survive
        // postbacks through view state.
        if (!IsPostBack)
        {
            if (PageType == "A")
            {
                // The permission result decides whether Submit is shown at all.
                isEdit = SetPermissions("A");
                btnSubmit.Visible = isEdit;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
                // The change-password option is hidden in add mode, where a password is always
                // taken from the text box.
                tblChkChangePassword.Visible = false;
            }
            else if (PageType == "E")
            {
                isEdit = SetPermissions("E");
                btnSubmit.Visible = isEdit;
                id = ItemID;
                // The id is kept in ViewState as well as passed to LoadData.
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (PageType == "V")
            {
                // View mode asks for the combined "A/E" permission and keeps Submit visible but
                // disabled.
                isEdit = SetPermissions("A/E");
                btnSubmit.Visible = isEdit;
                string id = ItemID;
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
            
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable htLocation = new Hashtable();
        FamsData Data = (FamsData)GetInstance.GetClass("MstEmailConfig");
        htLocation["emailconfigname"] = txtEmailConfigName.Text;      
        htLocation["emailid"] = txtEmailID.Text;
        htLocation["emailcc"] = txtCC.Text;
        htLocation["emailbcc"] = txtbcc.Text;
        htLocation["loginuserid"] = txtLoginUserID.Text;
        htLocation["ServerType"] = cboServerType.SelectedValue;
        // Only the fields for the selected server type are stored; the other type's fields are
        // left out of the hashtable.
        if (cboServerType.SelectedValue == "smtp")
        {
            htLocation["smtpserver"] = txtSMTPServer.Text;
        }
        else if (cboServerType.SelectedValue == "exchange")
        {
            htLocation["exchangeserverurl"] = txtExhangeServerUrl.Text;
            htLocation["autodiscovery"] = chkAutoDiscovery.Checked;
            htLocation["exchangeservertype"] = cboExchangeServerType.SelectedValue;
        }

        // A new record always stores the encrypted typed password.
        if (PageType == "A")
        { 
             htLocation["loginpassword"] =Conversion.C.Encrypt(Conversion.C.Str(txtLoginPassword.Text));
        
        }
        else
        {
            if (chkChangePassword.Checked == true)
            { htLocation["loginpassword"] = Conversion.C.Encrypt(Conversion.C.Str(txtLoginPassword.Text)); }
            else
            {
                // When editing without ticking Change Password, the value LoadData kept is written
                // back unchanged. It is not encrypted again, so it is stored exactly as it was
                // read.
                htLocation["loginpassword"] = Conversion.C.Str(ViewState["LoginPassword"]);
            }
        }
        
        htLocation["isssl"] = chkIsSSL.Checked;
        htLocation["portno"] = txtPortNo.Text;
        // The pid from the query string is sent in every mode; in add mode it is whatever the URL
        // holds.
        htLocation["EmailConfigID"] = ItemID;
        // Insert or update is chosen by the button text Page_Load set: "Submit" for add, "Update"
        // for edit and view.
        if (btnSubmit.Text == "Submit")
        {
            htLocation["Type"] = "InsertEmailConfig";
            Data.InsertData(htLocation);
            // "1" in hdnIsClose is returned to the browser after a save.
            this.hdnIsClose.Value = "1";
        }
        else if (btnSubmit.Text == "Update")
        {
            htLocation["Type"] = "UpdateEmailConfig";
            Data.UpdateData(htLocation);
            this.hdnIsClose.Value = "1";
        }
    }

   
    protected void btnTest_Click(object sender, EventArgs e)
    {
        DispatchEmail dsMail = new DispatchEmail();
        dsMail.EmailID = txtEmailID.Text;
        dsMail.IsSSL = chkIsSSL.Checked;
        dsMail.LoginUserId = txtLoginUserID.Text;
        // A typed password is encrypted just like on save. An empty box falls back to the stored
        // value, so an edit can be tested without retyping.
        if (txtLoginPassword.Text != "")
        {
            dsMail.LoginPassword = Conversion.C.Encrypt(txtLoginPassword.Text);
        }
        else
        {
            dsMail.LoginPassword = Conversion.C.Str(ViewState["LoginPassword"]);
        }
        // Both the SMTP and the Exchange settings are passed whatever the server type; the type
        // itself goes in Server_Type.
        dsMail.SMTPServer = txtSMTPServer.Text;
        dsMail.PortNo = Conversion.C.Int(txtPortNo.Text);
        dsMail.Exchange_Server_Type = cboExchangeServerType.SelectedValue;
        dsMail.Server_Type = cboServerType.SelectedValue;
        dsMail.auto_discovery = chkAutoDiscovery.Checked;
        dsMail.exchangeserverurl = txtExhangeServerUrl.Text;
        dsMail.ModuleInfo = "FAMS Test Mail";


        string strErrorMsg = "";
        // The test message is sent to the configured address itself, with the form's CC and BCC.
        // The first argument joins that address and "testmail" with a pipe.
        bool retValue = dsMail.SendMail(txtEmailID.Text + "|testmail", txtEmailID.Text, txtCC.Text, txtbcc.Text, "testmail", "testmail", out strErrorMsg);
        // "2" marks a test result, unlike the "1" set after a save.
        hdnIsClose.Value = "2";
        if (retValue)
        {
            DisplayMessage.ShowMessage(1, "Mail sent sucessfully", "");
        }
        else
        {
            DisplayMessage.ShowMessage(2, "Error sending mail", "");
        }
        
    }
    
    public  void LoadData(string id)
    {
        
        try
        {
            Hashtable htable = new Hashtable();
            FamsData emailConfig = (FamsData)GetInstance.GetClass("MstEmailConfig");

            htable["Type"] = "EmailConfigItem";
            htable["ID"] = id;
            DataTable dtTable = emailConfig.SelectData(htable);
            // A null table or one with no rows leaves the form unchanged.
            if (dtTable != null)
            {
                if (dtTable.Rows.Count > 0)
                {
                    // Only "exchange" fills the Exchange fields. Any other server type is treated
                    // as SMTP and sets the combo through Text rather than SelectedValue.
                    if (Conversion.C.Str(dtTable.Rows[0]["Server_Type"]) == "exchange")
                    {
                        txtExhangeServerUrl.Text = Conversion.C.Str(dtTable.Rows[0]["exchangeserverurl"]);
                        cboExchangeServerType.SelectedValue = Conversion.C.Str(dtTable.Rows[0]["Exchange_Server_Type"]);
                        chkAutoDiscovery.Checked = Conversion.C.Bool(dtTable.Rows[0]["auto_discovery"]);
                        cboServerType.SelectedValue = Conversion.C.Str(dtTable.Rows[0]["Server_Type"]);
                    }
                    else
                    {
                        txtSMTPServer.Text = Conversion.C.Str(dtTable.Rows[0]["smtpserver"]);
                        cboServerType.Text = Conversion.C.Str(dtTable.Rows[0]["Server_Type"]);
                    }
                    txtEmailConfigName.Text = Conversion.C.Str(dtTable.Rows[0]["emailconfigname"]);
                    txtEmailID.Text = Conversion.C.Str(dtTable.Rows[0]["emailid"]);
                    txtLoginUserID.Text = Conversion.C.Str(dtTable.Rows[0]["loginuserid"]);
                    chkIsSSL.Checked = Conversion.C.Bool(Conversion.C.Str(dtTable.Rows[0]["isssl"]));
                    txtPortNo.Text = Conversion.C.Str(dtTable.Rows[0]["portno"]);
                    txtCC.Text = Conversion.C.Str(dtTable.Rows[0]["emailcc"]);
                    txtbcc.Text = Conversion.C.Str(dtTable.Rows[0]["emailbcc"]);
                    // The stored password is kept for btnSubmit_Click and btnTest_Click and is
                    // never shown in the password box.
                    ViewState["LoginPassword"] = Conversion.C.Str(dtTable.Rows[0]["loginpassword"]);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while loading is caught and shown through DisplayMessage with the
            // exception text.
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }

    #region Properties
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected Label lblServerType;
    protected Telerik.Web.UI.RadComboBox cboServerType;
    protected Label lblEmailConfigName;
    protected Label lblc1;
    protected Telerik.Web.UI.RadTextBox txtEmailConfigName;
    protected Label lblEmailID;
    protected Label lblc2;
    protected Telerik.Web.UI.RadTextBox txtEmailID;
    protected Label lblcc;
    protected Telerik.Web.UI.RadTextBox txtCC;
    protected Label lblbcc;
    protected Telerik.Web.UI.RadTextBox txtbcc;
    protected Label lblExchangeName;
    protected Telerik.Web.UI.RadTextBox txtExhangeServerUrl;
    protected CheckBox chkAutoDiscovery;
    protected Label lblServerType1;
    protected Telerik.Web.UI.RadComboBox cboExchangeServerType;
    protected Label lblSMTPServer;
    protected Telerik.Web.UI.RadTextBox txtSMTPServer;
    protected Label lblLoginUserID;
    protected Telerik.Web.UI.RadTextBox txtLoginUserID;
    protected CheckBox chkChangePassword;
    protected Panel tblChkChangePassword;
    protected Label lblLoginPassword;
    protected Telerik.Web.UI.RadTextBox txtLoginPassword;
    protected CheckBox chkIsSSL;
    protected Label lblPortNo;
    protected Telerik.Web.UI.RadNumericTextBox txtPortNo;
    protected Panel pnlHead;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Button btnTest;
    protected HiddenField hdnIsClose;
    protected Panel pnlButton;
    protected UpdatePanel UpdatePanel1;

    protected System.Web.Profile.DefaultProfile Profile
    {

        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {

        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion
}
