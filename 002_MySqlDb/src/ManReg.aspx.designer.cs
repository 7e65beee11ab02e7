public partial class ManReg
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.WebControls.TextBox txtMachineCode;
    protected global::System.Web.UI.WebControls.TextBox txtEvnolixCode;
    protected global::System.Web.UI.WebControls.Button btnOk;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
