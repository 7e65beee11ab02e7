// Controls of ViewAssetUse.aspx that the code uses.
public partial class ViewAssetUse
{
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.TextBox txtFrom;
    protected global::System.Web.UI.WebControls.TextBox txtPager;
    protected global::System.Web.UI.WebControls.TextBox txtTo;
}
