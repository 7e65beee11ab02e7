// Controls of delete_Tables.aspx that the code uses.
public partial class delete_Tables
{
    protected global::System.Web.UI.WebControls.TextBox txtServer;
    protected global::System.Web.UI.WebControls.TextBox txtPwd;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trDdl;
    protected global::System.Web.UI.WebControls.DropDownList ddlDatabase;
    protected global::System.Web.UI.WebControls.DataGrid dgData;
    protected global::SuperGrid.GridExtender GridExtender1;
    protected global::System.Web.UI.WebControls.Button btnDelete;
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.Panel pnlQry;
    protected global::System.Web.UI.WebControls.TextBox txtQuery;
    protected global::System.Web.UI.WebControls.Label lblUodate;
}
