public partial class VerifyDB
{
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.CheckBox chkAdv;
    protected global::System.Web.UI.WebControls.CheckBox chkInd;
    protected global::System.Web.UI.WebControls.CheckBox chkBal;
    protected global::System.Web.UI.WebControls.Button btnVerify;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
}
