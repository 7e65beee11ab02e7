// Controls of ScheduleITA.aspx that the code uses.
public partial class Schedule
{
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.CheckBox chkDepSep;
    protected global::System.Web.UI.WebControls.CheckBox chkExcludeZeroDep;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlFinancialYear;
    protected global::System.Web.UI.WebControls.DropDownList ddlReports;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trExclude;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trSeperate;
}
