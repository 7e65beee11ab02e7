// Controls of ViewPL.aspx that the code uses.
public partial class ViewPL
{
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.WebControls.DataGrid dgIntermediate;
    protected global::SuperGrid.GridExtender GridExtender1;
    protected global::System.Web.UI.WebControls.Button btnPrint;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
}
