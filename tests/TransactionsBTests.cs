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
}
