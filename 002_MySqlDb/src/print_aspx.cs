/*
 * Builds a report chosen by the "Reports" hashtable in session state and hands it to the browser,
 * either as a live report document or as an exported file. PrintReport runs on the first load and
 * on each export click. It maps the dropdown's index to an export format, keeps that format in
 * view state, and dispatches on the hashtable's "type" to one of four builders. Call3CD, ViewPL,
 * ViewDep and the report branch of CallCommon load a file from the Reports folder and bind data to
 * it. They then either put the document in Session["RptSource"] or export it under temp and write
 * its name to hdnFile. CallCommon's barcode and label branch instead lays out a PDF grid with
 * iTextSharp, saves it under temp and keeps its path in view state for lnkbtnDownload_Click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Telerik.Web.UI;
using System.IO;



public partial class Print : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Controls bound from the page markup. CallCommon swaps pnl1 and pnl2 when it builds a barcode
    /// or label PDF. Label1 shows the report type or an error message, and hdnFile receives each
    /// builder's result.
    /// </summary>
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.DropDownList ddlExp;
    protected System.Web.UI.WebControls.Button btnExp;
    protected System.Web.UI.WebControls.Button btnClose;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnFile;
    protected System.Web.UI.WebControls.Label lblProc;
    protected System.Web.UI.WebControls.Panel pnl1;
    protected System.Web.UI.WebControls.HiddenField hdnIsClose;
    protected System.Web.UI.WebControls.Label lblldownload;
    protected System.Web.UI.WebControls.LinkButton lnkbtnDownload;
    protected System.Web.UI.WebControls.Panel pnl2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed view of the request's profile; the as-cast yields null when the context profile is not
    /// a DefaultProfile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return this.Context.Profile as System.Web.Profile.DefaultProfile; }
    }

    /// <summary>
    /// Typed view of the running application object; the as-cast yields null when it is not of that
    /// generated type.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as ASP.global_asax; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests with no referrer, or with a referrer from another host, are redirected to the
        // error page, which ends the request.
        if (HttpContext.Current.Request.UrlReferrer == null || HttpContext.Current.Request.Url.Host != HttpContext.Current.Request.UrlReferrer.Host)
        {
            HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }
        // Only the first request builds a report here. Later postbacks rebuild it through
        // btnExp_Click, so other postbacks, such as the download link, do not export again.
        if (!IsPostBack)
        {
            PrintReport();
        }
    }


#region Print3CD

    /// <summary>
    /// Builds a report whose subreports take a different data set from the main report.
    /// ReturnDsReports is called twice with the same session hashtable: first as it is, then with
    /// "type" switched to "3CDSub". The type is then set back to "3CD" because the hashtable is the
    /// live session object, and PrintReport dispatches on that value at the next export click. Both
    /// data calls sit before the try block, so their exceptions are not caught here.
    /// </summary>
    public void Call3CD()
    {
        Hashtable ht = (Hashtable)Session["Reports"];
        FamsData obj = (FamsData)GetInstance.GetClass("Reports");
        dsReports ds = obj.ReturnDsReports(ht);
        ht["type"] = "3CDSub";
        dsReports dsSub = obj.ReturnDsReports(ht);
        ht["type"] = "3CD";


        try
        {
            ReportDocument rpt1 = new ReportDocument();

            // repname is a file name inside the Reports folder. A load or binding failure lands in
            // the catch below, and its message replaces the text in Label1.
            rpt1.Load(Server.MapPath("Reports\\" + ht["repname"]));
            rpt1.SetDataSource(ds);
            // Every subreport gets the "3CDSub" data set, not the main one.
            for (int i = 0; i < rpt1.Subreports.Count; i++)
            {
                rpt1.Subreports[i].SetDataSource(dsSub);

            }
            // The "rpt" choice skips exporting. The loaded document is kept in
            // Session["RptSource"], and hdnFile gets the marker "1" instead of a file name.
            if (ddlExp.SelectedValue == "rpt")
            {
                Session["RptSource"] = rpt1;
                hdnFile.Value = "1";

            }

            else
            {

                ExportOptions CrExportOptions;
                DiskFileDestinationOptions CrDiskFileDestinationOptions = new DiskFileDestinationOptions();
                // The export path is the temp folder, then the session id, then the time as hhmmss
                // on a 12-hour clock, then the dropdown's value as the extension. For example,
                // session "abc" at 15:04:09 with value "pdf" gives temp\abc030409.pdf.
                string fileName1 = Server.MapPath("temp") + "\\" + Session.SessionID.ToString() + DateTime.Now.ToString("hhmmss") + "." + ddlExp.SelectedValue;
                CrDiskFileDestinationOptions.DiskFileName = fileName1;
                CrExportOptions = rpt1.ExportOptions;
                CrExportOptions.DestinationOptions = CrDiskFileDestinationOptions;
                CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                // The format comes from ViewState["exp"], which PrintReport sets from the
                // dropdown's index rather than from SelectedValue. So index 0 or 1 exports HTML40
                // whatever extension the value supplies.
                CrExportOptions.ExportFormatType = (ExportFormatType)this.ViewState["exp"];


                // HTML export writes into the temp folder. hdnFile then holds repname with its
                // last four characters removed, a slash and the file name; for example,
                // "crTax.rpt" gives "crTax/" plus the file name. A repname shorter than four
                // characters makes Substring throw, and the catch shows that message in Label1.
                if (CrExportOptions.ExportFormatType == ExportFormatType.HTML32 || CrExportOptions.ExportFormatType == ExportFormatType.HTML40)
                {
                    HTMLFormatOptions htmlOptions = new HTMLFormatOptions();
                    htmlOptions.HTMLBaseFolderName = Server.MapPath("temp");
                    htmlOptions.HTMLFileName = Path.GetFileName(fileName1);
                    rpt1.ExportOptions.FormatOptions = htmlOptions;

                    string s = Conversion.C.Str(ht["repname"]);
                    s = s.Substring(0, (s.Length) - 4);
                    fileName1 = s + "/" + Path.GetFileName(fileName1);
                }
                else
                {
                    // Other formats report only the bare file name, without the temp folder path.
                    fileName1 = Path.GetFileName(fileName1);
                }
                // hdnFile is assigned only after Export and Close succeed, so if they fail it
                // keeps whatever value it had before.
                rpt1.Export();
                rpt1.Close();
                hdnFile.Value = fileName1;



            }
        }
        catch (Exception ex)
        {
            // The exception message overwrites the report type that PrintReport put in Label1.
            string exp = ex.Message.ToString();
            Label1.Text = exp;
        }

    }
#endregion


#region CommonReport
    /// <summary>
    /// Handles every report type that PrintReport does not route elsewhere, and fetches the data
    /// set first for all of them. "AssetBarCode" and "AssetLabel" are laid out as a PDF label
    /// sheet. Any other type is bound to the report named by repname, with one data set shared by
    /// the main report and its subreports.
    /// </summary>
    public void CallCommon()
    {
        Hashtable ht = (Hashtable)Session["Reports"];
        FamsData obj = (FamsData)GetInstance.GetClass("Reports");
        dsReports ds = obj.ReturnDsReports(ht);

        if (Conversion.C.Str(ht["type"]) == "AssetBarCode" || Conversion.C.Str(ht["type"]) == "AssetLabel")
        {
            pnl1.Visible = false;
            pnl2.Visible = true;
            // All sizes below are in PDF points, and each stays zero if no profile row is found.
            float pWidth = 0;
            float pHeight = 0;
            float pMarginLeft = 0;
            float pMarginRight = 0;
            float pMarginTop = 0;
            float pMarginBottom = 0;
            int pageRow = 0;
            int pageCol = 0;
            float scaleWidth = 0;
            float scaleHeight = 0;
            float rowSpacing = 0;
            float colSpacing = 0;

            DAL.DataTier objBarcode = new DAL.DataTier();
            string Bsq = " SELECT * FROM tbl_barcodeprofile  where barcodeprofile_pid=" + Conversion.C.Int(ht["AssetBarcodeProfileID"]);
            string Berr = "";
            System.Data.DataTable dt = objBarcode.ExecuteDataTable(Bsq, out Berr);
            // Only the first matching profile row is read. The formula /2.54/10*72 treats stored
            // lengths as millimetres, so 100 gives 100/25.4*72 ≈ 283.46 pt. Page width, height and
            // column spacing are read with Flt. Margins, scale sizes and row spacing pass through
            // Conversion.C.Int before scaling.
            if (dt.Rows.Count > 0)
            {
                pWidth = Conversion.C.Flt(Conversion.C.Flt(dt.Rows[0]["pagewidth"]) / 2.54 / 10.0 * 72.0);
                pHeight = Conversion.C.Flt(Conversion.C.Flt(dt.Rows[0]["pageheight"]) / 2.54 / 10.0 * 72.0);
                pMarginLeft = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["pagemarginleft"]) / 2.54 / 10.0 * 72.0);
                pMarginRight = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["pagemarginright"]) / 2.54 / 10.0 * 72.0);
                pMarginTop = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["pagemargintop"]) / 2.54 / 10.0 * 72.0);
                pMarginBottom = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["pagemarginbottom"]) / 2.54 / 10.0 * 72.0);
                pageRow = Conversion.C.Int(dt.Rows[0]["pagerow"]);
                pageCol = Conversion.C.Int(dt.Rows[0]["pagecol"]);
                scaleWidth = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["scalewidth"]) / 2.54 / 10.0 * 72.0);
                scaleHeight = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["scaleheight"]) / 2.54 / 10.0 * 72.0);
                rowSpacing = Conversion.C.Flt(Conversion.C.Int(dt.Rows[0]["rowspacing"]) / 2.54 / 10.0 * 72.0);
                colSpacing = Conversion.C.Flt(Conversion.C.Flt(dt.Rows[0]["colspacing"]) / 2.54 / 10.0 * 72.0);
            }

            // The page size comes straight from the profile, and the Document applies the four
            // margins.
            Rectangle pSize = new iTextSharp.text.Rectangle(pWidth, pHeight);
            Document doc = new Document(pSize, pMarginLeft, pMarginRight, pMarginTop, pMarginBottom);
            MemoryStream msReport = new MemoryStream();
            // The writer renders into a MemoryStream, which is copied to disk once the document is
            // closed.
            PdfWriter writer = PdfWriter.GetInstance(doc, msReport);
            doc.Open();

            // The table has one column per label column. Cells fill left to right and wrap into
            // new rows, and the table breaks across pages as rows fill.
            PdfPTable table = new PdfPTable(pageCol);
            table.WidthPercentage = 100;
            // Helvetica in CP1252, not embedded, shared by every chunk below.
            BaseFont bfLargeFontBaseFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false); 
            Dictionary<string, string> body = new Dictionary<string, string>();

            // Height of each label row: the printable height minus the gaps between rows, divided
            // by the row count, less one point of slack. Example: a 283.46 pt page with 14.17 pt
            // top and bottom margins, 3 rows and 5.67 pt row spacing gives (283.46 − 28.34 −
            // 11.34) / 3 ≈ 81.26, so 80.26 pt.
            float pBarImgHt = Conversion.C.Flt(Conversion.C.Dbl((doc.PageSize.Height - (pMarginTop + pMarginBottom + (rowSpacing * (pageRow - 1)))) / pageRow));
            pBarImgHt = pBarImgHt - 1;
            bool isBlankSpace = false;
            if (Conversion.C.Str(ht["type"]) == "AssetBarCode")
            {
                System.Data.DataTable dtAssetBarcode = ds.Tables["dtAssetBarcode"];
                for (int i = 0; i < dtAssetBarcode.Rows.Count; i++)
                {
                    // The first pageCol cells of each block of pageRow*pageCol cells form a page's
                    // first row and take the bare height. Every later row adds rowSpacing to its
                    // height, so the spacing is carried inside the taller cells. With 3 rows and 2
                    // columns, cells 0,1 and 6,7 are first-row cells, and cells 2 to 5 are taller.
                    // The rows of a page then total pageRow points less than the printable height.
                    if ((i % (pageRow * pageCol)) < pageCol)
                    {
                        isBlankSpace = true;
                    }
                    else
                    {
                        isBlankSpace = false;
                    }
                    PdfPCell cell = new PdfPCell();
                    cell.Border = 0;
                    if (isBlankSpace)
                    {
                        cell.FixedHeight = pBarImgHt;
                    }
                    else
                    {
                        cell.FixedHeight = pBarImgHt + rowSpacing;
                    }
                    cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                    // A row with an empty barcode value leaves this array empty, and no image is
                    // then added to the cell.
                    byte[] bytes = new byte[0];
                    if (!Conversion.C.IsEmpty(dtAssetBarcode.Rows[i]["barcode"]))
                    {
                        bytes = (byte[])dtAssetBarcode.Rows[i]["barcode"];
                    }

                    // A non-empty array must hold image data that iTextSharp can read. The barcode
                    // is scaled to fit the profile's box only when at least one of the two scale
                    // sizes is non-zero; otherwise it keeps its own size.
                    iTextSharp.text.Image iTextImage = bytes.Length > 0 ? iTextSharp.text.Image.GetInstance(bytes) : null;
                    if (iTextImage != null && (scaleWidth != 0 || scaleHeight != 0))
                    {
                        iTextImage.ScaleToFit(scaleWidth, scaleHeight);
                    }
                    if (iTextImage != null) iTextImage.Alignment = Element.ALIGN_MIDDLE;

                    Paragraph para = new Paragraph();
                    para.Alignment = Element.ALIGN_CENTER;
                    // Each cell stacks the header, a blank line, the image and the footer, all
                    // centred in 9 pt bold.
                    para.Add(new Chunk(string.Format("{0}\n\n", Conversion.C.Str(dtAssetBarcode.Rows[i]["header"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    // The true argument lets the line's leading grow to the image's height, so the
                    // image does not overlap the text around it.
                    if (iTextImage != null) para.Add(new iTextSharp.text.Chunk(iTextImage, 0, 0, true));
                    para.Add(new Chunk(string.Format("\n{0}\n", Conversion.C.Str(dtAssetBarcode.Rows[i]["footer"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    cell.AddElement(para);

                    table.AddCell(cell);

                }
            }
            else if (Conversion.C.Str(ht["type"]) == "AssetLabel")
            {
                System.Data.DataTable dtAssetLabel = ds.Tables["dtAssetLabel"];
                // Label sheets use the same grid and height rule, with five text lines per cell
                // and no image. Each label value is followed by a newline.
                for (int i = 0; i < dtAssetLabel.Rows.Count; i++)
                {
                    if ((i % (pageRow * pageCol)) < pageCol)
                    {
                        isBlankSpace = true;
                    }
                    else
                    {
                        isBlankSpace = false;
                    }
                    PdfPCell cell = new PdfPCell();
                    cell.Border = 0;
                    if (isBlankSpace)
                    {
                        cell.FixedHeight = pBarImgHt;
                    }
                    else
                    {
                        cell.FixedHeight = pBarImgHt + rowSpacing;
                    }
                    cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;

                    Paragraph para = new Paragraph();
                    para.Alignment = Element.ALIGN_CENTER;
                    para.Add(new Chunk(string.Format("{0}\n", Conversion.C.Str(dtAssetLabel.Rows[i]["label1"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    para.Add(new Chunk(string.Format("{0}\n", Conversion.C.Str(dtAssetLabel.Rows[i]["label2"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    para.Add(new Chunk(string.Format("{0}\n", Conversion.C.Str(dtAssetLabel.Rows[i]["label3"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    para.Add(new Chunk(string.Format("{0}\n", Conversion.C.Str(dtAssetLabel.Rows[i]["label4"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    para.Add(new Chunk(string.Format("{0}\n", Conversion.C.Str(dtAssetLabel.Rows[i]["label5"])), new iTextSharp.text.Font(bfLargeFontBaseFont, 9f, (iTextSharp.text.Font.BOLD))));
                    cell.AddElement(para);

                    table.AddCell(cell);
                }

            }

            // Fills a partly used last row with empty cells; iTextSharp renders only complete
            // rows, so the last labels would otherwise be dropped.
            table.CompleteRow();

            doc.Add(table);
            // Keeps msReport open when doc.Close finishes the PDF, so that it can be copied to the
            // file below.
            writer.CloseStream = false;
            doc.Close();
            msReport.Position = 0;

            // A new GUID for each build keeps every PDF name distinct. The full server path goes
            // into view state, where lnkbtnDownload_Click reads it back.
            string strBarcodePDF = Server.MapPath(".") + "/temp/Barcode" + Guid.NewGuid() + ".pdf";
            FileStream file1 = new FileStream(strBarcodePDF, FileMode.Create, FileAccess.Write);

            msReport.WriteTo(file1);
            file1.Close();
            msReport.Close();
            this.ViewState["Path"] = strBarcodePDF;

        }
        else
        {
            // Any other type follows the same load, bind and export steps as Call3CD, except that
            // the subreports share the main data set.
            try
            {
                ReportDocument rpt3 = new ReportDocument();
                rpt3.Load(Server.MapPath("Reports\\" + ht["repname"]));


                rpt3.SetDataSource(ds);
                for (int i = 0; i < rpt3.Subreports.Count; i++)
                {
                    rpt3.Subreports[i].SetDataSource(ds);

                }
                if (ddlExp.SelectedValue == "rpt")
                {
                    Session["RptSource"] = rpt3;
                    hdnFile.Value = "1";

                }

                else
                {
                    //Export The Report
                    ExportOptions CrExportOptions;
                    DiskFileDestinationOptions CrDiskFileDestinationOptions = new DiskFileDestinationOptions();
                    string fileName2 = Server.MapPath("temp") + "\\" + Session.SessionID.ToString() + DateTime.Now.ToString("hhmmss") + "." + ddlExp.SelectedValue;
                    CrDiskFileDestinationOptions.DiskFileName = fileName2;
                    CrExportOptions = rpt3.ExportOptions;
                    CrExportOptions.DestinationOptions = CrDiskFileDestinationOptions;
                    CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                    CrExportOptions.ExportFormatType = (ExportFormatType)this.ViewState["exp"];


                    // HTML output is named after repname without its last four characters, as in
                    // Call3CD.
                    if (CrExportOptions.ExportFormatType == ExportFormatType.HTML32 || CrExportOptions.ExportFormatType == ExportFormatType.HTML40)
                    {
                        HTMLFormatOptions htmlOptions = new HTMLFormatOptions();
                        htmlOptions.HTMLBaseFolderName = Server.MapPath("temp");
                        htmlOptions.HTMLFileName = Path.GetFileName(fileName2);
                        rpt3.ExportOptions.FormatOptions = htmlOptions;

                        string s = Conversion.C.Str(ht["repname"]);
                        s = s.Substring(0, (s.Length) - 4);
                        fileName2 = s + "/" + Path.GetFileName(fileName2);
                    }
                    else
                    {
                        fileName2 = Path.GetFileName(fileName2);
                    }
                    rpt3.Export();
                    rpt3.Close();
                    hdnFile.Value = fileName2;
                }
            }
            catch (Exception ex)
            {
                string exp = ex.Message.ToString();

                Label1.Text = exp;
            }
        }
    }
#endregion

    /// <summary>
    /// Sends the PDF saved by CallCommon as an attachment. The path comes from view state, so it is
    /// present only after a postback from the page that built the PDF. A missing path or file
    /// leaves the response untouched, and Response.End stops the request once the file is written.
    /// </summary>
    protected void lnkbtnDownload_Click(object sender, EventArgs e)
    {
        string filename = Conversion.C.Str(this.ViewState["Path"]);

        System.IO.FileInfo file = new System.IO.FileInfo(filename);
        if (file.Exists)
        {
            Response.ContentType = "application/pdf";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + file.Name);
            Response.WriteFile(filename);
            Response.End();
            Response.Flush();
        }
    }


#region PL

    /// <summary>
    /// Binds data to the fixed report crPLMain.rpt for the types "ProfitLoss" and "pl". The data
    /// set is obtained before the try block, so a failed query or cast is not caught here.
    /// </summary>
    public void ViewPL()
    {
        Hashtable ht = (Hashtable)Session["Reports"];

        FamsData obj = (FamsData)GetInstance.GetClass("Reports");
        // ViewPL's print ("pl") brings its computed data set along, as ViewDep's callers do.
        dsReports ds = Conversion.C.Str(ht["type"]) == "pl" ? (dsReports)ht["ds"] : obj.ReturnDsReports(ht);
        try
        {
            ReportDocument rpt2 = new ReportDocument();

            string pathName = "";
            rpt2.Load(Server.MapPath("Reports\\crPLMain.rpt"));
            // pathName is the folder prefix used for HTML output, matching the report file's name.
            pathName = "crPLMain";
            rpt2.SetDataSource(ds);
            for (int i = 0; i < rpt2.Subreports.Count; i++)
            {
                rpt2.Subreports[i].SetDataSource(ds);
            }
            // Same hand-off as Call3CD: "rpt" keeps the document in session, and any other choice
            // exports a file to temp.
            if (ddlExp.SelectedValue == "rpt")
            {
                Session["RptSource"] = rpt2;
                hdnFile.Value = "1";
            }

            else
            {
                //Export The Report
                ExportOptions CrExportOptions;
                DiskFileDestinationOptions CrDiskFileDestinationOptions = new DiskFileDestinationOptions();
                string fileName2 = Server.MapPath("temp") + "\\" + Session.SessionID.ToString() + DateTime.Now.ToString("hhmmss") + "." + ddlExp.SelectedValue;
                CrDiskFileDestinationOptions.DiskFileName = fileName2;
                CrExportOptions = rpt2.ExportOptions;
                CrExportOptions.DestinationOptions = CrDiskFileDestinationOptions;
                CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                CrExportOptions.ExportFormatType = (ExportFormatType)this.ViewState["exp"];


                if (CrExportOptions.ExportFormatType == ExportFormatType.HTML32 || CrExportOptions.ExportFormatType == ExportFormatType.HTML40)
                {
                    HTMLFormatOptions htmlOptions = new HTMLFormatOptions();
                    htmlOptions.HTMLBaseFolderName = Server.MapPath("temp");
                    htmlOptions.HTMLFileName = Path.GetFileName(fileName2);
                    rpt2.ExportOptions.FormatOptions = htmlOptions;


                    fileName2 = pathName + "/" + Path.GetFileName(fileName2);
                }
                else
                {
                    fileName2 = Path.GetFileName(fileName2);
                }
                rpt2.Export();
                rpt2.Close();
                hdnFile.Value = fileName2;
            }
        }
        catch (Exception ex)
        {
            string exp = ex.Message.ToString();

            Label1.Text = exp;
        }

    }
#endregion

#region Dep
    /// <summary>
    /// Binds a data set already stored in ht["ds"] to one of two report files chosen by ht["Mode"];
    /// no data query is made here. Only "NonIT" selects cr_DepForNonIt.rpt, and any other Mode,
    /// including a missing one, gets cr_DepForIt.rpt.
    /// </summary>
    public void ViewDep()
    {
        Hashtable ht = (Hashtable)Session["Reports"];

        // The cast runs before the try block, so a value of another type throws out of this
        // method.
        dsReports ds = (dsReports)ht["ds"];
        string Mode = Conversion.C.Str(ht["Mode"]);
        try
        {
            ReportDocument rpt1 = new ReportDocument();

            string pathName = "";
            if (Mode == "NonIT")
            {
                rpt1.Load(Server.MapPath("Reports\\cr_DepForNonIt.rpt"));
                pathName = "cr_DepForNonIt";

            }
            else
            {
                rpt1.Load(Server.MapPath("Reports\\cr_DepForIt.rpt"));

                pathName = "cr_DepForIt";
            }
            rpt1.SetDataSource(ds);
            for (int i = 0; i < rpt1.Subreports.Count; i++)
            {
                rpt1.Subreports[i].SetDataSource(ds);
            }
            if (ddlExp.SelectedValue == "rpt")
            {
                Session["RptSource"] = rpt1;
                hdnFile.Value = "1";
            }

            else
            {
                //Export The Report
                ExportOptions CrExportOptions;
                DiskFileDestinationOptions CrDiskFileDestinationOptions = new DiskFileDestinationOptions();
                string fileName2 = Server.MapPath("temp") + "\\" + Session.SessionID.ToString() + DateTime.Now.ToString("hhmmss") + "." + ddlExp.SelectedValue;
                CrDiskFileDestinationOptions.DiskFileName = fileName2;
                CrExportOptions = rpt1.ExportOptions;
                CrExportOptions.DestinationOptions = CrDiskFileDestinationOptions;
                CrExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                CrExportOptions.ExportFormatType = (ExportFormatType)this.ViewState["exp"];


                if (CrExportOptions.ExportFormatType == ExportFormatType.HTML32 || CrExportOptions.ExportFormatType == ExportFormatType.HTML40)
                {
                    HTMLFormatOptions htmlOptions = new HTMLFormatOptions();
                    htmlOptions.HTMLBaseFolderName = Server.MapPath("temp");
                    htmlOptions.HTMLFileName = Path.GetFileName(fileName2);
                    rpt1.ExportOptions.FormatOptions = htmlOptions;


                    fileName2 = pathName + "/" + Path.GetFileName(fileName2);
                }
                else
                {
                    fileName2 = Path.GetFileName(fileName2);
                }
                rpt1.Export();
                rpt1.Close();
                hdnFile.Value = fileName2;
            }


        }
        catch (Exception ex)
        {
            string exp = ex.Message.ToString();

            Label1.Text = exp;
        }
    }
#endregion

    /// <summary>
    /// Rebuilds the report with the dropdown's current choice, since Page_Load builds only on the
    /// first request.
    /// </summary>
    protected void btnExp_Click(object sender, EventArgs e)
    {
        PrintReport();
    }
    /// <summary>
    /// Picks the export format from the dropdown's position, not its value: index 2 is PDF, 3 is
    /// Word, 4 is Excel, and 0, 1, 5 or any other index is HTML40. The choice is saved in
    /// ViewState["exp"] before dispatch because every builder casts it back when it exports.
    /// </summary>
    private void PrintReport()
    {

        CrystalDecisions.Shared.ExportFormatType exptype = ExportFormatType.HTML40;
        if (ddlExp.SelectedIndex == 2)
        {
            exptype = ExportFormatType.PortableDocFormat;
        }
        else if (ddlExp.SelectedIndex == 3)
        {
            exptype = ExportFormatType.WordForWindows;
        }
        else if (ddlExp.SelectedIndex == 4)
        {
            exptype = ExportFormatType.Excel;
        }
        else if (ddlExp.SelectedIndex == 5)
        {
            exptype = ExportFormatType.HTML40;
        }
        ViewState["exp"] = exptype;

        // Marks the response as not to be cached and shows the HTML-encoded query-string type in
        // Label1; an error from a builder replaces that text.
        Response.CacheControl = "no-cache";
        Label1.Text = HttpUtility.HtmlEncode(Request.QueryString["type"]);
       

        // Dispatches on the session hashtable's "type" to Call3CD, ViewPL, ViewDep or CallCommon.
        // With no hashtable in session, nothing is built and hdnFile keeps its earlier value.
        Hashtable hs = (Hashtable)Session["Reports"];

        if (hs != null)
        {
            string type = (string)hs["type"];
            if (type == "3CD")
            {
                Call3CD();
            }
            else if (type == "ProfitLoss" || type == "pl")
            {
                ViewPL();
            }
            else if (type == "dep")
            {
                ViewDep();
            }
            else
            {
                CallCommon();
            }
        }

    }

}
