/*
 * Drives the web application's report pages from a logged-in browser session and checks what each
 * report prints. Each test writes its assets and transactions straight into the database for a
 * company of its own. It then opens the page, posts its form so the page keeps the report for
 * printing, opens Print.aspx, downloads the exported file and reads cells out of the file's HTML
 * tables by row text and column heading. The static constructor builds the shared company,
 * locations, period and category once, and Dispose removes the company's assets after every test.
 * The two nested classes each use a separate company of their own.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static AssetExpert.Tests.WebSession;

namespace AssetExpert.Tests
{
    /// <summary>
    /// Reports, part 2: profit/loss, relocation, split, impairment, access control, assets not verified and the
    /// common filter's asset reports, printed through the page that keeps each in Session["Reports"] and Print.aspx, in a
    /// company of this file's own (made by sp_company, admin TRAdmin). Its year 2030-31 of Book2 has a category at SLM 10%;
    /// the assets and transactions are written as the Add pages and the asset picker write them.
    /// </summary>
    [Collection("web")]
    public class TransactionReportTests : IDisposable
    {
        /// <summary>
        /// P is the naming-container prefix of the content page's fields; Post adds it to short
        /// names, and the other tests write it out in front of field names.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$", User = "TRAdmin", Pwd = "tr-Pw", Book = "Book2";
        /// <summary>
        /// The hex tick count minus its first seven digits, which change slowest, leaves a tail
        /// that differs from run to run; it is appended to names and codes so one run's rows can be
        /// told from another's.
        /// </summary>
        static readonly string Run = DateTime.Now.Ticks.ToString("x").Substring(7).ToUpperInvariant();
        static readonly int Co, Location, OtherLocation, Category, Period;

        static object Sql(string sql, params object[] args) { return Scalar(sql.Replace("@co", Co.ToString()), args); }
        /// <summary>
        /// The appended select last_insert_id() makes the batch's scalar result the auto-increment
        /// key of the row just inserted, so the helper returns the new row's id.
        /// </summary>
        static int Id(string sql, params object[] args) { return Convert.ToInt32(Sql(sql + "; select last_insert_id()", args)); }

        static TransactionReportTests()
        {
            Co = OwnCompany("TRCO", User, Pwd);
            Location = Id("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values(@p0,@p0,0,@co)", "TR store " + Run);
            OtherLocation = Id("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values(@p0,@p0,0,@co)", "TR plant " + Run);
            // The two new location ids are appended to the user's comma-separated location list,
            // and ifnull seeds an empty list with '0'; the login then covers both locations.
            Sql("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0,',',@p1) where username=@p2 and company_fid=@co", Location, OtherLocation, User);
            // An existing 2030-31 period of Book2 for this company is reused rather than inserted
            // again.
            object p = Sql("select period_pid from tbl_periods where book_fid=@p0 and company_fid=@co and periodfrom='2030-04-01'", Book);
            Period = p != null ? Convert.ToInt32(p) : Id("insert into tbl_periods(book_fid,company_fid,numberofdays,periodfrom,periodto,opening) values(@p0,@co,365,'2030-04-01','2031-03-31',0)", Book);
            // The single subperiod spanning the year is added only together with a period created
            // just now, so a reused period keeps the subperiods it has.
            if (p == null) Sql("insert into tbl_subperiods(company_fid,period_fid,subperiodfrom,subperiodto) values(@co,@p0,'2030-04-01','2031-03-31')", Period);
            Category = Id("insert into tbl_assetcategory(assetcategory_parentid,assetcategoryname,assetcategorycode,company_fid,categorynature_fid) values(0,@p0,@p0,@co,1)", "TR cat " + Run);
            // This category rate of SLM 10% for the period is the rate the asset rows written by
            // Asset repeat.
            Sql("insert into tbl_assetcategorydetails(assetcategory_fid,book_fid,company_fid,period_fid,depmethod_fid,deprate) values(@p0,@p1,@co,@p2,'SLM',10)", Category, Book, Period);
        }

        /// <summary>The company's assets go again after each test: the evaluation copy holds 25 a company.</summary>
        public void Dispose()
        {
            // This subquery selects the company's asset detail ids, and each child table below is
            // cleared through it.
            const string mine = "(select assetdetail_pid from tbl_assetdetails where company_fid=@co)";
            // Child rows go before the details themselves; once the details were deleted the
            // subquery would match nothing, and these rows would stay behind.
            foreach (string t in new[] { "tbl_assetcost", "tbl_assetrates", "tbl_assetsaledetails", "tbl_assetdiscarddetails", "tbl_assetmarketvaluationdetails", "tbl_assetrelocationdetails",
                "tbl_assetimpairmentdetails", "tbl_assetverificationdetail", "tbl_assetcostbreakup", "tbl_assetattachments", "tbl_udfdetails", "tbl_assetamcdetails", "tbl_wipstatus",
                "tbl_assetdetailbalances", "tbl_retrospectivedata" })
                Sql("delete from " + t + " where assetdetail_fid in " + mine);
            Sql("delete from tbl_retrochangedetails where company_fid=@co; delete from tbl_retrochangemaster where company_fid=@co");
            // Split detail rows are removed before the split headers they belong to.
            Sql("delete from tbl_assetsplitdetails where company_fid=@co; delete from tbl_assetsplit where company_fid=@co");
            // A multi-table delete removes each asset together with its detail rows in one
            // statement, matched through asset_fid.
            Sql("delete a, d from tbl_assets a join tbl_assetdetails d on a.asset_pid=d.asset_fid where d.company_fid=@co");
        }

        /// <summary>An asset of the category at the location, used from 1 April 2030, its cost in Book2 at SLM 10%; its detail id.</summary>
        static int Asset(string code, double cost, string type = "ind", int location = 0)
        {
            // A location of 0 means the file's default store location. The detail's code is also
            // used as the asset description.
            int asset = Id("insert into tbl_assets(assetcategory_fid,assetdescription,company_fid,location_fid) values(@p0,@p1,@co,@p2)", Category, code, location == 0 ? Location : location);
            // The detail starts out as quantity 1 with parentid 0, bought on 1 April 2030, with
            // the given type (for example "ind" or "wip").
            int detail = Id("insert into tbl_assetdetails(asset_fid,assetcode,assetdetaildescription,assettype_fid,company_fid,purchasedate,quantity,parentid) values(@p0,@p1,@p2,@p3,@co,'2030-04-01',1,0)", asset, code, code + " lathe", type);
            // The cost opens with no accumulated depreciation and is used from the purchase date,
            // so depreciation runs from 1 April 2030.
            Sql("insert into tbl_assetcost(assetdetail_fid,book_fid,company_fid,cost,accdep,usedate) values(@p0,@p1,@co,@p2,0,'2030-04-01')", detail, Book, cost);
            Sql("insert into tbl_assetrates(assetdetail_fid,book_fid,company_fid,period_fid,defaultdeprate,depmethod_fid,deprate) values(@p0,@p1,@co,@p2,0,'SLM',10)", detail, Book, Period);
            // The return value is the detail id (assetdetail_pid), not the tbl_assets id; the
            // transaction tables and report filters here take detail ids.
            return detail;
        }

        /// <summary>
        /// A prefix, the run suffix and four hex characters from a fresh GUID, so several codes
        /// made in one test still differ from each other.
        /// </summary>
        static string Code(string prefix) { return prefix + Run + Guid.NewGuid().ToString("N").Substring(0, 4).ToUpperInvariant(); }

        /// <summary>
        /// A browser session logged in as a company's admin; its helpers post pages and turn
        /// Print.aspx into the text of the exported file.
        /// </summary>
        class Site : Browser
        {
            public Site(string user = User, string pwd = Pwd, int co = 0)
            {
                AllFields = true;
                // A co of 0 or less logs into the file's own company, Co.
                LogInAs(user, pwd, co > 0 ? co : Co);
            }

            /// <summary>Opens path and posts it back with the given fields (content names unless they start with ctl00).</summary>
            public string Post(string path, Dictionary<string, string> fields)
            {
                // The page is fetched first so that the postback is made from that page's form.
                Get(path);
                var v = new Dictionary<string, string>();
                // Names beginning with "__" (such as __EVENTTARGET) or "ctl00" are used as given,
                // and all others get the prefix; for example "ddlBook" is posted as
                // "ctl00$ContentPlaceHolder1$ddlBook".
                foreach (var f in fields) v[f.Key.StartsWith("__") || f.Key.StartsWith("ctl00") ? f.Key : P + f.Key] = f.Value;
                return PostBack(v);
            }

            /// <summary>The name of the first field whose name ends with end.</summary>
            public string Name(string end) { return HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"([^\"]*" + Regex.Escape(end) + ")\"").Groups[1].Value); }

            /// <summary>Print.aspx as the page opens it (or in the given export format): the exported file's text.</summary>
            public string Print(string export = null)
            {
                // Opening Print.aspx without an export format already yields the exported file
                // name that Exported reads.
                string page = Get("Print.aspx");
                // When a format is given, the export drop-down and button are posted by their bare
                // names.
                if (export != null) page = PostBack(new Dictionary<string, string> { { "ddlExp", export }, { "btnExp", "Export" } });
                return Exported(page);
            }

            /// <summary>
            /// Reads the exported file's name from the page's hdnFile hidden field and downloads
            /// that file's text from the site's temp folder.
            /// </summary>
            public string Exported(string page)
            {
                // When hdnFile is missing, the failed match leaves an empty string, which the
                // assertion below rejects.
                string file = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
                // An empty name or "1" means nothing was exported; the failure message carries
                // Label1's text from the page.
                Assert.True(file != "" && file != "1", "Print.aspx exported nothing: " + Regex.Match(page, "id=\"Label1\"[^>]*>([^<]*)").Groups[1].Value);
                // WebSession.Site is qualified here because inside this nested class the bare name
                // Site means the class itself.
                return new System.Net.WebClient().DownloadString(WebSession.Site + "temp/" + file);
            }
        }

        /// <summary>The cells of the report's row (HTML export) holding text, or null.</summary>
        static string[] Row(string report, string text)
        {
            // Without Singleline the dot stops at a line break, so a row is found only when its
            // markup sits on one line; header rows hold th cells and so collect no td cells.
            foreach (Match r in Regex.Matches(report, "<tr>(.*?)</tr>"))
            {
                var cells = new List<string>();
                foreach (Match c in Regex.Matches(r.Groups[1].Value, "<td>(.*?)</td>")) cells.Add(HttpUtility.HtmlDecode(c.Groups[1].Value));
                // A row matches only when one whole decoded cell equals the text, not when the
                // text is part of a cell; the first such row wins.
                if (cells.Contains(text)) return cells.ToArray();
            }
            // Null when no row of the report has a cell equal to the text.
            return null;
        }

        /// <summary>The value in the report's row holding text, under the column named column.</summary>
        static string Cell(string report, string text, string column)
        {
            string[] row = Row(report, text);
            // An absent row fails with the whole report in the message.
            Assert.True(row != null, "the report lists " + text + ":\n" + report);
            // The headings come from the table that holds the row, because an export can contain
            // several tables with different columns.
            foreach (Match t in Regex.Matches(report, "<table.*?</table>"))
                if (Row(t.Value, text) != null)
                {
                    var heads = new List<string>();
                    foreach (Match h in Regex.Matches(t.Value, "<th>(.*?)</th>")) heads.Add(h.Groups[1].Value);
                    // Headings are compared undecoded, as they appear in the markup. A column that
                    // is not among them gives an index of -1 and the array access throws.
                    return row[heads.IndexOf(column)];
                }
            return null;
        }

        /// <summary>
        /// Looks up each named column in turn for the same row, in the order given.
        /// </summary>
        static string[] Cells(string report, string text, params string[] columns) { return Array.ConvertAll(columns, c => Cell(report, text, c)); }

        /// <summary>
        /// Writes a sale of one asset: a new buyer party, a sale header on the date and one detail
        /// row carrying the sale value; it returns the sale header's id.
        /// </summary>
        static int Sale(int detail, string date, double value)
        {
            int party = Id("insert into tbl_party(partyname,company_fid) values(@p0,@co)", "TR buyer " + Run);
            int sale = Id("insert into tbl_assetsale(assetsaledate,party_fid,assetsaleremarks,company_fid) values(@p0,@p1,'TR sale',@co)", date, party);
            Sql("insert into tbl_assetsaledetails(assetsale_fid,assetdetail_fid,assetsalevalue,company_fid) values(@p0,@p1,@p2,@co)", sale, detail, value);
            return sale;
        }

        /// <summary>
        /// FAMS/PLReport (sale and discard, 9 July 2030, day 100 of the year): an asset of 36500 at SLM 10% sold for 35000 has
        /// 36500 x 10% x 100/365 = 1000 depreciation, a written-down value of 35500 and a loss of 500; one discarded that day
        /// loses its whole written-down value, 35500. The Excel export holds the rows too.
        /// </summary>
        [Fact]
        public void ProfitLossOfASaleAndADiscardFromThePlReport()
        {
            // Both assets cost 36500 and, like every asset made by Asset, are used from 1 April
            // 2030, so 9 July is day 100 for the depreciation in the expected cells.
            string sold = Code("TRS"), discarded = Code("TRD");
            Sale(Asset(sold, 36500), "2030-07-09", 35000);
            int discard = Id("insert into tbl_assetdiscard(assetdiscarddate,company_fid) values('2030-07-09',@co)");
            // With a discard value of 0, the whole written-down value is expected as the discard's
            // loss.
            Sql("insert into tbl_assetdiscarddetails(assetdiscard_fid,assetdetail_fid,discardvalue,company_fid) values(@p0,@p1,0,@co)", discard, Asset(discarded, 36500));
            var s = new Site();
            // Both transaction-type boxes are ticked so that sales and discards appear in the same
            // report.
            s.Post("FAMS/PLReport.aspx", new Dictionary<string, string> { { "clistTypes$0", "on" }, { "clistTypes$1", "on" }, { "ddlBook", Book }, { "txtFromDt", "09-07-2030" },
                { "hdnFilterIds", "|0|All assets" }, { "btnSetSession", "" } });
            string report = s.Print();
            Assert.Contains("<h2>crPLMain</h2>", report);
            Assert.Equal(new[] { "36500", "1000", "35500", "35000", "-500" }, Cells(report, sold, "actopn", "totaldep", "actualval", "assetsalevalue", "pl"));
            Assert.Equal(new[] { "35500", "-35500" }, Cells(report, discarded, "actualval", "pl"));
            // The Excel export is only checked for the code standing in a tab-separated cell.
            Assert.Contains("\t" + sold + "\t", s.Print("xls"));
        }

        /// <summary>ViewPL's Print ("pl") exports the data set the page computed, with crPLMain.</summary>
        [Fact]
        public void ViewPlPrintsItsComputedRows()
        {
            string sold = Code("TRV");
            // Sold for 36000 against a written-down value of 36500 - 1000 = 35500, so a profit of
            // 500 is expected.
            int sale = Sale(Asset(sold, 36500), "2030-07-09", 36000);
            var s = new Site();
            // Date 09-07-2030 in the query string puts the sale day into the page.
            s.Get("ViewPL.aspx?mode=Sale&id=" + sale + "&date=09-07-2030&pgID=74&lvl=1");
            // Print is posted by its full prefixed name, then Print.aspx is opened separately.
            s.PostBack(new Dictionary<string, string> { { P + "btnPrint", "Print" } });
            string report = s.Print();
            Assert.Contains("<h2>crPLMain</h2>", report);
            Assert.Equal("500", Cell(report, sold, "pl"));
        }

        /// <summary>
        /// RetroAsset_Add's Profit/Loss: an asset of 36500 used from 1 April 2032, its first half-year (183 days) depreciated
        /// at its category's SLM 10% (1830 booked), moves on 15 November 2032 to a category at SLM 20% from that half-year on:
        /// recomputed 36500 x 20% x 183/365 = 3660, so the change puts 1830 - 3660 = -1830 through profit and loss.
        /// </summary>
        [Fact]
        public void ProfitLossOfARetrospectiveAssetChange()
        {
            // A 2032-33 period is reused if one exists; otherwise one is created below with two
            // half-year subperiods.
            object p = Sql("select period_pid from tbl_periods where book_fid=@p0 and company_fid=@co and periodfrom='2032-04-01'", Book);
            int period = p != null ? Convert.ToInt32(p) : Id("insert into tbl_periods(book_fid,company_fid,numberofdays,periodfrom,periodto,opening) values(@p0,@co,365,'2032-04-01','2033-03-31',0)", Book);
            if (p == null) Sql("insert into tbl_subperiods(company_fid,period_fid,subperiodfrom,subperiodto) values(@co,@p0,'2032-04-01','2032-09-30'),(@co,@p0,'2032-10-01','2033-03-31')", period);
            // The first half-year, 1 April to 30 September 2032: 183 days.
            int half = Convert.ToInt32(Sql("select subperiod_pid from tbl_subperiods where period_fid=@p0 and subperiodfrom='2032-04-01'", period));
            int rated = Id("insert into tbl_assetcategory(assetcategory_parentid,assetcategoryname,assetcategorycode,company_fid,categorynature_fid) values(0,@p0,@p0,@co,1)", "TR fast " + Run);
            // Both categories get a rate for the 2032-33 period: SLM 10% for the old one and SLM
            // 20% for the new one.
            Sql("insert into tbl_assetcategorydetails(assetcategory_fid,book_fid,company_fid,period_fid,depmethod_fid,deprate) values(@p0,@p2,@co,@p3,'SLM',10),(@p1,@p2,@co,@p3,'SLM',20)", Category, rated, Book, period);
            string code = Code("TRC");
            // Both ids are kept: the page's asset picker takes the tbl_assets id, while the
            // retrospective rows are keyed by detail id.
            int detail = Asset(code, 36500), asset = Convert.ToInt32(Sql("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", detail));
            // The asset is moved into 2032. The first half's booked balance is then written as
            // 36500 opening, 36500 x 10% x 183/365 = 1830 depreciation and 34670 closing, at the
            // old category's rate.
            Sql("update tbl_assetdetails set purchasedate='2032-04-01' where assetdetail_pid=@p0; update tbl_assetcost set usedate='2032-04-01' where assetdetail_fid=@p0;"
                + " insert into tbl_assetrates(assetdetail_fid,book_fid,company_fid,period_fid,defaultdeprate) values(@p0,@p1,@co,@p2,1);"
                + " insert into tbl_assetdetailbalances(assetdetail_fid,book_fid,company_fid,period_fid,subperiod_fid,openingbal,depreciation,closingbal,currassetcategory_fid,currdepmethod_fid,currdeprate,daysinuse)"
                + " values(@p0,@p1,@co,@p2,@p3,36500,1830,34670,@p4,'SLM',10,183)", detail, Book, period, half, Category);
            var s = new Site();
            // Book, half-year and change date are submitted first; the asset grid follows.
            s.Post("RetroAsset_Add.aspx?type=A&pgID=61", new Dictionary<string, string> { { "ddlBook", Book }, { "ddlSubPeriods", half.ToString() }, { "txtDC", "15-11-2032" }, { "btnSubmit", "Submit" } });
            // The picker's hidden list takes tbl_assets ids, each followed by a comma.
            s.PostBack(new Dictionary<string, string> { { P + "hdnAssets", asset + "," }, { P + "btnSubmitAsset", "Add" } });
            // The new category's field is found through Name, because its full name depends on the
            // grid row; the toolbar postback with argument 2 applies it.
            s.PostBack(new Dictionary<string, string> { { s.Name("ddlCat"), rated.ToString() }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "2" } });
            // The toolbar postback with argument 4, with ddlRep set to "true", is what leaves the
            // P/L for Print.aspx to export.
            s.PostBack(new Dictionary<string, string> { { s.Name("ddlRep"), "true" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "4" } });
            string report = s.Print();
            Assert.Contains("<h2>crPLMain</h2>", report);
            // Expected: old 1830 against recomputed 36500 x 20% x 183/365 = 3660, giving -1830.
            Assert.Equal(new[] { "ASSET", "TR cat " + Run, "TR fast " + Run, "10", "20", "1830", "3660", "-1830" }, Cells(report, code, "rcmtype", "oldcategory", "newcategory", "oldrate", "newrate", "olddepreciation", "newdepreciation", "pl"));

            // the asset deleted from the change takes its recomputed depreciation with it
            s.Get("RetroAsset_Add.aspx?type=E&pgID=61&pid=" + Sql("select max(rcm_pid) from tbl_retrochangemaster where company_fid=@co"));
            var form = new Dictionary<string, string> { { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "1" } };
            // The tempered pattern with Singleline matches one row at a time even across line
            // breaks, and the row holding the asset's code gives its checkbox name.
            foreach (Match r in Regex.Matches(s.Html, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
                if (r.Value.Contains(">" + code + "<")) form[HttpUtility.HtmlDecode(Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value)] = "on";
            // Toolbar argument 1 with the row ticked removes the asset from the change, after
            // which its retrospective rows must be gone.
            s.PostBack(form);
            Assert.Equal(0L, Convert.ToInt64(Sql("select count(*) from tbl_retrospectivedata where assetdetail_fid=@p0", detail)));
        }

        /// <summary>RelocationReport: the relocated asset with its old and new location and the date, as the page chose them.</summary>
        [Fact]
        public void RelocationReportListsTheMovesOfThePeriod()
        {
            string code = Code("TRR");
            // The asset already sits at the plant location, where the relocation below takes it.
            int detail = Asset(code, 1000, "ind", OtherLocation);
            int reloc = Id("insert into tbl_assetrelocation(assetrelocationdate,assetrelocationchallanno,assetrelocationremarks,company_fid) values('2030-08-01','CH-1','TR move',@co)");
            Sql("insert into tbl_assetrelocationdetails(assetrelocation_fid,assetdetail_fid,oldlocation_fid,newlocation_fid,company_fid) values(@p0,@p1,@p2,@p3,@co)", reloc, detail, Location, OtherLocation);
            var s = new Site();
            // The filter string carries the report file, the detail id and the code, separated by
            // "|".
            s.Post("RelocationReport.aspx?type=relocation&pgID=90", new Dictionary<string, string> { { "ddlBook", Book }, { "txtCommonDateFrom", "01-04-2030" }, { "txtCommonDateTo", "31-03-2031" },
                { "hdnFilterIds", "crRelocationReport_General.rpt|" + detail + "|" + code }, { "btnSetSession", "" } });
            string report = s.Print();
            Assert.Contains("<h2>crRelocationReport_General</h2>", report);
            // The date comes back as dd/MM/yyyy, while the form took dd-MM-yyyy.
            Assert.Equal(new[] { "01/08/2030", "CH-1", "TR store " + Run, "TR plant " + Run, "1000" },
                Cells(report, code, "relocationdate", "challanno", "oldlococation", "newlocation", "cost"));
        }

        /// <summary>ViewSplit's With Details: each asset the chosen split made, with its cost in the book.</summary>
        [Fact]
        public void SplitReportListsTheAssetsOfTheChosenSplit()
        {
            string old = Code("TRO"), first = Code("TRA"), second = Code("TRB");
            // The original asset has a cost of 0, and its code is stored both as the remarks and
            // as the old asset code.
            int split = Id("insert into tbl_assetsplit(assetdetail_fid,assetsplitcount,assetsplitdate,assetsplitremarks,oldassetcode,company_fid) values(@p0,2,'2030-09-01',@p1,@p1,@co)", Asset(old, 0), old);
            // The two new assets cost 600 and 400.
            Sql("insert into tbl_assetsplitdetails(assetsplit_fid,newassetdetail_fid,company_fid) values(@p0,@p1,@co),(@p0,@p2,@co)", split, Asset(first, 600), Asset(second, 400));
            var s = new Site();
            s.Get("ViewSplit.aspx?type=R&pgID=95");
            var form = new Dictionary<string, string> { { s.Name("ddlReportType"), "crSplit_With_Details.rpt" }, { P + "hdnFilterIds", "0|" + Book + "|1|Actual" }, { P + "btnSetSession", "Print" } };
            // Only the original asset's row is ticked, found by its code in the grid.
            foreach (Match r in Regex.Matches(s.Html, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
                if (r.Value.Contains(">" + old + "<")) form[HttpUtility.HtmlDecode(Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value)] = "on";
            s.PostBack(form);
            string report = s.Print();
            Assert.Contains("<h2>crSplit_With_Details</h2>", report);
            // Each new asset's row carries its own cost and the code of the asset it was split
            // from.
            Assert.Equal(new[] { "600", old }, Cells(report, first, "cost", "oldAssetCode"));
            Assert.Equal("400", Cell(report, second, "cost"));
        }

        /// <summary>Impairment_View's With Details (all impairments): the impaired asset with its impairment value.</summary>
        [Fact]
        public void ImpairmentReportListsTheImpairedAssets()
        {
            string code = Code("TRI");
            // The impairment is made in Book2 on 1 October 2030.
            int imp = Id("insert into tbl_assetimpairment(book_fid,impdate,impremarks,company_fid) values(@p0,'2030-10-01','TR impairment',@co)", Book);
            Sql("insert into tbl_assetimpairmentdetails(imp_fid,assetdetail_fid,impvalue,company_fid) values(@p0,@p1,2000,@co)", imp, Asset(code, 9000));
            var s = new Site();
            s.Get("Impairment_View.aspx?type=R&pgID=60");
            // chkSelectAll picks every impairment instead of one grid row.
            s.PostBack(new Dictionary<string, string> { { s.Name("ddlReportType"), "crImpairment_With_Details.rpt" }, { P + "chkSelectAll", "on" },
                { P + "hdnFilterIds", "0|" + Book + "|1|Actual" }, { P + "btnSetSession", "Print" } });
            string report = s.Print();
            Assert.Contains("<h2>crImpairment_With_Details</h2>", report);
            Assert.Equal(new[] { "2000", "9000" }, Cells(report, code, "impvalue", "cost"));
        }

        /// <summary>The access-control report, opened from its menu row: each page the chosen role has, with its rights.</summary>
        [Fact]
        public void AccessControlReportListsTheRolesPagesAndRights()
        {
            // The page's address is read from the global page table by its title, not typed in, so
            // the test follows the menu's entry.
            string url = Convert.ToString(Scalar("select url from tbl_pages where title='Access Control Report'"));
            Assert.Equal("AccessControlReports.aspx?type=AccessControl", url);
            var s = new Site();
            s.Get(url + "&pgID=113");
            // Here the Submit postback itself carries hdnFile, so Exported is given that response
            // without opening Print.aspx.
            string report = s.Exported(s.PostBack(new Dictionary<string, string> { { s.Name("radLstRole"), "0" }, { P + "btnSubmit", "Print" } }));
            Assert.Contains("<h2>crAccessControl_General_Report</h2>", report);
            // The report's row for the access-control page itself shows the admin role with view
            // right "Yes".
            Assert.Equal(new[] { "admin", "Yes" }, Cells(report, "Access Control Report", "usertype", "viewright"));
        }

        /// <summary>
        /// Assets Not Verified: the common filter lists its report (crAssetNotVerified_General); an asset verified today is left
        /// out, one never verified is listed.
        /// </summary>
        [Fact]
        public void AssetsNotVerifiedListsOnlyTheAssetsNotVerifiedLately()
        {
            string never = Code("TRN"), lately = Code("TRL");
            int n = Asset(never, 100), l = Asset(lately, 100);
            // The verification is dated today and marks only the lately verified asset as verified
            // (notverified 0).
            int ver = Id("insert into tbl_assetverification(assetverificationdate,company_fid) values(curdate(),@co)");
            Sql("insert into tbl_assetverificationdetail(assetverification_fid,assetdetail_fid,notverified,company_fid) values(@p0,@p1,0,@co)", ver, l);
            var s = new Site();
            Assert.Contains("value=\"crAssetNotVerified_General.rpt\"", s.Get("AssetFilter.aspx?type=report&reptype=AssetNotVerified"));
            // A window of 30 days; the filter string names the report, both detail ids and the
            // book.
            s.Post("AssetNotVerified.aspx?type=AssetsNotVerified&pgID=91", new Dictionary<string, string> { { "txtValue", "30" }, { "ddlUnit", "Days" },
                { "hdnFilterIds", "crAssetNotVerified_General.rpt|" + n + "," + l + "|" + Book + "|1|Actual|" }, { "btnSetSession", "Print" } });
            string report = s.Print();
            Assert.Contains("<h2>crAssetNotVerified_General</h2>", report);
            Assert.NotNull(Row(report, never));
            Assert.Null(Row(report, lately));
        }

        /// <summary>The common filter's reports (type=report&amp;reptype=..., Print) on the company's assets: what each lists.</summary>
        [Theory]
        [InlineData("assetnotamcinsurance&subreptype=AssetsNotAMC", "crAssetNotAmcInsurance_General.rpt", "N", "assetcode")]
        [InlineData("assetcostbreakup", "crAssetCostBreakup_General.rpt", "B", "assetcostbreakupamount")]
        [InlineData("assetledger", "crAssetLedger_General.rpt", "S", "credit")]
        [InlineData("UDF", "crUDF_General.rpt", "U", "udfdata")]
        [InlineData("assetrelocation", "crAssetRelocation_General.rpt", "R", "newlocation")]
        [InlineData("assetattachment", "crAssetAttachment_General.rpt", "T", "attachmentname")]
        [InlineData("wip", "crWIP_General.rpt", "W", "assetcostbreakupamount")]
        public void CommonFilterReportListsWhatEachAssetHas(string reptype, string repname, string kind, string column)
        {
            // The kind letter goes into the code so each case's codes differ; the other asset is
            // the control.
            string code = Code("TR" + kind), other = Code("TRX");
            // For kind W the asset is of type "wip"; every other case uses "ind".
            int d = Asset(code, 1000, kind == "W" ? "wip" : "ind"), x = Asset(other, 1000);
            // The AMC contract runs from 2000 to 2099, so the other asset is under AMC on any date
            // in that span; kind N then lists the test asset and leaves the other out.
            int amc = Id("insert into tbl_assetamc(amcdocno,amcfrom,amcupto,company_fid) values('TR AMC','2000-01-01','2099-12-31',@co)");
            Sql("insert into tbl_assetamcdetails(assetamc_fid,assetdetail_fid,company_fid) values(@p0,@p1,@co)", amc, x);
            // The value expected under the column for each kind; each one matches the data written
            // below only for that kind.
            string expected = new Dictionary<string, string> { { "N", code }, { "B", "250" }, { "S", "700" }, { "U", "blue" }, { "R", "TR plant " + Run }, { "T", "manual.pdf" }, { "W", "250" } }[kind];
            // Kinds B and W share the cost-breakup row of 250; the iswip flag is 1 only for W.
            if (kind == "B" || kind == "W") Sql("insert into tbl_assetcostbreakup(assetdetail_fid,details,amount,iswip,company_fid) values(@p0,'TR part',250,@p1,@co)", d, kind == "W" ? 1 : 0);
            if (kind == "S") Sale(d, "2030-07-09", 700);
            // The UDF field is created inline and its id is passed as @p1.
            if (kind == "U") Sql("insert into tbl_udfdetails(assetdetail_fid,udf_fid,udfdata) values(@p0,@p1,'blue')", d, Id("insert into tbl_udfmaster(fieldname,company_fid) values('Colour',@co)"));
            // The relocation header is created inline, and the move goes from store to plant, so
            // the new location is the plant.
            if (kind == "R") Sql("insert into tbl_assetrelocationdetails(assetrelocation_fid,assetdetail_fid,oldlocation_fid,newlocation_fid,company_fid) values(@p0,@p1,@p2,@p3,@co)",
                Id("insert into tbl_assetrelocation(assetrelocationdate,company_fid) values('2030-08-01',@co)"), d, Location, OtherLocation);
            if (kind == "T") Sql("insert into tbl_assetattachments(assetdetail_fid,attachmentname,attachmentdescription,company_fid) values(@p0,'manual.pdf','TR manual',@co)", d);
            var s = new Site();
            Assert.Contains("value=\"" + repname + "\"", s.Get("AssetFilter.aspx?type=report&reptype=" + reptype));
            var form = new Dictionary<string, string> { { P + "ddlReports", repname }, { P + "btnSubmit", "Print" } };
            // The checked value of each radio group on the filter page is copied into the form;
            // the pattern needs the attributes in the order type, name, value, checked.
            foreach (Match m in Regex.Matches(s.Html, "<input[^>]*type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked"))
                form[m.Groups[1].Value] = m.Groups[2].Value;
            s.PostBack(form);
            string report = s.Print();
            Assert.Contains("<h2>" + repname.Replace(".rpt", "") + "</h2>", report);
            Assert.NotNull(Row(report, code));
            // In the ledger the sale appears on a row holding the text "Sale", so for kind S that
            // row is looked up instead of the code.
            Assert.Equal(expected, Cell(report, kind == "S" ? "Sale" : code, column));
            if (kind == "N") Assert.Null(Row(report, other));
        }

        /// <summary>The Discard report With Details lists an asset that has no measurement unit (the join is a left join).</summary>
        [Fact]
        public void DiscardWithDetailsListsAnAssetWithoutAMeasurementUnit()
        {
            string code = Code("TRU");
            // The discard value of 300 differs from the asset's cost of 800, so the cell shows the
            // discard's own value.
            int discard = Id("insert into tbl_assetdiscard(assetdiscarddate,assetdiscardremarks,company_fid) values('2030-07-09','TR discard',@co)");
            Sql("insert into tbl_assetdiscarddetails(assetdiscard_fid,assetdetail_fid,discardvalue,company_fid) values(@p0,@p1,300,@co)", discard, Asset(code, 800));
            var s = new Site();
            s.Get("AssetDiscard.aspx?type=R&pgID=54");
            s.PostBack(new Dictionary<string, string> { { s.Name("ddlReportType"), "crDiscard_With_Details.rpt" }, { P + "chkSelectAll", "on" },
                { P + "hdnFilterIds", "0|" + Book + "|1|Actual" }, { P + "btnSetSession", "Print" } });
            Assert.Equal("300", Cell(s.Print(), code, "discardvalue"));
        }

        /// <summary>The discard report of a from date alone (SubFilterDiscard without "to") lists the discards on or after it, and its period says so.</summary>
        [Fact]
        public void DiscardReportOfAFromDateAloneIsForThePeriodFromIt()
        {
            // The run suffix makes these remarks unique, so finding them in the report shows this
            // discard was listed.
            string remarks = "TR from " + Run;
            Sql("insert into tbl_assetdiscard(assetdiscarddate,assetdiscardremarks,company_fid) values('2077-06-01',@p0,@co)", remarks);
            var s = new Site();
            // Only the from date is submitted to the discard sub-filter; the report page that
            // follows is then opened without any hdnFilterIds.
            s.Post("SubFilterDiscard.aspx", new Dictionary<string, string> { { "txtFromDt", "01-01-2077" }, { "btnSubmit", "Submit" } });
            s.Get("AssetDiscard.aspx?type=R&pgID=54");
            s.PostBack(new Dictionary<string, string> { { s.Name("ddlReportType"), "crDiscard_Without_Details.rpt" }, { P + "chkSelectAll", "on" }, { P + "btnSetSession", "Print" } });
            string report = s.Print();
            Assert.Contains(remarks, report);
            Assert.Contains("For period from 01-01-2077", report);
        }

        /// <summary>
        /// Each P/L print takes what its own page set, in a company of its own (TRPLCO, admin trplAdmin). After a PLReport
        /// print over the year narrowed through the common filter to another asset, the Sale page's P/L prints its sale for its day:
        /// 36500 at SLM 10% sold on 9 July 2030 for 36000 against a written-down value of 35500, 500. After the Discard page's P/L
        /// of one discard, PLReport's print of the year lists the other discard too.
        /// </summary>
        [Collection("web")]
        public class OwnPageProfitLoss
        {
            [Fact]
            public void SaleAndDiscardPagesProfitLossAfterAnotherPrint()
            {
                // A separate company keeps this test's assets and print sessions apart from the
                // file's company.
                int co = OwnCompany("TRPLCO", "trplAdmin", "trpl-Pw");
                // These local functions hide the outer static Sql-style helpers and Id within this
                // method, so @co here means this test's company, not Co.
                object Q(string sql, params object[] a) => Scalar(sql.Replace("@co", co.ToString()), a);
                int Id(string sql, params object[] a) => Convert.ToInt32(Q(sql + "; select last_insert_id()", a));
                int loc = Id("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values('TRPL store','TRPL',0,@co)");
                // The new location is granted to every user of this company.
                Q("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where company_fid=@co", loc);
                // A 2030-31 period with one full-year subperiod is created only when the company
                // has no Book2 period at all.
                if (Q("select period_pid from tbl_periods where company_fid=@co and book_fid=@p0", Book) == null)
                    Q("insert into tbl_subperiods(company_fid,period_fid,subperiodfrom,subperiodto) values(@co,@p0,'2030-04-01','2031-03-31')",
                        Id("insert into tbl_periods(book_fid,company_fid,numberofdays,periodfrom,periodto,opening) values(@p0,@co,365,'2030-04-01','2031-03-31',0)", Book));
                int cat = Id("insert into tbl_assetcategory(assetcategory_parentid,assetcategoryname,assetcategorycode,company_fid,categorynature_fid) values(0,'TRPL cat','TRPL',@co,1)");
                // The category rate is inserted for every period the company has, so it does not
                // depend on which period was found or made.
                Q("insert into tbl_assetcategorydetails(assetcategory_fid,book_fid,company_fid,period_fid,depmethod_fid,deprate) select @p0,@p1,@co,period_pid,'SLM',10 from tbl_periods where company_fid=@co", cat, Book);
                var codes = new List<string>();
                // Each call appends its code to codes. The order of calls fixes the indexes: 0 is
                // the sold asset, 1 the other asset, and 2 and 3 the assets of the first and
                // second discard.
                int Asset()
                {
                    codes.Add("TRPL" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant());
                    int d = Id("insert into tbl_assetdetails(asset_fid,assetcode,assetdetaildescription,assettype_fid,company_fid,purchasedate,quantity,parentid) values(@p0,@p1,@p1,'ind',@co,'2030-04-01',1,0)",
                        Id("insert into tbl_assets(assetcategory_fid,assetdescription,company_fid,location_fid) values(@p0,'TRPL',@co,@p1)", cat, loc), codes[codes.Count - 1]);
                    // The asset rate, like the category rate above, is written for each of the
                    // company's periods.
                    Q("insert into tbl_assetcost(assetdetail_fid,book_fid,company_fid,cost,accdep,usedate) values(@p0,@p1,@co,36500,0,'2030-04-01');"
                        + " insert into tbl_assetrates(assetdetail_fid,book_fid,company_fid,period_fid,defaultdeprate,depmethod_fid,deprate) select @p0,@p1,@co,period_pid,0,'SLM',10 from tbl_periods where company_fid=@co", d, Book);
                    return d;
                }
                int sale = Id("insert into tbl_assetsale(assetsaledate,party_fid,company_fid) values('2030-07-09',@p0,@co)", Id("insert into tbl_party(partyname,company_fid) values('TRPL buyer',@co)"));
                Q("insert into tbl_assetsaledetails(assetsale_fid,assetdetail_fid,assetsalevalue,company_fid) values(@p0,@p1,36000,@co)", sale, Asset());
                int other = Asset();
                var discards = new int[2];
                for (int i = 0; i < 2; i++)
                    Q("insert into tbl_assetdiscarddetails(assetdiscard_fid,assetdetail_fid,discardvalue,company_fid) values(@p0,@p1,0,@co)",
                        discards[i] = Id("insert into tbl_assetdiscard(assetdiscarddate,company_fid) values('2030-07-09',@co)"), Asset());

                var s = new Site("trplAdmin", "trpl-Pw", co);
                // The year's P/L through PLReport with the date range ticked; the filter string
                // carries a detail id, or "0" for all assets.
                Func<string, string> plReport = filter =>
                {
                    s.Post("FAMS/PLReport.aspx", new Dictionary<string, string> { { "clistTypes$0", "on" }, { "clistTypes$1", "on" }, { "ddlBook", Book }, { "txtFromDt", "01-04-2030" },
                        { "chkDt", "on" }, { "txtToDt", "31-03-2031" }, { "hdnFilterIds", "|" + filter + "|" }, { "btnSetSession", "" } });
                    return s.Print();
                };
                // Opens a Sale or Discard page, selects the book and posts the toolbar with
                // argument 4, then prints.
                Func<string, string> pagePL = page =>
                {
                    s.Get(page);
                    s.PostBack(new Dictionary<string, string> { { s.Name("ddlBook"), Book }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "4" } });
                    return s.Print();
                };

                // The report is narrowed to the other asset, which has no transaction, so that it
                // is the print just before the Sale page's P/L.
                plReport(other.ToString());
                string report = pagePL("AddAssetSale.aspx?type=E&pgID=53&pid=" + sale);
                Assert.Contains("For period from 09-07-2030 to 09-07-2030", report);
                // 36500 x 10% x 100/365 = 1000 depreciation gives 35500, and the sale for 36000
                // makes 500.
                Assert.Equal("500", Cell(report, codes[0], "pl"));
                // Worth 35500 on its day and discarded for nothing, the first discard's asset
                // shows -35500.
                Assert.Equal("-35500", Cell(pagePL("AddAssetDiscard.aspx?type=E&pgID=54&pid=" + discards[0]), codes[2], "pl"));
                // The full-year report after the Discard page's print must still list the second
                // discard's asset.
                Assert.Equal("-35500", Cell(plReport("0"), codes[3], "pl"));
            }
        }

        /// <summary>In a company of its own (TRPRINTCO, admin trprintAdmin) with a year of Book2.</summary>
        [Collection("web")]
        public class OwnPrintAndFormCheck
        {
            /// <summary>
            /// Creates or reuses the company, gives it a Book2 year with one subperiod if it has
            /// none, and logs its admin in.
            /// </summary>
            static Site Own(out int co)
            {
                co = OwnCompany("TRPRINTCO", "trprintAdmin", "trprint-Pw");
                // The subperiod insert takes the new period's id from last_insert_id() in the same
                // batch.
                if (Scalar("select period_pid from tbl_periods where company_fid=@p0 and book_fid=@p1", co, Book) == null)
                    Scalar("insert into tbl_periods(book_fid,company_fid,numberofdays,periodfrom,periodto,opening) values(@p0,@p1,365,'2030-04-01','2031-03-31',0);"
                        + " insert into tbl_subperiods(company_fid,period_fid,subperiodfrom,subperiodto) values(@p1,last_insert_id(),'2030-04-01','2031-03-31')", Book, co);
                return new Site("trprintAdmin", "trprint-Pw", co);
            }

            /// <summary>The Discard page's P/L comes back opening Print once: its startup script, not also its onload on hdnIsClose 2.</summary>
            [Fact]
            public void DiscardPageProfitLossOpensPrintOnce()
            {
                var s = Own(out int co);
                // A discard header with no assets is enough for the page to open in edit mode.
                s.Get("AddAssetDiscard.aspx?type=E&pgID=54&pid=" + Scalar("insert into tbl_assetdiscard(assetdiscarddate,company_fid) values('2030-07-09',@p0); select last_insert_id()", co));
                string page = s.PostBack(new Dictionary<string, string> { { s.Name("ddlBook"), Book }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "4" } });
                // hdnIsClose holding "2" is the state checked alongside the single OpenPrint call
                // below.
                Assert.Contains("value=\"2\"", Regex.Match(page, "<input[^>]*hdnIsClose[^>]*>").Value);
                // OpenPrint(); must occur exactly once in the returned page.
                Assert.Single(Regex.Matches(page, @"OpenPrint\(\);"));
            }

            /// <summary>PLReport's Submit runs the page's own checkForm (js/common.js, under Jint) with From empty: refused, "Please select Period.".</summary>
            [Fact]
            public void PlReportSubmitWithFromEmptyIsRefused()
            {
                var s = Own(out _);
                // The Submit button's onclick is taken from the page and decoded, so the script
                // under test is the one the page really sends.
                string onclick = HttpUtility.HtmlDecode(Regex.Match(Regex.Match(s.Get("FAMS/PLReport.aspx"), "<input[^>]*btnSubmit\"[^>]*>").Value, "onclick=\"([^\"]*)\"").Groups[1].Value);
                var alerts = new List<string>();
                // Jint runs the JavaScript, and alert is bound to a list so that every message
                // shown is captured.
                var js = new Jint.Engine().SetValue("alert", new Action<string>(alerts.Add));
                // The stubs give the book a selection (index 1) and leave From empty;
                // getElementById returns undefined for any other id.
                js.Execute("var window = this; window.addEventListener = function () { }; var document = { getElementById: function (id) { return {"
                    + " ctl00_ContentPlaceHolder1_ddlBook: { value: '" + Book + "', selectedIndex: 1 }, ctl00_ContentPlaceHolder1_txtFromDt: { value: '' } }[id]; } };");
                js.Execute(s.Get("js/common.js"));
                // The pattern takes the checkForm call up to its first closing parenthesis; it
                // must return false and raise exactly the one alert.
                Assert.Equal(false, js.Evaluate(Regex.Match(onclick, @"checkForm\([^)]*\)").Value).ToObject());
                Assert.Equal(new[] { "Please select Period." }, alerts);
            }
        }
    }
}
