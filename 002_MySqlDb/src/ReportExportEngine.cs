/*
 * Writes a prepared report DataTable to an HTML file, an Excel XML workbook or a PDF. Styling
 * comes from an options table, whose first row holds margins, paper, orientation and CSS per row
 * kind, and from a fields table with per-column CSS keyed by ColName and RowPos. Each exporter
 * first builds named styles and then walks the report rows. It skips columns whose names start
 * with an underscore and picks each cell's style from _RowType, the column name and _RowPos. The
 * Excel and PDF builders split CSS into the static cssStylArr, which getStyleValue reads, so each
 * parse must be read before the next one starts.
 */
using System.Data;
using System;
using CarlosAg.ExcelXmlWriter;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Collections;
using System.IO;
using System.Web;
using System.Text.RegularExpressions;
using System.Drawing.Imaging;

/// <summary>
/// Every method declared directly in this class is static, and the only shared state is cssStylArr.
/// ExportToHTML, ExportToEXCEL and ExportToPDF each write their output to the given path, set
/// message to empty and return true.
/// </summary>
public class ReportExportEngine
{
    #region Overall-Calls
    public enum ExportFormat
    {
        HTML,
        PDF,
        EXCEL
    }
    public static void ExportTo(ExportFormat expFrm)
    {
    }
    /// <summary>
    /// Row kinds are compared by name. Each exporter matches the _RowType text of a report row
    /// against ToString() of these members, and the same names form the middle part of style names
    /// such as STYLE_Amount_GF_0.
    /// </summary>
    public enum ItemType
    {
        RT, // ReportTitle
        RH, // ReportHeader
        GH, // GroupHeader
        I, // Item
        AI, // AlternatingItem
        GF, // GroupFooter
        RF  // ReportFooter
    }
    /// <summary>
    /// Shared parse buffer. GetExcelStyleObject, GetPdfCellStyle and GetPdfFontStyle each overwrite
    /// it with their CSS text, lowercased and split on ';'. getStyleValue reads whatever was stored
    /// last, so calling one builder in the middle of another would change the values read.
    /// </summary>
    static string[] cssStylArr = new string[] { };
    #endregion

    #region HTML-Export
    /* These are the styles used for HTML page
     * generation. The style classes are
     * 1. STYLE_RT-> Report Title
     * 2. STYLE_RH-> Report Header
     * 3. STYLE_GH-> Group Header
     * 4. STYLE_I->  Item
     * 5. STYLE_AI-> Alternating Item
     * 6. STYLE_GF-> Group Footer
     * 7. STYLE_RF-> Report Footer
     * */

    public static string RenderHTMLStyles(DataTable dtOptions, DataTable dtFields)
    {
        // Builds one STYLE block in a fixed order: body font and margins, a default TD padding,
        // one class per row kind from the options row, then column classes named
        // STYLE_{ColName}_{kind}_{RowPos} from each fields row. ExportToHTML composes cell class
        // lists from exactly these names, so renaming either side breaks the match. An empty
        // options table still yields the seven row-kind classes, each with an empty body.
        string css = "<STYLE>\r\n";
        css += "body\r\n{\r\n";
        css += "font-family:Arial;\r\n";
        css += "font-size:8px;\r\n";
        // Margins are scaled by ten and rounded to whole pixels, so a MarginTop of 0.5 gives
        // padding-top:5px. With no options row, the body rule keeps only the font settings.
        if (dtOptions.Rows.Count > 0) {
            // Set margins of the page.
            css += "padding-top:" + Math.Round(Conversion.C.Dbl(dtOptions.Rows[0]["MarginTop"]) * 10d, 0) + "px;\r\n";
            css += "padding-left:" + Math.Round(Conversion.C.Dbl(dtOptions.Rows[0]["MarginLeft"]) * 10d, 0) + "px;\r\n";
            css += "padding-bottom:" + Math.Round(Conversion.C.Dbl(dtOptions.Rows[0]["MarginBottom"]) * 10d, 0) + "px;\r\n";
            css += "padding-right:" + Math.Round(Conversion.C.Dbl(dtOptions.Rows[0]["MarginRight"]) * 10d, 0) + "px;\r\n";
        }
        css += "}\r\n";
        // Set padding to each cell, to take care of cells without styles.
        css += "TD\r\n{\r\npadding:3px;\r\n}\r\n";

        // Generate CSS for every style class defined.
        css += AddStyleItem(".STYLE_RT\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_ReportTitle"]) : ""));
        css += AddStyleItem(".STYLE_RH\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_ReportHeader"]) : ""));
        css += AddStyleItem(".STYLE_GH\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_GroupHeader"]) : ""));
        css += AddStyleItem(".STYLE_I\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_Item"]) : ""));
        css += AddStyleItem(".STYLE_AI\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_Alternating"]) : ""));
        css += AddStyleItem(".STYLE_GF\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_GroupFooter"]) : ""));
        css += AddStyleItem(".STYLE_RF\r\n", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_ReportFooter"]) : ""));

        // Add particular styles for every column and defined in the fields table
        for (int pos = 0; pos < dtFields.Rows.Count; pos++) {
            DataRow dr = dtFields.Rows[pos];

            string boxStyle = "";

            // Generate boxStyle only for non grouping cells
            if (Conversion.C.Int(dr["FieldWidth"]) > 0) {
                if (!Conversion.C.Bool(dr["IsGroupingField"])) {
                    dr["HeaderStyle"] = Conversion.C.Str(dr["HeaderStyle"]) + (boxStyle);
                    dr["ItemStyle"] = Conversion.C.Str(dr["ItemStyle"]) + (boxStyle);
                }
                dr["FooterStyle"] = Conversion.C.Str(dr["FooterStyle"]) + (boxStyle);
            }

            // Generate for headers
            if (Conversion.C.Bool(dr["EnableHeaderStyle"])) {
                // A grouping field's header style goes to the group header class (_GH_), because
                // its values appear in GH rows. Other fields put their header style on the report
                // header class (_RH_).
                if (Conversion.C.Bool(dr["IsGroupingField"])) {
                    css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GH_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["HeaderStyle"]));
                    css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RH_" + Conversion.C.Int(dr["RowPos"]), boxStyle);
                }
                else {
                    css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RH_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["HeaderStyle"]));
                }
            }
            else if (boxStyle != "") {
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RH_" + Conversion.C.Int(dr["RowPos"]), boxStyle);
            }

            // Generate for ItemRows
            if (Conversion.C.Bool(dr["EnableItemStyle"])) {
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["ItemStyle"]));
            }
            else if (boxStyle != "") {
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"]), boxStyle);
            }
            // Generate for Footers
            if (Conversion.C.Bool(dr["EnableFooterStyle"])) {
                // One footer style feeds both the group footer (_GF_) and the report footer (_RF_)
                // class for the column, so totals look alike at both levels.
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["FooterStyle"]));
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RF_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["FooterStyle"]));
            }
            // Generate for Footers
            else if (boxStyle != "") {
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]), boxStyle);
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RF_" + Conversion.C.Int(dr["RowPos"]), boxStyle);
            }
            // Special Conditions are defined on ColumnValues
            if (Conversion.C.Bool(dr["EnableSpecialCondition"])) {
                // The special class carries no row kind in its name, for example
                // STYLE_Amount_2_SPL. ExportToHTML adds it to any cell whose value begins with
                // {SPL}. It is emitted after this field's header, item and footer classes, and it
                // is a selector of equal weight, so it wins over them for properties that both
                // set.
                css += AddStyleItem(".STYLE_" + Conversion.C.Str(dr["ColName"]) + "_" + Conversion.C.Int(dr["RowPos"]) + "_SPL", Conversion.C.Str(dr["SpecialStyle"]));
            }
        }
        css += "</STYLE>\r\n";
        return css;
    }

    /// <summary>
    /// Wraps CSS declarations in a rule for the given selector and breaks the text after each
    /// semicolon. Example: selector .STYLE_RT with text color:red;font-weight:bold gives the
    /// selector, then an opening brace, one declaration per line and a closing brace. An empty text
    /// gives a rule with no declarations.
    /// </summary>
    public static string AddStyleItem(string className, string cssText)
    {
        string ret = "";

        ret += className;
        ret += "\r\n{\r\n";
        ret += cssText.Replace(";", ";\r\n");
        ret += "\r\n}\r\n";
        // '<' never occurs in the selectors or declarations themselves; write it as a CSS escape
        // so the text cannot end the enclosing style element.
        return ret.Replace("<", "\\3C ");
    }

    /*  The function to export a DataTable with the
     *  specified class definitions to HTML.
     *  Parameters passed are:
     *  dtReport: DataTable with the report data.
     *  dtOptions: DataTable containing options such as page 
     *  dimensions, estimation flags etc.
     *  dtFields: DataTable containing style information 
     *  for columns.
     *  htmlfileName: If saved under a filename.
     *  message: If not saved, returns the HTML just 
     *  written for the browser. 
     */
    public static bool ExportToHTML(DataTable dtReport, DataTable dtOptions, DataTable dtFields, string htmlFile, out string message)
    {
        // Cells only name classes. Nothing here checks that a named class was generated, so a cell
        // whose class is missing falls back to the body font and the TD padding.
        string style = ReportExportEngine.RenderHTMLStyles(dtOptions, dtFields);
        // colCount counts only data columns, those without a leading underscore. A group header
        // cell spans from its position up to this count.
        int colCount = 0;
        string grpStyle = "";
        string grpCol = "";

        // calculate number of data columns.
        for (int i = 0; i < dtReport.Columns.Count; i++) {
            if (!dtReport.Columns[i].ColumnName.StartsWith("_")) colCount++;
        }

        // Calculate the width of the column. If multiple defn then take bigger.
        Hashtable htWidths = new Hashtable();

        // Calculate the with of each column and store in htWidths
        for (int i = 0; i < dtFields.Rows.Count; i++) {
            // Several fields rows can name one column, each with a different RowPos, and the
            // largest FieldWidth is kept. Example: rows for Amount with widths 80 and 120 leave
            // 120.
            htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])] = (Conversion.C.Int(dtFields.Rows[i]["FieldWidth"]) > Conversion.C.Int(htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])]) ? Conversion.C.Int(dtFields.Rows[i]["FieldWidth"]) : Conversion.C.Int(htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])]));
        }
        // The StreamWriter creates htmlFile or overwrites an existing file, and it is closed only
        // after the closing html tag is written.
        TextWriter tw = new StreamWriter(htmlFile);
        string pageTitle = "";
        // The page title comes from the first column of the first report row, and only when that
        // row is RT and the cell is not empty. It is HTML-encoded for both the title element and
        // the table caption.
        if (dtReport.Rows.Count > 0 && Conversion.C.Str(dtReport.Rows[0]["_RowType"]) == ItemType.RT.ToString() && !Conversion.C.IsEmpty(dtReport.Rows[0][0])) {
            pageTitle = Conversion.C.Str(dtReport.Rows[0][0]);
        }
        tw.Write(@"<?xml version=""1.0"" encoding=""UTF-8""?>
<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"" xml:lang=""en"" lang=""en""> 
<head>
<title>" + HttpUtility.HtmlEncode(pageTitle) + "</title>\r\n" + style + "\r\n</head>\r\n<body>\r\n");

        // With a fixed table layout the browser takes column widths from the widths set on cells
        // rather than from content, which is why report header cells carry explicit widths below.
        tw.Write("<table cellpadding='0' cellspacing='0' style='table-layout: fixed;' >");
        tw.Write("<caption class='STYLE_RT'>" + HttpUtility.HtmlEncode(pageTitle) + "</caption>");
        // render data;
        for (int rowPos = 0; rowPos < dtReport.Rows.Count; rowPos++) {
            // Hidden rows and RT rows never become table rows; the RT text already appears in the
            // caption.
            if (Conversion.C.Bool(dtReport.Rows[rowPos]["_Hidden"])) continue;
            if (Conversion.C.Str(dtReport.Rows[rowPos]["_RowType"]) == ItemType.RT.ToString()) continue;

            DataRow row = dtReport.Rows[rowPos];
            // grpStyle and grpCol carry the group footer class and its Group_ column across
            // consecutive rows that share a _GroupCol value, and they are cleared when _GroupCol
            // changes. The comparison is with the previous row of the table, whether that row was
            // shown or not.
            if (rowPos > 0 && Conversion.C.Str(dtReport.Rows[rowPos]["_GroupCol"]) == Conversion.C.Str(dtReport.Rows[rowPos - 1]["_GroupCol"])) {
                grpStyle = grpStyle;
                grpCol = grpCol;
            }
            else {
                grpStyle = "";
                grpCol = "";
            }
            // RenderRow ignores its arguments and opens a plain tr. The matching close tag is
            // written after the cell loop, and all styling sits on the cells.
            tw.Write(RenderRow("", ""));

            for (int colPos = 0; colPos < dtReport.Columns.Count; colPos++) {
                if (dtReport.Columns[colPos].ColumnName.StartsWith("_")) continue;
                string rowType = Conversion.C.Str(row["_RowType"]);
                string value = Conversion.C.Str(row[colPos]);
                int rowEffPos = Conversion.C.Int(row["_RowPos"]);

                int colSpan = 1;
                string cellStyle;

                string className = "";

                /* Set up class definition based
                 * on the value of the _RowType column. These are RowTypes defined within 
                 * the class ITemType earlier.
                 * */

                if (rowType == ItemType.AI.ToString()) {
                    // Alternating rows start from the item class, so they share the item look and
                    // then add STYLE_AI on top.
                    className = "STYLE_I";
                }
                else {
                    className = "STYLE_" + rowType;
                }

                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && value != "") {
                    // A non-empty Group_ cell on a GF row sets the footer class used by the later
                    // cells of this row and by following rows of the same group. Example: column
                    // Group_1 on a GF row with _RowPos 0 gives grpStyle " STYLE_Group_1_GF_0",
                    // leading space included, ready to append to a class list.
                    grpStyle = " STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                    grpCol = dtReport.Columns[colPos].ColumnName;
                }

                if (rowType == ItemType.GF.ToString()) {
                    className = className + " " + grpStyle;
                }

                // Add the column specific class for the row type.
                if (rowType == ItemType.AI.ToString()) {
                    // Worked example: an AI row, column Amount, _RowPos 2 ends with the class list
                    // "STYLE_I STYLE_Amount_I_2 STYLE_AI". In the stylesheet STYLE_AI comes after
                    // STYLE_I but before all column classes. So the alternating style beats the
                    // base item style, and the column's item style beats the alternating style
                    // where both set a property.
                    className += " STYLE_" + dtReport.Columns[colPos].ColumnName + "_I_" + rowEffPos + " STYLE_AI";
                }
                else if (rowType == ItemType.RH.ToString()) {
                    className += " STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                }
                else if (rowType == ItemType.RF.ToString() && !dtReport.Columns[colPos].ColumnName.StartsWith("Group_")) {
                    className += " STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                }
                else if (rowType != ItemType.RF.ToString() && rowType != ItemType.RH.ToString()) {
                    className += " STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                }

                // Grouping columns of item rows carry no style.
                if (rowType == ItemType.AI.ToString() || rowType == ItemType.I.ToString()) {
                    if (dtReport.Columns[colPos].ColumnName.StartsWith("Group_")) {
                        className = "";
                    }
                }

                /* GF: Empty Value for a footer could mean, previous cell was a grouping 
                 * field, simply show the same as before.
                 * */
                if (rowType == ItemType.GF.ToString() && value == "") {
                    // This replaces the whole class list, so an empty footer cell drops STYLE_GF
                    // and shows only the group's footer class. Before any group value has set
                    // grpStyle, the cell gets no class.
                    className = grpStyle;
                }

                // On footer rows, Group_ columns numbered below the current group are left
                // unstyled. Example: with grpCol Group_2, the Group_1 cell loses its class, while
                // Group_2 and Group_3 keep theirs.
                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && Conversion.C.Int(dtReport.Columns[colPos].ColumnName.Replace("Group_", "")) < Conversion.C.Int(grpCol.Replace("Group_", ""))) {
                    className = "";
                }

                if (value.StartsWith("{SPL}")) {
                    // If value has a {SPL} then add the special class
                    className += " STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowEffPos + "_SPL";
                    // The special class is added first, and then every {SPL} in the text is
                    // removed before it is shown. The marker triggers the class only when it is at
                    // the start of the value.
                    value = value.Replace("{SPL}", "");
                }

                /* In case of horizontal report headers, template columns have to be hidden
                 * and the values have to be adjusted in the class. 
                 * I would do it some day...
                 * */
                if (rowType == ItemType.GH.ToString() && value != "") {
                    // A non-empty group header cell spans the rest of the row, and the break after
                    // writing it ends the row. Example: with 5 data columns placed first in the
                    // table and a value at index 1, the colspan is 4.
                    colSpan = colCount - colPos;
                }

                /* GH: If value for cell is blank. Do not add the style for the cell for
                 * that position.
                 * Basically this situation occurs when the user insert a stacked grouping,
                 * so the group headers would come up like this for that Column.
                 * Value	Value	Value
                 * Value				Value
                 */
                if (rowType == ItemType.GH.ToString() && value == "") {
                    className = "";
                }

                cellStyle = "";

                if (rowType == ItemType.RH.ToString()) {
                    // Only report header cells carry a width, taken from htWidths in pixels. The
                    // inline style is attribute-encoded by RenderCell.
                    cellStyle += "width:" + (Conversion.C.Int(htWidths[dtReport.Columns[colPos].ColumnName])) + "px;";
                }
                className = className.Trim();
                // An empty value is sent as a space, which RenderCell writes as &nbsp; so the cell
                // keeps its height.
                tw.Write(RenderCell((value == "" ? " " : value), colSpan, cellStyle, className));

                if (rowType == ItemType.GH.ToString() && value != "") {
                    break;
                }
            }
            tw.Write("</tr>");
        }
        tw.Write("</table>");
        tw.Write("\r\n</body>\r\n</html>");
        tw.Close();
        message = "";
        return true;
    }

    public static string RenderRow(string style, string css)
    {
        // Both arguments are ignored, so every row opens as a bare tr.
        return "<tr>";
    }

    public static string RenderCell(string value, int span, string style, string css)
    {
        // Builds one td. It adds colspan only for a span above 1, attribute-encodes the inline
        // style and the class list, and HTML-encodes the value. Example: RenderCell("A&B", 1, "",
        // "STYLE_I") gives <td  style='' class='STYLE_I'>A&amp;B</td>.
        string ret = "<td ";
        if (span > 1) {
            ret += " colspan='" + span + "' ";
        }
        ret += " style='" + HttpUtility.HtmlEncode(style) + "' class='" + HttpUtility.HtmlEncode(css) + "'";
        ret += ">";

        // Write string with codes encoded etc..
        value = HttpUtility.HtmlEncode(value);
        // This runs after encoding, so only a value that was exactly one space becomes &nbsp;.
        if (value == " ")
            value = "&nbsp;";
        ret += value;
        ret += "</td>";
        return ret;
    }

    #endregion

    #region EXCEL-Export
    public static string RenderEXCELStyles(DataTable dtOptions, DataTable dtFields, WorksheetStyleCollection excelStyles)
    {
        // Adds the workbook's styles in dependency order: DefaultStyle (Arial 8, black), then the
        // seven row-kind styles, then the per-field styles. Each new style copies its parent when
        // it is created, so a parent added later would not be seen. Returns a comma-delimited list
        // of every style ID so that callers can test membership with ",ID,".
        WorksheetStyle newStyle = excelStyles.Add("DefaultStyle");
        newStyle.Font.FontName = "Arial";
        newStyle.Font.Size = 8;
        newStyle.Font.Color = "#000000";

        excelStyles.Add(GetExcelStyleObject("STYLE_RT", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_ReportTitle"]) : ""), excelStyles["DefaultStyle"]));
        excelStyles.Add(GetExcelStyleObject("STYLE_RH", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_ReportHeader"]) : ""), excelStyles["DefaultStyle"]));
        excelStyles.Add(GetExcelStyleObject("STYLE_GH", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_GroupHeader"]) : ""), excelStyles["DefaultStyle"]));
        excelStyles.Add(GetExcelStyleObject("STYLE_I", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_Item"]) : ""), excelStyles["DefaultStyle"]));
        // Alternating items inherit from STYLE_I rather than DefaultStyle, so the item style shows
        // through wherever the alternating CSS is silent.
        excelStyles.Add(GetExcelStyleObject("STYLE_AI", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_Alternating"]) : ""), excelStyles["STYLE_I"]));
        excelStyles.Add(GetExcelStyleObject("STYLE_GF", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_GroupFooter"]) : ""), excelStyles["DefaultStyle"]));
        excelStyles.Add(GetExcelStyleObject("STYLE_RF", (dtOptions.Rows.Count > 0 ? Conversion.C.Str(dtOptions.Rows[0]["Style_ReportFooter"]) : ""), excelStyles["DefaultStyle"]));

        // printList records each grouping field's footer style as it is added, in the form
        // ",STYLE_{col}_GF_{pos},". Non-grouping footers consult it, so grouping field rows must
        // come earlier in dtFields to act as parents.
        string printList = "";
        for (int pos = 0; pos < dtFields.Rows.Count; pos++) {
            DataRow dr = dtFields.Rows[pos];
            if (Conversion.C.Bool(dr["EnableHeaderStyle"])) {
                if (Conversion.C.Bool(dr["IsGroupingField"])) {
                    excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GH_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["HeaderStyle"]), excelStyles["STYLE_GH"]));
                }
                else {
                    excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RH_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["HeaderStyle"]), excelStyles["STYLE_RH"]));
                }
            }
            // Generate for ItemRows
            if (Conversion.C.Bool(dr["EnableItemStyle"])) {
                excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["ItemStyle"]), excelStyles["STYLE_I"]));
                excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_AI_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["ItemStyle"]), excelStyles["STYLE_AI"]));
            }
            // Generate for Footers
            if (Conversion.C.Bool(dr["EnableFooterStyle"])) {
                if (Conversion.C.Bool(dr["IsGroupingField"]) == false) {
                    // For each leading grouping row of dtFields, this makes a footer variant
                    // STYLE_{col}_GF_{pos}_{groupCol} so that a total can take the look of the
                    // group it closes. The loop stops at the first non-grouping row. Example:
                    // Group_1 (grouping, footer on, RowPos 0) followed by Amount at RowPos 0 gives
                    // STYLE_Amount_GF_0_Group_1, built on STYLE_Group_1_GF_0.
                    for (int j = 0; j < dtFields.Rows.Count; j++) {
                        if (Conversion.C.Bool(dtFields.Rows[j]["IsGroupingField"]) == false) break;
                        if (printList.Contains(",STYLE_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]) + "_GF_" + Conversion.C.Int(dtFields.Rows[j]["RowPos"]) + ",")) {
                            // If FGB rule match
                            excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + "_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]), Conversion.C.Str(dr["FooterStyle"]), excelStyles["STYLE_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]) + "_GF_" + Conversion.C.Int(dtFields.Rows[j]["RowPos"])]));
                        }
                        else {
                            excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + "_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]), Conversion.C.Str(dr["FooterStyle"]), excelStyles["DefaultStyle"]));
                        }
                    }
                    // Only non-grouping fields get a report footer style; a grouping field's
                    // footer style applies to group footers alone.
                    excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RF_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["FooterStyle"]), excelStyles["STYLE_RF"]));
                }
                else {
                    excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]), Conversion.C.Str(dr["FooterStyle"]), excelStyles["STYLE_GF"]));
                    printList += ",STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + ",";
                }
            }
            // Special Conditions are defined on ColumnValues
            if (Conversion.C.Bool(dr["EnableSpecialCondition"])) {
                // A special style is made only when the field's item style is registered, and it
                // builds on that item style. With EnableItemStyle off, cells marked {SPL} keep
                // their regular style in Excel.
                if (excelStyles.IndexOf("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"])) != -1) {
                    excelStyles.Add(GetExcelStyleObject("STYLE_" + Conversion.C.Str(dr["ColName"]) + "_" + Conversion.C.Int(dr["RowPos"]) + "_SPL", Conversion.C.Str(dr["SpecialStyle"]), excelStyles["STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"])]));
                }
            }
        }

        // Worked example: styles DefaultStyle and STYLE_RT give ",DefaultStyle,STYLE_RT," in the
        // loop, and the return adds one more comma at each end, giving
        // ",,DefaultStyle,STYLE_RT,,". Every ID is therefore enclosed in commas for Contains
        // tests.
        string styleIndex = ",";
        for (int j = 0; j < excelStyles.Count; j++) {
            styleIndex += excelStyles[j].ID + ",";
        }
        return "," + styleIndex + ",";
    }

    public static WorksheetStyle GetExcelStyleObject(string name, string cssStyle, WorksheetStyle parentStyle)
    {
        // Builds a style with the given ID. It copies the parent's interior, font, alignment and
        // borders, then overrides only the properties found in the CSS. The CSS is lowercased
        // before it is parsed, so colour and font names arrive lowercase. A blank CSS text returns
        // the plain copy.
        cssStylArr = cssStyle.ToLower().Split(';');

        string value = "";

        WorksheetStyle xleStyle = new WorksheetStyle(name);

        // Setting up the Unique ID for the style which would specify text case.
        xleStyle.Name = "|" + xleStyle.ID + "|";
        // CloneExcelStyles does not copy Name, so a text-transform marker on the parent does not
        // reach this style. ExportToEXCEL reads only the cell's own style Name for markers.
        CloneExcelStyles(xleStyle, parentStyle);

        if (cssStyle.Trim() == "") return xleStyle;

        value = getStyleValue("background-color");
        // A background-color of inherit or transparent is ignored; any other value becomes a solid
        // fill in that colour.
        if (value != "inherit" && value != "transparent" && value != "") {
            xleStyle.Interior.Color = value;
            xleStyle.Interior.Pattern = StyleInteriorPattern.Solid;
        }

        value = getStyleValue("font-family");
        if (value != "") {
            xleStyle.Font.FontName = value;
        }

        value = getStyleValue("font-size");
        if (value != "") {
            // The size is the number left after removing px, so font-size:12px gives 12.
            xleStyle.Font.Size = Conversion.C.Int(value.Replace("px", ""));
        }

        value = getStyleValue("color");
        if (value != "" && value != "inherit" && value != "transparent") {
            xleStyle.Font.Color = value;
        }

        value = getStyleValue("font-style");
        if (value != "") {
            // A font-style entry that is present sets Italic on or off outright, so "normal"
            // clears an italic copied from the parent. font-weight and text-decoration behave the
            // same way for bold, strikethrough and underline.
            xleStyle.Font.Italic = (value.ToLower() == "italic");
        }

        value = getStyleValue("font-weight");
        if (value != "") {
            xleStyle.Font.Bold = (value.ToLower().Contains("bold"));
        }

        value = getStyleValue("text-decoration");
        if (value != "") {
            xleStyle.Font.Strikethrough = (value.ToLower().Contains("line-through"));
            xleStyle.Font.Underline = (value.ToLower().Contains("underline") ? UnderlineStyle.Single : UnderlineStyle.None);
        }

        value = getStyleValue("text-align");
        object pos = null;
        if (value != "") {
            pos = getExcelTextPos("H", value);
            if (pos != null) xleStyle.Alignment.Horizontal = (StyleHorizontalAlignment)pos;
        }

        value = getStyleValue("vertical-align");
        if (value != "") {
            pos = getExcelTextPos("V", value);
            if (pos != null) xleStyle.Alignment.Vertical = (StyleVerticalAlignment)pos;
        }

        value = getStyleValue("text-transform");
        if (value != "" && value != "inherit") {
            // Appends the case marker after the ID marker. Example: with ID STYLE_RT and
            // text-transform:uppercase, the Name becomes |STYLE_RT||uppercase|.
            xleStyle.Name += "|" + value + "|";
        }

        value = getStyleValue("border-top");
        if (value != "") {
            // Each border side is read as "style width colour" and added through setExcelBorder,
            // after any borders copied from the parent.
            setExcelBorder(xleStyle.Borders, value, StylePosition.Top);
        }

        value = getStyleValue("border-right");
        if (value != "") {
            setExcelBorder(xleStyle.Borders, value, StylePosition.Right);
        }

        value = getStyleValue("border-bottom");
        if (value != "") {
            setExcelBorder(xleStyle.Borders, value, StylePosition.Bottom);
        }

        value = getStyleValue("border-left");
        if (value != "") {
            setExcelBorder(xleStyle.Borders, value, StylePosition.Left);
        }
        return xleStyle;
    }
    public static void CloneExcelStyles(WorksheetStyle newStyle, WorksheetStyle baseStyle)
    {
        // A null base leaves the new style as constructed. Border entries are re-added one by one
        // from the base collection because they are separate objects held by the base style.
        if (baseStyle == null) return;

        // Interior
        newStyle.Interior.Color = baseStyle.Interior.Color;
        newStyle.Interior.Pattern = baseStyle.Interior.Pattern;

        // Font
        newStyle.Font.FontName = baseStyle.Font.FontName;
        newStyle.Font.Size = baseStyle.Font.Size;
        newStyle.Font.Color = baseStyle.Font.Color;
        newStyle.Font.Italic = baseStyle.Font.Italic;
        newStyle.Font.Bold = baseStyle.Font.Bold;
        newStyle.Font.Strikethrough = baseStyle.Font.Strikethrough;
        newStyle.Font.Underline = baseStyle.Font.Underline;

        // Aligment
        newStyle.Alignment.Horizontal = baseStyle.Alignment.Horizontal;
        newStyle.Alignment.Vertical = baseStyle.Alignment.Vertical;

        // Clone border
        if (baseStyle.Borders != null)
            for (int k = 0; k < baseStyle.Borders.Count; k++) {
                newStyle.Borders.Add(baseStyle.Borders[k].Position, baseStyle.Borders[k].LineStyle, baseStyle.Borders[k].Weight, baseStyle.Borders[k].Color);
            }
    }

    public static string getStyleValue(string key)
    {
        // Scans the last parsed CSS for the first entry that starts with the key and contains a
        // colon, and returns the trimmed text after the first colon. Entries must begin with the
        // property name to be found, with no space after the preceding semicolon. The key "color"
        // does not match "background-color", since that entry begins differently. Returns empty
        // when nothing matches.
        for (int i = 0; i < cssStylArr.Length; i++) {
            if (cssStylArr[i].Contains(":") && cssStylArr[i].StartsWith(key.ToLower())) {
                return cssStylArr[i].Substring(cssStylArr[i].IndexOf(":") + 1).Trim();
            }
        }
        return "";
    }
    public static void setExcelBorder(WorksheetStyleBorderCollection coll, string css, StylePosition pos)
    {
        // Expects three space-separated parts: style, width and colour. Example: "solid 1px
        // #000000" adds a Continuous border of weight 1 in #000000. Fewer than three parts, or a
        // style of inherit or none, adds nothing. An unrecognised style word still adds a border
        // with LineStyleOption.None, and a colour of inherit or transparent is passed as empty.
        string[] cssBrd = css.Trim().Split(' ');
        LineStyleOption brType = LineStyleOption.None;
        string brColor = "";
        int brWeight = 0;
        if (cssBrd.Length < 3) return;

        if (cssBrd[0].Contains("inherit") || cssBrd[0].Contains("none")) return;
        if (cssBrd[0].Contains("solid")) {
            brType = LineStyleOption.Continuous;
        }
        else if (cssBrd[0].Contains("double")) {
            brType = LineStyleOption.Double;
        }
        else if (cssBrd[0].Contains("dashed")) {
            brType = LineStyleOption.Dash;
        }
        else if (cssBrd[0].Contains("dotted")) {
            brType = LineStyleOption.Dot;
        }

        brWeight = Conversion.C.Int(cssBrd[1].Replace("px", ""));

        if (cssBrd[2] != "inherit" && cssBrd[2] != "transparent") {
            brColor = cssBrd[2];
        }

        coll.Add(pos, brType, brWeight, brColor);
    }

    public static object getExcelTextPos(string pos, string data)
    {
        // Returns a boxed StyleHorizontalAlignment for "H" or StyleVerticalAlignment for "V", or
        // null when no keyword is found, so the caller casts only non-null results. The first
        // keyword tested wins, so "left center" gives Left. CSS middle maps to the Excel Center
        // value.
        data = data.ToLower();
        if (pos == "H") {
            if (data.Contains("left")) return StyleHorizontalAlignment.Left;
            if (data.Contains("center")) return StyleHorizontalAlignment.Center;
            if (data.Contains("right")) return StyleHorizontalAlignment.Right;
        }
        else if (pos == "V") {
            if (data.Contains("top")) return StyleVerticalAlignment.Top;
            if (data.Contains("middle")) return StyleVerticalAlignment.Center;
            if (data.Contains("bottom")) return StyleVerticalAlignment.Bottom;
        }
        return null;
    }

    public static bool ExportToEXCEL(DataTable dtReport, DataTable dtOptions, DataTable dtFields, string filePath, out string message)
    {
        int colCount = 0;
        string grpStyle = "";
        string grpCol = "";

        // calculate number of data columns.
        for (int i = 0; i < dtReport.Columns.Count; i++) {
            if (!dtReport.Columns[i].ColumnName.StartsWith("_")) colCount++;
        }

        // MergeAcross counts the cells merged beyond the first, so the data column count is
        // reduced by one. With 5 data columns the title merges 4 more cells and spans all 5.
        colCount = (colCount > 0 ? colCount - 1 : 0);
        message = "";

        Workbook book = new Workbook();
        WorksheetCollection worksheets = book.Worksheets;

        // Get default page styles information.
        WorksheetStyleCollection styles = book.Styles;
        Worksheet sheet = worksheets.Add("SHEET1");

        // To generate easy Print Layouts, simply add the ability to 
        // Export these properties to the flat files. __FLT
        sheet.Table.DefaultRowHeight = 20;
        sheet.Options.Selected = true;
        sheet.Options.ProtectObjects = false;
        sheet.Options.ProtectScenarios = false;
        sheet.Options.Print.HorizontalResolution = 300;
        sheet.Options.Print.VerticalResolution = 300;
        sheet.Options.Print.ValidPrinterInfo = true;
        if (dtOptions.Rows.Count > 0) {
            // The paper index comes from PaperSizes, and an unknown paper name gives Letter's
            // index 1. Margins are passed to the page setup unscaled, whereas the HTML export
            // scales the same values by ten and the PDF export by 72.
            DataRow drOption = dtOptions.Rows[0];

            // Set paper size.
            sheet.Options.Print.PaperSizeIndex = PaperSizes.GetPaper(Conversion.C.Str(drOption["papersize"])).Index;

            // Set margins of the page.
            sheet.Options.PageSetup.PageMargins.Bottom = Conversion.C.Flt(drOption["MarginBottom"]);
            sheet.Options.PageSetup.PageMargins.Left = Conversion.C.Flt(drOption["MarginLeft"]);
            sheet.Options.PageSetup.PageMargins.Right = Conversion.C.Flt(drOption["MarginRight"]);
            sheet.Options.PageSetup.PageMargins.Top = Conversion.C.Flt(drOption["MarginTop"]);

            // Set orientation if page to Landscape
            if (Conversion.C.Bool(drOption["islandscape"])) {
                sheet.Options.PageSetup.Layout.Orientation = Orientation.Landscape;
            }
            else {
                sheet.Options.PageSetup.Layout.Orientation = Orientation.Portrait;
            }
        }

        // Calculate the width of the column. If multiple defn then take bigger.
        Hashtable htWidths = new Hashtable();

        // Calculate the with of each column and store in hashtable
        for (int i = 0; i < dtFields.Rows.Count; i++) {
            htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])] = (Conversion.C.Int(dtFields.Rows[i]["FieldWidth"]) > Conversion.C.Int(htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])]) ? Conversion.C.Int(dtFields.Rows[i]["FieldWidth"]) : Conversion.C.Int(htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])]));
        }

        // Set width of the columns.
        for (int i = 0; i < dtReport.Columns.Count; i++) {
            if (dtReport.Columns[i].ColumnName.StartsWith("_")) continue;
            // One sheet column per data column, in table order, so sheet column positions line up
            // with the cells added to each row later.
            sheet.Table.Columns.Add(Conversion.C.Int(htWidths[dtReport.Columns[i].ColumnName]));
        }

        // Styles must be registered before any cell takes a StyleID, and the returned list is used
        // for every membership test below.
        string styleIndex = RenderEXCELStyles(dtOptions, dtFields, book.Styles);

        string pageTitle = "";
        WorksheetRow wr = new WorksheetRow();
        wr.AutoFitHeight = true;
        WorksheetCell wc = new WorksheetCell();
        // startIndex and endIndex mark the 1-based rows repeated at the top of each printed page.
        // A title sets startIndex to 1, and each RH row moves endIndex to its table position plus
        // one. Example: a title at row 0 and a header at row 1 give =R1:R2.
        int startIndex = -1;
        int endIndex = 1;
        // Set Page Title.
        if (dtReport.Rows.Count > 0 && Conversion.C.Str(dtReport.Rows[0]["_RowType"]) == ItemType.RT.ToString() && !Conversion.C.IsEmpty(dtReport.Rows[0][0])) {
            pageTitle = Conversion.C.Str(dtReport.Rows[0][0]);

            wc.Data.Text = pageTitle;
            wc.MergeAcross = colCount;
            // The title cell takes the report title style and merges across every data column.
            wc.StyleID = "STYLE_RT";
            startIndex = 1;
            wr.Cells.Add(wc);
            sheet.Table.Rows.Add(wr);
        }

        // render data;
        for (int rowPos = 0; rowPos < dtReport.Rows.Count; rowPos++) {
            if (Conversion.C.Bool(dtReport.Rows[rowPos]["_Hidden"])) continue;
            if (Conversion.C.Str(dtReport.Rows[rowPos]["_RowType"]) == ItemType.RT.ToString()) continue;

            DataRow row = dtReport.Rows[rowPos];
            wr = new WorksheetRow();
            string rowType = Conversion.C.Str(row["_RowType"]);
            int rowEffPos = Conversion.C.Int(row["_RowPos"]);

            if (rowType == ItemType.RH.ToString()) {
                if (startIndex < 0) startIndex = 1;
                endIndex = rowPos + 1;
            }
            if (rowPos > 0 && Conversion.C.Str(dtReport.Rows[rowPos]["_GroupCol"]) == Conversion.C.Str(dtReport.Rows[rowPos - 1]["_GroupCol"])) {
                grpStyle = grpStyle;
                grpCol = grpCol;
            }
            else {
                // A changed _GroupCol resets the group footer style to null here; later tests
                // accept that as no group.
                grpStyle = null;
                grpCol = "";
            }

            for (int colPos = 0; colPos < dtReport.Columns.Count; colPos++) {
                if (dtReport.Columns[colPos].ColumnName.StartsWith("_")) continue;
                wc = new WorksheetCell();
                // A colSpan of 0 means no merge for MergeAcross; only group header cells set one.
                int colSpan = 0;
                string value = Conversion.C.Str(row[colPos]);

                // Set up class definition based
                // on the value of the _RowType column.

                // GH: If value for cell is blank. Do not add the style for the cell for
                // that position. Actually do not add the <td> for cell at that position
                // for that row. 
                // Basically this situation occurs when the user insert a stacked grouping,
                // so the group headers would come up like this for that Column.
                // Value	Value	Value
                // Value				    

                // GF: Empty Value for a footer could mean, previous cell was a grouping 
                // field, simply show the same as before.


                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && value != "") {
                    // Style names here have no leading space, unlike the HTML class list, because
                    // each one is used as a single StyleID.
                    grpStyle = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                    grpCol = dtReport.Columns[colPos].ColumnName;
                }

                // The column-specific style wins when it is registered, and the row-kind style is
                // used otherwise; a cell matching neither gets no StyleID. AI rows resolve to
                // STYLE_{col}_AI_{pos}, which RenderEXCELStyles makes alongside the item style.
                if (styleIndex.Contains(",STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos + ",")) {
                    wc.StyleID = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                }
                else if (styleIndex.Contains(",STYLE_" + rowType + ",")) {
                    wc.StyleID = "STYLE_" + rowType;
                }

                if (rowType == ItemType.AI.ToString() || rowType == ItemType.I.ToString()) {
                    if (dtReport.Columns[colPos].ColumnName.StartsWith("Group_")) {
                        wc.StyleID = null;
                    }
                }

                if (rowType == ItemType.GH.ToString() && value == "") {
                    wc.StyleID = null;
                    // Basically don't render cell....

                }

                //RF: This would also not render a CELL for the grand total, but already 
                // package the columns for the span from that position....
                if (rowType == ItemType.GF.ToString() && value == "" && Conversion.C.Str(grpStyle) == "" && dtReport.Columns[colPos].ColumnName.StartsWith("Group_")) {
                    // An empty Group_ footer cell with no group value yet stays unstyled.
                    // Otherwise an empty footer cell takes the group's footer style when that
                    // style is registered.
                    wc.StyleID = null;
                    // Basically don't render cell....

                }
                else if (rowType == ItemType.GF.ToString() && value == "" && styleIndex.Contains("," + grpStyle + ",")) {
                    wc.StyleID = grpStyle;
                }

                // As in the HTML export, with grpCol Group_2 the Group_1 footer cell is left
                // unstyled.
                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && Conversion.C.Int(dtReport.Columns[colPos].ColumnName.Replace("Group_", "")) < Conversion.C.Int(grpCol.Replace("Group_", ""))) {
                    wc.StyleID = null;
                }

                // For Grouping Fields for the non stacked grouping add extra information to
                // set the Font for the cell horizontally.
                if (rowType == ItemType.GF.ToString() && !dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && value != "") {
                    // Totals in non-group columns of a footer row take the per-group variant when
                    // it exists. Example: Amount on a GF row at _RowPos 0 under Group_1 uses
                    // STYLE_Amount_GF_0_Group_1.
                    if (styleIndex.Contains(",STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos + "_" + grpCol + ",")) {
                        wc.StyleID = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos + "_" + grpCol;
                    }
                }

                if (value.StartsWith("{SPL}")) {
                    // If value has a {SPL} then override ClassName 
                    if (styleIndex.Contains(",STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowEffPos + "_SPL,")) {
                        // The special style replaces whatever was chosen above, but only when
                        // RenderEXCELStyles registered it.
                        wc.StyleID = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowEffPos + "_SPL";
                    }
                    value = value.Replace("{SPL}", "");
                }

                /* In case of horizontal report headers, template columns have to be hidden
                 * and the values have to be adjusted in the class. 
                 * I would do it some day...
                 * */
                if (rowType == ItemType.GH.ToString() && value != "") {
                    // With the reduced colCount this value is a MergeAcross. Example: 5 data
                    // columns (count 4) and a value at index 1 merge 3 more cells, covering 4
                    // columns, and the loop then stops for this row.
                    colSpan = colCount - colPos;
                }

                // Check StyleID, if the style defines a Text Case, then 
                // Update the Data for the text case.
                string textCase = "";
                if (wc.StyleID != null && wc.StyleID != "") {
                    // The case markers are read from the chosen style's Name, and lowercase is
                    // tested before uppercase.
                    textCase = book.Styles[wc.StyleID].Name;
                    textCase = (textCase == null ? "" : textCase);
                }

                if (textCase.Contains("|lowercase|")) {
                    value = value.ToLower();
                }
                else if (textCase.Contains("|uppercase|")) {
                    value = value.ToUpper();
                }

                wc.Data.Text = value;
                wc.MergeAcross = colSpan;
                wr.Cells.Add(wc);

                if (rowType == ItemType.GH.ToString() && value != "") {
                    break;
                }
            }
            sheet.Table.Rows.Add(wr);
        }
        if (startIndex > -1 && endIndex >= startIndex) {
            // Print_Titles is the sheet-level name Excel uses for rows repeated on each printed
            // page; it is added only when a title or RH row set startIndex.
            sheet.Names.Add(new WorksheetNamedRange("Print_Titles", "=R" + startIndex + ":R" + endIndex, false));
        }

        // Save writes the workbook to filePath, and message stays empty.
        book.Save(filePath);

        return true;
    }
    #endregion

    #region PDF-Export
    public static Hashtable GeneratePDFStyles(DataTable dtOptions, DataTable dtFields)
    {
        // Builds paired entries FONT_{name} and CELL_{name}, where name is STYLE_{kind} or a
        // column style such as STYLE_Amount_I_2, so that ExportToPDF can test a name once and
        // fetch both halves. Each entry copies its parent when it is created, so parents are
        // filled first.
        Hashtable ht = new Hashtable();

        ht["FONT_DefaultStyle"] = FontFactory.GetFont("Arial", 8);

        // An empty options table gets a new blank row, so the lookups below read that row. The
        // caller's dtOptions keeps the row afterwards, and ExportToPDF relies on it.
        if (dtOptions.Rows.Count <= 0) { dtOptions.Rows.Add(dtOptions.NewRow()); }

        ht["FONT_STYLE_RT"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_ReportTitle"]), ht["FONT_DefaultStyle"]);
        // No CELL_DefaultStyle entry is stored, so the lookup yields null and the row-kind cells
        // start as empty borderless cells; ClonePdfCell ignores a null parent.
        ht["CELL_STYLE_RT"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_ReportTitle"]), ht["CELL_DefaultStyle"]);

        ht["FONT_STYLE_RH"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_ReportHeader"]), ht["FONT_DefaultStyle"]);
        ht["CELL_STYLE_RH"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_ReportHeader"]), ht["CELL_DefaultStyle"]);

        ht["FONT_STYLE_GH"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_GroupHeader"]), ht["FONT_DefaultStyle"]);
        ht["CELL_STYLE_GH"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_GroupHeader"]), ht["CELL_DefaultStyle"]);

        ht["FONT_STYLE_I"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_Item"]), ht["FONT_DefaultStyle"]);
        ht["CELL_STYLE_I"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_Item"]), ht["CELL_DefaultStyle"]);

        ht["FONT_STYLE_AI"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_Alternating"]), ht["FONT_STYLE_I"]);
        ht["CELL_STYLE_AI"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_Alternating"]), ht["CELL_STYLE_I"]);

        ht["FONT_STYLE_GF"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_GroupFooter"]), ht["FONT_DefaultStyle"]);
        ht["CELL_STYLE_GF"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_GroupFooter"]), ht["CELL_DefaultStyle"]);

        ht["FONT_STYLE_RF"] = GetPdfFontStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_ReportFooter"]), ht["FONT_DefaultStyle"]);
        ht["CELL_STYLE_RF"] = GetPdfCellStyle(Conversion.C.Str(dtOptions.Rows[0]["Style_ReportFooter"]), ht["CELL_DefaultStyle"]);

        string printList = "";
        for (int pos = 0; pos < dtFields.Rows.Count; pos++) {
            DataRow dr = dtFields.Rows[pos];
            if (Conversion.C.Bool(dr["EnableHeaderStyle"])) {
                if (Conversion.C.Bool(dr["IsGroupingField"])) {
                    ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GH_" + Conversion.C.Int(dr["RowPos"])] = GetPdfFontStyle(Conversion.C.Str(dr["HeaderStyle"]), ht["FONT_STYLE_GH"]);
                    ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GH_" + Conversion.C.Int(dr["RowPos"])] = GetPdfCellStyle(Conversion.C.Str(dr["HeaderStyle"]), ht["CELL_STYLE_GH"]);
                }
                else {
                    ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RH_" + Conversion.C.Int(dr["RowPos"])] = GetPdfFontStyle(Conversion.C.Str(dr["HeaderStyle"]), ht["FONT_STYLE_RH"]);
                    ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RH_" + Conversion.C.Int(dr["RowPos"])] = GetPdfCellStyle(Conversion.C.Str(dr["HeaderStyle"]), ht["CELL_STYLE_RH"]);
                }
            }
            if (Conversion.C.Bool(dr["EnableItemStyle"])) {
                ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"])] = GetPdfFontStyle(Conversion.C.Str(dr["ItemStyle"]), ht["FONT_STYLE_I"]);
                ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"])] = GetPdfCellStyle(Conversion.C.Str(dr["ItemStyle"]), ht["CELL_STYLE_I"]);

                ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_AI_" + Conversion.C.Int(dr["RowPos"])] = GetPdfFontStyle(Conversion.C.Str(dr["ItemStyle"]), ht["FONT_STYLE_AI"]);
                ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_AI_" + Conversion.C.Int(dr["RowPos"])] = GetPdfCellStyle(Conversion.C.Str(dr["ItemStyle"]), ht["CELL_STYLE_AI"]);

            }
            // Generate for Footers
            if (Conversion.C.Bool(dr["EnableFooterStyle"])) {
                if (Conversion.C.Bool(dr["IsGroupingField"]) == false) {
                    for (int j = 0; j < dtFields.Rows.Count; j++) {
                        if (!Conversion.C.Bool(dtFields.Rows[j]["IsGroupingField"])) break;
                        // This follows the same rule as the Excel builder. The variant takes the
                        // grouping field's footer font and cell only when that footer was built
                        // earlier in dtFields; otherwise it starts from the default font and an
                        // empty cell.
                        if (printList.Contains(",STYLE_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]) + "_GF_" + Conversion.C.Int(dtFields.Rows[j]["RowPos"]) + ",")) {
                            //where the style comes from the grouping fields style with the specefic row position, not the current field style.
                            ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + "_" + Conversion.C.Str(dtFields.Rows[j]["ColName"])] = GetPdfFontStyle(Conversion.C.Str(dr["FooterStyle"]), ht["FONT_STYLE_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]) + "_GF_" + Conversion.C.Int(dtFields.Rows[j]["RowPos"])]);
                            ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + "_" + Conversion.C.Str(dtFields.Rows[j]["ColName"])] = GetPdfCellStyle(Conversion.C.Str(dr["FooterStyle"]), ht["CELL_STYLE_" + Conversion.C.Str(dtFields.Rows[j]["ColName"]) + "_GF_" + Conversion.C.Int(dtFields.Rows[j]["RowPos"])]);
                        }
                        else {
                            ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + "_" + Conversion.C.Str(dtFields.Rows[j]["ColName"])] = GetPdfFontStyle(Conversion.C.Str(dr["FooterStyle"]), ht["FONT_DefaultStyle"]);
                            ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + "_" + Conversion.C.Str(dtFields.Rows[j]["ColName"])] = GetPdfCellStyle(Conversion.C.Str(dr["FooterStyle"]), ht["CELL_DefaultStyle"]);
                        }
                    }
                    ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RF_" + Conversion.C.Int(dr["RowPos"])] = GetPdfFontStyle(Conversion.C.Str(dr["FooterStyle"]), ht["FONT_STYLE_RF"]);
                    ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_RF_" + Conversion.C.Int(dr["RowPos"])] = GetPdfCellStyle(Conversion.C.Str(dr["FooterStyle"]), ht["CELL_STYLE_RF"]);
                }
                else {
                    ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"])] = GetPdfFontStyle(Conversion.C.Str(dr["FooterStyle"]), ht["FONT_STYLE_GF"]);
                    ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"])] = GetPdfCellStyle(Conversion.C.Str(dr["FooterStyle"]), ht["CELL_STYLE_GF"]);
                    printList += ",STYLE_" + Conversion.C.Str(dr["ColName"]) + "_GF_" + Conversion.C.Int(dr["RowPos"]) + ",";
                }
            }
            // Special Conditions are defined on ColumnValues
            if (Conversion.C.Bool(dr["EnableSpecialCondition"])) {
                // Unlike the Excel builder, the special style is always built. When the field has
                // no item style, the parent lookup yields null and the special style starts from a
                // fresh font and an empty cell.
                ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_" + Conversion.C.Int(dr["RowPos"]) + "_SPL"] = GetPdfFontStyle(Conversion.C.Str(dr["SpecialStyle"]), ht["FONT_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"])]);
                ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_" + Conversion.C.Int(dr["RowPos"]) + "_SPL"] = GetPdfCellStyle(Conversion.C.Str(dr["SpecialStyle"]), ht["CELL_STYLE_" + Conversion.C.Str(dr["ColName"]) + "_I_" + Conversion.C.Int(dr["RowPos"])]);
            }
        }

        return ht;
    }

    public static PdfPCell GetPdfCellStyle(string cssStyle, object parentCell)
    {
        // Builds a borderless cell and copies the parent's phrase text, colours, borders and
        // alignment. It then applies background, alignment, text-transform and border entries. The
        // phrase is never shown, because ExportToPDF gives each cell a new phrase with its value,
        // so the stored phrase only carries case markers.
        cssStylArr = cssStyle.ToLower().Split(';');

        PdfPCell cell = new PdfPCell();
        cell.Phrase = new Phrase();
        cell.Border = 0;

        ClonePdfCell(cell, parentCell);

        string value = "";
        string textTransform = "";

        if (cssStyle.Trim() == "") return cell;

        value = getStyleValue("background-color");
        if (value != "inherit" && value != "transparent" && value != "") {
            // Colours go through ColorTranslator.FromHtml, which reads HTML colour text such as
            // #ff0000 or red.
            cell.BackgroundColor = new BaseColor(System.Drawing.ColorTranslator.FromHtml(value));
        }

        value = getStyleValue("text-align");
        if (value != "") {
            // One keyword mapping serves both axes; see getPdfTextPos.
            cell.HorizontalAlignment = getPdfTextPos(value);
        }

        value = getStyleValue("vertical-align");
        if (value != "") {
            cell.VerticalAlignment = getPdfTextPos(value);
        }

        value = getStyleValue("text-transform");
        if (value != "" && value != "inherit") {
            // Markers accumulate from the parent. A parent with |uppercase| and a child with
            // text-transform:lowercase give |uppercase||lowercase|, and ExportToPDF tests
            // lowercase first, so lowercase wins.
            textTransform += "|" + value + "|";
        }

        value = getStyleValue("border-top");
        if (value != "") {
            setPdfBorder(cell, value, Rectangle.TOP_BORDER);
        }
        value = getStyleValue("border-right");
        if (value != "") {
            setPdfBorder(cell, value, Rectangle.RIGHT_BORDER);
        }
        value = getStyleValue("border-bottom");
        if (value != "") {
            setPdfBorder(cell, value, Rectangle.BOTTOM_BORDER);
        }
        value = getStyleValue("border-left");
        if (value != "") {
            setPdfBorder(cell, value, Rectangle.LEFT_BORDER);
        }

        // The phrase content carries the text case marker.
        cell.Phrase = new Phrase(cell.Phrase.Content + textTransform);
        return cell;
    }
    /// <summary>
    /// The first keyword found wins, tested in the order left, center, right, top, middle, bottom,
    /// and anything else gives ALIGN_LEFT. Example: vertical-align:top gives ALIGN_TOP, while
    /// vertical-align:baseline gives ALIGN_LEFT.
    /// </summary>
    public static int getPdfTextPos(string data)
    {
        data = data.ToLower();
        if (data.Contains("left")) return PdfPCell.ALIGN_LEFT;
        if (data.Contains("center")) return PdfPCell.ALIGN_CENTER;
        if (data.Contains("right")) return PdfPCell.ALIGN_RIGHT;
        if (data.Contains("top")) return PdfPCell.ALIGN_TOP;
        if (data.Contains("middle")) return PdfPCell.ALIGN_MIDDLE;
        if (data.Contains("bottom")) return PdfPCell.ALIGN_BOTTOM;
        return PdfPCell.ALIGN_LEFT;
    }
    public static void setPdfBorder(PdfPCell cell, string css, int pos)
    {
        // Uses the same "style width colour" form as the Excel border, but the style word only
        // decides whether to draw, with inherit and none skipped. The width is the second part
        // with px removed. The colour is applied only when it starts with #, so "solid 2px red"
        // sets width 2 and keeps the copied colour.
        string[] cssBrd = css.Trim().Split(' ');
        string brColor = "";
        if (cssBrd.Length < 3) return;

        if (cssBrd[0].Contains("inherit") || cssBrd[0].Contains("none")) return;

        if (cssBrd[2] != "inherit" && cssBrd[2] != "transparent") {
            brColor = cssBrd[2];
        }


        if (pos == Rectangle.BOTTOM_BORDER) {
            cell.Bottom = Rectangle.BOTTOM_BORDER;
            cell.BorderWidthBottom = Conversion.C.Flt(cssBrd[1].Replace("px", ""));
            if (brColor.StartsWith("#")) cell.BorderColorBottom = new BaseColor(System.Drawing.ColorTranslator.FromHtml(brColor));
        }
        else if (pos == Rectangle.TOP_BORDER) {
            cell.Top = pos;
            cell.BorderWidthTop = Conversion.C.Flt(cssBrd[1].Replace("px", ""));
            if (brColor.StartsWith("#")) cell.BorderColorTop = new BaseColor(System.Drawing.ColorTranslator.FromHtml(brColor));
        }
        else if (pos == Rectangle.RIGHT_BORDER) {
            cell.Right = pos;
            cell.BorderWidthRight = Conversion.C.Flt(cssBrd[1].Replace("px", ""));
            if (brColor.StartsWith("#")) cell.BorderColorRight = new BaseColor(System.Drawing.ColorTranslator.FromHtml(brColor));
        }
        else if (pos == Rectangle.LEFT_BORDER) {
            cell.Left = pos;
            cell.BorderWidthLeft = Conversion.C.Flt(cssBrd[1].Replace("px", ""));
            if (brColor.StartsWith("#")) cell.BorderColorLeft = new BaseColor(System.Drawing.ColorTranslator.FromHtml(brColor));
        }
    }
    public static iTextSharp.text.Font GetPdfFontStyle(string cssStyle, object parentFont)
    {
        // Copies colour, size and style flags from the parent font, then applies size, family,
        // colour and flags from the CSS. The flags are rebuilt from scratch: each one comes from
        // the parent when its CSS entry is missing and from the CSS value when present.
        cssStylArr = cssStyle.ToLower().Split(';');

        string value = "";

        iTextSharp.text.Font pdfStyle = new iTextSharp.text.Font();
        ClonePdfFont(pdfStyle, parentFont);

        if (cssStyle.Trim() == "") return pdfStyle;

        value = getStyleValue("font-size");
        if (value != "") {
            pdfStyle.Size = Conversion.C.Flt(value.Replace("px", ""));
        }
        value = getStyleValue("font-family");
        if (value != "") {
            // A family entry replaces the font with a new one from FontFactory at the size chosen
            // so far. The colour copied from the parent is not carried to the new font, so it
            // changes only if color is also given.
            pdfStyle = FontFactory.GetFont(value, pdfStyle.Size);
        }

        value = getStyleValue("color");
        if (value != "" && value != "inherit" && value != "transparent") {
            pdfStyle.Color = new BaseColor(System.Drawing.ColorTranslator.FromHtml(value));
        }

        int fontStyle = 0;
        value = getStyleValue("font-style");
        if (value == "" && parentFont is iTextSharp.text.Font && ((iTextSharp.text.Font)parentFont).IsItalic()) {
            fontStyle = fontStyle | iTextSharp.text.Font.ITALIC;
        }
        else if (value != "" && value.ToLower() == "italic") {
            fontStyle = fontStyle | iTextSharp.text.Font.ITALIC;
        }

        value = getStyleValue("font-weight");
        if (value == "" && parentFont is iTextSharp.text.Font && ((iTextSharp.text.Font)parentFont).IsBold()) {
            fontStyle = fontStyle | iTextSharp.text.Font.BOLD;
        }
        else if (value.ToLower().Contains("bold")) {
            fontStyle = fontStyle | iTextSharp.text.Font.BOLD;
        }

        value = getStyleValue("text-decoration");
        if (value == "" && parentFont is iTextSharp.text.Font && ((iTextSharp.text.Font)parentFont).IsStrikethru()) {
            fontStyle = fontStyle | iTextSharp.text.Font.STRIKETHRU;
        }
        else if (value.ToLower().Contains("line-through")) {
            fontStyle = fontStyle | iTextSharp.text.Font.STRIKETHRU;
        }

        // The text-decoration value read above is reused here, and with no entry the underline
        // follows the parent.
        if (value == "" && parentFont is iTextSharp.text.Font && ((iTextSharp.text.Font)parentFont).IsUnderlined()) {
            fontStyle = fontStyle | iTextSharp.text.Font.UNDERLINE;
        }
        else if (value.ToLower().Contains("underline")) {
            fontStyle = fontStyle | iTextSharp.text.Font.UNDERLINE;
        }

        // SetStyle replaces the flags set by ClonePdfFont with the rebuilt ones.
        pdfStyle.SetStyle(fontStyle);

        return pdfStyle;
    }

    public static void ClonePdfCell(PdfPCell newCell, object baseCell)
    {
        // Acts only when the base is a PdfPCell; null or any other object leaves newCell
        // unchanged. The phrase is copied as plain content, which is how case markers pass from
        // parent to child.
        if (baseCell is PdfPCell) {
            PdfPCell bcell = (PdfPCell)baseCell;
            if (bcell.Phrase != null) newCell.Phrase = new Phrase(Conversion.C.Str(bcell.Phrase.Content));
            newCell.BackgroundColor = bcell.BackgroundColor;
            newCell.Top = bcell.Top; newCell.Bottom = bcell.Bottom; newCell.Left = bcell.Left; newCell.Right = bcell.Right;
            newCell.Border = bcell.Border;
            newCell.BorderColorBottom = bcell.BorderColorBottom;
            newCell.BorderColorLeft = bcell.BorderColorLeft;
            newCell.BorderColorRight = bcell.BorderColorRight;
            newCell.BorderColorTop = bcell.BorderColorTop;
            newCell.BorderWidthBottom = bcell.BorderWidthBottom;
            newCell.BorderWidthLeft = bcell.BorderWidthLeft;
            newCell.BorderWidthRight = bcell.BorderWidthRight;
            newCell.BorderWidthTop = bcell.BorderWidthTop;
            newCell.HorizontalAlignment = bcell.HorizontalAlignment;
            newCell.VerticalAlignment = bcell.VerticalAlignment;
        }
    }
    public static void ClonePdfFont(iTextSharp.text.Font newFont, object baseFont)
    {
        // Copies colour, size and the four style flags, but not the family, so the new font keeps
        // the family it was created with.
        if (baseFont is iTextSharp.text.Font) {
            iTextSharp.text.Font bfont = (iTextSharp.text.Font)baseFont;
            newFont.Color = bfont.Color;
            newFont.Size = bfont.Size;
            int fontStyle = 0;
            if (bfont.IsBold())
                fontStyle = fontStyle | iTextSharp.text.Font.BOLD;
            if (bfont.IsItalic())
                fontStyle = fontStyle | iTextSharp.text.Font.ITALIC;
            if (bfont.IsStrikethru())
                fontStyle = fontStyle | iTextSharp.text.Font.STRIKETHRU;
            if (bfont.IsUnderlined())
                fontStyle = fontStyle | iTextSharp.text.Font.UNDERLINE;

            newFont.SetStyle(fontStyle);
        }
    }

    public static bool ExportToPDF(DataTable dtReport, DataTable dtOptions, DataTable dtFields, string filePath, out string message)
    {
        message = "";
        // Load all the fonts
        try {
            // Registers the fonts in the Windows Fonts folder so that FontFactory can resolve
            // family names given in CSS. A failure here is ignored and the export goes on.
            FontFactory.RegisterDirectory(System.Environment.GetEnvironmentVariable("SystemRoot") + @"\Fonts");
        }
        catch { }

        string grpStyle = "";
        string grpCol = "";

        int colCount = 0;
        // calculate number of data columns.
        for (int i = 0; i < dtReport.Columns.Count; i++) {
            if (!dtReport.Columns[i].ColumnName.StartsWith("_")) colCount++;
        }
        float[] fCols = new float[colCount];
        float fPageWidth = 0;

        // Calculate the column widths here...

        // Calculate the width of the column. If multiple defn then take bigger.
        Hashtable htWidths = new Hashtable();

        // Calculate the with of each column and store in htWidths
        for (int i = 0; i < dtFields.Rows.Count; i++) {
            // Widths are kept as floats because they go straight to the PdfPTable as point widths.
            htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])] = (Conversion.C.Flt(dtFields.Rows[i]["FieldWidth"]) > Conversion.C.Flt(htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])]) ? Conversion.C.Flt(dtFields.Rows[i]["FieldWidth"]) : Conversion.C.Flt(htWidths[Conversion.C.Str(dtFields.Rows[i]["ColName"])]));
        }
        for (int i = 0; i < dtReport.Columns.Count; i++) {
            if (dtReport.Columns[i].ColumnName.StartsWith("_")) continue;
            fCols[i] = Conversion.C.Flt(htWidths[dtReport.Columns[i].ColumnName]);
            // fPageWidth is the sum of the column widths and becomes the table's fixed total
            // width, independent of the page size.
            fPageWidth += fCols[i];
        }


        // Get Cell Styles....
        Hashtable ht = GeneratePDFStyles(dtOptions, dtFields);

        // Prepare the PDF Object...
        FileStream pdfFile = new FileStream(filePath, FileMode.Create);

        // Get the page postion rectangle.
        Rectangle pageRectangle = PageSize.Letter;

        // Create the document and pass options to it See the Sperations also...
        Document pdfDoc = new Document(pageRectangle, 10, 10, 10, 10);
        // GeneratePDFStyles has already added a row to an empty options table, so this block runs
        // on every export, reading blank values when that row is blank. Margins are in inches and
        // become points at 72 per inch, so 0.5 gives 36.
        if (dtOptions.Rows.Count > 0) {
            DataRow drOption = dtOptions.Rows[0];

            // Create the Page rectangle.
            Rectangle pgSize = PageSize.Letter;

            // Set margins of the page.
            pdfDoc.SetMargins(Conversion.C.Flt(drOption["MarginLeft"]) * 72, Conversion.C.Flt(drOption["MarginRight"]) * 72
                , Conversion.C.Flt(drOption["MarginTop"]) * 72, Conversion.C.Flt(drOption["MarginBottom"]) * 72);

            // Set paper size.
            PaperSizes.Paper papSize = PaperSizes.GetPaper(Conversion.C.Str(drOption["papersize"]));
            // PageSize.GetRectangle looks the paper up by name. When it throws, the size is built
            // from the inch dimensions, for example A4 at 8.27 by 11.69 gives about 595 by 842
            // points.
            try {
                pgSize = PageSize.GetRectangle(papSize.Name);
            }
            catch {
                pgSize = new Rectangle(papSize.W * 72, papSize.H * 72);
            }


            // Set orientation if page to Landscape
            if (Conversion.C.Bool(drOption["islandscape"])) {
                // Rotate swaps width and height for landscape.
                pgSize = pgSize.Rotate();
            }

            // The size is set before the document is opened below, so it applies from the first
            // page.
            pdfDoc.SetPageSize(pgSize);
        }


        // Prepare the instance.
        PdfWriter pdfWriter = PdfWriter.GetInstance(pdfDoc, pdfFile);

        // Open the document
        pdfDoc.Open();

        // One table column per data column with a locked total width equal to the sum of field
        // widths, so the table size does not follow the page margins, and left alignment pins it
        // to the left margin.
        PdfPTable pdfTable = new PdfPTable(colCount);
        pdfTable.TotalWidth = fPageWidth;
        pdfTable.SetWidths(fCols);
        pdfTable.LockedWidth = true;
        pdfTable.HorizontalAlignment = Element.ALIGN_LEFT;

        Phrase ph = new Phrase();
        PdfPCell pdfCell = new PdfPCell();
        pdfCell.Border = 0;

        iTextSharp.text.Font pdfFont = new iTextSharp.text.Font();

        PdfPCell pCell = new PdfPCell();
        pCell.Border = 0;

        string value = "";
        string textCase = "";
        // startIndex counts the title and report header rows to repeat as table header rows on
        // every page: the title adds one, and each RH row adds one more.
        int startIndex = 0;

        if (dtReport.Rows.Count > 0 && Conversion.C.Str(dtReport.Rows[0]["_RowType"]) == ItemType.RT.ToString() && !Conversion.C.IsEmpty(dtReport.Rows[0][0])) {
            textCase = Conversion.C.Str(dtReport.Rows[0][0]);
            // The title uses the RT font and a clone of the RT cell, and its case marker is read
            // from the stored RT cell's phrase.
            if (ht["FONT_STYLE_RT"] is iTextSharp.text.Font) {
                pdfFont = (iTextSharp.text.Font)ht["FONT_STYLE_RT"];
            }
            if (ht["CELL_STYLE_RT"] is PdfPCell) {
                pCell = (PdfPCell)ht["CELL_STYLE_RT"];
                ClonePdfCell(pdfCell, pCell);
            }

            string phraseCont = "";
            if (pCell.Phrase != null) {
                phraseCont = pCell.Phrase.Content;
                phraseCont = (phraseCont == null ? "" : phraseCont);
            }


            if (phraseCont.Contains("|lowercase|")) {
                textCase = textCase.ToLower();
            }
            else if (phraseCont.Contains("|uppercase|")) {
                textCase = textCase.ToUpper();
            }


            value = (textCase == "" ? " " : textCase);
            ph = new Phrase(value, pdfFont);
            pdfCell.Phrase = ph;
            pdfCell.Colspan = colCount;
            pdfTable.AddCell(pdfCell);
            startIndex++;
        }

        // render data;
        for (int rowPos = 0; rowPos < dtReport.Rows.Count; rowPos++) {
            if (Conversion.C.Bool(dtReport.Rows[rowPos]["_Hidden"])) continue;
            if (Conversion.C.Str(dtReport.Rows[rowPos]["_RowType"]) == ItemType.RT.ToString()) continue;

            DataRow row = dtReport.Rows[rowPos];
            string rowType = Conversion.C.Str(row["_RowType"]);
            int rowEffPos = Conversion.C.Int(row["_RowPos"]);

            // The font and the case cell are reset for each row. Within a row, a cell whose style
            // name stays empty reuses the font and case marker of the last styled cell before it,
            // while its border and background start blank.
            pdfFont = new iTextSharp.text.Font();
            pCell = new PdfPCell();

            if (rowPos > 0 && Conversion.C.Str(dtReport.Rows[rowPos]["_GroupCol"]) == Conversion.C.Str(dtReport.Rows[rowPos - 1]["_GroupCol"])) {
                grpStyle = grpStyle;
                grpCol = grpCol;
            }
            else {
                grpStyle = "";
                grpCol = "";
            }

            if (rowType == ItemType.RH.ToString()) {
                startIndex++;
            }

            for (int colPos = 0; colPos < dtReport.Columns.Count; colPos++) {
                if (dtReport.Columns[colPos].ColumnName.StartsWith("_")) continue;
                int colSpan = 0;
                textCase = "";
                value = Conversion.C.Str(row[colPos]);

                // Set up class definition based
                // on the value of the _RowType column.
                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && value != "") {
                    grpStyle = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                    grpCol = dtReport.Columns[colPos].ColumnName;
                }
                // textCase holds the chosen style name without the FONT_ or CELL_ prefix, and both
                // halves are fetched with it below. The column style wins when present, else the
                // row-kind style.
                if (ht.ContainsKey("FONT_STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos)) {
                    textCase = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos;
                }
                else if (ht.ContainsKey("FONT_STYLE_" + rowType)) {
                    textCase = "STYLE_" + rowType;
                }

                if (rowType == ItemType.AI.ToString() || rowType == ItemType.I.ToString()) {
                    if (dtReport.Columns[colPos].ColumnName.StartsWith("Group_")) {
                        textCase = "";
                    }
                }

                if (rowType == ItemType.GH.ToString() && value == "") {
                    textCase = "";
                    // Basically don't render cell....

                }

                if (rowType == ItemType.GF.ToString() && value == "" && grpStyle == "" && dtReport.Columns[colPos].ColumnName.StartsWith("Group_")) {
                    textCase = "";
                    // Basically don't render cell....

                }
                else if (rowType == ItemType.GF.ToString() && value == "" && ht.ContainsKey("FONT_" + grpStyle)) {
                    textCase = grpStyle;
                }

                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") && Conversion.C.Int(dtReport.Columns[colPos].ColumnName.Replace("Group_", "")) < Conversion.C.Int(grpCol.Replace("Group_", ""))) {
                    textCase = "";
                }


                if (rowType == ItemType.GF.ToString() && dtReport.Columns[colPos].ColumnName.StartsWith("Group_") == false && value != "") {
                    // Totals in non-group columns take the per-group variant when it exists, as in
                    // the Excel export.
                    if (ht.ContainsKey("FONT_STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos + "_" + grpCol)) {
                        textCase = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowType + "_" + rowEffPos + "_" + grpCol;
                    }
                }
                if (value.StartsWith("{SPL}")) {
                    // If value has a {SPL} then override ClassName 
                    if (ht.ContainsKey("FONT_STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowEffPos + "_SPL")) {
                        textCase = "STYLE_" + dtReport.Columns[colPos].ColumnName + "_" + rowEffPos + "_SPL";
                    }
                    value = value.Replace("{SPL}", "");
                }

                /* In case of horizontal report headers, template columns have to be hidden
                 * and the values have to be adjusted in the class. 
                 * I would do it some day...
                 * */
                if (rowType == ItemType.GH.ToString() && value != "") {
                    // The span covers the rest of the row, and CompleteRow closes it after this
                    // cell. Example: 5 data columns and a value at index 1 give colspan 4.
                    colSpan = colCount - colPos;
                }

                ph = new Phrase();
                pdfCell = new PdfPCell();
                pdfCell.Border = 0;

                if (textCase != "" && ht["FONT_" + textCase] is iTextSharp.text.Font) {
                    pdfFont = (iTextSharp.text.Font)ht["FONT_" + textCase];
                }
                if (textCase != "" && ht["CELL_" + textCase] is PdfPCell) {
                    pCell = (PdfPCell)ht["CELL_" + textCase];
                    ClonePdfCell(pdfCell, pCell);
                }

                string phraseCont = "";
                if (pCell.Phrase != null) {
                    phraseCont = pCell.Phrase.Content;
                    phraseCont = (phraseCont == null ? "" : phraseCont);
                }


                if (phraseCont.Contains("|lowercase|")) {
                    value = value.ToLower();
                }
                else if (phraseCont.Contains("|uppercase|")) {
                    value = value.ToUpper();
                }

                string text = (value == "" ? " " : value);
                ph = new Phrase(text, pdfFont);
                pdfCell.Phrase = ph;
                // Other cells get Colspan 0; only group header cells set a span.
                pdfCell.Colspan = colSpan;
                pdfTable.AddCell(pdfCell);
                if (rowType == ItemType.GH.ToString() && value != "") {
                    pdfTable.CompleteRow();
                    break;
                }
            }
            pdfFont = null;
            pCell = null;

            // The table is handed to the document whenever rowPos is a positive multiple of 5000.
            // This keeps the in-memory table small. The new table gets the same
            // widths, so page layout stays continuous.
            if (rowPos > 0 && rowPos % 5000 == 0) {
                // Header rows are set only when the table holds more rows than the header count.
                // Example: a title plus one RH row gives HeaderRows 2.
                if (startIndex > 0 && pdfTable.Rows.Count > startIndex) {
                    pdfTable.HeaderRows = startIndex;
                }
                pdfDoc.Add(pdfTable);
                pdfTable.Rows.Clear();
                // The title and header rows stay in the table just added, so later tables have no
                // header rows of their own.
                startIndex = 0;

                pdfTable = new PdfPTable(colCount);
                pdfTable.TotalWidth = fPageWidth;
                pdfTable.SetWidths(fCols);
                pdfTable.LockedWidth = true;
                pdfTable.HorizontalAlignment = Element.ALIGN_LEFT;
            }
        }

        // Final flush. The remaining rows go out in one table, with header rows only when no
        // earlier chunk reset startIndex.
        if (startIndex > 0 && pdfTable.Rows.Count > startIndex) {
            pdfTable.HeaderRows = startIndex;
        }
        pdfDoc.Add(pdfTable);
        pdfTable.Rows.Clear();

        // Closing the document completes the PDF written through the file stream.
        pdfDoc.Close();
        return true;

    }
    #endregion

    #region EXCEL-Support-Clases-Enumerations
    public class PaperSizes
    {
        /// <summary>
        /// Matches the name, ignoring case, against a fixed list and returns width and height in
        /// inches plus the index that ExportToEXCEL writes to PaperSizeIndex. The name is kept as
        /// given, and ExportToPDF looks it up in PageSize by that name.
        /// </summary>
        public static Paper GetPaper(string name)
        {
            if (name.ToLower() == "letter") {
                return new Paper(name, 8.5f, 11, 1);
            }
            else if (name.ToLower() == "tabloid") {
                return new Paper(name, 11, 17, 3);
            }
            else if (name.ToLower() == "ledger") {
                // Ledger is the tabloid size turned sideways: 17 by 11.
                return new Paper(name, 17, 11, 4);
            }
            else if (name.ToLower() == "legal") {
                return new Paper(name, 8.5f, 14, 5);
            }
            else if (name.ToLower() == "statement") {
                return new Paper(name, 5.5f, 8.5f, 6);
            }
            else if (name.ToLower() == "executive") {
                return new Paper(name, 7.25f, 10.5f, 7);
            }
            else if (name.ToLower() == "a2") {
                return new Paper(name, 16.54f, 23.39f, 66);
            }
            else if (name.ToLower() == "a3") {
                return new Paper(name, 11.69f, 16.54f, 8);
            }
            else if (name.ToLower() == "a4") {
                return new Paper(name, 8.27f, 11.69f, 9);
            }
            else if (name.ToLower() == "a5") {
                return new Paper(name, 5.83f, 8.27f, 11);
            }
            else if (name.ToLower() == "a6") {
                return new Paper(name, 4.13f, 5.83f, 70);
            }
            else if (name.ToLower() == "b4") {
                return new Paper(name, 9.84f, 13.9f, 12);
            }
            else if (name.ToLower() == "b5") {
                return new Paper(name, 7.17f, 10.12f, 13);
            }
            else if (name.ToLower() == "folio") {
                return new Paper(name, 8.5f, 13, 14);
            }
            else if (name.ToLower() == "10 x 14") {
                return new Paper(name, 10, 14, 16);
            }
            else if (name.ToLower() == "_11x17") {
                return new Paper(name, 11, 17, 17);
            }
            else if (name.ToLower() == "note") {
                return new Paper(name, 8.5f, 11, 18);
            }
            else if (name.ToLower() == "d") {
                return new Paper(name, 22, 34, 25);
            }
            else if (name.ToLower() == "envelope") {
                return new Paper(name, 4.33f, 9.06f, 36);
            }
            else if (name.ToLower() == "envelope monarch") {
                return new Paper(name, 3.88f, 7.5f, 37);
            }
            // Any other name, including an empty one, gives Letter with index 1.
            return new Paper("Letter", 8.5f, 11, 1);
        }
        /// <summary>
        /// One paper entry: W and H in inches, Index for Excel and Name for the PDF page lookup.
        /// </summary>
        public class Paper
        {
            public int Index = 0;
            public float W = 1;
            public float H = 1;
            public string Name = "";
            public Paper(string name, float w, float h, int index)
            {
                this.W = w;
                this.H = h;
                this.Name = name;
                this.Index = index;
            }
        }

    }

    #endregion
}
