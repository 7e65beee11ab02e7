// Controls of AddAsset_CostBreakup.aspx that the code uses.
public partial class AddAsset_CostBreakup
{
    protected global::System.Web.UI.WebControls.Button btnAddBreakCost;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::System.Web.UI.WebControls.TextBox txtDetails;
    protected global::System.Web.UI.WebControls.TextBox txtamount;
}
