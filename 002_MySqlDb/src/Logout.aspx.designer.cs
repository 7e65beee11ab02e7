public partial class Logout
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
}
