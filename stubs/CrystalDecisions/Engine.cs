// Stands in for CrystalDecisions.CrystalReports.Engine (the Crystal Reports renderer, not served). The .rpt
// designs are not read: Load keeps the report's name, SetDataSource keeps the data, and Export writes the
// data it was given (each table of the DataSet that has rows, with its columns and rows) to the destination
// file in a plain form for the asked format: an HTML table for HTML32/HTML40 (in <base folder>/<report name>/,
// where Crystal puts HTML pages), a PDF table (iTextSharp) for PortableDocFormat, and tab-separated text for
// Excel and WordForWindows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using CrystalDecisions.Shared;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        private readonly Subreports subreports = new Subreports();
        private readonly ExportOptions exportOptions = new ExportOptions();
        private DataSet data;
        private string fileName;

        public Subreports Subreports
        {
            get { return subreports; }
        }

        public ExportOptions ExportOptions
        {
            get { return exportOptions; }
        }

        /// <summary>The report's name, from the file name without its extension.</summary>
        internal string Name
        {
            get { return Path.GetFileNameWithoutExtension(fileName ?? ""); }
        }

        public void Load(string filename)
        {
            // Only the path is kept. The library's Load opens the .rpt file and throws when it
            // cannot be loaded, but here a missing or wrong file is never noticed.
            fileName = WindowsPath(filename);
        }

        public void SetDataSource(DataSet dataSet)
        {
            data = dataSet;
        }

        public void Close()
        {
            data = null;
            fileName = null;
        }

        public void Dispose()
        {
            Close();
        }

        public void Export()
        {
            if (fileName == null)
            {
                throw new InvalidOperationException("Load report failed: no report is loaded.");
            }
            DiskFileDestinationOptions disk = exportOptions.DestinationOptions as DiskFileDestinationOptions;
            HTMLFormatOptions html = exportOptions.FormatOptions as HTMLFormatOptions;
            bool isHtml = exportOptions.ExportFormatType == ExportFormatType.HTML32 || exportOptions.ExportFormatType == ExportFormatType.HTML40;
            string path;
            if (isHtml && html != null && !string.IsNullOrEmpty(html.HTMLBaseFolderName))
            {
                path = Path.Combine(WindowsPath(html.HTMLBaseFolderName), Name, WindowsPath(html.HTMLFileName ?? Name + ".html"));
            }
            else if (exportOptions.ExportDestinationType == ExportDestinationType.DiskFile && disk != null && !string.IsNullOrEmpty(disk.DiskFileName))
            {
                path = WindowsPath(disk.DiskFileName);
            }
            else
            {
                throw new InvalidOperationException("Export failed: no destination file is given.");
            }
            string folder = Path.GetDirectoryName(path);
            if (folder != "")
            {
                Directory.CreateDirectory(folder);
            }

            if (isHtml)
            {
                using (StreamWriter writer = new StreamWriter(path))
                {
                    writer.Write("<html><head><title>" + WebUtility.HtmlEncode(Name) + "</title></head><body>");
                    WriteHtml(writer);
                    writer.Write("</body></html>");
                }
            }
            else if (exportOptions.ExportFormatType == ExportFormatType.PortableDocFormat)
            {
                WritePdf(path);
            }
            else
            {
                WriteText(path);
            }
        }

        /// <summary>The tables with rows, in the order of the DataSet.</summary>
        private IEnumerable<DataTable> Tables()
        {
            if (data == null) yield break;
            foreach (DataTable table in data.Tables)
            {
                if (table.Rows.Count > 0) yield return table;
            }
        }

        private static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>The report as HTML tables: a heading with the report's name, then one table per data table.</summary>
        internal void WriteHtml(TextWriter writer)
        {
            writer.Write("<h2>" + WebUtility.HtmlEncode(Name) + "</h2>");
            foreach (DataTable table in Tables())
            {
                writer.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\"><caption>" + WebUtility.HtmlEncode(table.TableName) + "</caption><tr>");
                foreach (DataColumn column in table.Columns)
                {
                    writer.Write("<th>" + WebUtility.HtmlEncode(column.ColumnName) + "</th>");
                }
                writer.Write("</tr>");
                foreach (DataRow row in table.Rows)
                {
                    writer.Write("<tr>");
                    foreach (object value in row.ItemArray)
                    {
                        writer.Write("<td>" + WebUtility.HtmlEncode(Text(value)) + "</td>");
                    }
                    writer.Write("</tr>");
                }
                writer.Write("</table><br/>");
            }
        }

        private void WriteText(string path)
        {
            using (StreamWriter writer = new StreamWriter(path))
            {
                writer.WriteLine(Name);
                foreach (DataTable table in Tables())
                {
                    writer.WriteLine();
                    writer.WriteLine(table.TableName);
                    List<string> cells = new List<string>();
                    foreach (DataColumn column in table.Columns) cells.Add(column.ColumnName);
                    writer.WriteLine(string.Join("\t", cells));
                    foreach (DataRow row in table.Rows)
                    {
                        cells.Clear();
                        foreach (object value in row.ItemArray) cells.Add(Text(value).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
                        writer.WriteLine(string.Join("\t", cells));
                    }
                }
            }
        }

        private void WritePdf(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Document document = new Document(PageSize.A4.Rotate(), 20, 20, 20, 20);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                Font title = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 12);
                Font bold = FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 7);
                Font plain = FontFactory.GetFont(FontFactory.HELVETICA, 7);
                document.Add(new Paragraph(Name, title));
                foreach (DataTable table in Tables())
                {
                    document.Add(new Paragraph(table.TableName, bold));
                    PdfPTable pdfTable = new PdfPTable(table.Columns.Count);
                    pdfTable.WidthPercentage = 100;
                    pdfTable.HeaderRows = 1;
                    foreach (DataColumn column in table.Columns)
                    {
                        pdfTable.AddCell(new Phrase(column.ColumnName, bold));
                    }
                    foreach (DataRow row in table.Rows)
                    {
                        foreach (object value in row.ItemArray)
                        {
                            pdfTable.AddCell(new Phrase(Text(value), plain));
                        }
                    }
                    document.Add(pdfTable);
                }
                if (data == null || !Tables().GetEnumerator().MoveNext())
                {
                    document.Add(new Paragraph("No data.", plain));
                }
                document.Close();
            }
        }

        /// <summary>Crystal runs on Windows and takes '\' as the folder separator in the paths it is given.</summary>
        private static string WindowsPath(string path)
        {
            return path == null ? null : path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    /// <summary>The report's subreports. The .rpt designs are not read, so a loaded report has none.</summary>
    public class Subreports
    {
        private readonly List<ReportDocument> items = new List<ReportDocument>();

        public int Count
        {
            get { return items.Count; }
        }

        public ReportDocument this[int index]
        {
            get { return items[index]; }
        }
    }
}
