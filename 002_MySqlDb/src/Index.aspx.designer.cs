public partial class Home
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnVersion;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::MsdnMag.ImageControl imgCompanyLogo;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Button btnRefresh;
    protected global::System.Web.UI.WebControls.DataGrid dgData;
}
