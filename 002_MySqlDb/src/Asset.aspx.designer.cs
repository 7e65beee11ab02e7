// Controls of Asset.aspx that the code uses.
public partial class Asset
{
    protected global::Telerik.Web.UI.RadToolBar RadToolBar1;
    protected global::System.Web.UI.WebControls.Button btnFilter;
    protected global::System.Web.UI.WebControls.CheckBox chkCode;
    protected global::System.Web.UI.WebControls.CheckBox chkCopyAttachments;
    protected global::System.Web.UI.WebControls.CheckBox chkCopyImages;
    protected global::System.Web.UI.WebControls.CheckBox chkCopyUDF;
    protected global::System.Web.UI.WebControls.CheckBox chkCopyVoucher;
    protected global::System.Web.UI.WebControls.CheckBox chkExcludeDiscard;
    protected global::System.Web.UI.WebControls.CheckBox chkExcludeSale;
    protected global::System.Web.UI.WebControls.DropDownList ddlSearch;
    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds2;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnMode;
    protected global::System.Web.UI.WebControls.LinkButton lbnCK_NEW;
    protected global::System.Web.UI.WebControls.LinkButton lbnMK_Add;
    protected global::System.Web.UI.WebControls.LinkButton lbnMK_New;
    protected global::System.Web.UI.WebControls.Panel pnlChecker;
    protected global::System.Web.UI.WebControls.Panel pnlMaker;
    protected global::System.Web.UI.HtmlControls.HtmlTableCell tdWf;
    protected global::System.Web.UI.WebControls.TextBox txtCode;
    protected global::System.Web.UI.WebControls.TextBox txtCount;
    protected global::System.Web.UI.WebControls.TextBox txtPager;
    protected global::System.Web.UI.WebControls.TextBox txtSearch;
}
