// Controls of AddAssetWIP.aspx that the code uses.
public partial class AddAssetWIP
{
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnParent;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnParentName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedIds;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlAssetCat;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlAssetGroup;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlBlockName;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlCostCenter;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlCustodian;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlDMeasurement;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlDepartment;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlLocation;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlOUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnddlSub;
    protected global::System.Web.UI.WebControls.HyperLink hplFind;
    protected global::System.Web.UI.WebControls.HyperLink hplParent;
    protected global::System.Web.UI.WebControls.TextBox txtChangeDate;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.TextBox txtDescription;
}
