// Controls of AddAssetCetegory.aspx that the code uses.
public partial class AddAssetCetegory
{
    protected global::System.Web.UI.WebControls.Panel pnlDataEntry;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSub1;
    protected global::System.Web.UI.WebControls.DropDownList ddlData;
    protected global::System.Web.UI.WebControls.Button btnGetLocation;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trMain1;
    protected global::System.Web.UI.WebControls.DropDownList ddlHeadCategory;
    protected global::System.Web.UI.WebControls.Button btnOhb;
    protected global::System.Web.UI.WebControls.Button btnReload;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trMain2;
    protected global::System.Web.UI.WebControls.CheckBox chkNumber;
    protected global::System.Web.UI.WebControls.TextBox txtNumber;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trMain3;
    protected global::System.Web.UI.WebControls.CheckBox cboOverride;
    protected global::System.Web.UI.WebControls.TextBox txtPrefix;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trMain4;
    protected global::System.Web.UI.WebControls.TextBox txtSuffix;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trMain5;
    protected global::System.Web.UI.WebControls.TextBox txtMapNature;
    protected global::System.Web.UI.WebControls.TextBox txtusefullife;
    protected global::System.Web.UI.WebControls.TextBox txtCreditCode;
    protected global::System.Web.UI.WebControls.TextBox txtDebitCode;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnCategoryNature;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnasset;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
