// Controls of AssignRights.aspx that the code uses.
public partial class AssignRights
{
    protected global::System.Web.UI.WebControls.DropDownList ddlRoles;
    protected global::System.Web.UI.WebControls.DataGrid dgData;
    protected global::SuperGrid.GridExtender GridExtender1;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
