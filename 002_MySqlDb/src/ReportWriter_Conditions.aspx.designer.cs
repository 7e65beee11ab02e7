// Controls of ReportWriter_Conditions.aspx that the code uses.
public partial class ReportWriter_Conditions
{
    protected global::System.Web.UI.WebControls.Panel PnlContainer;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnStatus;
    protected global::System.Web.UI.WebControls.Label lblProc;
}
