// Controls of AddSPLITTEDDetails.aspx that the code uses.
public partial class AddSPLITTEDDetails
{
    protected global::System.Web.UI.WebControls.Label lblCode;
    protected global::System.Web.UI.WebControls.Label lblCost;
    protected global::System.Web.UI.WebControls.Label lblDate;
    protected global::System.Web.UI.WebControls.Label lblUser;
    protected global::System.Web.UI.WebControls.Label lblLoc;
    protected global::System.Web.UI.WebControls.Label lblQty;
    protected global::System.Web.UI.WebControls.Label lblAmt;
    protected global::System.Web.UI.WebControls.Label lblDep;
    protected global::System.Web.UI.WebControls.TextBox txtDesc;
    protected global::System.Web.UI.WebControls.CheckBox chkRate;
    protected global::System.Web.UI.WebControls.CheckBox chkDep;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow trisparent;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::Telerik.Web.UI.RadGrid dgDataChildAsset;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::RightsControl.RightsManager RightsManager1;
}
