// Controls of Attachments_Documents_Add.aspx that the code uses.
public partial class Attachments_Documents_Add
{
    protected global::System.Web.UI.WebControls.TextBox txtDocumentName;
    protected global::System.Web.UI.WebControls.FileUpload iupload;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
}
