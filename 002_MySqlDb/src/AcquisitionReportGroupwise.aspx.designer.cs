// Controls of AcquisitionReportGroupwise.aspx that the code uses.
public partial class AcquisitionReportGroupwise
{
    protected global::System.Web.UI.WebControls.Button btnClose;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroup;
    protected global::System.Web.UI.WebControls.DropDownList ddlGroupBy2;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected global::System.Web.UI.WebControls.Label lblgroup;
    protected global::System.Web.UI.WebControls.Label lblgroup2;
    protected global::System.Web.UI.WebControls.RadioButtonList rdGroupDefintion;
}
