// Controls of ClosingBalanceIT-Edit.aspx that the code uses.
public partial class ClosingBalanceIT_Edit
{
    protected global::System.Web.UI.WebControls.TextBox txtOpening;
    protected global::System.Web.UI.WebControls.TextBox txtAddition180;
    protected global::System.Web.UI.WebControls.TextBox txtAddition180_;
    protected global::System.Web.UI.WebControls.TextBox txtSale180;
    protected global::System.Web.UI.WebControls.TextBox txtSale180_;
    protected global::System.Web.UI.WebControls.TextBox txtAmountFull;
    protected global::System.Web.UI.WebControls.TextBox txtAmountHalf;
    protected global::System.Web.UI.WebControls.TextBox txtDepFull;
    protected global::System.Web.UI.WebControls.TextBox txtDepHalf;
    protected global::System.Web.UI.WebControls.TextBox txtAddlFull;
    protected global::System.Web.UI.WebControls.TextBox txtAddlHalf;
    protected global::System.Web.UI.WebControls.TextBox txtClosing;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
}
