// Controls of RetrospectiveEffect_View.aspx that the code uses.
public partial class RetrospectiveEffect_View
{
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
