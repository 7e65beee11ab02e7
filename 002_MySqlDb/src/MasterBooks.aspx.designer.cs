// Controls of MasterBooks.aspx that the code uses.
public partial class MasterBooks
{
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
