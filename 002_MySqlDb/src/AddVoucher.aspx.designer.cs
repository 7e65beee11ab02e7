// Controls of AddVoucher.aspx that the code uses.
public partial class AddVoucher
{
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Button btnSubmitVoucher;
    protected global::System.Web.UI.WebControls.DropDownList ddlVVendor;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected global::System.Web.UI.WebControls.TextBox txtCin;
    protected global::System.Web.UI.WebControls.TextBox txtVAmount;
    protected global::System.Web.UI.WebControls.TextBox txtVBillDate;
    protected global::System.Web.UI.WebControls.TextBox txtVBillNo;
    protected global::System.Web.UI.WebControls.TextBox txtVPODate;
    protected global::System.Web.UI.WebControls.TextBox txtVPONo;
    protected global::System.Web.UI.WebControls.TextBox txtVParticulars;
    protected global::System.Web.UI.WebControls.TextBox txtVRemarks;
    protected global::System.Web.UI.WebControls.TextBox txtVVoucherDate;
    protected global::System.Web.UI.WebControls.TextBox txtVoucherNo;
}
