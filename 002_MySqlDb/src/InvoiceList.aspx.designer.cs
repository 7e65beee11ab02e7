public partial class InvoiceList
{
    protected global::System.Web.UI.WebControls.DataGrid dgInvoice;
}
