public partial class AddVoucherVendor
{
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnasset;
    protected global::System.Web.UI.WebControls.TextBox txtVoucherVendorName;
    protected global::System.Web.UI.WebControls.TextBox txtVoucherVendorCode;
    protected global::System.Web.UI.WebControls.TextBox txtAddress;
    protected global::System.Web.UI.WebControls.TextBox txtCity;
    protected global::System.Web.UI.WebControls.TextBox txtPincode;
    protected global::System.Web.UI.WebControls.TextBox txtState;
    protected global::System.Web.UI.WebControls.TextBox txtCountry;
    protected global::System.Web.UI.WebControls.TextBox txtContactNo1;
    protected global::System.Web.UI.WebControls.TextBox txtContactNo2;
    protected global::System.Web.UI.WebControls.TextBox txtFax;
    protected global::System.Web.UI.WebControls.TextBox txtMobileNo;
    protected global::System.Web.UI.WebControls.TextBox txtEmail;
    protected global::System.Web.UI.WebControls.TextBox txtWebsite;
    protected global::System.Web.UI.WebControls.TextBox txtPAN;
    protected global::System.Web.UI.WebControls.TextBox txtServiceTaxNo;
    protected global::System.Web.UI.WebControls.TextBox txtVatTinNo;
    protected global::System.Web.UI.WebControls.TextBox txtExciseNo;
    protected global::System.Web.UI.WebControls.TextBox txtGSTNo;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
}
