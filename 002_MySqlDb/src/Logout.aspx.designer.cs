public partial class Logout
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
}
