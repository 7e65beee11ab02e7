// Controls of AddUser.aspx that the code uses.
public partial class AddUser
{
    protected global::System.Web.UI.WebControls.TextBox txtFirstName;
    protected global::System.Web.UI.WebControls.TextBox txtLastName;
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::System.Web.UI.WebControls.CheckBox chkChange;
    protected global::System.Web.UI.WebControls.DropDownList ddlRoles;
    protected global::System.Web.UI.WebControls.CheckBox chkNewRole;
    protected global::System.Web.UI.WebControls.TextBox txtRoles;
    protected global::System.Web.UI.WebControls.TextBox txtEmailID;
    protected global::Telerik.Web.UI.RadListBox rlbReminder;
    protected global::System.Web.UI.WebControls.CheckBox chkMaker;
    protected global::System.Web.UI.WebControls.CheckBox chkChecker;
    protected global::System.Web.UI.WebControls.Label lblAdusername;
    protected global::System.Web.UI.WebControls.TextBox txtAdusername;
    protected global::System.Web.UI.WebControls.Label lblActivedir;
    protected global::Telerik.Web.UI.RadComboBox rcbAD;
    protected global::System.Web.UI.WebControls.TreeView tvwLocation;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
