// Controls of ReportWriter_View.aspx that the code uses.
public partial class ReportWriter_View
{
    protected global::System.Web.UI.WebControls.DropDownList ddlRpt;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
}
