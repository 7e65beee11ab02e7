// Controls of DataImportStatus.aspx that the code uses.
public partial class DataImportStatus
{
    protected global::System.Web.UI.WebControls.Label lblLog;
}
