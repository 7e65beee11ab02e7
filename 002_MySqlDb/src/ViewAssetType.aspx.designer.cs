// Controls of ViewAssetType.aspx that the code uses.
public partial class ViewAssetType
{
    protected global::System.Web.UI.WebControls.Panel pnlDataEntry;
    protected global::System.Web.UI.WebControls.TextBox txtAssetTypePid;
    protected global::System.Web.UI.WebControls.TextBox txtAssetTypeName;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
