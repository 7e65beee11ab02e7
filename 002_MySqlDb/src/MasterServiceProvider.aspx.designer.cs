public partial class MasterServiceProvider
{
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected global::Telerik.Web.UI.RadGrid dgData;
}
