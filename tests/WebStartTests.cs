using System.Collections.Generic;
using MySql.Data.MySqlClient;
using Xunit;
using static AssetExpert.Tests.WebSession;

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
        static List<string> MenuRoots()
        {
            var titles = new List<string>();
            using (var con = Db())
            using (var r = new MySqlCommand("select title from tbl_pages where isroot=1 and elemtype<>'Logout' order by menuindex", con).ExecuteReader())
                while (r.Read()) titles.Add(r.GetString(0));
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
                // posted with DEMO's id: the login service names the first company whose Admin has the password, and other areas' companies keep Admin/123
                var old = new Browser();
                old.LogIn(Password, System.Convert.ToString(WebSession.Scalar("select company_pid from tbl_company where companycode = @p0", Company)));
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
        public void ChangePwdTakesTheNewPasswordAsTheOldOneInTheSameSession()
        {
            const string newPwd = "twice-789";
            var b = new Browser();
            b.LogIn(Password);
            b.ChangePassword(Password, newPwd);
            try
            {
                Assert.Contains("Your password has been successfully changed.", b.Html);
                b.ChangePassword(newPwd, Password);
                Assert.Contains("Your password has been successfully changed.", b.Html);
            }
            finally
            {
                var restore = new Browser();
                restore.LogIn(newPwd);
                if (!restore.OnLogin) restore.ChangePassword(newPwd, Password);
            }
        }

        [Fact]
        public void AUserAddedWithAnApostropheInNameAndPasswordLogsInWithThem()
        {
            string user = "ws'" + System.DateTime.Now.ToString("HHmmssfff"), pwd = "it's";
            object demo = WebSession.Scalar("select company_pid from tbl_company where companycode = @p0", Company);
            object role = WebSession.Scalar("select usertype_id_fk from tbl_usermaster where username = @p0 and company_fid = @p1", User, demo);
            var b = new Browser();
            b.LogIn(Password);
            b.Get("AddUser.aspx?type=A&pgID=111");
            b.PostBack(new Dictionary<string, string> {
                { "ctl00$ContentPlaceHolder1$txtUserName", user }, { "ctl00$ContentPlaceHolder1$txtPassword", pwd },
                { "ctl00$ContentPlaceHolder1$ddlRoles", role.ToString() }, { "ctl00$ContentPlaceHolder1$btnSubmit", "Create" } });
            try
            {
                Assert.Equal(pwd, WebSession.Scalar("select password from tbl_usermaster where username = @p0", user));
                var u = new Browser();
                u.LogInAs(user, pwd, demo);
                Assert.False(u.OnLogin, u.Url);
            }
            finally
            {
                WebSession.Scalar("delete from tbl_usermaster where username like @p0", user.Substring(0, 3) + "%" + user.Substring(3));
            }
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

        [Fact]
        public void AFamsPageWithNoSessionSendsTheUserToTheSiteLogin()
        {
            var b = new Browser();
            // Parties (menu pgID 30) lives under FAMS/; Get throws unless the page it lands on answers 200
            b.Get("FAMS/AddParty.aspx?pgID=30&lvl=1");
            Assert.Equal("/sublogin.aspx", new System.Uri(b.Url).AbsolutePath.ToLowerInvariant());
        }
    }
}
