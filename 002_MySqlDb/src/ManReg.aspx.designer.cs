public partial class ManReg
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.WebControls.TextBox txtMachineCode;
    protected global::System.Web.UI.WebControls.TextBox txtEvnolixCode;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
