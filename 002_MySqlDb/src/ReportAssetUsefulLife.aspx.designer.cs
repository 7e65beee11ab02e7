// Controls of ReportAssetUsefulLife.aspx that the code uses.
public partial class ReportAssetUsefulLife
{
    protected global::System.Web.UI.WebControls.CheckBox chkExpiredAsset;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGriddata;
    protected global::Telerik.Web.UI.RadDatePicker txtdate;
}
