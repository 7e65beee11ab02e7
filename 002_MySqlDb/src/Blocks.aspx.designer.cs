// Controls of Blocks.aspx that the code uses.
public partial class Blocks
{
    protected global::Telerik.Web.UI.RadGrid dgData;
}
