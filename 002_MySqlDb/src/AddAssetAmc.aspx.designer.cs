// Controls of AddAssetAmc.aspx that the code uses.
public partial class AddAssetAmc
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.TextBox txtDocNo;
    protected global::System.Web.UI.WebControls.TextBox txtDocDate;
    protected global::System.Web.UI.WebControls.TextBox txtFrom;
    protected global::System.Web.UI.WebControls.TextBox txtTo;
    protected global::System.Web.UI.WebControls.TextBox txtAmount;
    protected global::System.Web.UI.WebControls.DropDownList ddlServiceProvider;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
