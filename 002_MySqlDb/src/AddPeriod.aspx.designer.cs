// Controls of AddPeriod.aspx that the code uses.
public partial class AddPeriod
{
    protected global::System.Web.UI.WebControls.DropDownList ddlData;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdFrom;
    protected global::System.Web.UI.WebControls.TextBox txtPeriodFrom;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton btnFrom;
    protected global::System.Web.UI.WebControls.TextBox txtPeriodTo;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trNoOfDays;
    protected global::Telerik.Web.UI.RadNumericTextBox txtNoOfDays;
    protected global::System.Web.UI.WebControls.CheckBox chkOpening;
    protected global::System.Web.UI.WebControls.CheckBox chkCustom;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
