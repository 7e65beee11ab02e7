using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using AssetExpert.Tests;
using Xunit;
using static AssetExpert.Tests.WebSession;

// Transactions A (AMC, insurance, relocation, sale, discard, write-off, expired assets) through the
// running site on 127.0.0.1, logged in as the first company's admin (DEMO / Admin / 123). Assets are
// made directly in MariaDB (parameterised SQL) at a location of this file's own, given to the admin
// as AddUser gives locations, and put into a transaction as the asset picker (assetcommon.aspx) puts
// them: one details row per asset.
[Collection("web")]
public class TransactionsATests
{
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; Location(); LogIn(WebSession.Password); }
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
    static long Location()
    {
        long c = Company();
        object id = Scalar("select location_pid from tbl_location where locationname='TA location' and company_fid=@p0", c);
        long loc = id == null ? Id("insert into tbl_location(locationname, location_ParentId, company_fid) values ('TA location', 0, @p0); select last_insert_id()", c) : Convert.ToInt64(id);
        Scalar("update tbl_usermaster set locations=concat(ifnull(locations,'0'),',',@p0) where username=@p1 and company_fid=@p2 and concat(',',locations,',') not like concat('%,',@p0,',%')", loc, WebSession.User, c);
        return loc;
    }

    /// <summary>An asset at "TA location" with one detail of the given code and a cost in the Companies Act book; its detail id.</summary>
    static long NewAsset(string code, string expiry = null)
    {
        long c = Company();
        long asset = Id("insert into tbl_assets(assetdescription, location_fid, company_fid) values (@p0, @p1, @p2); select last_insert_id()", "TA asset " + code, Location(), c);
        long detail = Id("insert into tbl_assetdetails(asset_fid, assetcode, assetdetaildescription, purchasedate, estimatedlifeexpirydate, company_fid) values (@p0, @p1, @p2, '2020-04-01', @p3, @p4); select last_insert_id()",
            asset, code, "TA detail " + code, expiry, c);
        Scalar("insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid) values (@p0, 'Book2', 1000, 0, '2020-04-01', @p1)", detail, c);
        return detail;
    }

    /// <summary>The record's details row for the asset, as assetcommon.aspx writes it.</summary>
    static void AddDetail(string table, string parentCol, long parent, long detail)
    {
        Scalar("insert into " + table + "(" + parentCol + ", assetdetail_fid, company_fid) values (@p0, @p1, @p2)", parent, detail, Company());
    }

    /// <summary>The name of a grid row's template box (e.g. txtamcvalue) in the row holding text.</summary>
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
            new Dictionary<string, string> { { "txtDocNo", doc }, { "txtDocDate", "01-04-2026" }, { "txtFrom", "01-04-2026" }, { "txtTo", "31-03-2027" }, { "txtAmount", "1000" } })));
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
            "Asset Sale was successfully inserted.", "You can not delete this Sale record.", null };
        yield return new object[] { "AssetDiscard.aspx?pgID=54", "AddAssetDiscard.aspx", "txtDate", "tbl_assetdiscard", "assetdiscard_pid", "assetdiscardremarks",
            "tbl_assetdiscarddetails", "assetdiscard_fid", null, null,
            "Discard Data was successfully inserted.", "You can not delete this Discard record.", "Discard data and its relative data was successfully deleted." };
        yield return new object[] { "AssetWriteOff.aspx?pgID=55", "AddAssetwriteOff.aspx", "txtDate", "tbl_assetwriteoff", "assetwriteoff_pid", "assetwriteoffremarks",
            "tbl_assetwriteoffdetails", "assetwriteoff_fid", "txtAssetWriteOffvalue", "assetwriteoffvalue",
            "asset Write Off was successfully inserted.", "You can not delete this Write-off record since it contains records.", null };
    }

    static Dictionary<string, string> DisposalFields(string add, string date, string remarks)
    {
        Dictionary<string, string> f = new Dictionary<string, string> { { "txtDate", date }, { "txtRemarks", remarks } };
        if (add == "AddAssetSale.aspx") { f["ddlParty"] = Party(remarks + " party").ToString(); f["txtVNo"] = remarks; }
        if (add == "AddAssetwriteOff.aspx") f["ddlCommon"] = "W";
        return f;
    }

    /// <summary>
    /// Sale, discard and write-off: the record is added on its Add page, an asset put into it shows on the
    /// list (and its value, where the page has one, is saved on Update); the list refuses to delete a
    /// record that holds assets; the Add page takes the asset out, then the list deletes the record (the sale
    /// and write-off lists show only records holding assets at the user's locations: there it leaves the list).
    /// </summary>
    [Theory]
    [MemberData(nameof(Disposals))]
    public void Disposal_AddAssetListDelete(string list, string add, string dateField, string table, string key, string remarksCol,
        string detailTable, string parentCol, string valueBox, string valueCol, string added, string refused, string deleted)
    {
        Site site = new Site();
        string remarks = Unique("TA-D-"), code = Unique("TAD");
        Assert.Equal("success: " + added, Message(site.Click(add + "?type=A&pgID=55", "btnSubmit", "Submit", DisposalFields(add, "15-06-2026", remarks))));
        long id = Id("select " + key + " from " + table + " where " + remarksCol + "=@p0", remarks);
        AddDetail(detailTable, parentCol, id, NewAsset(code));
        Assert.Contains(">" + remarks + "<", site.Get(list));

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
}
