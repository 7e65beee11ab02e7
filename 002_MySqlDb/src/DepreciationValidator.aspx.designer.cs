// Controls of DepreciationValidator.aspx that the code uses.
public partial class DepreciationValidator
{
    protected global::System.Web.UI.WebControls.Panel pnl1;
    protected global::System.Web.UI.WebControls.DropDownList ddlbook;
    protected global::System.Web.UI.WebControls.DropDownList ddlperiod;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
