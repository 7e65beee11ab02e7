public partial class tree
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnVal;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnText;
    protected global::System.Web.UI.WebControls.Label lblTitle;
    protected global::System.Web.UI.WebControls.TreeView TreeView1;
    protected global::System.Web.UI.WebControls.Panel pnlDelete;
    protected global::System.Web.UI.WebControls.Button btnDelete;
}
