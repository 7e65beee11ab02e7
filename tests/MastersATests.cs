/*
 * Drives the web application over HTTP through WebSession.Browser, logging in, opening list pages
 * with the pgID the home page's menu gives them and posting add-page forms, then checks the
 * message, the list row and the change-log row. Browser adds menu and add-page steps to the base
 * session: OpenAdd always opens the list from the menu first so the add page gets that list's
 * pgID, and Submit posts the form with a chosen button. Names carry Run so each run finds its own
 * rows in a database kept between runs. Some tests restore or delete what they changed, and the
 * collection keeps the class's tests from running in parallel.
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
    /// Masters A over HTTP as a user reaches them: the menu of the home page opens the list page,
    /// the list page opens its add page (?type=A/E/V&amp;pgID of the list), the add page saves
    /// through its data class and the list shows the row. Books, periods, lock period, location,
    /// cost centre, department, custodian and asset users; then the rules their data classes hold.
    /// </summary>
    [Collection("masters A")]
    public class MastersATests
    {
        /// <summary>
        /// Prefix of the server controls' names inside the content placeholder, so tests give short
        /// field names.
        /// </summary>
        const string P = "ctl00$ContentPlaceHolder1$";
        // rows made by one run are told apart from earlier runs' rows (the database is kept)
        static readonly string Run = DateTime.Now.Ticks.ToString("x").Substring(6);

        /// <summary>A browser logged in as the first company's admin (session cookie, Referer, forms posted back).</summary>
        class Browser : WebSession.Browser
        {
            public string Home = "";

            /// <summary>
            /// Each Browser starts with a fresh login and keeps the home page's HTML for menu
            /// lookups.
            /// </summary>
            public Browser()
            {
                Prefix = P;
                Home = LogIn(WebSession.Password);
            }

            /// <summary>Opens a list page from the home page's menu (MDI.Open(pgID, url)); returns its pgID.</summary>
            public string OpenFromMenu(string listPage)
            {
                // Quotes come HTML-encoded as &#39; in the home page, and the menu entry must name
                // the page with no query, else the assertion fails.
                Match m = Regex.Match(Home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(listPage) + "&#39;\\)");
                Assert.True(m.Success, listPage + " is not in the menu");
                Get(listPage + "?pgID=" + m.Groups[1].Value + "&lvl=1");
                return m.Groups[1].Value;
            }

            /// <summary>The list page's OpenAdd(type) opens addPage?type=..[&amp;pid=..]&amp;pgID=(the list's).</summary>
            public string OpenAdd(string listPage, string addPage, string query)
            {
                string pgID = OpenFromMenu(listPage);
                // Checks that the list page builds add-page URLs from a type before opening the
                // add page directly.
                Assert.Contains("var url = '" + addPage + "?type=' + type", Html);
                return Get(addPage + "?" + query + "&pgID=" + pgID + "&lvl=1");
            }

            public string Submit(IDictionary<string, string> values, string button = "Submit")
            {
                // The button's value tells the page which action was pressed, e.g. "Update" in
                // edit mode.
                values["btnSubmit"] = button;
                return PostBack(values);
            }

            /// <summary>The message the data class gave through DisplayMessage (ActionMessage1).</summary>
            public string Message
            {
                get
                {
                    // Reads the ActionMessage1 hidden field, decodes it, and returns the first
                    // argument of the showActionMessage call in it, or an empty string when there
                    // is none.
                    Match m = Regex.Match(HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"" + Regex.Escape(P) + "ActionMessage1\"[^>]*value=\"([^\"]*)\"").Groups[1].Value), "showActionMessage\\('([^']*)'");
                    return m.Groups[1].Value;
                }
            }
        }

        /// <summary>The TrackChanges row the page wrote for the record (modtype "... record is created/updated/deleted.").</summary>
        static bool Tracked(string typem, string name, string what)
        {
            // Counts change-log rows matching type, name and the exact sentence built from typem,
            // e.g. "Books record is updated.".
            return Convert.ToInt32(Scalar("select count(*) from tbl_trackchanges where typem=@p0 and typename=@p1 and modtype=@p2",
                typem, name, typem + " record is " + what + ".")) > 0;
        }

        // ---- one job per master: add (or change) through the add page, then the list shows it

        [Fact]
        public void BookRenamedOnAddBookIsListedOnMasterBooks()
        {
            var b = new Browser();
            // Edit mode for Book4 shows its ID in the form.
            b.OpenAdd("MasterBooks.aspx", "AddBook.aspx", "type=E&pid=Book4");
            Assert.Contains("value=\"Book4\"", b.Html);
            string name = "Book 4 " + Run;
            // The finally block renames the book back to "Book 4" even when an assertion fails.
            try
            {
                b.Submit(new Dictionary<string, string> { { "txtBookName", name } }, "Update");
                Assert.Equal("Book was successfully created.", b.Message);
                b.OpenFromMenu("MasterBooks.aspx");
                // The list row shows the ID, the new name and "No" in its fourth to sixth cells.
                Assert.Equal(new[] { "", "", "", "Book4", name, "No" }, b.Row(name));
                Assert.True(Tracked("Books", name, "updated"));
            }
            finally
            {
                b.OpenAdd("MasterBooks.aspx", "AddBook.aspx", "type=E&pid=Book4");
                b.Submit(new Dictionary<string, string> { { "txtBookName", "Book 4" } }, "Update");
            }
        }

        [Fact]
        public void PeriodAddedOnAddPeriodIsListedForItsBookOnMasteBooks()
        {
            var b = new Browser();
            b.OpenAdd("MasteBooks.aspx", "AddPeriod.aspx", "type=A&bid=Book2");
            // The selected book option gives the book's name, under which the change log records
            // the period.
            string book = Regex.Match(b.Html, "<option selected=\"selected\" value=\"Book2\">([^<]*)<").Groups[1].Value;
            // the first period of a book takes its dates; later ones follow the last period
            string from = Regex.Match(b.Html, "value=\"([^\"]*)\" name=\"" + Regex.Escape(P) + "txtPeriodFrom\"").Groups[1].Value;
            var values = new Dictionary<string, string>();
            // Dates are posted only when the form offers none, i.e. for the book's first period.
            if (from == "") { from = "01-04-2001"; values["txtPeriodFrom"] = from; values["txtPeriodTo"] = "31-03-2002"; }
            b.Submit(values);
            Assert.Equal("Period was successfully added.", b.Message);

            b.OpenFromMenu("MasteBooks.aspx");
            // Posting the book list as event target reloads the list for Book2.
            b.PostBack(new Dictionary<string, string> { { "ddlBook", "Book2" }, { "__EVENTTARGET", P + "ddlBook" } });
            Assert.NotNull(b.Row(from));
            Assert.True(Tracked("Periods", book, "created"));
        }

        [Fact]
        public void LockPeriodLocksAndUnlocksThePeriodOfTheIncomeTaxBook()
        {
            var b = new Browser();
            b.OpenFromMenu("LockPeriod.aspx");
            // With no period to tick, a period is added to Book1 first.
            if (!b.Html.Contains("SelectCheckBox"))
            {
                b.OpenAdd("MasteBooks.aspx", "AddPeriod.aspx", "type=A&bid=Book1");
                b.Submit(new Dictionary<string, string> { { "txtPeriodFrom", "01-04-2001" }, { "txtPeriodTo", "31-03-2002" } });
                b.OpenFromMenu("LockPeriod.aspx");
            }
            // The name prefix of the first data row (ctl01), used for both its select and locked
            // boxes.
            string box = Regex.Match(b.Html, "name=\"([^\"]*dgData\\$ctl01\\$)SelectCheckBox\"").Groups[1].Value;
            Func<bool> locked = () => Regex.IsMatch(b.Html, "name=\"" + Regex.Escape(box) + "chkLocked\"[^>]*checked");
            bool before = locked();
            // Toggles twice: the first post flips the lock and the second restores it, leaving the
            // period as found.
            for (int i = 0; i < 2; i++)
            {
                b.PostBack(new Dictionary<string, string> { { box + "SelectCheckBox", "on" }, { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "0" } });
                Assert.Equal(i == 0 ? !before : before, locked());
            }
        }

        [Theory]
        [InlineData("MasteBooks.aspx", 3)]
        [InlineData("LockPeriod.aspx", 0)]
        [InlineData("MasterHeadBlock.aspx", 3)]
        [InlineData("MstHeadCategory.aspx", 3)]
        [InlineData("MstCategoryNature_View.aspx", 3)]
        [InlineData("MasterEmailConfig_View.aspx", 3)]
        [InlineData("MasterActiveDirectory_View.aspx", 3)]
        [InlineData("LetterDesigner_View.aspx", 3)]
        [InlineData("ViewUsers.aspx", 3)]
        [InlineData("ReportWriter_View.aspx", 6)]
        [InlineData("AssetSale.aspx", 3)]
        [InlineData("Impairment_View.aspx", 3)]
        [InlineData("RetrospectiveEffect_View.aspx", 3)]
        [InlineData("ViewSplit.aspx", 2)]
        public void AListsDeleteWithNoRowTickedLeavesThePageStanding(string list, int button)
        {
            // Logs in as a separate admin of the company OwnCompany returns, rather than the first
            // company's admin.
            var b = new WebSession.Browser { Prefix = P };
            string home = b.LogInAs("deladmin", "del-pw", OwnCompany("DELCO", "deladmin", "del-pw"));
            // Unlike OpenFromMenu, the menu entry may carry a query after the page name.
            Match m = Regex.Match(home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(list) + "[^&]*&#39;\\)");
            Assert.True(m.Success, list + " is not in the menu");
            b.Get(list + "?pgID=" + m.Groups[1].Value + "&lvl=1");
            // the toolbar's own postback (some lists hold it in the grid's command row)
            string toolbar = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]*RadToolBar1)&#39;,&#39;" + button + "&#39;\\)").Groups[1].Value;
            Assert.NotEqual("", toolbar);
            // No row box is posted, so the delete runs with nothing selected; the page must still
            // render its toolbar.
            b.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", toolbar }, { "__EVENTARGUMENT", button.ToString() } });
            Assert.Contains("RadToolBar1", b.Html);
        }

        /// <summary>Mail settings whose name has an apostrophe are saved and listed under that name.</summary>
        [Fact]
        public void AMailSettingNamedWithAnApostropheIsSavedAndListed()
        {
            var b = new Browser();
            string name = "O'Brien mail " + Run;
            b.OpenAdd("MasterEmailConfig_View.aspx", "MasterEmailConfig_Add.aspx", "type=A");
            b.Submit(new Dictionary<string, string> { { "txtEmailConfigName", name }, { "txtEmailID", "obrien" + Run + "@example.test" } });
            try
            {
                // The message is compared ignoring case.
                Assert.Equal("Email Config was successfully created.", b.Message, true);
                b.OpenFromMenu("MasterEmailConfig_View.aspx");
                Assert.NotNull(b.Row(name));
            }
            finally
            {
                // The mail setting is deleted in the database whatever the outcome.
                Scalar("delete from tbl_emailconfig where emailconfigname=@p0", name);
            }
        }

        /// <summary>
        /// Form values for an add page: the name and a code made unique by Run.
        /// </summary>
        static Dictionary<string, string> Named(string name) { return new Dictionary<string, string> { { "txtName", name }, { "txtCode", "C" + Run } }; }

        [Theory]
        [InlineData("MasterLocation.aspx", "FAMS/AddLocation.aspx", "Location")]
        [InlineData("MasterCostCenter.aspx", "AddCostCenter.aspx", "Cost Center")]
        [InlineData("MasterDepartment.aspx", "AddDepartment.aspx", "Department")]
        [InlineData("MasterCustodian.aspx", "AddCustodian.aspx", "Custodian")]
        public void AddedOnTheAddPageIsListedChangedThroughEditAndDeletedFromTheList(string list, string add, string typem)
        {
            var b = new Browser();
            string name = typem + " " + Run;
            b.OpenAdd(list, add, "type=A");
            b.Submit(Named(name));
            Assert.Equal(typem + " was successfully created.", b.Message, true);
            b.OpenFromMenu(list);
            string[] row = b.Row(name);
            Assert.NotNull(row);
            // Cell 5 shows the code and cell 3 the record's ID, used as pid below.
            Assert.Equal("C" + Run, row[5]);
            Assert.True(Tracked(typem, name, "created"));

            // View mode renders the submit button disabled.
            b.OpenAdd(list, add, "type=V&pid=" + row[3]);
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", b.Html);
            b.OpenAdd(list, add, "type=E&pid=" + row[3]);
            Assert.Contains("value=\"" + name + "\"", b.Html);
            // The edit adds " E" to the name; the code is posted unchanged.
            b.Submit(Named(name + " E"), "Update");
            b.OpenFromMenu(list);
            Assert.NotNull(b.Row(name + " E"));

            // Deleting from the list removes the row and writes a deleted entry under the edited
            // name.
            b.ClickOnRow(name + " E", 3);
            Assert.Null(b.Row(name + " E"));
            Assert.True(Tracked(typem, name + " E", "deleted"));
        }

        /// <summary>A name with an apostrophe is saved and logged in the change log under that name.</summary>
        [Theory]
        [InlineData("MasterCostCenter.aspx", "AddCostCenter.aspx", "Cost Center")]
        [InlineData("MasterDepartment.aspx", "AddDepartment.aspx", "Department")]
        public void ANameWithAnApostropheIsLogged(string list, string add, string typem)
        {
            var b = new Browser();
            string name = "Quote O'Brien " + typem + " " + Run;
            b.OpenAdd(list, add, "type=A");
            b.Submit(new Dictionary<string, string> { { "txtName", name }, { "txtCode", "QUOTE" + Run } });
            Assert.Equal(typem + " was successfully created.", b.Message, true);
            // The change-log query matches the name with its apostrophe as typed.
            Assert.True(Tracked(typem, name, "created"));
        }

        /// <summary>A name with a backslash is listed as typed.</summary>
        [Theory]
        [InlineData("MasterLocation.aspx", "FAMS/AddLocation.aspx", "Location")]
        [InlineData("MasterDepartment.aspx", "AddDepartment.aspx", "Department")]
        [InlineData("MasterCustodian.aspx", "AddCustodian.aspx", "Custodian")]
        public void ANameWithABackslashIsListedAsTyped(string list, string add, string typem)
        {
            var b = new Browser();
            // The C# literal holds one backslash between Plant and Yard.
            string name = "Slash Plant\\Yard " + typem + " " + Run;
            b.OpenAdd(list, add, "type=A");
            b.Submit(Named(name));
            Assert.Equal(typem + " was successfully created.", b.Message, true);
            b.OpenFromMenu(list);
            Assert.NotNull(b.Row(name));
        }

        [Theory]
        [InlineData("MasterLocation.aspx", "FAMS/AddLocation.aspx", "Location")]
        [InlineData("MasterCostCenter.aspx", "AddCostCenter.aspx", "Cost Center")]
        [InlineData("MasterCustodian.aspx", "AddCustodian.aspx", "Custodian")]
        public void ANameWithAnApostropheDeletedFromTheListIsTracked(string list, string add, string typem)
        {
            var b = new WebSession.Browser { Prefix = P };
            string home = b.LogInAs("deladmin", "del-pw", OwnCompany("DELCO", "deladmin", "del-pw"));
            string pgID = Regex.Match(home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(list) + "&#39;\\)").Groups[1].Value;
            string name = "O'Brien " + typem + " " + Run;
            // Opens the add page directly with the list's pgID, not through OpenAdd.
            b.Get(add + "?type=A&pgID=" + pgID + "&lvl=1");
            b.PostBack(new Dictionary<string, string> { { "txtName", name }, { "txtCode", "D" + Run }, { "btnSubmit", "Submit" } });
            b.Get(list + "?pgID=" + pgID + "&lvl=1");
            string box = "";
            // Row HTML is decoded before the search, since the apostrophe is encoded in the page;
            // the last row holding the name gives the checkbox.
            foreach (Match r in Regex.Matches(b.Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                if (HttpUtility.HtmlDecode(r.Value).Contains(">" + name + "<"))
                    box = Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value;
            Assert.NotEqual("", box);
            // Ticks only that row and posts toolbar item 3.
            b.PostBack(new Dictionary<string, string> { { box, "on" }, { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "3" } });
            Assert.Null(b.Row(name));
            Assert.True(Tracked(typem, name, "deleted"));
        }

        [Fact]
        public void AssetUserAddedWithLocationAndDepartmentIsListedOnMasterAssetUsers()
        {
            var b = new Browser();
            b.OpenAdd("MasterLocation.aspx", "FAMS/AddLocation.aspx", "type=A");
            b.Submit(Named("Site " + Run));
            b.OpenFromMenu("MasterLocation.aspx");
            string location = b.Row("Site " + Run)[3];
            b.OpenAdd("MasterDepartment.aspx", "AddDepartment.aspx", "type=A");
            b.Submit(Named("Unit " + Run));
            b.OpenFromMenu("MasterDepartment.aspx");
            string department = b.Row("Unit " + Run)[3];
            // the location list offers the user's own locations (AddUser assigns them; here the database does)
            Scalar("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where username='Admin' and company_fid=(select company_pid from tbl_company where companycode='DEMO')", location);

            // Logs in again after the database change.
            b = new Browser();
            b.OpenAdd("MasterAssetUsers.aspx", "AddAssetUsers.aspx", "type=A");
            var values = Named("User " + Run);
            // The location and department are posted by the IDs read from their lists.
            values["ddlLocation"] = location;
            values["ddlDepartment"] = department;
            b.Submit(values);
            Assert.Equal("Asset user was successfully created.", b.Message, true);
            b.OpenFromMenu("MasterAssetUsers.aspx");
            Assert.NotNull(b.Row("User " + Run));
            Assert.True(Tracked("Asset user", "User " + Run, "created"));
        }

        [Fact]
        public void AnAddressSavedOnAddLocationComesBackUnchangedInTheEditForm()
        {
            var b = new Browser();
            b.OpenAdd("MasterLocation.aspx", "FAMS/AddLocation.aspx", "type=A");
            var values = Named("Dock " + Run);
            values["txtAddress"] = "Gate 2";
            b.Submit(values);
            b.OpenFromMenu("MasterLocation.aspx");
            b.OpenAdd("MasterLocation.aspx", "FAMS/AddLocation.aspx", "type=E&pid=" + b.Row("Dock " + Run)[3]);
            // a browser drops only the one line break that follows <textarea>
            string text = Regex.Match(b.Html, "<textarea[^>]*txtAddress\"[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value;
            Assert.Equal("Gate 2", HttpUtility.HtmlDecode(text));
        }

        // ---- the rules the masters' data classes hold

        [Theory]
        [InlineData("MasterLocation.aspx", "FAMS/AddLocation.aspx", "Location with same name already exists.")]
        [InlineData("MasterCostCenter.aspx", "AddCostCenter.aspx", "Cost center with same name already exists.")]
        [InlineData("MasterDepartment.aspx", "AddDepartment.aspx", "Department with same name already exists.")]
        [InlineData("MasterCustodian.aspx", "AddCustodian.aspx", "Custodian with same name already exists.")]
        public void ASecondRecordWithTheSameNameIsRefused(string list, string add, string message)
        {
            var b = new Browser();
            string name = "Twin " + Run;
            b.OpenAdd(list, add, "type=A");
            b.Submit(Named(name));
            b.OpenAdd(list, add, "type=A");
            // The second add with the same name is refused with the given message.
            b.Submit(Named(name));
            Assert.Equal(message, b.Message);
            b.OpenFromMenu(list);
            // The list shows the name in exactly one cell.
            Assert.Single(Regex.Matches(b.Html, ">" + name + "<"));
        }

        [Theory]
        [InlineData("MasterLocation.aspx", "FAMS/AddLocation.aspx", "selected parent location is not valid")]
        [InlineData("MasterCostCenter.aspx", "AddCostCenter.aspx", "selected parent Cost Center is not valid")]
        public void ARecordCannotBeMovedUnderItsOwnChild(string list, string add, string message)
        {
            var b = new Browser();
            b.OpenAdd(list, add, "type=A");
            b.Submit(Named("Top " + Run));
            b.OpenFromMenu(list);
            string top = b.Row("Top " + Run)[3];
            b.OpenAdd(list, add, "type=A");
            var child = Named("Sub " + Run);
            // ddlData posts the parent: Sub is added under Top.
            child["ddlData"] = top;
            b.Submit(child);
            b.OpenFromMenu(list);
            string sub = b.Row("Sub " + Run)[3];

            b.OpenAdd(list, add, "type=E&pid=" + top);
            var moved = Named("Top " + Run);
            // Moving Top under its own child Sub must be refused.
            moved["ddlData"] = sub;
            b.Submit(moved, "Update");
            Assert.Equal(message, b.Message);
        }

        [Fact]
        public void ABookIsNotActivatedBeforeThePreviousBook()
        {
            var b = new Browser();
            // Book3 must not be in use, so activating Book4 breaks the order.
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from tbl_bookcompanywise w join tbl_company c on company_pid=company_fid where companycode='DEMO' and book_fid='Book3' and inuse=1")));
            b.OpenAdd("MasterBooks.aspx", "AddBook.aspx", "type=E&pid=Book4");
            b.Submit(new Dictionary<string, string> { { "txtBookName", "Book 4" }, { "chkInUse", "on" } }, "Update");
            Assert.Equal("Previous book has to be activated before activating this book.", b.Message);
            b.OpenFromMenu("MasterBooks.aspx");
            // The list still shows Book4 as not in use.
            Assert.Equal("No", b.Row("Book4")[5]);
        }
    }

    /// <summary>
    /// Run alone: other web tests change the admin's password for a while, and the site keeps the
    /// page that shows messages in a static (PageInstance), shared by concurrent requests.
    /// </summary>
    [CollectionDefinition("masters A", DisableParallelization = true)]
    public class MastersACollection { }
}
