// Controls of AddAsset_CostBreakupDetails.aspx that the code uses.
public partial class AddAsset_CostBreakupDetails
{
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.WebControls.TextBox txtAmount;
    protected global::System.Web.UI.WebControls.TextBox txtDesc;
}
