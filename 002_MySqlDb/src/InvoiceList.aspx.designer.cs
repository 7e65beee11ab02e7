public partial class InvoiceList
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.DataGrid dgInvoice;
}
