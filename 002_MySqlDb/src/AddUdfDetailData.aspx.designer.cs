// Controls of AddUdfDetailData.aspx that the code uses.
public partial class AddUdfDetailData
{
    protected global::System.Web.UI.WebControls.Label lblUDF;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
