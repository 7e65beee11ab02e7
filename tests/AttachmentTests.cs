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

// Attachments, images, barcode and label profiles, barcode and label printing through the running site,
// logged in as the first company's admin. Assets are made directly in MariaDB (the asset register is
// another area). Files go up as a browser sends them (multipart) and come back as bytes.
[Collection("web")]
public class AttachmentTests : IDisposable
{
    const string P = "ctl00$ContentPlaceHolder1$";

    class Site : WebSession.Browser
    {
        public Site() { AllFields = true; LogIn(WebSession.Password); }

        public string Post(string path, string page, Dictionary<string, string> values) { Html = page; return PostBack(values, path); }

        /// <summary>Gets the page at path and posts its form back as a file upload (multipart): the given values and one file.</summary>
        public string Upload(string path, Dictionary<string, string> values, string fileField, string fileName, byte[] file)
        {
            Get(path);
            return Upload(values, fileField, fileName, file);
        }

        /// <summary>Posts page's form (its hidden fields and the values) to path: the bytes of the answer.</summary>
        public byte[] PostBytes(string path, string page, Dictionary<string, string> values)
        {
            var form = new StringBuilder();
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                Match n = Regex.Match(m.Value, "\\sname=\"([^\"]*)\""), v = Regex.Match(m.Value, "\\svalue=\"([^\"]*)\"");
                if (n.Success && !values.ContainsKey(n.Groups[1].Value))
                    form.Append(n.Groups[1].Value).Append('=').Append(HttpUtility.UrlEncode(v.Success ? HttpUtility.HtmlDecode(v.Groups[1].Value) : "")).Append('&');
            }
            foreach (var kv in values) form.Append(HttpUtility.UrlEncode(kv.Key)).Append('=').Append(HttpUtility.UrlEncode(kv.Value)).Append('&');
            return Bytes(path, form.ToString());
        }

        /// <summary>The bytes the site sends for path (a GET, or a form post of body), with the session cookie.</summary>
        public byte[] Bytes(string path, string body = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(WebSession.Site), path));
            req.CookieContainer = Cookies; req.Referer = Url;
            if (body != null)
            {
                req.Method = "POST"; req.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream s = req.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            using (var resp = req.GetResponse()) using (var ms = new MemoryStream()) { resp.GetResponseStream().CopyTo(ms); return ms.ToArray(); }
        }
    }

    static string Message(string page)
    {
        Match m = Regex.Match(page, "showActionMessage\\('((?:[^'\\\\]|\\\\.)*)','([^']*)'");
        return m.Success ? m.Groups[2].Value + ": " + m.Groups[1].Value.Replace("\\'", "'") : "(no message)";
    }

    static string Field(string page, string id)
    {
        return HttpUtility.HtmlDecode(Regex.Match(page, "id=\"ctl00_ContentPlaceHolder1_" + id + "\"[^>]*value=\"([^\"]*)\"|value=\"([^\"]*)\"[^>]*id=\"ctl00_ContentPlaceHolder1_" + id + "\"").Groups[1].Value);
    }

    /// <summary>Checks the grid rows whose text holds name and clicks the toolbar's button with that index.</summary>
    static string Toolbar(Site site, string list, string name, int button)
    {
        string page = site.Get(list);
        var values = new Dictionary<string, string> { { "__EVENTTARGET", P + "dgData$ctl00$RadToolBar1" }, { "__EVENTARGUMENT", button.ToString() } };
        foreach (Match r in Regex.Matches(page, "<tr[^>]*>((?:(?!</tr>).)*SelectCheckBox(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline))
            if (r.Groups[1].Value.Contains(name)) values[Regex.Match(r.Groups[1].Value, "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value] = "on";
        return site.Post(list, page, values);
    }

    static string Unique(string name) { return name + Guid.NewGuid().ToString("N").Substring(0, 8); }

    static int CompanyId() { return Convert.ToInt32(Scalar("select company_pid from tbl_company where companycode=@p0", Company)); }

    readonly List<int> assets = new List<int>();

    /// <summary>An asset of the first company (tbl_assets and tbl_assetdetails), as the asset register saves one.</summary>
    int NewAsset(string code, string description)
    {
        assets.Add(Convert.ToInt32(Scalar("insert into tbl_assets(company_fid, assetdescription) values (@p0, @p2); "
            + "insert into tbl_assetdetails(asset_fid, company_fid, assetcode, barcode, assetdetaildescription) "
            + "values (last_insert_id(), @p0, @p1, @p1, @p2); select last_insert_id()", CompanyId(), code, description)));
        return assets[assets.Count - 1];
    }

    /// <summary>The assets a test made go again: the evaluation copy takes 25 assets, and other areas add theirs.</summary>
    public void Dispose()
    {
        foreach (int id in assets)
            Scalar("delete from tbl_assets where asset_pid=(select asset_fid from tbl_assetdetails where assetdetail_pid=@p0); delete from tbl_assetdetails where assetdetail_pid=@p0", id);
    }

    /// <summary>
    /// An asset's attachment: the list (Attachments_View?adid) opens Add.aspx, which saves the attachment; its
    /// Add Document opens Attachments_Documents_Add, which stores the file; Attachments_Show gives the same bytes
    /// back; edit (?type=E) updates it, view (?type=V) disables Submit; the list counts the document and its
    /// Delete removes attachment and document.
    /// </summary>
    [Fact]
    public void AssetAttachment_AddDocumentShowDelete()
    {
        var site = new Site();
        int asset = NewAsset(Unique("ATTA"), "attached");
        string name = Unique("att manual ");
        site.Get("Add.aspx?type=A&pid=&ADID=" + asset);
        string page = site.PostBack(new Dictionary<string, string> { { P + "txtAttachement", name }, { P + "txtDescription", "the manual" }, { P + "btnSubmit", "Submit" } });
        Assert.Equal("success: Attachment successfuly created", Message(page));
        int id = Convert.ToInt32(Field(page, "hdnId"));
        Assert.Equal(asset, Convert.ToInt32(Scalar("select assetdetail_fid from tbl_assetattachments where attachment_pid=@p0 and attachmentname=@p1", id, name)));

        byte[] file = Encoding.UTF8.GetBytes("%PDF-1.4 att " + name + "\n\u00e9\u0001");
        page = site.Upload("Attachments_Documents_Add.aspx?type=A&attachemntid=" + id,
            new Dictionary<string, string> { { P + "txtDocumentName", "warranty card" }, { P + "btnSubmit", "Submit" } }, P + "iupload", "C:\\docs\\card.pdf", file);
        Assert.Equal("1", Field(page, "hdnSuccess"));
        int store = Convert.ToInt32(Scalar("select attachmentstore_pid from tbl_attachmentstore where attachment_fid=@p0 and attachmentfilepath='card.pdf'", id));

        page = site.Get("Add.aspx?type=E&pid=" + id + "&ADID=" + asset);
        Assert.Contains("warranty card", page);
        Assert.Contains("value=\"" + name + "\"", page);
        page = site.PostBack(new Dictionary<string, string> { { P + "txtDescription", "the manual, 2nd ed." }, { P + "btnSubmit", "Update" } });
        Assert.Equal("success: Attachments was successfully updated.", Message(page));
        Assert.Matches("<input[^>]*btnSubmit[^>]*disabled", site.Get("Add.aspx?type=V&pid=" + id + "&ADID=" + asset));
        page = site.Get("Attachments_Show.aspx?type=Attachment&pid=" + store);
        Match f = Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]+\\.pdf)\"|value=\"([^\"]+\\.pdf)\"[^>]*id=\"hdnFile\"");
        Assert.True(f.Success, page);
        Assert.Equal(file, site.Bytes("temp/" + f.Groups[1].Value + f.Groups[2].Value));

        string list = "Attachments_View.aspx?pgID=40&adid=" + asset;
        Assert.Matches(name + "</td><td[^>]*>the manual, 2nd ed.</td><td[^>]*>1</td>", site.Get(list));
        Assert.Equal("success: Attachment was successfully deleted.", Message(Toolbar(site, list, name, 3)));
        Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from tbl_attachmentstore where attachment_fid=@p0", id)));
        Assert.DoesNotContain(name, site.Get(list));
    }

    /// <summary>A document whose file name has no extension is given back by Attachments_Show too.</summary>
    [Fact]
    public void AssetAttachment_DocumentWithoutAnExtensionIsShown()
    {
        var site = new Site();
        int asset = NewAsset(Unique("NOEXT"), "attached");
        site.Get("Add.aspx?type=A&pid=&ADID=" + asset);
        string page = site.PostBack(new Dictionary<string, string> { { P + "txtAttachement", Unique("noext notes ") }, { P + "btnSubmit", "Submit" } });
        int id = Convert.ToInt32(Field(page, "hdnId"));
        byte[] file = Encoding.UTF8.GetBytes("noext read me");
        site.Upload("Attachments_Documents_Add.aspx?type=A&attachemntid=" + id,
            new Dictionary<string, string> { { P + "txtDocumentName", "read me" }, { P + "btnSubmit", "Submit" } }, P + "iupload", "README", file);
        int store = Convert.ToInt32(Scalar("select attachmentstore_pid from tbl_attachmentstore where attachment_fid=@p0 and attachmentfilepath='README'", id));
        page = site.Get("Attachments_Show.aspx?type=Attachment&pid=" + store);
        Match f = Regex.Match(page, "id=\"hdnFile\"[^>]*value=\"([^\"]+)\"|value=\"([^\"]+)\"[^>]*id=\"hdnFile\"");
        Assert.True(f.Success, page);
        Assert.Equal(file, site.Bytes("temp/" + f.Groups[1].Value + f.Groups[2].Value));
    }

    /// <summary>
    /// An attachment of a transaction (here an AMC, Assetcompid): AttachmentsComman_View lists it, AttachmentsComman_Add
    /// saves it, Comman_Documents_Add stores its file, Attachments_Show (PageCall=CommanAttachment) gives the bytes back;
    /// the list's Delete removes it with its documents.
    /// </summary>
    [Fact]
    public void CommonAttachment_AddDocumentShowDelete()
    {
        var site = new Site();
        int amc = 900000 + new Random().Next(99999);
        string name = Unique("att contract ");
        site.Get("AttachmentsComman_Add.aspx?type=A&pid=&PageCall=AMC&Assetcompid=" + amc);
        string page = site.PostBack(new Dictionary<string, string> { { P + "txtAttachement", name }, { P + "txtDescription", "signed" }, { P + "btnSubmit", "Submit" } });
        int id = Convert.ToInt32(Field(page, "hdnId"));
        Assert.True(id > 0, page);

        byte[] file = { 0x89, 0x50, 0x4e, 0x47, 0, 1, 2, 255, 254, 13, 10 };
        page = site.Upload("Comman_Documents_Add.aspx?type=A&Commanattachmentid=" + id,
            new Dictionary<string, string> { { P + "txtDocumentName", "scan" }, { P + "btnSubmit", "Submit" } }, P + "iupload", "scan.png", file);
        Assert.Equal("success: Image successfuly added", Message(page));
        int store = Convert.ToInt32(Scalar("select commanattachmentstore_pid from tbl_commanattachmentstore where commanattachment_fid=@p0", id));
        page = site.Get("Attachments_Show.aspx?type=Attachment&PageCall=CommanAttachment&pid=" + store);
        Assert.Equal(file, site.Bytes("temp/" + Regex.Match(page, "[0-9A-Za-z]+\\.png").Value));

        string list = "AttachmentsComman_View.aspx?pgID=48&PageCall=AMC&Assetcompid=" + amc;
        Assert.Matches(name + "</td><td[^>]*>signed</td><td[^>]*>1</td>", site.Get(list));
        Assert.Equal("success: successfully deleted.", Message(Toolbar(site, list, name, 3)));
        Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from tbl_commanattachmentstore where commanattachment_fid=@p0", id)));
        Assert.DoesNotContain(name, site.Get(list));
    }

    /// <summary>The site's folder, whose temp/ holds the files the pages write for download.</summary>
    static string Src() { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../002_MySqlDb/src")); }

    /// <summary>Download.aspx (IsFile=1) sends no file outside temp/, where the exports are written (ReportTests downloads one of temp/).</summary>
    [Fact]
    public void Download_SendsNoFileOutsideTheTempFolder()
    {
        var site = new Site();
        site.Get("Download.aspx?IsFile=1&FileName=" + HttpUtility.UrlEncode(Path.Combine(Src(), "web.config")));
        Assert.DoesNotContain("<configuration", site.PostBack(new Dictionary<string, string> { { "Button1", "Download" } }));
    }

    /// <summary>A document page refuses a save without a file (an error banner: the code gives its text only as the
    /// message, which the error kind does not show) and stores nothing.</summary>
    [Theory]
    [InlineData("Attachments_Documents_Add.aspx?type=A&attachemntid=")]
    [InlineData("Comman_Documents_Add.aspx?type=A&Commanattachmentid=")]
    public void Document_WithoutFile_Refused(string path)
    {
        var site = new Site();
        string doc = Unique("att nofile ");
        site.Get(path + "1");
        string page = site.PostBack(new Dictionary<string, string> { { P + "txtDocumentName", doc }, { P + "btnSubmit", "Submit" } });
        Assert.Equal("error: ", Message(page));
        Assert.Equal(0L, Convert.ToInt64(Scalar("select (select count(*) from tbl_attachmentstore where documentname=@p0) + (select count(*) from tbl_commanattachmentstore where documentname=@p0)", doc)));
    }

    /// <summary>
    /// An asset's images (ShowImages?adid): Add on image 2 uploads it (sp_addimage2), the page shows it and
    /// Attachments_Show (type=Image, SlideShow) streams the same bytes; Delete empties the slot and the row goes.
    /// </summary>
    [Fact]
    public void AssetImage_UploadShowDelete()
    {
        var site = new Site();
        int asset = NewAsset(Unique("ATTI"), "pictured");
        byte[] image = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
        string path = "ShowImages.aspx?type=E&adid=" + asset;
        string page = site.Upload(path, new Dictionary<string, string> { { P + "hdnId", "Image2" }, { P + "btnSubmit", "Upload" } }, P + "fiUpload", "p.png", image);
        Assert.Contains("data:image;base64," + Convert.ToBase64String(image), page);
        Assert.DoesNotContain("diImage1", page);
        Assert.Equal(image, site.Bytes("Attachments_Show.aspx?type=Image&SlideShow=1&field=image2&pid=" + asset));

        site.Get(path);
        page = site.PostBack(new Dictionary<string, string> { { P + "btnDelete2", "Delete" } });
        Assert.Equal("success: Image deleted", Message(page));
        Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from tbl_assetimage where assetdetail_fid=@p0", asset)));
    }

    /// <summary>An upload without a file, or for a field that is not image1..image5, stores nothing (the page reloads).</summary>
    [Fact]
    public void AssetImage_NoFileOrOtherField_Refused()
    {
        var site = new Site();
        int asset = NewAsset(Unique("ATTJ"), "no picture");
        site.Get("ShowImages.aspx?type=E&adid=" + asset);
        site.PostBack(new Dictionary<string, string> { { P + "hdnId", "Image1" }, { P + "btnSubmit", "Upload" } });
        site.Upload("ShowImages.aspx?type=E&adid=" + asset, new Dictionary<string, string> { { P + "hdnId", "companylogo" }, { P + "btnSubmit", "Upload" } }, P + "fiUpload", "p.png", new byte[] { 1, 2 });
        Assert.Equal(0L, Convert.ToInt64(Scalar("select count(*) from tbl_assetimage where assetdetail_fid=@p0", asset)));
    }

    /// <summary>The profile fields a test saves: a 1-column, 2-row page of 100 x 60 mm, the asset code as header and code.</summary>
    static Dictionary<string, string> Profile(string name, string symbology)
    {
        var f = new Dictionary<string, string> { { "txtProfileName", name }, { "ddlHeaderCol1", "assetcode" },
            { "ddlBarcodeCol1", "barcode" }, { "ddlFooterCol1", "assetdetaildescription" }, { "txtPageWidth", "100" }, { "txtPageHeight", "60" },
            { "txtCols", "1" }, { "txtRows", "2" }, { "btnSubmit", "Submit" } };
        if (symbology != null) { f["ddlSymbology"] = symbology; f["txtBarHeight"] = "8"; } // a label profile's page hides these
        var values = new Dictionary<string, string>();
        foreach (var kv in f) values[P + kv.Key] = kv.Value;
        return values;
    }

    /// <summary>
    /// Barcode and label profiles: AssetBarcodesProfile_Add saves one (reptype barcode, or label with
    /// reptype=LabelProfile), the matching list shows it, edit (?type=E) loads and updates it, view (?type=V)
    /// shows it with Update disabled, and the list's Delete removes it.
    /// </summary>
    [Theory]
    [InlineData("", "barcode")]
    [InlineData("LabelProfile", "label")]
    public void Profile_AddEditViewDelete(string reptype, string stored)
    {
        var site = new Site();
        string name = Unique("att profile "), renamed = name + " wide";
        site.Get("AssetBarcodesProfile_Add.aspx?type=A&pid=&reptype=" + reptype);
        Assert.Equal("success: Barcode Profile was successfully created.", Message(site.PostBack(Profile(name, reptype == "" ? "Code128" : null))));
        object pid = Scalar("select barcodeprofile_pid from tbl_barcodeprofile where barcodeprofilename=@p0 and reptype=@p1 and pagerow=2 and header_col1='assetcode'", name, stored);
        Assert.NotNull(pid);
        string list = "AssetBarcodesProfile_View.aspx?pgID=100&reptype=" + reptype;
        Assert.Contains(name, site.Get(list));
        Assert.DoesNotContain(name, site.Get("AssetBarcodesProfile_View.aspx?pgID=100&reptype=" + (reptype == "" ? "LabelProfile" : "")));

        string page = site.Get("AssetBarcodesProfile_Add.aspx?type=E&reptype=" + reptype + "&pid=" + pid);
        if (reptype == "") Assert.Matches("selected=\"selected\" value=\"Code128\"", page);
        Assert.Contains("value=\"" + name + "\"", page);
        site.PostBack(new Dictionary<string, string> { { P + "txtProfileName", renamed }, { P + "txtCols", "3" }, { P + "btnSubmit", "Update" } });
        Assert.Equal("success: Barcode Profile was successfully updated.", Message(site.Html));
        Assert.Equal(3, Convert.ToInt32(Scalar("select pagecol from tbl_barcodeprofile where barcodeprofile_pid=@p0 and barcodeprofilename=@p1", pid, renamed)));
        Assert.Matches("<input[^>]*value=\"Update\"[^>]*disabled", site.Get("AssetBarcodesProfile_Add.aspx?type=V&reptype=" + reptype + "&pid=" + pid));

        Assert.Equal("success: Barcode Profile was successfully deleted.", Message(Toolbar(site, list, renamed, 3)));
        Assert.Null(Scalar("select barcodeprofile_pid from tbl_barcodeprofile where barcodeprofile_pid=@p0", pid));
    }

    /// <summary>A barcode profile of the first company (1 column, rows as given, header the asset code, code the barcode).</summary>
    static int NewProfile(string reptype, string symbology, int rows)
    {
        return Convert.ToInt32(Scalar("insert into tbl_barcodeprofile(barcodeprofilename, barcodeprofilesymbology, header_col1, barcode_col1, footer_col1, "
            + "footer_col1_sep, footer_col2, company_fid, pagecol, pagerow, pagewidth, pageheight, barheight, reptype) values (@p0, @p1, 'assetcode', "
            + "'barcode', 'assetdetaildescription', '/', 'assetcode', @p2, 1, @p3, 100, 200, 8, @p4); select last_insert_id()",
            Unique("att print "), symbology, CompanyId(), rows, reptype));
    }

    /// <summary>The PDF Print.aspx makes from the choice kept in the session: the page, then its download link.</summary>
    static iTextSharp.text.pdf.PdfReader PrintedPdf(Site site)
    {
        string page = site.Get("Print.aspx");
        Assert.Contains("lnkbtnDownload", page);
        byte[] pdf = site.PostBytes("Print.aspx", page, new Dictionary<string, string> { { "__EVENTTARGET", "lnkbtnDownload" } });
        Assert.True("%PDF" == Encoding.ASCII.GetString(pdf, 0, 4), Encoding.UTF8.GetString(pdf));
        return new iTextSharp.text.pdf.PdfReader(pdf);
    }

    static string PageText(iTextSharp.text.pdf.PdfReader pdf, int page) { return Encoding.GetEncoding(1252).GetString(pdf.GetPageContent(page)); }

    /// <summary>
    /// Printing barcodes: AssetBarcodes keeps the assets the filter chose (hdnFilterIds) and the profile, and
    /// Print.aspx lays them out as a PDF: one cell per asset with its header, its code drawn as an image
    /// (Code 128 or Code 39) and its footer; a 1 x 1 profile puts each asset on its own page.
    /// </summary>
    [Theory]
    [InlineData("Code128")]
    [InlineData("Code39NC")]
    public void Barcodes_PrintedAsPdf(string symbology)
    {
        var site = new Site();
        string a = Unique("ATTB"), b = Unique("ATTC");
        int first = NewAsset(a, "printer"), second = NewAsset(b, "scanner"), profile = NewProfile("barcode", symbology, 1);
        site.Get("AssetBarcodes.aspx?pgID=101");
        string page = site.PostBack(new Dictionary<string, string> { { P + "hdnFilterIds", first + "," + second + "|Asset: two" },
            { P + "ddlBarcodeProfiles", profile.ToString() }, { P + "btnSetSession", "Set" } });
        Assert.Equal("1", Field(page, "hdnClose"));

        var pdf = PrintedPdf(site);
        Assert.Equal(2, pdf.NumberOfPages);
        Assert.Contains("(" + a + ")", PageText(pdf, 1));
        Assert.Contains("(printer/" + a + ")", PageText(pdf, 1));
        Assert.Contains("(" + b + ")", PageText(pdf, 2));
        Assert.Matches(" cm /img[0-9]+ Do", PageText(pdf, 2));
    }

    /// <summary>An asset with no barcode among those printed: its cell keeps its header and footer with no image, and the PDF is made.</summary>
    [Fact]
    public void Barcodes_AssetWithoutBarcodePrintsItsText()
    {
        var site = new Site();
        string a = Unique("NOBB"), b = Unique("NOBC");
        int first = NewAsset(a, "printer"), second = NewAsset(b, "scanner"), profile = NewProfile("barcode", "Code128", 1);
        Scalar("update tbl_assetdetails set barcode='' where assetdetail_pid=@p0", second);
        site.Get("AssetBarcodes.aspx?pgID=101");
        site.PostBack(new Dictionary<string, string> { { P + "hdnFilterIds", first + "," + second + "|Asset: two" },
            { P + "ddlBarcodeProfiles", profile.ToString() }, { P + "btnSetSession", "Set" } });

        var pdf = PrintedPdf(site);
        Assert.Equal(2, pdf.NumberOfPages);
        Assert.Contains("(scanner/" + b + ")", PageText(pdf, 2));
        Assert.DoesNotMatch(" cm /img[0-9]+ Do", PageText(pdf, 2));
    }

    /// <summary>A Code 39 barcode of a code with an exclamation mark, a colon and a question mark is drawn (as /A, /Z and %J).</summary>
    [Fact]
    public void Barcodes_Code39OfACodeWithPunctuationIsPrinted()
    {
        var site = new Site();
        string a = Unique("PUN!:?");
        int asset = NewAsset(a, "punctuated"), profile = NewProfile("barcode", "Code39NC", 1);
        site.Get("AssetBarcodes.aspx?pgID=101");
        site.PostBack(new Dictionary<string, string> { { P + "hdnFilterIds", asset + "|Asset: one" },
            { P + "ddlBarcodeProfiles", profile.ToString() }, { P + "btnSetSession", "Set" } });
        var pdf = PrintedPdf(site);
        Assert.Contains("(" + a + ")", PageText(pdf, 1));
        Assert.Matches(" cm /img[0-9]+ Do", PageText(pdf, 1));
    }

    /// <summary>
    /// Print Barcodes through the common filter: the filter lists the barcode reports, but hands AssetBarcodes (which has its
    /// own report list) the ids first; the PDF holds every asset the filter picked by description.
    /// </summary>
    [Fact]
    public void Barcodes_PrintedFromTheFiltersHandOff()
    {
        var site = new Site();
        string a = Unique("FLTB"), b = Unique("FLTC"), what = Unique("fltbc");
        NewAsset(a, what); NewAsset(b, what);
        int profile = NewProfile("barcode", "Code128", 1);
        string filter = site.Get("AssetFilter.aspx?type=report&reptype=AssetBarCode");
        Assert.Contains("xxAssetBarcode_Small_Label.rpt", filter);
        Assert.Contains("options.length && !/[?&]reptype=AssetBarCode/i.test(location.search) ? F('ddlReports').value + '|'", filter);
        filter = site.PostBack(new Dictionary<string, string> { { P + "txtDescription", what }, { P + "acq", "rdoDate" }, { P + "use", "rdoUsedateNone" }, { P + "exp", "rdoExpiryDateNone" }, { P + "btnSubmit", "Submit" } });
        site.Get("AssetBarcodes.aspx?pgID=101&lvl=1");
        site.PostBack(new Dictionary<string, string> { { P + "hdnFilterIds", Field(filter, "hdnFilter") + Field(filter, "hdnFilterText") },
            { P + "ddlBarcodeProfiles", profile.ToString() }, { P + "btnSetSession", "Set" } });
        var pdf = PrintedPdf(site);
        Assert.Equal(2, pdf.NumberOfPages);
        Assert.Contains("(" + a + ")", PageText(pdf, 1) + PageText(pdf, 2));
        Assert.Contains("(" + b + ")", PageText(pdf, 1) + PageText(pdf, 2));
    }

    /// <summary>
    /// Printing labels: AssetLabel keeps the chosen lines (column and its text) with the filter's "ids|book|..." and
    /// the label profile; Print.aspx writes each asset's lines into the PDF, a "None" line left empty.
    /// </summary>
    [Fact]
    public void Labels_PrintedAsPdf()
    {
        var site = new Site();
        string code = Unique("ATTL");
        int asset = NewAsset(code, "desk lamp"), profile = NewProfile("label", "Code128", 2);
        site.Get("AssetLabel.aspx?pgID=102");
        string page = site.PostBack(new Dictionary<string, string> { { P + "hdnFilterIds", "AssetLabel|" + asset + "|Book1|1|Rupees|Asset: one" },
            { P + "ddlLabelProfiles", profile.ToString() }, { P + "ddlLabel1", "assetcode" }, { P + "ddlLabel2", "assetdetaildescription" },
            { P + "btnSetSession", "Set" } });
        Assert.Equal("1", Field(page, "hdnClose"));

        string text = PageText(PrintedPdf(site), 1);
        Assert.Contains("(Asset Code : " + code + ")", text);
        Assert.Contains("(Description : desk lamp)", text);
        Assert.DoesNotContain("None", text);
    }

    /// <summary>The attachment page's own list of documents: its Delete removes the checked document only.</summary>
    [Theory]
    [InlineData("Add.aspx?type=E&ADID=1&pid=", "tbl_assetattachments(attachmentname, company_fid)", "tbl_attachmentstore(attachment_fid",
        "success: Attachment was successfully deleted.")]
    [InlineData("AttachmentsComman_Add.aspx?type=E&PageCall=AMC&pid=", "tbl_commanattachments(attachmentname, company_fid)", "tbl_commanattachmentstore(commanattachment_fid",
        "success: successfully deleted.")]
    public void Document_DeletedOnAttachmentPage(string page, string attachment, string store, string message)
    {
        var site = new Site();
        string doc = Unique("att doc "), kept = Unique("att kept ");
        int id = Convert.ToInt32(Scalar("insert into " + attachment + " values (@p0, @p1); select last_insert_id()", doc, CompanyId()));
        foreach (string d in new[] { doc, kept })
            Scalar("insert into " + store + ", company_fid, documentname, attachmentfilepath, attachmentstored) values (@p0, @p1, @p2, 'd.txt', 'x')", id, CompanyId(), d);
        Assert.Equal(message, Message(Toolbar(site, page + id, doc, 1)));
        Assert.Equal("1", Field(site.Html, "hdnIsClose"));
        Assert.Contains(kept, site.Html);
        Assert.DoesNotContain(doc + "<", site.Html);
    }
}
