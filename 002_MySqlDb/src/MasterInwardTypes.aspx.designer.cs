// Controls of MasterInwardTypes.aspx that the code uses.
public partial class MasterInwardTypes
{
    protected global::Telerik.Web.UI.RadGrid dgData;
}
