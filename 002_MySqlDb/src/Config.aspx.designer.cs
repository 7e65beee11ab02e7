// Controls of Config.aspx that the code uses.
public partial class Config
{
    protected global::System.Web.UI.WebControls.Panel pnlError;
    protected global::System.Web.UI.WebControls.TextBox txtSysUser;
    protected global::System.Web.UI.WebControls.TextBox txtSysPwd;
    protected global::System.Web.UI.WebControls.Button btnLog;
    protected global::System.Web.UI.WebControls.Panel pnlConfig;
    protected global::System.Web.UI.WebControls.TextBox txtServer;
    protected global::System.Web.UI.WebControls.DropDownList ddlDatabase;
    protected global::System.Web.UI.WebControls.DropDownList ddlDatabaseName;
    protected global::System.Web.UI.WebControls.TextBox txtUser;
    protected global::System.Web.UI.WebControls.TextBox txtPwd;
    protected global::System.Web.UI.WebControls.TextBox txtProxy;
    protected global::System.Web.UI.WebControls.TextBox txtPort;
    protected global::System.Web.UI.WebControls.CheckBox chkChangeConfigPwd;
    protected global::System.Web.UI.WebControls.TextBox txtoldpwd;
    protected global::System.Web.UI.WebControls.TextBox txtnewpwd;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
}
