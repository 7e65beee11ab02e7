// Controls of TrackChanges.aspx that the code uses.
public partial class TrackChanges
{
    protected global::System.Web.UI.WebControls.DropDownList ddlMainMenu;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubMenu;
    protected global::System.Web.UI.WebControls.Label lblDelete;
    protected global::System.Web.UI.WebControls.TextBox txtUpTo;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
