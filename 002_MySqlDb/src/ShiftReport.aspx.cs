using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Conversion;

using FieldNames;
using System.Data.OleDb;

public partial class ShiftReport : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {

        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter()");
        btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
        if (!IsPostBack)
        {
            LoadReports("AssetBarcode");
        }

    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable Reports = new Hashtable();
        if (Session["Reports"] != null)
        {
            Reports = (Hashtable)Session["Reports"];
        }
        string FilteredIds = hdnFilterIds.Value;
        Reports["type"] = "AssetShift";
        // Only the text before the first '|' is used. An empty hidden field still gives one empty
        // element, so filter[0] always exists.
        string[] filter = FilteredIds.Split('|');
        Reports["repname"] = "CrShiftDetails.rpt";
        Reports["commonfilterids"] = filter[0];
        Reports["DateFrom"] = txtFromDt.Text;
        Reports["DateTo"] = txtToDt.Text;
        // Values come from LoadReports: "1" means With Details and "0" means Without Details.
        Reports["ShowDetails"] = C.Bool(ddlReportType.SelectedValue);       
        Session["Reports"] = Reports;
        // Setting this to 1 signals the page script to close once the report settings are stored
        // in the session.
        hdnClose.Value = "1";
    }
    public void LoadReports(string reptype)
    {
        ddlReportType.Items.Clear();
        ddlReportType.Items.Add(new ListItem("With Details", "1"));
        ddlReportType.Items.Add(new ListItem("Without Details", "0"));
    }
}
