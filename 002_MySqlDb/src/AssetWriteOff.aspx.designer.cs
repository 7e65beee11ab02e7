// Controls of AssetWriteOff.aspx that the code uses.
public partial class AssetWriteOff
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::Telerik.Web.UI.RadTextBox txtSearch;
    protected global::System.Web.UI.WebControls.DropDownList ddlSearch;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnFilter;
    protected global::System.Web.UI.WebControls.CheckBox chkSelectAll;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.Button btnSetSession;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSubFilter;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
}
