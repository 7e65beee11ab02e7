// Controls of MasterDepartment.aspx that the code uses.
public partial class MasterDepartment
{
    protected global::Telerik.Web.UI.RadToolBar RadToolBar1;
    protected global::RightsControl.RightsManager RightsManager1;
}
