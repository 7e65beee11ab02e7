// Controls of Attachments_Show.aspx that the code uses.
public partial class Attachments_Show
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFile;
}
