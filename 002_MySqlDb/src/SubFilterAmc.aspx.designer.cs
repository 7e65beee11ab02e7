// Controls of SubFilterAmc.aspx that the code uses.
public partial class SubFilterAmc
{
    protected global::System.Web.UI.WebControls.TextBox txtDocNo;
    protected global::System.Web.UI.WebControls.TextBox txtFromDt;
    protected global::System.Web.UI.WebControls.CheckBox chkDt;
    protected global::System.Web.UI.WebControls.TextBox txtToDt;
    protected global::System.Web.UI.WebControls.TextBox txtAmcFrom;
    protected global::System.Web.UI.WebControls.CheckBox chkAmcDt;
    protected global::System.Web.UI.WebControls.TextBox txtAmcUpTo;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
