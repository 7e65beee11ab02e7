// Controls of RelocationReport.aspx that the code uses.
public partial class RelocationReport
{
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.CheckBox chkExport1;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetCat;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetCatTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlCostCenter;
    protected global::System.Web.UI.WebControls.DropDownList ddlCostCenterTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlCustodian;
    protected global::System.Web.UI.WebControls.DropDownList ddlCustodianTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlDepartment;
    protected global::System.Web.UI.WebControls.DropDownList ddlDepartmentTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroupby;
    protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
    protected global::System.Web.UI.WebControls.DropDownList ddlLocationTo;
    protected global::System.Web.UI.WebControls.DropDownList ddlReportType;
    protected global::System.Web.UI.WebControls.DropDownList ddlUser;
    protected global::System.Web.UI.WebControls.DropDownList ddlUserTo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.TextBox txtCommonDateFrom;
    protected global::System.Web.UI.WebControls.TextBox txtCommonDateTo;
}
