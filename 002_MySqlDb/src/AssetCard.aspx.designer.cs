// Controls of AssetCard.aspx that the code uses.
public partial class AssetCard
{
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSetSession;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.CheckBox chkIncludeSaleDiscard;
    protected global::System.Web.UI.WebControls.CheckBox chkUseDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.TextBox txtUseDate;
}
