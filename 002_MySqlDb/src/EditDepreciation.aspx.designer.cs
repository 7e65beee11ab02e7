// Controls of EditDepreciation.aspx that the code uses.
public partial class EditDepreciation
{
    protected global::System.Web.UI.WebControls.DropDownList ddlAsset;
    protected global::System.Web.UI.WebControls.TextBox txtOpening;
    protected global::System.Web.UI.WebControls.TextBox txtAddition;
    protected global::System.Web.UI.WebControls.TextBox txtSale;
    protected global::System.Web.UI.WebControls.TextBox txtDiscard;
    protected global::System.Web.UI.WebControls.TextBox txtWriteoff;
    protected global::System.Web.UI.WebControls.TextBox txtValueAdj;
    protected global::System.Web.UI.WebControls.TextBox txtDep;
    protected global::System.Web.UI.WebControls.TextBox txtDepDouble;
    protected global::System.Web.UI.WebControls.TextBox txtDepTriple;
    protected global::System.Web.UI.WebControls.TextBox txtDepAddl;
    protected global::System.Web.UI.WebControls.TextBox txtDepAdj;
    protected global::System.Web.UI.WebControls.TextBox txtClosing;
    protected global::System.Web.UI.WebControls.TextBox txtDays;
    protected global::System.Web.UI.WebControls.CheckBox chkLocked;
    protected global::System.Web.UI.WebControls.TextBox txtProgCost;
    protected global::System.Web.UI.WebControls.TextBox txtProgDep;
    protected global::System.Web.UI.WebControls.Panel pnlAsset;
    protected global::System.Web.UI.WebControls.TextBox txtAssetCost;
    protected global::System.Web.UI.WebControls.TextBox txtAccDep;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnBookID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnAssetID;
}
