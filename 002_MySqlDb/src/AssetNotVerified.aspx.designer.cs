public partial class AssetNotVerified
{
    protected System.Web.UI.WebControls.TextBox txtValue;
    protected System.Web.UI.WebControls.DropDownList ddlUnit;
    protected System.Web.UI.WebControls.Panel pnlVerification;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnClose;
    protected System.Web.UI.WebControls.Panel pnlSubmit;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSubFilter;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected System.Web.UI.WebControls.Button btnSetSession;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Panel pnlPanelContent;
}
