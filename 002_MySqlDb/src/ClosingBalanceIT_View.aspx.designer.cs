// Controls of ClosingBalanceIT_View.aspx that the code uses.
public partial class ClosingBalanceIT_View
{
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriods;
    protected global::Telerik.Web.UI.RadGrid dgData;
}
