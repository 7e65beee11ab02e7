public partial class SubFilterDiscard
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label lblDis;
    protected System.Web.UI.WebControls.TextBox txtFromDt;
    protected System.Web.UI.WebControls.CheckBox chkDt;
    protected System.Web.UI.WebControls.TextBox txtToDt;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlButton;
    protected System.Web.UI.WebControls.Panel pnlFilter;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnCriteria;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
