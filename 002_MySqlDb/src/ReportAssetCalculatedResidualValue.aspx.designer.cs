// Controls of ReportAssetCalculatedResidualValue.aspx that the code uses.
public partial class ReportAssetCalculatedResidualValue
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGriddata;
}
