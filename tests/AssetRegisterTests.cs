/*
 * Drives the asset pages of the web application over HTTP with a scripted browser session, and
 * checks both the returned HTML and the database rows each action leaves behind. The static
 * constructor sets up one company with a category, a location its admin may see and periods for
 * both books. Each test logs in, follows the path a user takes (menu, register toolbar, AddAsset
 * and its tabs, side pages), then queries the tables directly through Sql. Browser adds helpers
 * that find menu ids, row checkboxes and action messages in the HTML. The instance constructor and
 * Dispose both delete every asset of the company, so no test sees another's assets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Web;
using MySql.Data.MySqlClient;
using Xunit;
using static AssetExpert.Tests.WebSession;

namespace AssetExpert.Tests
{
    /// <summary>
    /// The asset register over HTTP as a user reaches it: the menu opens Asset.aspx?type=A, its toolbar opens
    /// AddAsset and the pages below it, the common filter AssetFilter.aspx narrows the list. A category, a location
    /// the admin may see and periods for the books in use are put in MariaDB first (the masters' pages are another area).
    /// </summary>
    [Collection("asset register")]
    public class AssetRegisterTests : IDisposable
    {
        /// <summary>
        /// Naming prefix of the controls inside the content placeholder. Keys that must reach the
        /// server by their full name, such as the excise radio group or an __EVENTTARGET, are built
        /// from it.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// Hex form of the current tick count with its first seven characters dropped, so only the
        /// fast-changing low digits remain. It is appended to every code and name a run creates, so
        /// rows from earlier runs never collide with this run's lookups.
        /// </summary>
        static readonly string Run = DateTime.Now.Ticks.ToString("x").Substring(7);
        static readonly int Co, Location, Category;
        /// <summary>
        /// Port, user and password come from environment variables with local defaults. Allow User
        /// Variables lets the connector pass @-names that are not bound parameters through to the
        /// server instead of rejecting the command.
        /// </summary>
        static readonly string ConStr = "server=127.0.0.1;port=" + Env("ASSETEXPERT_DB_PORT", "3306") + ";database=" + Database + ";uid=" + Env("ASSETEXPERT_DB_USER", "assetexpert")
            + ";pwd=" + Env("ASSETEXPERT_DB_PASS", "assetexpert") + ";Allow User Variables=True";

        /// <summary>Runs sql with args as @p0, @p1, ... and this area's company as @co; gives the first column of the first row.</summary>
        static object Sql(string sql, params object[] args)
        {
            // Opens a fresh connection for every call and disposes it when the using ends. No
            // state carries over between calls except what the server itself keeps per connection,
            // which is lost each time.
            using (var con = new MySqlConnection(ConStr))
            {
                con.Open();
                var cmd = new MySqlCommand(sql, con);
                // Binds args by position, so the first argument is @p0, the second @p1 and so on.
                // A statement may use fewer names than it is given, and may reuse one name several
                // times.
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                // @co is always bound to this class's company, even for statements that never
                // mention it. Tests working in other companies pass that company's id as an
                // ordinary @p argument instead.
                cmd.Parameters.AddWithValue("@co", Co);
                // ExecuteScalar gives null when the statement returns no row. Convert.ToInt32 and
                // Convert.ToInt64 turn that null into 0, but a NULL column value would come back
                // as DBNull and fail to convert, hence the ifnull in AssetId.
                return cmd.ExecuteScalar();
            }
        }
        /// <summary>
        /// Typed into the purchase and put-to-use boxes in the day/month/year form the pages take.
        /// The static constructor checks that a period of each book covers the same day, written in
        /// ISO form.
        /// </summary>
        const string Purchase = "15/04/2026";

        /// <summary>
        /// xUnit builds a new instance for every test and disposes it afterwards. Clearing here as
        /// well removes assets an interrupted earlier run left behind, before this test counts or
        /// lists anything.
        /// </summary>
        public AssetRegisterTests() { Dispose(); }

        /// <summary>
        /// Runs once, before the first test of the class. Each insert or update that follows
        /// depends on Co already being set.
        /// </summary>
        static AssetRegisterTests()
        {
            Co = OwnCompany("REGCO", "Admin", "123");
            // Code and name are the same run-unique text. Parent 0 places it at the top of the
            // location tree.
            Location = Insert("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values(@p0,@p0,0,@co)", "REGL" + Run);
            // Appends the new id to the user's comma-separated list of permitted locations,
            // starting from '0' when the list is NULL. For example, NULL with id 9 becomes "0,9",
            // and "0,4" becomes "0,4,9". Without this the admin could not pick the location on
            // AddAsset.
            Sql("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where username=@p1 and company_fid=@co", Location, User);
            // A top-level category of nature 1, used by AddAsset's first postback to fill the
            // category-dependent fields.
            Category = Insert("insert into tbl_assetcategory(assetcategoryname,assetcategorycode,assetcategory_parentid,company_fid,categorynature_fid) values(@p0,@p0,0,@co,1)", "REGC" + Run);
            // For each book, a period is inserted only when none already covers the purchase day.
            // Reruns against the same database therefore add nothing, and the existing periods are
            // left as they are.
            foreach (string book in new[] { "Book1", "Book2" })
                if (Convert.ToInt32(Sql("select count(*) from tbl_periods where book_fid=@p0 and company_fid=@co and periodfrom<='2026-04-15' and periodto>='2026-04-15'", book)) == 0)
                    Sql("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening,numberofdays,periodlocked) values(@p0,@co,'2026-04-01','2027-03-31',1,365,0)", book);
        }

        /// <summary>The copy is unlicensed and holds 26 assets a company at most: the tests work in their own company, and each removes the assets it made.</summary>
        public void Dispose()
        {
            // Subquery giving the detail ids of this company's assets. It reads tbl_assetdetails,
            // so it must run while those rows still exist.
            const string mine = "(select assetdetail_pid from tbl_assetdetails where company_fid=@co)";
            // Child tables keyed by assetdetail_fid are emptied first. If the details were deleted
            // first, the subquery would match nothing and these rows would stay behind.
            foreach (string t in new[] { "tbl_assetcost", "tbl_assetrates", "tbl_assetvouchers", "tbl_assetcostbreakup", "tbl_assetshiftdetails", "tbl_epcg", "tbl_epcgexportdetails", "tbl_assetsaledetails" })
                Sql("delete from " + t + " where assetdetail_fid in " + mine);
            // History rows point at the asset detail through type_id rather than assetdetail_fid,
            // so they need their own statement.
            Sql("delete from tbl_assethistory where type_id in " + mine);
            // One multi-table delete removes each detail together with its parent tbl_assets row,
            // matched through asset_fid. It runs last, once every child row is gone.
            Sql("delete a, d from tbl_assets a join tbl_assetdetails d on a.asset_pid=d.asset_fid where d.company_fid=@co");
        }

        /// <summary>
        /// Appends a select of last_insert_id in the same command, so the id read back belongs to
        /// the connection that did the insert. Because Sql opens a new connection per call, a
        /// separate query could not see it.
        /// </summary>
        static int Insert(string sql, params object[] args) { return Convert.ToInt32(Sql(sql + "; select last_insert_id()", args)); }

        /// <summary>
        /// The shared session with this area's login, prefix and page helpers. Each helper works on
        /// the Html of the most recent response, so they depend on what the previous Get or
        /// PostBack loaded.
        /// </summary>
        class Browser : WebSession.Browser
        {
            /// <summary>
            /// HTML returned by the login. OpenFromMenu reads the menu's MDI.Open calls from it, so
            /// it must stay the page shown right after login.
            /// </summary>
            public string Home;
            /// <summary>Logged in as the admin of this area's company, or as the given user (the login page's form, with the company the login service gives).</summary>
            public Browser(int company = 0, string user = User, string pwd = WebSession.Password)
            {
                // A company of 0 means this class's company Co. Tests working in their own company
                // pass its id together with its admin's login.
                Home = LogInAs(user, pwd, company == 0 ? Co : company);
                // Set after login, so the login form is posted without it.
                Prefix = P;
            }

            /// <summary>Opens a page of the Assets menu (MDI.Open(pgID, url)); returns its pgID.</summary>
            public string OpenFromMenu(string url)
            {
                // The menu writes its calls with HTML-encoded apostrophes, so the pattern looks
                // for &#39; and escapes the url. The first group captures the page id.
                Match m = Regex.Match(Home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(url) + "&#39;\\)");
                Assert.True(m.Success, url + " is not in the menu");
                // The query string is continued with & when the url already has one and started
                // with ? otherwise. For example, Asset.aspx?type=A with menu id 7 opens
                // Asset.aspx?type=A&pgID=7&lvl=1, while ViewComponent.aspx opens
                // ViewComponent.aspx?pgID=7&lvl=1.
                Get(url + (url.Contains("?") ? "&" : "?") + "pgID=" + m.Groups[1].Value + "&lvl=1");
                return m.Groups[1].Value;
            }

            public string Message
            {
                get
                {
                    // Reads the hidden ActionMessage input whose name ends in a single digit,
                    // HTML-decodes its value, and takes the first quoted argument of the
                    // showActionMessage call in it. When either match fails, the result is an
                    // empty string rather than an error.
                    Match m = Regex.Match(HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"" + Regex.Escape(P) + "ActionMessage\\d\"[^>]*value=\"([^\"]*)\"").Groups[1].Value), "showActionMessage\\('([^']*)'");
                    return m.Groups[1].Value;
                }
            }

            /// <summary>Checks the rows holding the texts and posts toolbar item index of grid (RadToolBar1) with values.</summary>
            public void Toolbar(int index, Dictionary<string, string> values, params string[] texts)
            {
                // A dictionary the caller passes is changed in place. Checkbox and event entries
                // are added to it before posting.
                values = values ?? new Dictionary<string, string>();
                // Each text selects one row's checkbox through Box, which throws when a text is
                // not listed.
                foreach (string text in texts) values[Box(text)] = "on";
                values["__EVENTTARGET"] = P + "RadToolBar1";
                // The toolbar's item index is passed as the event argument, as the toolbar's own
                // script posts it. Index 3 deletes on the register, 11 exports, and 0 undoes on
                // the history page.
                values["__EVENTARGUMENT"] = index.ToString();
                PostBack(values);
            }

            public string Box(string text)
            {
                // Rows are matched lazily, one tr to its first closing tag, with Singleline so a
                // row may span lines. The text must be a whole cell value, in HTML-encoded form,
                // placed between > and <.
                foreach (Match r in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                    if (r.Value.Contains(">" + HttpUtility.HtmlEncode(text) + "<"))
                        return Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value;
                // Fails the test with the text that was looked for, rather than posting an empty
                // checkbox name.
                throw new Exception(text + " is not listed");
            }

            /// <summary>The register (?type=A, or WIP) searched for the text (the list shows 10 rows a page).</summary>
            public void Register(string text, string type = "A")
            {
                // Opening from the menu loads a fresh register, so an earlier search or page does
                // not carry over.
                OpenFromMenu("Asset.aspx?type=" + type);
                // The search narrows the list to rows matching the text, which keeps the asset
                // within the first page of ten.
                PostBack(new Dictionary<string, string> { { "txtSearch", text }, { "btnSearch", "Search" } });
            }

            /// <summary>AddAsset ?type=A from the register's toolbar, details saved with the given code.</summary>
            public void AddAsset(string code, string cost = "1000", Dictionary<string, string> more = null, string mode = "", int cat = 0, int loc = 0)
            {
                // The register is opened first only to learn the menu's pgID, which AddAsset is
                // then opened with.
                string pg = OpenFromMenu("Asset.aspx?type=A");
                // Checks that the register's toolbar script really opens AddAsset with this mode,
                // so the page reached by Get is one a user can reach.
                Assert.Contains(mode == "" ? "return MDI.Open(pgID, 'AddAsset.aspx?type=A')" : "'AddAsset.aspx?type=A&Mode=" + mode + "'", Html);
                Get("AddAsset.aspx?type=A" + (mode == "" ? "" : "&Mode=" + mode) + "&pgID=" + pg + "&lvl=1");
                // First postback: choosing the category raises the dropdown's event, and the page
                // answers with the fields that depend on the category. The excise choice is posted
                // here as well as on the later submit.
                PostBack(new Dictionary<string, string> { { "ddlAssetCat", (cat == 0 ? Category : cat).ToString() }, { P + "excise", "rdoExciseNo" }, { "__EVENTTARGET", P + "ddlAssetCat" } });
                var v = new Dictionary<string, string> {
                    { "ddlDInwardType", "purchase" }, { "ddlDAssetType", "ind" }, { "ddlDOwnershipType", "owned" }, { "ddlLocation", (loc == 0 ? Location : loc).ToString() },
                    { "txtDDescription", "REG asset " + code }, { "txtDAssetCode", code }, { "txtDPurchaseDate", Purchase }, { "txtUse", Purchase },
                    { "txtAstCost", cost }, { "txtDQuantity", "1" }, { P + "excise", "rdoExciseNo" }, { "btnAssetDetailsSubmit", "Submit" }, { "__EVENTTARGET", "" } };
                // Entries in more are applied last, so they override any default above or add
                // fields such as the partial-postback keys or hdnAssetUser.
                if (more != null) foreach (var kv in more) v[kv.Key] = kv.Value;
                // A 0 cat or loc means the class's own Category or Location. The message from this
                // post is what callers then read through Message.
                PostBack(v);
            }
        }

        /// <summary>An asset added through AddAsset; returns its id.</summary>
        static int NewAsset(Browser b, string code, string cost = "1000", Dictionary<string, string> more = null)
        {
            // Adds the asset and looks it up by code, since the page does not give the new id
            // back.
            b.AddAsset(code, cost, more);
            int id = AssetId(code);
            // When the add failed, the page's action message becomes the failure text, so the
            // refusal reason shows in the test output.
            Assert.True(id > 0, b.Message);
            return id;
        }

        static long Count(string sql, params object[] args) { return Convert.ToInt64(Sql(sql, args)); }

        /// <summary>
        /// The highest detail id with this code in the company, or 0 when there is none. That 0
        /// lets tests assert that an asset was refused or deleted.
        /// </summary>
        static int AssetId(string code) { return Convert.ToInt32(Sql("select ifnull(max(assetdetail_pid),0) from tbl_assetdetails where assetcode=@p0 and company_fid=@co", code)); }

        // ---- the register: add, list, delete, duplicate, export

        [Fact]
        public void AssetAddedOnAddAssetIsListedOnTheRegisterWithItsCostInEachBook()
        {
            var b = new Browser();
            string code = "REGA" + Run;
            // Added with the defaults: cost 1000, quantity 1, the class's category and location.
            b.AddAsset(code);
            Assert.Equal("Asset details  was successfully created.", b.Message);
            int id = AssetId(code);
            Assert.True(id > 0);
            // Two cost rows are expected, one for each book the static constructor gave a period.
            Assert.Equal(2L, Convert.ToInt64(Sql("select count(*) from tbl_assetcost where assetdetail_fid=@p0 and company_fid=@co and cost=1000 and book_fid in ('Book1','Book2')", id)));
            // The change log records the code after "Asset Code" with two spaces, so the exact
            // text is matched.
            Assert.Equal(1L, Convert.ToInt64(Sql("select count(*) from tbl_trackchanges where typem='Asset Details' and typename=@p0 and modtype like '%created.'", "Asset Code  " + code)));

            b.Register(code);
            string[] row = b.Row(code);
            Assert.NotNull(row);
            // Cells are read by position from Row. Cells 5 to 7 hold the description and the two
            // dates, cell 14 the category name, and cell 26 the detail id.
            Assert.Equal(new[] { "REG asset " + code, Purchase, Purchase }, new[] { row[5], row[6], row[7] });
            Assert.Equal("REGC" + Run, row[14]);
            Assert.Equal(id.ToString(), row[26]);
        }

        [Fact]
        public void AnAssetCodeInUseIsRefused()
        {
            var b = new Browser();
            string code = "REGD" + Run;
            b.AddAsset(code);
            // the second as the browser posts it, a partial postback of the panel: the message comes back in it
            b.AddAsset(code, more: new Dictionary<string, string> { { "ctl00$ScriptManager1", P + "UpdatePanel1|" + P + "btnAssetDetailsSubmit" }, { "__ASYNCPOST", "true" } });
            Assert.Equal("Asset with same code  already exists.", b.Message);
            // Counts across every company, not only Co, so a second row with this code anywhere
            // would fail the test.
            Assert.Equal(1L, Convert.ToInt64(Sql("select count(*) from tbl_assetdetails where assetcode=@p0", code)));
        }

        [Fact]
        public void DeleteOnTheRegisterRemovesTheCheckedAsset()
        {
            var b = new Browser();
            string code = "REGX" + Run;
            b.AddAsset(code);
            b.Register(code);
            // The asset's row is checked and toolbar item 3 is raised. The response is the
            // register again, which is why Row can be asked straight after.
            b.Toolbar(3, null, code);
            Assert.Null(b.Row(code));
            Assert.Equal(0, AssetId(code));
            // Unlike the add's entry, the delete's entry is named by the asset's description, not
            // its code.
            Assert.Equal(1L, Convert.ToInt64(Sql("select count(*) from tbl_trackchanges where typem='Asset Details' and typename=@p0 and modtype like '%deleted.'", "REG asset " + code)));
        }

        [Fact]
        public void DuplicateMakesTheGivenNumberOfCopiesUnderTheGivenCode()
        {
            var b = new Browser();
            string code = "REGP" + Run;
            b.AddAsset(code);
            b.Register(code);
            // Posts the checked row with a count of 2 and a code base, as the register's duplicate
            // panel would.
            b.PostBack(new Dictionary<string, string> { { b.Box(code), "on" }, { "txtCount", "2" }, { "txtCode", code + "C" }, { "btnCopy", "Duplicate" } });
            // Copies are matched by the code base followed by anything, plus the original's
            // description. For example, a base of REGPxC must give two rows whose codes start with
            // it.
            Assert.Equal(2L, Convert.ToInt64(Sql("select count(*) from tbl_assetdetails where assetcode like @p0 and assetdetaildescription=@p1", code + "C%", "REG asset " + code)));
        }

        /// <summary>Duplicate with Attachments: each of the asset's two attachments gets its own stored document in the copy.</summary>
        [Fact]
        public void DuplicateWithAttachmentsLinksEachStoredDocumentToItsOwnAttachment()
        {
            var b = new Browser();
            string code = "DUP" + Run;
            int id = NewAsset(b, code);
            // For each document, the inner Insert runs first as an argument, so the store row
            // points at the attachment just made through its id.
            foreach (string doc in new[] { "DUP invoice", "DUP warranty" })
                Sql("insert into tbl_attachmentstore(documentname,attachmentfilepath,attachment_fid,company_fid) values(@p0,'a.pdf',@p1,@co)",
                    doc, Insert("insert into tbl_assetattachments(attachmentdescription,isemebededindb,assetdetail_fid,attachmentname,company_fid) values(@p0,1,@p1,@p0,@co)", doc, id));
            b.Register(code);
            // Same duplicate post as above, with one copy and the attachments checkbox ticked.
            b.PostBack(new Dictionary<string, string> { { b.Box(code), "on" }, { "txtCount", "1" }, { "txtCode", code + "C" }, { "chkCopyAttachments", "on" }, { "btnCopy", "Duplicate" } });
            // Joins the copy's attachments to their stored documents through attachment_pid. A
            // store row linked to the wrong attachment would pair two different names.
            string mine = " from tbl_assetattachments a join tbl_assetdetails d on d.assetdetail_pid=a.assetdetail_fid join tbl_attachmentstore s on s.attachment_fid=a.attachment_pid where d.assetcode=@p0";
            try
            {
                // group_concat ordered by document name gives one string for both pairs. Each pair
                // must read name=name, so a copy that linked both stores to one attachment would
                // fail.
                Assert.Equal("DUP invoice=DUP invoice,DUP warranty=DUP warranty", Sql("select group_concat(concat(a.attachmentname,'=',s.documentname) order by s.documentname)" + mine, code + "C"));
            }
            finally
            {
                // Turns the equality on code into a like on code followed by %, so store rows of
                // the original and of the copy are both deleted. Attachments are then cleared for
                // the whole company, since Dispose does not touch either table.
                Sql("delete s" + mine.Replace("=@p0", " like @p0") + "; delete from tbl_assetattachments where company_fid=@co", code + "%");
            }
        }

        [Fact]
        public void ExportCsvWritesTheListedAssetsForDownload()
        {
            var b = new Browser();
            string code = "REGE" + Run;
            b.AddAsset(code);
            b.OpenFromMenu("Asset.aspx?type=A");
            // The search text is sent in the same post as the export, so the file holds only the
            // matching assets.
            b.Toolbar(11, new Dictionary<string, string> { { "txtSearch", code } });
            // The response holds a script that opens the download page with the file name as a
            // query value. That name is captured up to the closing quote.
            Match m = Regex.Match(b.Html, "Download\\.aspx\\?IsFile=1&FileName=([^']*)'");
            Assert.True(m.Success);
            // Reads the file by the name the page gives, so the name must be a path the test
            // process can open.
            Assert.Contains(code, File.ReadAllText(m.Groups[1].Value));
        }

        [Fact]
        public void AssetEditedOnAddAssetIsSavedAndShownReadOnlyInView()
        {
            var b = new Browser();
            string code = "REGU" + Run;
            int id = NewAsset(b, code);
            b.AllFields = true;
            // type=E opens the edit form for the asset. The page id is passed directly rather than
            // found in the menu.
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnAssetDetailsSubmit\" value=\"Update\"", b.Html);
            // Only the description changes; the other fields keep the values already loaded on the
            // form.
            b.PostBack(new Dictionary<string, string> { { "txtDDescription", "REG changed " + code }, { P + "excise", "rdoExciseNo" }, { "btnAssetDetailsSubmit", "Update" } });
            Assert.Equal("REG changed " + code, Sql("select assetdetaildescription from tbl_assetdetails where assetdetail_pid=@p0", id));
            // type=V opens the same page read-only. The new description must show, and the submit
            // button must carry the disabled attribute.
            b.Get("AddAsset.aspx?type=V&assetDetailId=" + id + "&pgID=40&lvl=1");
            Assert.Contains("value=\"REG changed " + code + "\"", b.Html);
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnAssetDetailsSubmit\"[^>]*disabled", b.Html);
        }

        /// <summary>The shift, WDV-for-SLM-only and 180-days boxes ticked on the Rates tab (where the add leads) are saved as 1.</summary>
        [Fact]
        public void BoxesTickedOnTheRatesTabAreSaved()
        {
            var b = new Browser();
            // After the add, the page stands on the Book Rates tab, so the following post is made
            // to that tab.
            int id = NewAsset(b, "RATES" + Run);
            b.AllFields = true;
            var v = new Dictionary<string, string> { { P + "excise", "rdoExciseNo" }, { "btnSubmitRates", "Submit" } };
            foreach (string box in new[] { "chkShift", "chkWdv", "chkDays" })
                v[HttpUtility.HtmlDecode(Regex.Match(b.Html, "name=\"([^\"]*\\$" + box + ")\"").Groups[1].Value)] = "on";
            b.PostBack(v);
            // Each ticked box must be stored as 1 in the Book2 rates row. Reading the three
            // columns of that one row gives "1,1,1".
            Assert.Equal("1,1,1", Sql("select group_concat(concat(shiftapplicable,',',writeoffwdvpercentForSLMOnly,',',days180)) from tbl_assetrates where assetdetail_fid=@p0 and book_fid='Book2'", id));
        }

        /// <summary>Update pressed in the page the asset was just added in (its form posted back, the panel's partial
        /// postback) moves the asset to the location chosen; in company MOVECO of its own.</summary>
        [Fact]
        public void UpdateRightAfterAddSavesTheNewLocation()
        {
            // A separate company keeps this test's location and user setup away from the shared
            // company.
            int co = OwnCompany("MOVECO", "moveadmin", "move-pw");
            string loc = "insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values(@p0,@p0,0,@p1)";
            int loc1 = Insert(loc, "MOVEL1" + Run, co), loc2 = Insert(loc, "MOVEL2" + Run, co);
            // Both new locations are permitted to every user of that company, so the admin may
            // choose either.
            Sql("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0,',',@p1) where company_fid=@p2", loc1, loc2, co);
            int cat = Insert("insert into tbl_assetcategory(assetcategoryname,assetcategorycode,assetcategory_parentid,company_fid,categorynature_fid) values(@p0,@p0,0,@p1,1)", "MOVEC" + Run, co);
            // Periods for both books are inserted in one statement, and only when the company has
            // none at all.
            Sql("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening,numberofdays,periodlocked) select b,@p0,'2026-04-01','2027-03-31',1,365,0 from (select 'Book1' b union select 'Book2') x where not exists (select 1 from tbl_periods where company_fid=@p0)", co);
            string code = "MOVE" + Run;
            try
            {
                var b = new Browser(co, "moveadmin", "move-pw");
                b.AddAsset(code, cat: cat, loc: loc1);
                Assert.Equal("Asset details  was successfully created.", b.Message);
                // the add moves the page to the Book Rates tab: back to Asset Details, then Update with the second location
                b.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "imgAssetDetails" } });
                // Every detail field is posted again with the second location, as a partial
                // postback of the Update button.
                b.PostBack(new Dictionary<string, string> {
                    { "ddlDInwardType", "purchase" }, { "ddlDAssetType", "ind" }, { "ddlDOwnershipType", "owned" }, { "ddlAssetCat", cat.ToString() }, { "ddlLocation", loc2.ToString() },
                    { "txtDDescription", "MOVE asset" }, { "txtDAssetCode", code }, { "txtDPurchaseDate", Purchase }, { "txtUse", Purchase }, { "txtAstCost", "1000" }, { "txtDQuantity", "1" },
                    { P + "excise", "rdoExciseNo" }, { "btnAssetDetailsSubmit", "Update" }, { "__EVENTTARGET", "" },
                    { "ctl00$ScriptManager1", P + "UpdatePanel1|" + P + "btnAssetDetailsSubmit" }, { "__ASYNCPOST", "true" } });
                Assert.Equal("Asset details were successfully updated.", b.Message);
                // Scalar is used with the company passed in explicitly, since Sql would bind this
                // class's company to @co instead.
                Assert.Equal(loc2, Convert.ToInt32(Scalar("select location_fid from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetcode=@p0 and tbl_assetdetails.company_fid=@p1", code, co)));
            }
            finally
            {
                // Cleanup for the other company: its cost and rate rows first, then its details
                // and assets together, in the same order Dispose uses.
                foreach (string t in new[] { "tbl_assetcost", "tbl_assetrates" })
                    Sql("delete from " + t + " where assetdetail_fid in (select assetdetail_pid from tbl_assetdetails where company_fid=@p0)", co);
                Sql("delete a, d from tbl_assets a join tbl_assetdetails d on a.asset_pid=d.asset_fid where d.company_fid=@p0", co);
            }
        }

        [Fact]
        public void TheEvaluationCopyRefusesAnAssetPastItsCap()
        {
            // The number of details this company already holds, counted before the fillers are
            // added.
            long have = Count("select count(*) from tbl_assetdetails where company_fid=@co");
            // One holder asset in tbl_assets for all the filler details to point at.
            int asset = Insert("insert into tbl_assets(location_fid,assetcategory_fid,company_fid) values(@p0,@p1,@co)", Location, Category);
            try
            {
                // Inserts 26 minus have rows, so the company ends with 26 details. For example,
                // with have at 1 the loop runs from 1 to 25, adding 25 rows. Each filler's id is
                // computed as the table's highest id plus one.
                for (long i = have; i <= 25; i++)
                    Sql("insert into tbl_assetdetails(assetdetail_pid,asset_fid,assetcode,company_fid) values((select ifnull(max(d.assetdetail_pid),0)+1 from tbl_assetdetails d),@p0,@p1,@co)", asset, "REGF" + Run + i);
                var b = new Browser();
                string code = "REGZ" + Run;
                b.AddAsset(code);
                // The add through the page must be refused with the cap message and leave no
                // detail with the code.
                Assert.Equal("Evaluation copy does not permit adding more than 25 assets.", b.Message);
                Assert.Equal(0, AssetId(code));
            }
            finally
            {
                // Fillers are removed by their holder asset, then the holder itself, whether the
                // test passed or not.
                Sql("delete from tbl_assetdetails where asset_fid=@p0", asset);
                Sql("delete from tbl_assets where asset_pid=@p0", asset);
            }
        }

        [Fact]
        public void VoucherAddedOnAddVoucherIsListedOnTheAssetsVoucherTab()
        {
            var b = new Browser();
            string code = "REGV" + Run;
            int id = NewAsset(b, code);
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            // Checks the page's script builds the AddVoucher address from the asset id, which the
            // test then opens directly.
            Assert.Contains("'AddVoucher.aspx?type=' + t + '&assetdetailid=' + AssetId()", b.Html);
            b.Get("AddVoucher.aspx?type=A&assetdetailid=" + id + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtVoucherNo", "VN" + Run }, { "txtVVoucherDate", "16/04/2026" }, { "txtVAmount", "1000" }, { "btnSubmitVoucher", "Submit" } });
            Assert.Equal(1L, Count("select count(*) from tbl_assetvouchers where assetdetail_fid=@p0 and voucherno=@p1 and voucheramount=1000", id, "VN" + Run));
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            // The voucher tab is reached through its image button's event, and the excise choice
            // is posted with it.
            b.PostBack(new Dictionary<string, string> { { P + "excise", "rdoExciseNo" }, { "__EVENTTARGET", P + "imgVoucher" } });
            Assert.NotNull(b.Row("VN" + Run));
        }

        /// <summary>Voucher particulars with an apostrophe that end in a backslash are saved as typed.</summary>
        [Fact]
        public void VoucherParticularsEndingInABackslashAreSavedAsTyped()
        {
            var b = new Browser();
            int id = NewAsset(b, "VCH" + Run);
            b.Get("AddVoucher.aspx?type=A&assetdetailid=" + id + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtVoucherNo", "VCHN" + Run }, { "txtVParticulars", "O'Brien repairs\\" }, { "txtVAmount", "500" }, { "btnSubmitVoucher", "Submit" } });
            // Both the apostrophe and the trailing backslash must reach the column unchanged.
            Assert.Equal("O'Brien repairs\\", Sql("select voucherparticulars from tbl_assetvouchers where assetdetail_fid=@p0 and voucherno=@p1", id, "VCHN" + Run));
        }

        [Fact]
        public void CostBreakupLineAddedIsListedAndEditedOnItsDetailsPage()
        {
            var b = new Browser();
            int id = NewAsset(b, "REGB" + Run);
            // The query string is shared by the breakup list and its details page. The breakup
            // page takes the asset's cost, and IsWip 0 selects the ordinary cost breakup.
            string q = "AssetDetailId=" + id + "&Assetcost=1000&IsWip=0&pgID=40&lvl=1";
            b.Get("AddAsset_CostBreakup.aspx?" + q);
            b.PostBack(new Dictionary<string, string> { { "txtDetails", "Motor" + Run }, { "txtamount", "400" }, { "btnAddBreakCost", "Add" } });
            Assert.Contains("value=\"Motor" + Run + "\"", b.Html);
            Assert.Contains("Total: 400", b.Html);
            // The breakup line's id is read from the table, since the details page is opened by
            // pid.
            object pid = Sql("select costbreakup_pid from tbl_assetcostbreakup where assetdetail_fid=@p0", id);
            b.Get("AddAsset_CostBreakupDetails.aspx?type=E&" + q + "&pid=" + pid);
            Assert.Contains("value=\"400\"", b.Html);
            b.PostBack(new Dictionary<string, string> { { "txtDesc", "Pump" + Run }, { "txtAmount", "450" }, { "btnSubmit", "Update" } });
            // The edited line must keep its id while taking the new text and amount.
            Assert.Equal(1L, Count("select count(*) from tbl_assetcostbreakup where costbreakup_pid=@p0 and details=@p1 and amount=450", pid, "Pump" + Run));
        }

        /// <summary>The cost breakup's footer adds lines with their decimal part.</summary>
        [Fact]
        public void CostBreakupTotalKeepsTheDecimals()
        {
            var b = new Browser();
            int id = NewAsset(b, "DEC" + Run);
            b.Get("AddAsset_CostBreakup.aspx?AssetDetailId=" + id + "&Assetcost=1000&IsWip=0&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtDetails", "DEC motor" }, { "txtamount", "10.5" }, { "btnAddBreakCost", "Add" } });
            b.PostBack(new Dictionary<string, string> { { "txtDetails", "DEC pump" }, { "txtamount", "20.25" }, { "btnAddBreakCost", "Add" } });
            // 10.5 plus 20.25 gives 30.75. A total that dropped the decimal parts would show 30.
            Assert.Contains("Total: 30.75", b.Html);
        }

        [Fact]
        public void MassChangeMovesTheAssetsTheHistoryListsItAndUndoRestoresIt()
        {
            // A department for the mass change to move the asset into. It is not removed by
            // Dispose.
            int dept = Insert("insert into tbl_department(departmentname,departmentcode,company_fid) values(@p0,@p0,@co)", "REGM" + Run);
            var b = new Browser();
            string code = "REGM" + Run;
            int id = NewAsset(b, code);
            b.OpenFromMenu("Asset.aspx?type=M");
            // Checks the mass-change list opens AssetChangeMstr with the selected ids joined by
            // commas, as the test then does for one id.
            Assert.Contains("'AssetChangeMstr.aspx?ids=' + ids.join(',')", b.Html);
            b.Get("AssetChangeMstr.aspx?ids=" + id + "&pgID=43&lvl=1");
            // The selected ids are also posted in the hidden field, along with the department,
            // date and challan number.
            b.PostBack(new Dictionary<string, string> { { "hdnSelectedIds", id.ToString() }, { "ddlDepartment", dept.ToString() }, { "txtDate", "20/04/2026" }, { "txtChallanNo", "CH" + Run }, { "btnSubmit", "Submit" } });
            Assert.Equal(dept, Convert.ToInt32(Sql("select department_fid from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=@p0", id)));

            b.Get("AssetHistory.aspx?assetid=" + id + "&asset=" + code + "&pgID=40&lvl=1");
            // The department and the asset code share the same text, so the history row is found
            // by either.
            Assert.NotNull(b.Row("REGM" + Run));
            // Toolbar item 0 on the history page is raised with that row checked. The row must
            // then be gone and the department cleared.
            b.Toolbar(0, null, "REGM" + Run);
            Assert.Null(b.Row("REGM" + Run));
            // ifnull turns a NULL department into 0, the state the asset had before the change.
            Assert.Equal(0, Convert.ToInt32(Sql("select ifnull(department_fid,0) from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=@p0", id)));
        }

        [Fact]
        public void MassChangeRefusesSoldAssets()
        {
            int dept = Insert("insert into tbl_department(departmentname,departmentcode,company_fid) values(@p0,@p0,@co)", "REGS" + Run);
            var b = new Browser();
            int id = NewAsset(b, "REGS" + Run);
            // A sale row is inserted directly, which is enough for the page to treat the asset as
            // sold.
            Sql("insert into tbl_assetsaledetails(assetdetail_fid,company_fid) values(@p0,@co)", id);
            b.Get("AssetChangeMstr.aspx?ids=" + id + "&pgID=43&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "hdnSelectedIds", id.ToString() }, { "ddlDepartment", dept.ToString() }, { "txtDate", "20/04/2026" }, { "btnSubmit", "Submit" } });
            Assert.Equal("Assets cannot be modified,assets may contain sold or discard asset.", b.Message);
            // No history row may exist for the asset, so the refusal happened before anything was
            // written.
            Assert.Equal(0L, Count("select count(*) from tbl_assethistory where type_id=@p0", id));
        }

        [Fact]
        public void ComponentAttributeChangeIsShownInTheComponentHistory()
        {
            var b = new Browser();
            string code = "REGK" + Run;
            int id = NewAsset(b, code);
            b.OpenFromMenu("ViewComponent.aspx");
            // The component list must show the new asset's code as a whole cell value.
            Assert.Contains(">" + code + "<", b.Html);
            b.Get("CompChangeMstr.aspx?astId=" + id + "&pgID=42&lvl=1");
            // Changes the asset type to head on a given date through the component change page.
            b.PostBack(new Dictionary<string, string> { { "txtDate", "21/04/2026" }, { "ddlDAssetType", "head" }, { "btnSubmit", "Submit" } });
            Assert.Equal("head", Sql("select assettype_fid from tbl_assetdetails where assetdetail_pid=@p0", id));
            b.Get("ComponentHistory.aspx?compid=" + id + "&asset=" + code + "&pgID=42&lvl=1");
            // The history shows the change date with dashes, while the form was posted with
            // slashes.
            Assert.Contains("21-04-2026", b.Html);
        }

        [Fact]
        public void WorkInProgressIsCapitalisedFromTheWipList()
        {
            var b = new Browser();
            string code = "REGW" + Run;
            // The asset is added as work in progress by overriding the asset type through more.
            int id = NewAsset(b, code, "1000", new Dictionary<string, string> { { "ddlDAssetType", "wip" } });
            b.Register(code, "WIP");
            Assert.NotNull(b.Row(code));
            Assert.Contains("'AddAssetWIP.aspx?ids=' + ids.join(',')", b.Html);
            b.Get("AddAssetWIP.aspx?ids=" + id + "&pgID=41&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "hdnSelectedIds", id.ToString() }, { "ddlAssetType", "ind" }, { "txtDate", "22/04/2026" }, { "txtChangeDate", "22/04/2026" }, { "btnSubmitAsset", "Submit" } });
            // A hidden close flag of 1 in the response shows the page finished the submit.
            Assert.Matches("hdnIsClose\"[^>]*value=\"1\"", b.Html);
            Assert.Equal("ind", Sql("select assettype_fid from tbl_assetdetails where assetdetail_pid=@p0", id));
        }

        [Fact]
        public void CopyAssetCodeFillsTheEmptyBarcodeOfTheFilteredAssets()
        {
            var b = new Browser();
            string code = "REGQ" + Run;
            int id = NewAsset(b, code);
            b.OpenFromMenu("CloneCode.aspx");
            // The filtered ids go in the hidden field, and the barcode box asks for codes to be
            // copied into it.
            b.PostBack(new Dictionary<string, string> { { "hdnFilterIds", id.ToString() }, { "chkBarcode", "on" }, { "btnHiddenButton", "Copy" } });
            Assert.Equal(code, Sql("select barcode from tbl_assetdetails where assetdetail_pid=@p0", id));
        }

        [Fact]
        public void ShiftsSetOnAssetUseAreKeptForTheAsset()
        {
            var b = new Browser();
            string code = "REGN" + Run;
            int id = NewAsset(b, code);
            b.OpenFromMenu("ViewAssetUse.aspx");
            // A page size of 1000 keeps the new asset on the listed page.
            b.PostBack(new Dictionary<string, string> { { "txtPager", "1000" }, { "btnPaging", "Go" } });
            Assert.NotNull(b.Row(code));
            b.Get("AssetUse.aspx?type=A&id=" + id + "&sdate=01-05-2026&edate=03-05-2026&assetcode=" + code + "&pgID=45&lvl=1");
            // Captures the prefix of the first chkDS checkbox name on the page, which is re-joined
            // with chkDS to tick that box.
            string box = Regex.Match(b.Html, "name=\"([^\"]*)chkDS\"").Groups[1].Value;
            b.PostBack(new Dictionary<string, string> { { box + "chkDS", "on" }, { "btnSubmit", "Submit" } });
            // One shift row must exist for the first day of the range, marked as used.
            Assert.Equal(1L, Count("select count(*) from tbl_assetshiftdetails where assetdetail_fid=@p0 and shiftdate='2026-05-01' and shiftused=1", id));
            Assert.Equal(1L, Count("select count(*) from tbl_assetshiftdetails where assetdetail_fid=@p0", id)); // single shift, the default, is not kept
        }

        [Fact]
        public void RateEditedOnEditShowRatesIsListedOnShowRates()
        {
            var b = new Browser();
            int id = NewAsset(b, "REGR" + Run);
            b.Get("ShowRates.aspx?type=E&pid=" + id + "&pgID=46&lvl=1");
            // The Book2 rate row and its period are read from the tables to build the edit page's
            // address.
            object rate = Sql("select assetrate_pid from tbl_assetrates where assetdetail_fid=@p0 and book_fid='Book2'", id);
            object period = Sql("select period_fid from tbl_assetrates where assetrate_pid=@p0", rate);
            // The rates list must show a row whose cell is the rate row's id.
            Assert.NotNull(b.Row(rate.ToString()));
            b.Get("EditShowRates.aspx?type=E&assetdetailid=" + id + "&assetrateid=" + rate + "&period=" + period + "&book=Book2&pgID=46&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtDepRate", "12.5" }, { "btnUpdate", "Update" } });
            // A hidden id of 1 in the response shows the update went through.
            Assert.Matches("hdnId\"[^>]*value=\"1\"", b.Html);
            b.Get("ShowRates.aspx?type=E&pid=" + id + "&pgID=46&lvl=1");
            Assert.Equal(1L, Count("select count(*) from tbl_assetrates where assetdetail_fid=@p0 and book_fid='Book2' and deprate=12.5", id));
            // Row gives the cells of the period's row, so this checks that one cell equals 12.5
            // exactly, not that a cell merely contains it.
            Assert.Contains("12.5", b.Row("01-04-2026 To 31-03-2027"));
        }

        [Fact]
        public void EpcgExportAddedAgainstAnEpcgAssetLowersWhatIsPending()
        {
            var b = new Browser();
            string code = "REGG" + Run;
            int id = NewAsset(b, code);
            b.AllFields = true;
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            // The EPCG tab is opened through its image button's event on the edit page.
            b.PostBack(new Dictionary<string, string> { { P + "excise", "rdoExciseNo" }, { "__EVENTTARGET", P + "imgEpcg" } });
            // Marks the asset as EPCG with a license and a total obligation of 5000. The excise
            // choice is Yes on this post only.
            b.PostBack(new Dictionary<string, string> { { "ddlIsEpcg", "1" }, { "txtLicense", "L" + Run }, { "txtTotalObl", "5000" }, { P + "excise", "rdoExciseYes" }, { "btnEpcg", "Submit" } });
            b.AllFields = false;
            b.OpenFromMenu("EPCGDetail_ViewMain.aspx");
            // Cell 7 of the asset's row on the EPCG list is the pending amount, which starts at
            // the full obligation.
            Assert.Equal("5000", b.Row(code)[7]);
            b.Get("EPCGDetail_Add.aspx?type=A&AID=" + id + "&pgID=47&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtInvNo", "INV" + Run }, { "txtDate", "23/04/2026" }, { "txtAmount", "1500" }, { "btnSubmit", "Submit" } });
            b.Get("EPCGDetails_View.aspx?type=E&AID=" + id + "&pgID=47&lvl=1");
            Assert.NotNull(b.Row("INV" + Run));
            b.OpenFromMenu("EPCGDetail_ViewMain.aspx");
            // Pending drops by the export amount: 5000 minus 1500 gives 3500.
            Assert.Equal("3500", b.Row(code)[7]);
        }

        [Fact]
        public void TheAssetUserGetsTheInformToAssetUserLetterByMail()
        {
            // A local mail listener. Its port goes into the company's mail settings so the
            // application sends to it.
            var sink = new SmtpSink();
            int config = Insert("insert into tbl_emailconfig(emailconfigname,emailid,smtpserver,portno,server_type,isssl,company_fid) values('REG','fams@reg.test','127.0.0.1',@p0,'SMTP',0,@co)", sink.Port);
            // An active letter of the type used for informing the asset user, whose subject and
            // text the test looks for in the mail.
            int letter = Insert("insert into tbl_letter(lettertype_fid,isactive,company_fid,lettername,lettersubject,letterdesigntext) values('informtoassetuser',1,@co,'REG','Asset REG for you','An asset is yours.')");
            int user = Insert("insert into tbl_assetusers(assetusername,email,assetuserlocation_fid,company_fid) values(@p0,'user@reg.test',@p1,@co)", "REGUser" + Run, Location);
            try
            {
                var b = new Browser();
                // The asset is given to the new asset user on the add itself, through the hidden
                // asset-user field.
                NewAsset(b, "REGL" + Run, "1000", new Dictionary<string, string> { { "hdnAssetUser", user.ToString() } });
                // Waits for a message with the letter's subject and gives null when none arrives
                // in time.
                string mail = sink.Wait("Subject: Asset REG for you", 10);
                Assert.True(mail != null, "no mail came");
                Assert.Contains("To: user@reg.test", mail);
                Assert.Contains("Subject: Asset REG for you", mail);
                Assert.Contains("An asset is yours.", mail);
            }
            finally
            {
                // The listener, mail settings and letter are removed whether the mail came or not.
                sink.Dispose();
                Sql("delete from tbl_emailconfig where emailconfig_pid=@p0", config);
                Sql("delete from tbl_letter where letter_pid=@p0", letter);
            }
        }

        [Fact]
        public void AnAssetGivenToAnAssetUserOnEditMailsTheInformToAssetUserLetter()
        {
            var sink = new SmtpSink();
            int config = Insert("insert into tbl_emailconfig(emailconfigname,emailid,smtpserver,portno,server_type,isssl,company_fid) values('MAIL','fams@mail.test','127.0.0.1',@p0,'SMTP',0,@co)", sink.Port);
            int letter = Insert("insert into tbl_letter(lettertype_fid,isactive,company_fid,lettername,lettersubject,letterdesigntext) values('informtoassetuser',1,@co,'MAIL','Asset MAIL for you','An asset is yours now.')");
            int user = Insert("insert into tbl_assetusers(assetusername,email,assetuserlocation_fid,company_fid) values(@p0,'user@mail.test',@p1,@co)", "MAILUser" + Run, Location);
            try
            {
                var b = new Browser();
                int id = NewAsset(b, "MAILM" + Run);
                b.AllFields = true;
                b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
                // Here the asset user is set on the edit page's Update rather than on the add.
                b.PostBack(new Dictionary<string, string> { { "hdnAssetUser", user.ToString() }, { P + "excise", "rdoExciseNo" }, { "btnAssetDetailsSubmit", "Update" } });
                // The asset must point at the user before the mail is awaited.
                Assert.Equal(user, Convert.ToInt32(Sql("select assetuser_fid from tbl_assetdetails where assetdetail_pid=@p0", id)));
                string mail = sink.Wait("Subject: Asset MAIL for you", 10);
                Assert.True(mail != null, "no mail came");
                Assert.Contains("To: user@mail.test", mail);
            }
            finally
            {
                sink.Dispose();
                Sql("delete from tbl_emailconfig where emailconfig_pid=@p0", config);
                Sql("delete from tbl_letter where letter_pid=@p0", letter);
            }
        }

        [Fact]
        public void AssetOfAMakerWaitsInTheCheckersQueueUntilAccepted()
        {
            // a company with workflow, whose admin is maker and checker (the EnableWorkflow setting is on)
            int wf = OwnCompany("REGWF", "Admin", "123", "admin", "1");
            // Every user of the workflow company is made both maker and checker, so one login can
            // add and accept.
            Sql("update tbl_usermaster set ismaker=1, ischecker=1 where company_fid=@p0", wf);
            int loc = Insert("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values(@p0,@p0,0,@p1)", "REGWL" + Run, wf);
            Sql("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where company_fid=@p1", loc, wf);
            int cat = Insert("insert into tbl_assetcategory(assetcategoryname,assetcategorycode,assetcategory_parentid,company_fid,categorynature_fid) values(@p0,@p0,0,@p1,1)", "REGWC" + Run, wf);
            // Both books get a period in the workflow company, since it is set up here from
            // nothing.
            Sql("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening,numberofdays,periodlocked) values('Book1',@p0,'2026-04-01','2027-03-31',1,365,0),('Book2',@p0,'2026-04-01','2027-03-31',1,365,0)", wf);
            string code = "REGWF" + Run;
            try
            {
                var b = new Browser(wf);
                // Adds in mode MK_NEW, with the workflow company's own category and location.
                b.AddAsset(code, "1000", null, "MK_NEW", cat, loc);
                // A maker's add lands in the temporary details table, not the main one, until it
                // is accepted.
                int id = Convert.ToInt32(Sql("select assetdetail_pid from tbl_assetdetailstemp where assetcode=@p0", code));
                Assert.Equal(0, AssetId(code));
                b.OpenFromMenu("Asset.aspx?type=A");
                // The register opened by this maker-checker shows its checker mode through the
                // hidden mode field.
                Assert.Matches("hdnMode\"[^>]*value=\"CK_NEW\"", b.Html);
                Assert.NotNull(b.Row(code));

                b.Get("AddAsset.aspx?type=V&assetDetailId=" + id + "&Mode=CK_NEW&pgID=40&lvl=1");
                // Accepts the pending asset from its view page in checker mode, with a remark.
                b.PostBack(new Dictionary<string, string> { { "ddlWF_Action", "ACCEPT" }, { "txtWF_Remark", "REG fine" }, { P + "excise", "rdoExciseNo" }, { "btnWF_Submit", "Submit" } });
                Assert.Equal("Status succefully set", b.Message);
                // On accept, the row leaves the temporary table and appears in the main one with
                // the same id.
                Assert.Equal(0L, Count("select count(*) from tbl_assetdetailstemp where assetdetail_pid=@p0", id));
                Assert.Equal(code, Sql("select assetcode from tbl_assetdetails where assetdetail_pid=@p0", id));
                b.OpenFromMenu("Asset.aspx?type=A");
                // Raises the link that lists accepted items, where the asset must now show.
                b.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", P + "lbnCK_ACC" } });
                Assert.NotNull(b.Row(code));
            }
            finally
            {
                // Workflow status rows are keyed by entityid, and cost and rate rows by
                // assetdetail_fid. Each is matched against ids from both the main and the
                // temporary table.
                foreach (string t in new[] { "tbl_entityworkflowstatus", "tbl_assetcost", "tbl_assetrates" })
                    Sql("delete from " + t + " where " + (t == "tbl_entityworkflowstatus" ? "entityid" : "assetdetail_fid")
                        + " in (select assetdetail_pid from tbl_assetdetails where company_fid=@p0 union select assetdetail_pid from tbl_assetdetailstemp where company_fid=@p0)", wf);
                Sql("delete from tbl_assetdetailstemp where company_fid=@p0", wf);
                Sql("delete a, d from tbl_assets a join tbl_assetdetails d on a.asset_pid=d.asset_fid where d.company_fid=@p0", wf);
                Sql("delete from tbl_periods where company_fid=@p0", wf);
            }
        }

        [Fact]
        public void UdfValueAddedOnAddUdfDetailDataIsListedOnTheAssetsUdfTab()
        {
            int udf = Insert("insert into tbl_udfmaster(fieldname,company_fid) values(@p0,@co)", "REGField" + Run);
            var b = new Browser();
            int id = NewAsset(b, "REGT" + Run);
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { P + "excise", "rdoExciseNo" }, { "__EVENTTARGET", P + "imgMiscellaneous" } });
            // The new field is listed on the asset's miscellaneous tab, before any value is saved
            // for it.
            Assert.NotNull(b.Row("REGField" + Run));
            // Checks the tab's script opens AddUdfDetailData with the field's id from cell 4, as
            // the test then does directly.
            Assert.Contains("'AddUdfDetailData.aspx?type=' + t + '&udf=' + r.cells[4]", b.Html);
            b.Get("AddUdfDetailData.aspx?type=A&udf=" + udf + "&assid=" + id + "&udfText=REGField" + Run + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtName", "blue " + Run }, { "btnSubmit", "Submit" } });
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { P + "excise", "rdoExciseNo" }, { "__EVENTTARGET", P + "imgMiscellaneous" } });
            // After the value is saved, cell 3 of the field's row holds it.
            Assert.Equal("blue " + Run, b.Row("REGField" + Run)[3]);
            Sql("delete from tbl_udfdetails where udf_fid=@p0; delete from tbl_udfmaster where udf_pid=@p0", udf);
        }

        [Fact]
        public void UdfValueEditedFromTheUdfTabsEditRowIsSaved()
        {
            int udf = Insert("insert into tbl_udfmaster(fieldname,company_fid) values(@p0,@co)", "EDITField" + Run);
            var b = new Browser();
            int id = NewAsset(b, "EDITU" + Run);
            Sql("insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(@p0,@p1,'red')", udf, id);
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { P + "excise", "rdoExciseNo" }, { "__EVENTTARGET", P + "imgMiscellaneous" } });
            // The page type letter is read from the row's Edit link, so the test opens the edit
            // page the way that link would.
            string type = Regex.Match(b.Html, "OpenUdf\\('(\\w)'\\);\">Edit<").Groups[1].Value;
            b.Get("AddUdfDetailData.aspx?type=" + type + "&udf=" + udf + "&assid=" + id + "&udfText=EDITField" + Run + "&pgID=40&lvl=1");
            Assert.Contains("value=\"red\"", b.Html);
            // The button is posted with whatever label the page shows on it.
            b.PostBack(new Dictionary<string, string> { { "txtName", "green" }, { "btnSubmit", Regex.Match(b.Html, "name=\"[^\"]*btnSubmit\" value=\"(\\w+)\"").Groups[1].Value } });
            // group_concat over every row for this field and asset would give two values if the
            // edit had added a row instead of replacing one.
            Assert.Equal("green", Sql("select group_concat(udfdata) from tbl_udfdetails where udf_fid=@p0 and assetdetail_fid=@p1", udf, id));
            Sql("delete from tbl_udfdetails where udf_fid=@p0; delete from tbl_udfmaster where udf_pid=@p0", udf);
        }

        [Fact]
        public void UdfValueUpdatedInTheEditModeIsSaved()
        {
            int udf = Insert("insert into tbl_udfmaster(fieldname,company_fid) values(@p0,@co)", "UPDField" + Run);
            var b = new Browser();
            int id = NewAsset(b, "UPDU" + Run);
            Sql("insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) values(@p0,@p1,'red')", udf, id);
            b.Get("AddUdfDetailData.aspx?type=E&udf=" + udf + "&assid=" + id + "&udfText=UPDField" + Run + "&pgID=40&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtName", "green" }, { "btnSubmit", "Update" } });
            Assert.Equal("green", Sql("select group_concat(udfdata) from tbl_udfdetails where udf_fid=@p0 and assetdetail_fid=@p1", udf, id));
            Sql("delete from tbl_udfdetails where udf_fid=@p0; delete from tbl_udfmaster where udf_pid=@p0", udf);
        }

        [Fact]
        public void UdfValueWithAnApostropheAndABackslashIsSavedAsTyped()
        {
            int udf = Insert("insert into tbl_udfmaster(fieldname,company_fid) values(@p0,@co)", "SLASHField" + Run);
            var b = new Browser();
            int id = NewAsset(b, "SLASHU" + Run);
            b.Get("AddUdfDetailData.aspx?type=A&udf=" + udf + "&assid=" + id + "&udfText=SLASHField" + Run + "&pgID=40&lvl=1");
            // An apostrophe, a backslash and a following letter must all reach the column as
            // typed.
            b.PostBack(new Dictionary<string, string> { { "txtName", "O'Brien shelf 4\\B" }, { "btnSubmit", "Submit" } });
            Assert.Equal("O'Brien shelf 4\\B", Sql("select group_concat(udfdata) from tbl_udfdetails where udf_fid=@p0 and assetdetail_fid=@p1", udf, id));
            Sql("delete from tbl_udfdetails where udf_fid=@p0; delete from tbl_udfmaster where udf_pid=@p0", udf);
        }

        /// <summary>A work-in-progress asset's page opens its cost breakup and its WIP breakup (CostBreakup(0) and (1), AddAsset_CostBreakup
        /// with IsWip 0 or 1) from the two buttons beside its cost; in company WIPCO of its own.</summary>
        [Fact]
        public void CostAndWipBreakupButtonsOpenTheBreakup()
        {
            int co = OwnCompany("WIPCO", "wipadmin", "wip-pw");
            // A location with no code, inserted through Scalar since it belongs to the other
            // company.
            long loc = Convert.ToInt64(Scalar("insert into tbl_location(locationname,location_parentid,company_fid) values('WIP location',0,@p0); select last_insert_id()", co));
            Scalar("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where username='wipadmin' and company_fid=@p1", loc, co);
            long asset = Convert.ToInt64(Scalar("insert into tbl_assets(assetdescription,location_fid,company_fid) values('WIP asset',@p0,@p1); select last_insert_id()", loc, co));
            // The detail is inserted directly as work in progress; its code is built into the SQL
            // text with the run suffix.
            long id = Convert.ToInt64(Scalar("insert into tbl_assetdetails(asset_fid,assetcode,assetdetaildescription,assettype_fid,purchasedate,company_fid) values(@p0,'WIP" + Run + "','WIP asset','wip','2026-04-15',@p1); select last_insert_id()", asset, co));
            var b = new Browser(co, "wipadmin", "wip-pw");
            b.Get("AddAsset.aspx?type=E&assetDetailId=" + id + "&pgID=40&lvl=1");
            // The asset rows are deleted right after the page is fetched, before the assertions,
            // so they are gone even if an assertion fails.
            Scalar("delete from tbl_assetdetails where asset_fid=@p0; delete from tbl_assets where asset_pid=@p0", asset);
            // Client ids use underscores where names use $, so the placeholder's client prefix is
            // removed to match the bare ids. For example, ctl00$ContentPlaceHolder1$ becomes
            // ctl00_ContentPlaceHolder1_, which is then stripped.
            Assert.Matches("<input[^>]*id=\"btnCostBreakup\"[^>]*onclick=\"return CostBreakup\\(0\\);\"", b.Html.Replace(P.Replace('$', '_'), ""));
            Assert.Matches("<input[^>]*id=\"btnWipBreakup\"[^>]*onclick=\"return CostBreakup\\(1\\);\"", b.Html.Replace(P.Replace('$', '_'), ""));
        }

        // ---- the common filter

        [Fact]
        public void AssetFilterGivesTheRegisterTheClauseOfTheCheckedDepartment()
        {
            int dept = Insert("insert into tbl_department(departmentname,departmentcode,company_fid) values(@p0,@p0,@co)", "REGDep" + Run);
            var b = new Browser();
            b.Get("AssetFilter.aspx?type=query");
            // The three date radio groups are posted with every request, since the filter form is
            // posted whole each time.
            var radios = new Dictionary<string, string> { { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" } };
            // Loads the department tree into the filter, as the page's Department entry does.
            b.PostBack(new Dictionary<string, string>(radios) { { "hdnId", "Department" }, { "btnLoad", "Load" } });
            // The HTML up to the department's label. Substring fails when the label is missing,
            // since IndexOf then gives -1.
            string before = b.Html.Substring(0, b.Html.IndexOf(">REGDep" + Run + "<"));
            MatchCollection boxes = Regex.Matches(before, "name=\"([^\"]*tvwDepartment_cs_\\d+)\"");
            // The last tree checkbox before the label is the department's own.
            Match box = boxes[boxes.Count - 1];
            Assert.True(box.Success);
            b.PostBack(new Dictionary<string, string>(radios) { { box.Groups[1].Value, "on" }, { "btnSubmit", "Submit" } });
            // A close flag of 1 means the filter finished and gave its clause back.
            Assert.Matches("hdnClose\"[^>]*value=\"1\"", b.Html);
            // The clause is read from the hidden filter field and HTML-decoded. It must select the
            // new department by its id.
            Assert.Contains("department_fid in (" + dept + ")", HttpUtility.HtmlDecode(Regex.Match(b.Html, "hdnFilter\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
        }

        [Fact]
        public void AssetFilterForAReportListsItsReportsAndLeavesThePrintToPrintAspx()
        {
            var b = new Browser();
            b.Get("AssetFilter.aspx?type=report&reptype=acquisitiondate");
            // Opened for a report, the filter lists that report's layouts.
            Assert.Contains("<option value=\"crAcquisitionDate_General.rpt\">General</option>", b.Html);
            b.PostBack(new Dictionary<string, string> { { P + "acq", "rdoPeriod" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" }, { "btnSubmit", "Print" } });
            // For a report the close flag is 2, not the 1 the query filter gives, so printing is
            // left to the page that opened the filter.
            Assert.Matches("hdnClose\"[^>]*value=\"2\"", b.Html);
        }
    }
}
