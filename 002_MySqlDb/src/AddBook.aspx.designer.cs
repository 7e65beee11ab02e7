// Controls of AddBook.aspx that the code uses.
public partial class AddBook
{
    protected global::System.Web.UI.WebControls.TextBox txtBookCode;
    protected global::System.Web.UI.WebControls.TextBox txtBookName;
    protected global::System.Web.UI.WebControls.CheckBox chkInUse;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
