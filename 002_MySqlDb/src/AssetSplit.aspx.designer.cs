// Controls of AssetSplit.aspx that the code uses.
public partial class AssetSplit
{
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
    protected global::System.Web.UI.WebControls.DropDownList ddlSearch;
    protected global::System.Web.UI.WebControls.Button btnFilter;
    protected global::System.Web.UI.WebControls.Panel pnlSearch;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
