using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Masters B (manufacturers, measurement units, service providers, insurance authorities, vendors,
// parties, currencies, ownership types, reminders) through the running site on 127.0.0.1
// (./start.sh; the port is ASSETEXPERT_PORT as there, 8080 by default), logged in as the first
// company's admin (DEMO / Admin / 123). Pages are fetched and their forms posted back with
// __VIEWSTATE / __EVENTVALIDATION as a browser would. One collection with the other site tests: the
// pages report through a page instance the application keeps in a static, so requests run one at a time.
[Collection("web")]
public class MastersBTests
{
    const string P = "ctl00$ContentPlaceHolder1$";

    /// <summary>A logged-in browser session: cookies kept, forms posted back with their own fields.</summary>
    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }

        /// <summary>The home page (Index.aspx), which opens only when the request comes from the site.</summary>
        public string Home() { Url = WebSession.Site + "_Default.aspx"; return Get("Index.aspx"); }

        /// <summary>Posts the page's form back: its inputs as rendered, then the given values.</summary>
        public string Post(string path, string page, Dictionary<string, string> values) { Html = page; return PostBack(values, path); }

        /// <summary>Fills the page's fields and clicks its Submit (add) or Update (edit) button.</summary>
        public string Submit(string path, Dictionary<string, string> fields, string button = "Submit")
        {
            string page = Get(path);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> f in fields) values[P + f.Key] = f.Value;
            values[P + "btnSubmit"] = button;
            return Post(path, page, values);
        }
    }

    /// <summary>The message the page shows through ActionMessage1: text and kind (success, alert, error).</summary>
    static string Message(string page)
    {
        Match m = Regex.Match(page, "showActionMessage\\('((?:[^'\\\\]|\\\\.)*)','([^']*)'");
        return m.Success ? m.Groups[2].Value + ": " + m.Groups[1].Value.Replace("\\'", "'") : "(no message)";
    }

    /// <summary>The grid's data rows: the row's check box name and its cell texts, the hidden id first.</summary>
    static List<KeyValuePair<string, string[]>> Rows(string page)
    {
        List<KeyValuePair<string, string[]>> rows = new List<KeyValuePair<string, string[]>>();
        foreach (Match r in Regex.Matches(page, "<tr[^>]*>((?:(?!</tr>).)*SelectCheckBox(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
        {
            List<string> cells = new List<string>();
            foreach (Match c in Regex.Matches(r.Groups[1].Value, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline))
                cells.Add(HttpUtility.HtmlDecode(c.Groups[1].Value).Trim());
            string box = Regex.Match(r.Groups[1].Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value;
            rows.Add(new KeyValuePair<string, string[]>(box, cells.GetRange(3, cells.Count - 3).ToArray()));
        }
        return rows;
    }

    static string[] Row(string listPage, string name)
    {
        foreach (KeyValuePair<string, string[]> r in Rows(listPage)) if (r.Value[1] == name) return r.Value;
        return null;
    }

    /// <summary>Checks the rows with the given name and clicks the toolbar's Delete (its fourth button).</summary>
    static string Delete(Site site, string list, string name)
    {
        string page = site.Get(list);
        Dictionary<string, string> values = new Dictionary<string, string> {
            { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "3" } };
        foreach (KeyValuePair<string, string[]> r in Rows(page)) if (r.Value[1] == name) values[r.Key] = "on";
        return site.Post(list, page, values);
    }

    static string Unique(string name) { return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8); }

    // list page, its menu page id, add page, the add page's name field, the entity's word in the messages
    public static IEnumerable<object[]> ListMasters()
    {
        yield return new object[] { "MasterManufacturer", 26, "AddManufacturer", "txtName", "Manufacturer" };
        yield return new object[] { "MasterMeasurementUnit", 31, "AddMeasurementUnit", "txtName", "Measurement unit" };
        yield return new object[] { "MasterServiceProvider", 28, "AddServiceProvider", "txtName", "Service provider" };
        yield return new object[] { "MstInsuranceAuthority", 29, "AddInsuranceAuthority", "txtName", "Insurance authority" };
        yield return new object[] { "MasterVoucherVendor", 27, "AddVoucherVendor", "txtVoucherVendorName", "Vendor" };
    }

    /// <summary>
    /// The master's job: add on the Add page (?type=A), the list shows the row; edit (?type=E&amp;pid)
    /// renames it, view (?type=V) shows it with Update disabled; Delete on the list removes it.
    /// Each step writes its audit row (TrackChanges).
    /// </summary>
    [Theory]
    [MemberData(nameof(ListMasters))]
    public void ListMaster_AddEditViewDelete(string list, int pgId, string add, string nameField, string word)
    {
        Site site = new Site();
        string listUrl = list + ".aspx?pgID=" + pgId + "&lvl=1";
        string name = Unique("B " + word), renamed = name + " x";

        Assert.Equal("success: " + word + " was successfully created.",
            Message(site.Submit(add + ".aspx?type=A&pid=&pgID=" + pgId, new Dictionary<string, string> { { nameField, name } })));
        string[] row = Row(site.Get(listUrl), name);
        Assert.NotNull(row);

        string edit = add + ".aspx?type=E&pid=" + row[0] + "&pgID=" + pgId;
        Assert.Contains("value=\"" + name + "\"", site.Get(edit));
        Assert.Equal("success: " + word + " was successfully updated.",
            Message(site.Submit(edit, new Dictionary<string, string> { { nameField, renamed } }, "Update")));
        Assert.NotNull(Row(site.Get(listUrl), renamed));

        string view = site.Get(add + ".aspx?type=V&pid=" + row[0] + "&pgID=" + pgId);
        Assert.Contains("value=\"" + renamed + "\"", view);
        Assert.Matches("<input[^>]*name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled=\"disabled\"", view);

        Assert.Equal("success: " + word + " was successfully deleted.", Message(Delete(site, listUrl, renamed)));
        Assert.Null(Row(site.Get(listUrl), renamed));
        Assert.Equal(3L, Convert.ToInt64(Scalar("select count(*) from tbl_trackchanges where typename in (@p0, @p1)", name, renamed)));
    }

    /// <summary>A second master with a name already taken is refused with the data class's message, on add and on edit.</summary>
    [Theory]
    [MemberData(nameof(ListMasters))]
    public void ListMaster_DuplicateNameRefused(string list, int pgId, string add, string nameField, string word)
    {
        Site site = new Site();
        string a = Unique("B dup " + word), b = Unique("B dup " + word);
        string addUrl = add + ".aspx?type=A&pid=&pgID=" + pgId;
        site.Submit(addUrl, new Dictionary<string, string> { { nameField, a } });
        site.Submit(addUrl, new Dictionary<string, string> { { nameField, b } });

        Assert.Equal("alert: " + word + " with same name already exists.",
            Message(site.Submit(addUrl, new Dictionary<string, string> { { nameField, a } })));
        string[] rowB = Row(site.Get(list + ".aspx?pgID=" + pgId + "&lvl=1"), b);
        Assert.Equal("alert: " + word + " with same name already exists.",
            Message(site.Submit(add + ".aspx?type=E&pid=" + rowB[0] + "&pgID=" + pgId, new Dictionary<string, string> { { nameField, a } }, "Update")));
    }

    /// <summary>A service provider under an AMC, or an insurance authority under an insurance, is not deleted.</summary>
    [Theory]
    [InlineData("MasterServiceProvider", 28, "AddServiceProvider", "Service provider", "tbl_assetamc", "serviceprovider_fid", "service provider")]
    [InlineData("MstInsuranceAuthority", 29, "AddInsuranceAuthority", "Insurance authority", "tbl_assetinsurance", "insuranceauthority_fid", "insurance authority")]
    public void ListMaster_InUseNotDeleted(string list, int pgId, string add, string word, string table, string column, string lower)
    {
        Site site = new Site();
        string listUrl = list + ".aspx?pgID=" + pgId + "&lvl=1", name = Unique("B used " + word);
        site.Submit(add + ".aspx?type=A&pid=&pgID=" + pgId, new Dictionary<string, string> { { "txtName", name } });
        int pid = int.Parse(Row(site.Get(listUrl), name)[0]);
        Scalar("insert into " + table + "(" + column + ") values (@p0)", pid);
        try
        {
            Assert.Equal("alert: Cannot delete " + lower + ", it is in use.", Message(Delete(site, listUrl, name)));
            Assert.NotNull(Row(site.Get(listUrl), name));
        }
        finally { Scalar("delete from " + table + " where " + column + " = @p0", pid); }
    }

    /// <summary>A service provider's name and address with an apostrophe and a backslash are kept as typed, on add and on edit.</summary>
    [Fact]
    public void ServiceProvider_ApostropheAndBackslashKeptAsTyped()
    {
        Site site = new Site();
        string name = Unique("B O'Brien \\B"), address = "Unit 4\\B, D'Souza Road";
        Assert.Equal("success: Service provider was successfully created.",
            Message(site.Submit("AddServiceProvider.aspx?type=A&pid=&pgID=28", new Dictionary<string, string> { { "txtName", name }, { "txtAddress", address } })));
        object pid = Scalar("select serviceprovider_pid from tbl_serviceprovider where serviceprovidername = @p0 and address = @p1", name, address);
        Assert.NotNull(pid);
        Assert.Equal("success: Service provider was successfully updated.",
            Message(site.Submit("AddServiceProvider.aspx?type=E&pid=" + pid + "&pgID=28", new Dictionary<string, string> { { "txtName", name + "x" }, { "txtAddress", address } }, "Update")));
        Assert.Equal(address, Scalar("select address from tbl_serviceprovider where serviceprovider_pid = @p0 and serviceprovidername = @p1", pid, name + "x"));
    }

    /// <summary>Parties have no list page: the menu opens the Add page, which adds; the same name again is refused.</summary>
    [Fact]
    public void Party_AddFromMenu_EditKeepsName_DuplicateRefused()
    {
        Site site = new Site();
        string name = Unique("B party");
        Assert.Equal("success: Party was successfully created.",
            Message(site.Submit("FAMS/AddParty.aspx?pgID=30&lvl=1", new Dictionary<string, string> { { "txtName", name }, { "txtCity", "Pune" } })));
        Assert.Equal("alert: Party with same name already exists.",
            Message(site.Submit("FAMS/AddParty.aspx?pgID=30&lvl=1", new Dictionary<string, string> { { "txtName", name } })));

        // editing a party without renaming it is not taken for a duplicate of itself
        object pid = Scalar("select party_pid from tbl_party where partyname = @p0", name);
        string edit = "FAMS/AddParty.aspx?type=E&pid=" + pid + "&pgID=30";
        Assert.Contains("value=\"" + name + "\"", site.Get(edit));
        Assert.Equal("success: Party was successfully updated.",
            Message(site.Submit(edit, new Dictionary<string, string> { { "txtName", name }, { "txtCity", "Mumbai" } }, "Update")));
        Assert.Equal("Mumbai", Scalar("select city from tbl_party where party_pid = @p0", pid));
    }

    /// <summary>A party name with an apostrophe is saved as typed (the name's own quoting is not doubled again).</summary>
    [Fact]
    public void Party_NameWithAnApostropheSavedAsTyped()
    {
        string name = Unique("B D'Souza");
        Assert.Equal("success: Party was successfully created.",
            Message(new Site().Submit("FAMS/AddParty.aspx?pgID=30&lvl=1", new Dictionary<string, string> { { "txtName", name }, { "txtCity", "Pune" } })));
        Assert.Equal("Pune", Scalar("select city from tbl_party where partyname = @p0", name));
    }

    /// <summary>Currencies have no list page: the menu opens the Add page; a code already taken is refused.</summary>
    [Fact]
    public void Currency_AddFromMenu_DuplicateCodeRefused()
    {
        Site site = new Site();
        string code = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
        Assert.Equal("success: Currency was successfully created.",
            Message(site.Submit("AddCurrency.aspx?pgID=35&lvl=1", new Dictionary<string, string> { { "txtName", "B currency " + code }, { "txtCode", code } })));
        Assert.Equal("alert: Currency with same code already exists.",
            Message(site.Submit("AddCurrency.aspx?pgID=35&lvl=1", new Dictionary<string, string> { { "txtName", "B other " + code }, { "txtCode", code } })));
    }

    /// <summary>A vendor or currency name with an apostrophe that ends in a backslash is saved as typed.</summary>
    [Theory]
    [InlineData("AddVoucherVendor.aspx?type=A&pid=&pgID=27", "txtVoucherVendorName", "Vendor", "select count(*) from tbl_assetvouchervendor where assetvouchervendorname = @p0")]
    [InlineData("AddCurrency.aspx?pgID=35&lvl=1", "txtName", "Currency", "select count(*) from tbl_currency where currencyname = @p0")]
    public void NameEndingInABackslash_SavedAsTyped(string add, string nameField, string word, string count)
    {
        Site site = new Site();
        string code = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper(), name = "B O'Brien " + code + "\\";
        Assert.Equal("success: " + word + " was successfully created.",
            Message(site.Submit(add, new Dictionary<string, string> { { nameField, name }, { "txtCode", code } })));
        Assert.Equal(1L, Convert.ToInt64(Scalar(count, name)));
    }

    /// <summary>Ownership types are listed and viewed only: the view shows the type with Update disabled.</summary>
    [Fact]
    public void OwnershipType_ListAndView()
    {
        Site site = new Site();
        string[] lease = Row(site.Get("MasterOwnershipType.aspx?pgID=34&lvl=1"), "Lease");
        Assert.Equal("lease", lease[0]);
        string view = site.Get("AddOwnershipType.aspx?type=V&pid=lease&pgID=34");
        Assert.Contains("value=\"Lease\"", view);
        Assert.Matches("<input[^>]*name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled=\"disabled\"", view);
    }

    /// <summary>A reminder is added (its date in dd-mm-yyyy), edited and viewed; one without a date is saved with none.</summary>
    [Fact]
    public void Reminder_AddEditView()
    {
        Site site = new Site();
        string text = Unique("B reminder");
        Assert.Equal("success: Reminder was successfully set or attended.",
            Message(site.Submit("Reminder.aspx?type=A", new Dictionary<string, string> { { "txtDate", "25-12-2026" }, { "txtDescription", text } })));
        object id = Scalar("select reminder_pid from tbl_reminders where description = @p0 and reminder_date = '2026-12-25'", text);
        Assert.NotNull(id);

        Assert.Equal("success: Details for reminder were successfully updated.",
            Message(site.Submit("Reminder.aspx?type=E&id=" + id, new Dictionary<string, string> { { "txtDescription", text + " x" } }, "Update")));
        string view = site.Get("Reminder.aspx?type=V&id=" + id);
        Assert.Contains(text + " x", view);
        Assert.Contains("value=\"25-12-2026\"", view);
        Assert.DoesNotContain(P + "btnSubmit", view);

        string undated = Unique("B undated");
        Assert.Equal("success: Reminder was successfully set or attended.",
            Message(site.Submit("Reminder.aspx?type=A", new Dictionary<string, string> { { "txtDate", "" }, { "txtDescription", undated } })));
        Assert.Equal(DBNull.Value, Scalar("select reminder_date from tbl_reminders where description = @p0", undated));
    }

    /// <summary>The reminder centre (menu Reminders; Index's counts open it as ?type=R&amp;id=4) lists a miscellaneous reminder due today.</summary>
    [Fact]
    public void ReminderCentre_ListsDueReminder()
    {
        Site site = new Site();
        string text = Unique("B due");
        site.Submit("Reminder.aspx?type=A", new Dictionary<string, string> { { "txtDate", DateTime.Now.ToString("dd-MM-yyyy") }, { "txtDescription", text } });
        Assert.Contains(text, site.Get("ViewReminders.aspx?type=R&id=4&pgID=62"));
    }

    /// <summary>The reminder centre's Attended tab, a type chosen in its Type list, lists the attended reminders of that type only.</summary>
    [Fact]
    public void ReminderCentre_AttendedListsTheTypeChosen()
    {
        Site site = new Site();
        string misc = Unique("B attended"), insured = Unique("B insured");
        Scalar("insert into tbl_reminders(company_fid, description, isanswered, set_date, reminder_date, remindermaster_fid) select company_pid, @p0, 1, curdate(), curdate(), 4 from tbl_company where companycode = 'DEMO'; "
            + "insert into tbl_reminders(company_fid, description, isanswered, set_date, reminder_date, remindermaster_fid) select company_pid, @p1, 1, curdate(), curdate(), 2 from tbl_company where companycode = 'DEMO'", misc, insured);
        string page = site.Get("ViewReminders.aspx?type=R&id=4&pgID=62");
        page = site.Post("ViewReminders.aspx?type=R&id=4&pgID=62", page, new Dictionary<string, string> { { "__EVENTTARGET", P + "tabCourse" }, { "__EVENTARGUMENT", "7" } });
        Assert.Contains(insured, page);
        page = site.Post("ViewReminders.aspx?type=R&id=4&pgID=62", page, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlType" }, { "__EVENTARGUMENT", "" }, { P + "ddlType", "4" } });
        Assert.Contains(misc, page);
        Assert.DoesNotContain(insured, page);
    }

    /// <summary>With Between ticked, the Excise Certificate tab lists the assets with no certificate purchased in the range only, and the
    /// Attended tab, type Excise Certificate Pending, lists this company's attended reminders only.</summary>
    [Fact]
    public void ReminderCentre_ExciseBetweenAndAttendedKeepToTheCompany()
    {
        Site site = new Site();
        string code = Unique("B excise"), old = Unique("B excise old"), theirs = Unique("B theirs"), today = DateTime.Now.ToString("dd-MM-yyyy"), url = "ViewReminders.aspx?pgID=62";
        Scalar("insert into tbl_assetdetails(company_fid, assetcode, purchasedate) select company_pid, @p0, curdate() from tbl_company where companycode = 'DEMO' "
            + "union all select company_pid, @p3, curdate() - interval 1 year from tbl_company where companycode = 'DEMO'; "
            + "insert into tbl_epcg(assetdetail_fid, company_fid, isepcg) select assetdetail_pid, company_fid, 1 from tbl_assetdetails where assetcode in (@p0, @p3); "
            + "insert into tbl_reminders(company_fid, description, isanswered, set_date, reminder_date, remindermaster_fid) select company_pid, if(company_pid = @p2, @p1, @p0), 1, curdate(), curdate(), 7 "
            + "from tbl_company where companycode = 'DEMO' or company_pid = @p2", code, theirs, OwnCompany("BREMCO", "bremadmin", "brem-pw"), old);
        string page = site.Post(url, site.Get(url), new Dictionary<string, string> { { "__EVENTTARGET", P + "tabCourse" }, { "__EVENTARGUMENT", "5" }, { P + "chkDate", "on" }, { P + "txtFrom", today }, { P + "txtTo", today } });
        Assert.Contains(code, page);
        Assert.DoesNotContain(old, page);
        page = site.Post(url, site.Post(url, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "tabCourse" }, { "__EVENTARGUMENT", "7" } }),
            new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlType" }, { "__EVENTARGUMENT", "" }, { P + "ddlType", "7" } });
        Assert.Contains(code, page);
        Assert.DoesNotContain(theirs, page);
    }

    /// <summary>The home page's menu opens each of these pages in an MDI window under its page id.</summary>
    [Fact]
    public void Menu_OpensMastersBPages()
    {
        string home = HttpUtility.HtmlDecode(new Site().Home());
        foreach (string entry in new[] { "'26','MasterManufacturer.aspx'", "'27','MasterVoucherVendor.aspx'", "'28','MasterServiceProvider.aspx'",
            "'29','MstInsuranceAuthority.aspx'", "'30','FAMS/AddParty.aspx'", "'31','MasterMeasurementUnit.aspx'",
            "'34','MasterOwnershipType.aspx'", "'35','AddCurrency.aspx'" })
            Assert.Contains("MDI.Open(" + entry + ")", home);
    }

    /// <summary>The required-field checks (checkForm on Submit) name controls the add pages render under those ids.</summary>
    [Theory]
    [InlineData("AddManufacturer.aspx?type=A&pgID=26")]
    [InlineData("AddMeasurementUnit.aspx?type=A&pgID=31")]
    [InlineData("AddServiceProvider.aspx?type=A&pgID=28")]
    [InlineData("AddInsuranceAuthority.aspx?type=A&pgID=29")]
    [InlineData("AddVoucherVendor.aspx?type=A&pgID=27")]
    [InlineData("FAMS/AddParty.aspx?pgID=30")]
    [InlineData("AddCurrency.aspx?pgID=35")]
    public void AddPage_RequiredFieldChecksNameRenderedControls(string url)
    {
        string page = new Site().Get(url);
        Match check = Regex.Match(page, "onclick=\"return checkForm\\(([^\"]*)\\);\"");
        Assert.True(check.Success, "no checkForm on " + url);
        MatchCollection args = Regex.Matches(HttpUtility.HtmlDecode(check.Groups[1].Value), "'([^':]+):[^':]*::1'");
        Assert.NotEmpty(args);
        foreach (Match a in args) Assert.Contains("id=\"" + a.Groups[1].Value + "\"", page);
    }
}
