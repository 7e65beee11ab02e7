using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using MySql.Data.MySqlClient;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Transactions A (AMC, insurance, relocation, sale, discard, write-off, expired assets) through the
// running site on 127.0.0.1, logged in as the first company's admin (DEMO / Admin / 123). Assets are
// made directly in MariaDB (parameterised SQL) at a location of this file's own, given to the admin
// as AddUser gives locations, and put into a transaction as the asset picker (assetcommon.aspx) puts
// them: one details row per asset.
[Collection("web")]
public class TransactionsATests : IDisposable
{
    const string P = "ctl00$ContentPlaceHolder1$";

    // The assets a test made (asset, detail): removed after it, so the company stays under the
    // evaluation copy's 25-asset cap that the other tests' asset register meets.
    static readonly List<long[]> made = new List<long[]>();

    public void Dispose()
    {
        foreach (long[] m in made)
            Scalar("delete from tbl_assetcost where assetdetail_fid=@p1; delete from tbl_assetdetails where assetdetail_pid=@p1; delete from tbl_assets where asset_pid=@p0", m[0], m[1]);
        made.Clear();
    }

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; Location(); LogIn(WebSession.Password); }
        /// <summary>Logged in as the admin of company TAOWN (Own()), or of the given user's company, by the login page's form.</summary>
        public Site(long company, string user = OwnUser, string pwd = OwnPwd)
        {
            AllFields = true;
            LogInAs(user, pwd, company);
        }
        public string Post(string path, string page, Dictionary<string, string> values) { Html = page; return PostBack(values, path); }

        /// <summary>Opens path, sets the given fields (content names) and clicks the button.</summary>
        public string Click(string path, string button, string text, Dictionary<string, string> fields = null)
        {
            string page = Get(path);
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (fields != null) foreach (KeyValuePair<string, string> f in fields) values[f.Key.StartsWith("__") || f.Key.Contains("$") ? f.Key : P + f.Key] = f.Value;
            values[P + button] = text;
            return Post(path, page, values);
        }

        /// <summary>Checks the grid rows holding text and clicks the toolbar item at index (in the grid's command row).</summary>
        public string Toolbar(string path, int index, string text)
        {
            string page = Get(path);
            Dictionary<string, string> values = new Dictionary<string, string> {
                { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", index.ToString() } };
            foreach (Match r in Regex.Matches(page, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
                if (r.Value.Contains(">" + text + "<"))
                    values[Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value] = "on";
            return Post(path, page, values);
        }
    }

    static string Message(string page)
    {
        Match m = Regex.Match(page, "showActionMessage\\('((?:[^'\\\\]|\\\\.)*)','([^']*)'");
        return m.Success ? m.Groups[2].Value + ": " + m.Groups[1].Value.Replace("\\'", "'") : "(no message)";
    }

    static string Unique(string name) { return name + Guid.NewGuid().ToString("N").Substring(0, 8); }

    static long Company() { return Convert.ToInt64(Scalar("select company_pid from tbl_company where companycode=@p0", WebSession.Company)); }

    static long Id(string sql, params object[] args) { return Convert.ToInt64(Scalar(sql, args)); }

    /// <summary>The location "TA location", among the admin's locations (the session reads them at login).</summary>
    static long Location(string name = "TA location")
    {
        long c = Company();
        object id = Scalar("select location_pid from tbl_location where locationname=@p1 and company_fid=@p0", c, name);
        long loc = id == null ? Id("insert into tbl_location(locationname, location_ParentId, company_fid) values (@p1, 0, @p0); select last_insert_id()", c, name) : Convert.ToInt64(id);
        Scalar("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where username=@p1 and company_fid=@p2 and concat(',',locations,',') not like concat('%,',@p0,',%')", loc, WebSession.User, c);
        return loc;
    }

    /// <summary>An asset at "TA location" with one detail of the given code and a cost in the Companies Act book; its detail id.</summary>
    static long NewAsset(string code, string expiry = null, string location = "TA location")
    {
        long c = Company();
        long asset = Id("insert into tbl_assets(assetdescription, location_fid, company_fid) values (@p0, @p1, @p2); select last_insert_id()", "TA asset " + code, Location(location), c);
        long detail = Id("insert into tbl_assetdetails(asset_fid, assetcode, assetdetaildescription, assettype_fid, purchasedate, estimatedlifeexpirydate, company_fid) values (@p0, @p1, @p2, 'ind', '2020-04-01', @p3, @p4); select last_insert_id()",
            asset, code, "TA detail " + code, expiry, c);
        Scalar("insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid) values (@p0, 'Book2', 1000, 0, '2020-04-01', @p1)", detail, c);
        made.Add(new[] { asset, detail });
        return detail;
    }

    /// <summary>The record's details row for the asset, as assetcommon.aspx writes it.</summary>
    static void AddDetail(string table, string parentCol, long parent, long detail)
    {
        Scalar("insert into " + table + "(" + parentCol + ", assetdetail_fid, company_fid) values (@p0, @p1, @p2)", parent, detail, Company());
    }

    /// <summary>The asset picker as the Add page opens it (assetcommon.aspx?name&amp;id): Search finds the asset, Submit adds the checked row.</summary>
    static void Pick(Site site, string name, long id, string code)
    {
        string path = "assetcommon.aspx?type=Transaction&name=" + name + "&id=" + id;
        string page = site.Click(path, "btnSearch", "Search", new Dictionary<string, string> { { "txtSearch", code } });
        Match row = Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*>" + code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
        Assert.True(row.Success, "picker lists " + code);
        page = site.Post(path, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "RadToolBar1" }, { "__EVENTARGUMENT", "0" }, { P + "txtSearch", code },
            { HttpUtility.HtmlDecode(Regex.Match(row.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value), "on" } });
        Assert.Matches("name=\"" + Regex.Escape(P) + "hdnSuccess\"[^>]*value=\"1\"|value=\"1\"[^>]*name=\"" + Regex.Escape(P) + "hdnSuccess\"", page);
    }

    /// <summary>The name of a grid row's template box (e.g. txtamcvalue) in the row holding text.</summary>
    /// <summary>A relocation challan made on AddAssetRelocation, then the asset searched on its RelocationCommon page
    /// (common) to move into an existing asset: the page with the found rows.</summary>
    static string SearchToRelocate(Site site, string challan, string code, out string common)
    {
        site.Click("AddAssetRelocation.aspx?type=A&pgID=52", "btnSubmit", "Submit", new Dictionary<string, string> { { "txtChallanNo", challan }, { "txtDate", "01-07-2026" } });
        common = "RelocationCommon.aspx?relocateid=" + Id("select assetrelocation_pid from tbl_assetrelocation where assetrelocationchallanno=@p0", challan) + "&pgID=52";
        return site.Click(common, "btnSearch", "Search", new Dictionary<string, string> { { "txtSearch", code }, { "mode", "rdoAddExist" } });
    }

    /// <summary>The asset moved under a new challan into the existing asset target at location (with the new asset
    /// user, where one is given), as RelocationCommon's Submit moves it; the relocation's id.</summary>
    static long RelocateIntoExisting(Site site, string challan, string code, long location, long target, long newUser = 0)
    {
        string common, page = SearchToRelocate(site, challan, code, out common), box = BoxIn(page, code, "chkAsset");
        page = site.Post(common, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlLocationExist" }, { P + "mode", "rdoAddExist" }, { P + "ddlLocationExist", location.ToString() } });
        var submit = new Dictionary<string, string> { { box, "on" }, { P + "mode", "rdoAddExist" }, { P + "ddlAsset", target.ToString() }, { P + "btnSubmit", "Submit" } };
        if (newUser != 0) submit[P + "ddlUsers"] = newUser.ToString();
        page = site.Post(common, page, submit);
        Assert.Equal("success: Asset were successfully relocated.", Message(page));
        return Id("select assetrelocation_pid from tbl_assetrelocation where assetrelocationchallanno=@p0", challan);
    }

    static string BoxIn(string page, string text, string box)
    {
        foreach (Match r in Regex.Matches(page, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
            if (r.Value.Contains(">" + text + "<")) return HttpUtility.HtmlDecode(Regex.Match(r.Value, "name=\"([^\"]*\\$" + box + ")\"").Groups[1].Value);
        return null;
    }

    /// <summary>
    /// AMC: added on AddAssetAmc (?type=A), shown on the list; an asset in it gets its AMC value on
    /// Update, not above the AMC amount; the list refuses to delete an AMC that holds assets; the
    /// asset is taken out on the Add page, then the list deletes the AMC.
    /// </summary>
    [Fact]
    public void Amc_AddValueAndDelete()
    {
        Site site = new Site();
        string doc = Unique("TA-AMC-"), code = Unique("TAA");
        Assert.Equal("success: Assest AMC was successfully created.", Message(site.Click("AddAssetAmc.aspx?type=A&pgID=50", "btnSubmit", "Submit",
            new Dictionary<string, string> { { "txtDocNo", doc }, { "txtDocDate", "01-04-2026" }, { "txtFrom", "01-04-2026" }, { "txtTo", "31-03-2027" }, { "txtAmount", "1000" }, { "ddlServiceProvider", Master("serviceprovider", doc) } })));
        long amc = Id("select assetamc_pid from tbl_assetamc where amcdocno=@p0", doc);
        Assert.Contains(">" + doc + "<", site.Get("AssetAmc.aspx?pgID=50"));

        AddDetail("tbl_assetamcdetails", "assetamc_fid", amc, NewAsset(code));
        string edit = "AddAssetAmc.aspx?type=E&pid=" + amc + "&pgID=50";
        string page = site.Get(edit);
        Assert.Contains("value=\"" + doc + "\"", page);
        string box = BoxIn(page, code, "txtamcvalue");
        site.Click(edit, "btnSubmit", "Update", new Dictionary<string, string> { { box, "400" } });
        Assert.Equal(400.0, Convert.ToDouble(Scalar("select assetamcvalue from tbl_assetamcdetails where assetamc_fid=@p0", amc)));
        Assert.Equal("alert: Sum of asset amc cannot be greater than total amc",
            Message(site.Click(edit, "btnSubmit", "Update", new Dictionary<string, string> { { box, "1500" } })));
        Assert.Equal(400.0, Convert.ToDouble(Scalar("select assetamcvalue from tbl_assetamcdetails where assetamc_fid=@p0", amc)));

        Assert.Equal("alert: You can not delete this AMC record.", Message(site.Toolbar("AssetAmc.aspx?pgID=50", 3, doc)));
        site.Toolbar(edit, 1, code);
        Assert.Equal(0L, Id("select count(*) from tbl_assetamcdetails where assetamc_fid=@p0", amc));
        Assert.Equal("success: Asset AMC was successfully deleted.", Message(site.Toolbar("AssetAmc.aspx?pgID=50", 3, doc)));
        Assert.DoesNotContain(">" + doc + "<", site.Get("AssetAmc.aspx?pgID=50"));
    }

    /// <summary>The AMC list's Delete with no row checked asks for a record (it read the first selected row of none and failed).</summary>
    [Fact]
    public void Amc_DeleteWithNoRowCheckedAsksForARecord()
    {
        Assert.Equal("alert: Please select a record to delete...", Message(new Site().Toolbar("AssetAmc.aspx?pgID=50", 3, "no row holds this")));
    }

    /// <summary>
    /// The AMC's asset picker shows an asset's cost less its write-off where the asset has no parts (the parts'
    /// write-off sum was null, so the asset's own write-off was dropped and the full cost shown).
    /// </summary>
    [Fact]
    public void Amc_PickerShowsTheCostLessTheWriteOff()
    {
        Site site = new Site();
        string doc = Unique("TAW-AMC-"), code = Unique("TAW");
        long detail = NewAsset(code);
        site.Click("AddAssetAmc.aspx?type=A&pgID=50", "btnSubmit", "Submit",
            new Dictionary<string, string> { { "txtDocNo", doc }, { "txtDocDate", "01-04-2026" }, { "txtFrom", "01-04-2026" }, { "txtTo", "31-03-2027" }, { "txtAmount", "1000" }, { "ddlServiceProvider", Master("serviceprovider", doc) } });
        long amc = Id("select assetamc_pid from tbl_assetamc where amcdocno=@p0", doc);
        long wo = Id("insert into tbl_assetwriteoff(assetwriteoffdate, assetwriteoffremarks, type, company_fid) values ('2026-05-01', @p0, 'W', @p1); select last_insert_id()", doc, Company());
        Scalar("insert into tbl_assetwriteoffdetails(assetwriteoff_fid, assetdetail_fid, assetwriteoffvalue, company_fid) values (@p0, @p1, 100, @p2)", wo, detail, Company());
        try
        {
            string page = site.Click("assetcommon.aspx?type=Transaction&name=Amc&id=" + amc, "btnSearch", "Search", new Dictionary<string, string> { { "txtSearch", code } });
            Match row = Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*>" + code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
            Assert.True(row.Success, "picker lists " + code);
            Assert.Matches(">900(\\.0+)?<", row.Value);
        }
        finally
        {
            Scalar("delete from tbl_assetwriteoffdetails where assetwriteoff_fid=@p0; delete from tbl_assetwriteoff where assetwriteoff_pid=@p0; delete from tbl_assetamc where assetamc_pid=@p1", wo, amc);
        }
    }

    /// <summary>A service provider or insurance authority (the Add page asks for one); its id.</summary>
    static string Master(string kind, string name)
    {
        return Id("insert into tbl_" + kind + "(" + kind + "name, company_fid) values (@p0, @p1); select last_insert_id()", name, Company()).ToString();
    }

    /// <summary>A party named name; its id (the sale list and page read the party's name).</summary>
    static long Party(string name)
    {
        return Id("insert into tbl_party(partyname, company_fid) values (@p0, @p1); select last_insert_id()", name, Company());
    }

    // list page and menu id, add page, the record's fields, its table, key and remarks column, details table and
    // its parent column, the template box of the asset's value and the value column, the messages
    public static IEnumerable<object[]> Disposals()
    {
        yield return new object[] { "AssetSale.aspx?pgID=53", "AddAssetSale.aspx", "txtDate", "tbl_assetsale", "assetsale_pid", "assetsaleremarks",
            "tbl_assetsaledetails", "assetsale_fid", "txtsalevalue", "assetsalevalue",
            "Asset Sale was successfully inserted.", "You can not delete this Sale record.", null, "Sale" };
        yield return new object[] { "AssetDiscard.aspx?pgID=54", "AddAssetDiscard.aspx", "txtDate", "tbl_assetdiscard", "assetdiscard_pid", "assetdiscardremarks",
            "tbl_assetdiscarddetails", "assetdiscard_fid", null, null,
            "Discard Data was successfully inserted.", "You can not delete this Discard record.", "Discard data and its relative data was successfully deleted.", "Discard" };
        yield return new object[] { "AssetWriteOff.aspx?pgID=55", "AddAssetwriteOff.aspx", "txtDate", "tbl_assetwriteoff", "assetwriteoff_pid", "assetwriteoffremarks",
            "tbl_assetwriteoffdetails", "assetwriteoff_fid", "txtAssetWriteOffvalue", "assetwriteoffvalue",
            "asset Write Off was successfully inserted.", "You can not delete this Write-off record since it contains records.", null, "WriteOff" };
    }

    static Dictionary<string, string> DisposalFields(string add, string date, string remarks)
    {
        Dictionary<string, string> f = new Dictionary<string, string> { { "txtDate", date }, { "txtRemarks", remarks } };
        if (add == "AddAssetSale.aspx") { f["ddlParty"] = Party(remarks + " party").ToString(); f["txtVNo"] = remarks; }
        if (add == "AddAssetwriteOff.aspx") f["ddlCommon"] = "W";
        return f;
    }

    /// <summary>
    /// Sale, discard and write-off (in 2061, a year no test locks): the record is added on its Add page, an asset picked for it on
    /// assetcommon.aspx shows on the list (and its value, where the page has one, is saved on Update); the list refuses to delete a
    /// record that holds assets; the Add page takes the asset out, then the list deletes the record (the sale
    /// and write-off lists show only records holding assets at the user's locations: there it leaves the list).
    /// </summary>
    [Theory]
    [MemberData(nameof(Disposals))]
    public void Disposal_AddAssetListDelete(string list, string add, string dateField, string table, string key, string remarksCol,
        string detailTable, string parentCol, string valueBox, string valueCol, string added, string refused, string deleted, string picker)
    {
        Site site = new Site();
        string remarks = Unique("TA-D-"), code = Unique("TAD");
        Assert.Equal("success: " + added, Message(site.Click(add + "?type=A&pgID=55", "btnSubmit", "Submit", DisposalFields(add, "15-06-2061", remarks))));
        long id = Id("select " + key + " from " + table + " where " + remarksCol + "=@p0", remarks);
        NewAsset(code);
        Pick(site, picker, id, code);
        Assert.Contains(">" + remarks + "<", site.Get(list));
        // the asset's history, as the code records it: the audit trail names the asset added to the record
        Assert.Equal(1L, Id("select count(*) from tbl_trackchanges where modtype like concat('Details for % with assetcode ', @p0, ' is added.')", code));

        string edit = add + "?type=E&pid=" + id + "&pgID=55";
        string page = site.Get(edit);
        Assert.Contains(">" + code + "<", page);
        if (valueBox != null)
        {
            site.Click(edit, "btnSubmit", "Update", new Dictionary<string, string> { { BoxIn(page, code, valueBox), "600" } });
            Assert.Equal(600.0, Convert.ToDouble(Scalar("select " + valueCol + " from " + detailTable + " where " + parentCol + "=@p0", id)));
        }

        Assert.Equal("alert: " + refused, Message(site.Toolbar(list, 3, remarks)));
        site.Toolbar(edit, 1, code);
        Assert.Equal(0L, Id("select count(*) from " + detailTable + " where " + parentCol + "=@p0", id));
        if (deleted == null)
            Assert.DoesNotContain(">" + remarks + "<", site.Get(list));
        else
        {
            Assert.Equal("success: " + deleted, Message(site.Toolbar(list, 3, remarks)));
            Assert.Equal(0L, Id("select count(*) from " + table + " where " + key + "=@p0", id));
        }
    }

    /// <summary>A locked period (1-4-1990 to 31-3-1991, Companies Act book) that no other test uses.</summary>
    static void LockedPeriod()
    {
        long c = Company();
        if (Id("select count(*) from tbl_periods where company_fid=@p0 and periodfrom='1990-04-01' and periodlocked=1", c) == 0)
            Scalar("insert into tbl_periods(book_fid, company_fid, periodfrom, periodto, periodlocked) values ('Book2', @p0, '1990-04-01', '1991-03-31', 1)", c);
    }

    public static IEnumerable<object[]> LockedPages()
    {
        yield return new object[] { "AssetSale.aspx?pgID=53", "AddAssetSale.aspx", "insert into tbl_party(partyname, company_fid) values (@p0, @p1); insert into tbl_assetsale(assetsaledate, assetsaleremarks, party_fid, company_fid) values ('1990-06-15', @p0, last_insert_id(), @p1); select last_insert_id()", "tbl_assetsaledetails", "assetsale_fid", "tbl_assetsale", "assetsaleremarks" };
        yield return new object[] { "AssetDiscard.aspx?pgID=54", "AddAssetDiscard.aspx", "insert into tbl_assetdiscard(assetdiscarddate, assetdiscardremarks, company_fid) values ('1990-06-15', @p0, @p1); select last_insert_id()", "tbl_assetdiscarddetails", "assetdiscard_fid", "tbl_assetdiscard", "assetdiscardremarks" };
        yield return new object[] { "AssetWriteOff.aspx?pgID=55", "AddAssetwriteOff.aspx", "insert into tbl_assetwriteoff(assetwriteoffdate, assetwriteoffremarks, type, company_fid) values ('1990-06-15', @p0, 'W', @p1); select last_insert_id()", "tbl_assetwriteoffdetails", "assetwriteoff_fid", "tbl_assetwriteoff", "assetwriteoffremarks" };
    }

    /// <summary>
    /// A date in a locked period: the Add page refuses to save, an existing record of that date opens
    /// with Submit disabled and "Period Is locked...", and the list refuses to delete it.
    /// </summary>
    [Theory]
    [MemberData(nameof(LockedPages))]
    public void LockedPeriod_BlocksSaveEditDelete(string list, string add, string insert, string detailTable, string parentCol, string table, string remarksCol)
    {
        LockedPeriod();
        Site site = new Site();
        string remarks = Unique("TA-L-");
        Assert.Equal("alert: Record cannot be added for locked period...", Message(site.Click(add + "?type=A&pgID=55", "btnSubmit", "Submit", DisposalFields(add, "15-06-1990", remarks))));
        Assert.Equal(0L, Id("select count(*) from " + table + " where " + remarksCol + "=@p0", remarks));

        long id = Id(insert, remarks, Company());
        AddDetail(detailTable, parentCol, id, NewAsset(Unique("TAL")));
        string page = site.Get(add + "?type=E&pid=" + id + "&pgID=55");
        Assert.Equal("alert: Period Is locked...", Message(page));
        Assert.Matches("<input[^>]*name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled=\"disabled\"", page);
        Assert.Equal("alert: Record cannot be deleted for the locked period...", Message(site.Toolbar(list, 3, remarks)));
        Assert.Equal(1L, Id("select count(*) from " + table + " where " + remarksCol + "=@p0", remarks));
    }

    /// <summary>
    /// Relocation: a challan added on AddAssetRelocation; RelocationCommon lists the assets, and an asset
    /// checked there moves into an existing asset at another location (its detail now belongs to that
    /// asset), or as a new asset made there; the relocation page shows a moved asset and restores it;
    /// the list refuses to delete a challan that still holds a moved asset, and deletes it once none is left.
    /// </summary>
    [Fact]
    public void Relocation_MoveRestoreDelete()
    {
        Location("TA location 2");
        Site site = new Site();
        string challan = Unique("TA-R-"), code = Unique("TAR"), target = Unique("TAT");
        long detail = NewAsset(code);
        long oldAsset = Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", detail);
        long newAsset = Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", NewAsset(target, null, "TA location 2"));
        Assert.Equal("alert: Relocation  was successfully created.", Message(site.Click("AddAssetRelocation.aspx?type=A&pgID=52", "btnSubmit", "Submit",
            new Dictionary<string, string> { { "txtChallanNo", challan }, { "txtDate", "01-07-2026" }, { "txtTransport", "Truck" }, { "txtRemarks", "TA" } })));
        long reloc = Id("select assetrelocation_pid from tbl_assetrelocation where assetrelocationchallanno=@p0", challan);

        string common = "RelocationCommon.aspx?relocateid=" + reloc + "&pgID=52";
        // the checked radio button (move into an existing asset) posts as a browser posts it
        string page = site.Click(common, "btnSearch", "Search", new Dictionary<string, string> { { "txtSearch", code }, { "mode", "rdoAddExist" } });
        string box = BoxIn(page, code, "chkAsset");
        Assert.NotNull(box);
        page = site.Post(common, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlLocationExist" }, { P + "mode", "rdoAddExist" }, { P + "ddlLocationExist", Location("TA location 2").ToString() } });
        Assert.Contains("value=\"" + newAsset + "\"", page);
        page = site.Post(common, page, new Dictionary<string, string> { { box, "on" }, { P + "mode", "rdoAddExist" }, { P + "ddlAsset", newAsset.ToString() }, { P + "btnSubmit", "Submit" } });
        Assert.Equal("success: Asset were successfully relocated.", Message(page));
        Assert.Equal(newAsset, Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", detail));

        // moved as a new asset: the asset is made at the new location and the detail belongs to it
        string code2 = Unique("TAR"), described = Unique("TA new asset ");
        long detail2 = NewAsset(code2);
        page = site.Click(common, "btnSearch", "Search", new Dictionary<string, string> { { "txtSearch", code2 }, { "mode", "rdoNewAsset" } });
        page = site.Post(common, page, new Dictionary<string, string> { { BoxIn(page, code2, "chkAsset"), "on" }, { P + "mode", "rdoNewAsset" },
            { P + "ddlDataLocation", Location("TA location 2").ToString() }, { P + "txtDescription", described }, { P + "btnSubmitAsset", "Submit" } });
        Assert.Equal("success: Asset were successfully relocated.", Message(page));
        Assert.Equal(Location("TA location 2"), Id("select location_fid from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where assetdetail_pid=@p0 and assetdescription=@p1 and tbl_assets.newasset=1", detail2, described));

        string edit = "AddAssetRelocation.aspx?type=E&pid=" + reloc + "&pgID=52";
        page = site.Get(edit);
        Assert.Contains(">" + code + "<", page);
        long row = Id("select assetrelocationdetail_pid from tbl_assetrelocationdetails where assetrelocation_fid=@p0 and assetdetail_fid=@p1", reloc, detail);
        Assert.Equal("success: Relocated assets were successfully restored.", Message(site.Post(edit, page, new Dictionary<string, string> {
            { P + "GridExtender1", "|PostData|dgIntermediate{" + row + "####,}" }, { P + "btnDelete", "Restore" } })));
        Assert.Equal(oldAsset, Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", detail));

        page = site.Get("AssetRelocation.aspx?pgID=52");
        Assert.Contains(">" + challan + "<", page);
        Assert.Equal("alert: Cannot delete relocation, it contains details.", Message(site.Post("AssetRelocation.aspx?pgID=52", page, new Dictionary<string, string> {
            { P + "GridExtender1", "|PostData|dgData{" + reloc + "####,}" }, { P + "btnDelete", "Delete" } })));
        page = site.Get(edit);
        long row2 = Id("select assetrelocationdetail_pid from tbl_assetrelocationdetails where assetrelocation_fid=@p0 and assetdetail_fid=@p1", reloc, detail2);
        site.Post(edit, page, new Dictionary<string, string> { { P + "GridExtender1", "|PostData|dgIntermediate{" + row2 + "####,}" }, { P + "btnDelete", "Restore" } });
        page = site.Get("AssetRelocation.aspx?pgID=52");
        Assert.Equal("alert: Relocation was successfully deleted.", Message(site.Post("AssetRelocation.aspx?pgID=52", page, new Dictionary<string, string> {
            { P + "GridExtender1", "|PostData|dgData{" + reloc + "####,}" }, { P + "btnDelete", "Delete" } })));
        Assert.DoesNotContain(">" + challan + "<", site.Get("AssetRelocation.aspx?pgID=52"));
    }

    /// <summary>
    /// Insurance: added on AddInsurance, shown on the list, opened read-only (?type=V: Submit disabled),
    /// a second policy document with the same number is refused; the list deletes it once it holds no asset.
    /// </summary>
    [Fact]
    public void Insurance_AddViewDuplicateDelete()
    {
        Site site = new Site();
        string doc = Unique("TA-INS-");
        Dictionary<string, string> fields = new Dictionary<string, string> { { "txtDocNo", doc }, { "txtDocDt", "01-04-2026" }, { "txtPolicyNo", "P" + doc },
            { "txtFrom", "01-04-2026" }, { "txtUpTo", "31-03-2027" }, { "txtValue", "50000" }, { "txtPremium", "700" }, { "ddlInsuranceAuthority", Master("insuranceauthority", doc) } };
        Assert.Equal("success: Insurance was successfully created.", Message(site.Click("AddInsurance.aspx?type=A&pgID=51", "btnSubmit", "Submit", fields)));
        long id = Id("select assetinsurance_pid from tbl_assetinsurance where assetinsurancedocno=@p0", doc);
        Assert.Contains(">" + doc + "<", site.Get("AssetInsurance.aspx?pgID=51"));

        string view = site.Get("AddInsurance.aspx?type=V&pid=" + id + "&pgID=51");
        Assert.Contains("value=\"P" + doc + "\"", view);
        Assert.Matches("<input[^>]*name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled=\"disabled\"", view);
        Assert.Equal("alert: Asset Insurance  with same Document No. already exists.", Message(site.Click("AddInsurance.aspx?type=A&pgID=51", "btnSubmit", "Submit", fields)));
        Assert.Equal(1L, Id("select count(*) from tbl_assetinsurance where assetinsurancedocno=@p0", doc));

        // an asset picked for the policy gets its insured value on Update, not above the policy's value;
        // the list refuses to delete a policy holding assets until the Add page takes the asset out
        string code = Unique("TAI"), edit = "AddInsurance.aspx?type=E&pid=" + id + "&pgID=51";
        NewAsset(code);
        Pick(site, "Insurance", id, code);
        string box = BoxIn(site.Get(edit), code, "txtinsurancevalue");
        site.Click(edit, "btnSubmit", "Update", new Dictionary<string, string> { { box, "20000" } });
        Assert.Equal(20000.0, Convert.ToDouble(Scalar("select assetinsurancevalue from tbl_assetinsurancedetails where assetinsurance_fid=@p0", id)));
        Assert.Equal("alert: Sum of asset premium cannot be greater than total premium",
            Message(site.Click(edit, "btnSubmit", "Update", new Dictionary<string, string> { { box, "60000" } })));
        Assert.Equal("alert: You can not delete this Insurance record.", Message(site.Toolbar("AssetInsurance.aspx?pgID=51", 3, doc)));
        site.Toolbar(edit, 1, code);
        Assert.Equal("success: Insurance was successfully deleted.", Message(site.Toolbar("AssetInsurance.aspx?pgID=51", 3, doc)));
        Assert.DoesNotContain(">" + doc + "<", site.Get("AssetInsurance.aspx?pgID=51"));
    }

    /// <summary>
    /// Filter and report: SubFilterAmc puts the document number into Session["Reports"]; the list bound
    /// from it (hdnSubFilter 1) shows that AMC alone. As a report page (?type=R) the list puts the
    /// chosen report and the checked AMC into Session["Reports"] (hdnClose 2), and Print.aspx prints that AMC.
    /// </summary>
    [Fact]
    public void Amc_FilterAndReport()
    {
        Site site = new Site();
        string a = Unique("TA-F-"), b = Unique("TA-F-");
        foreach (string doc in new[] { a, b })
            site.Click("AddAssetAmc.aspx?type=A&pgID=50", "btnSubmit", "Submit", new Dictionary<string, string> {
                { "txtDocNo", doc }, { "txtDocDate", "01-05-2026" }, { "txtFrom", "01-05-2026" }, { "txtTo", "30-04-2027" }, { "txtAmount", "100" }, { "ddlServiceProvider", Master("serviceprovider", doc) } });

        site.Get("AssetAmc.aspx?type=R&pgID=50");
        site.Click("SubFilterAmc.aspx", "btnSubmit", "Submit", new Dictionary<string, string> { { "txtDocNo", a } });
        string page = site.Get("AssetAmc.aspx?type=R&pgID=50");
        page = site.Post("AssetAmc.aspx?type=R&pgID=50", page, new Dictionary<string, string> { { P + "hdnSubFilter", "1" }, { "__EVENTTARGET", P + "dgData" }, { "__EVENTARGUMENT", "Page$0" } });
        Assert.Contains(">" + a + "<", page);
        Assert.DoesNotContain(">" + b + "<", page);

        string select = HttpUtility.HtmlDecode(Regex.Match(page, "<select[^>]*name=\"([^\"]*ddlReportType)\"").Groups[1].Value);
        Dictionary<string, string> values = new Dictionary<string, string> { { select, "CRAMC_Without_Details.rpt" }, { P + "btnSetSession", "Set report" } };
        foreach (Match r in Regex.Matches(page, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
            if (r.Value.Contains(">" + a + "<")) values[Regex.Match(r.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value] = "on";
        page = site.Post("AssetAmc.aspx?type=R&pgID=50", page, values);
        Assert.Matches("name=\"" + Regex.Escape(P) + "hdnClose\"[^>]*value=\"2\"|value=\"2\"[^>]*name=\"" + Regex.Escape(P) + "hdnClose\"", page);
        string file = HttpUtility.HtmlDecode(Regex.Match(site.Get("Print.aspx"), "id=\"hdnFile\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        string report = new System.Net.WebClient().DownloadString(WebSession.Site + "temp/" + file);
        Assert.Contains(a, report);
        Assert.DoesNotContain(b, report);
    }

    /// <summary>
    /// Expired assets (?Pagecall=writeoffvalue): for a period of the Companies Act book an asset whose life
    /// ended before it is listed with its WDV to transfer; "Transfer to General Reserve" on the checked
    /// asset writes a reserve write-off of that value, and the asset leaves the list.
    /// </summary>
    [Fact]
    public void ExpiredAssets_WriteOffToReserve()
    {
        long c = Company();
        if (Id("select count(*) from tbl_periods where book_fid='Book2' and company_fid=@p0 and periodfrom='2035-04-01'", c) == 0)
            Scalar("insert into tbl_periods(book_fid, company_fid, periodfrom, periodto, periodlocked) values ('Book2', @p0, '2035-04-01', '2036-03-31', 0)", c);
        long period = Id("select period_pid from tbl_periods where book_fid='Book2' and company_fid=@p0 and periodfrom='2035-04-01'", c);
        string code = Unique("TAE");
        long detail = NewAsset(code, "2030-01-01");
        long category = Id("insert into tbl_assetcategory(assetcategoryname, company_fid) values (@p0, @p1); select last_insert_id()", "TA cat " + code, c);
        Scalar("update tbl_assets set assetcategory_fid=@p0 where asset_pid=(select asset_fid from tbl_assetdetails where assetdetail_pid=@p1)", category, detail);

        Site site = new Site();
        string path = "ShowExpiredAssets.aspx?Pagecall=writeoffvalue&pgID=56";
        string page = site.Get(path);
        page = site.Post(path, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "ddlPeriod" }, { P + "ddlBook", "Book2" }, { P + "ddlPeriod", period.ToString() } });
        Match row = Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*>" + code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
        Assert.True(row.Success);
        Assert.Contains(">1000<", row.Value);

        page = site.Post(path, page, new Dictionary<string, string> { { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", "0" },
            { HttpUtility.HtmlDecode(Regex.Match(row.Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value), "on" } });
        Assert.Equal("alert: successfully created.", Message(page));
        Assert.Equal(1000.0, Convert.ToDouble(Scalar("select assetwriteoffvalue from tbl_assetwriteoffdetails d join tbl_assetwriteoff w on assetwriteoff_pid=assetwriteoff_fid where assetdetail_fid=@p0 and isreserves=1 and assetwriteoffdate='2035-04-01'", detail)));
        Assert.DoesNotContain(">" + code + "<", page);
    }

    /// <summary>A write-off to reserve opens with its Update button disabled (its date in no locked period).</summary>
    [Fact]
    public void ReservedWriteOffOpensWithUpdateDisabled()
    {
        long w = Id("insert into tbl_assetwriteoff(assetwriteoffdate, assetwriteoffremarks, type, isreserves, company_fid) values ('1990-06-15', 'TA reserve', 'W', 1, @p0); select last_insert_id()", Company());
        string page = new Site().Get("AddAssetwriteOff.aspx?type=E&pid=" + w + "&pgID=55");
        Scalar("delete from tbl_assetwriteoff where assetwriteoff_pid=@p0", w);
        Assert.Matches("name=\"" + Regex.Escape(P) + "btnSubmit\"[^>]*disabled", page);
    }

    /// <summary>
    /// Sale: SubFilterSales narrows the list to one party's sales (Session["Reports"]); on the Add page
    /// "Export" puts the sale's assets into the session for Download.aspx (Excel), and "Profit/Loss"
    /// refuses a sale date (1905) for which the book has no period and sub-period.
    /// </summary>
    [Fact]
    public void Sale_FilterExportProfitLoss()
    {
        Site site = new Site();
        long c = Company();
        string a = Unique("TA-S-"), b = Unique("TA-S-"), code = Unique("TAS");
        long partyA = Party(a), partyB = Party(b), detail = NewAsset(code);
        long saleA = Id("insert into tbl_assetsale(assetsaledate, assetsaleremarks, party_fid, company_fid) values ('1905-06-15', @p0, @p1, @p2); select last_insert_id()", a, partyA, c);
        long saleB = Id("insert into tbl_assetsale(assetsaledate, assetsaleremarks, party_fid, company_fid) values ('1905-06-15', @p0, @p1, @p2); select last_insert_id()", b, partyB, c);
        AddDetail("tbl_assetsaledetails", "assetsale_fid", saleA, detail);
        AddDetail("tbl_assetsaledetails", "assetsale_fid", saleB, NewAsset(Unique("TAS")));

        site.Get("AssetSale.aspx?pgID=53");
        site.Click("SubFilterSales.aspx", "btnSubmit", "Submit", new Dictionary<string, string> { { "ddlParty", partyA.ToString() } });
        string page = site.Get("AssetSale.aspx?pgID=53");
        page = site.Post("AssetSale.aspx?pgID=53", page, new Dictionary<string, string> { { P + "hdnSubFilter", "1" }, { "__EVENTTARGET", P + "dgData" }, { "__EVENTARGUMENT", "Page$0" } });
        Assert.Contains(">" + a + "<", page);
        Assert.DoesNotContain(">" + b + "<", page);

        string edit = "AddAssetSale.aspx?type=E&pid=" + saleA + "&pgID=53";
        string ex = site.Toolbar(edit, 5, "(none)");
        Assert.Contains("Download.aspx?IsFile=0&Type=Excel&FileName=AssetSaleDetails", ex);
        site.Get("Download.aspx?IsFile=0&Type=Excel&FileName=AssetSaleDetails");
        string xls = site.PostBack(new Dictionary<string, string> { { "Button1", "Download" } });
        Assert.StartsWith("Asset Code\tAsset Desc", xls);
        Assert.Contains(code, xls);
        Assert.Equal("alert: Period & SubPeriod  does not exist", Message(site.Toolbar(edit, 4, "(none)")));
    }

    // filter page, its fields ({0}: the wanted record's text), list, the insert making a record with text @p0 (@p1: a
    // second value that tells the two apart), the wanted and the other record's second value
    public static IEnumerable<object[]> Filters()
    {
        yield return new object[] { "SubFilterInsurance.aspx", "txtPolicyNo={0}", "AssetInsurance.aspx?pgID=51",
            "insert into tbl_assetinsurance(assetinsurancedocno, policyno, assetinsurancedocdate, company_fid) values (@p0, @p0, @p1, 1)", "2026-05-01", "2026-05-01" };
        yield return new object[] { "SubFilterRelocation.aspx", "txtChallanNo={0}", "AssetRelocation.aspx?pgID=52",
            "insert into tbl_assetrelocation(assetrelocationchallanno, assetrelocationdate, company_fid) values (@p0, @p1, 1)", "2026-05-01", "2026-05-01" };
        yield return new object[] { "SubFilterDiscard.aspx", "txtFromDt=01-01-2071;chkDt=on;txtToDt=31-12-2071", "AssetDiscard.aspx?pgID=54",
            "insert into tbl_assetdiscard(assetdiscardremarks, assetdiscarddate, company_fid) values (@p0, @p1, 1)", "2071-06-01", "2072-06-01" };
        yield return new object[] { "SubFilterDiscard.aspx", "txtFromDt=01-01-2075", "AssetDiscard.aspx?pgID=54",
            "insert into tbl_assetdiscard(assetdiscardremarks, assetdiscarddate, company_fid) values (@p0, @p1, 1)", "2075-06-01", "2074-06-01" };
        yield return new object[] { "SubFilterWriteOff.aspx", "ddlCommon=V;txtFromDt=01-01-2071;chkDt=on;txtToDt=31-12-2071", "AssetWriteOff.aspx?pgID=55",
            "insert into tbl_assetwriteoff(assetwriteoffremarks, assetwriteoffdate, type, company_fid) values (@p0, @p1, if(@p1 < '2071-06-15', 'V', 'D'), 1)", "2071-06-01", "2071-07-01" };
        yield return new object[] { "SubFilterWriteOff.aspx", "txtFromDt=01-01-2073", "AssetWriteOff.aspx?pgID=55",
            "insert into tbl_assetwriteoff(assetwriteoffremarks, assetwriteoffdate, type, company_fid) values (@p0, @p1, 'W', 1)", "2073-06-01", "2072-06-01" };
    }

    /// <summary>
    /// Each transaction's filter page puts its criteria into Session["Reports"]; the list bound from them
    /// (hdnSubFilter 1) shows the record that meets them and not the other.
    /// </summary>
    [Theory]
    [MemberData(nameof(Filters))]
    public void Filter_ListShowsTheMatchingRecord(string filter, string fields, string list, string insert, string wanted, string other)
    {
        Site site = new Site();
        string a = Unique("TA-FL-"), b = Unique("TA-FL-");
        Scalar(insert, a, wanted);
        Scalar(insert, b, other);
        site.Get(list);
        Dictionary<string, string> values = new Dictionary<string, string>();
        foreach (string f in string.Format(fields, a).Split(';')) values[f.Split('=')[0]] = f.Split('=')[1];
        site.Click(filter, "btnSubmit", "Submit", values);
        string page = site.Get(list);
        page = site.Post(list, page, list.StartsWith("AssetRelocation")
            ? new Dictionary<string, string> { { P + "hdnSubFilter", "1" }, { P + "btnReload", "Reload" } }
            : new Dictionary<string, string> { { P + "hdnSubFilter", "1" }, { "__EVENTTARGET", P + "dgData" }, { "__EVENTARGUMENT", "Page$0" } });
        Assert.Contains(">" + a + "<", page);
        Assert.DoesNotContain(">" + b + "<", page);
    }

    // ---------------------------------------------------------------- a company of its own beside DEMO

    const string OwnUser = "taown", OwnPwd = "taown-pw";

    /// <summary>Company TAOWN (or the given one), made by sp_company as first-company.sql makes DEMO (its admin taown, or user), with the location
    /// named given to its admin (read at login); gives company and location.</summary>
    static long[] Own(string location = "Own location", string code = "TAOWN", string user = OwnUser, string pwd = OwnPwd)
    {
        long c = OwnCompany(code, user, pwd);
        object id = Scalar("select location_pid from tbl_location where locationname=@p1 and company_fid=@p0", c, location);
        long loc = id == null ? Id("insert into tbl_location(locationname, location_ParentId, company_fid) values (@p1, 0, @p0); select last_insert_id()", c, location) : Convert.ToInt64(id);
        Scalar("update tbl_usermaster set locations=concat(locations,',',@p0) where username=@p1 and company_fid=@p2 and concat(',',locations,',') not like concat('%,',@p0,',%')", loc, user, c);
        return new[] { c, loc };
    }

    /// <summary>An asset of the company at the location (no category, no cost centre), its cost in the Companies Act book; its detail id.</summary>
    static long OwnAsset(long[] own, string code)
    {
        long asset = Id("insert into tbl_assets(assetdescription, location_fid, company_fid) values (@p0, @p1, @p2); select last_insert_id()", "Own asset " + code, own[1], own[0]);
        long detail = Id("insert into tbl_assetdetails(asset_fid, assetcode, assetdetaildescription, assettype_fid, purchasedate, company_fid) values (@p0, @p1, @p1, 'ind', '2020-04-01', @p2); select last_insert_id()", asset, code, own[0]);
        Scalar("insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid) values (@p0, 'Book2', 1000, 0, '2020-04-01', @p1)", detail, own[0]);
        made.Add(new[] { asset, detail });
        return detail;
    }

    /// <summary>
    /// The asset picker opened from a sale saved on its Add page: after the pick it shows the opener the sale (its Edit
    /// page, a GET) instead of reloading it, which re-posted its Submit and saved a second sale; the sale lists the asset.
    /// </summary>
    [Fact]
    public void Picker_ShowsTheSaleWithoutSavingItAgain()
    {
        long[] own = Own();
        Site site = new Site(own[0]);
        string remarks = Unique("Own-S-"), code = Unique("OwnP");
        OwnAsset(own, code);
        long party = Id("insert into tbl_party(partyname, company_fid) values (@p0, @p1); select last_insert_id()", remarks, own[0]);
        Assert.Equal("success: Asset Sale was successfully inserted.", Message(site.Click("AddAssetSale.aspx?type=A&pgID=53", "btnSubmit", "Submit",
            new Dictionary<string, string> { { "txtDate", "15-06-2061" }, { "ddlParty", party.ToString() }, { "txtRemarks", remarks } })));
        long sale = Id("select assetsale_pid from tbl_assetsale where assetsaleremarks=@p0", remarks);
        Pick(site, "Sale", sale, code);
        Assert.DoesNotContain("location.reload()", site.Html);
        Assert.Contains("'?type=E&pid=' + id", site.Html);
        Assert.Contains(">" + code + "<", site.Get("AddAssetSale.aspx?type=E&pid=" + sale + "&pgID=53"));
        Assert.Equal(1L, Id("select count(*) from tbl_assetsale where assetsaleremarks=@p0 and company_fid=@p1", remarks, own[0]));
    }

    /// <summary>
    /// Relocation into an existing asset that has no cost centre (nor category): the move records the asset and
    /// location it went to, which MstAsset's query for that asset no longer loses by an inner join.
    /// </summary>
    [Fact]
    public void Relocation_IntoAnExistingAssetWithoutCostCentre()
    {
        long[] own = Own(), there = Own("Own location 2");
        string code = Unique("OwnR");
        long detail = OwnAsset(own, code), target = Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", OwnAsset(there, Unique("OwnT")));
        long reloc = RelocateIntoExisting(new Site(own[0]), Unique("Own-R-"), code, there[1], target);
        Assert.Equal(target + "|" + there[1], Scalar("select concat(newasset_fid, '|', newlocation_fid) from tbl_assetrelocationdetails where assetrelocation_fid=@p0 and assetdetail_fid=@p1", reloc, detail));
    }

    /// <summary>
    /// An AMC's attachments: the AMC list opens AttachmentsComman_View for the checked AMC (PageCall=AMC, its id, the
    /// page's own rights row 48), which is out of the menu; an attachment added there is listed for that AMC.
    /// </summary>
    [Fact]
    public void Amc_AttachmentListedForTheAmc()
    {
        long[] own = Own();
        Site site = new Site(own[0]);
        Assert.DoesNotContain("AttachmentsComman_View.aspx", site.Get("Index.aspx"));
        Assert.Contains("MDI.Open('48', 'AttachmentsComman_View.aspx?PageCall=AMC&Assetcompid=' + encodeURIComponent(pid))", site.Get("AssetAmc.aspx?pgID=50"));
        long amc = Id("insert into tbl_assetamc(amcdocno, amcdocdate, company_fid) values (@p0, '2026-04-01', @p1); select last_insert_id()", Unique("Own-A-"), own[0]);
        string name = Unique("Own contract ");
        site.Click("AttachmentsComman_Add.aspx?type=A&pid=&PageCall=AMC&Assetcompid=" + amc + "&pgID=48&lvl=1", "btnSubmit", "Submit",
            new Dictionary<string, string> { { "txtAttachement", name }, { "txtDescription", "signed" } });
        Assert.Contains(">" + name + "<", site.Get("AttachmentsComman_View.aspx?PageCall=AMC&Assetcompid=" + amc + "&pgID=48&lvl=1"));
    }

    // ---------------------------------------------------------------- company TALIST of its own

    const string ListUser = "talist", ListPwd = "talist-pw";

    /// <summary>
    /// Add on the transaction lists opens its page with no pid, as a new record: the pages read any pid, even an empty
    /// one, as the record to load, and opened with "There is no row at position 0.".
    /// </summary>
    [Fact]
    public void ListAdd_OpensTheAddPageWithoutARecord()
    {
        Site site = new Site(Own("List location", "TALIST", ListUser, ListPwd)[0], ListUser, ListPwd);
        foreach (string[] l in new[] { new[] { "AssetSale", "AddAssetSale", "53" }, new[] { "AssetDiscard", "AddAssetDiscard", "54" }, new[] { "AssetWriteOff", "AddAssetwriteOff", "55" },
            new[] { "AssetInsurance", "AddInsurance", "51" }, new[] { "AssetMarketValuation", "AddAssetMarketValuation", "59" }, new[] { "RetrospectiveEffect_View", "RetroAsset_Add", "61" } })
        {
            // the list's script: type=A, then '&pid=' + pid unless the pid (empty for Add) is left out
            Match add = Regex.Match(site.Get(l[0] + ".aspx?pgID=" + l[2]), "\\?type=' \\+ type \\+ ('&pid=' \\+ )?");
            Assert.True(add.Success, l[0]);
            Assert.DoesNotContain("There is no row at position 0.", site.Get(l[1] + ".aspx?type=A" + (add.Groups[1].Success ? "&pid=" : "") + "&pgID=" + l[2]));
        }
    }

    /// <summary>Relocation's asset grid holds one checkbox a row, chkAsset, which the move reads: the grid's extender adds no row-header one.</summary>
    [Fact]
    public void RelocationGrid_OneCheckboxARow()
    {
        long[] own = Own("List location", "TALIST", ListUser, ListPwd);
        Site site = new Site(own[0], ListUser, ListPwd);
        string code = Unique("ListR"), common;
        OwnAsset(own, code);
        string page = SearchToRelocate(site, Unique("List-R-"), code, out common);
        Match row = Regex.Match(page, "<tr[^>]*>(?:(?!</tr>).)*>" + code + "<(?:(?!</tr>).)*</tr>", RegexOptions.Singleline);
        Assert.Single(Regex.Matches(row.Value, "type=\"checkbox\""));
        // new SuperGrid(extender, grid, client id, footer, pager, showRowHeader, rowHeaderSelectable, ...)
        Assert.Equal("false", Regex.Match(HttpUtility.HtmlDecode(page), "new SuperGrid\\('[^']*','dgData','[^']*',\\w+,\\w+,\\w+,(\\w+),").Groups[1].Value);
    }

    /// <summary>A move into an existing asset with a new asset user records the asset's user before the move as its old one.</summary>
    [Fact]
    public void Relocation_RecordsTheOldAssetUser()
    {
        long[] own = Own("List location", "TALIST", ListUser, ListPwd), there = Own("List location 2", "TALIST", ListUser, ListPwd);
        string code = Unique("ListR");
        long[] users = { Id("insert into tbl_assetusers(assetusername, company_fid) values (@p0, @p1); select last_insert_id()", Unique("List old "), own[0]),
            Id("insert into tbl_assetusers(assetusername, company_fid) values (@p0, @p1); select last_insert_id()", Unique("List new "), own[0]) };
        long detail = OwnAsset(own, code), target = Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", OwnAsset(there, Unique("ListT")));
        Scalar("update tbl_assetdetails set assetuser_fid=@p0 where assetdetail_pid=@p1", users[0], detail);
        long reloc = RelocateIntoExisting(new Site(own[0], ListUser, ListPwd), Unique("List-R-"), code, there[1], target, users[1]);
        Assert.Equal(users[0] + "|" + users[1], Scalar("select concat(oldassetuser_fid, '|', newassetuser_fid) from tbl_assetrelocationdetails where assetrelocation_fid=@p0 and assetdetail_fid=@p1", reloc, detail));
    }

    /// <summary>
    /// A move as a new asset whose description ends in a backslash makes that asset with the description as typed and
    /// records the move against it (the asset's insert failed, and the page went on with no new asset's id).
    /// </summary>
    [Fact]
    public void Relocation_AsANewAssetWhoseDescriptionEndsInABackslash()
    {
        long[] own = Own("NewAsset location", "TANEWASSET", "tanewasset", "tanewasset-pw");
        Site site = new Site(own[0], "tanewasset", "tanewasset-pw");
        string code = Unique("NewAssetR"), common, described = Unique("NewAsset store ") + "\\";
        long detail = OwnAsset(own, code);
        string page = SearchToRelocate(site, Unique("NewAsset-R-"), code, out common);
        site.Post(common, page, new Dictionary<string, string> { { BoxIn(page, code, "chkAsset"), "on" }, { P + "mode", "rdoNewAsset" },
            { P + "ddlDataLocation", own[1].ToString() }, { P + "txtDescription", described }, { P + "btnSubmitAsset", "Submit" } });
        Assert.Equal(1L, Id("select count(*) from tbl_assetrelocationdetails r join tbl_assets a on a.asset_pid=r.newasset_fid where r.assetdetail_fid=@p0 and a.assetdescription=@p1", detail, described));
    }

    // ---------------------------------------------------------------- company TAMOVED of its own

    const string MovedUser = "tamoved", MovedPwd = "tamoved-pw";

    /// <summary>An asset of TAMOVED moved under the challan code + "C" into an existing asset at a second location: the site and the relocation.</summary>
    static long Moved(string code, out Site site)
    {
        long[] own = Own("Moved location", "TAMOVED", MovedUser, MovedPwd), there = Own("Moved location 2", "TAMOVED", MovedUser, MovedPwd);
        OwnAsset(own, code);
        site = new Site(own[0], MovedUser, MovedPwd);
        return RelocateIntoExisting(site, code + "C", code, there[1], Id("select asset_fid from tbl_assetdetails where assetdetail_pid=@p0", OwnAsset(there, Unique("MovedT"))));
    }

    /// <summary>The page's inline script holding name, run under Jint after the site's js/common.js in a fake window: location.search,
    /// every element a stub of the given value; alert, MDI.Open and MDI.Close logged.</summary>
    internal static Jint.Engine Run(string page, string name, string search, string value, List<string> log)
    {
        var js = new Jint.Engine().SetValue("log", new Action<string>(log.Add));
        js.Execute("var window = this, location = { search: '" + search + "' }, alert = function (m) { log('alert ' + m); },"
            + " document = { getElementById: function () { return { value: '" + value + "', style: {} }; } }; window.addEventListener = function () { };");
        js.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_MySqlDb/src/js/common.js")));
        js.Execute("MDI.Open = function (pg, url) { log('open ' + pg + ' ' + url); }; MDI.Close = function () { log('close'); };");
        js.Execute(Regex.Match(page, "<script[^>]*>((?:(?!</script>).)*" + Regex.Escape(name) + "(?:(?!</script>).)*)</script>", RegexOptions.Singleline).Groups[1].Value);
        return js;
    }

    /// <summary>
    /// The relocation list's Edit, run as the page's own script with the relocation's row clicked (SuperGrid's active key; the
    /// extender's field is empty until submit), opens AddAssetRelocation with that key, which shows the moved asset.
    /// </summary>
    [Fact]
    public void RelocationList_EditOpensTheClickedRow()
    {
        Site site;
        string code = Unique("MovedR");
        long reloc = Moved(code, out site);
        string list = site.Get("AssetRelocation.aspx?pgID=52"), key = Regex.Match(list, "datakey=\"([^\"]*)\"(?:(?!</tr>).)*>" + code + "C<", RegexOptions.Singleline).Groups[1].Value;
        var log = new List<string>();
        Run(list, "OpenWindow", "?pgID=52", "", log).Execute("var SG_Grids = { dgData: { activeKey: '" + key + "' } }; OpenWindow('E');");
        Assert.Equal(new[] { "open 52 AddAssetRelocation.aspx?type=E&pid=" + reloc }, log);
        Assert.Contains(">" + code + "<", site.Get("AddAssetRelocation.aspx?type=E&pid=" + reloc + "&pgID=52&lvl=1"));
    }

    /// <summary>
    /// After a move RelocationCommon's own onload (hdnSuccess 1), in a window opened from AddAssetRelocation (?type=A), gives
    /// the opener the relocation's Edit page (pgID kept), then closes; that page shows the moved asset.
    /// </summary>
    [Fact]
    public void Relocation_AfterTheMoveShowsTheRelocation()
    {
        Site site;
        string code = Unique("MovedR");
        long reloc = Moved(code, out site);
        var log = new List<string>();
        var js = Run(site.Html, "window.onload", HttpUtility.HtmlDecode(Regex.Match(site.Html, "<form[^>]*action=\"[^\"?]*(\\?[^\"]*)\"").Groups[1].Value), "1", log);
        js.Execute("window.frameElement = { parentNode: { from: { location: { pathname: '/AddAssetRelocation.aspx', search: '?type=A&pgID=52&lvl=1' },"
            + " history: { replaceState: function (s, t, url) { log(url); } } } } }; window.onload();");
        Assert.True(log.Count == 2 && log[1] == "close", string.Join(" | ", log));
        Assert.Matches("^/AddAssetRelocation\\.aspx\\?(?=.*\\btype=E\\b)(?=.*\\bpid=" + reloc + "\\b)(?=.*\\bpgID=52\\b)", log[0]);
        Assert.Contains(">" + code + "<", site.Get(log[0]));
    }
}
