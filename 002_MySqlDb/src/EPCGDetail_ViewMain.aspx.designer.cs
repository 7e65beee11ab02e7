// Controls of EPCGDetail_ViewMain.aspx that the code uses.
public partial class EPCGDetail_ViewMain
{
    protected global::System.Web.UI.WebControls.DropDownList ddlSearch;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
}
