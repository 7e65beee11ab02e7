// Controls of AddAssetRelocation.aspx that the code uses.
public partial class AddAssetRelocation
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.TextBox txtTransport;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Button btnReload;
    protected global::SuperGrid.GridExtender GridExtender1;
    protected global::System.Web.UI.WebControls.DataGrid dgIntermediate;
    protected global::System.Web.UI.WebControls.Button btnAdd;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
