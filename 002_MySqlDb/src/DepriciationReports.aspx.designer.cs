// Controls of DepriciationReports.aspx that the code uses.
public partial class ReportDepriciationCalMonthWise
{
    protected global::Telerik.Web.UI.RadGrid dgData;
}
