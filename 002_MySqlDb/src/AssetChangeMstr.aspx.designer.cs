// Controls of AssetChangeMstr.aspx that the code uses.
public partial class AssetChangeMstr
{
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.DropDownList ddlAssetCat;
    protected global::System.Web.UI.WebControls.DropDownList ddlBlockName;
    protected global::System.Web.UI.WebControls.DropDownList ddlCostCenter;
    protected global::System.Web.UI.WebControls.DropDownList ddlCustodian;
    protected global::System.Web.UI.WebControls.DropDownList ddlDepartment;
    protected global::System.Web.UI.WebControls.DropDownList ddlLocation;
    protected global::System.Web.UI.WebControls.DropDownList ddlOUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSelectedIds;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnclose;
    protected global::System.Web.UI.HtmlControls.HtmlTable tblMasters;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSelected;
    protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::System.Web.UI.WebControls.TextBox txtTransport;
}
