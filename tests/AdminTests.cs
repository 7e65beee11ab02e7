/*
 * Drives the administration pages of the running site end to end and checks both what each page
 * says and what the database then holds. Each test opens a Site, which is a Browser that posts
 * forms back, reads the action message, and finds grid row check boxes in the returned HTML;
 * Scalar and Count query the database directly to seed rows and to check results. Most steps
 * depend on order within one session: a page must be loaded before its form is posted, and a
 * drop-down postback must come before the post that uses the refreshed grid. Tests that create
 * companies, rights or files of their own remove or restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Company, users and rights, audit trail, directory and mail settings, letters, registration and database
// maintenance, through the running site (test.sh) as the first company's admin (DEMO / Admin / 123).
// Test data carries the prefix "adm" and a run id.
public class AdminTests
{
    /// <summary>
    /// The naming-container prefix ASP.NET gives controls inside ContentPlaceHolder1. Post adds it
    /// to bare control names, and event targets such as RadToolBar1 and ddlRoles are built from it.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$";
    /// <summary>
    /// Built once per test run from the time of day to the millisecond, e.g. 14:30:15.123 gives
    /// adm143015123. Each test adds its own letter in front (C, u, R, T, ...) and finds its rows
    /// again by that value.
    /// </summary>
    static readonly string Run = "adm" + DateTime.Now.ToString("HHmmssfff");

    /// <summary>
    /// Passing false leaves the session signed out, for pages reached without a log-in: the first
    /// company, Config, AutoReg and the refused-page check, which signs in as another user.
    /// </summary>
    class Site : Browser
    {
        public Site(bool logIn = true) { AllFields = true; if (logIn) LogIn(Password); }
        /// <summary>Opens the page, then posts its form back with the values (names without the placeholder prefix get it).</summary>
        public string Post(string path, Dictionary<string, string> values) { Get(path); return Post(values); }
        /// <summary>
        /// Posts whatever page is currently loaded, so a Get or an earlier post must come first;
        /// the second step of a two-step form relies on this.
        /// </summary>
        public string Post(Dictionary<string, string> values)
        {
            var v = new Dictionary<string, string>();
            // A key is kept as it is when it starts with __ (hidden fields such as __EVENTTARGET),
            // already holds a $ (a full UniqueID), or appears exactly as a name attribute in the
            // current page. Any other key gets P, so txtCity becomes
            // ctl00$ContentPlaceHolder1$txtCity. If two keys map to the same name, the later value
            // wins.
            foreach (var kv in values) v[kv.Key.StartsWith("__") || kv.Key.Contains("$") || Html.Contains("name=\"" + kv.Key + "\"") ? kv.Key : P + kv.Key] = kv.Value;
            return PostBack(v);
        }
        /// <summary>
        /// Takes the first showActionMessage('text','kind' call in the page. The text group accepts
        /// backslash-escaped characters such as \', and the result reads like "success: User was
        /// successfully created.". An HTML-encoded call (&amp;#39; instead of ') does not match and
        /// gives "(none)".
        /// </summary>
        public string Message { get { Match m = Regex.Match(Html, "showActionMessage\\('((?:[^'\\\\]|\\\\.)*)','([^']*)'"); return m.Success ? m.Groups[2].Value + ": " + m.Groups[1].Value : "(none)"; } }
        /// <summary>The check box name of the grid row whose cells hold text.</summary>
        public string RowBox(string text)
        {
            // Singleline lets a row span several lines, and the tempered token ends each match at
            // the first </tr>. The text must be a whole cell's content between > and <, so "Users"
            // does not match a cell that reads "All Users".
            foreach (Match r in Regex.Matches(Html, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
                if (r.Groups[1].Value.Contains(">" + text + "<"))
                {
                    // The first input in that row whose name ends in SelectCheckBox, which is the
                    // grid's row selector.
                    Match b = Regex.Match(r.Groups[1].Value, "name=\"([^\"]*SelectCheckBox)\"");
                    if (b.Success) return b.Groups[1].Value;
                }
            // No row shows the text. Toolbar would then put a null key into its dictionary
            // initializer, and Dictionary.Add throws ArgumentNullException.
            return null;
        }
        /// <summary>Checks the row showing text and clicks toolbar button index (Delete is 3).</summary>
        public string Toolbar(string list, string text, int index)
        {
            // Loads the list first, so the postback carries the grid that actually contains the
            // row and the view state that belongs to it.
            Get(list);
            // Posts the row's box as "on" and raises the toolbar's postback, with the button index
            // as the event argument.
            return PostBack(new Dictionary<string, string> { { RowBox(text), "on" }, { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", index.ToString() } });
        }
    }

    /// <summary>
    /// Scalar's result is converted to long, which is why expected counts are written as 1L or 0L.
    /// </summary>
    static long Count(string sql, params object[] args) { return Convert.ToInt64(Scalar(sql, args)); }
    /// <summary>
    /// Queried again on every read rather than cached.
    /// </summary>
    static int DemoId { get { return Convert.ToInt32(Scalar("select company_pid from tbl_company where companycode='DEMO'")); } }


    // ---- companies

    [Fact]
    public void FirstCompanyAddedWithoutLoginIsListedEditedAndViewed()
    {
        // Signed out, because adding a company with type=A is reached without a session.
        var anon = new Site(false);
        string code = "C" + Run;
        anon.Post("AddCompany2.aspx?type=A", new Dictionary<string, string> { { "txtCompanyName", "Co " + Run }, { "txtCompanyCode", code }, { "txtCurrency", "INR" }, { "txtReminderDaya", "15" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Details for company were successfully added.", anon.Message);
        // Read as a string so it can be passed straight on as a query parameter and into page
        // addresses.
        string id = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", code));
        try
        {
            // Adding the company also creates exactly one user named Admin for it.
            Assert.Equal(1L, Count("select count(*) from tbl_usermaster where company_fid=@p0 and username='Admin'", id));
            var site = new Site();
            Assert.Contains(">Co " + Run + "<", site.Get("FAMS/AddCompany.aspx?pgID=110&lvl=1"));
            // Posts only the city. The view below still shows the reminder days of 15 from the add
            // step, so the other fields keep their values.
            site.Post("AddCompany2.aspx?type=E&pid=" + id + "&pgID=110", new Dictionary<string, string> { { "txtCity", "Pune" }, { "btnSubmit", "Update" } });
            Assert.Equal("success: Details for company were successfully updated.", site.Message);
            string view = site.Get("AddCompany2.aspx?type=V&pid=" + id + "&pgID=110");
            Assert.Contains("value=\"Pune\"", view);
            Assert.Contains("value=\"15\"", view);
            // In view mode (type=V) the submit button is rendered disabled.
            Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", view);
        }
        finally
        {
            // Removes users and roles before the company row that they refer to.
            Scalar("delete from tbl_usermaster where company_fid=@p0; delete from tbl_usertypes where company_fid=@p0; delete from tbl_company where company_pid=@p0", id);
        }
    }

    // ---- users and rights

    [Fact]
    public void UserWithNewRoleAddedOnAddUserIsListedEditedAndDeletedOnViewUsers()
    {
        var site = new Site();
        string user = "u" + Run, role = "R" + Run;
        // With chkNewRole on, a new role named by txtRoles is created for the user.
        site.Post("AddUser.aspx?type=A&pgID=111", new Dictionary<string, string> { { "txtFirstName", "F" + Run }, { "txtUserName", user }, { "txtPassword", "pw" }, { "chkNewRole", "on" }, { "txtRoles", role }, { "rlbReminder", "2" }, { "btnSubmit", "Create" } });
        Assert.Equal("success: User was successfully created.", site.Message);
        string id = Convert.ToString(Scalar("select user_id_pk from tbl_usermaster where username=@p0", user));
        // Choosing reminder "2" is stored as the reminder list WARRANTY.
        Assert.Equal("WARRANTY", Scalar("select remainderlist from tbl_usermaster where user_id_pk=@p0", id));
        Assert.Contains(">" + role + "<", site.Get("ViewUsers.aspx?pgID=111&lvl=1"));

        site.Post("AddUser.aspx?type=E&upid=" + id + "&pgID=111", new Dictionary<string, string> { { "txtLastName", "L" + Run }, { "btnSubmit", "Update" } });
        Assert.Equal("success: User was successfully updated.", site.Message);
        // The edit posted no password, and the stored one stays "pw".
        Assert.Equal("pw", Scalar("select password from tbl_usermaster where user_id_pk=@p0", id));
        // The list shows the first and last names joined by a single space.
        Assert.Contains(">F" + Run + " L" + Run + "<", site.Get("ViewUsers.aspx?pgID=111&lvl=1"));

        site.Toolbar("ViewUsers.aspx?pgID=111&lvl=1", user, 3);
        Assert.Equal("success: User was successfully deleted.", site.Message);
        Assert.Equal(0L, Count("select count(*) from tbl_usermaster where username=@p0", user));
        // Three audit rows are expected for this user, one each for the create, the update and the
        // delete.
        Assert.Equal(3L, Count("select count(*) from tbl_trackchanges where typem='User' and typename like @p0", "%" + Run + "%"));
    }

    [Fact]
    public void AddUserRefusesATakenUserNameAndATakenRoleName()
    {
        var site = new Site();
        string add = "AddUser.aspx?type=A&pgID=111";
        // Admin already exists in the DEMO company.
        site.Post(add, new Dictionary<string, string> { { "txtUserName", "Admin" }, { "txtPassword", "x" }, { "btnSubmit", "Create" } });
        Assert.Equal("alert: User with same username already exists.", site.Message);
        // The role name admin is refused as already taken, and the check below confirms that no
        // user was stored by either refused attempt.
        site.Post(add, new Dictionary<string, string> { { "txtUserName", "r" + Run }, { "txtPassword", "x" }, { "chkNewRole", "on" }, { "txtRoles", "admin" }, { "btnSubmit", "Create" } });
        Assert.Equal("alert: Role with same name already exists.", site.Message);
        Assert.Equal(0L, Count("select count(*) from tbl_usermaster where username=@p0", "r" + Run));
    }

    [Fact]
    public void AccessControlGivesARoleThePageRightsTicked()
    {
        // The role is inserted directly, so it starts with no rights at all.
        Scalar("insert into tbl_usertypes(company_fid, usertype) values (@p0, @p1)", DemoId, "A" + Run);
        string role = Convert.ToString(Scalar("select usertype_id_pk from tbl_usertypes where usertype=@p0", "A" + Run));
        var site = new Site();
        // Selecting the role with __EVENTTARGET set to the drop-down reloads the grid with that
        // role's rights.
        site.Post("AccessControl.aspx?pgID=112&lvl=1", new Dictionary<string, string> { { "ddlRoles", role }, { "__EVENTTARGET", P + "ddlRoles" } });
        string box = site.RowBox("Users");
        // Strips the trailing SelectCheckBox to get the row's own prefix, e.g.
        // x$ctl04$SelectCheckBox becomes x$ctl04$, so that chkadd and chkview of the same row can
        // be addressed.
        string row = box.Substring(0, box.Length - "SelectCheckBox".Length);
        // Toolbar button 0 saves the rights for the rows that are ticked.
        site.Post(new Dictionary<string, string> { { box, "on" }, { row + "chkadd", "on" }, { row + "chkview", "on" }, { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "0" } });
        Assert.Equal("success: Rights successfully updated for the selected role.", site.Message);
        // tbl_pages keeps role ids as |id| lists. The bars make LIKE match only a whole id, so
        // |12| does not match inside |112|.
        string r = "%|" + role + "|%";
        Assert.Equal(1L, Count("select count(*) from tbl_pages where page_id=111 and usertype like @p0 and addright like @p0 and viewright like @p0 and editright not like @p0", r));
        // Page 112 was not ticked, so the role must not appear in its list.
        Assert.Equal(0L, Count("select count(*) from tbl_pages where page_id=112 and usertype like @p0", r));
    }

    [Fact]
    public void AssignRightsStoresTheControlsLeftUncheckedForTheRole()
    {
        Scalar("insert into tbl_usertypes(company_fid, usertype) values (@p0, @p1)", DemoId, "G" + Run);
        string role = Convert.ToString(Scalar("select usertype_id_pk from tbl_usertypes where usertype=@p0", "G" + Run));
        var site = new Site();
        // the page takes its opener's control list (RightsManager1's field) from rightsMgr.js
        string controls = "MasterDepartment$$btnX" + Run + "||Delete||Delete a department||Button||Hidden$$btnY" + Run + "||Add||Add||Button||Disabled$$";
        // The control list is the page name followed by entries separated by $$; each entry is
        // id||text||description||type||render. It is posted under the bare name RightsManager1,
        // which the page itself uses.
        site.Post("AssignRights.aspx", new Dictionary<string, string> { { "RightsManager1", controls }, { "ddlRoles", role }, { "__EVENTTARGET", P + "ddlRoles" } });
        Assert.Contains(">Delete a department<", site.Html);
        // One grid row per control, with fields separated by %%. The final field is the tick: btnX
        // is false (left unchecked) and btnY is true.
        string grid = "dgData||N%%Delete%%Delete a department%%Button%%Hidden%%datakey:btnX" + Run + "%%false||N%%Add%%Add%%Button%%Disabled%%datakey:btnY" + Run + "%%true";
        site.Post(new Dictionary<string, string> { { "RightsManager1", controls }, { "GridExtender1", grid + "|PostData|dgData{####,}" }, { "btnSubmit", "Save" } });
        Assert.Equal("success: Rights was successfuly applied.", site.Message);
        // The unchecked control is stored together with its render value, Hidden.
        Assert.Equal("Hidden", Scalar("select render from tbl_rights where controlid=@p0 and page='MasterDepartment' and usertype_id_fk=@p1", "btnX" + Run, role));
        // The ticked control leaves no row behind.
        Assert.Equal(0L, Count("select count(*) from tbl_rights where controlid=@p0", "btnY" + Run));
    }

    [Fact]
    public void AccessControlReportPrintsThroughPrintAspx()
    {
        var site = new Site();
        // Printing all roles (value 0) moves the session on to Print.aspx, which is then posted as
        // the current page.
        site.Post("AccessControlReports.aspx?pgID=113", new Dictionary<string, string> { { "radLstRole", "0" }, { "btnSubmit", "Print" } });
        Assert.EndsWith("/Print.aspx", new Uri(site.Url).AbsolutePath);
        site.Post(new Dictionary<string, string> { { "ddlExp", "htm" }, { "btnExp", "Export" } });
        // The hidden field's value is HTML-decoded before it is compared.
        string file = HttpUtility.HtmlDecode(Regex.Match(site.Html, "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        Assert.StartsWith("crAccessControl_General_Report/", file);
    }

    // ---- audit trail

    [Fact]
    public void TrackChangesListsTheEntriesOfATypeAndPurgesThemUpToADate()
    {
        string main = "M" + Run, sub = "S" + Run;
        // One entry dated three days back and one dated a day ahead, both under the same menu and
        // type.
        Scalar("insert into tbl_trackchanges(company_fid, user_fid, moddatenew, modtype, parenttype, typem, typename) values (@p0, 1, now() - interval 3 day, 'old', @p1, @p2, @p3), (@p0, 1, now() + interval 1 day, 'new', @p1, @p2, @p4)",
            DemoId, main, sub, "old " + Run, "new " + Run);
        var site = new Site();
        site.Post("TrackChanges.aspx?pgID=114&lvl=1", new Dictionary<string, string> { { "ddlMainMenu", main }, { "__EVENTTARGET", P + "ddlMainMenu" } });
        Assert.Contains(">old " + Run + "<", site.Html);
        Assert.Contains(">new " + Run + "<", site.Html);
        // Purging up to today (dd-MM-yyyy) removes only the older entry. The entry dated tomorrow
        // stays and is still listed.
        site.Post(new Dictionary<string, string> { { "txtUpTo", DateTime.Now.ToString("dd-MM-yyyy") }, { "btnDelete", "Delete" } });
        Assert.Equal("success: Track changes was successfully deleted.", site.Message);
        Assert.DoesNotContain(">old " + Run + "<", site.Html);
        Assert.Contains(">new " + Run + "<", site.Html);
    }

    [Fact]
    public void TrackChangesPurgeLeavesAnotherCompanysEntries()
    {
        // A second company whose entry shares this menu and type.
        Scalar("insert into tbl_company(companyname, companycode) values (@p0, @p0)", "T" + Run);
        string other = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", "T" + Run));
        string main = "PM" + Run, sub = "PS" + Run;
        Scalar("insert into tbl_trackchanges(company_fid, user_fid, moddatenew, modtype, parenttype, typem, typename) values (@p0, 1, now() - interval 3 day, 'old', @p2, @p3, 'mine'), (@p1, 1, now() - interval 3 day, 'old', @p2, @p3, 'theirs')",
            DemoId, other, main, sub);
        try
        {
            var site = new Site();
            site.Post("TrackChanges.aspx?pgID=114&lvl=1", new Dictionary<string, string> { { "ddlMainMenu", main }, { "__EVENTTARGET", P + "ddlMainMenu" } });
            site.Post(new Dictionary<string, string> { { "txtUpTo", DateTime.Now.ToString("dd-MM-yyyy") }, { "btnDelete", "Delete" } });
            // The purge empties DEMO's rows of this type, but the other company's row remains.
            Assert.Equal(0L, Count("select count(*) from tbl_trackchanges where typem=@p0 and company_fid=@p1", sub, DemoId));
            Assert.Equal(1L, Count("select count(*) from tbl_trackchanges where typem=@p0 and company_fid=@p1", sub, other));
        }
        finally { Scalar("delete from tbl_trackchanges where company_fid=@p0; delete from tbl_company where company_pid=@p0", other); }
    }

    /// <summary>A role without the right to a page under FAMS/ gets the refusal page of the web root.</summary>
    [Fact]
    public void RefusedFamsPageShowsTheRefusal()
    {
        Scalar("insert into tbl_usertypes(company_fid, usertype) values (@p0, @p1)", DemoId, "N" + Run);
        string role = Convert.ToString(Scalar("select usertype_id_pk from tbl_usertypes where usertype=@p0", "N" + Run));
        // The role has no page rights. The user's password is the same as its username, and it has
        // a first name and one location.
        Scalar("insert into tbl_usermaster(company_fid, username, password, usertype_id_fk, fname, locations) values (@p0, @p1, @p1, @p2, 'N', '0')", DemoId, "n" + Run, role);
        try
        {
            var site = new Site(false);
            site.LogInAs("n" + Run, "n" + Run, DemoId);
            // The page is refused with the web root's refusal text instead of being shown.
            Assert.Contains("You are not authorised to open this page.", site.Get("FAMS/AddCompany.aspx?pgID=110&lvl=1"));
        }
        finally { Scalar("delete from tbl_usermaster where username=@p0; delete from tbl_usertypes where usertype_id_pk=@p1", "n" + Run, role); }
    }

    // ---- directory servers

    [Fact]
    public void DirectoryServerSavedIsListedAndItsCompanysUserCannotLogInWhileItDoesNotAnswer()
    {
        var site = new Site();
        string domain = "d" + Run + ".test";
        site.Post("MasterActiveDirectory_Add.aspx?type=A&pgID=116", new Dictionary<string, string> { { "txtDomainController", domain }, { "txtSchema", "dc1" }, { "txtIPAddress", "127.0.0.1" }, { "txtPortno", "1" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Active Directory was successfully created.", site.Message);
        Assert.Contains(">" + domain + "<", site.Get("MasterActiveDirectory_View.aspx?pgID=116&lvl=1"));
        string ad = Convert.ToString(Scalar("select activedirectory_pid from tbl_activedirectory where domaincontrollername=@p0", domain));

        // a company that signs in through that server, with one user
        Scalar("insert into tbl_company(companyname, companycode, loginmode, activedirectory_fid) values (@p0, @p0, 'AD', @p1)", "AD" + Run, ad);
        string cid = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", "AD" + Run));
        try
        {
            // last_insert_id() returns the role inserted just before it in the same batch, which
            // ties the user to that role.
            Scalar("insert into tbl_usertypes(company_fid, usertype) values (@p0, 'admin'); insert into tbl_usermaster(company_fid, username, password, usertype_id_fk) values (@p0, 'aduser', 'pw', last_insert_id())", cid);
            var b = new Browser();
            b.LogInAs("aduser", "pw", cid);
            // The sign-in fails and the browser stays on the log-in page with its error, since the
            // company signs in through the silent server.
            Assert.True(b.OnLogin);
            Assert.Contains("Invalid login details", b.Html);
        }
        finally
        {
            Scalar("delete from tbl_usermaster where company_fid=@p0; delete from tbl_usertypes where company_fid=@p0; delete from tbl_company where company_pid=@p0", cid);
        }
        // The directory server is deleted only after the company that refers to it has been
        // removed.
        site.Toolbar("MasterActiveDirectory_View.aspx?pgID=116&lvl=1", domain, 3);
        Assert.Equal("success: Active Directory was successfully deleted.", site.Message);
    }

    // ---- mail

    [Fact]
    public void MailSettingsSendTheTestMailAndAreSavedAndListed()
    {
        using (var sink = new SmtpSink())
        {
            var site = new Site();
            string name = "m" + Run, from = Run + "@example.test";
            // The mail settings point at the local sink's port. Test Mail sends without saving
            // anything.
            var values = new Dictionary<string, string> { { "txtEmailConfigName", name }, { "txtEmailID", from }, { "txtSMTPServer", "127.0.0.1" }, { "txtPortNo", sink.Port.ToString() }, { "txtLoginUserID", "u" }, { "txtLoginPassword", "p" }, { "btnTest", "Test Mail" } };
            site.Post("MasterEmailConfig_Add.aspx?type=A&pgID=115", values);
            Assert.Equal("success: Mail sent sucessfully", site.Message);
            Assert.Contains("To: " + from, sink.Wait("Subject: testmail"));
            // Submit posts the same loaded form again, so the settings just tested are the ones
            // that get saved.
            site.Post(new Dictionary<string, string> { { "btnSubmit", "Submit" } });
            Assert.Equal("success: Email Config was successfully created.", site.Message);
            Assert.Contains(">" + name + "<", site.Get("MasterEmailConfig_View.aspx?pgID=115&lvl=1"));
            site.Toolbar("MasterEmailConfig_View.aspx?pgID=115&lvl=1", name, 3);
            Assert.Equal("success: Email Config was successfully deleted.", site.Message);
        }
    }

    [Fact]
    public void MailSettingsSubmittedAsTheBrowsersPartialPostbackSendBackTheSavedMessage()
    {
        var site = new Site(false);
        site.LogInAs("mailadmin", "mail-pw", OwnCompany("MAILCO", "mailadmin", "mail-pw"));
        // The ScriptManager field (panel|button) together with __ASYNCPOST makes this a partial
        // postback like the one a browser sends.
        site.Post("MasterEmailConfig_Add.aspx?type=A&pgID=115", new Dictionary<string, string> { { "txtEmailConfigName", "mail" + Run }, { "txtEmailID", Run + "@example.test" },
            { "btnSubmit", "Submit" }, { "ctl00$ScriptManager1", P + "UpdatePanel1|" + P + "btnSubmit" }, { "__ASYNCPOST", "true" } });
        // A partial response carries the call with its quote HTML-encoded, which Message cannot
        // read, so the raw HTML is checked instead.
        Assert.Contains("showActionMessage(&#39;Email Config was successfully created.", site.Html);
    }

    [Fact]
    public void TestMailToAServerThatDoesNotAnswerIsReportedAsNotSent()
    {
        var site = new Site();
        // Nothing listens on port 9, so sending fails and the page reports it as an alert.
        site.Post("MasterEmailConfig_Add.aspx?type=A&pgID=115", new Dictionary<string, string> { { "txtEmailID", Run + "@example.test" }, { "txtSMTPServer", "127.0.0.1" }, { "txtPortNo", "9" }, { "btnTest", "Test Mail" } });
        Assert.Equal("alert: Error sending mail", site.Message);
    }

    [Fact]
    public void AssetReminderMailsADueWarrantyToTheAssetsLocation()
    {
        using (var sink = new SmtpSink())
        {
            // a company of its own: its mail settings, a location with an address and an asset whose warranty ends today
            Scalar("insert into tbl_company(companyname, companycode, reminderdays) values (@p0, @p0, 0)", "R" + Run);
            string cid = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", "R" + Run));
            try
            {
                Scalar("insert into tbl_emailconfig(company_fid, server_type, emailconfigname, emailid, smtpserver, portno) values (@p0, 'smtp', 'r', 'fams@example.test', '127.0.0.1', @p1)", cid, sink.Port);
                Scalar("insert into tbl_location(company_fid, locationname, emailid) values (@p0, 'store', 'store@example.test')", cid);
                Scalar("insert into tbl_assets(company_fid, location_fid) values (@p0, (select location_pid from tbl_location where company_fid=@p0))", cid);
                Scalar("insert into tbl_assetdetails(company_fid, assetcode, warrantyupto, asset_fid) values (@p0, @p1, curdate(), last_insert_id())", cid, "W" + Run);
                // A signed-out request to AssetReminder.aspx is enough to send the reminder mails.
                new Browser().Get("AssetReminder.aspx");
                string mail = sink.Wait("W" + Run);
                Assert.NotNull(mail);
                Assert.Contains("To: store@example.test", mail);
            }
            finally
            {
                // Child tables are deleted before the company row.
                foreach (string t in new[] { "tbl_assetdetails", "tbl_assets", "tbl_location", "tbl_emailconfig", "tbl_usermaster" })
                    Scalar("delete from " + t + " where company_fid=@p0", cid);
                Scalar("delete from tbl_company where company_pid=@p0", cid);
            }
        }
    }

    [Fact]
    public void AssetReminderMailsEachLocationOnlyItsOwnDueAssets()
    {
        using (var sink = new SmtpSink())
        {
            // two locations whose addresses differ by a prefix (bob@, jimbob@), each with an asset whose warranty ends today
            Scalar("insert into tbl_company(companyname, companycode, reminderdays) values (@p0, @p0, 0)", "REMLOC" + Run);
            string cid = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", "REMLOC" + Run));
            try
            {
                Scalar("insert into tbl_emailconfig(company_fid, server_type, emailconfigname, emailid, smtpserver, portno) values (@p0, 'smtp', 'r', 'fams@example.test', '127.0.0.1', @p1)", cid, sink.Port);
                // Asset codes come out as A3 plus Run for bob and A6 plus Run for jimbob, taken
                // from the name lengths.
                foreach (string who in new[] { "bob", "jimbob" })
                {
                    Scalar("insert into tbl_location(company_fid, locationname, emailid) values (@p0, @p1, @p2)", cid, who, who + "@example.test");
                    Scalar("insert into tbl_assets(company_fid, location_fid) values (@p0, (select location_pid from tbl_location where company_fid=@p0 and locationname=@p1))", cid, who);
                    Scalar("insert into tbl_assetdetails(company_fid, assetcode, warrantyupto, asset_fid) values (@p0, @p1, curdate(), last_insert_id())", cid, "A" + who.Length + Run);
                }
                new Browser().Get("AssetReminder.aspx");
                string mail = sink.Wait("To: bob@example.test");
                Assert.NotNull(mail);
                Assert.Contains("A3" + Run, mail);
                // Bob's mail must hold only his own asset and not the one at the other location.
                Assert.DoesNotContain("A6" + Run, mail);
            }
            finally
            {
                foreach (string t in new[] { "tbl_assetdetails", "tbl_assets", "tbl_location", "tbl_emailconfig", "tbl_usermaster" })
                    Scalar("delete from " + t + " where company_fid=@p0", cid);
                Scalar("delete from tbl_company where company_pid=@p0", cid);
            }
        }
    }

    // ---- letters

    [Fact]
    public void LetterTemplateSavedIsListedAndShownForEditing()
    {
        var site = new Site();
        // The text includes a placeholder in angle brackets and HTML markup, to show that both are
        // stored without change.
        string code = "T" + Run, text = "Dear < Asset User Name >, <b>" + Run + "</b>";
        site.Post("LetterDesigner_Add.aspx?PageType=A&pgID=103", new Dictionary<string, string> { { "txtLetterCode", code }, { "txtLetterName", "Hand over" }, { "ddlLetterType", "informtoassetuser" }, { "edDesign", text }, { "chkActive", "on" }, { "btnSubmit", "Submit" } });
        Assert.Equal("success: Letter Designer was successfully created.", site.Message);
        // The text is stored exactly as posted, for the chosen letter type, and marked active.
        Assert.Equal(text, Scalar("select letterdesigntext from tbl_letter where lettercode=@p0 and lettertype_fid='informtoassetuser' and isactive=1", code));
        Assert.Contains(">" + code + "<", site.Get("LetterDesigner_View.aspx?pgID=103&lvl=1"));
        string id = Convert.ToString(Scalar("select letter_pid from tbl_letter where lettercode=@p0", code));
        // The edit page writes the editor's content HTML-encoded inside its text area.
        Assert.Contains(HttpUtility.HtmlEncode(text), site.Get("LetterDesigner_Add.aspx?PageType=E&ID=" + id + "&pgID=103"));
        site.Toolbar("LetterDesigner_View.aspx?pgID=103&lvl=1", code, 3);
        Assert.Equal(0L, Count("select count(*) from tbl_letter where lettercode=@p0", code));
    }

    // ---- maintenance

    [Fact]
    public void ConfigShowsTheDatabaseSettingsOnlyForItsOwnLogin()
    {
        var b = new Site(false);
        // Credentials given in the query string are ignored: the log-in form (txtSysUser) is shown
        // and the settings (txtServer) are not.
        string refused = b.Get("Config.aspx?user=sysadmin&pass=Config123");   // not even its right login is taken from the address
        Assert.DoesNotContain("txtServer", refused);
        Assert.Contains("txtSysUser", refused);
        b.Post(new Dictionary<string, string> { { "txtSysUser", "sysadmin" }, { "txtSysPwd", "Config123" }, { "btnLog", "Log in" } });
        // After the form log-in, the current database server and user are filled into their
        // fields.
        Assert.Matches("value=\"127.0.0.1\"[^>]*txtServer", b.Html);
        Assert.Matches("value=\"" + Env("ASSETEXPERT_DB_USER", "assetexpert") + "\"[^>]*txtUser", b.Html);
    }

    [Fact]
    public void ConfigSavesTheDatabaseSettingsToTheSettingsFile()
    {
        // Four levels up from the test output folder lies the site's settings file. Its text is
        // kept here and written back in finally.
        string path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_MySqlDb/src/appSettings.config"));
        string before = File.ReadAllText(path);
        try
        {
            var b = new Site(false);
            b.Get("Config.aspx");
            b.Post(new Dictionary<string, string> { { "txtSysUser", "sysadmin" }, { "txtSysPwd", "Config123" }, { "btnLog", "Log in" } });
            string user = Env("ASSETEXPERT_DB_USER", "assetexpert");
            b.Post(new Dictionary<string, string> { { "txtServer", "127.0.0.1" }, { "ddlDatabase", "mysql" }, { "ddlDatabaseName", Database }, { "txtUser", user },
                { "txtPwd", Env("ASSETEXPERT_DB_PASS", "assetexpert") }, { "txtProxy", "127.0.0.1" }, { "txtPort", "9" }, { "btnSubmit", "Save" } });
            // A successful save sends back a call to validate1().
            Assert.Contains("validate1();", b.Html);
            string saved = File.ReadAllText(path);
            Assert.Contains("key=\"Proxy\" value=\"http://127.0.0.1:9\"", saved);
            Assert.Contains("key=\"database\" value=\"" + Database + "\"", saved);
        }
        finally { File.WriteAllText(path, before); }
    }

    [Fact]
    public void BackupZipRestoresTheDatabaseAsItWas()
    {
        var site = new Site();
        site.Post("BackupRestore.aspx?backup=1&pgID=118", new Dictionary<string, string> { { "btnBackup", "Backup" } });
        // The backup link is HTML-decoded. Its spaces are escaped as %20 before the download.
        string link = HttpUtility.HtmlDecode(Regex.Match(site.Html, "href=\"(temp/Backup[^\"]*\\.zip)\"").Groups[1].Value);
        Assert.NotEqual("", link);
        byte[] zip = new WebClient().DownloadData(WebSession.Site + link.Replace(" ", "%20"));
        // This department is added after the backup was taken, so restoring that backup must
        // remove it.
        Scalar("insert into tbl_department(company_fid, departmentname) values (@p0, @p1)", DemoId, "gone " + Run);

        site.Get("BackupRestore.aspx?restore=1&pgID=118");
        // The archive is uploaded under a different name, backup.pib.
        string html = site.Upload(new Dictionary<string, string> { { P + "btnRestore", "Restore" } }, P + "FileUpload1", "backup.pib", zip);
        Assert.Contains("Database successfully restored.", html);
        Assert.Equal(0L, Count("select count(*) from tbl_department where departmentname=@p0", "gone " + Run));
        // The restore also recreates tbl_retrospectivedataview as a view and not as a table.
        Assert.Equal("VIEW", Scalar("select table_type from information_schema.tables where table_schema=@p0 and table_name='tbl_retrospectivedataview'", Database));
        // Restores are logged under typem 'Data Restored ', which has a trailing space.
        Assert.True(Count("select count(*) from tbl_trackchanges where typem='Data Restored '") > 0);
    }

    [Fact]
    public void RestoreFromTheBackupUnderItsOwnNameKeepsTheBackupOnTheServer()
    {
        var site = new Site();
        site.Post("BackupRestore.aspx?backup=1&pgID=118", new Dictionary<string, string> { { "btnBackup", "Backup" } });
        string link = HttpUtility.HtmlDecode(Regex.Match(site.Html, "href=\"(temp/Backup[^\"]*\\.zip)\"").Groups[1].Value);
        byte[] zip = new WebClient().DownloadData(WebSession.Site + link.Replace(" ", "%20"));

        site.Get("BackupRestore.aspx?restore=1&pgID=118");
        // This time the upload uses the backup's own file name. The download below must still
        // return the very same bytes.
        string html = site.Upload(new Dictionary<string, string> { { P + "btnRestore", "Restore" } }, P + "FileUpload1", Path.GetFileName(link), zip);
        Assert.Contains("Database successfully restored.", html);
        Assert.Equal(zip, new WebClient().DownloadData(WebSession.Site + link.Replace(" ", "%20")));
    }

    [Fact]
    public void RestoreOfAFileTheDatabaseRefusesIsNeitherReportedNorLoggedAsDone()
    {
        var zip = new MemoryStream();
        // leaveOpen keeps the memory stream usable. Disposing the archive writes the zip's closing
        // records, so ToArray must come after the using block.
        using (var archive = new System.IO.Compression.ZipArchive(zip, System.IO.Compression.ZipArchiveMode.Create, true))
        using (var w = new StreamWriter(archive.CreateEntry("backup.sql").Open()))
            w.Write("this is not sql;");
        // The log count taken before the upload is what the check below compares against.
        long logged = Count("select count(*) from tbl_trackchanges where typem='Data Restored '");
        var site = new Site();
        site.Get("BackupRestore.aspx?restore=1&pgID=118");
        string html = site.Upload(new Dictionary<string, string> { { P + "btnRestore", "Restore" } }, P + "FileUpload1", "backup.pib", zip.ToArray());
        Assert.DoesNotContain("Database successfully restored.", html);
        // A script the database rejects gives the failure text, and no restore is logged.
        Assert.Contains("Database could not be restored.", html);
        Assert.Equal(logged, Count("select count(*) from tbl_trackchanges where typem='Data Restored '"));
    }

    [Fact]
    public void DeleteCompanyWipesTheChosenCompany()
    {
        Scalar("insert into tbl_company(companyname, companycode) values (@p0, @p0)", "X" + Run);
        string id = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", "X" + Run));
        Scalar("insert into tbl_department(company_fid, departmentname) values (@p0, @p1)", id, "X" + Run);
        var site = new Site();
        // The company is chosen in the drop-down by its id.
        site.Post("deletecompany.aspx", new Dictionary<string, string> { { "ddlCompany", id }, { "btnDel", "Delete" } });
        Assert.Contains("Company Deleted", site.Html);
        Assert.Equal(0L, Count("select count(*) from tbl_company where company_pid=@p0", id));
        // Rows in the company's other tables, here a department, are removed along with it.
        Assert.Equal(0L, Count("select count(*) from tbl_department where company_fid=@p0", id));
    }

    [Fact]
    public void DeleteCompanyKeepsTheOtherCompaniesRights()
    {
        Scalar("insert into tbl_company(companyname, companycode) values (@p0, @p0)", "R" + Run);
        string id = Convert.ToString(Scalar("select company_pid from tbl_company where companycode=@p0", "R" + Run));
        Scalar("insert into tbl_usertypes(company_fid, usertype) values (@p0, 'admin')", id);
        string role = Convert.ToString(Scalar("select usertype_id_pk from tbl_usertypes where company_fid=@p0", id));
        string demoRole = Convert.ToString(Scalar("select min(usertype_id_pk) from tbl_usertypes where company_fid=@p0", DemoId));
        // The same control is given one rights row for the new company's role and one for a DEMO
        // role.
        Scalar("insert into tbl_rights(controlid, page, render, usertype_id_fk) values (@p0, 'MasterDepartment', 'Hidden', @p1), (@p0, 'MasterDepartment', 'Hidden', @p2)", "btnR" + Run, role, demoRole);
        try
        {
            new Site().Post("deletecompany.aspx", new Dictionary<string, string> { { "ddlCompany", id }, { "btnDel", "Delete" } });
            // Deleting the company removes only the rights of its own role. The DEMO row for the
            // same control remains.
            Assert.Equal(0L, Count("select count(*) from tbl_rights where usertype_id_fk=@p0", role));
            Assert.Equal(1L, Count("select count(*) from tbl_rights where controlid=@p0 and usertype_id_fk=@p1", "btnR" + Run, demoRole));
        }
        finally { Scalar("delete from tbl_rights where controlid=@p0", "btnR" + Run); }
    }

    [Fact]
    public void DeleteTablesShowsTheServersAnswerToAWrongRootPassword()
    {
        var site = new Site();
        site.Post("delete_Tables.aspx", new Dictionary<string, string> { { "txtServer", "127.0.0.1" }, { "txtPwd", "wrong" + Run }, { "btnLoadDdl", "Connect" } });
        // The page shows the database server's own error text for the root log-in.
        Assert.Contains("Access denied for user 'root'", site.Html);
    }

    [Fact]
    public void SerializerWritesTheSchemaSnapshotOfTheDatabase()
    {
        string path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_MySqlDb/src/mysql.db"));
        string before = File.ReadAllText(path);
        try
        {
            // The snapshot file is emptied first, so the file read below can only be the one this
            // post writes.
            File.WriteAllText(path, "");
            var site = new Site();
            // db is the name of the radio group, and rdoMy chooses the MySQL snapshot.
            site.Post("serializer.aspx", new Dictionary<string, string> { { "db", "rdoMy" }, { "btnSerializer", "Write the schema snapshot" } });
            // The file holds a LosFormatter string of a MyDatabase. Its table map must include
            // tbl_company.
            var db = (DatabaseCompare.MyDatabase)new System.Web.UI.LosFormatter().Deserialize(File.ReadAllText(path));
            Assert.True(db.Tables.ContainsKey("tbl_company"));
        }
        finally { File.WriteAllText(path, before); }
    }

    [Fact]
    public void BarcodeSyncServerAnswersServerNotFoundUnlicensed()
    {
        // The request body is the command, the database name and an asset code, separated by
        // pipes.
        string answer = new WebClient().UploadString(WebSession.Site + "Barcode_Sync_Server.aspx", "GetAssetDetails|" + Database + "|A1");
        Assert.Equal("Server not found.", answer.Trim());
    }

    // ---- registration

    [Fact]
    public void RegisterOffersTheManualAndTheOnlineRoute()
    {
        string page = new Browser().Get("register.aspx?home=1");
        Assert.Contains("Go('ManReg.aspx')", page);
        Assert.Contains("Go('AutoReg.aspx')", page);
    }

    [Fact]
    public void OnlineRegistrationReportsTheServiceUnreachableAndCancelGoesBackToRegister()
    {
        var b = new Site(false);
        // The mackey value is given in the address. All fields are filled for a new user.
        b.Post("AutoReg.aspx?home=1&mackey=M" + Run, new Dictionary<string, string> { { "user", "rdoNewUser" }, { "txtCompanyName", "c" }, { "txtContactPerson", "p" }, { "txtAddress", "a" },
            { "txtPhone1", "1" }, { "txtEmail", "e@example.test" }, { "txtUserName", "u" }, { "txtPwd", "p" }, { "txtConfirmPwd", "p" }, { "btnOk", "Register" } });
        // When the service cannot be reached, hdnClose holds text beginning with "Error:".
        Assert.Matches("id=\"hdnClose\"[^>]*value=\"Error:", b.Html);
        // The radio choice is posted again along with Cancel, and the session lands back on
        // register.aspx.
        b.Post(new Dictionary<string, string> { { "user", "rdoNewUser" }, { "btnCancel", "Cancel" } });
        Assert.EndsWith("/register.aspx", new Uri(b.Url).AbsolutePath);
    }
}
