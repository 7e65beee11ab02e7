// Controls of ShowExpiredAssets.aspx that the code uses.
public partial class ShowExpiredAssets
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;
    protected global::System.Web.UI.WebControls.CheckBox chkZeroResidual;
    protected global::System.Web.UI.WebControls.CheckBox chkAssetWDVGreaterthanResidualVal;
    protected global::Telerik.Web.UI.RadGrid dgData;
}
