// Controls of ShowImages.aspx that the code uses.
public partial class ShowImages
{
    protected global::MsdnMag.ImageControl diImage1;
    protected global::MsdnMag.ImageControl diImage2;
    protected global::MsdnMag.ImageControl diImage3;
    protected global::MsdnMag.ImageControl diImage4;
    protected global::MsdnMag.ImageControl diImage5;
    protected global::System.Web.UI.WebControls.Button btnModify1;
    protected global::System.Web.UI.WebControls.Button btnModify2;
    protected global::System.Web.UI.WebControls.Button btnModify3;
    protected global::System.Web.UI.WebControls.Button btnModify4;
    protected global::System.Web.UI.WebControls.Button btnModify5;
    protected global::System.Web.UI.WebControls.Button btnDelete1;
    protected global::System.Web.UI.WebControls.Button btnDelete2;
    protected global::System.Web.UI.WebControls.Button btnDelete3;
    protected global::System.Web.UI.WebControls.Button btnDelete4;
    protected global::System.Web.UI.WebControls.Button btnDelete5;
    protected global::System.Web.UI.WebControls.Panel pImage;
    protected global::System.Web.UI.WebControls.FileUpload fiUpload;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
}
