using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using MySql.Data.MySqlClient;
using Xunit;

// The tests share one running site and database (and the site's one shared message page), and the
// password change would refuse other tests' logins: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssetExpert.Tests
{
    /// <summary>
    /// The web application as start.sh runs it (test.sh starts it before the tests): the login form,
    /// the home page with its menu, the password change and the logout, driven over HTTP the way a
    /// browser does (forms posted back with their hidden fields, the session in a cookie).
    /// </summary>
    public class WebStartTests
    {
        static string Env(string name, string dflt)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? dflt : v;
        }

        static readonly string Site = "http://127.0.0.1:" + Env("ASSETEXPERT_PORT", "8080") + "/";
        static readonly string Database = Env("ASSETEXPERT_DB_NAME", "assetexpert");

        // The first company and its admin, as 002_MySqlDb/db/first-company.sql makes them.
        internal const string Company = "DEMO", User = "Admin", Password = "123";

        /// <summary>A browser: keeps the session cookie, follows redirects and sends a Referer.</summary>
        internal class Browser
        {
            readonly CookieContainer cookies = new CookieContainer();
            public string Url = "";
            public string Html = "";

            public string Get(string path) { return Send(path, null); }

            public string Send(string path, string body)
            {
                var req = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(Site), path));
                req.CookieContainer = cookies;
                req.Referer = Url == "" ? Site + "login.aspx" : Url;
                if (body != null)
                {
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
                }
                using (var resp = (HttpWebResponse)req.GetResponse())
                using (var r = new StreamReader(resp.GetResponseStream()))
                {
                    Url = resp.ResponseUri.ToString();
                    Html = r.ReadToEnd();
                }
                return Html;
            }

            /// <summary>Posts the current page's form back: its hidden fields plus the given values.</summary>
            public string PostBack(IDictionary<string, string> values)
            {
                var form = new Dictionary<string, string>();
                foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
                {
                    Match n = Regex.Match(m.Value, "name=\"([^\"]*)\""), v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
                    if (n.Success) form[n.Groups[1].Value] = v.Success ? HttpUtility.HtmlDecode(v.Groups[1].Value) : "";
                }
                foreach (var kv in values) form[kv.Key] = kv.Value;
                var sb = new StringBuilder();
                foreach (var kv in form) sb.Append(sb.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value));
                string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
                return Send(new Uri(new Uri(Url), action).ToString(), sb.ToString());
            }

            /// <summary>The login page's script: ServiceLogin gives the user's company, then the form posts to the login code.</summary>
            public string LogIn(string password)
            {
                string logDet = "{\"UserName\":\"" + User + "\",\"DBName\":\"" + Database + "\",\"CompanyCode\":\"" + Company + "\",\"Password\":\"" + password + "\"}";
                string json = new WebClient().DownloadString(Site + "ServiceLogin.asmx/Login?LogDet=" + HttpUtility.UrlEncode(logDet));
                Match id = Regex.Match(json, "\"CompanyId\":(\\d+)");
                Get("login.aspx");
                return PostBack(new Dictionary<string, string> {
                    { "hdnDB", Database }, { "hdnUsr", User }, { "hdnCompanyID", id.Success ? id.Groups[1].Value : "0" },
                    { "txtLoginPassword", password }, { "btnLoginSubmit", "Login" } });
            }

            public bool OnLogin { get { return new Uri(Url).AbsolutePath.ToLowerInvariant().EndsWith("/login.aspx"); } }

            public void ChangePassword(string oldPwd, string newPwd)
            {
                Get("ChangePwd.aspx?pgID=117&lvl=1");
                PostBack(new Dictionary<string, string> {
                    { "ctl00$ContentPlaceHolder1$txtOld", oldPwd }, { "ctl00$ContentPlaceHolder1$txtNew", newPwd },
                    { "ctl00$ContentPlaceHolder1$txtConfirm", newPwd }, { "ctl00$ContentPlaceHolder1$btnSubmit", "Submit" } });
            }
        }

        static List<string> MenuRoots()
        {
            var titles = new List<string>();
            using (var con = new MySqlConnection("server=127.0.0.1;port=3306;database=" + Database + ";uid=" + Env("ASSETEXPERT_DB_USER", "assetexpert") + ";pwd=" + Env("ASSETEXPERT_DB_PASS", "assetexpert")))
            {
                con.Open();
                using (var r = new MySqlCommand("select title from tbl_pages where isroot=1 and elemtype<>'Logout' order by menuindex", con).ExecuteReader())
                    while (r.Read()) titles.Add(r.GetString(0));
            }
            return titles;
        }

        [Fact]
        public void AdminLogsInAndReachesTheHomePageWithTheMenuFromTblPages()
        {
            var b = new Browser();
            string html = b.LogIn(Password);

            Assert.False(b.OnLogin, b.Url);
            Assert.Contains("<title>", html);
            Assert.Contains("AssetExpert v 6.7.2", html);             // Index.aspx (Home) sets its title
            Assert.Contains("<b>ADMIN</b>", html);                     // MasterPage: lblUser
            List<string> roots = MenuRoots();
            Assert.NotEmpty(roots);
            foreach (string title in roots)
                Assert.Contains(">" + title.Replace("^", "&nbsp;") + "</a>", html);
            Assert.Contains("MDI.Open(&#39;117&#39;,&#39;ChangePwd.aspx&#39;)", html);  // prefix+page_id+url+suffix
            Assert.Contains("javascript:LogOut(0)", html);             // the Logout row adds Window and Logout
            Assert.Contains("Evaluation Copy", html);                   // unlicensed: the licence stand-in refuses
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheLoginMessage()
        {
            var b = new Browser();
            string html = b.LogIn("not-" + Password);

            Assert.True(b.OnLogin, b.Url);
            Assert.Contains("Invalid login details", html);
            b.Get("Index.aspx");
            Assert.True(b.OnLogin, b.Url);
        }

        [Fact]
        public void ChangePwdChangesThePasswordAndTheOldOneIsRefused()
        {
            const string newPwd = "changed-456";
            var b = new Browser();
            b.LogIn(Password);
            Assert.False(b.OnLogin, b.Url);
            b.ChangePassword(Password, newPwd);
            try
            {
                Assert.Contains("Your password has been successfully changed.", b.Html);
                var old = new Browser();
                old.LogIn(Password);
                Assert.True(old.OnLogin, old.Url);
                Assert.Contains("Invalid login details", old.Html);
                var fresh = new Browser();
                fresh.LogIn(newPwd);
                Assert.False(fresh.OnLogin, fresh.Url);
            }
            finally
            {
                var restore = new Browser();
                restore.LogIn(newPwd);
                if (!restore.OnLogin) restore.ChangePassword(newPwd, Password);
            }
            var again = new Browser();
            again.LogIn(Password);
            Assert.False(again.OnLogin, again.Url);
        }

        [Fact]
        public void LogoutEndsTheSessionAndPagesSendTheUserBackToTheLogin()
        {
            var b = new Browser();
            b.LogIn(Password);
            b.Get("Index.aspx");
            Assert.False(b.OnLogin, b.Url);

            b.Get("Logout.aspx");
            Assert.True(b.OnLogin, b.Url);
            b.Get("Index.aspx");
            Assert.True(b.OnLogin, b.Url);
            b.Get("ChangePwd.aspx?pgID=117&lvl=1");
            Assert.Contains("sublogin.aspx", b.Url.ToLowerInvariant());
        }
    }
}
