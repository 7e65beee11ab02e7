// Controls of AssetExpiry.aspx that the code uses.
public partial class AssetExpiry
{
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnType;
    protected global::System.Web.UI.WebControls.RadioButton rdoDate;
    protected global::System.Web.UI.WebControls.RadioButton rdoDays;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.TextBox txtDays;
}
