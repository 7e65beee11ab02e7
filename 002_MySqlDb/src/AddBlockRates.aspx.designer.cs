// Controls of AddBlockRates.aspx that the code uses.
public partial class AddBlockRates
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBlock;
    protected global::Telerik.Web.UI.RadGrid dgData;
}
