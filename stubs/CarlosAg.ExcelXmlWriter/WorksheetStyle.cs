// Replacement for CarlosAg.ExcelXmlWriter (not served): the cell styles of an Excel XML spreadsheet
// (font, interior, alignment, borders), written into the workbook's <Styles>. Only the members the callers use.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace CarlosAg.ExcelXmlWriter
{
    public class WorksheetStyle
    {
        private readonly WorksheetStyleFont font = new WorksheetStyleFont();
        private readonly WorksheetStyleInterior interior = new WorksheetStyleInterior();
        private readonly WorksheetStyleAlignment alignment = new WorksheetStyleAlignment();
        private readonly WorksheetStyleBorderCollection borders = new WorksheetStyleBorderCollection();

        public WorksheetStyle(string id)
        {
            ID = id;
        }

        public string ID { get; set; }

        public string Name { get; set; }

        public WorksheetStyleFont Font
        {
            get { return font; }
        }

        public WorksheetStyleInterior Interior
        {
            get { return interior; }
        }

        public WorksheetStyleAlignment Alignment
        {
            get { return alignment; }
        }

        public WorksheetStyleBorderCollection Borders
        {
            get { return borders; }
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("Style");
            Workbook.Attribute(w, "ID", ID);
            Workbook.Attribute(w, "Name", Name);
            if (alignment.Horizontal != StyleHorizontalAlignment.Automatic || alignment.Vertical != StyleVerticalAlignment.Automatic)
            {
                w.WriteStartElement("Alignment");
                if (alignment.Horizontal != StyleHorizontalAlignment.Automatic) Workbook.Attribute(w, "Horizontal", alignment.Horizontal.ToString());
                if (alignment.Vertical != StyleVerticalAlignment.Automatic) Workbook.Attribute(w, "Vertical", alignment.Vertical.ToString());
                w.WriteEndElement();
            }
            if (borders.Count > 0)
            {
                w.WriteStartElement("Borders");
                foreach (WorksheetStyleBorder border in borders)
                {
                    w.WriteStartElement("Border");
                    Workbook.Attribute(w, "Position", border.Position.ToString());
                    if (border.LineStyle != LineStyleOption.None) Workbook.Attribute(w, "LineStyle", border.LineStyle.ToString());
                    if (border.Weight > 0) Workbook.Attribute(w, "Weight", border.Weight.ToString(CultureInfo.InvariantCulture));
                    Workbook.Attribute(w, "Color", border.Color);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteStartElement("Font");
            Workbook.Attribute(w, "FontName", font.FontName);
            if (font.Size > 0) Workbook.Attribute(w, "Size", font.Size.ToString(CultureInfo.InvariantCulture));
            Workbook.Attribute(w, "Color", font.Color);
            if (font.Bold) Workbook.Attribute(w, "Bold", "1");
            if (font.Italic) Workbook.Attribute(w, "Italic", "1");
            if (font.Strikethrough) Workbook.Attribute(w, "StrikeThrough", "1");
            if (font.Underline != UnderlineStyle.None) Workbook.Attribute(w, "Underline", font.Underline.ToString());
            w.WriteEndElement();
            if (!string.IsNullOrEmpty(interior.Color) || interior.Pattern != StyleInteriorPattern.None)
            {
                w.WriteStartElement("Interior");
                Workbook.Attribute(w, "Color", interior.Color);
                if (interior.Pattern != StyleInteriorPattern.None) Workbook.Attribute(w, "Pattern", interior.Pattern.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }

    public class WorksheetStyleFont
    {
        public string FontName { get; set; }

        public int Size { get; set; }

        public string Color { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }

        public bool Strikethrough { get; set; }

        public UnderlineStyle Underline { get; set; }
    }

    public class WorksheetStyleInterior
    {
        public string Color { get; set; }

        public StyleInteriorPattern Pattern { get; set; }
    }

    public class WorksheetStyleAlignment
    {
        public StyleHorizontalAlignment Horizontal { get; set; }

        public StyleVerticalAlignment Vertical { get; set; }
    }

    public class WorksheetStyleBorder
    {
        public StylePosition Position { get; set; }

        public LineStyleOption LineStyle { get; set; }

        public int Weight { get; set; }

        public string Color { get; set; }
    }

    public class WorksheetStyleBorderCollection : List<WorksheetStyleBorder>
    {
        public WorksheetStyleBorder Add(StylePosition position, LineStyleOption lineStyle, int weight, string color)
        {
            WorksheetStyleBorder border = new WorksheetStyleBorder();
            border.Position = position;
            border.LineStyle = lineStyle;
            border.Weight = weight;
            border.Color = color;
            Add(border);
            return border;
        }
    }

    public class WorksheetStyleCollection : List<WorksheetStyle>
    {
        public WorksheetStyle Add(string id)
        {
            WorksheetStyle style = new WorksheetStyle(id);
            Add(style);
            return style;
        }

        /// <summary>The style with this ID, or null.</summary>
        public WorksheetStyle this[string id]
        {
            get
            {
                int index = IndexOf(id);
                return index < 0 ? null : this[index];
            }
        }

        /// <summary>The position of the style with this ID, or -1.</summary>
        public int IndexOf(string id)
        {
            return FindIndex(s => s.ID == id);
        }
    }
}
