// Controls of SubFilterInsurance.aspx that the code uses.
public partial class SubFilterInsurance
{
    protected global::System.Web.UI.WebControls.TextBox txtPolicyNo;
    protected global::System.Web.UI.WebControls.TextBox txtDocFromDt;
    protected global::System.Web.UI.WebControls.CheckBox chkDt;
    protected global::System.Web.UI.WebControls.TextBox txtDocToDt;
    protected global::System.Web.UI.WebControls.TextBox txtInsuraceFrom;
    protected global::System.Web.UI.WebControls.CheckBox chkIdt;
    protected global::System.Web.UI.WebControls.TextBox txtInsuranceTo;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
