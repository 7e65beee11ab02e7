// Controls of SubFilterRelocation.aspx that the code uses.
public partial class SubFilterRelocation
{
    protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
    protected global::System.Web.UI.WebControls.TextBox txtTransportUsed;
    protected global::System.Web.UI.WebControls.TextBox txtFromDt;
    protected global::System.Web.UI.WebControls.CheckBox chkDt;
    protected global::System.Web.UI.WebControls.TextBox txtToDt;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
