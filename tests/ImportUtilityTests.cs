using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using AssetExpert.Tests;
using Xunit;

// The web import utility (DataImportUtility.aspx, menu "Import Data") through the running site, logged in as the first
// company's admin: choose what to import, upload a workbook (read through the OleDb stand-in), map the sheet's columns
// in the grid, then the import step lands the rows through GetInstanceImport's classes.
[Collection("web")]
public class ImportUtilityTests
{
    /// <summary>
    /// This is the prefix of every wizard control in the posted form, as the page names them.
    /// </summary>
    const string P = "ctl00$ContentPlaceHolder1$ImportWizard$";

    class Site : WebSession.Browser
    {
        /// <summary>
        /// The constructor logs in, so each test starts on its own authenticated session.
        /// </summary>
        public Site() { AllFields = true; LogIn(WebSession.Password); }
        public string Post(Dictionary<string, string> values) { return PostBack(values); }
    }

    /// <summary>Goes through the wizard: type, workbook, mapping (each field mapped to the column of its name); gives the import step's page.</summary>
    static string Import(Site site, Dictionary<string, string> type, string workbook, bool open = true)
    {
        // With open false the page must already be loaded, so a caller can first pick list values
        // through their own postbacks.
        if (open) site.Get("DataImportUtility.aspx?pgID=49&lvl=1");
        type[P + "StartNavigationTemplateContainerID$StartNextButton"] = "Next";
        site.Post(type);
        // The workbook is always posted as book.xlsx, whatever its temp path.
        site.Upload(new Dictionary<string, string> { { P + "btnUploadButton", "Upload" } }, P + "FileUploadControl", "book.xlsx", File.ReadAllBytes(workbook));
        // The first Next leaves the upload step.
        site.Post(new Dictionary<string, string> { { P + "StepNavigationTemplateContainerID$StepNextButton", "Next" } });
        // The second Next accepts the automatic mapping.
        site.Post(new Dictionary<string, string> { { P + "StepNavigationTemplateContainerID$StepNextButton", "Next" } });
        // Only a page that sends on to the status page counts as an accepted import.
        Assert.Contains("DataImportStatus.aspx", site.Html);
        return site.Get("DataImportStatus.aspx?pgID=49");
    }

    [Fact]
    public void Masters_DepartmentsLand()
    {
        var site = new Site();
        // A fresh name each run keeps the count at exactly 1.
        string name = "Dept " + Guid.NewGuid().ToString("N").Substring(0, 8);
        string book = Xlsx.Write("Sheet1", new[] { "Department Name" }, new[] { name });
        Import(site, new Dictionary<string, string> { { P + "type", "rdoMasters" }, { P + "ddlMasters", "Department" } }, book);
        Assert.Equal(1L, Convert.ToInt64(WebSession.Scalar("select count(*) from tbl_department where departmentname = @p0", name)));
    }

    [Fact]
    public void Assets_LandWithTheirCostInEachBook()
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        string code = "WEB-" + tag;
        string book = Xlsx.Write("Sheet1", Masters.AssetHeader, m.AssetRow(code, "Drill " + tag, "2500"));
        string page = Import(site, new Dictionary<string, string> { { P + "type", "rdoAssets" }, { P + "ddlMode", "Add" } }, book);
        object id = WebSession.Scalar("select assetdetail_pid from tbl_assetdetails where assetcode = @p0", code);
        Assert.True(id != null, page);
        Assert.Equal("Drill " + tag, WebSession.Scalar("select assetdetaildescription from tbl_assetdetails where assetdetail_pid = @p0", id));
        // There is one cost row per book the company has in use. Both counts must match, not
        // merely be non-zero.
        Assert.Equal(WebSession.Scalar("select count(*) from tbl_bookcompanywise where company_fid = @p0 and inuse = 1", Db.CompanyId),
            WebSession.Scalar("select count(*) from tbl_assetcost where assetdetail_fid = @p0 and cost = 2500", id));
    }

    /// <summary>A dependent component whose parent code is not (yet) in the company lands without a parent.</summary>
    [Fact]
    public void Assets_DependentComponentWithUnknownParentLandsWithoutParent()
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        string code = "WEC-" + tag;
        string[] row = m.AssetRow(code, "Motor " + tag, "300");
        // Index 6 of AssetHeader is "Asset Type".
        row[6] = "Dependent Component";
        var header = new List<string>(Masters.AssetHeader) { "Parent Asset Code" };
        // No asset with this parent code is ever made, so the parent is unknown.
        var cells = new List<string>(row) { "WEP-" + tag };
        string book = Xlsx.Write("Sheet1", header.ToArray(), cells.ToArray());
        string page = Import(site, new Dictionary<string, string> { { P + "type", "rdoAssets" }, { P + "ddlMode", "Add" } }, book);
        object id = WebSession.Scalar("select assetdetail_pid from tbl_assetdetails where assetcode = @p0", code);
        Assert.True(id != null, page);
        // Scalar gives DBNull for a NULL column and null for no row. The row exists here, with no
        // parent.
        Assert.Equal(DBNull.Value, WebSession.Scalar("select parentid from tbl_assetdetails where assetdetail_pid = @p0", id));
    }

    [Fact]
    public void Vouchers_LandOnTheirAsset()
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        long asset = m.Asset("WV-" + tag);
        // The dates are dd/MM/yyyy, so 05/04/2020 is 5 April.
        string book = Xlsx.Write("Sheet1", new[] { "Asset Code", "Vendor Name", "Voucher Date", "Bill No.", "Amount" }, new[] { "WV-" + tag, m.Vendor, "05/04/2020", "B-" + tag, "1200.50" });
        Import(site, new Dictionary<string, string> { { P + "type", "rdoVoucher" } }, book);
        Assert.Equal(m.VendorId, Convert.ToInt64(WebSession.Scalar("select vouchervendor_fid from tbl_assetvouchers where assetdetail_fid = @p0 and voucheramount = 1200.5 and voucherbillno = @p1", asset, "B-" + tag)));
    }

    /// <summary>Work in progress: the known asset gets its new use date; a row whose asset code is not in the register is reported in the log.</summary>
    [Fact]
    public void WorkInProgress_UpdatesTheAsset_UnknownCodeReported()
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        long asset = m.Asset("WW-" + tag);
        string[] header = { "Asset Code", "Change Date", "New Use Date", "New Asset Type", "Remark", "Book Name" };
        // The second row's code is never created. The first row must still land while the second
        // is reported. Book Name is left empty in both rows.
        string book = Xlsx.Write("Sheet1", header, new[] { "WW-" + tag, "10/05/2020", "15/05/2020", "Head Asset", "ready", "" }, new[] { "NONE-" + tag, "10/05/2020", "15/05/2020", "Head Asset", "", "" });
        string page = Import(site, new Dictionary<string, string> { { P + "type", "rdoWIP" } }, book);
        // Asset() gives every book a use date of 01/04/2020. A minimum of 15/05/2020 across all
        // books shows that an empty Book Name moved the date in every book.
        Assert.Equal(new DateTime(2020, 5, 15), Convert.ToDateTime(WebSession.Scalar("select min(usedate) from tbl_assetcost where assetdetail_fid = @p0", asset)));
        Assert.Contains("Asset code NONE-" + tag + " was not found.", page);
    }

    [Theory]
    [InlineData("green")]
    [InlineData("O'Brien green\\")]
    public void UdfValues_LandOnTheirAsset(string value)
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        long asset = m.Asset("WU-" + tag);
        string book = Xlsx.Write("Sheet1", new[] { "Asset Code", "Udf Name", "Udf Data" }, new[] { "WU-" + tag, m.Udf, value });
        Import(site, new Dictionary<string, string> { { P + "type", "rdoUdf" } }, book);
        Assert.Equal(value, WebSession.Scalar("select udfdata from tbl_udfdetails where assetdetail_fid = @p0 and udf_fid = @p1", asset, m.UdfId));
    }

    [Fact]
    public void CostBreakup_LinesLandOnTheirAsset()
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        long asset = m.Asset("WB-" + tag);
        string book = Xlsx.Write("Sheet1", new[] { "Asset Code", "Cost Breakup Details", "Amount" }, new[] { "WB-" + tag, "Freight", "250" }, new[] { "WB-" + tag, "Installation", "750" });
        Import(site, new Dictionary<string, string> { { P + "type", "rdoAssetBreakup" } }, book);
        // The two lines add up: 250 + 750 = 1000.
        Assert.Equal(1000.0, Convert.ToDouble(WebSession.Scalar("select sum(amount) from tbl_assetcostbreakup where assetdetail_fid = @p0", asset)));
    }

    /// <summary>Opening, depreciation and closing values by book, period and sub-period (chosen through the page's own lists).</summary>
    [Fact]
    public void Depreciation_BalancesLandInTheChosenSubPeriod()
    {
        var site = new Site();
        string tag = Db.Tag();
        Masters m = Masters.Make(tag);
        long asset = m.Asset("WD-" + tag);
        long period = Db.PeriodId("Book2"), subperiod = Db.SubPeriodId(period);
        // The asset gets a Book2 rate row for the period before its balances are imported.
        WebSession.Scalar("insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, defaultwriteoff, company_fid) values (@p0, @p1, 'Book2', 0, 'SLM', 10, 1, 1, @p2)", asset, period, Db.CompanyId);
        string book = Xlsx.Write("Sheet1", new[] { "Asset Code", "Asset Description", "Opening Balance", "Depreciation", "Closing Balance" }, new[] { "WD-" + tag, "WD-" + tag, "1000", "100", "900" });
        site.Get("DataImportUtility.aspx?pgID=49&lvl=1");
        // Each list is posted as the __EVENTTARGET, as its own change would be. The book goes
        // first, then the year; the sub-period goes with the wizard's first Next.
        site.Post(new Dictionary<string, string> { { P + "type", "rdoDepreciation" }, { "__EVENTTARGET", P + "ddlBook" }, { P + "ddlBook", "Book2" } });
        site.Post(new Dictionary<string, string> { { P + "type", "rdoDepreciation" }, { "__EVENTTARGET", P + "ddlDepYear" }, { P + "ddlDepYear", period.ToString() } });
        // open is false so the page keeps the book and year chosen above.
        Import(site, new Dictionary<string, string> { { P + "type", "rdoDepreciation" }, { P + "ddlSubPeriod", subperiod.ToString() } }, book, false);
        // The filter also checks the opening balance and the depreciation, so one scalar proves
        // the whole row.
        Assert.Equal(900.0, Convert.ToDouble(WebSession.Scalar("select closingbal from tbl_assetdetailbalances where assetdetail_fid = @p0 and book_fid = 'Book2' and period_fid = @p1 and subperiod_fid = @p2 and openingbal = 1000 and depreciation = 100", asset, period, subperiod)));
    }
}
