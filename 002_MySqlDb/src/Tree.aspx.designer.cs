public partial class tree
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnVal;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnText;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::System.Web.UI.WebControls.TreeView TreeView1;
    protected global::System.Web.UI.WebControls.Panel pnlDelete;
    protected global::System.Web.UI.WebControls.Button btnDelete;
}
