public partial class AddHeadCategory
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtHeadBlock;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlSubmit;
    protected System.Web.UI.WebControls.Panel pnlDataEntry;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
