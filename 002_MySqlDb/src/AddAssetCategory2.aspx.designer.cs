// Controls of AddAssetCategory2.aspx that the code uses.
public partial class AddAssetCategory2
{
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetcategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::Telerik.Web.UI.RadToolBar RadToolBar1;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
