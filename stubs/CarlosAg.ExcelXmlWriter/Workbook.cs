// Replacement for CarlosAg.ExcelXmlWriter (not served): the workbook model that ReportExportEngine.ExportToEXCEL
// builds, saved as an Excel XML spreadsheet (SpreadsheetML 2003), with its styles, sheets, rows, cells,
// named ranges and print options. Only the members the callers use.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public enum StylePosition { Top, Left, Right, Bottom }

    public enum StyleHorizontalAlignment { Automatic, Left, Center, Right }

    public enum StyleVerticalAlignment { Automatic, Top, Center, Bottom }

    public enum StyleInteriorPattern { None, Solid }

    public enum UnderlineStyle { None, Single }

    public enum LineStyleOption { None, Continuous, Dash, Dot, Double }

    public enum Orientation { Portrait, Landscape }

    public class Workbook
    {
        private const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
        private const string X = "urn:schemas-microsoft-com:office:excel";
        private readonly WorksheetStyleCollection styles = new WorksheetStyleCollection();
        private readonly WorksheetCollection worksheets = new WorksheetCollection();

        public WorksheetStyleCollection Styles
        {
            get { return styles; }
        }

        public WorksheetCollection Worksheets
        {
            get { return worksheets; }
        }

        public void Save(string filename)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(filename, settings))
            {
                w.WriteStartDocument();
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", SS);
                w.WriteAttributeString("xmlns", "o", null, "urn:schemas-microsoft-com:office:office");
                w.WriteAttributeString("xmlns", "x", null, X);
                w.WriteAttributeString("xmlns", "ss", null, SS);
                w.WriteAttributeString("xmlns", "html", null, "http://www.w3.org/TR/REC-html40");
                w.WriteStartElement("Styles");
                for (int i = 0; i < styles.Count; i++)
                {
                    styles[i].Write(w);
                }
                w.WriteEndElement();
                foreach (Worksheet sheet in worksheets)
                {
                    sheet.Write(w);
                }
                w.WriteEndElement();
                w.WriteEndDocument();
            }
        }

        internal static void Attribute(XmlWriter w, string name, string value)
        {
            if (!string.IsNullOrEmpty(value)) w.WriteAttributeString("ss", name, SS, value);
        }

        internal static string Number(double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        private const string X = "urn:schemas-microsoft-com:office:excel";
        private readonly string name;
        private readonly WorksheetTable table = new WorksheetTable();
        private readonly WorksheetOptions options = new WorksheetOptions();
        private readonly WorksheetNamedRangeCollection names = new WorksheetNamedRangeCollection();

        public Worksheet(string name)
        {
            this.name = name;
        }

        public WorksheetTable Table
        {
            get { return table; }
        }

        public WorksheetOptions Options
        {
            get { return options; }
        }

        public WorksheetNamedRangeCollection Names
        {
            get { return names; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Worksheet");
            Workbook.Attribute(w, "Name", name);
            if (names.Count > 0)
            {
                w.WriteStartElement("Names");
                foreach (WorksheetNamedRange range in names)
                {
                    w.WriteStartElement("NamedRange");
                    Workbook.Attribute(w, "Name", range.Name);
                    Workbook.Attribute(w, "RefersTo", range.RefersTo);
                    if (range.Hidden) Workbook.Attribute(w, "Hidden", "1");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            table.Write(w);
            options.Write(w);
            w.WriteEndElement();
        }
    }

    public class WorksheetTable
    {
        private readonly WorksheetColumnCollection columns = new WorksheetColumnCollection();
        private readonly WorksheetRowCollection rows = new WorksheetRowCollection();

        public float DefaultRowHeight { get; set; }

        public WorksheetColumnCollection Columns
        {
            get { return columns; }
        }

        public WorksheetRowCollection Rows
        {
            get { return rows; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Table");
            if (DefaultRowHeight > 0) Workbook.Attribute(w, "DefaultRowHeight", Workbook.Number(DefaultRowHeight));
            // Columns are plain widths here, while the library's column collection holds
            // WorksheetColumn objects.
            foreach (int width in columns)
            {
                w.WriteStartElement("Column");
                if (width > 0) Workbook.Attribute(w, "Width", Workbook.Number(width));
                w.WriteEndElement();
            }
            foreach (WorksheetRow row in rows)
            {
                row.Write(w);
            }
            w.WriteEndElement();
        }
    }

    /// <summary>The column widths, in points.</summary>
    public class WorksheetColumnCollection : List<int>
    {
    }

    public class WorksheetRowCollection : List<WorksheetRow>
    {
    }

    public class WorksheetRow
    {
        private readonly WorksheetCellCollection cells = new WorksheetCellCollection();

        public bool AutoFitHeight { get; set; }

        public WorksheetCellCollection Cells
        {
            get { return cells; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Row");
            if (AutoFitHeight) Workbook.Attribute(w, "AutoFitHeight", "1");
            foreach (WorksheetCell cell in cells)
            {
                cell.Write(w);
            }
            w.WriteEndElement();
        }
    }

    public class WorksheetCellCollection : List<WorksheetCell>
    {
    }

    public class WorksheetCell
    {
        private readonly WorksheetCellData data = new WorksheetCellData();

        public WorksheetCellData Data
        {
            get { return data; }
        }

        public int MergeAcross { get; set; }

        public string StyleID { get; set; }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Cell");
            Workbook.Attribute(w, "StyleID", StyleID);
            if (MergeAcross > 0) Workbook.Attribute(w, "MergeAcross", MergeAcross.ToString(CultureInfo.InvariantCulture));
            w.WriteStartElement("Data");
            // Every cell is written with Type String, so numbers come out as text; the library's
            // cell data carries its own type, such as Number or DateTime.
            Workbook.Attribute(w, "Type", "String");
            w.WriteString(data.Text ?? "");
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }

    public class WorksheetCellData
    {
        public string Text { get; set; }
    }

    public class WorksheetNamedRange
    {
        public WorksheetNamedRange(string name, string refersTo, bool hidden)
        {
            Name = name;
            RefersTo = refersTo;
            Hidden = hidden;
        }

        public string Name { get; set; }

        public string RefersTo { get; set; }

        public bool Hidden { get; set; }
    }

    public class WorksheetNamedRangeCollection : List<WorksheetNamedRange>
    {
    }

    public class WorksheetOptions
    {
        private const string X = "urn:schemas-microsoft-com:office:excel";
        private readonly WorksheetPrintOptions print = new WorksheetPrintOptions();
        private readonly WorksheetPageSetup pageSetup = new WorksheetPageSetup();

        public bool Selected { get; set; }

        public bool ProtectObjects { get; set; }

        public bool ProtectScenarios { get; set; }

        public WorksheetPrintOptions Print
        {
            get { return print; }
        }

        public WorksheetPageSetup PageSetup
        {
            get { return pageSetup; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("x", "WorksheetOptions", X);
            w.WriteStartElement("PageSetup", X);
            if (pageSetup.Layout.Orientation == Orientation.Landscape)
            {
                w.WriteStartElement("Layout", X);
                w.WriteAttributeString("Orientation", X, "Landscape");
                w.WriteEndElement();
            }
            w.WriteStartElement("PageMargins", X);
            w.WriteAttributeString("Bottom", X, Workbook.Number(pageSetup.PageMargins.Bottom));
            w.WriteAttributeString("Left", X, Workbook.Number(pageSetup.PageMargins.Left));
            w.WriteAttributeString("Right", X, Workbook.Number(pageSetup.PageMargins.Right));
            w.WriteAttributeString("Top", X, Workbook.Number(pageSetup.PageMargins.Top));
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteStartElement("Print", X);
            if (print.ValidPrinterInfo) w.WriteElementString("ValidPrinterInfo", X, "");
            if (print.PaperSizeIndex > 0) w.WriteElementString("PaperSizeIndex", X, print.PaperSizeIndex.ToString(CultureInfo.InvariantCulture));
            if (print.HorizontalResolution > 0) w.WriteElementString("HorizontalResolution", X, print.HorizontalResolution.ToString(CultureInfo.InvariantCulture));
            if (print.VerticalResolution > 0) w.WriteElementString("VerticalResolution", X, print.VerticalResolution.ToString(CultureInfo.InvariantCulture));
            w.WriteEndElement();
            if (Selected) w.WriteElementString("Selected", X, "");
            w.WriteElementString("ProtectObjects", X, ProtectObjects ? "True" : "False");
            w.WriteElementString("ProtectScenarios", X, ProtectScenarios ? "True" : "False");
            w.WriteEndElement();
        }
    }

    public class WorksheetPrintOptions
    {
        public int HorizontalResolution { get; set; }

        public int VerticalResolution { get; set; }

        public bool ValidPrinterInfo { get; set; }

        public int PaperSizeIndex { get; set; }
    }

    public class WorksheetPageSetup
    {
        private readonly WorksheetPageMargins pageMargins = new WorksheetPageMargins();
        private readonly WorksheetPageLayout layout = new WorksheetPageLayout();

        public WorksheetPageMargins PageMargins
        {
            get { return pageMargins; }
        }

        public WorksheetPageLayout Layout
        {
            get { return layout; }
        }
    }

    /// <summary>Page margins in inches.</summary>
    public class WorksheetPageMargins
    {
        public float Bottom { get; set; }

        public float Left { get; set; }

        public float Right { get; set; }

        public float Top { get; set; }
    }

    public class WorksheetPageLayout
    {
        public Orientation Orientation { get; set; }
    }
}
