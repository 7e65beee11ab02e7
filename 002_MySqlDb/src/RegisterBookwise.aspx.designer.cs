// Controls of RegisterBookwise.aspx that the code uses.
public partial class RegisterBookwise
{
    protected global::System.Web.UI.WebControls.CheckBox ChkDepreciationDetail;
    protected global::System.Web.UI.WebControls.CheckBox ChkIncludeAssetsUsedUpto;
    protected global::System.Web.UI.WebControls.CheckBox ChkIncludeSaleDiscard;
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.CheckBox chkExcludeZeroCostAsset;
    protected global::System.Web.UI.WebControls.CheckBox chkshowchildassets;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlFrom;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddlReports;
    protected global::System.Web.UI.WebControls.DropDownList ddlTo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.Label lblPeriod;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.Panel pnlSubmit;
    protected global::System.Web.UI.WebControls.RadioButtonList rdReportType;
    protected global::Telerik.Web.UI.RadListBox rlbCompany;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trAssetsSeperately;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trBook;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trCompany;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trGroupBy;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trReport;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trTo;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trdepreciationdetail;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trexporttoexcel;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trfrom;
    protected global::System.Web.UI.WebControls.TextBox txtUsedDate;
}
