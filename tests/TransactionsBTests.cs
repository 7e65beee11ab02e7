using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using MySql.Data.MySqlClient;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Transactions B (split, physical verification with its handheld upload, market valuation, impairment,
// retrospective changes, transaction imports) through the running site on 127.0.0.1, logged in as the
// first company's admin. The assets these jobs work on are put in MariaDB directly (codes "TB" and a
// random part, removed after each test); verification and valuation take theirs through the asset
// picker, impairment and retrospective changes through the hidden fields the picker fills.
[Collection("web")]
public class TransactionsBTests : IDisposable
{
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }
        /// <summary>Logged in as the admin of company TBOWN (Own()), or the user given, by the login page's form.</summary>
        public Site(long company, string user = OwnUser, string pwd = OwnPwd)
        {
            AllFields = true;
            LogInAs(user, pwd, company);
        }

        /// <summary>The page last posted back by Post.</summary>
        public string Posted;
        public string Post(string path, string page, Dictionary<string, string> values) { Html = Posted = page; return PostBack(values, path); }

        /// <summary>Opens the page, then posts it back with the given fields (names under the content placeholder).</summary>
        public string Submit(string path, Dictionary<string, string> fields)
        {
            string page = Get(path);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> f in fields) values[f.Key.StartsWith("__") ? f.Key : P + f.Key] = f.Value;
            return Post(path, page, values);
        }

        /// <summary>Opens the page and posts its form with one file, as the browser sends an upload.</summary>
        public string Upload(string path, Dictionary<string, string> fields, string fileField, string fileName, byte[] file)
        {
            Get(path);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> f in fields) values[P + f.Key] = f.Value;
            return Upload(values, P + fileField, fileName, file);
        }
    }

    static string Message(string page)
    {
        Match m = Regex.Match(page, "showActionMessage\\('((?:[^'\\\\]|\\\\.)*)','([^']*)'");
        return m.Success ? m.Groups[2].Value + ": " + m.Groups[1].Value.Replace("\\'", "'") : "(no message)";
    }

    static string Hidden(string page, string id)
    {
        string tag = Regex.Match(page, "<input[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*>").Value;
        return HttpUtility.HtmlDecode(Regex.Match(tag, "value=\"([^\"]*)\"").Groups[1].Value);
    }

    /// <summary>The name the grid gives a row's control (first match), e.g. its check box or text box.</summary>
    static string Field(string page, string id) { return HttpUtility.HtmlDecode(Regex.Match(page, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value); }

    /// <summary>The row check box of the grid row that shows text.</summary>
    static string RowBox(string page, string text)
    {
        foreach (Match r in Regex.Matches(page, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
            if (r.Groups[1].Value.Contains(">" + text + "<"))
                return HttpUtility.HtmlDecode(Regex.Match(r.Groups[1].Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value);
        return null;
    }

    /// <summary>The asset picker as the Add page's "Add Assets" opens it (assetcommon.aspx?name&amp;id): Search finds the asset, Submit adds the checked row.</summary>
    static void Pick(Site site, string name, long id, string code)
    {
        string path = "assetcommon.aspx?name=" + name + "&id=" + id;
        string page = site.Submit(path, new Dictionary<string, string> { { "txtSearch", code }, { "btnSearch", "Search" } });
        page = site.Post(path, page, new Dictionary<string, string> { { RowBox(page, code), "on" }, { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "0" } });
        Assert.Equal("1", Hidden(page, "hdnSuccess"));
    }

    static long Id(object o) { return Convert.ToInt64(o); }

    static string Code() { return "TB" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(); }

    readonly List<string> assets = new List<string>();

    /// <summary>The test's assets (and the parts split from them) go again, so they do not count towards the 25-asset cap of later tests.</summary>
    public void Dispose()
    {
        foreach (string code in assets)
            Scalar("delete d, a, k, r from tbl_assetdetails d left join tbl_assets a on asset_pid=asset_fid left join tbl_assetcost k on k.assetdetail_fid=assetdetail_pid "
                + "left join tbl_assetrates r on r.assetdetail_fid=assetdetail_pid "
                + "where d.company_fid=1 and (d.assetcode=@p0 or d.assetcode like concat(@p0, '-%'))", code);
    }

    /// <summary>An asset of the first company (location 0, the admin's), with its cost and depreciation in Book2.</summary>
    long Asset(string code, double cost = 1000, double accdep = 100)
    {
        assets.Add(code);
        long asset = Id(Scalar("insert into tbl_assets(assetdescription, company_fid, location_fid) values (@p0, 1, 0); select last_insert_id()", code + " asset"));
        long detail = Id(Scalar("insert into tbl_assetdetails(asset_fid, assetcode, assetcode1, assetdetaildescription, company_fid, quantity, parentid, assettype_fid, purchasedate) "
            + "values (@p0, @p1, @p2, @p3, 1, 2, 0, 'main', '2024-04-01'); select last_insert_id()", asset, code, code + "P", code + " desk"));
        Scalar("insert into tbl_assetcost(assetdetail_fid, book_fid, company_fid, cost, accdep, usedate) values (@p0, 'Book2', 1, @p1, @p2, '2024-04-01')", detail, cost, accdep);
        return detail;
    }

    /// <summary>A date no other test run is likely to use, dd-MM-yyyy as the pages take it.</summary>
    static string RandomDate() { return new DateTime(1960, 1, 1).AddDays(new Random().Next(7000)).ToString("dd-MM-yyyy"); } // years no test gives a Book2 sub-period

    // ---------------------------------------------------------------- physical verification

    /// <summary>
    /// Verification: the Add page saves the date; an asset added through the picker shows in its grid, where ticking
    /// "verified" with a remark and pressing Update stores them; the list shows the verification with its
    /// asset count; a verification with assets is refused on delete, an empty one is deleted.
    /// </summary>
    [Fact]
    public void Verification_AddVerifyListDelete()
    {
        Site site = new Site();
        string code = Code();
        long detail = Asset(code);
        string date = RandomDate();
        string page = site.Submit("AddAssetVerification.aspx?type=A&pgID=58", new Dictionary<string, string> { { "txtDate", date }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Verification was successfully created.", Message(page));
        long id = Id(Hidden(page, "hdnId"));
        Assert.Equal(date, Convert.ToDateTime(Scalar("select assetverificationdate from tbl_assetverification where assetverification_pid=@p0", id)).ToString("dd-MM-yyyy"));

        Pick(site, "Verification", id, code);
        string edit = "AddAssetVerification.aspx?type=E&pid=" + id + "&pgID=58";
        page = site.Get(edit);
        Assert.Contains(">" + code + "<", page);
        page = site.Post(edit, page, new Dictionary<string, string> { { Field(page, "chkVerified"), "on" }, { Field(page, "txtVerificationRemark"), "in store" }, { P + "btnSubmit", "Update" } });
        Assert.Equal("success: Details for verification were successfully updated.", Message(page));
        Assert.Equal("0|in store", Scalar("select concat(notverified, '|', assetverificationremarks) from tbl_assetverificationdetail where assetdetail_fid=@p0", detail));

        string list = site.Get("AssetVerification.aspx?pgID=58&lvl=1");
        Assert.Matches(">" + date + "</td><td[^>]*>1</td>", list);
        page = site.Post("AssetVerification.aspx?pgID=58&lvl=1", list, new Dictionary<string, string> {
            { RowBox(list, date), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } });
        Assert.Equal("alert: You cannot delete this record.", Message(page));

        Scalar("delete from tbl_assetverificationdetail where assetverification_fid=@p0", id);
        list = site.Get("AssetVerification.aspx?pgID=58&lvl=1");
        page = site.Post("AssetVerification.aspx?pgID=58&lvl=1", list, new Dictionary<string, string> {
            { RowBox(list, date), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } });
        Assert.Equal("success: Verification was successfully deleted.", Message(page));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_assetverification where assetverification_pid=@p0", id)));
    }

    /// <summary>The list counts no assets for a verification that holds none (it counted the verification's own row, 1).</summary>
    [Fact]
    public void Verification_ListCountsNoAssetsForAnEmptyOne()
    {
        Site site = new Site();
        string date = RandomDate();
        long id = Id(Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values (str_to_date(@p0, '%d-%m-%Y'), 1); select last_insert_id()", date));
        try
        {
            Assert.Matches(">" + date + "</td><td[^>]*>0</td>", site.Get("AssetVerification.aspx?pgID=58&lvl=1"));
        }
        finally
        {
            Scalar("delete from tbl_assetverification where assetverification_pid=@p0", id);
        }
    }

    /// <summary>
    /// The handheld's upload: a JSON POST to VerificationDetails.asmx/SaveVerificationData. A known code is
    /// marked verified on today's verification with the location and remark; an unknown code is kept and
    /// listed on the verification as not found; the answer counts both.
    /// </summary>
    [Fact]
    public void Verification_HandheldUpload()
    {
        string code = Code(), unknown = Code();
        long detail = Asset(code);
        string varData = "{\\\"DBName\\\":\\\"" + Database + "\\\",\\\"CompanyId\\\":\\\"1\\\",\\\"LocationId\\\":\\\"0\\\",\\\"UserName\\\":\\\"hand1\\\"}";
        string assets = "[{\\\"AssetCode\\\":\\\"" + code + "\\\",\\\"Remark\\\":\\\"ok\\\"},{\\\"AssetCode\\\":\\\"" + unknown + "\\\",\\\"Remark\\\":\\\"\\\"}]";
        WebClient wc = new WebClient();
        wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
        string answer = wc.UploadString(WebSession.Site + "VerificationDetails.asmx/SaveVerificationData",
            "{\"varData\":\"" + varData + "\",\"AssetData\":\"" + assets + "\",\"LocDtl\":\"\\\"Store\\\"\"}");

        Assert.Contains("\"Message\":\"SucessCount : 1, FailedCount : 1, Failed AssetCode (" + unknown + ")\"", answer);
        Assert.Equal("0|Store.ok.From MobileApp|hand1", Scalar("select concat(notverified, '|', assetverificationremarks, '|', assetverificationdoneby) from tbl_assetverificationdetail d "
            + "join tbl_assetverification v on assetverification_pid=assetverification_fid where assetdetail_fid=@p0 and assetverificationdate=curdate()", detail));
        Assert.Equal("Store.From MobileApp", Scalar("select assetverificationremarks from tbl_assetverificationdetail where assetcode_notfound=@p0", unknown));
        // The verification's page lists the unknown code as not found.
        object id = Scalar("select assetverification_fid from tbl_assetverificationdetail where assetcode_notfound=@p0", unknown);
        Assert.Matches(">" + unknown + "<(?:(?!</tr>).)*>Assetcode not found<", new Site().Get("AddAssetVerification.aspx?type=V&pid=" + id + "&pgID=58"));
    }

    // ---------------------------------------------------------------- transaction imports

    /// <summary>Uploads the file on AssetImportIntermediate, which hands it to AssetVerificationImport; there the columns are mapped and imported.</summary>
    static string Import(Site site, string type, long id, string format, string fileName, byte[] file, Dictionary<string, string> columns, string total = "")
    {
        string page = site.Upload("AssetImportIntermediate.aspx?type=" + type + "&id=" + id + "&VerificationDate=01-01-2024&totalvalue=" + total + "&pgID=58",
            new Dictionary<string, string> { { "ddlFileFormat", format }, { "chkFristRowHeader", "on" }, { "btnSubmit", "Submit" } }, "iupload", fileName, file);
        Assert.Contains("AssetVerificationImport.aspx?Type=" + type, site.Url);
        Assert.Contains(">Code</option>", page);
        Dictionary<string, string> values = new Dictionary<string, string> { { P + "ddlPhysicalcode", "None" }, { P + "ddlBarcode", "None" }, { P + "btnSubmit", "Import" } };
        foreach (KeyValuePair<string, string> c in columns) values[c.Key.StartsWith("__") || c.Key.StartsWith("ctl00$") ? c.Key : P + c.Key] = c.Value;
        return site.Post(site.Url, page, values);
    }

    /// <summary>
    /// A verification imported from a CSV file: rows found by asset code land on the verification, the
    /// "Verified" column's "no" marking the asset not verified; the done-by typed on the page is kept.
    /// </summary>
    [Fact]
    public void Import_VerificationFromCsv()
    {
        Site site = new Site();
        string a = Code(), b = Code();
        long da = Asset(a), db = Asset(b);
        long id = Id(Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values ('2024-01-01', 1); select last_insert_id()"));
        byte[] csv = Encoding.ASCII.GetBytes("Code,Remark,Verified\r\n" + a + ",on shelf,yes\r\n" + b + ",missing,no\r\n");
        string page = Import(site, "VerificationImport", id, "CSV", "ver.csv", csv,
            new Dictionary<string, string> { { "ddlAssetcode", "0" }, { "ddlValue", "1" }, { "ddlVerify", "2" }, { "txtAssetVerificationDoneBy", "clerk" } });

        Assert.Equal("success: Details for verification were successfully added.", Message(page));
        Assert.Equal("1", Hidden(page, "hdnSuccess"));
        Assert.Equal("0|on shelf|clerk", Scalar("select concat(notverified, '|', assetverificationremarks, '|', assetverificationdoneby) from tbl_assetverificationdetail where assetverification_fid=@p0 and assetdetail_fid=@p1", id, da));
        Assert.Equal("1|missing|clerk", Scalar("select concat(notverified, '|', assetverificationremarks, '|', assetverificationdoneby) from tbl_assetverificationdetail where assetverification_fid=@p0 and assetdetail_fid=@p1", id, db));
    }

    /// <summary>A file whose name holds an ampersand reaches the import page whole.</summary>
    [Fact]
    public void Import_VerificationFromAFileNamedWithAnAmpersand()
    {
        Site site = new Site();
        string a = Code();
        long da = Asset(a);
        long id = Id(Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values ('2024-01-01', 1); select last_insert_id()"));
        byte[] csv = Encoding.ASCII.GetBytes("Code,Remark,Verified\r\n" + a + ",on shelf,yes\r\n");
        string page = Import(site, "VerificationImport", id, "CSV", "stock & spares.csv", csv,
            new Dictionary<string, string> { { "ddlAssetcode", "0" }, { "ddlValue", "1" }, { "ddlVerify", "2" }, { "txtAssetVerificationDoneBy", "clerk" } });
        Assert.Equal("0|on shelf", Scalar("select concat(notverified, '|', assetverificationremarks) from tbl_assetverificationdetail where assetverification_fid=@p0 and assetdetail_fid=@p1", id, da));
    }

    /// <summary>
    /// The import as the browser posts it, a partial postback of the page's panel, in company TBVERIFYCO: the page's own script,
    /// its onload run again as common.js's endRequest hook runs it, gives the opener (the just-added verification) its Edit
    /// page and closes the window; that page shows the imported asset.
    /// </summary>
    [Fact]
    public void Import_VerificationAsThePartialPostbackClosesTheWindow()
    {
        long co = OwnCompany("TBVERIFYCO", "tbverifyadmin", "tbverify-pw");
        Site site = new Site(co, "tbverifyadmin", "tbverify-pw");
        string code = Code();
        long asset = Id(Scalar("insert into tbl_assets(assetdescription, company_fid, location_fid) values (@p0, @p1, 0); select last_insert_id()", code, co));
        long detail = Id(Scalar("insert into tbl_assetdetails(asset_fid, assetcode, company_fid, parentid, assettype_fid) values (@p0, @p1, @p2, 0, 'ind'); select last_insert_id()", asset, code, co));
        long id = Id(Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values ('2024-01-01', @p0); select last_insert_id()", co));
        try
        {
            string delta = Import(site, "VerificationImport", id, "CSV", "ver.csv", Encoding.ASCII.GetBytes("Code,Remark,Verified\r\n" + code + ",on shelf,yes\r\n"), new Dictionary<string, string> {
                { "ddlAssetcode", "0" }, { "ddlValue", "1" }, { "ddlVerify", "2" }, { "ctl00$ScriptManager1", P + "UpdatePanel1|" + P + "btnSubmit" }, { "__ASYNCPOST", "true" } });
            var log = new List<string>();
            var js = TransactionsATests.Run(site.Posted, "window.onload", HttpUtility.HtmlDecode(Regex.Match(site.Posted, "<form[^>]*action=\"[^\"?]*(\\?[^\"]*)\"").Groups[1].Value), "", log);
            js.Execute("document.getElementById = function () { return { value: '" + Hidden(delta, "hdnSuccess") + "' }; };"
                + " window.frameElement = { parentNode: { from: { location: { pathname: '/AddAssetVerification.aspx', search: '?type=A&pid=&pgID=58&lvl=1' },"
                + " history: { replaceState: function (s, t, url) { log(url); } } } } }; if (window.onload) window.onload();");
            Assert.Equal(new[] { "/AddAssetVerification.aspx?type=E&pid=" + id + "&pgID=58&lvl=1", "close" }, log);
            Assert.Contains(">" + code + "<", site.Get(log[0]));
        }
        finally { Scalar("delete from tbl_assetverificationdetail where assetverification_fid=@p0; delete from tbl_assetverification where assetverification_pid=@p0; delete from tbl_assetdetails where assetdetail_pid=@p1; delete from tbl_assets where asset_pid=@p2", id, detail, asset); }
    }

    /// <summary>A market valuation imported from an Excel workbook (Jet's [Sheet1$] through stubs/OleDb): each asset's market value lands on the valuation.</summary>
    [Fact]
    public void Import_MarketValuationFromExcel()
    {
        Site site = new Site();
        string a = Code();
        long da = Asset(a);
        long id = Id(Scalar("insert into tbl_assetmarketvaluation(assetmarketvaluationdate, book_fid, company_fid) values ('2024-01-01', 'Book2', 1); select last_insert_id()"));
        string xlsx = Xlsx.Write("Sheet1", new[] { "Code", "Value" }, new[] { a, "750.5" });
        string page = Import(site, "MarketValuationImport", id, "EXCEL", "mv.xlsx", File.ReadAllBytes(xlsx), new Dictionary<string, string> { { "ddlAssetcode", "0" }, { "ddlValue", "1" } });

        Assert.Equal("1", Hidden(page, "hdnSuccess"));
        Assert.Equal(750.5, Convert.ToDouble(Scalar("select marketvalue from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid=@p0 and assetdetail_fid=@p1", id, da)));
    }

    /// <summary>
    /// The other imports land as their transactions: a sale's rows as sale details with the sale value.
    /// An AMC whose imported values add up to more than its total is refused, and nothing is written.
    /// </summary>
    [Fact]
    public void Import_SaleRowsAndAmcTotalRefused()
    {
        Site site = new Site();
        string a = Code();
        long da = Asset(a);
        long sale = Id(Scalar("insert into tbl_assetsale(assetsaledate, company_fid) values ('2024-01-01', 1); select last_insert_id()"));
        byte[] csv = Encoding.ASCII.GetBytes("Code,Value\r\n" + a + ",150\r\n");
        Assert.Equal("1", Hidden(Import(site, "AssetSaleImport", sale, "CSV", "sale.csv", csv, new Dictionary<string, string> { { "ddlAssetcode", "0" }, { "ddlValue", "1" } }), "hdnSuccess"));
        Assert.Equal(150.0, Convert.ToDouble(Scalar("select assetsalevalue from tbl_assetsaledetails where assetsale_fid=@p0 and assetdetail_fid=@p1", sale, da)));

        long amc = Id(Scalar("insert into tbl_assetamc(amcdocdate, amcamount, company_fid) values ('2024-01-01', 100, 1); select last_insert_id()"));
        string page = Import(site, "AMCImport", amc, "CSV", "amc.csv", csv, new Dictionary<string, string> { { "ddlAssetcode", "0" }, { "ddlValue", "1" } }, "100");
        Assert.Equal("alert: sum of AMC value cannot be greater than total value", Message(page));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_assetamcdetails where assetamc_fid=@p0", amc)));
    }

    // ---------------------------------------------------------------- market valuation

    /// <summary>
    /// Market valuation: the Add page saves book, date and done-by; the picked asset's market value typed in its
    /// grid is stored on Update, whose profit/loss run is refused without a sub-period for the date;
    /// the list shows the valuation, and refuses to delete it while it has assets.
    /// </summary>
    [Fact]
    public void MarketValuation_AddValueListDelete()
    {
        Site site = new Site();
        string code = Code(), date = RandomDate(), by = Code();
        long detail = Asset(code);
        string page = site.Submit("AddAssetMarketValuation.aspx?type=A&pgID=59", new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "txtDate", date }, { "txtDoneby", by }, { "txtRemarks", "yearly" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Market valuation was successfully created.", Message(page));
        long id = Id(Hidden(page, "hdnId"));

        Pick(site, "MarketValuation", id, code);
        string edit = "AddAssetMarketValuation.aspx?type=E&pid=" + id + "&pgID=59";
        page = site.Get(edit);
        Assert.Contains("value=\"" + by + "\"", page);
        Assert.Contains(">" + code + "<", page);
        page = site.Post(edit, page, new Dictionary<string, string> { { Field(page, "txtMarketvalue"), "640" }, { P + "btnSubmit", "Update" } });
        Assert.Equal("alert: No subperiod defined for this date. Profit/Loss could not be calculated.", Message(page));
        Assert.Equal(640.0, Convert.ToDouble(Scalar("select marketvalue from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid=@p0", id)));

        string list = site.Get("AssetMarketValuation.aspx?pgID=59&lvl=1");
        Assert.Contains(">" + by + "<", list);
        page = site.Post("AssetMarketValuation.aspx?pgID=59&lvl=1", list, new Dictionary<string, string> {
            { RowBox(list, by), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } });
        Assert.Equal("alert: You can not delete this Market Valuation record.", Message(page));
    }

    /// <summary>The list's Delete with no row checked leaves the list as it was.</summary>
    [Fact]
    public void MarketValuation_DeleteWithNoRowChecked()
    {
        Site site = new Site();
        string list = site.Get("AssetMarketValuation.aspx?pgID=59&lvl=1");
        string page = site.Post("AssetMarketValuation.aspx?pgID=59&lvl=1", list, new Dictionary<string, string> {
            { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } });
        Assert.Contains("dgData", page);
    }

    /// <summary>A market valuation's "done by" with an apostrophe and remarks with backslashes are saved as typed (the closing backslash broke the insert).</summary>
    [Fact]
    public void MarketValuation_DoneByAndRemarksSavedAsTyped()
    {
        Site site = new Site();
        string by = "O'Brien " + Code();
        string page = site.Submit("AddAssetMarketValuation.aspx?type=A&pgID=59", new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "txtDate", RandomDate() }, { "txtDoneby", by }, { "txtRemarks", "C:\\new\\" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Market valuation was successfully created.", Message(page));
        long id = Id(Hidden(page, "hdnId"));
        Assert.Equal(by + "|C:\\new\\", Scalar("select concat(assetmarketvaluationdoneby, '|', assetmarketvaluationremarks) from tbl_assetmarketvaluation where assetmarketvaluation_pid=@p0", id));
        Scalar("delete from tbl_assetmarketvaluation where assetmarketvaluation_pid=@p0", id);
    }

    // ---------------------------------------------------------------- impairment

    /// <summary>
    /// Impairment: the Add page saves book, date and remarks; the picked asset is added to it; its
    /// impairment value is stored on Update; the list shows it and refuses to delete it while it has
    /// assets; once the asset is deleted on the Add page, the list deletes it.
    /// </summary>
    [Fact]
    public void Impairment_AddAssetValueDelete()
    {
        Site site = new Site();
        string code = Code(), remarks = "impaired " + Code();
        long detail = Asset(code);
        const string add = "FAMS/Impairment_Add.aspx?type=A&pgID=60";
        string page = site.Submit(add, new Dictionary<string, string> { { "ddlBook", "Book2" }, { "txtDate", "31-03-2024" }, { "txtRemarks", remarks }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Asset Impairment was successfully created.", Message(page));
        long id = Id(Hidden(page, "hdnId"));

        page = site.Post(add, page, new Dictionary<string, string> { { P + "hdnComps", detail.ToString() }, { P + "btnSubmitComp", "Add" } });
        Assert.Equal("success: Asset impairment details was successfully inserted.", Message(page));
        Assert.Contains(">" + code + "<", page);
        page = site.Post(add, page, new Dictionary<string, string> { { Field(page, "txtimpvalue"), "200" }, { P + "btnSubmit", "Update" } });
        Assert.Equal("success: Assets were successfully updated", Message(page));
        Assert.Equal(200.0, Convert.ToDouble(Scalar("select impvalue from tbl_assetimpairmentdetails where imp_fid=@p0", id)));

        const string listUrl = "Impairment_View.aspx?pgID=60&lvl=1";
        string list = site.Get(listUrl);
        Dictionary<string, string> del = new Dictionary<string, string> { { RowBox(list, remarks), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } };
        Assert.Equal("alert: You cannot delete this Impairment record.", Message(site.Post(listUrl, list, del)));

        string edit = "FAMS/Impairment_Add.aspx?type=E&pid=" + id + "&pgID=60";
        page = site.Get(edit);
        page = site.Post(edit, page, new Dictionary<string, string> { { RowBox(page, code), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "1" } });
        Assert.Equal("success: Record was successfully deleted.", Message(page));
        list = site.Get(listUrl);
        del[RowBox(list, remarks)] = "on";
        Assert.Equal("success: Asset Impairment and its relative data was successfully deleted.", Message(site.Post(listUrl, list, del)));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_assetimpairment where imp_pid=@p0", id)));
    }

    // ---------------------------------------------------------------- retrospective change

    /// <summary>A period of Book2 in a year no one else uses, in two half-year sub-periods; gives the second's id.</summary>
    static long HalfYears(int year)
    {
        long period = Id(Scalar("insert into tbl_periods(book_fid, company_fid, periodfrom, periodto) values ('Book2', 1, @p0, @p1); select last_insert_id()",
            new DateTime(year, 4, 1), new DateTime(year + 1, 3, 31)));
        Scalar("insert into tbl_subperiods(company_fid, period_fid, subperiodfrom, subperiodto) values (1, @p0, @p1, @p2)", period, new DateTime(year, 4, 1), new DateTime(year, 9, 30));
        return Id(Scalar("insert into tbl_subperiods(company_fid, period_fid, subperiodfrom, subperiodto) values (1, @p0, @p1, @p2); select last_insert_id()", period, new DateTime(year, 10, 1), new DateTime(year + 1, 3, 31)));
    }

    /// <summary>
    /// Retrospective change of assets: the Add page saves the change (book, date of change, the
    /// sub-period it takes effect from); the picked asset joins it with its old category; the list
    /// (Mode=ASSET) refuses to delete the change while it has assets, and deletes it once the asset is
    /// deleted on the Add page.
    /// </summary>
    [Fact]
    public void Retrospective_AssetChangeAddAssetDelete()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        long sub = HalfYears(year);
        string code = Code(), remarks = "retro " + Code();
        long detail = Asset(code);
        long asset = Id(Scalar("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", detail));
        const string add = "RetroAsset_Add.aspx?type=A&pgID=61";
        string page = site.Submit(add, new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "ddlSubPeriods", sub.ToString() }, { "txtDC", "15-05-" + year }, { "txtRemarks", remarks }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Successfully saved.", Message(page));
        long id = Id(Hidden(page, "hdnId"));
        Assert.Equal("ASSET|" + year + "-10-01|" + sub, Scalar("select concat(rcmtype, '|', date_format(dateofeffect, '%Y-%m-%d'), '|', subperiod_fid) from tbl_retrochangemaster where rcm_pid=@p0", id));

        page = site.Post(add, page, new Dictionary<string, string> { { P + "hdnAssets", asset + "," }, { P + "btnSubmitAsset", "Add" } });
        Assert.Equal("success: Records successfully saved.", Message(page));
        Assert.Contains(">" + code + "<", page);

        const string listUrl = "RetrospectiveEffect_View.aspx?pgID=61&Mode=ASSET";
        string list = site.Get(listUrl);
        Dictionary<string, string> del = new Dictionary<string, string> { { RowBox(list, remarks), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } };
        Assert.Equal("alert: Please delete all details for this record first.", Message(site.Post(listUrl, list, del)));

        string edit = "RetroAsset_Add.aspx?type=E&pid=" + id + "&pgID=61";
        page = site.Get(edit);
        page = site.Post(edit, page, new Dictionary<string, string> { { RowBox(page, code), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "1" } });
        Assert.Equal("success: Record was successfully deleted.", Message(page));
        list = site.Get(listUrl);
        del[RowBox(list, remarks)] = "on";
        Assert.Equal("success: Record was successfully deleted.", Message(site.Post(listUrl, list, del)));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_retrochangemaster where rcm_pid=@p0", id)));
    }

    /// <summary>
    /// Retrospective change of assets: Calculate stores the new category chosen in every row of the grid; the
    /// second row (the grid's alternating item) was left out, so its category was never saved.
    /// </summary>
    [Fact]
    public void Retrospective_AssetChangeSavesEachRowsCategory()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        long sub = HalfYears(year);
        long cat = Id(Scalar("insert into tbl_assetcategory(assetcategoryname, company_fid) values (@p0, 1); select last_insert_id()", "TB cat " + Code()));
        string[] codes = { Code(), Code() };
        long[] assets = { Id(Scalar("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", Asset(codes[0]))), Id(Scalar("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", Asset(codes[1]))) };
        const string add = "RetroAsset_Add.aspx?type=A&pgID=61";
        string page = site.Submit(add, new Dictionary<string, string> { { "ddlBook", "Book2" }, { "ddlSubPeriods", sub.ToString() }, { "txtDC", "15-05-" + year }, { "btnSubmit", "Submit" } });
        long id = Id(Hidden(page, "hdnId"));
        page = site.Post(add, page, new Dictionary<string, string> { { P + "hdnAssets", assets[0] + "," + assets[1] + "," }, { P + "btnSubmitAsset", "Add" } });
        var calc = new Dictionary<string, string> { { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "2" } };
        foreach (Match m in Regex.Matches(page, "name=\"([^\"]*\\$ddlCat)\""))
            calc[HttpUtility.HtmlDecode(m.Groups[1].Value)] = cat.ToString();
        Assert.Equal(2, calc.Count - 2);
        site.Post(add, page, calc);
        Assert.Equal(2L, Id(Scalar("select count(*) from tbl_retrochangedetails where rcm_fid=@p0 and newcategory_fid=@p1", id, cat)));
    }

    /// <summary>
    /// Retrospective change of a category: the category picked from the tree joins the change with
    /// its rate and method for the period; a new method and rate set in the grid are stored by
    /// Calculate, and with "update the masters" ticked they become the category's for the period.
    /// </summary>
    [Fact]
    public void Retrospective_CategoryRateChange()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        long sub = HalfYears(year);
        long period = Id(Scalar("select period_fid from tbl_subperiods where subperiod_pid=@p0", sub));
        string name = "TB cat " + Code();
        long cat = Id(Scalar("insert into tbl_assetcategory(assetcategoryname, assetcategorycode, company_fid) values (@p0, @p0, 1); select last_insert_id()", name));
        Scalar("insert into tbl_assetcategorydetails(assetcategory_fid, book_fid, company_fid, period_fid, depmethod_fid, deprate) values (@p0, 'Book2', 1, @p1, 'SLM', 10)", cat, period);
        const string add = "RetroAssetCategory_Add.aspx?type=A&pgID=61";
        string page = site.Submit(add, new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "ddlSubPeriods", sub.ToString() }, { "txtDC", "15-05-" + year }, { "chkUpdate", "on" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Successfully saved.", Message(page));
        long id = Id(Hidden(page, "hdnId"));
        page = site.Post(add, page, new Dictionary<string, string> { { P + "hdnCat", cat.ToString() }, { P + "btnSubmitCat", "Add" } });
        Assert.Matches(">" + name + "</td><td[^>]*>10</td><td[^>]*>SLM<", page);

        page = site.Post(add, page, new Dictionary<string, string> { { P + "chkUpdate", "on" }, { Field(page, "ddlDep"), "WDV" }, { Field(page, "txtRate"), "15" },
            { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "2" } });
        Assert.Equal("WDV|15", Scalar("select concat(newdepmethod, '|', newrate) from tbl_retrochangedetails where rcm_fid=@p0", id));
        Assert.Equal("WDV|15", Scalar("select concat(depmethod_fid, '|', deprate) from tbl_assetcategorydetails where assetcategory_fid=@p0 and period_fid=@p1", cat, period));
    }

    /// <summary>
    /// A user whose role may view a retrospective change but neither add nor edit one opens it (type=V): the grid
    /// toolbar's Delete leaves the category in the change; it deleted the row, as only the Submit button was hidden.
    /// </summary>
    [Fact]
    public void Retrospective_ViewOnlyRoleCannotDeleteACategory()
    {
        int co = OwnCompany("TBRETROVIEW", "tbretroview", "tbretroview-pw", "Clerk");
        string role = Scalar("select usertype_id_fk from tbl_usermaster where username='tbretroview' and company_fid=@p0", co).ToString();
        Scalar("update tbl_pages set addright=replace(addright, concat('|', @p0, '|'), '|'), editright=replace(editright, concat('|', @p0, '|'), '|') where page_id=61", role);
        string name = "TB cat " + Code();
        long cat = Id(Scalar("insert into tbl_assetcategory(assetcategoryname, company_fid) values (@p0, @p1); select last_insert_id()", name, co));
        if (Id(Scalar("select count(*) from tbl_periods where company_fid=@p0", co)) == 0)
            Scalar("insert into tbl_periods(book_fid, company_fid, periodfrom, periodto) values ('Book2', @p0, '2026-04-01', '2027-03-31');"
                + " insert into tbl_subperiods(company_fid, period_fid, subperiodfrom, subperiodto) values (@p0, last_insert_id(), '2026-04-01', '2027-03-31')", co);
        long sub = Id(Scalar("select subperiod_pid from tbl_subperiods where company_fid=@p0", co));
        long id = Id(Scalar("insert into tbl_retrochangemaster(book_fid, company_fid, dateofchange, rcmtype, subperiod_fid) values ('Book2', @p0, '2026-05-15', 'CAT', @p1); select last_insert_id()", co, sub));
        Scalar("insert into tbl_retrochangedetails(company_fid, entityid, rcm_fid, olddepmethod, oldrate) values (@p0, @p1, @p2, 'SLM', 10)", co, cat, id);
        Site site = new Site(co, "tbretroview", "tbretroview-pw");
        string view = "RetroAssetCategory_Add.aspx?type=V&pid=" + id + "&pgID=61", page = site.Get(view);
        site.Post(view, page, new Dictionary<string, string> { { RowBox(page, name), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "1" } });
        Assert.Equal(1L, Id(Scalar("select count(*) from tbl_retrochangedetails where rcm_fid=@p0", id)));
    }

    /// <summary>
    /// Retrospective change of a component: the picked asset joins the change with its own rate and
    /// method for the period; Calculate stores the new ones, and with "update the masters" ticked they
    /// become the asset's rate for the period.
    /// </summary>
    [Fact]
    public void Retrospective_ComponentRateChange()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        long sub = HalfYears(year);
        long period = Id(Scalar("select period_fid from tbl_subperiods where subperiod_pid=@p0", sub));
        long cat = Id(Scalar("insert into tbl_assetcategory(assetcategoryname, company_fid) values (@p0, 1); select last_insert_id()", "TB cat " + Code()));
        Scalar("insert into tbl_assetcategorydetails(assetcategory_fid, book_fid, company_fid, period_fid, depmethod_fid, deprate) values (@p0, 'Book2', 1, @p1, 'SLM', 10)", cat, period);
        string code = Code();
        long detail = Asset(code);
        Scalar("update tbl_assets join tbl_assetdetails on asset_pid=asset_fid set assetcategory_fid=@p0 where assetdetail_pid=@p1", cat, detail);
        Scalar("insert into tbl_assetrates(assetdetail_fid, book_fid, company_fid, period_fid, defaultdeprate, depmethod_fid, deprate) values (@p0, 'Book2', 1, @p1, 0, 'SLM', 12)", detail, period);
        const string add = "RetroAssetComponent_Add.aspx?type=A&pgID=61";
        string page = site.Submit(add, new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "ddlSubPeriods", sub.ToString() }, { "txtDC", "15-05-" + year }, { "chkUpdate", "on" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Successfully saved.", Message(page));
        long id = Id(Hidden(page, "hdnId"));
        page = site.Post(add, page, new Dictionary<string, string> { { P + "hdnComps", detail.ToString() }, { P + "btnSubmitComp", "Add" } });
        Assert.Matches(">" + code + "</td>(?:(?!</tr>).)*>12</td><td[^>]*>SLM<", page);

        page = site.Post(add, page, new Dictionary<string, string> { { P + "chkUpdate", "on" }, { Field(page, "ddlDep"), "WDV" }, { Field(page, "txtRate"), "20" },
            { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "2" } });
        Assert.Equal("WDV|20", Scalar("select concat(newdepmethod, '|', newrate) from tbl_retrochangedetails where rcm_fid=@p0", id));
        Assert.Equal("WDV|20", Scalar("select concat(depmethod_fid, '|', deprate) from tbl_assetrates where assetdetail_fid=@p0 and period_fid=@p1", detail, period));
    }

    /// <summary>A date of change that falls in no sub-period is refused, and nothing is saved.</summary>
    [Fact]
    public void Retrospective_DateOutsideSubPeriodsRefused()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        long sub = HalfYears(year);
        string remarks = "retro " + Code();
        string page = site.Submit("RetroAssetCategory_Add.aspx?type=A&pgID=61", new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "ddlSubPeriods", sub.ToString() }, { "txtDC", "15-05-1901" }, { "txtRemarks", remarks }, { "btnSubmit", "Submit" } });
        Assert.Equal("alert: No subperiod defined for this date of Change.", Message(page));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_retrochangemaster where description=@p0", remarks)));
    }

    // ---------------------------------------------------------------- split

    /// <summary>
    /// Split: the list finds the asset; AddSplitDetails saves the split and opens splitSelectedAsset with
    /// the parts, each an equal share of the cost; Submit creates the parts as assets; the splits list
    /// shows the split; Unsplit restores the asset, its description's backslash kept, and removes the parts.
    /// </summary>
    [Fact]
    public void Split_SplitIntoPartsAndUnsplit()
    {
        Site site = new Site();
        string code = Code(), remarks = "halves " + code;
        long detail = Asset(code, 1000, 100);
        Scalar("update tbl_assetdetails set assetdetaildescription=@p1 where assetdetail_pid=@p0", detail, code + @" A\C unit");
        string list = site.Get("AssetSplit.aspx?pgID=57&lvl=1");
        list = site.Post("AssetSplit.aspx?pgID=57&lvl=1", list, new Dictionary<string, string> { { P + "txtSearch", code }, { P + "ddlSearch", "0" }, { P + "btnSearch", "Search" } });
        Assert.Contains(">" + code + "<", list);

        string page = site.Submit("AddSplitDetails.aspx?type=A&pgID=57&assetDtlId=" + detail + "&assetCode=" + code + "&assetCode1=" + code + "P&description=" + code + "%20desk",
            new Dictionary<string, string> { { "txtSplitDate", "01-06-2024" }, { "txtCount", "2" }, { "txtRemarks", remarks }, { "CodeType", "rdoOld" }, { "btnDetailSubmit", "Submit" } });
        Assert.Contains("splitSelectedAsset.aspx?count=2&sid=", site.Url);
        Assert.Equal(2, Regex.Matches(page, "<input[^>]*value=\"500\"[^>]*txtCost\"").Count);
        long sid = Id(Scalar("select assetsplit_pid from tbl_assetsplit where assetdetail_fid=@p0", detail));

        page = site.Post(site.Url, page, new Dictionary<string, string> { { P + "btnSubmit", "Submit" } });
        Assert.Equal("1", Hidden(page, "hdnIsClose"));
        Assert.Equal(2L, Id(Scalar("select count(*) from tbl_assetsplitdetails where assetsplit_fid=@p0", sid)));
        Assert.Equal(1000.0, Convert.ToDouble(Scalar("select sum(cost) from tbl_assetcost join tbl_assetsplitdetails on newassetdetail_fid=assetdetail_fid where assetsplit_fid=@p0 and book_fid='Book2'", sid)));

        const string splits = "ViewSplit.aspx?pgID=95&lvl=1";
        string view = site.Get(splits);
        Assert.Contains(">" + remarks + "<", view);
        page = site.Post(splits, view, new Dictionary<string, string> { { RowBox(view, remarks), "on" }, { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "2" } });
        Assert.Equal("success: Asset successfully restored.", Message(page));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_assetsplit where assetsplit_pid=@p0", sid)));
        Assert.Equal("1|0", Scalar("select concat(sum(assetcode=@p0), '|', sum(assetcode like concat(@p0, '-%'))) from tbl_assetdetails", code));
        Assert.Equal(code + @" A\C unit", Scalar("select assetdetaildescription from tbl_assetdetails where assetcode=@p0", code));
    }

    /// <summary>A child asset ticked "Split" is split with its parent, and each piece's balance rows carry its share of the child's accumulated depreciation.</summary>
    [Fact]
    public void Split_ChildPiecesKeepTheirShareOfDepreciation()
    {
        Site site = new Site();
        string code = Code(), child = "Child" + code;
        long detail = Asset(code, 1000, 100), kid = Asset(child, 200, 40);
        Scalar("update tbl_assetdetails set parentid=@p0, assettype_fid='dependent' where assetdetail_pid=@p1", detail, kid);
        Scalar("insert into tbl_assetdetailbalances(assetdetail_fid, book_fid, company_fid, period_fid, progdep) values (@p0, 'Book2', 1, 0, 0)", kid);
        string page = site.Submit("AddSplitDetails.aspx?type=A&pgID=57&assetDtlId=" + detail + "&assetCode=" + code + "&assetCode1=" + code + "P&description=" + code + "%20desk",
            new Dictionary<string, string> { { "txtSplitDate", "01-06-2024" }, { "txtCount", "2" }, { "txtRemarks", "Split " + code }, { "CodeType", "rdoOld" }, { "btnDetailSubmit", "Submit" } });
        page = site.Post(site.Url, page, new Dictionary<string, string> { { Field(page, "chkSplitAsset"), "on" }, { P + "btnSubmit", "Submit" } });
        Assert.Equal("1", Hidden(page, "hdnIsClose"));
        string shares = Convert.ToString(Scalar("select group_concat(round(progdep) order by assetcode) from tbl_assetdetailbalances join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetcode like concat(@p0, '-%')", child));
        Scalar("delete b from tbl_assetdetailbalances b join tbl_assetdetails on assetdetail_pid=assetdetail_fid where assetcode like concat(@p0, '%') or assetcode like concat(@p1, '%')", child, code);
        Scalar("delete s, d from tbl_assetsplit s left join tbl_assetsplitdetails d on assetsplit_pid=assetsplit_fid where s.assetdetail_fid=@p0", detail);
        Assert.Equal("20,20", shares);
    }

    // ---------------------------------------------------------------- reports

    /// <summary>
    /// The verification report (the list with ?type=R): the chosen verification, a "With details" report
    /// and the common filter's answer (assets|book|amount|words) go to Session["Reports"], the page
    /// answers hdnClose=1, and Print.aspx exports the report with the verification's asset.
    /// </summary>
    [Fact]
    public void Verification_Report()
    {
        Site site = new Site();
        string code = Code(), date = RandomDate();
        long detail = Asset(code);
        long id = Id(Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values (@p0, 1); select last_insert_id()", DateTime.ParseExact(date, "dd-MM-yyyy", null)));
        Scalar("insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid, company_fid, notverified) values (@p0, @p1, 1, 0)", id, detail);
        const string url = "AssetVerification.aspx?type=R&pgID=58&lvl=1";
        string list = site.Get(url);
        Assert.Contains(">With Details</option>", list);
        string page = site.Post(url, list, new Dictionary<string, string> {
            { RowBox(list, date), "on" }, { Field(list, "ddlReportType"), "crVerification_With_Details.rpt" },
            { P + "hdnFilterIds", detail + "|Book2|1|Actual" }, { P + "btnSetSession", "Print" } });
        Assert.Equal("1", Hidden(page, "hdnClose"));
        page = site.Get("Print.aspx");
        string file = HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        string rep = new WebClient().DownloadString(WebSession.Site + "temp/" + file);
        Assert.Contains(code, rep);
    }

    /// <summary>
    /// The verification filter: from and to dates kept in Session["Reports"]; the list reloaded with
    /// hdnSubFilter=1 shows the verifications in that range only.
    /// </summary>
    [Fact]
    public void Verification_SubFilterByDates()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values (@p0, 1), (@p1, 1)", new DateTime(year, 1, 15), new DateTime(year, 6, 15));
        site.Submit("SubFilterVerification.aspx?pgID=58", new Dictionary<string, string> {
            { "txtFromDt", "01-01-" + year }, { "chkDt", "on" }, { "txtToDt", "31-03-" + year }, { "btnSubmit", "Submit" } });
        const string url = "AssetVerification.aspx?pgID=58&lvl=1";
        string list = site.Post(url, site.Get(url), new Dictionary<string, string> {
            { P + "hdnSubFilter", "1" }, { "__EVENTTARGET", P + "dgData" }, { "__EVENTARGUMENT", "Page$0" } });
        Assert.Contains(">15-01-" + year + "<", list);
        Assert.DoesNotContain(">15-06-" + year + "<", list);
    }

    /// <summary>An asset sold on or before the split date is refused, and no split is saved.</summary>
    [Fact]
    public void Split_SoldAssetRefused()
    {
        Site site = new Site();
        string code = Code();
        long detail = Asset(code);
        long sale = Id(Scalar("insert into tbl_assetsale(assetsaledate, company_fid) values ('2024-05-01', 1); select last_insert_id()"));
        Scalar("insert into tbl_assetsaledetails(assetsale_fid, assetdetail_fid, company_fid) values (@p0, @p1, 1)", sale, detail);
        string page = site.Submit("AddSplitDetails.aspx?type=A&pgID=57&assetDtlId=" + detail + "&assetCode=" + code,
            new Dictionary<string, string> { { "txtSplitDate", "01-06-2024" }, { "txtCount", "2" }, { "CodeType", "rdoNew" }, { "btnDetailSubmit", "Submit" } });
        Assert.Equal("alert: The specified asset has already been sold/discarded.", Message(page));
        Assert.Equal(0L, Id(Scalar("select count(*) from tbl_assetsplit where assetdetail_fid=@p0", detail)));
    }

    /// <summary>
    /// A valuation dated in a sub-period: Update stores the depreciation up to that date per asset
    /// (tbl_retrospectivedata, VALUATION); Profit/Loss keeps the report (PLMain, VALUATION) in
    /// Session["Reports"], answers hdnIsClose=2, and Print.aspx exports it.
    /// </summary>
    [Fact]
    public void MarketValuation_ProfitLoss()
    {
        Site site = new Site();
        int year = 2100 + new Random().Next(5000);
        long sub = HalfYears(year);
        string code = Code();
        long detail = Asset(code);
        Scalar("insert into tbl_assetrates(assetdetail_fid, book_fid, company_fid, period_fid, defaultdeprate, depmethod_fid, deprate) "
            + "select @p0, 'Book2', 1, period_fid, 0, 'SLM', 10 from tbl_subperiods where subperiod_pid=@p1", detail, sub);
        string page = site.Submit("AddAssetMarketValuation.aspx?type=A&pgID=59", new Dictionary<string, string> {
            { "ddlBook", "Book2" }, { "txtDate", "15-11-" + year }, { "txtDoneby", "valuer" }, { "btnSubmit", "Submit" } });
        long id = Id(Hidden(page, "hdnId"));
        Scalar("insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid, assetdetail_fid, company_fid) values (@p0, @p1, 1)", id, detail);
        string edit = "AddAssetMarketValuation.aspx?type=E&pid=" + id + "&pgID=59";
        page = site.Get(edit);
        page = site.Post(edit, page, new Dictionary<string, string> { { Field(page, "txtMarketvalue"), "640" }, { P + "btnSubmit", "Update" } });
        Assert.Equal(1L, Id(Scalar("select count(*) from tbl_retrospectivedata where rcdtype='VALUATION' and assetdetail_fid=@p0 and book_fid='Book2'", detail)));
        page = site.Post(edit, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } });
        Assert.Equal("2", Hidden(page, "hdnIsClose"));
        page = site.Get("Print.aspx");
        Assert.StartsWith("crPLMain/", HttpUtility.HtmlDecode(Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
    }

    // ---------------------------------------------------------------- a company of its own beside DEMO

    const string OwnUser = "tbown", OwnPwd = "tbown-pw";

    /// <summary>Company TBOWN, made by sp_company as first-company.sql makes DEMO (its admin tbown, location 0); its id.</summary>
    static long Own() { return OwnCompany("TBOWN", OwnUser, OwnPwd); }

    /// <summary>Physical verification's Add from the list (which always appends "&amp;pid=") opens and saves a verification for the company.</summary>
    [Fact]
    public void Verification_AddFromTheListOpens()
    {
        long co = Own();
        Site site = new Site(co);
        Assert.Contains("'AddAssetVerification.aspx?type=' + type + '&pid=' + encodeURIComponent(pid)", site.Get("AssetVerification.aspx?pgID=58&lvl=1"));
        string date = RandomDate();
        string page = site.Submit("AddAssetVerification.aspx?type=A&pid=&pgID=58&lvl=1", new Dictionary<string, string> { { "txtDate", date }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Verification was successfully created.", Message(page));
        Assert.Equal(co, Id(Scalar("select company_fid from tbl_assetverification where assetverification_pid=@p0", Hidden(page, "hdnId"))));
    }

    /// <summary>
    /// The handheld's upload for a company beside DEMO, where DEMO has an asset of the same code and a verification
    /// of today: the company's own asset is marked verified on a verification of today of that company.
    /// </summary>
    [Fact]
    public void Verification_HandheldUploadLandsInItsOwnCompany()
    {
        long co = Own();
        string code = Code();
        Asset(code);
        if (Id(Scalar("select count(*) from tbl_assetverification where company_fid=1 and assetverificationdate=curdate()")) == 0)
            Scalar("insert into tbl_assetverification(assetverificationdate, company_fid) values (curdate(), 1)");
        long asset = Id(Scalar("insert into tbl_assets(assetdescription, company_fid, location_fid) values (@p0, @p1, 0); select last_insert_id()", code, co));
        long detail = Id(Scalar("insert into tbl_assetdetails(asset_fid, assetcode, company_fid, parentid, assettype_fid) values (@p0, @p1, @p2, 0, 'ind'); select last_insert_id()", asset, code, co));
        try
        {
            string varData = "{\\\"DBName\\\":\\\"" + Database + "\\\",\\\"CompanyId\\\":\\\"" + co + "\\\",\\\"LocationId\\\":\\\"0\\\",\\\"UserName\\\":\\\"hand2\\\"}";
            string assets = "[{\\\"AssetCode\\\":\\\"" + code + "\\\",\\\"Remark\\\":\\\"ok\\\"}]";
            WebClient wc = new WebClient();
            wc.Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            Assert.Contains("SucessCount : 1", wc.UploadString(WebSession.Site + "VerificationDetails.asmx/SaveVerificationData",
                "{\"varData\":\"" + varData + "\",\"AssetData\":\"" + assets + "\",\"LocDtl\":\"\\\"Store\\\"\"}"));
            Assert.Equal(co + "|" + co, Scalar("select concat(d.company_fid, '|', v.company_fid) from tbl_assetverificationdetail d join tbl_assetverification v on assetverification_pid=assetverification_fid "
                + "where assetdetail_fid=@p0 and assetverificationdate=curdate()", detail));
        }
        finally { Scalar("delete from tbl_assetverificationdetail where assetdetail_fid=@p0; delete from tbl_assetdetails where assetdetail_pid=@p0; delete from tbl_assets where asset_pid=@p1", detail, asset); }
    }

    /// <summary>
    /// Impairment's Print With Details: the list's filter is AssetFilter ?type=assets&amp;reptype=impairment, whose
    /// "ids|book|amount|words" the list reads; Print.aspx then prints the report.
    /// </summary>
    [Fact]
    public void Impairment_PrintWithDetails()
    {
        long co = Own();
        Site site = new Site(co);
        string remarks = "impaired " + Code();
        long imp = Id(Scalar("insert into tbl_assetimpairment(impdate, impremarks, book_fid, company_fid) values ('2024-03-31', @p0, 'Book2', @p1); select last_insert_id()", remarks, co));
        long asset = Id(Scalar("insert into tbl_assets(assetdescription, company_fid, location_fid) values (@p0, @p1, 0); select last_insert_id()", remarks, co));
        long detail = Id(Scalar("insert into tbl_assetdetails(asset_fid, assetcode, company_fid, parentid, assettype_fid, purchasedate) values (@p0, @p1, @p2, 0, 'ind', '2023-04-01'); select last_insert_id()", asset, Code(), co));
        Scalar("insert into tbl_assetimpairmentdetails(imp_fid, assetdetail_fid, impvalue, company_fid) values (@p0, @p1, 200, @p2)", imp, detail, co);
        try
        {
            const string listUrl = "Impairment_View.aspx?pgID=60&lvl=1";
            string list = site.Get(listUrl);
            Assert.Contains("'AssetFilter.aspx?type=assets&reptype=impairment'", list);
            site.Submit("AssetFilter.aspx?type=assets&reptype=impairment&pgID=60&lvl=1", new Dictionary<string, string> {
                { "acq", "rdoDate" }, { "use", "rdoUsedateNone" }, { "exp", "rdoExpiryDateNone" }, { "btnSubmit", "Submit" } });
            string ids = Hidden(site.Html, "hdnFilter");
            string page = site.Post(listUrl, list, new Dictionary<string, string> { { RowBox(list, remarks), "on" }, { P + "hdnFilterIds", ids },
                { Field(list, "ddlReportType"), "crImpairment_With_Details.rpt" }, { P + "btnSetSession", "Print" } });
            Assert.Equal("1", Hidden(page, "hdnClose"));
            Assert.StartsWith("crImpairment_With_Details", HttpUtility.HtmlDecode(Regex.Match(site.Get("Print.aspx"), "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value));
        }
        finally { Scalar("delete from tbl_assetimpairmentdetails where imp_fid=@p0; delete from tbl_assetdetails where assetdetail_pid=@p1; delete from tbl_assets where asset_pid=@p2", imp, detail, asset); }
    }
}
