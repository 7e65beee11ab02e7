// Controls of MstDepreciationMethods.aspx that the code uses.
public partial class MasterDepreciationMethods
{
    protected global::Telerik.Web.UI.RadGrid dgData;
}
