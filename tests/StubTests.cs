using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using CarlosAg.ExcelXmlWriter;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Xunit;

namespace AssetExpert.Tests
{
    /// <summary>The stand-ins in stubs/, each through the code that calls it.</summary>
    public class StubTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder under the
        /// temp path, and Dispose removes it again.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "stubtests-" + Guid.NewGuid().ToString("N"));

        public StubTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive because the export creates temp and report subfolders inside
            // dir.
            Directory.Delete(dir, true);
        }

        /// <summary>The import's SheetNames lists the sheets, the columns and the master rows of a workbook
        /// through the OleDb replacement: the rows come from the workbook, filtered and made distinct as the
        /// Jet SQL that getData builds asks.</summary>
        [Fact]
        public void SheetNamesReadsWorkbookThroughOleDb()
        {
            // The Masters rows are chosen so the expected result of getData can be worked out. The
            // row with no Location Name (Delhi) must drop out. The two Pune rows share City and
            // State, so they collapse into one. That leaves Pune|MH and Chennai|TN, in sheet
            // order.
            string file = Xlsx(
                new object[][]
                {
                    new object[] { "Location Name", "City", "State" },
                    new object[] { "Pune Office", "Pune", "MH" },
                    new object[] { "Pune Annex", "Pune", "MH" },
                    new object[] { null, "Delhi", "DL" },
                    new object[] { "Chennai", "Chennai", "TN" },
                },
                new object[][] { new object[] { "Asset Code", "Cost" }, new object[] { "A1", 1500 } });
            SheetNames sn = new SheetNames();

            // The expected order is 2007 before Masters, although workbook.xml lists Masters
            // first.
            Assert.Equal(new[] { "2007", "Masters" }, sn.ExcelSheetNames(file).Select(i => i.Value).ToArray());
            // "Please Select" comes first, ahead of the header cells of the sheet's first row.
            Assert.Equal(new[] { "Please Select", "Location Name", "City", "State" },
                sn.columnNames(file, "Masters").Rows.Cast<DataRow>().Select(r => (string)r["ColumnName"]).ToArray());

            DataSet ds = sn.getData(file, "Masters", "", "Location", "Location Name", "[City],[State]", SheetNames.names.masters, "N", false);
            Assert.Equal(new[] { "Pune|MH", "Chennai|TN" },
                ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["City"] + "|" + r["State"]).ToArray());
        }

        /// <summary>A report exported as print.aspx does it (HTML into the report's folder under the base
        /// folder) shows the rows of the data set it was given.</summary>
        [Fact]
        public void ReportDocumentExportWritesGivenRows()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("dtDepreciation");
            dt.Columns.Add("assetcode");
            dt.Columns.Add("depreciation", typeof(decimal));
            dt.Rows.Add("A-0001", 1234.5m);
            ds.Tables.Add("dtEmpty").Columns.Add("x");

            ReportDocument rpt = new ReportDocument();
            rpt.Load(Path.Combine(dir, "Reports") + "\\cr_DepForIt.rpt");
            rpt.SetDataSource(ds);
            DiskFileDestinationOptions disk = new DiskFileDestinationOptions();
            disk.DiskFileName = Path.Combine(dir, "temp", "s1.html");
            ExportOptions options = rpt.ExportOptions;
            options.DestinationOptions = disk;
            options.ExportDestinationType = ExportDestinationType.DiskFile;
            options.ExportFormatType = ExportFormatType.HTML40;
            HTMLFormatOptions html = new HTMLFormatOptions();
            html.HTMLBaseFolderName = Path.Combine(dir, "temp");
            html.HTMLFileName = "s1.html";
            rpt.ExportOptions.FormatOptions = html;
            rpt.Export();
            rpt.Close();

            // The HTML lands in the base folder, under a subfolder named after the report, with
            // HTMLFileName as its name. It does not land at DiskFileName.
            string text = File.ReadAllText(Path.Combine(dir, "temp", "cr_DepForIt", "s1.html"));
            // The expected text formats the decimal with the current culture, so the export has to
            // format it the same way.
            Assert.Contains("<td>A-0001</td><td>" + 1234.5m + "</td>", text);
            Assert.DoesNotContain("dtEmpty", text);
        }

        /// <summary>The Excel XML export as ReportExportEngine.ExportToEXCEL builds it: styles, a titled
        /// merged row, data rows and the Print_Titles range end up in the saved SpreadsheetML.</summary>
        [Fact]
        public void ExcelXmlWorkbookSavesRowsAndStyles()
        {
            Workbook book = new Workbook();
            Worksheet sheet = book.Worksheets.Add("SHEET1");
            WorksheetStyle style = book.Styles.Add("STYLE_RT");
            style.Font.Bold = true;
            style.Borders.Add(StylePosition.Bottom, LineStyleOption.Continuous, 1, "#000000");
            WorksheetRow wr = new WorksheetRow();
            WorksheetCell wc = new WorksheetCell();
            wc.Data.Text = "Asset Register";
            wc.StyleID = "STYLE_RT";
            // MergeAcross 1 spans two columns, the width of the two-cell data row below.
            wc.MergeAcross = 1;
            wr.Cells.Add(wc);
            sheet.Table.Rows.Add(wr);
            wr = new WorksheetRow();
            foreach (string value in new[] { "A-0001", "1234.5" })
            {
                wc = new WorksheetCell();
                wc.Data.Text = value;
                wr.Cells.Add(wc);
            }
            sheet.Table.Rows.Add(wr);
            sheet.Names.Add(new WorksheetNamedRange("Print_Titles", "=R1:R1", false));
            string file = Path.Combine(dir, "report.xls");
            book.Save(file);

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // XPath needs a prefix for elements in the default SpreadsheetML namespace, so ss is
            // bound to it.
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            // A bold font is saved as "1", not "true".
            Assert.Equal("1", doc.SelectSingleNode("//ss:Style[@ss:ID='STYLE_RT']/ss:Font/@ss:Bold", ns).Value);
            Assert.Equal("Bottom", doc.SelectSingleNode("//ss:Style[@ss:ID='STYLE_RT']/ss:Borders/ss:Border/@ss:Position", ns).Value);
            Assert.Equal("1", doc.SelectSingleNode("//ss:Row[1]/ss:Cell[@ss:StyleID='STYLE_RT']/@ss:MergeAcross", ns).Value);
            // The Data texts come back in document order: the merged title first, then the data
            // row's cells.
            Assert.Equal(new[] { "Asset Register", "A-0001", "1234.5" },
                doc.SelectNodes("//ss:Worksheet[@ss:Name='SHEET1']/ss:Table/ss:Row/ss:Cell/ss:Data", ns).Cast<XmlNode>().Select(n => n.InnerText).ToArray());
            Assert.Equal("=R1:R1", doc.SelectSingleNode("//ss:Worksheet/ss:Names/ss:NamedRange[@ss:Name='Print_Titles']/@ss:RefersTo", ns).Value);
        }

        /// <summary>Writes a minimal .xlsx with the sheets "Masters" and "2007" (inline strings, numbers).</summary>
        private string Xlsx(object[][] masters, object[][] other)
        {
            // Call this once per test. ZipFile.Open in Create mode opens the file as new and
            // throws if import.xlsx already exists.
            string file = Path.Combine(dir, "import.xlsx");
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                // Both worksheet parts need an Override, or readers of the package do not treat
                // them as worksheets.
                Entry(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
                    + "<Override PartName=\"/xl/worksheets/sheet2.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Entry(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                // Masters is rId1, which resolves to sheet1.xml, and 2007 is rId2, which resolves
                // to sheet2.xml. The masters rows must therefore be written to sheet1.
                Entry(zip, "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">"
                    + "<sheets><sheet name=\"Masters\" sheetId=\"1\" r:id=\"rId1\"/><sheet name=\"2007\" sheetId=\"2\" r:id=\"rId2\"/></sheets></workbook>");
                Entry(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/>"
                    + "<Relationship Id=\"rId2\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet2.xml\"/></Relationships>");
                Entry(zip, "xl/worksheets/sheet1.xml", SheetXml(masters));
                Entry(zip, "xl/worksheets/sheet2.xml", SheetXml(other));
            }
            return file;
        }

        private static string SheetXml(object[][] rows)
        {
            StringBuilder xml = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Length; r++)
            {
                xml.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // The column letter is 'A' + c, which holds only for up to 26 columns. Past Z
                    // the reference is no longer a letter.
                    string cell = (char)('A' + c) + (r + 1).ToString();
                    object value = rows[r][c];
                    if (value is string)
                        xml.Append("<c r=\"" + cell + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape((string)value) + "</t></is></c>");
                    else if (value != null)
                        xml.Append("<c r=\"" + cell + "\"><v>" + value + "</v></c>");
                }
                xml.Append("</row>");
            }
            return xml.Append("</sheetData></worksheet>").ToString();
        }

        private static void Entry(ZipArchive zip, string name, string text)
        {
            // UTF-8 without a byte order mark, so each part starts directly with its XML.
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write(text);
            }
        }
    }
}
