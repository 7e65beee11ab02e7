public partial class ViewReminders
{
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnWildCard;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.WebControls.Panel pnlHead;
    protected global::System.Web.UI.WebControls.CheckBox chkDate;
    protected global::System.Web.UI.WebControls.Label lblFrom;
    protected global::System.Web.UI.WebControls.TextBox txtFrom;
    protected global::System.Web.UI.WebControls.Label lblTo;
    protected global::System.Web.UI.WebControls.TextBox txtTo;
    protected global::System.Web.UI.WebControls.Button btnRefresh;
    protected global::Telerik.Web.UI.RadTabStrip tabCourse;
    protected global::System.Web.UI.WebControls.Panel pnlType;
    protected global::System.Web.UI.WebControls.DropDownList ddlType;
    protected global::Telerik.Web.UI.RadToolBar RadToolBar1;
    protected global::Telerik.Web.UI.RadGrid dgData;
}
