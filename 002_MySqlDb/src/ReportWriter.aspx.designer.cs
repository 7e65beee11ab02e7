// Controls of ReportWriter.aspx that the code uses.
public partial class ReportWriter
{
    protected global::System.Web.UI.WebControls.TextBox txtName;
    protected global::System.Web.UI.WebControls.TextBox txtHeading;
    protected global::System.Web.UI.WebControls.CheckBox chkSummary;
    protected global::System.Web.UI.WebControls.TextBox txtFooterLeft;
    protected global::System.Web.UI.WebControls.TextBox txtFooterMiddle;
    protected global::System.Web.UI.WebControls.TextBox txtFooterRight;
    protected global::System.Web.UI.WebControls.DropDownList ddlNumFormat;
    protected global::System.Web.UI.WebControls.DropDownList ddlDateFormat;
    protected global::System.Web.UI.WebControls.DropDownList ddlAmountIn;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnUpdateMaster;
    protected global::System.Web.UI.WebControls.Button btnAdv;
    protected global::System.Web.UI.WebControls.Button btnPrint;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnMaster;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnDetails;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnGroup;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSort;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnConditions;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnRptMainID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnUpdated;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnUIPage;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnUdfField;
}
