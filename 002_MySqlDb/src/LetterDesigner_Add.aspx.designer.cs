// Controls of LetterDesigner_Add.aspx that the code uses.
public partial class LetterDesigner_Add
{
    protected global::System.Web.UI.WebControls.TextBox txtLetterCode;
    protected global::System.Web.UI.WebControls.TextBox txtLetterName;
    protected global::System.Web.UI.WebControls.TextBox txtLetterSubject;
    protected global::Telerik.Web.UI.RadComboBox ddlLetterType;
    protected global::System.Web.UI.WebControls.CheckBox chkIssuedOnce;
    protected global::System.Web.UI.WebControls.CheckBox chkActive;
    protected global::System.Web.UI.WebControls.Button btnInsert;
    protected global::Telerik.Web.UI.RadEditor edDesign;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
