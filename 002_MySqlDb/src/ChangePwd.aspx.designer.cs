public partial class ChangePwd
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::System.Web.UI.WebControls.TextBox txtOld;
    protected global::System.Web.UI.WebControls.TextBox txtNew;
    protected global::System.Web.UI.WebControls.TextBox txtConfirm;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
