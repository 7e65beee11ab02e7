// Stands in for CrystalDecisions.Web.CrystalReportViewer (Crystal Reports, not served): a web control that
// shows the report given in ReportSource as HTML tables of the data the report was given.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Web
{
    public delegate void NavigateEventHandler(object source, NavigateEventArgs e);

    public class NavigateEventArgs : EventArgs
    {
    }

    public class CrystalReportViewer : WebControl
    {
        /// <summary>The report to show (a ReportDocument).</summary>
        public object ReportSource { get; set; }

        /// <summary>Declared for the pages' handlers; the whole report is shown on one page.</summary>
        public event NavigateEventHandler Navigate;

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            ReportDocument report = ReportSource as ReportDocument;
            if (report != null)
            {
                report.WriteHtml(writer);
            }
        }
    }
}
