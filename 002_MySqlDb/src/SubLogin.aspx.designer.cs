public partial class SubLogin
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnDB;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnUsr;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCompanyID;
    protected global::System.Web.UI.WebControls.TextBox txtLoginPassword;
    protected global::System.Web.UI.WebControls.Button btnLoginSubmit;
    protected global::System.Web.UI.WebControls.Label lblMessage;
}
