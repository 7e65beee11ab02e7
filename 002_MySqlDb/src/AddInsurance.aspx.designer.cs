// Controls of AddInsurance.aspx that the code uses.
public partial class AddInsurance
{
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.WebControls.TextBox txtDocNo;
    protected global::System.Web.UI.WebControls.TextBox txtDocDt;
    protected global::System.Web.UI.WebControls.DropDownList ddlInsuranceAuthority;
    protected global::System.Web.UI.WebControls.TextBox txtPolicyNo;
    protected global::System.Web.UI.WebControls.TextBox txtFrom;
    protected global::System.Web.UI.WebControls.TextBox txtUpTo;
    protected global::System.Web.UI.WebControls.TextBox txtValue;
    protected global::System.Web.UI.WebControls.TextBox txtPremium;
    protected global::System.Web.UI.WebControls.TextBox txtInsuranceRemarks;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
