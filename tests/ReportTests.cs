using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Reports (issue 13) through the running site: a report page keeps its choice in Session["Reports"],
// Print.aspx fills the report from it (Reports.ReturnDsReports) and exports it through the Crystal
// stand-in to temp/; Download.aspx and tmp.aspx stream files. Logged in as the first company's admin.
[Collection("web")]
public class ReportTests
{
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }

        /// <summary>Opens a report page and posts its form back with the given values.</summary>
        public string Post(string path, Dictionary<string, string> values)
        {
            Get(path);
            var v = new Dictionary<string, string>();
            foreach (var kv in values) v[kv.Key.StartsWith("__") ? kv.Key : P + kv.Key] = kv.Value;
            return PostBack(v, path);
        }

        /// <summary>Print.aspx as the report page opens it: the exported file's text ("" if none) and the page.</summary>
        public string Print(string export = null)
        {
            string page = Get("Print.aspx");
            if (export != null) page = PostBack(new Dictionary<string, string> { { "ddlExp", export }, { "btnExp", "Export" } });
            string file = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            if (file == "" || file == "1") return file;
            return new System.Net.WebClient().DownloadString(WebSession.Site + "temp/" + file);
        }
    }

    [Fact]
    public void ShiftReportPrintsTheShiftDetailsReport()
    {
        var s = new Site();
        s.Post("ShiftReport.aspx?pgID=93", new Dictionary<string, string> {
            { "hdnFilterIds", "0|" }, { "txtFromDt", "01/04/2020" }, { "txtToDt", "31/03/2021" }, { "btnSetSession", "" } });
        Assert.Contains("value=\"1\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        string report = s.Print();
        Assert.Contains("<h2>CrShiftDetails</h2>", report);
    }
}
