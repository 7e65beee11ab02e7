public partial class AddMeasurementUnit
{
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
