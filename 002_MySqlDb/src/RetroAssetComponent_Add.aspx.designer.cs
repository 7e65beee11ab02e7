// Controls of RetroAssetComponent_Add.aspx that the code uses.
public partial class RetroAssetComponent_Add
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DropDownList ddlSubPeriods;
    protected global::System.Web.UI.WebControls.TextBox txtDC;
    protected global::System.Web.UI.WebControls.TextBox txtRemarks;
    protected global::System.Web.UI.WebControls.CheckBox chkUpdate;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnUpdateOld;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnComps;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
