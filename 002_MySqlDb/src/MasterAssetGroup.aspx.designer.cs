// Controls of MasterAssetGroup.aspx that the code uses.
public partial class MasterAssetGroup
{
    protected global::Telerik.Web.UI.RadGrid dgData;
}
