/*
 * Tests that drive the depreciation pages through a logged-in browser and check the figures
 * straight in the database. Year inserts a new period after the book's latest one, a sub-period
 * spanning it, and a parent and sub category with a rate. Its Asset method adds assets with cost
 * and per-year rate, and Balance reads back the year's balance row. Site wraps the page flows:
 * Depreciation picks book, period and sub-period in that order, and Calculate repeats the page
 * script's filter, validator and btnCalc steps. Assets made are kept in the static Made list and
 * deleted by Dispose after each test. Periods, sub-periods and categories stay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using MySql.Data.MySqlClient;
using Xunit;
using static AssetExpert.Tests.WebSession;

namespace AssetExpert.Tests
{
    /// <summary>
    /// Depreciation and balances over HTTP: the run for a book, period and sub-period (the asset filter,
    /// the validator, the progress page), deleting its rows or the sub-period, print/CSV/GL XML, adding a
    /// sub-period, opening balances, editing a row, IT block closing balances, P&amp;L as on a date. Each test
    /// makes its own year of the Companies Act book (Book2) after every year already there, with a
    /// category, its rate for the year and the assets, straight in MariaDB.
    /// </summary>
    [Collection("web")]
    public class DepreciationTests : IDisposable
    {
        /// <summary>
        /// The content placeholder's naming prefix, added to short event targets by Post.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// A hex suffix from the clock, fixed once per run, added to asset codes and names so they
        /// differ from rows left by earlier runs. Tests of one run tell theirs apart by the letters
        /// before it and by the period id.
        /// </summary>
        static readonly string Run = DateTime.Now.Ticks.ToString("x").Substring(7);
        // the assets a test made (asset, detail): removed after it, so they do not count towards the evaluation copy's 25
        static readonly List<int[]> Made = new List<int[]>();

        /// <summary>
        /// xUnit calls Dispose after each test. Each detail is deleted before its asset, the
        /// reverse of the order Asset inserts them; cost, rate and balance rows are not touched
        /// here.
        /// </summary>
        public void Dispose()
        {
            foreach (int[] a in Made)
            {
                Sql("delete from tbl_assetdetails where assetdetail_pid=@p0", a[1]);
                Sql("delete from tbl_assets where asset_pid=@p0", a[0]);
            }
            Made.Clear();
        }

        /// <summary>
        /// A short alias so the test bodies read as SQL calls.
        /// </summary>
        static object Sql(string sql, params object[] args) { return Scalar(sql, args); }
        /// <summary>
        /// Appends last_insert_id to the insert, so the same call returns the new row's
        /// auto-increment key.
        /// </summary>
        static int Id(string sql, params object[] args) { return Convert.ToInt32(Scalar(sql + "; select last_insert_id()", args)); }

        /// <summary>A company of these tests beside DEMO (its admin Admin/123), made by sp_company as AssetRegisterTests makes its own.</summary>
        static int Company() { return OwnCompany("DEPCO", "Admin", "123"); }

        /// <summary>A year of a book after the last one there, one sub-period over it, a category with its rate for the year.</summary>
        class Year
        {
            /// <summary>
            /// The book id as posted to ddlBook, such as "Book2" or "Book1".
            /// </summary>
            public readonly string Book;
            /// <summary>
            /// Keys of the rows the constructor inserts; Co is the company they belong to (1 is
            /// DEMO).
            /// </summary>
            public readonly int Period, SubPeriod, Category, SubCategory, Co;
            public readonly DateTime From, To;

            /// <summary>
            /// Rows are inserted in dependency order: period, then its sub-period, then the
            /// category, the sub-category under it, and the category's rate for the period. opening
            /// is written to the period row unchanged.
            /// </summary>
            public Year(string book = "Book2", int opening = 0, int co = 1)
            {
                Book = book; Co = co;
                // The latest period end of the book, across every company, so each new Year
                // follows all the years already in it.
                object last = Sql("select max(periodto) from tbl_periods where book_fid=@p0", book);
                // max() over no rows comes back as a non-DateTime, so an empty book starts at 1
                // April 2100.
                From = last is DateTime ? ((DateTime)last).AddDays(1) : new DateTime(2100, 4, 1);
                // One year inclusive: a From of 2100-04-01 gives a To of 2101-03-31 and a
                // numberofdays of 365.
                To = From.AddYears(1).AddDays(-1);
                // Arguments map by @p number, not by order: @p5 is the company and @p4 the opening
                // flag.
                Period = Id("insert into tbl_periods(book_fid,company_fid,numberofdays,periodfrom,periodto,opening) values(@p0,@p5,@p1,@p2,@p3,@p4)", book, (To - From).Days + 1, From, To, opening, co);
                SubPeriod = Id("insert into tbl_subperiods(company_fid,period_fid,subperiodfrom,subperiodto) values(@p3,@p0,@p1,@p2)", Period, From, To, co);
                // The category name carries Run and the period id, so each Year's category is
                // unique. Its credit and debit codes CR1 and DR1 are the ones the GL export test
                // looks for.
                Category = Id("insert into tbl_assetcategory(assetcategory_parentid,assetcategoryname,assetcategorycode,company_fid,creditcode,debitcode) values(0,@p0,@p0,@p1,'CR1','DR1')", "DT cat " + Run + " " + Period, co);
                SubCategory = Id("insert into tbl_assetcategory(assetcategory_parentid,assetcategoryname,assetcategorycode,company_fid,creditcode,debitcode) values(@p0,@p1,@p1,@p2,'CR1','DR1')", Category, "DT sub " + Run + " " + Period, co);
                // The category's own rate, straight line at 10; each asset also gets its own
                // method and rate in tbl_assetrates.
                Sql("insert into tbl_assetcategorydetails(assetcategory_fid,book_fid,company_fid,period_fid,depmethod_fid,deprate) values(@p0,@p1,@p3,@p2,'SLM',10)", Category, book, Period, co);
            }

            /// <summary>An asset of the category with its cost in the book and its own method and rate for the year.</summary>
            public int Asset(string code, string method, double rate, double cost, DateTime use)
            {
                // The description is the code, so grid rows can be found by it.
                int asset = Id("insert into tbl_assets(assetcategory_fid,assetdescription,company_fid,location_fid) values(@p0,@p1,@p2,0)", Category, code, Co);
                int detail = Id("insert into tbl_assetdetails(asset_fid,assetcode,assetdetaildescription,assettype_fid,company_fid,purchasedate,quantity,subcategory_fid,parentid) values(@p0,@p1,@p1,'ind',@p4,@p2,1,@p3,0)", asset, code, use, SubCategory, Co);
                // Recorded before the cost and rate rows, so Dispose still removes the asset if a
                // later insert fails.
                Made.Add(new[] { asset, detail });
                // Accumulated depreciation 0, so the year opens on the full cost.
                Sql("insert into tbl_assetcost(assetdetail_fid,book_fid,company_fid,cost,accdep,usedate) values(@p0,@p1,@p4,@p2,0,@p3)", detail, Book, cost, use, Co);
                // defaultdeprate 0; the method and rate passed in apply to this asset for this
                // period only.
                Sql("insert into tbl_assetrates(assetdetail_fid,book_fid,company_fid,period_fid,defaultdeprate,depmethod_fid,deprate) values(@p0,@p1,@p5,@p2,0,@p3,@p4)", detail, Book, Period, method, rate, Co);
                return detail;
            }

            /// <summary>
            /// column is put into the SQL text, so callers pass only literal column names. The
            /// tests treat a missing row as null, as after the delete tests.
            /// </summary>
            public object Balance(int detail, string column)
            {
                return Sql("select " + column + " from tbl_assetdetailbalances where assetdetail_fid=@p0 and period_fid=@p1 and subperiod_fid=@p2", detail, Period, SubPeriod);
            }
        }

        class Site : WebSession.Browser
        {
            /// <summary>
            /// DEMO (co 1) logs in with no company given; any other company is passed as its id
            /// string.
            /// </summary>
            public Site(int co = 1) { Prefix = P; LogIn(WebSession.Password, co == 1 ? null : co.ToString()); }
            /// <summary>The validator window of the last Calculate.</summary>
            public string Validator;

            /// <summary>
            /// Reads the hidden ActionMessage1 value, HTML-decodes it and returns the text inside
            /// showActionMessage('...'), or "" when there is none.
            /// </summary>
            public string Message
            {
                get
                {
                    Match m = Regex.Match(HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"" + Regex.Escape(P) + "ActionMessage1\"[^>]*value=\"([^\"]*)\"").Groups[1].Value), "showActionMessage\\('([^']*)'");
                    return m.Groups[1].Value;
                }
            }

            /// <summary>
            /// Fires a server event: a short target gets P added, and argument carries a toolbar
            /// item's index.
            /// </summary>
            public string Post(string target, Dictionary<string, string> values = null, string argument = "")
            {
                values = values ?? new Dictionary<string, string>();
                values["__EVENTTARGET"] = target.StartsWith("ctl00") ? target : P + target;
                values["__EVENTARGUMENT"] = argument;
                return PostBack(values);
            }

            /// <summary>The depreciation page (menu pgID 70) on the year's book, period and sub-period.</summary>
            public string Depreciation(Year y)
            {
                // Each dropdown change is a postback that fills the next list, so the earlier
                // choices are posted again with it.
                Get("Depreciation.aspx?pgID=70&lvl=1");
                Post("ddlBook", new Dictionary<string, string> { { "ddlBook", y.Book } });
                Post("ddlPeriod", new Dictionary<string, string> { { "ddlBook", y.Book }, { "ddlPeriod", y.Period.ToString() } });
                // A Book1 year stops after the period, with no sub-period choice.
                if (y.Book == "Book1") return Html;
                // The sub-period value is "id|lock flag"; here the flag is 0 (unlocked).
                return Post("ddlSubPeriods", new Dictionary<string, string> { { "ddlBook", y.Book }, { "ddlPeriod", y.Period.ToString() }, { "ddlSubPeriods", y.SubPeriod + "|0" } });
            }

            /// <summary>Calculate as the page's script runs it: the filter (all assets), the validator, then btnCalc.</summary>
            public string Calculate(Year y)
            {
                // The depreciation page and its URL are saved, because the filter and validator
                // requests replace Html and Url.
                string page = Depreciation(y), url = Url;
                if (y.Book != "Book1")
                {
                    // Only books other than Book1 go through the asset filter.
                    Get("AssetFilter.aspx?type=DeprAssets");
                    var form = new Dictionary<string, string> { { "btnSubmit", "Submit" } };
                    // a browser posts the checked radio buttons too
                    foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked"))
                        form[m.Groups[1].Value] = m.Groups[2].Value;
                    PostBack(form);
                    // The filter must have accepted the post; its hdnClose input then carries 5.
                    Assert.Contains("value=\"5\"", Regex.Match(Html, "<input[^>]*hdnClose[^>]*>").Value);
                }
                // Kept in Validator so a test can check what the validator window returned.
                Validator = Get("DepreciationValidator.aspx?PageCall=process&bookid=" + y.Book + "&periodid=" + y.Period);
                // Restores the depreciation page, so btnCalc is posted to its form as the page's
                // script would post it.
                Html = page; Url = url;
                return PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "btnCalc" }, { "__EVENTARGUMENT", "" } });
            }

            /// <summary>Opening Balances (menu pgID 72) on the year's book, period and sub-period.</summary>
            public string OpeningBalances(Year y, string locked = "0")
            {
                Get("OpeningBalances.aspx?pgID=72&lvl=1");
                Post("ddlBook", new Dictionary<string, string> { { "ddlBook", y.Book } });
                // On this page the period list is named ddlPeriods, not ddlPeriod.
                Post("ddlPeriods", new Dictionary<string, string> { { "ddlBook", y.Book }, { "ddlPeriods", y.Period.ToString() } });
                // locked is the suffix after the sub-period id; callers pass "1" once the
                // sub-period is locked.
                return Post("ddlSubPeriods", new Dictionary<string, string> { { "ddlBook", y.Book }, { "ddlPeriods", y.Period.ToString() }, { "ddlSubPeriods", y.SubPeriod + "|" + locked } });
            }

            /// <summary>The select box name of the grid row holding text.</summary>
            public string Box(string text)
            {
                // Scans each table row; Singleline lets a row span lines. The text must be a whole
                // cell's content, HTML-encoded, and the match returns that row's SelectCheckBox
                // name.
                foreach (Match r in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                    if (r.Value.Contains(">" + HttpUtility.HtmlEncode(text) + "<"))
                        return Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value;
                // Fails the test when no row holds the text.
                Assert.Fail(text + " is not listed");
                return null;
            }
        }

        // ---- the run

        [Fact]
        public void RunForASubPeriodWritesEachAssetsFiguresFromItsMethodRateAndDates()
        {
            var y = new Year();
            // straight line, in use all year: 120000 x 10% = 12000
            int slm = y.Asset("DTS" + Run, "SLM", 10, 120000, y.From);
            // written-down value, in use from 1 October: 50000 x 20% x 182/365 days (183/366 in a leap year)
            DateTime oct = new DateTime(y.From.Year, 10, 1);
            // With From 2100-04-01 and To 2101-03-31, days is 365 and used, from 1 October, is
            // 182.
            int days = (y.To - y.From).Days + 1, used = (y.To - oct).Days + 1;
            int wdv = y.Asset("DTW" + Run, "WDV", 20, 50000, oct);
            var b = new Site();
            b.Calculate(y);
            // The run must report success before its rows are read.
            Assert.Equal("Records successfully posted for the period.", b.Message);

            Assert.Equal(12000.0, Convert.ToDouble(y.Balance(slm, "depreciation")));
            Assert.Equal(108000.0, Convert.ToDouble(y.Balance(slm, "closingbal")));
            // The straight-line asset is in use for every day of the year.
            Assert.Equal(days, Convert.ToDouble(y.Balance(slm, "daysinuse")));
            // Rounded to 2 places as the run stores it: 50000 x 0.20 x 182 / 365 = 4986.30, so the
            // closing balance is 45013.70.
            double dep = Math.Round(50000 * 0.20 * used / days, 2);
            Assert.Equal(dep, Convert.ToDouble(y.Balance(wdv, "depreciation")));
            Assert.Equal(used, Convert.ToDouble(y.Balance(wdv, "daysinuse")));
            Assert.Equal(50000 - dep, Convert.ToDouble(y.Balance(wdv, "closingbal")), 2);
            // the grid lists the posted rows
            Assert.Equal("12000", b.Row("DTS" + Run)[11]);

            // the progress page polled with the page's session id shows the run done
            string session = Regex.Match(b.Html, "id=\"ctl00_ContentPlaceHolder1_hdnSession\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"ctl00_ContentPlaceHolder1_hdnSession\"").Groups[1].Value;
            // DepProgress, polled with the page's hdnSession value, must report the run at 100 %.
            Assert.Contains("100 %", b.Get("DepProgress.aspx?id=" + session));
        }

        [Fact]
        public void AWdvAssetDiscardedInTheSubPeriodPostsItsOwnValueAsDiscardValue()
        {
            var y = new Year();
            y.Asset("DTQ" + Run, "WDV", 20, 90000, y.From);
            int a = y.Asset("DTZ" + Run, "WDV", 20, 30000, y.From);
            // Discard dated six months into the year, inside the sub-period; company 1 is DEMO.
            int discard = Id("insert into tbl_assetdiscard(assetdiscarddate,company_fid) values(@p0,1)", y.From.AddMonths(6));
            // discardvalue starts at 0, so the 30000 checked later can only come from the run.
            Sql("insert into tbl_assetdiscarddetails(assetdetail_fid,assetdiscard_fid,company_fid,discardvalue) values(@p0,@p1,1,0)", a, discard);
            var b = new Site();
            b.Calculate(y);
            Assert.Equal("Records successfully posted for the period.", b.Message);
            // its own cost, not the cost of the asset worked out before it
            Assert.Equal(30000.0, Convert.ToDouble(y.Balance(a, "discardvalue")));
        }

        [Fact]
        public void DeleteUnlockedRowsThenTheSelectedRowThenTheSubPeriod()
        {
            var y = new Year();
            // At 10% straight line, a's depreciation is 100 and k's is 200.
            int a = y.Asset("DTA" + Run, "SLM", 10, 1000, y.From), k = y.Asset("DTK" + Run, "SLM", 10, 2000, y.From);
            var b = new Site();
            b.Calculate(y);
            // Locks only k's row, so the two deletes below can be told apart.
            Sql("update tbl_assetdetailbalances set locked=1 where assetdetail_fid=@p0", k);
            // Delete unlocked (btnDelOthSel) keeps the locked row
            b.PostBack(new Dictionary<string, string> { { "btnDelOthSel", "Delete unlocked" } });
            Assert.Equal("Records successfully deleted for the period.", b.Message);
            // The unlocked row is gone, so Balance finds no row.
            Assert.Null(y.Balance(a, "depreciation"));
            Assert.Equal(200.0, Convert.ToDouble(y.Balance(k, "depreciation")));
            // Delete selected removes the checked row whatever its lock
            b.Depreciation(y);
            b.PostBack(new Dictionary<string, string> { { b.Box("DTK" + Run), "on" }, { "btnDeleteSelected", "Delete selected" } });
            Assert.Null(y.Balance(k, "depreciation"));
            // the book's last sub-period goes with its rows (rights of page 263, D)
            b.Calculate(y);
            b.PostBack(new Dictionary<string, string> { { "btnDeleteSubPeriod", "Delete sub-period" } });
            // count(*) comes back as a long, so 0L is compared.
            Assert.Equal(0L, Sql("select count(*) from tbl_subperiods where subperiod_pid=@p0", y.SubPeriod));
            Assert.Null(y.Balance(a, "depreciation"));
        }

        [Fact]
        public void AnEarlierSubPeriodIsNotPostedDeletedOrRemovedOnceALaterOneHoldsRows()
        {
            var y1 = new Year();
            // Made second, so y2 comes after y1 in the book.
            var y2 = new Year();
            int a1 = y1.Asset("DTE" + Run, "SLM", 10, 1000, y1.From);
            y2.Asset("DTL" + Run, "SLM", 10, 1000, y2.From);
            var b = new Site();
            // Posting the later year first leaves y1 as an earlier sub-period with the later one
            // holding rows.
            b.Calculate(y2);
            Assert.Equal("Records successfully posted for the period.", b.Message);
            b.Calculate(y1);
            Assert.Equal("Depreciation cannot be posted for this period", b.Message);
            Assert.Null(y1.Balance(a1, "depreciation"));

            // A row for y1 is inserted by hand, because the run refuses y1; the delete attempts
            // need something to refuse.
            Sql("insert into tbl_assetdetailbalances(assetdetail_fid,book_fid,period_fid,subperiod_fid,company_fid,depreciation) values(@p0,'Book2',@p1,@p2,1,100)", a1, y1.Period, y1.SubPeriod);
            b.Depreciation(y1);
            b.PostBack(new Dictionary<string, string> { { "btnDelOthAll", "Delete all" } });
            Assert.Equal("Records cannot be deleted for this period.", b.Message);
            // The row survives the refused delete unchanged.
            Assert.Equal(100.0, Convert.ToDouble(y1.Balance(a1, "depreciation")));
            b.Depreciation(y1);
            b.PostBack(new Dictionary<string, string> { { "btnDeleteSubPeriod", "Delete sub-period" } });
            Assert.Equal("Sub period canot be deleted", b.Message);
            // The sub-period row is still there after the refused delete.
            Assert.Equal(1L, Sql("select count(*) from tbl_subperiods where subperiod_pid=@p0", y1.SubPeriod));
        }

        /// <summary>The file the page's script opens through Download.aspx?IsFile=1&amp;FileName=...</summary>
        static string Download(string html)
        {
            // The FileName taken from the script is read with File.ReadAllText, so the test must
            // see the same file system as the site.
            Match m = Regex.Match(html, "Download\\.aspx\\?IsFile=1&FileName=([^']*)'");
            Assert.True(m.Success, "no download");
            return File.ReadAllText(m.Groups[1].Value);
        }

        [Fact]
        public void PrintCsvAndGlJournalXmlOfARun()
        {
            var y = new Year();
            // At 10% straight line, the two assets give 300 and 500: 800 in all.
            y.Asset("DTX" + Run, "SLM", 10, 3000, y.From);
            y.Asset("DTY" + Run, "SLM", 10, 5000, y.From);
            var b = new Site();
            b.Calculate(y);
            // P: the report goes to the session for Print.aspx (type dep)
            b.Post("RadToolBar1", null, "2");
            // hdnPrint set to 1, with either attribute order allowed.
            Assert.Matches("value=\"1\"[^>]*hdnPrint|hdnPrint[^>]*value=\"1\"", b.Html);
            b.Post("RadToolBar1", null, "3");
            Assert.Contains("DTX" + Run + ",", Download(b.Html));
            // the GL journal: the category's credit code takes the sum of its assets' depreciation, the debit code gives it
            b.Post("RadToolBar1", null, "4");
            string xml = Download(b.Html);
            Assert.Contains("<gl_code><![CDATA[CR1]]></gl_code>", xml);
            // The credit code takes minus the category's total of 800.
            Assert.Contains("<amount><![CDATA[-800]]></amount>", xml);
            Assert.Contains("<gl_code><![CDATA[DR1]]></gl_code>", xml);
            // The debit code takes the same 800.
            Assert.Contains("<amount><![CDATA[800]]></amount>", xml);
        }

        // ---- the validator and sub-periods

        [Fact]
        public void CalculateInACompanyBesideDemoPassesTheValidatorAndPosts()
        {
            // A company besides DEMO, so the validator works on that company's categories.
            int co = Company();
            var y = new Year("Book2", 0, co);
            // the company's categories of earlier runs have no rate for this year
            Sql("delete from tbl_assetcategory where company_fid=@p0 and assetcategory_pid not in (@p1,@p2)", co, y.Category, y.SubCategory);
            int a = y.Asset("DTV" + Run, "SLM", 10, 120000, y.From);
            // what the validator asks besides the category's rate: the category's expiry flag, the asset's expiry date and default rate;
            // so the cost is spread over its life to the expiry date: ten of these years, 12000 a year
            Sql("update tbl_assetcategorydetails set calculatedepronexpiry_category=1 where assetcategory_fid=@p0", y.Category);
            // The expiry date lies ten years of this length after From: with 365-day years that is
            // From plus 3649 days, so 120000 is spread at 12000 a year.
            Sql("update tbl_assetdetails set estimatedlifeexpirydate=@p1 where assetdetail_pid=@p0", a, y.From.AddDays(10 * ((y.To - y.From).Days + 1) - 1));
            Sql("update tbl_assetrates set defaultdeprate=1 where assetdetail_fid=@p0", a);
            var b = new Site(co);
            b.Calculate(y);
            // DEMO's top categories (no rate in this company) are not listed: the window goes on to StartCalc
            Assert.Contains("process();", b.Validator);
            // After the validator lets the run go on, the post must succeed.
            Assert.Equal("Records successfully posted for the period.", b.Message);
            // 120000 over ten years gives 12000 for this year.
            Assert.Equal(12000.0, Convert.ToDouble(y.Balance(a, "depreciation")));
        }

        [Fact]
        public void ALockedSubPeriodsCalculateAndDeleteDoNothing()
        {
            var y = new Year();
            // Locking the Year's only sub-period makes the period locked once picked.
            Sql("update tbl_subperiods set locked=1 where subperiod_pid=@p0", y.SubPeriod);
            try
            {
                var b = new Site();
                b.Get("Depreciation.aspx?pgID=70&lvl=1");
                b.Post("ddlBook", new Dictionary<string, string> { { "ddlBook", "Book2" } });
                // No sub-period is posted here; picking the period alone must show the lock.
                b.Post("ddlPeriod", new Dictionary<string, string> { { "ddlBook", "Book2" }, { "ddlPeriod", y.Period.ToString() } });
                Assert.Contains("Period is locked", b.Html);
                // greyed: their text without the scripts that would run them
                Assert.DoesNotContain("return Calc();", b.Html);
                Assert.DoesNotContain("return ShowDelete();", b.Html);
                Assert.Contains("<span class=\"rtbDisabled\">Calculate</span>", b.Html);
            }
            finally
            {
                // Unlocked again because the Year stays in DEMO's book for later tests.
                Sql("update tbl_subperiods set locked=0 where subperiod_pid=@p0", y.SubPeriod);
            }
        }

        [Fact]
        public void ValidatorListsACategoryWithoutARateForTheBookAndPeriod()
        {
            var y = new Year();
            string name = "DT norate " + Run + " " + y.Period;
            // A top category in DEMO with no rate row for any book or period.
            Sql("insert into tbl_assetcategory(assetcategory_parentid,assetcategoryname,company_fid) values(0,@p0,1)", name);
            var b = new Site();
            b.Get("DepreciationValidator.aspx?PageCall=process&bookid=Book2&periodid=" + y.Period);
            string[] row = b.Row(name);
            Assert.NotNull(row);
            // The validator's row for it gives the missing-rate message.
            Assert.Contains("No corresponding record for selected book, for selected period in asset category depreciation rate master", row);
            // The Year's own category has a rate for the period, so it is not listed.
            Assert.Null(b.Row("DT cat " + Run + " " + y.Period));
            // by hand: book and period chosen, Validate
            b.Get("DepreciationValidator.aspx");
            // This page's lists are lowercase: ddlbook and ddlperiod.
            b.Post("ddlbook", new Dictionary<string, string> { { "ddlbook", "Book2" } });
            b.PostBack(new Dictionary<string, string> { { "ddlbook", "Book2" }, { "ddlperiod", y.Period.ToString() }, { "btnValidate", "Validate" } });
            Assert.NotNull(b.Row(name));
        }

        [Fact]
        public void ValidatorByHandValidatesThePreselectedBooksPeriod()
        {
            // Gives Book1 at least one period, so the period list has an option to validate.
            new Year("Book1");
            var b = new Site();
            b.Get("DepreciationValidator.aspx");
            // Validate straight away: the book list's first book (Book1) and its first period
            b.PostBack(new Dictionary<string, string> { { "btnValidate", "Validate" } });
            // The period list must have been filled, with at least one option.
            Assert.Matches("<select[^>]*ddlperiod[^>]*>\\s*<option", b.Html);
        }

        [Fact]
        public void SubPeriodAddedFromDepreciationAndEditedFromThePeriodsMaster()
        {
            var y = new Year();
            var b = new Site();
            string to = y.To.ToString("dd-MM-yyyy");
            b.Get("DepreciationFilter.aspx?PeriodId=" + y.Period + "&pgID=71&lvl=1");
            // Adds a sub-period from six months in to the year's end; dates go in as dd-MM-yyyy.
            b.PostBack(new Dictionary<string, string> { { "txtFromDt", y.From.AddMonths(6).ToString("dd-MM-yyyy") }, { "txtToDt", to }, { "btnSubmit", "Submit" } });
            // hdnClose set to 1 after the sub-period is saved.
            Assert.Contains("value=\"1\"", Regex.Match(b.Html, "<input[^>]*hdnClose[^>]*>").Value);
            object id = Sql("select subperiod_pid from tbl_subperiods where period_fid=@p0 and subperiodfrom=@p1", y.Period, y.From.AddMonths(6));
            Assert.NotNull(id);

            // as the periods master opens it in sub-period mode (MasteBooks.aspx?PageCall=subperiod), MDI.Open adding its pgID
            b.Get("DepreciationFilter.aspx?FromMaster=1&type=E&id=" + id + "&PeriodId=" + y.Period + "&pgID=153&lvl=1");
            // The edit form shows the stored end date.
            Assert.Contains("value=\"" + to + "\"", b.Html);
            b.PostBack(new Dictionary<string, string> { { "txtFromDt", y.From.AddMonths(9).ToString("dd-MM-yyyy") }, { "txtToDt", to }, { "btnSubmit", "Update" } });
            // Moving the start to nine months in updates the row in place.
            Assert.Equal(y.From.AddMonths(9), Sql("select subperiodfrom from tbl_subperiods where subperiod_pid=@p0", id));

            // the sub-period list, from its Masters menu row (page 153), shows it with its days
            b.Get("MasteBooks.aspx?PageCall=subperiod&pgID=153&lvl=1");
            b.Post("ddlBook", new Dictionary<string, string> { { "ddlBook", y.Book } });
            b.Post("ddlPeriod", new Dictionary<string, string> { { "ddlBook", y.Book }, { "ddlPeriod", y.Period.ToString() } });
            // With From 2100-04-01, the new start is 2101-01-01 and the listed days are 90.
            Assert.Contains(((y.To - y.From.AddMonths(9)).Days + 1).ToString(), b.Row(y.From.AddMonths(9).ToString("dd-MM-yyyy")));
        }

        [Fact]
        public void SubPeriodsMenuRowOpensTheSubPeriodListWhereOneIsDeleted()
        {
            // A fresh company, so its admin's menu is built for it.
            int co = OwnCompany("SUBPERIODCO", "subperiodadmin", "subperiod-pw");
            var y = new Year("Book2", 0, co);
            var b = new WebSession.Browser { Prefix = P };
            b.LogInAs("subperiodadmin", "subperiod-pw", co);
            // the new company's admin has the Masters row (page 153) beside Periods
            Assert.Contains("MDI.Open(&#39;153&#39;,&#39;MasteBooks.aspx?PageCall=subperiod&#39;)", b.Html);
            b.Get("MasteBooks.aspx?PageCall=subperiod&pgID=153&lvl=1");
            // Book and period are posted together in one postback targeting ddlPeriod.
            var ddl = new Dictionary<string, string> { { "ddlBook", y.Book }, { "ddlPeriod", y.Period.ToString() }, { "__EVENTTARGET", P + "ddlPeriod" } };
            b.PostBack(ddl);
            string from = y.From.ToString("dd-MM-yyyy");
            // The listed days of a sub-period spanning the whole year: 365 when From is
            // 2100-04-01.
            Assert.Contains(((y.To - y.From).Days + 1).ToString(), b.Row(from));
            b.ClickOnRow(from, 3);
            // After the row is clicked, its sub-period is gone from tbl_subperiods.
            Assert.Equal(0L, Sql("select count(*) from tbl_subperiods where subperiod_pid=@p0", y.SubPeriod));
        }

        // ---- opening balances and one row

        [Fact]
        public void OpeningBalancesListLockAndRecalculateARow()
        {
            var y = new Year();
            int a = y.Asset("DTO" + Run, "SLM", 10, 10000, y.From);
            var b = new Site();
            b.Calculate(y);
            b.OpeningBalances(y);
            // 10000 at 10% gives 1000 in the grid's eighth cell.
            Assert.Equal("1000", b.Row("DTO" + Run)[7]);
            // CSV of the list
            b.Post("RadToolBar1", null, "1");
            Assert.Contains("DTO" + Run + ",", Download(b.Html));
            // recalculated after the rate changed: 10000 x 20%
            Sql("update tbl_assetrates set deprate=20 where assetdetail_fid=@p0", a);
            // Recalculate works on the ticked row, with the new rate of 20 giving 2000.
            b.Post("RadToolBar1", new Dictionary<string, string> { { b.Box("DTO" + Run), "on" } }, "0");
            Assert.Equal("Depreciation successfully recalculated for the asset.", b.Message);
            Assert.Equal(2000.0, Convert.ToDouble(y.Balance(a, "depreciation")));
            // lock the selected row
            b.PostBack(new Dictionary<string, string> { { b.Box("DTO" + Run), "on" }, { "chkSel", "on" }, { "btnLock", "Lock" } });
            Assert.Equal(1, Convert.ToInt32(y.Balance(a, "locked")));
            // a locked sub-period is not recalculated
            Sql("update tbl_subperiods set locked=1 where subperiod_pid=@p0", y.SubPeriod);
            try
            {
                // The sub-period is chosen with lock flag 1, matching its locked row.
                b.OpeningBalances(y, "1");
                b.Post("RadToolBar1", new Dictionary<string, string> { { b.Box("DTO" + Run), "on" } }, "0");
                Assert.Equal("Asset depreciation cannot be recalculated for the locked subperiod", b.Message);
            }
            finally
            {
                // the year stays in DEMO's books: unlocked, so the other areas' transactions in it are not refused
                Sql("update tbl_subperiods set locked=0 where subperiod_pid=@p0", y.SubPeriod);
            }
        }

        [Fact]
        public void EditDepreciationSavesOneRow()
        {
            var y = new Year();
            int a = y.Asset("DTR" + Run, "SLM", 10, 10000, y.From);
            var b = new Site();
            b.Calculate(y);
            b.Get("EditDepreciation.aspx?type=E&pid=" + a + "&bookid=Book2&periodid=" + y.Period + "&subperiodid=" + y.SubPeriod + "&pgID=73&lvl=1");
            Assert.Matches("value=\"1000\"[^>]*txtDep\"|txtDep\"[^>]*value=\"1000\"", b.Html);
            b.AllFields = true;
            // The closing balance is set to match by hand: 10000 - 900 = 9100.
            b.PostBack(new Dictionary<string, string> { { "txtDep", "900" }, { "txtClosing", "9100" }, { "btnSubmit", "Update" } });
            Assert.Equal("Record successfully updated", b.Message);
            Assert.Equal(900.0, Convert.ToDouble(y.Balance(a, "depreciation")));
            Assert.Equal(9100.0, Convert.ToDouble(y.Balance(a, "closingbal")));
            // the list and its exports read the balances view, refilled for the edited asset
            b.OpeningBalances(y);
            // The Opening Balances list then shows the edited 900.
            Assert.Equal("900", b.Row("DTR" + Run)[7]);
        }

        [Fact]
        public void EditDepreciationInViewModeShowsTheRow()
        {
            var y = new Year();
            int a = y.Asset("DTU" + Run, "SLM", 10, 20000, y.From);
            var b = new Site();
            b.Calculate(y);
            b.Get("EditDepreciation.aspx?type=V&pid=" + a + "&bookid=Book2&periodid=" + y.Period + "&subperiodid=" + y.SubPeriod + "&pgID=73&lvl=1");
            // View mode shows 20000 x 10% = 2000.
            Assert.Matches("value=\"2000\"[^>]*txtDep\"|txtDep\"[^>]*value=\"2000\"", b.Html);
        }

        // ---- the IT book (block-wise, year by year)

        /// <summary>A head block and block with its opening WDV and rate for the year, and one asset in it bought before the year.</summary>
        static int Block(Year y, double opwdv, double rate)
        {
            // Names carry Run and the period id, so each test's head block and block are unique in
            // DEMO.
            int head = Id("insert into tbl_headblock(company_fid,headblockname) values(1,@p0)", "DT head " + Run + " " + y.Period);
            int block = Id("insert into tbl_block(blockcode,blockname,company_fid,headblock_fid) values(@p0,@p0,1,@p1)", "DT block " + Run + " " + y.Period, head);
            // The block's opening WDV and rate for this period, with no additional rate.
            Sql("insert into tbl_blockdetails(block_fid,company_fid,period_fid,opwdv,deprate,addldeprate) values(@p0,1,@p1,@p2,@p3,0)", block, y.Period, opwdv, rate);
            int asset = Id("insert into tbl_assets(assetcategory_fid,company_fid,location_fid,block_fid) values(@p0,1,0,@p1)", y.Category, block);
            // Bought two years before the year, so the asset is already in the block when the year
            // opens.
            int detail = Id("insert into tbl_assetdetails(asset_fid,assetcode,assettype_fid,company_fid,purchasedate,quantity) values(@p0,@p1,'ind',1,@p2,1)", asset, "DTB" + Run + y.Period, y.From.AddYears(-2));
            Made.Add(new[] { asset, detail });
            // Its Book1 cost equals the opening WDV.
            Sql("insert into tbl_assetcost(assetdetail_fid,book_fid,company_fid,cost,usedate) values(@p0,'Book1',1,@p1,@p2)", detail, opwdv, y.From.AddYears(-2));
            return block;
        }

        [Fact]
        public void ItBookRunDepreciatesTheBlockAtItsRateThenIsDeleted()
        {
            // A previous Book1 year with opening 1, so the run is not refused for it, as it is in
            // the next test.
            new Year("Book1", 1);
            var y = new Year("Book1");
            int block = Block(y, 100000, 15);
            var b = new Site();
            b.Calculate(y);
            Assert.Equal("Records successfully posted for the period.", b.Message);
            // full year on the opening WDV: 100000 x 15% = 15000, closing 85000
            Func<string, object> bal = c => Sql("select " + c + " from tbl_assetblockbalances where block_fid=@p0 and period_fid=@p1", block, y.Period);
            // 100000 x 15% = 15000 at full rate.
            Assert.Equal(15000.0, Convert.ToDouble(bal("depreciationfullrate")));
            Assert.Equal(85000.0, Convert.ToDouble(bal("blockclosingbal")));
            Assert.NotNull(b.Row("DT block " + Run + " " + y.Period));
            // Print and CSV of the blocks (RadToolBar2's third and fourth buttons)
            b.Post("RadToolBar2", null, "2");
            Assert.Matches("value=\"1\"[^>]*hdnPrint|hdnPrint[^>]*value=\"1\"", b.Html);
            b.Post("RadToolBar2", null, "3");
            Assert.Contains("DT block " + Run + " " + y.Period + ",", Download(b.Html));
            // Delete (RadToolBar2's second button) removes the year's block balances
            b.Post("RadToolBar2", null, "1");
            Assert.Equal("Records successfully deleted for the period.", b.Message);
            // The year's block balance row is gone.
            Assert.Null(bal("depreciationfullrate"));
        }

        [Fact]
        public void ItBookRunIsRefusedWhileThePreviousYearHasNone()
        {
            // The previous year has no opening flag and no run, so this year's run must be
            // refused.
            new Year("Book1");
            var y = new Year("Book1");
            Block(y, 1000, 15);
            var b = new Site();
            b.Calculate(y);
            Assert.Equal("Dep not calculated for previous period", b.Message);
            // Nothing is written for the refused year.
            Assert.Equal(0L, Sql("select count(*) from tbl_assetblockbalances where period_fid=@p0", y.Period));
        }

        [Fact]
        public void ItClosingBalanceListedForItsYearIsChangedOnTheEditPage()
        {
            var y = new Year("Book1");
            int block = Block(y, 1000, 15);
            // Inserted by hand: opening 1000, depreciation 150, closing 850.
            int id = Id("insert into tbl_assetblockbalances(book_fid,block_fid,period_fid,blockopeningbal,depreciationfullrate,blockclosingbal) values('Book1',@p0,@p1,1000,150,850)", block, y.Period);
            var b = new Site();
            b.Get("ClosingBalanceIT_View.aspx?pgID=241&lvl=1");
            b.Post("ddlPeriods", new Dictionary<string, string> { { "ddlPeriods", y.Period.ToString() } });
            string[] row = b.Row("DT block " + Run + " " + y.Period);
            // The row's fourth and fifth cells hold the balance id and the head block's name.
            Assert.Equal(new[] { id.ToString(), "DT head " + Run + " " + y.Period }, new[] { row[3], row[4] });
            Assert.Contains("'ClosingBalanceIT-Edit.aspx?type=' + type + '&pid='", b.Html);

            b.Get("ClosingBalanceIT-Edit.aspx?type=E&pid=" + id + "&pgID=241&lvl=1");
            Assert.Matches("value=\"850\"[^>]*txtClosing\"|txtClosing\"[^>]*value=\"850\"", b.Html);
            b.AllFields = true;
            // The new depreciation of 100 and closing of 900 are set to match the opening of 1000
            // by hand.
            b.PostBack(new Dictionary<string, string> { { "txtDepFull", "100" }, { "txtClosing", "900" }, { "btnSubmit", "Update" } });
            // hdnIsClose set to 1 once the update is saved.
            Assert.Contains("value=\"1\"", Regex.Match(b.Html, "<input[^>]*hdnIsClose[^>]*>").Value);
            Assert.Equal(900.0, Convert.ToDouble(Sql("select blockclosingbal from tbl_assetblockbalances where assetblockbalance_pid=@p0", id)));
            Assert.Equal(100.0, Convert.ToDouble(Sql("select depreciationfullrate from tbl_assetblockbalances where assetblockbalance_pid=@p0", id)));
        }

        // ---- profit and loss

        [Fact]
        public void ViewPlShowsADiscardedAssetsDepreciationToItsDateAndPrints()
        {
            var y = new Year();
            int a = y.Asset("DTP" + Run, "SLM", 10, 36500, y.From);
            // From plus 99 days, so the asset is held for 100 days counting both ends.
            DateTime on = y.From.AddDays(99);
            int discard = Id("insert into tbl_assetdiscard(assetdiscarddate,company_fid) values(@p0,1)", on);
            Sql("insert into tbl_assetdiscarddetails(assetdetail_fid,assetdiscard_fid,company_fid,discardvalue) values(@p0,@p1,1,0)", a, discard);
            var b = new Site();
            b.Get("ViewPL.aspx?mode=Discard&id=" + discard + "&date=" + on.ToString("dd-MM-yyyy") + "&pgID=74&lvl=1");
            string[] row = b.Row("DTP" + Run);
            Assert.NotNull(row);
            // The page shows the Discard Value column for a discard.
            Assert.Equal("Discard Value", Regex.Match(b.Html, "Discard Value").Value);
            // 36500 x 10% x 100 days / the year's days
            Assert.Equal(Math.Round(3650.0 * 100 / ((y.To - y.From).Days + 1), 2).ToString(), row[3]);
            // Print sets hdnPrint to 1, with either attribute order accepted.
            b.PostBack(new Dictionary<string, string> { { "btnPrint", "Print" } });
            Assert.Matches("value=\"1\"[^>]*hdnPrint|hdnPrint[^>]*value=\"1\"", b.Html);
        }

        [Fact]
        public void ViewPlOpensFromTheSaleListForTheCheckedSale()
        {
            int co = Company();
            var y = new Year("Book2", 0, co);
            int a = y.Asset("DTQ" + Run, "SLM", 10, 36500, y.From);
            DateTime on = y.From.AddDays(99);
            // The sale is dated 100 days into the year, counting both ends, in the non-DEMO
            // company.
            int sale = Id("insert into tbl_assetsale(assetsaledate,voucherno,company_fid) values(@p0,@p1,@p2)", on, "DTQ" + Run, co);
            Sql("insert into tbl_assetsaledetails(assetdetail_fid,assetsale_fid,company_fid,assetsalevalue) values(@p0,@p1,@p2,5000)", a, sale, co);
            var b = new Site(co);
            b.Get("AssetSale.aspx?pgID=53&lvl=1");
            // the toolbar's item opens ViewPL (rights of page 74) with the checked row's id (last cell) and date (sixth from last)
            Assert.Contains("return OpenPL();", b.Html);
            Assert.Contains("MDI.Open('74', 'ViewPL.aspx?mode=Sale&id=' + encodeURIComponent(text(1)) + '&date=' + encodeURIComponent(text(6)))", b.Html);
            string[] row = b.Row("DTQ" + Run);
            // The row's last cell is the sale id that OpenPL passes.
            Assert.Equal(sale.ToString(), row[row.Length - 1]);
            // The id comes from the last cell and the date from the sixth from last, as the script
            // reads them.
            b.Get("ViewPL.aspx?mode=Sale&id=" + row[row.Length - 1] + "&date=" + row[row.Length - 6] + "&pgID=74");
            // 36500 x 10% x 100 days / the year's days
            Assert.Equal(Math.Round(3650.0 * 100 / ((y.To - y.From).Days + 1), 2).ToString(), b.Row("DTQ" + Run)[3]);
        }

        [Fact]
        public void PlReportPutsTheReportInTheSessionForPrint()
        {
            var b = new Site();
            b.Get("FAMS/PLReport.aspx");
            // The PL report lists Book2 among its books.
            Assert.Contains("<option value=\"Book2\">", b.Html);
            // The report is posted for Book2 from 1 April 2100, with the filter set to all assets.
            b.Post("btnSetSession", new Dictionary<string, string> { { "ddlBook", "Book2" }, { "txtFromDt", "01-04-2100" }, { "hdnFilterIds", "|0|All assets" } });
            // hdnClose set to 1 once the report is in the session.
            Assert.Contains("value=\"1\"", Regex.Match(b.Html, "<input[^>]*hdnClose[^>]*>").Value);
        }
    }
}
