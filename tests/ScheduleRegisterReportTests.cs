using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Schedules and registers in a company of their own: two Book2 periods (the first in two half-year
// sub-periods), two assets at two locations with their depreciation, one asset of another company beside them. Each report
// is opened from its menu row, kept in the session by its page and printed by Print.aspx or shown by ExportData.
[Collection("web")]
public class ScheduleRegisterReportTests
{
    const string P = "ctl00$ContentPlaceHolder1$", U = "SCHEDUSER", Pw = "sched-Pw";
    // This class's company and another one beside it, each with its own admin.
    static readonly int Co, Other;
    static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 5).ToUpperInvariant();
    // Sub-periods of the first period (half years) and of the second.
    static readonly int S1, S2, S3;
    static readonly string CodeA = "SCHA" + Run, CodeB = "SCHQ" + Run, CodeOther = "SCHO" + Run, LocA = "SCHLA" + Run, LocB = "SCHLB" + Run;

    /// <summary>
    /// The insert and select run as one command, so last_insert_id gives this insert's key on the
    /// same connection.
    /// </summary>
    static int Id(string sql, params object[] args) { return Convert.ToInt32(Scalar(sql + "; select last_insert_id()", args)); }

    /// <summary>A company and its admin, made by the code's own sp_company once; its id.</summary>
    static int Company(string code, string user, string pwd)
    {
        int co = OwnCompany(code, user, pwd);
        // This delete finds balance and cost rows through tbl_assetdetails, so it must run before
        // the next line removes those rows. Otherwise they would be left behind and this company's
        // reports could show rows from an earlier run.
        Scalar("delete b, c from tbl_assetdetails d left join tbl_assetdetailbalances b on b.assetdetail_fid=d.assetdetail_pid left join tbl_assetcost c on c.assetdetail_fid=d.assetdetail_pid where d.company_fid=@p0", co);
        Scalar("delete d, a from tbl_assetdetails d join tbl_assets a on a.asset_pid=d.asset_fid where d.company_fid=@p0", co);
        return co;
    }

    /// <summary>The company's Book2 sub-period (and its period) of the dates, made once; its id.</summary>
    static int Sub(int co, string periodFrom, string periodTo, string from, string to)
    {
        // An existing period is reused, so S1 and S2 share one period and periodTo is ignored the
        // second time. A sub-period is matched by its period and start date only.
        object p = Scalar("select period_pid from tbl_periods where book_fid='Book2' and company_fid=@p0 and periodfrom=@p1", co, periodFrom)
            ?? Id("insert into tbl_periods (book_fid, company_fid, periodfrom, periodto) values ('Book2', @p0, @p1, @p2)", co, periodFrom, periodTo);
        object sp = Scalar("select subperiod_pid from tbl_subperiods where period_fid=@p0 and subperiodfrom=@p1", p, from);
        return Convert.ToInt32(sp ?? Id("insert into tbl_subperiods (period_fid, company_fid, subperiodfrom, subperiodto) values (@p0, @p1, @p2, @p3)", p, co, from, to));
    }

    /// <summary>
    /// This runs once for the class, and every fact reads the data it makes.
    /// </summary>
    static ScheduleRegisterReportTests()
    {
        Co = Company("SCHEDCO", U, Pw);
        Other = Company("SCHEDOTHERCO", "SCHEDOTHERUSER", "schedother-Pw");
        S1 = Sub(Co, "2091-04-01", "2092-03-31", "2091-04-01", "2091-09-30");
        S2 = Sub(Co, "2091-04-01", "2092-03-31", "2091-10-01", "2092-03-31");
        S3 = Sub(Co, "2092-04-01", "2093-03-31", "2092-04-01", "2093-03-31");
        int la = Id("insert into tbl_location (locationname, locationcode, location_parentid, company_fid) values (@p0, @p0, 0, @p1)", LocA, Co);
        int lb = Id("insert into tbl_location (locationname, locationcode, location_parentid, company_fid) values (@p0, @p0, 0, @p1)", LocB, Co);
        // A: cost 1000 with 50 depreciation before, bought 2090; B: cost 600 bought in the first half of 2091.
        Asset(Co, CodeA, la, "2090-06-01", 1000m, new[] { S1, S2, S3 }, new[] { 50m, 145m, 230m }, new[] { 95m, 85m, 160m });
        // Each depreciation-at-start is the previous start plus the previous depreciation. For B
        // that is 0, 60, then 60 + 54 = 114; for A it is 50, 50 + 95 = 145, then 145 + 85 = 230.
        Asset(Co, CodeB, lb, "2091-05-10", 600m, new[] { S1, S2, S3 }, new[] { 0m, 60m, 114m }, new[] { 60m, 54m, 97m });
        Asset(Other, CodeOther, 0, "2091-05-10", 700m, new[] { Sub(Other, "2091-04-01", "2092-03-31", "2091-04-01", "2092-03-31") }, new[] { 0m }, new[] { 70m });
    }

    /// <summary>An asset with its Book2 cost and one balance row a sub-period.</summary>
    static void Asset(int co, string code, int loc, string bought, decimal cost, int[] subs, decimal[] depAtStart, decimal[] dep)
    {
        int a = Id("insert into tbl_assets (assetdescription, company_fid, location_fid) values (@p0, @p1, @p2)", code, co, loc);
        int d = Id("insert into tbl_assetdetails (asset_fid, assetcode, assetdetaildescription, company_fid, purchasedate, quantity) values (@p0, @p1, @p1, @p2, @p3, 1)", a, code, co, bought);
        Scalar("insert into tbl_assetcost (assetdetail_fid, book_fid, company_fid, cost, usedate) values (@p0, 'Book2', @p1, @p2, @p3)", d, co, cost, bought);
        for (int i = 0; i < subs.Length; i++)
            Scalar("insert into tbl_assetdetailbalances (assetdetail_fid, book_fid, company_fid, period_fid, subperiod_fid, progcost, progdep, depreciation, closingbal, daysinuse) "
                + "values (@p0, 'Book2', @p1, (select period_fid from tbl_subperiods where subperiod_pid=@p2), @p2, @p3, @p4, @p5, @p3 - @p4 - @p5, 180)", d, co, subs[i], cost, depAtStart[i], dep[i]);
    }

    class Site : WebSession.Browser
    {
        public string Home;
        public Site(string user = U, string pwd = Pw, int co = 0)
        {
            AllFields = true;
            // A co of 0 means this class's company.
            Home = LogInAs(user, pwd, co == 0 ? Co : co);
        }

        /// <summary>Opens the menu row of url (MDI.Open(pgID, url)), Book2 chosen where the page has a book list.</summary>
        public string Open(string url, bool book = true)
        {
            // The menu HTML writes apostrophes as &#39;, and url must be given as it appears
            // there, e.g. with &amp;.
            Match m = Regex.Match(Home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(url) + "&#39;\\)");
            Assert.True(m.Success, url + " is not in the menu");
            // pgID is taken from the menu rather than fixed in the test.
            Get(url + "&pgID=" + m.Groups[1].Value + "&lvl=1");
            return !book ? Html : PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        }

        /// <summary>Posts the page's choice back (btnSetSession) as the common filter hands it; the page then prints (hdnClose 1) or exports (2).</summary>
        public string Keep(string filter, Dictionary<string, string> values)
        {
            var v = new Dictionary<string, string> { { P + "ddlBook", "Book2" }, { P + "hdnFilterIds", filter }, { P + "btnSetSession", "" } };
            foreach (var kv in values) v[P + kv.Key] = kv.Value;
            PostBack(v);
            // This is the value of hdnClose after the postback, or "" when the page has none.
            return Regex.Match(Regex.Match(Html, "<input[^>]*hdnClose[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>Print.aspx: the report as the Crystal stand-in exports it (HTML, or the export chosen).</summary>
        public string Print(string export = null)
        {
            string page = Get("Print.aspx");
            if (export != null) page = PostBack(new Dictionary<string, string> { { "ddlExp", export }, { "btnExp", "Export" } });
            string file = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            // An empty hdnFile means no file was made, and the result is then "".
            return file == "" ? "" : new System.Net.WebClient().DownloadString(WebSession.Site + "temp/" + file);
        }
    }

    /// <summary>The cells, by column, of the row of the report's table (caption) that holds the text; null if none.</summary>
    static Dictionary<string, string> Row(string html, string table, string text)
    {
        // Only the first table with this caption is read. With no such table the text is empty, no
        // row is found and the result is null.
        string t = Regex.Match(html, "<caption>" + table + "</caption>(.*?)</table>", RegexOptions.Singleline).Groups[1].Value;
        var heads = Regex.Matches(t, "<th>(.*?)</th>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        foreach (Match r in Regex.Matches(t, "<tr>((?:<td>.*?</td>)+)</tr>"))
            if (r.Value.Contains("<td>" + text + "</td>"))
            {
                var cells = Regex.Matches(r.Groups[1].Value, "<td>(.*?)</td>").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToList();
                // Zip stops at the shorter of headers and cells. A repeated header keeps its first
                // cell, since ToDictionary would throw on a duplicate key.
                return heads.Zip(cells, (h, c) => new { h, c }).GroupBy(x => x.h).ToDictionary(g => g.Key, g => g.First().c);
            }
        return null;
    }

    /// <summary>
    /// The pairs alternate column name and expected text. A missing column throws, and values
    /// compare as strings.
    /// </summary>
    static void Has(Dictionary<string, string> row, params string[] pairs)
    {
        Assert.NotNull(row);
        for (int i = 0; i < pairs.Length; i += 2) Assert.Equal(pairs[i + 1], row[pairs[i]]);
    }

    [Fact]
    public void FixedAssetScheduleGivesEachAssetsOpeningMovementsAndClosingByGroup()
    {
        var s = new Site();
        s.Open("FAScheduleBookwise.aspx?type=ScheduleBW");
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "rdGroupDefintion" }, { P + "rdGroupDefintion", "Group1" } });
        Assert.Equal("1", s.Keep("crSchedule_Cost.rpt|0|", new Dictionary<string, string> { { "rdGroupDefintion", "Group1" }, { "ddlGroup", "location" }, { "rdReportType", "Detail" },
            { "ddlFrom", S1.ToString() }, { "ddlTo", S2.ToString() } }));
        string report = s.Print();
        // S1 to S2 for A gives 95 + 85 = 180 for the period, 50 + 180 = 230 at the end and 1000 -
        // 230 = 770 net.
        Has(Row(report, "dtSchedule", CodeA), "CostAtStart", "1000", "DepAtStart", "50", "DepForPeriod", "180", "CostAtEnd", "1000", "DepAtEnd", "230", "NetClose", "770", "group1displayfield", LocA);
        // For B, 60 + 54 = 114 and 600 - 114 = 486.
        Has(Row(report, "dtSchedule", CodeB), "DepForPeriod", "114", "NetClose", "486", "group1displayfield", LocB);
        Assert.DoesNotContain(CodeOther, report);
        Assert.Contains("\t" + CodeA + "\t", s.Print("xls"));
        s.Open("FAScheduleBookwise.aspx?type=ScheduleBW");   // the next year, as the page's export shows it, then its previous year
        Assert.Equal("2", s.Keep("crSchedule_Cost.rpt|0|", new Dictionary<string, string> { { "ddlFrom", S3.ToString() }, { "ddlTo", S3.ToString() }, { "chkExport", "on" } }));
        // Whitespace is collapsed because the pattern's .*? runs without Singleline and would not
        // cross a line break. Row A in S3 reads: cost 1000, no additions or deductions,
        // depreciation 230 + 160 = 390, net 1000 - 230 = 770 at the start and 1000 - 390 = 610 at
        // the end.
        string grid = Regex.Replace(s.Get("ExportData.aspx?type=ScheduleBookWise&name=Fixed Asset Schedule"), "\\s+", " ");
        Assert.Matches("<td>" + CodeA + "</td>.*?<td>1000</td><td>0</td><td>0</td><td>1000</td><td>230</td><td>160</td><td>0</td><td>390</td><td>770</td><td>610</td>", grid);
        // 294 is A's 180 plus B's 114 over the first period, the year before S3.
        Has(Row(s.Print(), "dtSchedulePrevious", "294"), "PrevDepForPeriod", "294", "PrevAdditionalCost", "0", "PrevNetOpen", "2945");
    }

    [Fact]
    public void RegisterAndDepreciationCalculationTakeTheOpeningOfTheFirstSubPeriodAndTheValueAtTheLast()
    {
        var s = new Site();
        s.Open("RegisterBookwise.aspx?type=Register");
        s.Keep("r_Register_Bookwise.rpt|0|", new Dictionary<string, string> { { "ddlFrom", S1.ToString() }, { "ddlTo", S3.ToString() } });
        string report = s.Print();
        // S1 to S3 for A gives 95 + 85 + 160 = 340, and 1000 - 50 - 340 = 610.
        Has(Row(report, "dtRegister", CodeA), "CostAtStart", "1000", "DepAtStart", "50", "DepForPeriod", "340", "WDVason", "610");
        Assert.DoesNotContain(CodeOther, report);
        s.Open("ScheduleBookwise.aspx?type=DepCalculationNonIT");
        s.Keep("crDepCalculationNonIT_General.rpt|0|", new Dictionary<string, string> { { "ddlFrom", S1.ToString() }, { "ddlTo", S2.ToString() } });
        Has(Row(s.Print(), "dtRegister", CodeB), "CostAtStart", "600", "DepAtStart", "0", "DepForPeriod", "114", "WDVason", "486");
    }

    [Fact]
    public void TheSecondSubPeriodAloneGivesItsOwnRowsAndTheFirstAsItsPreviousYear()
    {
        int co = Company("HALFCO", "HALFUSER", "half-Pw");
        // This company's periods are removed so that the page itself makes the sub-periods below.
        // The left join also deletes a period that has none.
        Scalar("delete s, p from tbl_periods p left join tbl_subperiods s on s.period_fid=p.period_pid where p.company_fid=@p0", co);
        int p = Id("insert into tbl_periods (book_fid, company_fid, periodfrom, periodto) values ('Book2', @p0, '2095-04-01', '2096-03-31')", co);
        var s = new Site("HALFUSER", "half-Pw", co);
        // the year's two halves, added as Calculate Depreciation's "Add sub-period" adds them
        foreach (string[] d in new[] { new[] { "01-04-2095", "30-09-2095" }, new[] { "01-10-2095", "31-03-2096" } })
        {
            s.Get("DepreciationFilter.aspx?PeriodId=" + p + "&pgID=70");
            s.PostBack(new Dictionary<string, string> { { P + "txtFromDt", d[0] }, { P + "txtToDt", d[1] }, { P + "btnSubmit", "Submit" } });
        }
        // The ids are read back because the page, not this test, created the sub-periods.
        int s1 = Convert.ToInt32(Scalar("select subperiod_pid from tbl_subperiods where period_fid=@p0 and subperiodfrom='2095-04-01'", p));
        int s2 = Convert.ToInt32(Scalar("select subperiod_pid from tbl_subperiods where period_fid=@p0 and subperiodfrom='2095-10-01'", p));
        string code = "HALF" + Run;
        Asset(co, code, 0, "2095-04-01", 1000m, new[] { s1, s2 }, new[] { 0m, 60m }, new[] { 60m, 55m });
        s.Open("RegisterBookwise.aspx?type=Register");
        s.Keep("r_Register_Bookwise.rpt|0|", new Dictionary<string, string> { { "ddlFrom", s2.ToString() }, { "ddlTo", s2.ToString() } });
        // s2 alone starts after s1's 60 and adds 55, so 1000 - 60 - 55 = 885.
        Has(Row(s.Print(), "dtRegister", code), "CostAtStart", "1000", "DepAtStart", "60", "DepForPeriod", "55", "WDVason", "885");
        s.Open("FAScheduleBookwise.aspx?type=ScheduleBW");
        s.Keep("crSchedule_Cost.rpt|0|", new Dictionary<string, string> { { "ddlFrom", s2.ToString() }, { "ddlTo", s2.ToString() } });
        string report = s.Print();
        Has(Row(report, "dtSchedule", code), "CostAtStart", "1000", "DepAtStart", "60", "DepForPeriod", "55", "NetClose", "885");
        // The previous-year row holds s1's depreciation of 60.
        Has(Row(report, "dtSchedulePrevious", "60"), "PrevDepForPeriod", "60");
    }

    [Fact]
    public void ASaleInTheSecondYearLeavesTheFirstYearAndThePreviousYearColumnAsTheyWere()
    {
        int co = Company("SALECO", "SALEUSER", "sale-Pw");
        int s1 = Sub(co, "2097-04-01", "2098-03-31", "2097-04-01", "2098-03-31"), s2 = Sub(co, "2098-04-01", "2099-03-31", "2098-04-01", "2099-03-31");
        string code = "SALE" + Run;
        Asset(co, code, 0, "2097-04-01", 1000m, new[] { s1, s2 }, new[] { 0m, 100m }, new[] { 100m, 90m });
        // The sale header is inserted first, as an argument. Its date 2098-12-15 falls in s2 only.
        Scalar("insert into tbl_assetsaledetails (assetsale_fid, assetdetail_fid, company_fid) select @p0, assetdetail_pid, @p1 from tbl_assetdetails where assetcode=@p2",
            Id("insert into tbl_assetsale (assetsaledate, company_fid) values ('2098-12-15', @p0)", co), co, code);
        var s = new Site("SALEUSER", "sale-Pw", co);
        foreach (int sp in new[] { s1, s2 })
        {
            s.Open("FAScheduleBookwise.aspx?type=ScheduleBW");
            s.Keep("crSchedule_Cost.rpt|0|", new Dictionary<string, string> { { "ddlFrom", sp.ToString() }, { "ddlTo", sp.ToString() } });
            string report = s.Print();
            Has(Row(report, "dtSchedule", code), "CostAdjust", sp == s1 ? "0" : "1000");   // the sale counts in its own year only
            // The previous-year row is found by s1's depreciation of 100.
            if (sp == s2) Has(Row(report, "dtSchedulePrevious", "100"), "PrevCostAdjust", "0");
        }
        s.Open("RegisterBookwise.aspx?type=Register");
        s.Keep("r_Register_Bookwise.rpt|0|", new Dictionary<string, string> { { "ddlFrom", s1.ToString() }, { "ddlTo", s1.ToString() } });
        Has(Row(s.Print(), "dtRegister", code), "CostAdjust", "0");
    }

    [Fact]
    public void RegisterGroupwiseGivesTheChosenGroupsKeysAndNames()
    {
        var s = new Site();
        s.Open("RegisterBookwiseGroup.aspx?type=RegisterGroup");
        s.Keep("crRegisterGroup_General.rpt|0|", new Dictionary<string, string> { { "rdGroupDefintion", "Group2" }, { "ddlGroup", "location" }, { "ddlGroupBy2", "assetgroup" }, { "rdReportType", "Detail" },
            { "ddlFrom", S1.ToString() }, { "ddlTo", S2.ToString() } });
        string report = s.Print();
        var a = Row(report, "dtRegister", CodeA);
        // The assets have no asset group, so the second group's name is empty.
        Has(a, "group1displayfield", LocA, "group2displayfield", "", "CostAtStart", "1000", "WDVason", "770");
        // group1 holds the location's id, while group1displayfield holds its name.
        Assert.Equal(Scalar("select location_pid from tbl_location where locationname=@p0", LocA).ToString(), a["group1"]);
        Has(Row(report, "dtRegister", CodeB), "group1displayfield", LocB);
    }

    [Fact]
    public void AcquisitionsListTheAssetsBoughtWithinTheDatesWithTheirGroups()
    {
        var s = new Site();
        s.Open("RegisterBookwiseGroup.aspx?type=acquisitiondategroup", false);
        s.Keep("crAcquisitionDateGroup_General.rpt|0|", new Dictionary<string, string> { { "rdGroupDefintion", "Group1" }, { "ddlGroup", "location" }, { "rdReportType", "Detail" }, { "sel", "rdoDate" },
            { "txtPurchaseDateFrom", "01/04/2091" }, { "txtPurchaseDateTo", "31/03/2092" } });
        string report = s.Print();
        Has(Row(report, "dtAcquisitionDate", CodeB), "cost", "600", "group1displayfield", LocB);
        Assert.DoesNotContain(CodeA, report);                 // bought the year before
        Assert.DoesNotContain(CodeOther, report);              // another company's
        s.Open("RegisterBookwiseGroup.aspx?type=acquisitiondategroup", false);
        s.Keep("crAcquisitionDateGroup_General.rpt|0|", new Dictionary<string, string> { { "sel", "rdoDate" }, { "txtPurchaseDateFrom", "01/04/2091" } });
        report = s.Print();                                   // one date: bought up to it
        Assert.Contains("<td>" + CodeA + "</td>", report);
        Assert.DoesNotContain(CodeB, report);
    }

    [Fact]
    public void RegisterOfAllCompaniesShowsTheTickedCompaniesRegisters()
    {
        var s = new Site();
        s.Open("RegisterBookwise.aspx?type=Register");
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "rdReportType" }, { P + "rdReportType", "FARAll" }, { P + "ddlBook", "Book2" } });
        // This is the value of the company checkbox labelled SCHEDCO, or "" if none.
        string tick = Regex.Match(s.Html, "value=\"(\\d+)\" /><label[^>]*>SCHEDCO<").Groups[1].Value;
        Assert.Equal("2", s.Keep("|0|", new Dictionary<string, string> { { "rdReportType", "FARAll" }, { "ddlFrom", S1.ToString() }, { "ddlTo", S3.ToString() }, { "rlbCompany", tick } }));
        string grid = Regex.Replace(s.Get("ExportData.aspx?type=RegisterAllCompany&name=Asset Register"), "\\s+", " ");
        // The code appears twice because the asset's code and description are both the code.
        Assert.Matches("<td>" + CodeA + "</td><td>" + CodeA + "</td>.*?<td>1000</td><td>0</td><td>50</td><td>340</td><td>610</td>", grid);
        Assert.DoesNotContain(CodeOther, grid);
    }

    [Fact]
    public void DepreciationComparisonListsTheAssetsOfBothSubPeriods()
    {
        var s = new Site();
        s.Get("DepComparisonReport.aspx?type=DepComparison&pgID=84");
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook1" }, { P + "ddlBook1", "Book2" } });
        // ddlBook1 is sent again so the second postback keeps the first book chosen.
        s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook2" }, { P + "ddlBook1", "Book2" }, { P + "ddlBook2", "Book2" } });
        s.Keep("crDepComparison_General.rpt|0|", new Dictionary<string, string> { { "ddlBook1", "Book2" }, { "ddlBook2", "Book2" }, { "ddlFrom", S1.ToString() }, { "ddlTo", S3.ToString() } });
        string report = s.Print();
        Assert.NotNull(Row(report, "dtDepComparisonFrom", CodeA));
        Assert.NotNull(Row(report, "dtDepComparisonTo", CodeB));
    }

    [Fact]
    public void ReportsMenuOpensEachReportOfReportsAspxAndNoFilterWithoutAReport()
    {
        var s = new Site();
        // The URLs keep &amp; as written in the menu's HTML.
        foreach (string url in new[] { "RegisterBookwiseGroup.aspx?type=acquisitiondategroup", "AssetFilter.aspx?type=report&amp;reptype=acquisitionvoucher", "AssetSale.aspx?type=R",
            "ScheduleITA.aspx?type=ITRegister", "ScheduleBookwise.aspx?type=DepCalculationShift", "AssetFilter.aspx?type=report&amp;reptype=wip" })
            Assert.Contains("&#39;,&#39;" + url + "&#39;)", s.Home);
        Assert.DoesNotContain("&#39;,&#39;AssetFilter.aspx?type=report&#39;)", s.Home);
        s.Get("ScheduleBookwise.aspx?type=DepCalculationMonthwise&pgID=85");
        string page = s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        // The period and its first sub-period both begin 01-04-2091, yet the list must show that
        // date once.
        Assert.Single(Regex.Matches(page, ">01-04-2091<"));
    }
}
