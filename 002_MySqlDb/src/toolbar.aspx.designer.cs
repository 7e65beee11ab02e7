public partial class toolbar
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
}
