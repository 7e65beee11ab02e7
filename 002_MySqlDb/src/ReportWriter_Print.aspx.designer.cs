// Controls of ReportWriter_Print.aspx that the code uses.
public partial class ReportWriter_Print
{
    protected global::System.Web.UI.WebControls.DropDownList ddlExp;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFile;
}
