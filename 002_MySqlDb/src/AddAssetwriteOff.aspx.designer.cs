public partial class AddAssetwriteOff
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ddlCommon;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtDate;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.TextBox txtRemarks;
    protected System.Web.UI.WebControls.Label lblGH;
    protected System.Web.UI.WebControls.Panel pnlDataEntry;
    protected Telerik.Web.UI.RadGrid dgData;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlButton;
    protected msg.ActionMessage ActionMessage1;
    protected Global Global1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIdD;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
}
