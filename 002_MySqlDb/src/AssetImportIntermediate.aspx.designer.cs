// Controls of AssetImportIntermediate.aspx that the code uses.
public partial class AssetImportIntermediate
{
    protected global::System.Web.UI.WebControls.FileUpload iupload;
    protected global::System.Web.UI.WebControls.DropDownList ddlFileFormat;
    protected global::System.Web.UI.WebControls.CheckBox chkFristRowHeader;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
