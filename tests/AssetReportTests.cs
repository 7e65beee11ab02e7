/*
 * Tests the asset reports end to end against the running site and MariaDB. The static constructor
 * finds or seeds one company with two locations, a category, a Book1 and a Book2 year and one
 * sub-period, and keeps their ids for every test. Each test inserts its assets with Asset, logs in
 * through Site, stores the report's choice with Keep (or a direct post) and then calls Print,
 * which renders from what was stored. Dispose deletes the assets and their dependent rows after
 * each test, while the seeded company, locations and periods stay for later runs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// The asset reports through the running site, in a company of the tests' own: each is opened from its
// Reports.aspx row, keeps its choice in Session["Reports"], and Print.aspx prints the rows MySqlDb.Reports.ReturnDsReports
// gives for it through the Crystal stand-in. The assets, periods and figures are put in MariaDB first.
[Collection("web")]
public class AssetReportTests : IDisposable
{
    /// <summary>
    /// P is the naming-container prefix of the content page's controls, so every posted field is P
    /// plus the control id.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$", User = "arptadmin", Pwd = "arpt#77";
    /// <summary>
    /// Assigned only in the static constructor and read by every test, so all tests share one
    /// company, its locations and its periods.
    /// </summary>
    static readonly int Co, Loc, Loc2, Cat, Year, Sub, ItYear;

    static object Sql(string sql, params object[] args) { return Scalar(sql.Replace("@co", Co.ToString()), args); }
    /// <summary>
    /// Runs the insert and last_insert_id() in one command, so the id returned belongs to the row
    /// this same command added.
    /// </summary>
    static int Insert(string sql, params object[] args) { return Convert.ToInt32(Sql(sql + "; select last_insert_id()", args)); }

    static AssetReportTests()
    {
        // Co must be set first, because Sql reads it for every "@co" below.
        Co = OwnCompany("ARPTCO", User, Pwd);
        // ifnull turns "no location yet" into 0, which marks a first run; only then are the rows
        // seeded, and later runs reuse them.
        Loc = Convert.ToInt32(Sql("select ifnull(min(location_pid),0) from tbl_location where company_fid=@co"));
        if (Loc == 0)
        {
            // Goa is inserted straight after Pune, and Loc2 relies on it getting the next id.
            Loc = Insert("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values('ARPT Pune','ARPTP',0,@co)");
            Insert("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values('ARPT Goa','ARPTG',0,@co)");
            Insert("insert into tbl_assetcategory(assetcategoryname,assetcategorycode,assetcategory_parentid,company_fid,categorynature_fid) values('ARPT machines','ARPTM',0,@co,1)");
            Sql("update tbl_usermaster set locations='0,@p0,@p1' where company_fid=@co", Loc, Loc + 1);
            // The Book1 year is only for the IT register test (ItYear); both years run from
            // 2095-04-01 to 2096-03-31, which is 366 days.
            Insert("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening,numberofdays) values('Book1',@co,'2095-04-01','2096-03-31',1,366)");
            Year = Insert("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening,numberofdays) values('Book2',@co,'2095-04-01','2096-03-31',1,366)");
            // A single sub-period covers the whole Book2 year, so Sub and Year span the same
            // dates.
            Insert("insert into tbl_subperiods(period_fid,company_fid,subperiodfrom,subperiodto) values(@p0,@co,'2095-04-01','2096-03-31')", Year);
        }
        // Computed on every run, not only the seeding one, as the next id after Loc.
        Loc2 = Loc + 1;
        // Each id is looked up with max() so that runs which skipped seeding still find it; the
        // Year assigned during seeding is overwritten by the same lookup.
        Cat = Convert.ToInt32(Sql("select max(assetcategory_pid) from tbl_assetcategory where company_fid=@co"));
        Year = Convert.ToInt32(Sql("select max(period_pid) from tbl_periods where company_fid=@co and book_fid='Book2'"));
        Sub = Convert.ToInt32(Sql("select max(subperiod_pid) from tbl_subperiods where period_fid=@p0", Year));
        ItYear = Convert.ToInt32(Sql("select max(period_pid) from tbl_periods where company_fid=@co and book_fid='Book1'"));
    }

    /// <summary>The tests' assets and what hangs on them go again (the evaluation copy holds 25 a company).</summary>
    public void Dispose()
    {
        // These child rows go first because they are found through tbl_assetdetails. After the
        // delete below, the subquery would find nothing. The ARPT code prefix also catches assets
        // the tests put in other companies, such as 99999, SHIFTCO or ACQCO.
        foreach (string t in new[] { "tbl_assetcost", "tbl_assetrates", "tbl_assetshiftdetails", "tbl_assetdetailbalances", "tbl_blockcalc", "tbl_assetrelocationdetails" })
            Sql("delete from " + t + " where assetdetail_fid in (select assetdetail_pid from tbl_assetdetails where company_fid=@co or assetcode like 'ARPT%')");
        // A multi-table delete removes each asset and its detail row in one statement.
        Sql("delete a, d from tbl_assets a join tbl_assetdetails d on a.asset_pid=d.asset_fid where d.company_fid=@co or d.assetcode like 'ARPT%'");
        Sql("delete from tbl_assetrelocation where company_fid=@co");
    }

    /// <summary>An asset of the company at a location, put to use on the date with its cost in Book2 and that year's
    /// depreciation (single, double shift); its detail id and code.</summary>
    static int Asset(out string code, string usedate = "2095-04-01", decimal cost = 1000, decimal dep = 366, decimal dbl = 0, int company = 0, int loc = 0)
    {
        // Passing 0 means the tests' own company.
        company = company == 0 ? Co : company;
        // Gives the code "ARPT" plus six upper-case hex digits. It is distinct on each call, so
        // reports can be searched for it, and its prefix lets Dispose find it in any company.
        code = "ARPT" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
        // Passing loc 0 places the asset at Loc (Pune).
        int a = Insert("insert into tbl_assets(assetcategory_fid,assetdescription,company_fid,location_fid) values(@p0,@p1,@p2,@p3)", Cat, code, company, loc == 0 ? Loc : loc);
        // The description is the code plus " lathe", and several assertions match on that text.
        int d = Insert("insert into tbl_assetdetails(asset_fid,assetcode,assetdetaildescription,company_fid,purchasedate,quantity) values(@p0,@p1,@p2,@p3,@p4,1)", a, code, code + " lathe", company, usedate);
        Sql("insert into tbl_assetcost(assetdetail_fid,book_fid,company_fid,cost,usedate) values(@p0,'Book2',@p1,@p2,@p3)", d, company, cost, usedate);
        // The balance row always uses the Book2 Year and Sub, even for other companies. The
        // closing balance is cost minus both depreciations; with the defaults that is 1000 - 366 -
        // 0 = 634.
        Sql("insert into tbl_assetdetailbalances(assetdetail_fid,book_fid,company_fid,period_fid,subperiod_fid,progcost,depreciation,depdouble,closingbal,daysinuse,usestartdate,useenddate,currdeprate)"
            + " values(@p0,'Book2',@p1,@p2,@p3,@p4,@p5,@p6,@p4-@p5-@p6,366,'2095-04-01','2096-03-31',10)", d, company, Year, Sub, cost, dep, dbl);
        return d;
    }

    class Site : WebSession.Browser
    {
        public Site(int co = 0, string user = User, string pwd = Pwd)
        {
            AllFields = true;
            // Passing co 0 logs in to the tests' own company.
            LogInAs(user, pwd, co == 0 ? Co : co);
        }

        /// <summary>Opens the report's row of Reports.aspx, picks the book where the page asks for one, then posts the values.</summary>
        public void Keep(string type, Dictionary<string, string> values, string submit = "btnSetSession")
        {
            Get("Reports.aspx?type=" + type);
            // Only an auto-posting book list (one with an onchange) needs this extra postback with
            // __EVENTTARGET before the other fields are posted.
            if (Regex.IsMatch(Html, "<select[^>]*name=\"" + Regex.Escape(P + "ddlBook") + "\"[^>]*onchange"))
                PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
            // The submit control is posted with a value so the server raises its click.
            var post = new Dictionary<string, string> { { P + submit, "Submit" } };
            foreach (var kv in values) post[P + kv.Key] = kv.Value;
            PostBack(post);
            // The page sets hdnClose to 1 once the choice is kept, so a refused choice fails here
            // rather than in Print.
            Assert.Contains("value=\"1\"", Regex.Match(Html, "<input[^>]*hdnClose[^>]*>").Value);
        }

        /// <summary>Print.aspx as the report page opens it: the exported file's text (HTML unless another format is asked).</summary>
        public string Print(string export = null)
        {
            string page = Get("Print.aspx");
            // The export fields carry no P prefix, because they are posted without it.
            if (export != null) page = PostBack(new Dictionary<string, string> { { "ddlExp", export }, { "btnExp", "Export" } });
            // The file name is HTML-decoded because it comes from an attribute value.
            string file = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            Assert.NotEqual("", file);
            // The file under temp/ is fetched with a new WebClient, so the request carries none of
            // the session's cookies.
            return new System.Net.WebClient().DownloadString(WebSession.Site + "temp/" + file);
        }
    }

    [Fact]
    public void AssetCardPrintsThePickedAssetsCostAndItsDepreciationBySubPeriod()
    {
        string code, other;
        // Cost 1200 and depreciation 240 give the 1200 cell and the last cell of the depreciation
        // row (double shift 0, 366 days, 240).
        int id = Asset(out code, cost: 1200, dep: 240);
        Asset(out other);
        var s = new Site();
        // hdnFilterIds is pipe-separated, starting with the report file, then the chosen detail
        // ids and then the book; only id is picked, so other must be absent.
        s.Keep("AssetCard", new Dictionary<string, string> { { "ddlBook", "Book2" }, { "chkIncludeSaleDiscard", "on" },
            { "hdnFilterIds", "crAssetCard_General_Report.rpt|" + id + "|Book2|1|Actual|" + code } });
        string report = s.Print();
        Assert.Contains("<h2>crAssetCard_General_Report</h2>", report);
        Assert.Matches("<td>" + code + "</td>.*<td>1200</td>", report);
        Assert.Matches("<caption>dtDepreciationDetail</caption>.*<tr><td>" + id + "</td><td>[^<]*2095[^<]*</td><td>[^<]*2096[^<]*</td><td>0</td><td>366</td><td>240</td>", report);
        Assert.DoesNotContain(other, report);
        // The xls export is checked for the code between tabs.
        Assert.Contains("\t" + code + "\t", s.Print("xls"));
    }

    [Fact]
    public void AssetCardLeavesOutSoldAssetsAndThoseUsedAfterTheDateUnlessAsked()
    {
        string sold, late;
        // The late asset goes into use on 2095-09-01, after the use date given in the second pass.
        int id = Asset(out sold), id2 = Asset(out late, "2095-09-01");
        // A sale row marks the first asset as sold.
        Sql("insert into tbl_assetsaledetails(assetdetail_fid,assetsale_fid,assetsalevalue,company_fid) values(@p0,0,10,@co)", id);
        var s = new Site();
        var values = new Dictionary<string, string> { { "ddlBook", "Book2" }, { "hdnFilterIds", "crAssetCard_General_Report.rpt|" + id + "," + id2 + "|Book2|1|Actual|" } };
        s.Keep("AssetCard", values);
        string report = s.Print();
        Assert.DoesNotContain(sold, report);
        Assert.Contains(late, report);
        values["chkIncludeSaleDiscard"] = "on";
        values["chkUseDate"] = "on";
        // 31/08/2095 is one day before late's use date, so late drops out while the sold asset
        // comes back.
        values["txtUseDate"] = "31/08/2095";
        s.Keep("AssetCard", values);
        report = s.Print();
        // The sale row is removed before the asserts run, because Dispose does not clear
        // tbl_assetsaledetails.
        Sql("delete from tbl_assetsaledetails where assetdetail_fid=@p0", id);
        Assert.Contains(sold, report);
        Assert.DoesNotContain(late, report);
    }

    [Fact]
    public void CapitalizationListsTheCompanysAssetsPutToUseInThePeriod()
    {
        string inside, before, elsewhere;
        Asset(out inside, "2095-06-15", 700);
        // The use date 2095-03-31 is one day before the sub-period starts on 2095-04-01.
        Asset(out before, "2095-03-31");
        Asset(out elsewhere, "2095-06-15", company: 99999);     // another company's (not DEMO, whose 25 assets other tests count)
        var s = new Site();
        s.Keep("Capital", new Dictionary<string, string> { { "ddlBook", "Book2" }, { "ddlFrom", Sub.ToString() }, { "hdnFilterIds", "crCapital_General.rpt||" } });
        string report = s.Print();
        Assert.Matches("<td>" + inside + "</td><td>" + inside + " lathe</td><td>\\d+</td><td>[^<]*2095[^<]*</td><td>[^<]*2095[^<]*</td><td>700</td>", report);
        Assert.DoesNotContain(before, report);
        Assert.DoesNotContain(elsewhere, report);
    }

    [Fact]
    public void OverriddenRatesListOnlyThePeriodsRatesThatAreNotTheDefault()
    {
        string own, deflt;
        int id = Asset(out own), id2 = Asset(out deflt);
        // The first asset has a non-default 33.5 SLM rate, so it is listed; the second is flagged
        // defaultdeprate=1, so it is not.
        Sql("insert into tbl_assetrates(assetdetail_fid,book_fid,period_fid,company_fid,defaultdeprate,depmethod_fid,deprate,defaultshift,defaultwriteoff) values(@p0,'Book2',@p1,@co,0,'SLM',33.5,1,1),(@p2,'Book2',@p1,@co,1,'SLM',10,1,1)", id, Year, id2);
        var s = new Site();
        s.Keep("Override", new Dictionary<string, string> { { "ddlBook", "Book2" }, { "ddlFrom", Year.ToString() }, { "hdnFilterIds", "crOverride_General.rpt|" + id + "," + id2 + "|" } });
        string report = s.Print();
        Assert.Matches("<td>" + own + "</td><td>" + own + " lathe</td><td>\\d+</td><td>0</td><td>SLM</td><td>33.5</td>", report);
        Assert.DoesNotContain(deflt, report);
    }

    [Fact]
    public void ShiftReportCountsEachAssetsShiftDaysBetweenTheDatesOrListsThemWithDetails()
    {
        string code;
        int id = Asset(out code);
        // Inside 1 May to 30 June there are two single-shift rows, one double and one zero; the 1
        // July row falls outside.
        Sql("insert into tbl_assetshiftdetails(assetdetail_fid,shiftdate,shiftused,company_fid) values(@p0,'2095-05-01',1,@co),(@p0,'2095-05-02',1,@co),(@p0,'2095-05-03',2,@co),(@p0,'2095-05-04',0,@co),(@p0,'2095-07-01',1,@co)", id);
        var s = new Site();
        var values = new Dictionary<string, string> { { "txtFromDt", "01/05/2095" }, { "txtToDt", "30/06/2095" }, { "ddlReportType", "0" }, { "hdnFilterIds", "0|" } };
        s.Keep("Shift", values);
        // After the description and an id, the cells count zero, single and double shift days, and
        // then the days with no row.
        Assert.Matches("<td>" + code + "</td><td>" + code + " lathe</td><td>\\d+</td><td>" + code + "</td><td>1</td><td>2</td><td>1</td><td>57</td></tr>", s.Print());   // general: 61 days from 1 May, 4 with a row
        values["ddlReportType"] = "1";
        s.Keep("Shift", values);
        string report = s.Print();
        // The detailed type lists one line per shift row in range, so there are four (1 July is
        // excluded).
        Assert.Equal(4, Regex.Matches(report, "<td>" + code + " lathe</td>").Count);
        Assert.Matches("<td>" + code + "</td><td>[^<]*2095[^<]*</td><td>0</td><td>0</td><td>1</td><td>0</td></tr>", report);
        Assert.Contains("<td>True</td>", report);   // dtCommon's showdetails
    }

    [Fact]
    public void ShiftReportsGeneralShiftIsTheSpansDaysFromTheUseDateWithoutARow()
    {
        int co = OwnCompany("SHIFTCO", "shiftadmin", "shift1pw");
        string code;
        int id = Asset(out code, "2095-05-10", company: co);
        // One single shift and one double shift, so the expected cells are 0, 1 and 1, then 52 - 2
        // = 50 days without a row.
        Sql("insert into tbl_assetshiftdetails(assetdetail_fid,shiftdate,shiftused,company_fid) values(@p0,'2095-05-12',1,@p1),(@p0,'2095-06-01',2,@p1)", id, co);
        var s = new Site(co, "shiftadmin", "shift1pw");
        s.Keep("Shift", new Dictionary<string, string> { { "txtFromDt", "01/05/2095" }, { "txtToDt", "30/06/2095" }, { "ddlReportType", "0" }, { "hdnFilterIds", "0|" } });
        // 52 days from the use date (10 May) to 30 June, two of them with a row
        Assert.Matches("<td>" + code + "</td><td>" + code + " lathe</td><td>\\d+</td><td>" + code + "</td><td>0</td><td>1</td><td>1</td><td>50</td></tr>", s.Print());
    }

    /// <summary>Also with "Match any condition (or)" ticked and no condition given (the filter's query was cut at an
    /// "or" it holds none of, and the report's query broke).</summary>
    [Theory]
    [InlineData("")]
    [InlineData("on")]
    public void AcquisitionsGroupwisePrintsEachAssetsGroupKeyAndName(string matchAny)
    {
        int co = OwnCompany("ACQCO", "acqadmin", "acq1pw");
        // This follows the static constructor's pattern: the company's first location, created and
        // granted only when there is none.
        int loc = Convert.ToInt32(Scalar("select ifnull(min(location_pid),0) from tbl_location where company_fid=@p0", co));
        if (loc == 0)
        {
            loc = Convert.ToInt32(Scalar("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values('ACQ Nasik','ACQN',0,@p0); select last_insert_id()", co));
            Scalar("update tbl_usermaster set locations=concat('0,',@p1) where company_fid=@p0", co, loc);
        }
        string code;
        Asset(out code, "2095-06-15", 800, company: co, loc: loc);
        var s = new Site(co, "acqadmin", "acq1pw");
        s.Get("AssetFilter.aspx?type=report&reptype=acquisitiondategroup1");     // the page's Submit opens the common filter
        // chkOptimize is posted as "" or "on" from the theory data.
        s.PostBack(new Dictionary<string, string> { { P + "ddlBook", "Book2" }, { P + "ddlReports", "crAcquisitionDateGroup1_General.rpt" }, { P + "btnSubmit", "Print" },
            { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" }, { P + "chkOptimize", matchAny } });
        s.Get("AcquisitionReportGroupwise.aspx?type=acquisitiondate&pgID=87");
        s.PostBack(new Dictionary<string, string> { { P + "rdGroupDefintion", "Group1" }, { P + "ddlGroup", "location" }, { P + "ddlGroupBy2", "nothing" },
            { P + "hdnFilterIds", "crAcquisitionDateGroup1_General.rpt||" }, { P + "btnSetSession", "" } });
        // After the code come the location id, an empty cell, its name and another empty cell.
        Assert.Matches("<td>" + code + "</td>.*<td>" + loc + "</td><td></td><td>ACQ Nasik</td><td></td>", s.Print());
    }

    [Fact]
    public void ItRegisterListsTheBlocksAssetsWithTheYearsDepreciation()
    {
        string code;
        int id = Asset(out code);
        // The figures chain as closing = opening - depreciation - additional depreciation: 1000 -
        // 150 - 200 = 650.
        int head = Insert("insert into tbl_headblock(headblockname,company_fid) values('ARPT plant',@co)");
        int block = Insert("insert into tbl_block(blockname,headblock_fid,company_fid) values('ARPT 15%',@p0,@co)", head);
        Sql("insert into tbl_blockcalc(assetdetail_fid,period_fid,block_fid,company_fid,openingbal,depreciation,addldep,closingbal) values(@p0,@p1,@p2,@co,1000,150,200,650)", id, ItYear, block);
        var s = new Site();
        s.Get("Reports.aspx?type=ITRegister");
        // Posted straight with btnSubmit rather than through Keep, so there is no book postback
        // and no hdnClose check.
        s.PostBack(new Dictionary<string, string> { { P + "ddlFinancialYear", ItYear.ToString() }, { P + "ddlReports", "crITRegister_General.rpt" }, { P + "btnSubmit", "Submit" } });
        string report = s.Print();
        // Blocks and head blocks are deleted before the asserts, because Dispose only clears
        // tbl_blockcalc.
        Sql("delete from tbl_block where company_fid=@co; delete from tbl_headblock where company_fid=@co");
        Assert.Contains("<h2>crITRegister_General</h2>", report);
        Assert.Matches("<td>" + code + "</td>.*<td>ARPT 15%</td><td>\\d+</td><td>ARPT plant</td><td>1000</td><td>0</td><td>150</td><td>200</td><td>650</td>", report);
    }

    [Fact]
    public void ShiftDepreciationGivesEachAssetsShiftsDepreciationUnderItsGroup()
    {
        string code;
        // The asset is at Goa with single depreciation 300 and double 120, which the first two
        // cells after its code must show.
        Asset(out code, dep: 300, dbl: 120, loc: Loc2);
        var s = new Site();
        s.Keep("DepCalculationShift", new Dictionary<string, string> { { "ddlFrom", Sub.ToString() }, { "ddlTo", Sub.ToString() }, { "ddlGroup", "location" },
            { "hdnFilterIds", "crDepCalculationShift_General.rpt|0|" } });
        string report = s.Print();
        Assert.Contains("<h2>crDepCalculationShift_General</h2>", report);
        Assert.Matches("<td>" + code + "</td>.*<td>300</td><td>120</td><td>0</td><td>0</td>.*<td>" + Loc2 + "</td><td>ARPT Goa</td></tr>", report);
    }

    [Fact]
    public void LocationDepreciationSharesTheYearsDepreciationAtTheRelocation()
    {
        string code;
        int id = Asset(out code, loc: Loc2);
        // The relocation date 2095-10-01 splits the 366-day year into two halves.
        int rel = Insert("insert into tbl_assetrelocation(assetrelocationdate,company_fid) values('2095-10-01',@co)");
        Sql("insert into tbl_assetrelocationdetails(assetrelocation_fid,assetdetail_fid,oldlocation_fid,newlocation_fid,company_fid) values(@p0,@p1,@p2,@p3,@co)", rel, id, Loc, Loc2);
        var s = new Site();
        s.Keep("DepCalculationLoc", new Dictionary<string, string> { { "ddlFrom", Year.ToString() }, { "ddlTo", Year.ToString() },
            { "hdnFilterIds", "crDepCalculationLoc_General.rpt|0|" } });
        string report = s.Print();
        // The lazy .*? ends each match at its own </tr>, so each row is counted separately.
        var rows = Regex.Matches(report, "<tr>(<td>[^<]*</td>)*<td>" + code + " lathe</td>.*?</tr>");
        Assert.Equal(2, rows.Count);        // 366 of depreciation over 366 days: 183 days at Pune up to the move, 183 at Goa after it
        // The first row is the Pune share before the move.
        Assert.Matches("<td>183</td><td>0</td><td>0</td><td>0</td>.*<td>" + Loc + "</td><td>183</td>", rows[0].Value);
        Assert.Matches("<td>183</td><td>0</td><td>0</td><td>0</td>.*<td>" + Loc2 + "</td><td>183</td>", rows[1].Value);
    }
}
