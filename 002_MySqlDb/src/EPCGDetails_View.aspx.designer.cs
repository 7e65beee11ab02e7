// Controls of EPCGDetails_View.aspx that the code uses.
public partial class EPCGDetail_View
{
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnStatus;
}
