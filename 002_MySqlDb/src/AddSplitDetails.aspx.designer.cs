// Controls of AddSplitDetails.aspx that the code uses.
public partial class AddSplitDetails
{
    protected global::System.Web.UI.WebControls.TextBox txtSplitDate;
    protected global::System.Web.UI.WebControls.TextBox txtCount;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::System.Web.UI.WebControls.RadioButton rdoNew;
    protected global::System.Web.UI.WebControls.RadioButton rdoOld;
    protected global::System.Web.UI.WebControls.Button btnDetailSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
