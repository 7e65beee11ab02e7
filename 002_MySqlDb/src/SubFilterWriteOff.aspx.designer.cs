// Controls of SubFilterWriteOff.aspx that the code uses.
public partial class SubFilterWriteOff
{
    protected global::System.Web.UI.WebControls.DropDownList ddlCommon;
    protected global::System.Web.UI.WebControls.TextBox txtFromDt;
    protected global::System.Web.UI.WebControls.CheckBox chkDt;
    protected global::System.Web.UI.WebControls.TextBox txtToDt;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
