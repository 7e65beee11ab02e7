// Controls of BackupRestore.aspx that the code (class BR) uses.
public partial class BR
{
    protected global::System.Web.UI.WebControls.Panel pnlBackupMain;
    protected global::System.Web.UI.WebControls.Button btnBackup;
    protected global::System.Web.UI.WebControls.Panel pnlBackup;
    protected global::System.Web.UI.WebControls.HyperLink hplSave;
    protected global::System.Web.UI.WebControls.Panel pnlRestore;
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    protected global::System.Web.UI.WebControls.Button btnRestore;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
