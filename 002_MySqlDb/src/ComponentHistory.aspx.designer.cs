// Controls of ComponentHistory.aspx that the code uses.
public partial class ComponentHistory
{
    protected global::SuperGrid.GridExtender GridExtender1;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Label lblAsset;
}
