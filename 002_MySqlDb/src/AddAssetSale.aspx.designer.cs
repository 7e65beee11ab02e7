// Controls of AddAssetSale.aspx that the code uses.
public partial class AddAssetSale
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.DropDownList ddlParty;
    protected global::System.Web.UI.WebControls.TextBox txtVNo;
    protected global::System.Web.UI.WebControls.TextBox txtVDate;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnSave;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
