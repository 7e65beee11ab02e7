using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Transactions B (split, physical verification with its handheld upload, market valuation, impairment,
// retrospective changes, transaction imports) through the running site on 127.0.0.1, logged in as the
// first company's admin. The asset register is another issue's: the assets these jobs work on are put
// in MariaDB directly, with codes that start "TB" and a random part.
[Collection("web")]
public class TransactionsBTests
{
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }

        public string Post(string path, string page, Dictionary<string, string> values) { Html = page; return PostBack(values, path); }

        /// <summary>Opens the page, then posts it back with the given fields (names under the content placeholder).</summary>
        public string Submit(string path, Dictionary<string, string> fields)
        {
            string page = Get(path);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> f in fields) values[f.Key.StartsWith("__") ? f.Key : P + f.Key] = f.Value;
            return Post(path, page, values);
        }

        /// <summary>Posts the page's form as multipart/form-data with one file, as the browser sends an upload.</summary>
        public string Upload(string path, Dictionary<string, string> fields, string fileField, string fileName, byte[] file)
        {
            string page = Get(path), boundary = "----tb" + Guid.NewGuid().ToString("N");
            MemoryStream body = new MemoryStream();
            Action<string> put = s => { byte[] b = Encoding.UTF8.GetBytes(s); body.Write(b, 0, b.Length); };
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
                form[HttpUtility.HtmlDecode(Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value)] = HttpUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            foreach (KeyValuePair<string, string> f in fields) form[P + f.Key] = f.Value;
            foreach (KeyValuePair<string, string> f in form)
                put("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + f.Key + "\"\r\n\r\n" + f.Value + "\r\n");
            put("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + P + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(file, 0, file.Length);
            put("\r\n--" + boundary + "--\r\n");

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(WebSession.Site), path));
            req.CookieContainer = Cookies;
            req.Referer = Url;
            req.Method = "POST";
            req.ContentType = "multipart/form-data; boundary=" + boundary;
            byte[] data = body.ToArray();
            using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            using (StreamReader r = new StreamReader(resp.GetResponseStream()))
            {
                Url = resp.ResponseUri.ToString();
                return Html = r.ReadToEnd();
            }
        }
    }

    static string Message(string page)
    {
        Match m = Regex.Match(page, "showActionMessage\\('((?:[^'\\\\]|\\\\.)*)','([^']*)'");
        return m.Success ? m.Groups[2].Value + ": " + m.Groups[1].Value.Replace("\\'", "'") : "(no message)";
    }

    static string Hidden(string page, string id)
    {
        return HttpUtility.HtmlDecode(Regex.Match(page, "<input[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*>").Value is string tag
            ? Regex.Match(tag, "value=\"([^\"]*)\"").Groups[1].Value : "");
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

    static long Id(object o) { return Convert.ToInt64(o); }

    static string Code() { return "TB" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpperInvariant(); }

    /// <summary>An asset of the first company (location 0, the admin's), with its cost and depreciation in Book2.</summary>
    static long Asset(string code, double cost = 1000, double accdep = 100)
    {
        long asset = Id(Scalar("insert into tbl_assets(assetdescription, company_fid, location_fid) values (@p0, 1, 0); select last_insert_id()", code + " asset"));
        long detail = Id(Scalar("insert into tbl_assetdetails(asset_fid, assetcode, assetcode1, assetdetaildescription, company_fid, quantity, parentid, assettype_fid, purchasedate) "
            + "values (@p0, @p1, @p2, @p3, 1, 2, 0, 'main', '2024-04-01'); select last_insert_id()", asset, code, code + "P", code + " desk"));
        Scalar("insert into tbl_assetcost(assetdetail_fid, book_fid, company_fid, cost, accdep, usedate) values (@p0, 'Book2', 1, @p1, @p2, '2024-04-01')", detail, cost, accdep);
        return detail;
    }

    /// <summary>A date no other test run is likely to use, dd-MM-yyyy as the pages take it.</summary>
    static string RandomDate() { return new DateTime(2001, 1, 1).AddDays(new Random().Next(7000)).ToString("dd-MM-yyyy"); }

    // ---------------------------------------------------------------- physical verification

    /// <summary>
    /// Verification: the Add page saves the date; an asset added to it shows in its grid, where ticking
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

        Scalar("insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid, company_fid, notverified) values (@p0, @p1, 1, 1)", id, detail);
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

    /// <summary>
    /// The handheld's upload: a JSON POST to VerificationDetails.asmx/SaveVerificationData. A known code is
    /// marked verified on today's verification with the location and remark; an unknown code is kept as
    /// not found; the answer counts both.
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
        foreach (KeyValuePair<string, string> c in columns) values[P + c.Key] = c.Value;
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
    /// Market valuation: the Add page saves book, date and done-by; an asset's market value typed in its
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

        Scalar("insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid, assetdetail_fid, company_fid) values (@p0, @p1, 1)", id, detail);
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
}
