// Controls of AddCompany2.aspx that the code uses.
public partial class AddCompany2
{
    protected global::System.Web.UI.WebControls.Table tblFields;
    protected global::System.Web.UI.WebControls.FileUpload fuLogo;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
}
