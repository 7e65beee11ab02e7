/*
 * Drives the asset reports end to end over HTTP. Each test seeds rows straight into the database
 * through Scalar, signs in with a fresh Site session, and fills a report page's form by postbacks.
 * It then reads the result from Print.aspx, a grid page or a downloaded file. The chosen report
 * lives in the server session, so the page that keeps it and the later Print call must share one
 * Site. Period and Asset are the shared seeders: periods are looked up before being inserted so
 * tests reuse them, while assets get unique RPT codes from Code and go again in Dispose after each
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Reports through the running site: a report page keeps its choice in Session["Reports"],
// Print.aspx fills the report from it (Reports.ReturnDsReports) and exports it through the Crystal
// stand-in to temp/; Download.aspx and tmp.aspx stream files. Logged in as the first company's admin.
[Collection("web")]
public class ReportTests : IDisposable
{
    /// <summary>The assets a test made (codes RPT...) go again: the evaluation copy holds 25.</summary>
    public void Dispose()
    {
        // The balances and cost rows are reached only through a join from tbl_assetdetails on the
        // RPT code, so this statement must run before the next one deletes those details. If the
        // order were reversed, these rows would be left behind with no code to find them by.
        Scalar("delete b, c from tbl_assetdetails d left join tbl_assetdetailbalances b on b.assetdetail_fid=d.assetdetail_pid left join tbl_assetcost c on c.assetdetail_fid=d.assetdetail_pid where d.assetcode like 'RPT%'");
        // Deletes each RPT detail together with its parent asset row. The periods and the RPT
        // category are not removed, so Period and Asset find and reuse them on the next run.
        Scalar("delete d, a from tbl_assetdetails d join tbl_assets a on a.asset_pid=d.asset_fid where d.assetcode like 'RPT%'");
        // AMC contracts are matched on their document number, which
        // AmcExpiryListsTheContractsEndingWithinTheDaysGiven sets to an RPT asset code. Their
        // detail rows go in the same statement through the left join.
        Scalar("delete m, d from tbl_assetamc m left join tbl_assetamcdetails d on d.assetamc_fid=m.assetamc_pid where m.amcdocno like 'RPT%'");
    }

    /// <summary>
    /// This is the name prefix ASP.NET gives controls inside the master page's content placeholder.
    /// Posted keys need it for the page to bind them, so ddlBook is posted as
    /// ctl00$ContentPlaceHolder1$ddlBook.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        /// <summary>
        /// Each test builds its own Site, so the session and its kept report never leak from one
        /// test into another.
        /// </summary>
        public Site() { AllFields = true; LogIn(WebSession.Password); }

        /// <summary>Signed in as the admin of a company of its own: the home page with its menu.</summary>
        public Site(int co, string user, string pwd)
        {
            AllFields = true;
            // Logs in to the company id that OwnCompany returned, with that company's own user,
            // instead of the shared admin.
            LogInAs(user, pwd, co);
        }

        /// <summary>Opens a report page and posts its form back with the given values.</summary>
        public string Post(string path, Dictionary<string, string> values)
        {
            // The page is fetched first so that PostBack has a current form to post back to.
            Get(path);
            var v = new Dictionary<string, string>();
            // Keys such as __EVENTTARGET or __EVENTARGUMENT pass unchanged; every other key gets
            // the P prefix, so callers write only the control id.
            foreach (var kv in values) v[kv.Key.StartsWith("__") ? kv.Key : P + kv.Key] = kv.Value;
            return PostBack(v, path);
        }

        /// <summary>Print.aspx as the report page opens it: the exported file's text ("" if none) and the page.</summary>
        public string Print(string export = null)
        {
            // Print.aspx builds the report from whatever the session holds. It only works after a
            // report page has kept its choice through the same Site.
            string page = Get("Print.aspx");
            // ddlExp and btnExp are posted without P, so Print.aspx's export controls sit outside
            // the content placeholder.
            if (export != null) page = PostBack(new Dictionary<string, string> { { "ddlExp", export }, { "btnExp", "Export" } });
            // The exported file's name is read from the hidden hdnFile field and HTML-decoded,
            // since it is taken from raw markup.
            string file = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            // An empty value means nothing was exported. The value "1" is what the rpt choice
            // leaves, with the report kept for the viewer page. Both are returned as they are,
            // with no download.
            if (file == "" || file == "1") return file;
            // Anything else is a file under the site's temp folder, fetched outside the session
            // with a plain WebClient.
            return new System.Net.WebClient().DownloadString(WebSession.Site + "temp/" + file);
        }
    }

    /// <summary>A period of book Book2 with one sub-period, in a year no other test uses; its ids.</summary>
    static int[] Period(int year)
    {
        // Looks the period up by its start date first, so every test asking for the same year
        // shares one Book2 period of company 1.
        object p = Scalar("select period_pid from tbl_periods where book_fid='Book2' and company_fid=1 and periodfrom=@p0", year + "-04-01");
        if (p == null)
            p = Scalar("insert into tbl_periods (book_fid, company_fid, periodfrom, periodto) values ('Book2', 1, @p0, @p1); select last_insert_id()", year + "-04-01", (year + 1) + "-03-31");
        // Takes the first sub-period the database returns for the period. A new one covering the
        // whole period is added only if there is none.
        object sp = Scalar("select subperiod_pid from tbl_subperiods where period_fid=@p0", p);
        if (sp == null)
            sp = Scalar("insert into tbl_subperiods (period_fid, company_fid, subperiodfrom, subperiodto) values (@p0, 1, @p1, @p2); select last_insert_id()", p, year + "-04-01", (year + 1) + "-03-31");
        // The caller gets [period id, sub-period id]. Report pages take one or the other in
        // ddlFrom/ddlTo depending on the page.
        return new[] { Convert.ToInt32(p), Convert.ToInt32(sp) };
    }

    /// <summary>An asset of category RPT at location 0 (the admin's locations are "0") with its cost in Book2 and its
    /// depreciation for the period's sub-period; its detail id.</summary>
    static int Asset(string code, int period, decimal cost, decimal dep)
    {
        // The ?? runs the insert only when the select returns null, so the RPT category is created
        // once and then reused.
        object cat = Scalar("select assetcategory_pid from tbl_assetcategory where assetcategorycode='RPT'")
            ?? Scalar("insert into tbl_assetcategory (assetcategorycode, assetcategoryname, company_fid) values ('RPT', 'RPT machines', 1); select last_insert_id()");
        object a = Scalar("insert into tbl_assets (assetcategory_fid, assetdescription, company_fid, location_fid) values (@p0, @p1, 1, 0); select last_insert_id()", cat, code);
        // Every asset gets purchase date 2020-04-01 and quantity 1. The description is the code
        // plus " lathe", which tests look for in report rows.
        object d = Scalar("insert into tbl_assetdetails (asset_fid, assetcode, assetdetaildescription, company_fid, purchasedate, quantity) values (@p0, @p1, @p2, 1, '2020-04-01', 1); select last_insert_id()", a, code, code + " lathe");
        Scalar("insert into tbl_assetcost (assetdetail_fid, book_fid, company_fid, cost) values (@p0, 'Book2', 1, @p1)", d, cost);
        // Writes one balance row for the period's lowest sub-period id, with closingbal = cost −
        // dep: 1000 and 250 give 750, with 365 days in use.
        Scalar("insert into tbl_assetdetailbalances (assetdetail_fid, book_fid, company_fid, period_fid, subperiod_fid, progcost, depreciation, closingbal, daysinuse) values (@p0, 'Book2', 1, @p1, (select min(subperiod_pid) from tbl_subperiods where period_fid=@p1), @p2, @p3, @p2 - @p3, 365)", d, period, cost, dep);
        // Returns the detail id, not the asset id, because the report filters (hdnFilterIds) name
        // details.
        return Convert.ToInt32(d);
    }

    /// <summary>
    /// Six uppercase hex digits from a new Guid follow the prefix. Codes starting with RPT are
    /// therefore unique per run and still match Dispose's like 'RPT%'.
    /// </summary>
    static string Code(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant(); }

    [Fact]
    public void RegisterPrintsTheFilteredAssetsOfThePeriod()
    {
        // Two assets share the same period, so the filter alone decides which of them reaches the
        // report.
        int[] period = Period(2091);
        string inside = Code("RPTR"), outside = Code("RPTX");
        int id = Asset(inside, period[0], 1000m, 250m);
        Asset(outside, period[0], 500m, 50m);
        var s = new Site();
        s.Get("RegisterBookwise.aspx?type=Register&pgID=81");
        // The book change is its own postback with ddlBook as event target. This lets the page
        // fill its period lists for Book2 before the sub-period ids are posted.
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        // hdnFilterIds has the form "report file|detail ids|codes" and names only the inside
        // asset. btnSetSession is the button that stores the choice in the session.
        s.PostBack(new Dictionary<string, string> { { P + "ddlFrom", period[1].ToString() }, { P + "ddlTo", period[1].ToString() },
            { P + "hdnFilterIds", "r_Register_Bookwise.rpt|" + id + "|" + inside }, { P + "btnSetSession", "" } });
        // After btnSetSession the page's hdnClose field reads 1, unlike the grid and common-filter
        // paths further down, which read 2.
        Assert.Contains("value=\"1\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        string report = s.Print();
        Assert.Contains("<h2>r_Register_Bookwise</h2>", report);
        Assert.Contains("<td>" + inside + "</td>", report);
        // Shows the filter held: the other asset of the same period and book is missing from the
        // report.
        Assert.DoesNotContain(outside, report);
        // 250 is the depreciation Asset wrote into the balance row.
        Assert.Contains("<td>250</td>", report);
    }

    [Fact]
    public void ShiftReportPrintsTheShiftDetailsReport()
    {
        var s = new Site();
        // This page's filter is just "0|", and its dates are posted as day/month/year text.
        s.Post("ShiftReport.aspx?pgID=93", new Dictionary<string, string> {
            { "hdnFilterIds", "0|" }, { "txtFromDt", "01/04/2020" }, { "txtToDt", "31/03/2021" }, { "btnSetSession", "" } });
        Assert.Contains("value=\"1\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        string report = s.Print();
        Assert.Contains("<h2>CrShiftDetails</h2>", report);
    }

    /// <summary>Keeps the register of one asset in the session through RegisterBookwise; the asset's code.</summary>
    static string KeepRegister(Site s)
    {
        // Works like the register test but posts on the caller's Site, so the kept report stays in
        // that session for the caller's Print calls.
        int[] period = Period(2091);
        string code = Code("RPTR");
        int id = Asset(code, period[0], 1000m, 250m);
        s.Get("RegisterBookwise.aspx?type=Register&pgID=81");
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        s.PostBack(new Dictionary<string, string> { { P + "ddlFrom", period[1].ToString() }, { P + "ddlTo", period[1].ToString() },
            { P + "hdnFilterIds", "r_Register_Bookwise.rpt|" + id + "|" + code }, { P + "btnSetSession", "" } });
        return code;
    }

    [Fact]
    public void PrintExportsInTheChosenFormatOrKeepsTheReportForTheViewer()
    {
        var s = new Site();
        string code = KeepRegister(s);
        // Each Print call exports the same kept report again, so one session serves pdf, xls and
        // rpt in turn.
        Assert.StartsWith("%PDF", s.Print("pdf"));
        string xls = s.Print("xls");
        // The xls export is tab-separated text that starts with the report's name. The asset code
        // appears as a cell between tabs.
        Assert.StartsWith("r_Register_Bookwise", xls);
        Assert.Contains("\t" + code + "\t", xls);
        // The rpt choice exports no file: hdnFile is left at 1 and the report is shown instead
        // through PrintCRV.aspx.
        Assert.Equal("1", s.Print("rpt"));
        Assert.Contains("<td>" + code + "</td>", s.Get("PrintCRV.aspx"));
    }

    [Fact]
    public void PrintWithoutAReportOrFromAnotherSiteExportsNothing()
    {
        var s = new Site();
        s.Get("Reports.aspx?type=Register");              // Reports.aspx drops the report kept before
        // With the kept report dropped, Print.aspx leaves hdnFile empty and Print returns "".
        Assert.Equal("", s.Print());
        KeepRegister(s);
        s.Url = "http://elsewhere.example/";               // another host's page: error page
        s.Get("PrintCRV.aspx");
        // A report is kept in the session just before, so the error page follows from the changed
        // Url and not from an empty session.
        Assert.EndsWith("/error.aspx", new Uri(s.Url).AbsolutePath);
    }

    [Fact]
    public void ScheduleListsTheReportsForItsTypeAndPrintsTheChosenOne()
    {
        // The insert from dual only runs when no Book1 period starts on 2091-04-01. Repeated runs
        // therefore keep a single row whose label the test matches.
        Scalar("insert into tbl_periods (book_fid, company_fid, periodfrom, periodto) select 'Book1', 1, '2091-04-01', '2092-03-31' from dual where not exists (select 1 from tbl_periods where book_fid='Book1' and periodfrom='2091-04-01')");
        var s = new Site();
        string page = s.Get("ScheduleITA.aspx?type=ScheduleITA&pgID=86");
        // Without the depreciation check box the page lists only the without-depreciation
        // schedule.
        Assert.Contains("value=\"crScheduleITAWithoutDep_General.rpt\"", page);
        Assert.DoesNotContain("crScheduleITAWithDep_General.rpt", page);
        // Ticking chkDepSep as the event target makes the page swap its report list for the
        // with-depreciation variant.
        page = s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "chkDepSep" }, { P + "chkDepSep", "on" } });
        Assert.Contains("value=\"crScheduleITAWithDep_General.rpt\"", page);
        // The year's option value is a database id. It is found by the option's visible label,
        // which comes from the Book1 period inserted above.
        string year = Regex.Match(page, "<option value=\"(\\d+)\">01-04-2091 To 31-03-2092</option>").Groups[1].Value;
        s.PostBack(new Dictionary<string, string> { { P + "chkDepSep", "on" }, { P + "ddlFinancialYear", year },
            { P + "ddlReports", "crScheduleITAWithDep_General.rpt" }, { P + "btnSubmit", "Submit" } });
        Assert.Contains("<h2>crScheduleITAWithDep_General</h2>", s.Print());
    }

    [Fact]
    public void TaxAuditReportKeepsItsTypeForTheNextExport()
    {
        Scalar("insert into tbl_periods (book_fid, company_fid, periodfrom, periodto) select 'Book1', 1, '2091-04-01', '2092-03-31' from dual where not exists (select 1 from tbl_periods where book_fid='Book1' and periodfrom='2091-04-01')");
        var s = new Site();
        string page = s.Get("ScheduleITA.aspx?type=3CD&pgID=86");
        string year = Regex.Match(page, "<option value=\"(\\d+)\">01-04-2091 To 31-03-2092</option>").Groups[1].Value;
        // The year, the report and Submit go in one postback, which keeps the 3CD report in the
        // session.
        s.PostBack(new Dictionary<string, string> { { P + "ddlFinancialYear", year }, { P + "ddlReports", "cr3CD_General.rpt" }, { P + "btnSubmit", "Submit" } });
        Assert.Contains("<h2>cr3CD_General</h2>", s.Print());
        // The second Print posts an htm export, so Print.aspx fills the report again from the
        // session.
        Assert.Contains("<h2>cr3CD_General</h2>", s.Print("htm"));   // main and subreport data again: the type is 3CD still
    }

    [Fact]
    public void MonthwiseDepreciationShowsAGridThatDownloadsAsCsvAndExcel()
    {
        // Uses year 2093, so the grid's heading dates come only from this period.
        int[] period = Period(2093);
        string code = Code("RPTM");
        int id = Asset(code, period[0], 800m, 120m);
        var s = new Site();
        s.Get("ScheduleBookwise.aspx?type=DepCalculationMonthwise&pgID=85");
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        // Unlike the register page, this one takes the period id rather than the sub-period id for
        // both ends of the range.
        s.PostBack(new Dictionary<string, string> { { P + "ddlFrom", period[0].ToString() }, { P + "ddlTo", period[0].ToString() },
            { P + "hdnFilterIds", "crDepCalculationMonthwise_General.rpt|" + id + "|" + code }, { P + "btnSetSession", "" } });
        Assert.Contains("value=\"2\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        // The grid page reads the data the previous postback kept in the session. Its heading is
        // built from the period's dates: 01-04-2093 to 31-03-2094.
        string grid = s.Get("DepriciationReports.aspx?PageType=period");
        Assert.Contains(code, grid);
        Assert.Contains("Dep for period 01-04-2093 - 31-03-2094", grid);
        // Posting the toolbar as event target with argument 0 triggers its first button. The
        // answer carries a Download.aspx link with the file name inside a quoted script string.
        string page = s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "0" } });
        // The name is cut at the closing single quote of that script string.
        string file = Regex.Match(page, "Download.aspx\\?IsFile=1&FileName=([^']*)'").Groups[1].Value;
        s.Get("Download.aspx?IsFile=1&FileName=" + HttpUtility.UrlEncode(file));
        // Download.aspx sends the file only when its own Button1 is posted. The text must hold the
        // code and the 120 depreciation.
        string csv = s.PostBack(new Dictionary<string, string> { { "Button1", "Download" } });
        Assert.Contains(code, csv);
        Assert.Contains("120", csv);
        s.UserAgent += " Chrome/120";                      // Chrome's branch: no file lies behind a session table
        // IsFile=0 streams the session table named dtdata rather than a file. Type=Excel gives
        // tab-separated rows headed by column titles.
        s.Get("Download.aspx?IsFile=0&Type=Excel&FileName=dtdata");
        string xls = s.PostBack(new Dictionary<string, string> { { "Button1", "Download" } });
        Assert.StartsWith("Asset Code\tAsset Description", xls);
        Assert.Contains(code + "\t" + code + " lathe", xls);
    }

    [Fact]
    public void UsefulLifeListsTheRemainingLifeAndExpiredAssetsOnlyWhenAsked()
    {
        string living = Code("RPTL"), expired = Code("RPTE");
        // Both assets are seeded in a single statement, and the update then sets the expiry date
        // on the detail id that Asset returns.
        Scalar("update tbl_assetdetails set estimatedlifeexpirydate='2099-07-01' where assetdetail_pid=@p0", Asset(living, Period(2091)[0], 100m, 10m));
        Scalar("update tbl_assetdetails set estimatedlifeexpirydate='2080-01-01' where assetdetail_pid=@p0", Asset(expired, Period(2091)[0], 100m, 10m));
        var s = new Site();
        s.Get("ReportAssetUsefulLife.aspx?pgID=97");
        // As of 2090-01-01, the living asset's expiry of 2099-07-01 lies 9 years and 6 months
        // ahead, and the expired one's date of 2080 lies behind.
        string grid = s.PostBack(new Dictionary<string, string> { { P + "txtdate", "2090-01-01" }, { P + "btnsubmit", "Show" } });
        // Whitespace is removed first, so the cells can be matched as one run whatever the
        // markup's layout.
        Assert.Matches("<td>" + living + "</td>.*<td>9</td><td>6</td><td>\\d+</td>", Regex.Replace(grid, "\\s+", ""));
        Assert.DoesNotContain(expired, grid);
        // The expired asset appears only when chkExpiredAsset is posted along with the same date.
        grid = s.PostBack(new Dictionary<string, string> { { P + "txtdate", "2090-01-01" }, { P + "chkExpiredAsset", "on" }, { P + "btnsubmit", "Show" } });
        Assert.Contains(expired, grid);
    }

    [Fact]
    public void AssetCardFromTheAssetPrintsAtOnce()
    {
        var s = new Site();
        // Opened from an asset's detail, this page goes straight on to Print.aspx, which is where
        // the final Url ends.
        s.Get("AssetCard.aspx?type=AssetCard&mode=AssetDetail&pid=1");
        Assert.EndsWith("/Print.aspx", new Uri(s.Url).AbsolutePath);
        string file = HttpUtility.HtmlDecode(Regex.Match(s.Html, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        // Here hdnFile holds a path under a folder named after the report, not a bare file name.
        Assert.StartsWith("crAssetCard_General_Report/", file);
    }

    [Fact]
    public void TmpStreamsAFileInlineAndDeletesIt()
    {
        // Goes four folders up from the test binaries to the site's temp folder, the only place
        // tmp.aspx serves from.
        string temp = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_MySqlDb/src/temp"));
        // One file sits inside temp and one in the system temp folder, so the test can compare how
        // each is treated.
        string path = Path.Combine(temp, Code("rpt") + ".pdf"), outside = Path.Combine(Path.GetTempPath(), Code("rpt") + ".pdf");
        File.WriteAllText(path, "%PDF-1.4 rpt");
        File.WriteAllText(outside, "%PDF-1.4 outside");
        var s = new Site();
        Assert.Equal("%PDF-1.4 rpt", s.Get("tmp.aspx?fname=" + HttpUtility.UrlEncode(path)));
        // Serving a file also deletes it from temp.
        Assert.False(File.Exists(path));
        string answer;                                     // a file outside temp/ is answered as a missing one: an error page
        // The page may answer with an error status that Get throws on. The message is then checked
        // in place of the body.
        try { answer = s.Get("tmp.aspx?fname=" + HttpUtility.UrlEncode(outside)); }
        catch (Exception e) { answer = e.Message; }
        Assert.DoesNotContain("%PDF-1.4 outside", answer);
        // The outside file is neither sent nor deleted, and the test removes it itself.
        Assert.True(File.Exists(outside));
        File.Delete(outside);
    }

    [Fact]
    public void ResidualValuesAreWorkedOutFromTheAssetsPercentOrAmount()
    {
        int[] period = Period(2091);
        string percent = Code("RPTP"), amount = Code("RPTA");
        // A residual of type % is a percent of cost: 5% of 1000 is worked out to 50.
        Scalar("update tbl_assetcost set residualvalue=5, residualtype='%' where assetdetail_fid=@p0", Asset(percent, period[0], 1000m, 10m));
        // A residual of type = is a fixed amount, so 30 stays 30 whatever the cost.
        Scalar("update tbl_assetcost set residualvalue=30, residualtype='=' where assetdetail_fid=@p0", Asset(amount, period[0], 1000m, 10m));
        var s = new Site();
        s.Get("ReportAssetCalculatedResidualValue.aspx?pgID=96");
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        // The book is posted first so that the period list holds Book2's periods. Whitespace is
        // then removed so whole rows can be matched.
        string grid = Regex.Replace(s.PostBack(new Dictionary<string, string> { { P + "ddlPeriod", period[0].ToString() }, { P + "btnsubmit", "Show" } }), "\\s+", "");
        Assert.Matches("<td>" + percent + "</td>.*<td>5</td><td>%</td><td>50</td></tr>", grid);
        Assert.Matches("<td>" + amount + "</td>.*<td>30</td><td>=</td><td>30</td></tr>", grid);
    }

    /// <summary>The first real choice (not the "0" placeholder) of a drop-down on the current page.</summary>
    static string First(string html, string list)
    {
        // Singleline lets .*? run across the lines of the option list. The lazy match stops at
        // this drop-down's own closing tag.
        string select = Regex.Match(html, "<select[^>]*name=\"" + Regex.Escape(P + list) + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
        // [^"0] skips empty values and every value starting with 0, including the "0" placeholder.
        // The result is "" when no other option exists.
        return Regex.Match(select, "<option[^>]*value=\"([^\"0][^\"]*)\"").Groups[1].Value;
    }

    // Each report page keeps its report (the one the common filter or its own list gives) in the session, and
    // Print.aspx prints that report; the fixed names and the impairment variant come from the pages' own code.
    [Theory]
    [InlineData("FAScheduleBookwise.aspx?type=ScheduleBW&pgID=80", "crSchedule_Cost.rpt|0|", "chkImp", "crSchedule_Cost_Impairment")]
    [InlineData("FAScheduleBookwise.aspx?type=ScheduleBW&pgID=80", "crSchedule_Cost.rpt|0|", "", "crSchedule_Cost")]
    [InlineData("ScheduleBookwise.aspx?type=DepCalculationNonIT&pgID=83", "crDepCalculationNonIT_General.rpt|0|", "", "crDepCalculationNonIT_General")]
    [InlineData("RegisterBookwiseGroup.aspx?type=RegisterGroup&pgID=82", "crRegisterGroup_General.rpt|0|", "", "crRegisterGroup_General")]
    [InlineData("DepComparisonReport.aspx?type=DepComparison&pgID=84", "crDepComparison_General.rpt|0|", "", "crDepComparison_General")]
    [InlineData("AcquisitionReportGroupwise.aspx?type=acquisitiondate&pgID=87", "crAcquisitionDateGroup1_General.rpt||", "", "crAcquisitionDateGroup1_General")]
    [InlineData("CapitalizationReport.aspx?type=report&reptype=Capital&pgID=89", "|0|", "", "crCapitalization_General")]
    [InlineData("OverrideReport.aspx?type=report&reptype=Override&pgID=94", "|0|", "", "crOverride_General")]
    [InlineData("RelocationReport.aspx?type=relocation&pgID=90", "crRelocationReport_General.rpt|0|", "", "crRelocationReport_General")]
    [InlineData("AssetExpiry.aspx?type=amc&pgID=92", "0|Book2|1|Actual", "", "R1ExpiryAMC_With_Details")]
    [InlineData("AssetCard.aspx?type=AssetCard&mode=Menu&pgID=98", "crAssetCard_General_Report.rpt|0|", "", "crAssetCard_General_Report")]
    public void ReportPagePrintsTheChosenReport(string page, string filter, string check, string report)
    {
        // Makes sure a Book2 period exists for the pages whose period lists read it.
        Period(2091);
        var s = new Site();
        // The common filter is posted first, on the same session, so the acquisition page finds
        // the book and query it needs.
        if (page.StartsWith("AcquisitionReportGroupwise"))     // its Submit opens the common filter, which keeps the book and the query
            s.Post("AssetFilter.aspx?type=report&reptype=acquisitiondategroup1", new Dictionary<string, string> { { "ddlBook", "Book2" }, { "ddlReports", "crAcquisitionDateGroup1_General.rpt" },
                { "btnSubmit", "Print" }, { "acq", "rdoDate" }, { "use", "rdoUsedateNone" }, { "exp", "rdoExpiryDateNone" } });
        string html = s.Get(page);
        // Only book lists that post back on change are posted as events. This refreshes the period
        // lists the way a user's change would.
        foreach (string book in new[] { "ddlBook", "ddlBook1" })
            if (Regex.IsMatch(html, "<select[^>]*name=\"" + Regex.Escape(P + book) + "\"[^>]*onchange"))
                html = s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + book }, { P + book, "Book2" } });
        // All three book list names are posted on every page. hdnFilterIds carries the case's
        // filter string.
        var post = new Dictionary<string, string> { { P + "hdnFilterIds", filter }, { P + "btnSetSession", "" }, { P + "ddlBook", "Book2" }, { P + "ddlBook1", "Book2" }, { P + "ddlBook2", "Book2" } };
        // First returns "" when a page has no such list or no real option, and then nothing is
        // posted for it.
        foreach (string list in new[] { "ddlFrom", "ddlTo" }) if (First(html, list) != "") post[P + list] = First(html, list);
        // The AMC expiry page also needs a report type, a date and the date radio choice before it
        // keeps a report.
        if (html.Contains("R1ExpiryAMC_With_Details.rpt")) { post[P + "ddlReportType"] = "R1ExpiryAMC_With_Details.rpt"; post[P + "txtDate"] = "01/01/2092"; post[P + "exp"] = "rdoDate"; }
        // Ticking chkImp on the schedule page makes the impairment variant of crSchedule_Cost the
        // one printed.
        if (check != "") post[P + check] = "on";
        s.PostBack(post);
        Assert.Contains("value=\"1\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        Assert.Contains("<h2>" + report + "</h2>", s.Print());
    }

    [Fact]
    public void CommonFilterListsTheReportsOfThePagesType()
    {
        var s = new Site();
        // Each reptype gives the common filter a different report list. The register list offers
        // r_Register_Bookwise.
        Assert.Contains("value=\"r_Register_Bookwise.rpt\"", s.Get("AssetFilter.aspx?type=report&reptype=Register"));
        string page = s.Get("AssetFilter.aspx?type=report&reptype=Schedule");
        Assert.Contains("value=\"crSchedule_Cost.rpt\"", page);
        // The schedule list leaves out the ITA schedules, which ScheduleITA.aspx offers instead.
        Assert.DoesNotContain("value=\"crScheduleITA", page);
        Assert.Contains("value=\"crDepCalculationNonIT_General.rpt\"", s.Get("AssetFilter.aspx?type=report&reptype=DepCalculationNonIT"));
        Assert.Contains("value=\"crCapital_General.rpt\"", s.Get("AssetFilter.aspx?type=report&reptype=Capital"));
    }

    [Fact]
    public void AcquisitionReportFromTheCommonFilterPrintsTheAssetsOfTheBook()
    {
        string code = Code("RPTQ");
        Asset(code, Period(2091)[0], 700m, 70m);
        var s = new Site();
        s.Get("AssetFilter.aspx?type=report&reptype=acquisitiondate&pgID=88");
        s.PostBack(new Dictionary<string, string> { { P + "ddlBook", "Book2" }, { P + "ddlReports", "crAcquisitionDate_General.rpt" }, { P + "btnSubmit", "Print" },
            { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" } });
        // Printing from the common filter leaves hdnClose at 2, yet the report is still kept for
        // Print.aspx.
        Assert.Contains("value=\"2\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        string report = s.Print();
        Assert.Contains("<h2>crAcquisitionDate_General</h2>", report);
        // The row has the code and description, then three cells of any content, then the 700 cost
        // from Asset.
        Assert.Matches("<td>" + code + "</td><td>" + code + " lathe</td>(<td>[^<]*</td>){3}<td>700</td>", report);
    }

    [Fact]
    public void ExportDataShowsTheKeptReportAndExportsItAsExcelAndCsv()
    {
        string code = Code("RPTD");
        Asset(code, Period(2091)[0], 640m, 64m);
        var s = new Site();
        s.Get("AssetFilter.aspx?type=report&reptype=acquisitiondate&pgID=88");
        s.PostBack(new Dictionary<string, string> { { P + "ddlBook", "Book2" }, { P + "ddlReports", "crAcquisitionDate_General.rpt" }, { P + "btnSubmit", "Print" },
            { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" } });
        // The export page shows the acquisition report that the common filter has just kept in the
        // session.
        string grid = s.Get("ExportData.aspx?type=AssetAquisition&name=Acquisitions");
        Assert.Matches("<td>" + code + "</td><td>" + code + " lathe</td>", grid);
        string xml = s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "0" } });
        // Toolbar button 0 answers with SpreadsheetML, recognised by its namespace, not with a
        // download link.
        Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", xml);
        Assert.Contains(code, xml);
        // The page is loaded again so the second toolbar button posts from a fresh form.
        s.Get("ExportData.aspx?type=AssetAquisition&name=Acquisitions");
        string page = s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "1" } });
        // The link carries a URL-encoded local path, which is decoded here and read straight from
        // disk.
        string file = HttpUtility.UrlDecode(Regex.Match(page, "Download.aspx\\?IsFile=1&FileName=([^'\\\\]*)").Groups[1].Value);
        Assert.Contains(code, File.ReadAllText(file));
    }

    [Fact]
    public void AmcExpiryListsTheContractsEndingWithinTheDaysGiven()
    {
        int[] period = Period(2091);
        string near = Code("RPTN"), far = Code("RPTF");
        var ids = new List<string>();
        // The contracts run 10 and 60 days from today, on either side of the 30 days posted below.
        foreach (var c in new[] { new { Code = near, Days = 10 }, new { Code = far, Days = 60 } })
        {
            int id = Asset(c.Code, period[0], 300m, 30m);
            ids.Add(id.ToString());
            // amcdocno is the asset code, so Dispose finds the contract by its RPT prefix.
            object amc = Scalar("insert into tbl_assetamc (amcdocno, amcdocdate, amcfrom, amcupto, amcamount, company_fid) values (@p0, curdate(), curdate(), curdate() + interval @p1 day, 90, 1); select last_insert_id()", c.Code, c.Days);
            Scalar("insert into tbl_assetamcdetails (assetamc_fid, assetdetail_fid, company_fid) values (@p0, @p1, 1)", amc, id);
        }
        var s = new Site();
        s.Get("AssetExpiry.aspx?type=amc&pgID=92");
        // hdnFilterIds joins both detail ids with commas before the book, 1 and Actual. The 30-day
        // window alone has to drop the far contract.
        s.PostBack(new Dictionary<string, string> { { P + "exp", "rdoDays" }, { P + "txtDays", "30" }, { P + "ddlReportType", "R1ExpiryAMC_With_Details.rpt" },
            { P + "hdnFilterIds", string.Join(",", ids) + "|Book2|1|Actual" }, { P + "btnSetSession", "" } });
        string report = s.Print();
        Assert.Contains("<td>" + near + "</td>", report);
        Assert.DoesNotContain(far, report);
    }

    // A filter report of the Reports menu (Asset Ledger, row 147) opens AssetFilter.aspx itself: no page opened it, so on Print
    // the filter's own script opens Print.aspx (common.js OpenPrint), which prints the company's asset.
    [Fact]
    public void FilterReportFromTheMenuOpensThePrintItself()
    {
        int co = OwnCompany("LEDGERCO", "ledgerPrint", "menu-Pw");
        // Dispose removes only RPT codes, so the company's assets are cleared here first. Each run
        // then starts with exactly one LEDGER1 asset.
        Scalar("delete c, d, a from tbl_assetdetails d join tbl_assets a on a.asset_pid=d.asset_fid left join tbl_assetcost c on c.assetdetail_fid=d.assetdetail_pid where d.company_fid=@p0", co);
        object a = Scalar("insert into tbl_assets (assetdescription, company_fid, location_fid) values ('LEDGER1', @p0, 0); select last_insert_id()", co);
        object d = Scalar("insert into tbl_assetdetails (asset_fid, assetcode, assetdetaildescription, company_fid, purchasedate, quantity) values (@p0, 'LEDGER1', 'LEDGER lathe', @p1, '2091-05-01', 1); select last_insert_id()", a, co);
        Scalar("insert into tbl_assetcost (assetdetail_fid, book_fid, company_fid, cost, usedate) values (@p0, 'Book2', @p1, 1234, '2091-05-01')", d, co);
        var s = new Site(co, "ledgerPrint", "menu-Pw");
        // The menu link's URL is read from the decoded home page, not written into the test.
        string url = Regex.Match(HttpUtility.HtmlDecode(s.Html), "MDI\\.Open\\('147','([^']*)'\\)").Groups[1].Value;
        s.Get(url + "&pgID=147&lvl=1");
        s.PostBack(new Dictionary<string, string> { { P + "ddlBook", "Book2" }, { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" },
            { P + "ddlReports", "crAssetLedger_General.rpt" }, { P + "btnSubmit", "Print" } });
        Assert.Contains("value=\"2\"", Regex.Match(s.Html, "<input[^>]*hdnClose[^>]*>").Value);
        // The script line that handles c == '2' must call OpenPrint() on its own. The character
        // class rejects a dot or a longer name before it.
        Assert.Matches("[^.\\w]OpenPrint\\(\\)", Regex.Match(s.Html, "[^\n]*c == '2'[^\n]*").Value);
        string report = s.Print();
        Assert.Contains("<h2>crAssetLedger_General</h2>", report);
        Assert.Contains("<td>LEDGER1</td>", report);
    }

    // Profit/Loss over a date range has its Reports menu row (152, under Reports as rows 130-151) and opens from it.
    [Fact]
    public void ProfitLossOpensFromItsReportsMenuRow()
    {
        int co = OwnCompany("PLMENUCO", "plMenu", "menu-Pw");
        var s = new Site(co, "plMenu", "menu-Pw");
        Assert.Contains("MDI.Open('152','FAMS/PLReport.aspx')", HttpUtility.HtmlDecode(s.Html));
        // The menu row's parent must be page 5.
        Assert.Equal(5, Convert.ToInt32(Scalar("select parentid from tbl_pages where page_id=152")));
        // Opens the page through its menu row's id and checks its own heading text.
        Assert.Contains("Profit/loss on", s.Get("FAMS/PLReport.aspx?pgID=152&lvl=1"));
    }
}
