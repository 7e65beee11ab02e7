// Controls of CategoryNature_Add.aspx that the code uses.
public partial class CategoryNature_Add
{
    protected global::System.Web.UI.WebControls.TextBox txtNature;
    protected global::System.Web.UI.WebControls.TextBox txtSubNature;
    protected global::System.Web.UI.WebControls.TextBox txtUsefullife;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
