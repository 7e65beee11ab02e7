using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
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
    public class AssetRegisterTests
    {
        const string P = "ctl00$ContentPlaceHolder1$";
        static readonly string Run = DateTime.Now.Ticks.ToString("x").Substring(7);
        static readonly int Location, Category;
        const string Purchase = "15/04/2026";

        static AssetRegisterTests()
        {
            Location = Insert("insert into tbl_location(locationname,locationcode,location_parentid,company_fid) values(@p0,@p0,0,1)", "H12L" + Run);
            Scalar("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where username=@p1 and company_fid=1", Location, User);
            Category = Insert("insert into tbl_assetcategory(assetcategoryname,assetcategorycode,assetcategory_parentid,company_fid,categorynature_fid) values(@p0,@p0,0,1,1)", "H12C" + Run);
            foreach (string book in new[] { "Book1", "Book2" })
                if (Convert.ToInt32(Scalar("select count(*) from tbl_periods where book_fid=@p0 and company_fid=1 and periodfrom<='2026-04-15' and periodto>='2026-04-15'", book)) == 0)
                    Scalar("insert into tbl_periods(book_fid,company_fid,periodfrom,periodto,opening,numberofdays,periodlocked) values(@p0,1,'2026-04-01','2027-03-31',1,365,0)", book);
        }

        static int Insert(string sql, params object[] args) { return Convert.ToInt32(Scalar(sql + "; select last_insert_id()", args)); }

        class Browser : WebSession.Browser
        {
            public string Home;
            public Browser() { Prefix = P; Home = LogIn(WebSession.Password); }

            /// <summary>Opens a page of the Assets menu (MDI.Open(pgID, url)); returns its pgID.</summary>
            public string OpenFromMenu(string url)
            {
                Match m = Regex.Match(Home, "MDI\\.Open\\(&#39;(\\d+)&#39;,&#39;" + Regex.Escape(url) + "&#39;\\)");
                Assert.True(m.Success, url + " is not in the menu");
                Get(url + (url.Contains("?") ? "&" : "?") + "pgID=" + m.Groups[1].Value + "&lvl=1");
                return m.Groups[1].Value;
            }

            public string Message
            {
                get
                {
                    Match m = Regex.Match(HttpUtility.HtmlDecode(Regex.Match(Html, "name=\"" + Regex.Escape(P) + "ActionMessage\\d\"[^>]*value=\"([^\"]*)\"").Groups[1].Value), "showActionMessage\\('([^']*)'");
                    return m.Groups[1].Value;
                }
            }

            /// <summary>The grid row (cells' text) holding the given text, or null.</summary>
            public string[] Row(string text)
            {
                foreach (Match r in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                {
                    var cells = new List<string>();
                    foreach (Match c in Regex.Matches(r.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline))
                        cells.Add(HttpUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<[^>]*>", "")).Trim());
                    if (cells.Contains(text)) return cells.ToArray();
                }
                return null;
            }

            /// <summary>Checks the rows holding the texts and posts toolbar item index of grid (RadToolBar1) with values.</summary>
            public void Toolbar(int index, Dictionary<string, string> values, params string[] texts)
            {
                values = values ?? new Dictionary<string, string>();
                foreach (string text in texts) values[Box(text)] = "on";
                values["__EVENTTARGET"] = P + "RadToolBar1";
                values["__EVENTARGUMENT"] = index.ToString();
                PostBack(values);
            }

            public string Box(string text)
            {
                foreach (Match r in Regex.Matches(Html, "<tr[^>]*>(.*?)</tr>", RegexOptions.Singleline))
                    if (r.Value.Contains(">" + HttpUtility.HtmlEncode(text) + "<"))
                        return Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value;
                throw new Exception(text + " is not listed");
            }

            /// <summary>The register (?type=A, or WIP) searched for the text (the list shows 10 rows a page).</summary>
            public void Register(string text, string type = "A")
            {
                OpenFromMenu("Asset.aspx?type=" + type);
                PostBack(new Dictionary<string, string> { { "txtSearch", text }, { "btnSearch", "Search" } });
            }

            /// <summary>AddAsset ?type=A from the register's toolbar, details saved with the given code.</summary>
            public void AddAsset(string code, string cost = "1000", Dictionary<string, string> more = null)
            {
                string pg = OpenFromMenu("Asset.aspx?type=A");
                Assert.Contains("return MDI.Open(pgID, 'AddAsset.aspx?type=A')", Html);
                Get("AddAsset.aspx?type=A&pgID=" + pg + "&lvl=1");
                PostBack(new Dictionary<string, string> { { "ddlAssetCat", Category.ToString() }, { "__EVENTTARGET", P + "ddlAssetCat" } });
                var v = new Dictionary<string, string> {
                    { "ddlDInwardType", "purchase" }, { "ddlDAssetType", "ind" }, { "ddlDOwnershipType", "owned" }, { "ddlLocation", Location.ToString() },
                    { "txtDDescription", "H12 asset " + code }, { "txtDAssetCode", code }, { "txtDPurchaseDate", Purchase }, { "txtUse", Purchase },
                    { "txtAstCost", cost }, { "txtDQuantity", "1" }, { "btnAssetDetailsSubmit", "Submit" }, { "__EVENTTARGET", "" } };
                if (more != null) foreach (var kv in more) v[kv.Key] = kv.Value;
                PostBack(v);
            }
        }

        static int AssetId(string code) { return Convert.ToInt32(Scalar("select ifnull(max(assetdetail_pid),0) from tbl_assetdetails where assetcode=@p0 and company_fid=1", code)); }

        // ---- the register: add, list, delete, duplicate, export

        [Fact]
        public void AssetAddedOnAddAssetIsListedOnTheRegisterWithItsCostInEachBook()
        {
            var b = new Browser();
            string code = "H12A" + Run;
            b.AddAsset(code);
            Assert.Equal("Asset details  was successfully created.", b.Message);
            int id = AssetId(code);
            Assert.True(id > 0);
            Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from tbl_assetcost where assetdetail_fid=@p0 and cost=1000 and book_fid in ('Book1','Book2')", id)));
            Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from tbl_trackchanges where typem='Asset Details' and typename=@p0 and modtype like '%created.'", "Asset Code  " + code)));

            b.Register(code);
            string[] row = b.Row(code);
            Assert.NotNull(row);
            Assert.Equal(new[] { "H12 asset " + code, Purchase, Purchase }, new[] { row[5], row[6], row[7] });
            Assert.Equal("H12C" + Run, row[14]);
            Assert.Equal(id.ToString(), row[26]);
        }

        [Fact]
        public void AnAssetCodeInUseIsRefused()
        {
            var b = new Browser();
            string code = "H12D" + Run;
            b.AddAsset(code);
            b.AddAsset(code);
            Assert.Equal("Asset with same code  already exists.", b.Message);
            Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from tbl_assetdetails where assetcode=@p0", code)));
        }

        [Fact]
        public void DeleteOnTheRegisterRemovesTheCheckedAsset()
        {
            var b = new Browser();
            string code = "H12X" + Run;
            b.AddAsset(code);
            b.Register(code);
            b.Toolbar(3, null, code);
            Assert.Null(b.Row(code));
            Assert.Equal(0, AssetId(code));
            Assert.Equal(1L, Convert.ToInt64(Scalar("select count(*) from tbl_trackchanges where typem='Asset Details' and typename=@p0 and modtype like '%deleted.'", "H12 asset " + code)));
        }

        [Fact]
        public void DuplicateMakesTheGivenNumberOfCopiesUnderTheGivenCode()
        {
            var b = new Browser();
            string code = "H12P" + Run;
            b.AddAsset(code);
            b.Register(code);
            b.PostBack(new Dictionary<string, string> { { b.Box(code), "on" }, { "txtCount", "2" }, { "txtCode", code + "C" }, { "btnCopy", "Duplicate" } });
            Assert.Equal(2L, Convert.ToInt64(Scalar("select count(*) from tbl_assetdetails where assetcode like @p0 and assetdetaildescription=@p1", code + "C%", "H12 asset " + code)));
        }

        [Fact]
        public void ExportCsvWritesTheListedAssetsForDownload()
        {
            var b = new Browser();
            string code = "H12E" + Run;
            b.AddAsset(code);
            b.OpenFromMenu("Asset.aspx?type=A");
            b.Toolbar(11, new Dictionary<string, string> { { "txtSearch", code } });
            Match m = Regex.Match(b.Html, "Download\\.aspx\\?IsFile=1&FileName=([^']*)'");
            Assert.True(m.Success);
            Assert.Contains(code, File.ReadAllText(m.Groups[1].Value));
        }

        // ---- the common filter

        [Fact]
        public void AssetFilterGivesTheRegisterTheClauseOfTheCheckedDepartment()
        {
            int dept = Insert("insert into tbl_department(departmentname,departmentcode,company_fid) values(@p0,@p0,1)", "H12Dep" + Run);
            var b = new Browser();
            b.Get("AssetFilter.aspx?type=query");
            var radios = new Dictionary<string, string> { { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" } };
            b.PostBack(new Dictionary<string, string>(radios) { { "hdnId", "Department" }, { "btnLoad", "Load" } });
            string before = b.Html.Substring(0, b.Html.IndexOf(">H12Dep" + Run + "<"));
            MatchCollection boxes = Regex.Matches(before, "name=\"([^\"]*tvwDepartment_cs_\\d+)\"");
            Match box = boxes[boxes.Count - 1];
            Assert.True(box.Success);
            b.PostBack(new Dictionary<string, string>(radios) { { box.Groups[1].Value, "on" }, { "btnSubmit", "Submit" } });
            Assert.Matches("hdnClose\"[^>]*value=\"1\"", b.Html);
            Assert.Contains("department_fid in (" + dept + ")", HttpUtility.HtmlDecode(Regex.Match(b.Html, "hdnFilter\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
        }
    }
}
