// Controls of MasterActiveDirectory_Add.aspx that the code uses.
public partial class MasterActiveDirectory_Add
{
    protected global::System.Web.UI.WebControls.TextBox txtDomainController;
    protected global::System.Web.UI.WebControls.TextBox txtSchema;
    protected global::Telerik.Web.UI.RadTextBox txtIPAddress;
    protected global::Telerik.Web.UI.RadNumericTextBox txtPortno;
    protected global::Telerik.Web.UI.RadComboBox rcbType;
    protected global::Telerik.Web.UI.RadComboBox rcbAuthtype;
    protected global::System.Web.UI.WebControls.CheckBox chkUserGroup;
    protected global::Telerik.Web.UI.RadTextBox txtApplicableGroup;
    protected global::System.Web.UI.WebControls.CheckBox chkNested;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
