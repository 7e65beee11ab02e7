// Controls of OpeningBalances.aspx that the code uses.
public partial class OpeningBalances
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriods;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubPeriods;
    protected global::System.Web.UI.WebControls.CheckBox chkShowChild;
    protected global::System.Web.UI.WebControls.Label lblPeriodLocked;
    protected global::System.Web.UI.WebControls.CheckBox chkSel;
    protected global::System.Web.UI.WebControls.CheckBox chkAll;
    protected global::Telerik.Web.UI.RadGrid dgData;
}
