/*
 * Exports a report that another page has already prepared. The report result, its field list and
 * its options are read from session. The export is written to a uniquely named file of the chosen
 * format in the temp folder. The file name is then put in hdnFile for the page to pick up. The
 * properties expose query-string values: the mode, the main report id and the master id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using FieldNames;

public partial class ReportWriter_Print : ViewStateToFS.BasePageViewState
{       
        public string Mode
        {
            get
            {
                // Null when the query string has no "type".
                return Request.QueryString["type"];
            }
        }
        public int RptMainID
        {
            get
            {
                if (Request.QueryString["RptMainID"] != null)
                {
                    // When present, the query value is copied to ViewState, so later reads that
                    // lack it still return the last id seen.
                    ViewState["RptMainID"]=Request.QueryString["RptMainID"];
                }
                return Conversion.C.Int(ViewState["RptMainID"]);
            }
            set
            {
                ViewState["RptID"] = value;
            }
        }
        public string MasterID
        {
            get
            {
                return Conversion.C.Str(Request.QueryString["MasterID"]);
            }
        }
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Tells browsers and proxies not to cache the page.
        Response.CacheControl = "no-cache";
    }
    

    public void PrintReport()
    {
        // The three tables must already be in session under these keys. A missing key gives null
        // here, which is passed on to the export call.
        DataTable dtResult = (DataTable)Session["dtReport"];
        DataTable dtRptFields = (DataTable)Session["dtFields"];
        DataTable dtParam = (DataTable)Session["dtOptions"];
        string s = "";
        string ReportPath = "";
        string temp="";
        if (ddlExp.SelectedValue == "html")
        {
            // A unique name keeps exports from different users or runs from overwriting each other
            // in the shared temp folder.
            temp = AppManager.GetUniqueString() + ".html";
            ReportPath = HttpContext.Current.Server.MapPath(@"temp\" + temp);
            ReportExportEngine.ExportToHTML(dtResult, dtParam, dtRptFields, ReportPath, out s);
        }
        else if (ddlExp.SelectedValue == "xls")
        {
            temp = AppManager.GetUniqueString() + ".xls";
            ReportPath = HttpContext.Current.Server.MapPath(@"temp\" + temp);
            ReportExportEngine.ExportToEXCEL(dtResult, dtParam, dtRptFields, ReportPath, out s);
        }
        else if (ddlExp.SelectedValue == "pdf")
        {
            temp = AppManager.GetUniqueString() + ".pdf";
            ReportPath = HttpContext.Current.Server.MapPath(@"temp\" + temp);
            ReportExportEngine.ExportToPDF(dtResult, dtParam, dtRptFields, ReportPath, out s);
        }
        else if (ddlExp.SelectedValue == "csv")
        {
            temp = AppManager.GetUniqueString() + ".csv";
            ReportPath = HttpContext.Current.Server.MapPath(@"temp\" + temp); 
            // The CSV export writes only the result table, without the field list or the options
            // used by the other formats.
            DataTable dtResultnew=dtResult;
            ExportToCSV exptocsv=new ExportToCSV ();
            exptocsv.ExportToCSV1(dtResultnew, ReportPath); 
        }
        // If the selected format matches none of the branches, temp is still empty, so hdnFile is
        // cleared and no file is written.
        hdnFile.Value = temp;
    }

    /// <summary>
    /// function to export the data.
    /// </summary>
    protected void btnExp_Click(object sender, EventArgs e)
    {
        PrintReport();
    }
}
