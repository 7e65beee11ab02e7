// Controls of Comman_Documents_Add.aspx (class AttachmentsComman_Documents_Add) that the code uses.
public partial class AttachmentsComman_Documents_Add
{
    protected global::System.Web.UI.WebControls.TextBox txtDocumentName;
    protected global::System.Web.UI.WebControls.FileUpload iupload;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
}
