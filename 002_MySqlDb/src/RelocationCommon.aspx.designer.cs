// Controls of RelocationCommon.aspx that the code uses.
public partial class RelocationCommon
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.RadioButton rdoAddExist;
    protected global::System.Web.UI.WebControls.RadioButton rdoNewAsset;
    protected global::System.Web.UI.WebControls.DropDownList ddlLocationExist;
    protected global::System.Web.UI.WebControls.DropDownList ddlAsset;
    protected global::System.Web.UI.WebControls.DropDownList ddlUsers;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancelO;
    protected global::System.Web.UI.WebControls.DropDownList ddlBlockName;
    protected global::System.Web.UI.WebControls.DropDownList ddlDataCategory;
    protected global::System.Web.UI.WebControls.DropDownList ddlDataLocation;
    protected global::System.Web.UI.WebControls.DropDownList ddlUser;
    protected global::System.Web.UI.WebControls.DropDownList ddlDataCostCenter;
    protected global::System.Web.UI.WebControls.DropDownList ddlCustodian;
    protected global::System.Web.UI.WebControls.DropDownList ddlDepartment;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
    protected global::System.Web.UI.WebControls.Button btnSubmitAsset;
    protected global::System.Web.UI.WebControls.Button btnCancelN;
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
    protected global::System.Web.UI.WebControls.DropDownList ddlSearch;
    protected global::System.Web.UI.WebControls.Button btnSearch;
    protected global::System.Web.UI.WebControls.Button btnFilter;
    protected global::System.Web.UI.WebControls.Button btnReload;
    protected global::System.Web.UI.WebControls.Button btnReloadGrid;
    protected global::SuperGrid.GridExtender GridExtender1;
    protected global::System.Web.UI.WebControls.DataGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
}
