// Controls of DepComparisonReport.aspx that the code uses.
public partial class DepComparisonReport
{
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook1;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook2;
    protected global::System.Web.UI.WebControls.DropDownList ddlFrom;
    protected global::System.Web.UI.WebControls.DropDownList ddlTo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
}
