// Controls of AddBlock.aspx that the code uses.
public partial class AddBlock
{
    protected global::System.Web.UI.WebControls.TextBox txtBlockName;
    protected global::System.Web.UI.WebControls.TextBox txtBlockCode;
    protected global::System.Web.UI.WebControls.DropDownList ddlHeadBlockName;
    protected global::System.Web.UI.WebControls.Button btnOhb;
    protected global::System.Web.UI.WebControls.Button btnReload;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBlockId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnasset;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
