using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;

// The report writer through the running site (./start.sh), logged in as the first company's admin:
// ReportWriter_View lists the master reports (RW.xml, loaded by Verify Database) and the company's reports,
// ReportWriter saves a report's fields, ReportWriter_Conditions runs its query into the session and
// ReportWriter_Print exports the rows to temp\ as HTML, Excel, PDF or CSV.
[Collection("web")]
public class ReportWriterTests
{
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }
        public string Post(string path, string page, Dictionary<string, string> values) { Html = page; return PostBack(values, path); }
    }

    static string Hidden(string page, string id)
    {
        return HttpUtility.HtmlDecode(Regex.Match(page, "id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"").Groups[1].Value);
    }

    /// <summary>An asset of the company at no location (the admin's locations read as "0"), removed by the caller.</summary>
    static int AddAsset(string code)
    {
        int company = Convert.ToInt32(WebSession.Scalar("select company_pid from tbl_company where companycode = @p0", WebSession.Company));
        WebSession.Scalar("insert into tbl_assets (company_fid, location_fid, assetdescription) values (@p0, 0, @p1)", company, code);
        int asset = Convert.ToInt32(WebSession.Scalar("select max(asset_pid) from tbl_assets where assetdescription = @p0", code));
        WebSession.Scalar("insert into tbl_assetdetails (asset_fid, assetcode, assetdetaildescription, company_fid) values (@p0, @p1, @p2, @p3)", asset, code, "RW " + code, company);
        return asset;
    }

    static void RemoveAsset(int asset)
    {
        WebSession.Scalar("delete from tbl_assetdetails where asset_fid = @p0", asset);
        WebSession.Scalar("delete from tbl_assets where asset_pid = @p0", asset);
    }

    /// <summary>Saves a report on the master "Asset List" with the given fields; gives its id.</summary>
    static int SaveReport(Site site, string name, string conditions, params string[] fields)
    {
        string master = Convert.ToString(WebSession.Scalar("select rpt_pid from tbl_reportmaster where rptname = 'Asset List'"));
        string url = "ReportWriter.aspx?type=A&RptMainID=0&MasterID=" + master + "&pgID=99";
        string page = site.Get(url);
        var cols = new List<string>();
        foreach (string f in fields) cols.Add("{[FieldName:" + f + "],[FriendlyName:" + f + "],[DisplayName:" + f + "],[DisplayString:#" + f + "#],[FieldWidth:100],[DataType:text]}");
        site.Post(url, page, new Dictionary<string, string> {
            { P + "txtName", name }, { P + "txtHeading", name }, { P + "hdnDetails", string.Join(",", cols) },
            { P + "hdnGroup", "" }, { P + "hdnSort", "" }, { P + "hdnConditions", conditions }, { P + "btnSubmit", "Submit" } });
        return Convert.ToInt32(WebSession.Scalar("select rptmain_pid from tbl_reportmain where rptname = @p0", name));
    }

    /// <summary>Runs the report (conditions page) and exports it in the given format; gives the file's text.</summary>
    static string Print(Site site, int report, string format)
    {
        string master = Convert.ToString(WebSession.Scalar("select rpt_fid from tbl_reportmain where rptmain_pid = @p0", report));
        string query = "?RptMainID=" + report + "&MasterID=" + master + "&pgID=99";
        Assert.Equal("1", Hidden(site.Get("ReportWriter_Conditions.aspx" + query), "hdnStatus"));
        string page = site.Get("ReportWriter_Print.aspx" + query);
        page = site.Post("ReportWriter_Print.aspx" + query, page, new Dictionary<string, string> { { P + "ddlExp", format }, { P + "btnExp", "Export" } });
        string file = Hidden(page, "hdnFile");
        Assert.EndsWith("." + format, file);
        byte[] bytes = new System.Net.WebClient().DownloadData(WebSession.Site + "temp/" + file);
        if (format != "pdf") return System.Text.Encoding.UTF8.GetString(bytes);
        return System.Text.Encoding.ASCII.GetString(new iTextSharp.text.pdf.PdfReader(bytes).GetPageContent(1));
    }

    /// <summary>
    /// The job: the list offers the master report; a report saved with two of its fields is listed, and printing it
    /// gives the company's asset with those fields in each of the four formats.
    /// </summary>
    [Fact]
    public void Report_SavedListedAndPrintedInEachFormat()
    {
        var site = new Site();
        string code = "RW" + Guid.NewGuid().ToString("N").Substring(0, 8);
        int asset = AddAsset(code);
        try
        {
            Assert.Contains(">Asset List<", site.Get("ReportWriter_View.aspx?pgID=99&lvl=1"));
            int report = SaveReport(site, "Report " + code, "", "assetcode", "assetdetaildescription");
            Assert.True(report > 0);
            string master = Convert.ToString(WebSession.Scalar("select rpt_pid from tbl_reportmaster where rptname = 'Asset List'"));
            string list = site.Get("ReportWriter_View.aspx?pgID=99&lvl=1");
            list = site.Post("ReportWriter_View.aspx?pgID=99&lvl=1", list, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlRpt" }, { P + "ddlRpt", master } });
            Assert.Contains("Report " + code, list);
            foreach (string format in new[] { "html", "xls", "pdf", "csv" })
            {
                string text = Print(site, report, format);
                Assert.Contains(code, text);
                Assert.Contains("RW " + code, text);
            }
        }
        finally { RemoveAsset(asset); }
    }

    /// <summary>
    /// A PDF export of a report with no title, whose first row is the column header: the header repeats at the top of
    /// each page; it went alone into a table of its own, and the first asset's row repeated on every page instead.
    /// </summary>
    [Fact]
    public void Report_PdfWithoutTitleRepeatsTheHeaderOnEachPage()
    {
        DataTable report = new DataTable(), options = new DataTable(), fields = new DataTable();
        foreach (string c in new[] { "Code", "_RowType", "_Hidden", "_RowPos", "_GroupCol" }) report.Columns.Add(c);
        report.Rows.Add("Asset code", "RH", "0", "0", "");
        for (int i = 0; i < 150; i++) report.Rows.Add("Item row " + i.ToString("000"), i % 2 == 0 ? "I" : "AI", "0", "0", "");
        foreach (string c in new[] { "Style_ReportTitle", "Style_ReportHeader", "Style_GroupHeader", "Style_Item", "Style_Alternating", "Style_GroupFooter", "Style_ReportFooter",
            "MarginLeft", "MarginRight", "MarginTop", "MarginBottom", "papersize", "islandscape" }) options.Columns.Add(c);
        foreach (string c in new[] { "ColName", "FieldWidth", "RowPos", "IsGroupingField", "EnableHeaderStyle", "HeaderStyle", "EnableItemStyle", "ItemStyle",
            "EnableFooterStyle", "FooterStyle", "EnableSpecialCondition", "SpecialStyle" }) fields.Columns.Add(c);
        fields.Rows.Add("Code", "200", "0", "0", "0", "", "0", "", "0", "", "0", "");
        string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".pdf"), message;
        Assert.True(ReportExportEngine.ExportToPDF(report, options, fields, file, out message), message);
        var pdf = new iTextSharp.text.pdf.PdfReader(file);
        Assert.True(pdf.NumberOfPages > 1);
        string second = System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(2));
        Assert.Contains("Asset code", second);
        Assert.DoesNotContain("Item row 000", second);
    }

    /// <summary>Edit on the list takes the checked row's id from the cell that shows it and opens the report.</summary>
    [Fact]
    public void Report_EditFromTheListOpensIt()
    {
        var site = new Site();
        string name = "Report RE" + Guid.NewGuid().ToString("N").Substring(0, 8);
        int report = SaveReport(site, name, "", "assetcode");
        string master = Convert.ToString(WebSession.Scalar("select rpt_fid from tbl_reportmain where rptmain_pid = @p0", report));
        string list = site.Get("ReportWriter_View.aspx?pgID=99&lvl=1");
        list = site.Post("ReportWriter_View.aspx?pgID=99&lvl=1", list, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlRpt" }, { P + "ddlRpt", master } });
        string row = Regex.Match(list, "<tr[^>]*>((?:(?!</tr>).)*" + name + "(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline).Groups[1].Value;
        string cell = Regex.Match(list, "r\\.cells\\[(\\d+)\\]\\.textContent").Groups[1].Value;
        string id = Regex.Replace(Regex.Matches(row, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)[int.Parse(cell)].Groups[1].Value, "<[^>]*>", "").Trim();
        Assert.Equal(report.ToString(), id);
        Assert.Contains("value=\"" + name + "\"", site.Get("ReportWriter.aspx?type=E&RptMainID=" + id + "&MasterID=" + master + "&pgID=99&lvl=1"));
    }

    /// <summary>A new report opens with the master's default number format (as Update Master saves it), not its amount-in default.</summary>
    [Fact]
    public void Report_NewReportTakesTheMasterNumberFormat()
    {
        var site = new Site();
        string master = Convert.ToString(WebSession.Scalar("select rpt_pid from tbl_reportmaster where rptname = 'Asset List'"));
        WebSession.Scalar("update tbl_reportmaster set default_numberformat = '#,##0', default_amountin = '1000' where rpt_pid = @p0", master);
        try { Assert.Contains("<option selected=\"selected\" value=\"#,##0\">", site.Get("ReportWriter.aspx?type=A&RptMainID=0&MasterID=" + master + "&pgID=99")); }
        finally { WebSession.Scalar("update tbl_reportmaster set default_numberformat = null, default_amountin = null where rpt_pid = @p0", master); }
    }

    /// <summary>Copy on the list of a report saved without options gives a copy without options, not one pointing at another's.</summary>
    [Fact]
    public void Report_CopyOfAReportWithoutOptionsHasNone()
    {
        var site = new Site();
        string name = "Report CP" + Guid.NewGuid().ToString("N").Substring(0, 8);
        int report = SaveReport(site, name, "", "assetcode");
        string master = Convert.ToString(WebSession.Scalar("select rpt_fid from tbl_reportmain where rptmain_pid = @p0", report));
        string list = site.Get("ReportWriter_View.aspx?pgID=99&lvl=1");
        list = site.Post("ReportWriter_View.aspx?pgID=99&lvl=1", list, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlRpt" }, { P + "ddlRpt", master } });
        string row = Regex.Match(list, "<tr[^>]*>((?:(?!</tr>).)*" + name + "(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline).Groups[1].Value;
        site.Post("ReportWriter_View.aspx?pgID=99&lvl=1", list, new Dictionary<string, string> { { Regex.Match(row, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value, "on" },
            { P + "hdnName", name + " copy" }, { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "5" } });
        Assert.Equal("0", Convert.ToString(WebSession.Scalar("select ifnull(rptoption_fid, 0) from tbl_reportmain where rptname = @p0", name + " copy")));
    }

    /// <summary>A report whose condition names one asset code prints that asset and not the company's other assets.</summary>
    [Fact]
    public void Report_ConditionSelectsItsRows()
    {
        var site = new Site();
        string code = "RC" + Guid.NewGuid().ToString("N").Substring(0, 8);
        int chosen = AddAsset(code + "A"), other = AddAsset(code + "B");
        try
        {
            int report = SaveReport(site, "Report " + code, "{[FieldName:assetcode],[Condition:=],[Value:" + code + "A]}", "assetcode");
            string text = Print(site, report, "csv");
            Assert.Contains(code + "A", text);
            Assert.DoesNotContain(code + "B", text);
        }
        finally { RemoveAsset(chosen); RemoveAsset(other); }
    }
}
