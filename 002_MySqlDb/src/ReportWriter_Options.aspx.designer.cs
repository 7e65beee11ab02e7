// Controls of ReportWriter_Options.aspx that the code uses.
public partial class ReportWriter_Options
{
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.CheckBox chkInactive;
    protected global::System.Web.UI.WebControls.DropDownList ddlPageSize;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnStyle;
    protected global::System.Web.UI.WebControls.RadioButton rdoLandscape;
    protected global::System.Web.UI.WebControls.RadioButton rdoPortrait;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trName;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtTopMargin;
    protected global::System.Web.UI.WebControls.TextBox txtLeftMargin;
    protected global::System.Web.UI.WebControls.TextBox txtBottomMargin;
    protected global::System.Web.UI.WebControls.TextBox txtRightMargin;
}
