// Controls of ShowRates.aspx that the code uses.
public partial class ShowRates
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
}
