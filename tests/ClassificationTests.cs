using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;
using static AssetExpert.Tests.WebSession;

namespace AssetExpert.Tests
{
    /// <summary>
    /// The classification masters over HTTP as a user reaches them: the home page's menu opens the list,
    /// the list opens its add page with its pgID, the add page saves and the list shows the row.
    /// Asset categories and their rates per book, head categories, natures, head blocks, IT blocks and
    /// their rates, depreciation methods, asset and inward types, groups, user-defined fields.
    /// </summary>
    [Collection("classification")]
    public class ClassificationTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        /// <summary>
        /// The low-order hex digits of the clock ticks. They change each run, so names made here do
        /// not collide with rows earlier runs left.
        /// </summary>
        static readonly string Run = DateTime.Now.Ticks.ToString("x").Substring(7);

        class Browser : WebSession.Browser
        {
            string home, pgID;
            /// <summary>
            /// Field names below are given without P, and Prefix is set to it for this browser. The
            /// home page is kept for Menu.
            /// </summary>
            public Browser() { Prefix = P; home = LogIn(WebSession.Password); }

            /// <summary>Opens a menu row's page (MDI.Open(pgID, url) on the home page).</summary>
            public string Menu(string url)
            {
                // The home page HTML-encodes the quotes in its menu script as &#39;, and the url
                // is escaped for the regex.
                Match m = Regex.Match(home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(url) + "&#39;\\)");
                Assert.True(m.Success, url + " is not in the menu");
                // The pgID is remembered so that Open reuses it for pages this one opens.
                pgID = m.Groups[1].Value;
                // pgID is joined with "&" when the url already has a query string, otherwise with
                // "?".
                return Get(url + (url.Contains("?") ? "&" : "?") + "pgID=" + pgID + "&lvl=1");
            }

            /// <summary>Opens a page the last menu page opens (MDI.Open with its pgID).</summary>
            public string Open(string url) { return Get(url + "&pgID=" + pgID + "&lvl=1"); }

            /// <summary>
            /// This writes the button into the caller's dictionary, so reusing one dictionary
            /// across buttons carries the last one along.
            /// </summary>
            public string Submit(IDictionary<string, string> values, string button = "Submit", string name = "btnSubmit")
            {
                values[name] = button;
                return PostBack(values);
            }

            public string Message
            {
                get
                {
                    // ActionMessage1 holds a script calling showActionMessage('...'). The text
                    // inside the quotes is the message, or empty when there is none.
                    string v = HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"" + Regex.Escape(P) + "ActionMessage1\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
                    return Regex.Match(v, "showActionMessage\\('([^']*)'").Groups[1].Value;
                }
            }
        }

        /// <summary>The TrackChanges row the page wrote (modtype "... record is created/updated/deleted.").</summary>
        static bool Tracked(string typem, string name, string what)
        {
            // modtype must match exactly, for example "Asset Category record is created.".
            return Convert.ToInt32(Scalar("select count(*) from tbl_trackchanges where typem=@p0 and typename=@p1 and modtype=@p2", typem, name, typem + " record is " + what + ".")) > 0;
        }

        static string CompanyId { get { return Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", Company)); } }

        /// <summary>An unlocked period of the Companies Act book (Book2) for category rates: the first one there, or a new one.</summary>
        static string Period()
        {
            // A period counts as unlocked only if it is not locked itself and has no locked
            // sub-period.
            const string open = "select min(period_pid) from tbl_periods where book_fid='Book2' and company_fid=@p0 and periodlocked=0 and period_pid not in (select period_fid from tbl_subperiods where locked=1)";
            object p = Scalar(open, CompanyId);
            // When no such period exists, a 2001-02 year is added and looked up again with the
            // same query.
            if (p is DBNull)
            {
                Scalar("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening) values('Book2',@p0,'2001-04-01','2002-03-31',1)", CompanyId);
                p = Scalar(open, CompanyId);
            }
            return Convert.ToString(p);
        }

        // ---- asset categories

        [Fact]
        public void CategoryAddedOnAddAssetCetegoryGetsRatesPerBookThroughAddAssetCategory2()
        {
            // The period is made before the browser opens the page, so the period list already
            // offers it.
            string period = Period();
            var b = new Browser();
            b.Menu("MasterAssetCategory.aspx?Mode=Main");
            // The list's own script builds the add URL, so Open below uses the form the page
            // would.
            Assert.Contains("'AddAssetCetegory.aspx?type=' + type + '&Mode=' + mode", b.Html);
            b.Open("AddAssetCetegory.aspx?type=A&Mode=Main");
            string name = "Plant " + Run;
            b.Submit(new Dictionary<string, string> { { "txtName", name }, { "txtCode", "PL" + Run } });
            Assert.Equal("Asset category was successfully created.", b.Message);
            b.Menu("MasterAssetCategory.aspx?Mode=Main");
            string id = b.Row(name)[3];
            Assert.True(Tracked("Asset Category", name, "created"));

            b.Open("AddAssetCategory2.aspx?type=A&Mode=Main&pid=" + id);
            Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">", b.Html);
            // The book is changed by its own postback. __EVENTTARGET needs the full control name,
            // while the field keys are given bare.
            b.PostBack(new Dictionary<string, string> { { "ddlBook", "Book2" }, { "__EVENTTARGET", P + "ddlBook" } });
            b.Open("MasterDetailsOfCategory.aspx?type=A&catid=" + id + "&catname=" + HttpUtility.UrlEncode(name) + "&bookId=Book2");
            b.Submit(new Dictionary<string, string> { { "ddlPeriod", period }, { "ddlDepMethod", "SLM" }, { "txtDepRate", "12.5" } });
            Assert.Equal("Asset category detail was successfully created.", b.Message);

            b.Open("AddAssetCategory2.aspx?type=A&Mode=Main&pid=" + id);
            b.PostBack(new Dictionary<string, string> { { "ddlBook", "Book2" }, { "__EVENTTARGET", P + "ddlBook" } });
            string[] row = b.Row("Straight Line Method");
            Assert.NotNull(row);
            Assert.Equal("12.5", row[8]);
        }

        [Fact]
        public void SubCategoriesHangUnderTheirParentNotUnderTheirOwnChildAndGoThroughTheCategoryTree()
        {
            var b = new Browser();
            Func<string, string, string> add = (name, parent) =>
            {
                b.Open("AddAssetCetegory.aspx?type=A&Mode=" + (parent == null ? "Main" : "Sub"));
                var v = new Dictionary<string, string> { { "txtName", name } };
                if (parent != null) v["ddlData"] = parent;
                b.Submit(v);
                return b.Message;
            };
            b.Menu("MasterAssetCategory.aspx?Mode=Main");
            add("Main " + Run, null);
            b.Menu("MasterAssetCategory.aspx?Mode=Main");
            string main = b.Row("Main " + Run)[3];
            add("Sub " + Run, main);
            // The same name under the same parent is refused.
            Assert.Equal("Category with same name already exists.", add("Sub " + Run, main));
            b.Get("MasterAssetCategory.aspx?Mode=Sub&pgID=14&lvl=1");
            string[] sub = b.Row("Sub " + Run);
            Assert.Equal("Main " + Run, sub[6]);
            add("Leaf " + Run, sub[3]);
            b.Get("MasterAssetCategory.aspx?Mode=Sub&pgID=14&lvl=1");
            string leaf = b.Row("Leaf " + Run)[3];

            b.Open("AddAssetCetegory.aspx?type=E&Mode=Sub&pid=" + sub[3]);
            Assert.Contains("<option selected=\"selected\" value=\"" + main + "\">", b.Html);
            // Giving Sub its own grandchild as parent would make a loop, so it is refused.
            b.Submit(new Dictionary<string, string> { { "txtName", "Sub " + Run }, { "ddlData", leaf } }, "Update");
            Assert.Equal("selected parent category is not valid", b.Message);

            // the list's tree deletes a category with what hangs under it (the page checks the children)
            b.Get("Tree.aspx?type=Category&todo=del&pgID=14");
            // Each checkbox name is found through the label of the category it stands beside.
            Func<string, string> box = name => Regex.Match(b.Html, "name=\"([^\"]*)\" type=\"checkbox\" /><a[^>]*>" + name + "<").Groups[1].Value;
            b.PostBack(new Dictionary<string, string> { { box("Sub " + Run), "on" }, { box("Leaf " + Run), "on" }, { "btnDelete", "Delete" } });
            Assert.Contains("value=\"-1\"", b.Html);
            // Sub and Leaf are gone from the table while Main stays.
            Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from tbl_assetcategory where assetcategory_pid in (@p0,@p1)", sub[3], leaf)));
            Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from tbl_assetcategory where assetcategory_pid=@p0", main)));
        }

        /// <summary>The tree's Delete clicked with no category ticked deletes nothing and leaves the page standing.</summary>
        [Fact]
        public void TreeDeleteWithNothingTickedLeavesThePage()
        {
            var b = new Browser();
            b.Get("Tree.aspx?type=Category&todo=del&pgID=14");
            b.PostBack(new Dictionary<string, string> { { "btnDelete", "Delete" } });
            Assert.Contains("value=\"99\"", b.Html);
        }

        /// <summary>The list's "Sub Categories" link keeps the pgID it was opened with, so its Add window opens and saves.</summary>
        [Fact]
        public void SubCategoryAddedFromTheSubCategoriesLink()
        {
            var b = new Browser();
            Scalar("insert into tbl_assetcategory(assetcategoryname,assetcategory_parentid,company_fid) values(@p0,0,@p1)", "Head " + Run, CompanyId);
            string head = Convert.ToString(Scalar("select max(assetcategory_pid) from tbl_assetcategory where assetcategoryname=@p0", "Head " + Run));
            b.Menu("MasterAssetCategory.aspx?Mode=Main");
            // The link is followed as rendered, after decoding, and its pgID is read from the URL
            // it reached.
            b.Get(HttpUtility.HtmlDecode(Regex.Match(b.Html, "<a href=\"([^\"]*)\">Sub Categories</a>").Groups[1].Value));
            string pg = HttpUtility.ParseQueryString(new Uri(b.Url).Query)["pgID"];
            b.Get("AddAssetCetegory.aspx?type=A&Mode=Sub&pgID=" + pg + "&lvl=1");
            b.Submit(new Dictionary<string, string> { { "txtName", "Child " + Run }, { "ddlData", head } });
            Assert.Equal("Asset category was successfully created.", b.Message);
            b.Get("MasterAssetCategory.aspx?Mode=Sub&pgID=" + pg + "&lvl=1");
            Assert.Equal("Head " + Run, b.Row("Child " + Run)[6]);
        }

        [Fact]
        public void RatesOfALockedPeriodAreNeitherAddedNorDeletedAndShowReadOnly()
        {
            // The period has no sub-period at first, so it is unlocked when the rate is added. The
            // lock comes only after the save.
            Scalar("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto) values('Book2',@p0,'1991-04-01','1992-03-31')", CompanyId);
            string period = Convert.ToString(Scalar("select max(period_pid) from tbl_periods where book_fid='Book2' and periodfrom='1991-04-01'"));
            Scalar("insert into tbl_assetcategory(assetcategoryname,company_fid) values(@p0,@p1)", "Locked " + Run, CompanyId);
            string cat = Convert.ToString(Scalar("select max(assetcategory_pid) from tbl_assetcategory where assetcategoryname=@p0", "Locked " + Run));
            try
            {
                var b = new Browser();
                b.Menu("AddAssetCategory2.aspx?Mode=Main");
                b.Open("MasterDetailsOfCategory.aspx?type=A&catid=" + cat + "&catname=L&bookId=Book2");
                b.Submit(new Dictionary<string, string> { { "ddlPeriod", period }, { "ddlDepMethod", "WDV" }, { "txtDepRate", "10" } });
                string detail = Convert.ToString(Scalar("select assetcategorydetail_pid from tbl_assetcategorydetails where assetcategory_fid=@p0", cat));

                // The period is locked through a locked sub-period, which is what Period() leaves
                // out.
                Scalar("insert into tbl_subperiods(company_fid,locked,period_fid,subperiodfrom,subperiodto) values(@p0,1,@p1,'1991-04-01','1992-03-31')", CompanyId, period);
                b.Open("MasterDetailsOfCategory.aspx?type=E&catid=" + cat + "&pid=" + detail);
                Assert.Equal("Period is locked...", b.Message);
                Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", b.Html);
                // catid 0 opens the add page without a category; the period alone is what gets
                // refused.
                b.Open("MasterDetailsOfCategory.aspx?type=A&catid=0&bookId=Book2");
                b.Submit(new Dictionary<string, string> { { "ddlPeriod", period }, { "ddlDepMethod", "WDV" }, { "txtDepRate", "10" } });
                Assert.Equal("Record cannot be added for locked period...", b.Message);

                b.Open("AddAssetCategory2.aspx?type=A&Mode=Main&pid=" + cat);
                b.PostBack(new Dictionary<string, string> { { "ddlBook", "Book2" }, { "__EVENTTARGET", P + "ddlBook" } });
                b.ClickOnRow("Written Down Value", 3);
                Assert.Equal("Record cannot be deleted for the locked period...", b.Message);
                Assert.NotNull(b.Row("Written Down Value"));
            }
            finally { Scalar("delete from tbl_subperiods where period_fid=@p0; delete from tbl_assetcategorydetails where period_fid=@p0; delete from tbl_periods where period_pid=@p0", period); }
        }

        // ---- masters with a name: add on the add page, listed, changed through edit, view read-only, deleted from the list

        [Theory]
        [InlineData("MstHeadCategory.aspx", "AddHeadCategory.aspx", "txtHeadBlock", 4, "Head Category", "Head category was successfully created.")]
        [InlineData("MasterHeadBlock.aspx", "MasterHeadBlockAdd.aspx", "txtHeadBlock", 4, "Head Block", "Head block was successfully created.")]
        [InlineData("MasterAssetGroup.aspx", "AddGroup.aspx", "txtName", 3, "AssetGroup", "Group was successfully created.")]
        [InlineData("MstCategoryNature_View.aspx", "CategoryNature_Add.aspx", "txtNature", 4, "Category Nature", "Category Nature was successfully created.")]
        public void AddedOnTheAddPageIsListedChangedThroughEditAndDeletedFromTheList(string list, string add, string field, int idCell, string typem, string message)
        {
            var b = new Browser();
            string name = typem + " " + Run;
            b.Menu(list);
            // Each list page's script builds its add URL, which is checked so Open uses the same
            // page.
            Assert.Contains("var url = '" + add + "?type=' + type", b.Html);
            b.Open(add + "?type=A");
            b.Submit(new Dictionary<string, string> { { field, name } });
            Assert.Equal(message, b.Message);
            b.Menu(list);
            string id = b.Row(name)[idCell];

            b.Open(add + "?type=V&pid=" + id);
            Assert.Contains("value=\"" + name + "\"", b.Html);
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", b.Html);
            b.Open(add + "?type=E&pid=" + id);
            b.Submit(new Dictionary<string, string> { { field, name + " E" } }, "Update");
            b.Menu(list);
            // An edit keeps the id and changes only the name.
            Assert.Equal(id, b.Row(name + " E")[idCell]);

            b.ClickOnRow(name + " E", 3);
            Assert.Null(b.Row(name + " E"));
            // Exactly one deleted row is logged, since the name is unique to this run.
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from tbl_trackchanges where typem=@p0 and typename=@p1 and modtype like '%deleted%'", typem, name + " E")));
        }

        [Theory]
        [InlineData("MstHeadCategory.aspx", "AddHeadCategory.aspx", "txtHeadBlock", "Head category with same name already exists.")]
        [InlineData("MasterHeadBlock.aspx", "MasterHeadBlockAdd.aspx", "txtHeadBlock", "Head block with same name already exists.")]
        [InlineData("MasterAssetGroup.aspx", "AddGroup.aspx", "txtName", "Group with same name already exists.")]
        public void ASecondRecordWithTheSameNameIsRefused(string list, string add, string field, string message)
        {
            var b = new Browser();
            string name = "Twin " + Run;
            for (int i = 0; i < 2; i++)
            {
                b.Menu(list);
                b.Open(add + "?type=A");
                b.Submit(new Dictionary<string, string> { { field, name } });
            }
            Assert.Equal(message, b.Message);
            b.Menu(list);
            // The list shows the name once, so the second submit added nothing.
            Assert.Single(Regex.Matches(b.Html, ">" + name + "<"));
        }

        /// <summary>A name with a backslash is listed, and logged where the page logs it, as typed.</summary>
        [Theory]
        [InlineData("MstHeadCategory.aspx", "AddHeadCategory.aspx?type=A", "txtHeadBlock", null)]
        [InlineData("MasterHeadBlock.aspx", "MasterHeadBlockAdd.aspx?type=A", "txtHeadBlock", null)]
        [InlineData("MasterAssetCategory.aspx?Mode=Main", "AddAssetCetegory.aspx?type=A&Mode=Main", "txtName", "Asset Category")]
        [InlineData("MasterAssetGroup.aspx", "AddGroup.aspx?type=A", "txtName", "AssetGroup")]
        public void ANameWithABackslashIsListedAsTyped(string list, string add, string field, string typem)
        {
            var b = new Browser();
            // A single backslash in the name.
            string name = "Slash Plant\\Yard " + Run;
            b.Menu(list);
            b.Open(add);
            b.Submit(new Dictionary<string, string> { { field, name } });
            b.Menu(list);
            Assert.NotNull(b.Row(name));
            // A null typem marks a page that writes no TrackChanges row.
            Assert.True(typem == null || Tracked(typem, name, "created"));
        }

        // ---- IT blocks and their rates

        [Fact]
        public void BlockAddedUnderAHeadBlockGetsARateForAnIncomeTaxPeriodOnAddBlockDetaiks()
        {
            // A Book1 period is added only when the company has none. The insert selects from dual
            // so the NOT EXISTS can guard it.
            Scalar("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening) select 'Book1',@p0,'2001-04-01','2002-03-31',1 from dual where not exists (select 1 from tbl_periods where book_fid='Book1' and company_fid=@p0)", CompanyId);
            var b = new Browser();
            b.Menu("MasterHeadBlock.aspx");
            b.Open("MasterHeadBlockAdd.aspx?type=A");
            b.Submit(new Dictionary<string, string> { { "txtHeadBlock", "HB " + Run } });
            b.Menu("MasterHeadBlock.aspx");
            string head = b.Row("HB " + Run)[4];

            b.Menu("Blocks.aspx");
            Assert.Contains("var url = 'AddBlock.aspx?type=' + type", b.Html);
            b.Open("AddBlock.aspx?type=A");
            string name = "Block " + Run;
            b.Submit(new Dictionary<string, string> { { "txtBlockName", name }, { "txtBlockCode", "B" + Run }, { "ddlHeadBlockName", head } });
            Assert.Equal("Block was successfully created.", b.Message);
            b.Menu("Blocks.aspx");
            string[] row = b.Row(name);
            Assert.Equal(new[] { "B" + Run, "HB " + Run }, new[] { row[5], row[6] });

            string block = row[4];
            b.Open("AddBlockRates.aspx?type=A&id=" + block);
            Assert.Contains("'AddBlockDetaiks.aspx?type=' + type + '&blockid='", b.Html);
            b.Open("AddBlockDetaiks.aspx?type=A&blockid=" + block + "&bname=" + HttpUtility.UrlEncode(name));
            // This takes the first option whose label starts with two digits and a dash, which is
            // a period's dates.
            string period = Regex.Match(b.Html, "<option[^>]*value=\"(\\d+)\"[^>]*>\\d\\d-").Groups[1].Value;
            // The detail form has its own button, and its method field keeps the page's spelling.
            b.Submit(new Dictionary<string, string> { { "ddlPeriod", period }, { "ddlDepMthod", "WDV" }, { "txtDepRate", "15" }, { "txtAddDepRate", "20" } }, "Submit", "btnDetailSubmit");
            Assert.Equal("Details for block were successfully added.", b.Message);
            b.Open("AddBlockRates.aspx?type=A&id=" + block);
            row = b.Row("Written Down Value");
            Assert.Equal(new[] { name, period, "15", "20" }, new[] { row[2], row[3], row[8], row[9] });

            // the period of a saved rate is not offered again
            b.Open("AddBlockDetaiks.aspx?type=A&blockid=" + block);
            // A period that already has a rate for this block is not offered again.
            Assert.DoesNotContain("value=\"" + period + "\"", b.Html);
            b.Menu("Blocks.aspx");
            b.ClickOnRow(name, 3);
            // A block with a rate counts as in use and cannot be deleted.
            Assert.Equal("Cannot delete block, it is in use.", b.Message);
        }

        [Fact]
        public void BlockRatesOfALockedIncomeTaxPeriodAreNeitherAddedNorDeleted()
        {
            Scalar("insert into tbl_headblock(headblockname,company_fid) values(@p0,@p1)", "LHB " + Run, CompanyId);
            Scalar("insert into tbl_block(blockname,company_fid,headblock_fid) select @p0,@p1,max(headblock_pid) from tbl_headblock where headblockname=@p2", "LB " + Run, CompanyId, "LHB " + Run);
            string block = Convert.ToString(Scalar("select max(block_pid) from tbl_block where blockname=@p0", "LB " + Run));
            // This Book1 period is locked through periodlocked itself, not through a sub-period.
            Scalar("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,periodlocked) values('Book1',@p0,'1992-04-01','1993-03-31',1)", CompanyId);
            string period = Convert.ToString(Scalar("select max(period_pid) from tbl_periods where book_fid='Book1' and periodfrom='1992-04-01'"));
            try
            {
                var b = new Browser();
                b.Menu("AddBlockRates.aspx");
                b.Open("AddBlockDetaiks.aspx?type=A&blockid=" + block + "&bname=LB");
                b.Submit(new Dictionary<string, string> { { "ddlPeriod", period }, { "ddlDepMthod", "WDV" }, { "txtDepRate", "40" } }, "Submit", "btnDetailSubmit");
                Assert.Equal("Record cannot be added for the locked period...", b.Message);

                // The page refuses the add, so the rate is put straight into the table to test the
                // delete.
                Scalar("insert into tbl_blockdetails(block_fid,company_fid,period_fid,depmethod_fid,deprate) values(@p0,@p1,@p2,'WDV',40)", block, CompanyId, period);
                b.Open("AddBlockRates.aspx?type=A&id=" + block);
                b.ClickOnRow("Written Down Value", 3);
                Assert.Equal("Record cannot be deleted for the locked period", b.Message);
                Assert.NotNull(b.Row("Written Down Value"));
            }
            finally { Scalar("delete from tbl_blockdetails where period_fid=@p0; delete from tbl_periods where period_pid=@p0", period); }
        }

        // ---- depreciation methods, asset and inward types

        [Fact]
        public void DepreciationMethodRenamedForTheCompanyIsListedUnderItsNewName()
        {
            var b = new Browser();
            b.Menu("MstDepreciationMethods.aspx");
            b.Open("AddDepreciationMethods.aspx?type=E&pid=DDBM");
            Assert.Contains("value=\"Double Declining Balance\"", b.Html);
            // The finally restores the standard name so other tests still find Double Declining
            // Balance.
            try
            {
                    b.Submit(new Dictionary<string, string> { { "txtDepMethodName", "DDB " + Run } }, "Update");
                    b.Menu("MstDepreciationMethods.aspx");
                    Assert.Equal("DDBM", b.Row("DDB " + Run)[3]);
            }
            finally
            {
                b.Open("AddDepreciationMethods.aspx?type=E&pid=DDBM");
                b.Submit(new Dictionary<string, string> { { "txtDepMethodName", "Double Declining Balance" } }, "Update");
            }
        }

        [Fact]
        public void AssetTypesAreListedOnTheSuperGridShownReadOnlyAndKeptOnDelete()
        {
            var b = new Browser();
            b.Menu("MasterAssetType.aspx");
            Assert.Contains("new SuperGrid(", HttpUtility.HtmlDecode(b.Html));
            Assert.NotNull(b.Row("Head Asset"));
            b.Open("ViewAssetType.aspx?type=V&pid=ind");
            Assert.Contains("value=\"Independent\"", b.Html);
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", b.Html);

            // the types are the program's own: the data class writes none of them
            b.Menu("MasterAssetType.aspx");
            // The delete is posted straight with the hidden id; the type must survive it.
            b.PostBack(new Dictionary<string, string> { { "hdnId", "other" }, { "btnDelete", "Delete" } });
            Assert.NotNull(b.Row("Other Component"));
            // The name is checked in the table as well as on the list.
            Assert.Equal("Other Component", Scalar("select assettypename from tbl_assettypes where assettype_pid='other'"));
        }

        [Fact]
        public void InwardTypeIsShownReadOnlyFromTheList()
        {
            var b = new Browser();
            b.Menu("MasterInwardTypes.aspx");
            Assert.Equal("purchase", b.Row("Purchase")[3]);
            Assert.Contains("var url = 'MasterInwardType_View.aspx?type=' + type", b.Html);
            b.Open("MasterInwardType_View.aspx?type=V&pid=purchase");
            Assert.Contains("value=\"Purchase\"", b.Html);
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", b.Html);
        }

        // ---- user-defined fields

        /// <summary>A field name with a backslash is saved as typed.</summary>
        [Fact]
        public void UserDefinedFieldNameWithABackslashIsSavedAsTyped()
        {
            var b = new Browser();
            string name = "Slash Size\\Grade " + Run;
            b.Menu("AddUdfmaster.aspx?type=A");
            b.Submit(new Dictionary<string, string> { { "txtName", name } });
            Assert.Equal("Udf master was successfully created.", b.Message);
            Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from tbl_udfmaster where fieldname=@p0", name)));
        }

        [Fact]
        public void UserDefinedFieldAddedFromTheMenuTakesAValueForAnAsset()
        {
            var b = new Browser();
            string name = "Colour " + Run;
            b.Menu("AddUdfmaster.aspx?type=A");
            b.Submit(new Dictionary<string, string> { { "txtName", name } });
            Assert.Equal("Udf master was successfully created.", b.Message);
            b.Menu("AddUdfmaster.aspx?type=A");
            // A second field with the same name is refused.
            b.Submit(new Dictionary<string, string> { { "txtName", name } });
            Assert.Equal("Udf with same name already exists.", b.Message);

            string udf = Convert.ToString(Scalar("select udf_pid from tbl_udfmaster where fieldname=@p0", name));
            // The field's name goes URL-encoded, since it carries a space.
            b.Open("AddUdfDetailData.aspx?type=A&udf=" + udf + "&assid=990" + "&udfText=" + HttpUtility.UrlEncode(name));
            b.Submit(new Dictionary<string, string> { { "txtName", "Red" } });
            Assert.Equal("Udf detail was successfully created.", b.Message);
            b.Open("AddUdfDetailData.aspx?type=A&udf=" + udf + "&assid=990");
            Assert.Contains("value=\"Red\"", b.Html);
        }
    }
}
