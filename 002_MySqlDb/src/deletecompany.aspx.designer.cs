public partial class deletecompany
{
    protected global::System.Web.UI.WebControls.Label lblMsg;
    protected global::System.Web.UI.WebControls.DropDownList ddlDatabaseName;
    protected global::System.Web.UI.WebControls.DropDownList ddlCompany;
    protected global::System.Web.UI.WebControls.Button btnDel;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
