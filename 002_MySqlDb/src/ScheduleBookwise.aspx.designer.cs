// Controls of ScheduleBookwise.aspx that the code uses.
public partial class ScheduleBookwise
{
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow TR1;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.CheckBox chkExcludeZeroCostAsset;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlFrom;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroupBy2;
    protected global::System.Web.UI.WebControls.DropDownList ddlReports;
    protected global::System.Web.UI.WebControls.DropDownList ddlTo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.Label lblPeriod;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.Label lblgroup;
    protected global::System.Web.UI.WebControls.Label lblgroup2;
    protected global::System.Web.UI.WebControls.Panel pnlSubmit;
    protected global::System.Web.UI.WebControls.RadioButtonList rblperiod;
    protected global::System.Web.UI.WebControls.RadioButtonList rdGroupDefintion;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trBook;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trGroupBy;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trGroupBy2;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trPeriodselection;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trReport;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trTo;
}
