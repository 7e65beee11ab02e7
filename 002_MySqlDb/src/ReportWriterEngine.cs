/*
 * Turns a stored report definition into a flat DataTable of display rows. GetReport parses the
 * definition's bracketed field, group, condition and sort records through GetFieldValue into
 * helper tables and hands them to a data-access object to run the query. It then lays out Group_n
 * and Field_n columns and appends title, header, per-group header, item and footer rows, and a
 * grand-total footer, tagging each row with _RowType and _RowPos. Cell text comes from display
 * templates whose #FriendlyName# placeholders take formatted values, optionally computed as
 * arithmetic and prefixed with {SPL} when a per-field special condition holds. GetJSArray and
 * ReplaceGlobalValues are separate helpers: one returns the definition's record lists with saved
 * choices falling back to defaults, the other fills #@Users.X@# and #@AppManager.X@# tokens in a
 * query.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

/// <summary>
/// Every method is static and the class has no fields, so nothing carries over between calls; all
/// data passes through the DataTables and strings handed in.
/// </summary>
public class ReportWriterEngine
{
    /// <summary>
    /// Keep same order of enumeration as RT=0, RH=1, GH=2, I=3, AI=4, GF=5, RF=6
    /// </summary>
    public enum ItemType
    {
        /// <summary>
        /// Report Title
        /// </summary>
        RT,
        /// <summary>
        /// Report Header
        /// </summary>
        RH,
        /// <summary>
        /// Group Header
        /// </summary>
        GH,
        /// <summary>
        /// Item
        /// </summary>
        I,
        /// <summary>
        /// Alternate Item
        /// </summary>
        AI,
        /// <summary>
        /// Group Footer
        /// </summary>
        GF,
        /// <summary>
        /// Report Footer
        /// </summary>
        RF
    }

    /// <summary>
    /// Reads five record lists from a definition DataSet whose table 0 holds the master row
    /// (FIELD_LIST and the DEFAULT_* columns) and table 1 the saved settings row (columninfo,
    /// groupinfo, orderby, conditions). Record separators "}\r\n{" are rewritten as "},{", so
    /// "{[A:1]}\r\n{[B:2]}" becomes "{[A:1]},{[B:2]}".
    /// </summary>
    public static void GetJSArray(DataSet dsData, out string MasterColumnArray, out string DetailColumnArray, out string GroupColumnArray, out string OrderByArray, out string ConditionsArray)
    {
        // Starting empty means both early returns below hand back five empty strings.
        MasterColumnArray = "";
        DetailColumnArray = "";
        GroupColumnArray = "";
        OrderByArray = "";
        ConditionsArray = "";

        if (dsData == null)
        {
            return;
        }

        // Both tables are read before any row check, so the DataSet needs at least two tables even
        // when the master table is empty.
        DataTable dtMaster = dsData.Tables[0];
        DataTable dtDetail = dsData.Tables[1];

        // Without a master row there are no defaults to fall back on, so all five outputs stay
        // empty.
        if (dtMaster.Rows.Count <= 0)
        {
            return;
        }

        // The field list comes only from the master row; the saved settings cannot override it.
        MasterColumnArray = Conversion.C.Str(dtMaster.Rows[0]["FIELD_LIST"]).Replace("}\r\n{", "},{");

        // A value from the first detail row wins; when the detail table has no rows or that value
        // is empty, the master DEFAULT_FIELDS value is used. Groups, sort order and conditions
        // repeat the same pattern with their own columns.
        if (dtDetail.Rows.Count > 0)
        {
            DetailColumnArray = Conversion.C.Str(dtDetail.Rows[0]["columninfo"]).Replace("}\r\n{", "},{");
        }
        if (DetailColumnArray == "")
        {
            DetailColumnArray = Conversion.C.Str(dtMaster.Rows[0]["DEFAULT_FIELDS"]).Replace("}\r\n{", "},{");
        }

        if (dtDetail.Rows.Count > 0)
        {
            GroupColumnArray = Conversion.C.Str(dtDetail.Rows[0]["groupinfo"]).Replace("}\r\n{", "},{");
        }
        if (GroupColumnArray == "")
        {
            GroupColumnArray = Conversion.C.Str(dtMaster.Rows[0]["DEFAULT_GROUP"]).Replace("}\r\n{", "},{");
        }

        if (dtDetail.Rows.Count > 0)
        {
            OrderByArray = Conversion.C.Str(dtDetail.Rows[0]["orderby"]).Replace("}\r\n{", "},{");
        }
        if (OrderByArray == "")
        {
            OrderByArray = Conversion.C.Str(dtMaster.Rows[0]["DEFAULT_ORDER"]).Replace("}\r\n{", "},{");
        }

        if (dtDetail.Rows.Count > 0)
        {
            ConditionsArray = Conversion.C.Str(dtDetail.Rows[0]["conditions"]).Replace("}\r\n{", "},{");
        }
        if (ConditionsArray == "")
        {
            ConditionsArray = Conversion.C.Str(dtMaster.Rows[0]["DEFAULT_CONDITIONS"]).Replace("}\r\n{", "},{");
        }

        // Trimming runs after the fallback tests, so a saved value made only of whitespace is not
        // empty at its test, blocks the default, and ends up as an empty string here.
        MasterColumnArray = MasterColumnArray.Trim();
        DetailColumnArray = DetailColumnArray.Trim();
        GroupColumnArray = GroupColumnArray.Trim();
        OrderByArray = OrderByArray.Trim();
        ConditionsArray = ConditionsArray.Trim();
    }

    /// <summary>
    /// Escapes text for a single-quoted script string: backslashes are doubled first so the
    /// backslashes added before quotes are not doubled again, and newlines become spaces. Example:
    /// a\b'c gives a\\b\'c.
    /// </summary>
    private static string JStr(object str)
    {
        return Conversion.C.Str(str).Replace("\\", "\\\\").Replace("\n", " ").Replace("'", "\\'");
    }

    public static string ReplaceGlobalValues(string query)
    {
        if (!query.Contains("#@"))
        {
            return query;
        }

        // Token bodies may hold only letters, digits, spaces, underscores, colons and dots, so a
        // token with any other character stays in the query as written.
        Regex regexExpression = new Regex("#@[a-zA-Z0-9 _:.]*@#");
        MatchCollection mc = regexExpression.Matches(query);

        Hashtable ht = new Hashtable();

        for (int i = 0; i < mc.Count; i++)
        {
            // Replace swaps every occurrence of a token at once, so later matches of a repeated
            // token are no longer in the query and this check skips them. Trim('#','@') strips the
            // delimiters from both ends, so #@Users.X@# looks up Users.X.
            if (query.Contains(mc[i].Value))
            {
                query = query.Replace(mc[i].Value, GetGlobalValue(mc[i].Value.Trim('#', '@')));
            }
        }

        return query;
    }

    /// <summary>
    /// Resolves "Users.&lt;Property&gt;" or "AppManager.&lt;Property&gt;" to a property of that
    /// type by reflection. Any other prefix, or a property name that does not exist, yields "0", so
    /// an unresolved token in a query becomes the literal text 0.
    /// </summary>
    public static string GetGlobalValue(string key)
    {
        System.Reflection.PropertyInfo pi = null;

        if (key.StartsWith("Users."))
        {
            pi = typeof(Users).GetProperty(key.Replace("Users.", ""));
        }
        else if (key.StartsWith("AppManager."))
        {
            pi = typeof(AppManager).GetProperty(key.Replace("AppManager.", ""));
        }

        if (pi != null)
        {
            // The value is read through the resolved PropertyInfo; DateTime-typed properties are
            // rendered as yyyy-MM-dd, every other type through Conversion.C.Str.
            key = key.Substring(key.IndexOf(".") + 1);

            if (pi.PropertyType.Name == "DateTime")
            {
                return Conversion.C.Date(pi.GetValue(key, null)).ToString("yyyy-MM-dd");
            }
            else
            {
                return Conversion.C.Str(pi.GetValue(key, null));
            }
        }
        return "0";
    }

    /// <summary>
    /// Builds the finished report table. dsData must hold the query definition (QUERY, FIELD_LIST)
    /// in table 0 and the report settings in table 1; only the first row of each is read. dtFields
    /// returns the resolved field layout, to which CreateReportStructure adds ColPos, ColName and
    /// RowPos.
    /// </summary>
    public static DataTable GetReport(DataSet dsData, Hashtable hshParams, out DataTable dtFields)
    {
        // dtFields is assigned before the null check so the out value is never null, while a
        // missing DataSet makes the method itself return null.
        dtFields = new DataTable();
        if (dsData == null)
        {
            return null;
        }

        DataTable dtQry = dsData.Tables[0];
        DataTable dtMain = dsData.Tables[1];
        DataTable dtRTypes = dsData.Tables[2];

        // The data-access object is obtained by name; the parsed pieces below are packed into one
        // Hashtable under fixed keys for its SelectDataSet call.
        FamsData fdal = (FamsData)GetInstance.GetClass("ReportWriter");

        string sQuery = Conversion.C.Str(dtQry.Rows[0]["QUERY"]);

        // Order matters: the structure table lists the fields the query exposes, and the field,
        // condition and sort parsers each use it to drop references to fields the query does not
        // have.
        DataTable dtStructure = GetQueryStructureInfo(dtQry);
        dtFields = GetSelectedFieldInfo(dtMain, dtStructure);
        DataTable dtConditions = GetConditionInfo(dtMain, dtStructure);
        // Sort text is built from the saved order-by records and then cut down to known fields
        // with only asc or desc kept as directions.
        string sSortingFields = FilterSortInfo(GetSortInfo(dtMain), dtStructure);

        Hashtable results = new Hashtable();
        results["Type"] = "FireSql";
        results["Query"] = sQuery;
        results["DtFields"] = dtFields;
        results["DtConditions"] = dtConditions;
        results["SortingFields"] = sSortingFields;
        results["Parameters"] = hshParams;

        // Table 0 of the result is read as the detail rows; a second table, when present, is used
        // by FillReport as one row per group combination.
        DataSet dsQuery = fdal.SelectDataSet(results);
        DataTable dtReport = new DataTable();

        string sTitle = Conversion.C.Str(dtMain.Rows[0]["rpttitle"]);
        // A summary report keeps group footers and the report footer but leaves out group headers
        // and item rows.
        bool bSummary = Conversion.C.Bool(dtMain.Rows[0]["summaryreport"]);
        // When the query returns nothing the result is an empty DataTable with no columns, which
        // differs from the null returned for a missing definition.
        if (dsQuery != null)
        {
            CreateReportStructure(dtFields, dtReport);
            FillReport(dtStructure, dtReport, dtFields, dsQuery, sTitle, bSummary);
        }


        return dtReport;
    }

    private static void CreateReportStructure(DataTable dtFields, DataTable dtReport)
    {
        if (!dtFields.Columns.Contains("ColPos"))
        {
            dtFields.Columns.Add("ColPos", typeof(int));
        }

        if (!dtFields.Columns.Contains("ColName"))
        {
            dtFields.Columns.Add("ColName");
        }

        if (!dtFields.Columns.Contains("RowPos"))
        {
            dtFields.Columns.Add("RowPos", typeof(int));
        }

        int ctrField = 0;
        int ctrGroup = 0;
        int ctrNonGroup = 0;

        int ctrRow = 0;

        for (int i = 0; i < dtFields.Rows.Count; i++)
        {
            DataRow drField = dtFields.Rows[i];
            if (Conversion.C.Bool(drField["IsGroupingField"]))
            {
                // ColPos for a grouping field is the number of serial columns placed so far, not a
                // group index; the cell it fills is named by ColName.
                drField["ColPos"] = ctrField;
                dtReport.Columns.Add("Group_" + ctrGroup);
                drField["ColName"] = "Group_" + ctrGroup;
                ctrGroup++;
                drField["RowPos"] = 0;
            }
            else
            {
                if (Conversion.C.Str(drField["FieldName"]) == "RecordSerialNo")
                {
                    drField["ColPos"] = ctrField;
                    dtReport.Columns.Add("Field_" + ctrField);
                    drField["ColName"] = "Field_" + ctrField;
                    ctrField++;

                    ctrNonGroup = ctrField;
                    drField["RowPos"] = ctrRow;
                }
                else
                {
                    drField["ColPos"] = ctrNonGroup;
                    // A column created by an earlier line is reused, so fields on different lines
                    // stack in the same report column.
                    if (!dtReport.Columns.Contains("Field_" + ctrNonGroup))
                    {
                        dtReport.Columns.Add("Field_" + ctrNonGroup);
                    }
                    drField["ColName"] = "Field_" + ctrNonGroup;
                    drField["RowPos"] = ctrRow;
                    ctrNonGroup++;

                    // Example: Group A, RecordSerialNo, B (BreakLine, offset 0), C, D gives A in
                    // Group_0, the serial in Field_0, B in Field_1 on row 0, then C in Field_1 on
                    // row 1 under B and D in a new Field_2 on row 1.
                    if (Conversion.C.Bool(drField["BreakLine"]))
                    {
                        // ctrField advances only for RecordSerialNo, so without a serial field
                        // every new line restarts at BreakOffset alone.
                        ctrNonGroup = ctrField + Conversion.C.Int(drField["BreakOffset"]);
                        ctrRow++;
                    }
                }
            }
        }

        // The bookkeeping columns come after the field columns, so the first field column keeps
        // ordinal 0, which CreateReportTitle writes into.
        dtReport.Columns.Add("_RowType");
        dtReport.Columns.Add("_GroupCol");
        dtReport.Columns.Add("_RowPos", typeof(int));
        dtReport.Columns.Add("_Hidden", typeof(bool));
    }

    /// <summary>
    /// Appends rows in reading order: title, header rows, then for each group its header rows,
    /// items and footer rows, and last the grand-total footer. When the query returns only one
    /// table the items are listed ungrouped and no group rows are produced.
    /// </summary>
    private static void FillReport(DataTable dtStructure, DataTable dtReport, DataTable dtFields, DataSet dsQuery, string title, bool isSummary)
    {
        DataTable dtData = dsQuery.Tables[0];

        string sSelection = "";

        //  Create Report Title
        CreateReportTitle(dtReport, title);

        //  Create Report Header
        CreateReportHeader(dtReport, dtFields);


        if (dsQuery.Tables.Count > 1)
        {
            DataTable dtGrp = dsQuery.Tables[1];

            for (int i = 0; i < dtGrp.Rows.Count; i++)
            {
                sSelection = "";
                for (int col = 0; col < dtGrp.Columns.Count; col++)
                {
                    // Each group row becomes a DataTable.Select filter ANDing every group column
                    // with its value as a quoted string with single quotes doubled, e.g. Region =
                    // 'O''Hare' and Dept = 'X'; the group column names must therefore also be
                    // columns of the detail table.
                    sSelection += (col > 0 ? " and " : "") + dtGrp.Columns[col].ColumnName + " = '" + Conversion.C.Str(dtGrp.Rows[i][col]).Replace("'", "''") + "' ";
                }

                DataRow[] drData = dtData.Select(sSelection);

                if (drData != null)
                {
                    // A group with no matching detail rows adds nothing, not even a footer.
                    // Footers are added even in summary mode, so a summary report shows only group
                    // totals and the grand total.
                    if (drData.Length > 0)
                    {
                        //  Create Group Header
                        if (!isSummary)
                        {
                            // Header rows are added only for levels whose value changed since the
                            // previous group row; drData[0] supplies the other fields a template
                            // may reference.
                            CreateGroupHeader(dtStructure, dtReport, dtFields, dtGrp, drData[0], i);
                        }
                        //  Fill Items
                        int counter = 1;
                        if (!isSummary)
                        {
                            for (int j = 0; j < drData.Length; j++)
                            {
                                AddReportItems(dtStructure, drData[j], dtReport, dtFields, counter++, (j % 2 == 0 ? ItemType.I : ItemType.AI));
                            }
                        }

                        //  Create Group Footer
                        CreateGroupFooter(dtStructure, dtReport, dtFields, dtGrp, drData[0], dtData, i);
                    }
                }
            }
        }
        else
        {
            // Ungrouped output uses one continuous numbering and alternation over all detail rows.
            int counter = 1;
            //  Fill Items
            if (!isSummary)
            {
                for (int j = 0; j < dtData.Rows.Count; j++)
                {
                    AddReportItems(dtStructure, dtData.Rows[j], dtReport, dtFields, counter++, (j % 2 == 0 ? ItemType.I : ItemType.AI));
                }
            }
        }

        // The report footer always aggregates over the whole detail table, not over a group.
        CreateReportFooter(dtReport, dtFields, dtData);
    }

    /// <summary>
    /// The title goes into report column 0, which is Group_0 or Field_0 depending on the first
    /// field, in a single RT row.
    /// </summary>
    private static void CreateReportTitle(DataTable dtReport, string title)
    {
        DataRow dr = dtReport.NewRow();
        dr[0] = title;
        dr["_RowType"] = ItemType.RT.ToString();
        dtReport.Rows.Add(dr);
    }

    /// <summary>
    /// Writes each field's DisplayName, blank when HideColName is set, into its column, one RH row
    /// per layout line; grouping fields come first in dtFields and so label the first line. A
    /// BreakLine field closes the current row, and the open row is added at the end only if the
    /// last field did not break, which avoids an empty trailing row. With no fields the single row
    /// is still added, without a _RowType.
    /// </summary>
    private static void CreateReportHeader(DataTable dtReport, DataTable dtFields)
    {
        DataRow dr = dtReport.NewRow();
        DataRow drField = null;
        bool bBreakLine = false;
        for (int i = 0; i < dtFields.Rows.Count; i++)
        {
            bBreakLine = false;
            drField = dtFields.Rows[i];
            dr[Conversion.C.Str(drField["ColName"])] = Conversion.C.Str(drField["DisplayName"]);
            if (Conversion.C.Bool(drField["HideColName"]))
            {
                dr[Conversion.C.Str(drField["ColName"])] = "";
            }
            dr["_RowType"] = ItemType.RH.ToString();
            dr["_RowPos"] = Conversion.C.Int(drField["RowPos"]);
            if (Conversion.C.Bool(drField["BreakLine"]))
            {
                bBreakLine = true;
                dtReport.Rows.Add(dr);
                dr = dtReport.NewRow();
            }
        }

        if (!bBreakLine)
        {
            dtReport.Rows.Add(dr);
        }
    }

    /// <summary>
    /// Adds one GH row for each group level that begins at group row i. Level col of dtGrp is
    /// paired with dtFields row col, which relies on GetSelectedFieldInfo placing grouping records
    /// first and in group order.
    /// </summary>
    private static void CreateGroupHeader(DataTable dtStructure, DataTable dtReport, DataTable dtFields, DataTable dtGrp, DataRow drData, int i)
    {
        DataRow drField = null;
        DataRow dr = null;

        string currentItems = "";
        string previousItems = "";

        for (int col = 0; col < dtGrp.Columns.Count; col++)
        {
            currentItems = "";
            previousItems = "";

            // Levels 0..col are concatenated and compared with the previous group row; equal text
            // means the level is unchanged and already has its header. Example: previous (North,
            // A), current (North, B): level 0 "North" matches and is skipped, level 1 "NorthA" vs
            // "NorthB" differs and gets a header. The first group (i = 0) heads every level.
            if (i > 0)
            {
                for (int j = 0; j <= col; j++)
                {
                    currentItems += Conversion.C.Str(dtGrp.Rows[i][j]);
                    previousItems += Conversion.C.Str(dtGrp.Rows[i - 1][j]);
                }
                if (currentItems == previousItems)
                {
                    continue;
                }
            }

            dr = dtReport.NewRow();
            drField = dtFields.Rows[col];
            // The label comes from the field's DisplayString template with the group value, and
            // _Hidden carries the field's HideHeader flag.
            dr["Group_" + col] = GetFinalCellValue(dtStructure, drField, drData, dtGrp.Rows[i][col], Conversion.C.Str(drField["DisplayString"]));
            dr["_RowType"] = ItemType.GH.ToString();
            dr["_RowPos"] = Conversion.C.Int(drField["RowPos"]);
            dr["_Hidden"] = Conversion.C.Bool(drField["HideHeader"]);
            dtReport.Rows.Add(dr);
        }
    }

    /// <summary>
    /// Writes one detail record as one row per layout line, with the given item type. Grouping
    /// fields are skipped, since group headers show them; RecordSerialNo shows the running index
    /// passed in.
    /// </summary>
    private static void AddReportItems(DataTable dtStructure, DataRow drData, DataTable dtReport, DataTable dtFields, int index, ItemType itemType)
    {
        bool bBreakLine = false;
        DataRow dr = dtReport.NewRow();
        DataRow drField = null;

        string dateVal = "";

        for (int i = 0; i < dtFields.Rows.Count; i++)
        {
            bBreakLine = false;
            drField = dtFields.Rows[i];
            if (!Conversion.C.Bool(drField["IsGroupingField"]))
            {
                if (Conversion.C.Str(drField["FieldName"]) == "RecordSerialNo")
                {
                    dr[Conversion.C.Str(drField["ColName"])] = index;
                }
                else if (Conversion.C.Str(drField["datatype"]) == "date")
                {
                    // Date cells go through the template first, then the text is converted back
                    // with Conversion.C.Date and shown as dd/MM/yyyy, so a date template should
                    // yield only a date; an empty result leaves the cell blank.
                    dateVal = GetFinalCellValue(dtStructure, drField, drData, drData[Conversion.C.Str(drField["FieldName"])], Conversion.C.Str(drField["DisplayString"]));
                    if (dateVal != "")
                    {
                        dr[Conversion.C.Str(drField["ColName"])] = Conversion.C.Date(dateVal).ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        dr[Conversion.C.Str(drField["ColName"])] = "";
                    }
                }
                else
                {
                    // The field's value is read from the data row by FieldName, so every
                    // non-serial field must be a column of the query result or the DataRow indexer
                    // throws.
                    dr[Conversion.C.Str(drField["ColName"])] = GetFinalCellValue(dtStructure, drField, drData, drData[Conversion.C.Str(drField["FieldName"])], Conversion.C.Str(drField["DisplayString"]));
                }
                dr["_RowType"] = itemType.ToString();
                dr["_RowPos"] = Conversion.C.Int(drField["RowPos"]);
                if (Conversion.C.Bool(drField["BreakLine"]))
                {
                    bBreakLine = true;
                    dtReport.Rows.Add(dr);
                    dr = dtReport.NewRow();
                }
            }
        }
        // Same rule as the header: the open row is added only when the last field in dtFields did
        // not end a line.
        if (!bBreakLine)
        {
            dtReport.Rows.Add(dr);
        }
    }

    /// <summary>
    /// Closes group levels from innermost to outermost, so an inner footer comes before the footer
    /// of the group that contains it. A level closes when the next group row differs in that level
    /// or any outer one, and every level closes at the last group row.
    /// </summary>
    private static void CreateGroupFooter(DataTable dtStructure, DataTable dtReport, DataTable dtFields, DataTable dtGrp, DataRow drData, DataTable dtData, int i)
    {
        DataRow drField = null;
        DataRow dr = null;

        string sSelection = "";
        bool bBreakLine = false;
        string currentItems = "";
        string nextItems = "";
        for (int col = dtGrp.Columns.Count - 1; col >= 0; col--)
        {
            currentItems = "";
            nextItems = "";
            // Example: groups (North, A), (North, B), (South, C). At i = 0 only level 1 closes; at
            // i = 1 level 1 closes and then level 0, whose filter uses only the first group
            // column, so its totals cover both A and B rows.
            if (i < dtGrp.Rows.Count - 1)
            {
                for (int j = 0; j <= col; j++)
                {
                    currentItems += Conversion.C.Str(dtGrp.Rows[i][j]);
                    nextItems += Conversion.C.Str(dtGrp.Rows[i + 1][j]);
                }
                if (currentItems == nextItems)
                {
                    continue;
                }
            }

            sSelection = "";
            for (int j = 0; j <= col; j++)
            {
                // The filter covers levels 0..col only, so an outer footer aggregates across all
                // of its inner groups.
                sSelection += (j > 0 ? " and " : "") + dtGrp.Columns[j].ColumnName + " = '" + Conversion.C.Str(dtGrp.Rows[i][j]).Replace("'", "''") + "' ";
            }

            dr = dtReport.NewRow();
            drField = dtFields.Rows[col];
            // The group label, from FooterDisplayString, is written only into the first footer
            // row; lines started after a BreakLine carry totals alone.
            dr["Group_" + col] = GetFinalCellValue(dtStructure, drField, drData, dtGrp.Rows[i][col], Conversion.C.Str(drField["FooterDisplayString"]));
            dr["_RowType"] = ItemType.GF.ToString();
            dr["_RowPos"] = Conversion.C.Int(drField["RowPos"]);
            dr["_Hidden"] = Conversion.C.Bool(drField["HideFooter"]);
            dr["_GroupCol"] = "Group_" + col;
            // Every field with a SummaryType other than empty or None gets DataTable.Compute of
            // Type(FieldName) over the group's filter, e.g. Sum(Amount), then FormatCellValue with
            // its amount scaling; SummaryType must therefore be a Compute aggregate name such as
            // Sum, Count, Avg, Min or Max.
            for (int j = 0; j < dtFields.Rows.Count; j++)
            {
                bBreakLine = false;
                dr["_RowType"] = ItemType.GF.ToString();
                dr["_RowPos"] = Conversion.C.Int(dtFields.Rows[j]["RowPos"]);
                // _Hidden uses the grouping field's HideFooter on every line, while _RowPos
                // follows each field, so each added row ends up with the RowPos of the field that
                // closed it.
                dr["_Hidden"] = Conversion.C.Bool(drField["HideFooter"]);
                dr["_GroupCol"] = "Group_" + col;
                string sSummaryType = Conversion.C.Str(dtFields.Rows[j]["SummaryType"]);
                if (sSummaryType != "" && sSummaryType != "None")
                {
                    object objSummaryVal = dtData.Compute(sSummaryType + "(" + Conversion.C.Str(dtFields.Rows[j]["FieldName"]) + ")", sSelection);
                    dr[Conversion.C.Str(dtFields.Rows[j]["ColName"])] = FormatCellValue(dtFields.Rows[j], objSummaryVal);
                }

                if (Conversion.C.Bool(dtFields.Rows[j]["BreakLine"]))
                {
                    bBreakLine = true;
                    dtReport.Rows.Add(dr);
                    dr = dtReport.NewRow();
                }
            }
            if (!bBreakLine)
            {
                dtReport.Rows.Add(dr);
            }
        }
    }

    /// <summary>
    /// Builds RF rows of grand totals over all detail rows, only for fields that have both a
    /// SummaryType and HasGrandSummary. Lines break on BreakLine exactly as item rows do.
    /// </summary>
    private static void CreateReportFooter(DataTable dtReport, DataTable dtFields, DataTable dtData)
    {
        DataRow dr = dtReport.NewRow();
        DataRow drField = null;
        bool bBreakLine = false;
        bool bRemoveFooter = true;

        for (int i = 0; i < dtFields.Rows.Count; i++)
        {
            bBreakLine = false;
            drField = dtFields.Rows[i];
            dr["_RowType"] = ItemType.RF.ToString();
            dr["_RowPos"] = Conversion.C.Int(drField["RowPos"]);

            string sSummaryType = Conversion.C.Str(drField["SummaryType"]);
            if (sSummaryType != "" && sSummaryType != "None")
            {
                if (Conversion.C.Bool(drField["HasGrandSummary"]))
                {
                    object objSummaryVal = dtData.Compute(sSummaryType + "(" + Conversion.C.Str(drField["FieldName"]) + ")", "");
                    dr[Conversion.C.Str(drField["ColName"])] = FormatCellValue(drField, objSummaryVal);
                    bRemoveFooter = false;
                }
            }
            if (Conversion.C.Bool(drField["BreakLine"]))
            {
                bBreakLine = true;
                dtReport.Rows.Add(dr);
                dr = dtReport.NewRow();
            }
        }

        // _Hidden is true when no grand total was written and is set only on the row still open
        // after the loop. If the last field breaks, that row is not added, so no added footer row
        // carries the flag.
        dr["_Hidden"] = bRemoveFooter;
        if (!bBreakLine)
        {
            dtReport.Rows.Add(dr);
        }
    }

    /// <summary>
    /// Produces a cell's text from a display template. The field's own #FriendlyName# placeholder,
    /// matched case-insensitively, gets the formatted value; any placeholders left are filled from
    /// other query fields of the same data row. A template starting with expr: is then computed as
    /// arithmetic, and a passing special condition prefixes the result with {SPL}.
    /// </summary>
    private static string GetFinalCellValue(DataTable dtStructure, DataRow drField, DataRow drData, object val, string displayString)
    {
        // The special condition below is tested against the raw value val, not this formatted
        // text.
        string fieldValue = FormatCellValue(drField, val);
        string specialCondition = "";
        bool isSPLPassed = false;

        if (Conversion.C.Bool(drField["EnableSpecialCondition"]))
        {
            specialCondition = Conversion.C.Str(drField["SpecialCondition"]);
        }
        if (specialCondition != "")
        {
            isSPLPassed = SplConditionPassed(val, specialCondition, Conversion.C.Str(drField["DataType"]));
        }

        // In expression mode the formatted value is converted through Conversion.C.Dbl back to
        // plain number text so it can take part in the arithmetic.
        if (displayString.StartsWith("expr:"))
        {
            double number = Conversion.C.Dbl(fieldValue);
            fieldValue = number.ToString();
        }
        // Only the placeholder is replaced, so a template that lacks the field's own placeholder
        // does not show its value.
        displayString = Conversion.C.Replace(displayString, "#" + Conversion.C.Str(drField["FriendlyName"]) + "#", fieldValue, StringComparison.OrdinalIgnoreCase);

        if (displayString.Contains("#"))
        {
            // Other fields are substituted with their unformatted text; in expression mode they
            // pass through FormatCellValue with the current field's settings, so the current
            // field's AmountIn divisor applies to them when it is an amount. The loop stops once
            // no # is left. Example: expr:#Qty#*#Rate# with Qty 3 and Rate 2.5 becomes expr:3*2.5.
            for (int i = 0; i < dtStructure.Rows.Count; i++)
            {
                if (!displayString.Contains("#"))
                {
                    break;
                }

                fieldValue = Conversion.C.Str(drData[Conversion.C.Str(dtStructure.Rows[i]["FieldName"])]);
                if (displayString.StartsWith("expr:"))
                {
                    double number = Conversion.C.Dbl(FormatCellValue(drField, fieldValue));
                    fieldValue = number.ToString();
                }
                displayString = Conversion.C.Replace(displayString, "#" + Conversion.C.Str(dtStructure.Rows[i]["FriendlyName"]) + "#", fieldValue, StringComparison.OrdinalIgnoreCase);
            }
        }

        if (displayString.StartsWith("expr:"))
        {
            // In the example this gives 7.5; an expression that cannot be computed gives 0.
            displayString = EvaluateExpression(displayString).ToString();
        }

        if (isSPLPassed)
        {
            // The marker is added after evaluation, so it never enters the arithmetic.
            displayString = "{SPL}" + displayString;
        }

        return displayString;
    }

    #region Eval Expression

    /// <summary>
    /// Computes the text with DataTable.Compute on an empty table, which accepts DataColumn
    /// expression syntax such as 3*2.5. Every "expr:" occurrence is removed first. Any exception is
    /// swallowed and 0 returned, so "expr:3*" gives 0.
    /// </summary>
    private static double EvaluateExpression(string expr)
    {
        expr = expr.Replace("expr:", "");

        DataTable dt = new DataTable();
        double x = 0;

        try
        {
            x = Conversion.C.Dbl(dt.Compute(expr, ""));
        }
        catch
        { }

        return x;
    }

    #endregion


    /// <summary>
    /// Formats a value by the field's settings. Amount fields are first divided by AmountIn and
    /// become a double: 125000 with AmountIn 1000 becomes 125, even if it arrived as text. An empty
    /// or "0" format, or a string value, gives plain text; DateTime values give yyyy-MM-dd whatever
    /// the format; others go through String.Format, so FormatString must be a composite pattern
    /// such as {0:N2}, since a bare N2 is output literally. A null value with a format gives an
    /// empty string.
    /// </summary>
    private static string FormatCellValue(DataRow drField, object val)
    {
        string sValue = "";
        string formatString = Conversion.C.Str(drField["FormatString"]);

        if (Conversion.C.Str(drField["dataType"]) == "amount")
        {
            val = Conversion.C.Dbl(val) / Conversion.C.Dbl(drField["AmountIn"]);
        }

        if (formatString == "" || formatString == "0" || val is string)
        {
            sValue = Conversion.C.Str(val);
        }
        else if (val is DateTime)
        {
            sValue = Conversion.C.Date(val).ToString("yyyy-MM-dd");
        }
        else if (val != null)
        {
            sValue = String.Format(formatString, val);
        }

        return sValue;
    }

    /// <summary>
    /// Tests a special condition written as op$$$value1$$$value2 against a cell value, typed by
    /// dataType; missing parts count as empty. Unknown operators, and ordering operators on text,
    /// return false.
    /// </summary>
    private static bool SplConditionPassed(object value, string cond, string dataType)
    {
        string[] spl = cond.Split(new string[] { "$$$" }, StringSplitOptions.None);
        string condOp = spl[0];
        string condVal1 = "";
        string condVal2 = "";
        if (spl.Length > 1)
        {
            condVal1 = spl[1];
        }
        if (spl.Length > 2)
        {
            condVal2 = spl[2];
        }

        object conditionValue1 = null;
        object conditionValue2 = null;

        // Date bounds are parsed only when they contain - or /; otherwise they fall back to a
        // far-past lower and a far-future upper default, so a range with one blank end is open on
        // that side.
        if (dataType == "date")
        {
            if (condVal1.Trim() != "" && condVal1.IndexOfAny(new char[] { '-', '/' }) > -1)
            {
                conditionValue1 = Conversion.C.Date(DAL.DataTier.yymmdd(condVal1));
            }
            else
            {
                conditionValue1 = new DateTime(1900, 01, 01);
            }
            if (condVal2.Trim() != "" && condVal2.IndexOfAny(new char[] { '-', '/' }) > -1)
            {
                conditionValue2 = Conversion.C.Date(DAL.DataTier.yymmdd(condVal2));
            }
            else
            {
                conditionValue2 = new DateTime(2900, 01, 01);
            }
        }
        else if (dataType == "number" || dataType == "amount")
        {
            // Number and amount bounds become doubles; any other type keeps them as text.
            conditionValue1 = Conversion.C.Dbl(condVal1.Trim());
            conditionValue2 = Conversion.C.Dbl(condVal2.Trim());
        }
        else
        {
            conditionValue1 = Conversion.C.Str(condVal1);
            conditionValue2 = Conversion.C.Str(condVal2);
        }

        // null and !null test only whether the value is empty and ignore both bounds.
        if (condOp == "null")
        {
            return Conversion.C.IsEmpty(value);
        }
        if (condOp == "!null")
        {
            return !Conversion.C.IsEmpty(value);
        }
        if (condOp == "=")
        {
            // Equality is case-insensitive for text (or no type), numeric for number and amount,
            // and by date for date; other types compare the objects directly.
            if (dataType == "" || dataType == "text")
            {
                return Conversion.C.Str(value).ToLower() == Conversion.C.Str(conditionValue1).ToLower();
            }
            else if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) == Conversion.C.Dbl(conditionValue1);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) == Conversion.C.Date(conditionValue1);
            }
            else
            {
                return value == conditionValue1;
            }
        }
        if (condOp == "!=")
        {
            if (dataType == "" || dataType == "text")
            {
                return Conversion.C.Str(value).ToLower() != Conversion.C.Str(conditionValue1).ToLower();
            }
            else if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) != Conversion.C.Dbl(conditionValue1);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) != Conversion.C.Date(conditionValue1);
            }
            else
            {
                return value != conditionValue1;
            }
        }
        if (condOp == "()")
        {
            // () treats the cell as a comma-delimited list and looks for value1 as a whole element
            // between commas: cell ,a,bc, contains ,bc, but not ,b,. An element at either end
            // matches only if the cell itself starts and ends with a comma.
            return Conversion.C.Str(value).ToLower().Contains("," + Conversion.C.Str(conditionValue1).ToLower() + ",");
        }
        if (condOp == "!()")
        {
            return !Conversion.C.Str(value).ToLower().Contains("," + Conversion.C.Str(conditionValue1).ToLower() + ",");
        }
        // <, <e, > and >e mean less, less-or-equal, greater and greater-or-equal, and work only
        // for numbers, amounts and dates; text falls through to false.
        if (condOp == "<")
        {
            if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) < Conversion.C.Dbl(conditionValue1);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) < Conversion.C.Date(conditionValue1);
            }
        }
        else if (condOp == "<e")
        {
            if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) <= Conversion.C.Dbl(conditionValue1);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) <= Conversion.C.Date(conditionValue1);
            }
        }
        else if (condOp == ">")
        {
            if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) > Conversion.C.Dbl(conditionValue1);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) > Conversion.C.Date(conditionValue1);
            }
        }
        else if (condOp == ">e")
        {
            if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) >= Conversion.C.Dbl(conditionValue1);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) >= Conversion.C.Date(conditionValue1);
            }
        }
        else if (condOp == ",")
        {
            // , is an inclusive range value1..value2 and !, its complement. Example: number 5 with
            // condition ,$$$1$$$10 passes because 1 <= 5 <= 10.
            if (dataType == "number" || dataType == "amount")
            {
                return Conversion.C.Dbl(value) >= Conversion.C.Dbl(conditionValue1) && Conversion.C.Dbl(value) <= Conversion.C.Dbl(conditionValue2);
            }
            else if (dataType == "date")
            {
                return Conversion.C.Date(value) >= Conversion.C.Date(conditionValue1) && Conversion.C.Date(value) <= Conversion.C.Date(conditionValue2);
            }
        }
        else if (condOp == "!,")
        {
            if (dataType == "number" || dataType == "amount")
            {
                return !(Conversion.C.Dbl(value) >= Conversion.C.Dbl(conditionValue1) && Conversion.C.Dbl(value) <= Conversion.C.Dbl(conditionValue2));
            }
            else if (dataType == "date")
            {
                return !(Conversion.C.Date(value) >= Conversion.C.Date(conditionValue1) && Conversion.C.Date(value) <= Conversion.C.Date(conditionValue2));
            }
        }
        else if (condOp == "%")
        {
            // %, [ and ] are case-insensitive contains, starts-with and ends-with, with ! forms
            // that negate; every one of them except ] returns false for dates.
            if (dataType != "date")
            {
                return Conversion.C.Str(value).ToLower().Contains(Conversion.C.Str(conditionValue1).ToLower());
            }
        }
        else if (condOp == "!%")
        {
            if (dataType != "date")
            {
                return !Conversion.C.Str(value).ToLower().Contains(Conversion.C.Str(conditionValue1).ToLower());
            }
        }
        else if (condOp == "[")
        {
            if (dataType != "date")
            {
                return Conversion.C.Str(value).ToLower().StartsWith(Conversion.C.Str(conditionValue1).ToLower());
            }
        }
        else if (condOp == "![")
        {
            if (dataType != "date")
            {
                return !Conversion.C.Str(value).ToLower().StartsWith(Conversion.C.Str(conditionValue1).ToLower());
            }
        }
        else if (condOp == "]")
        {
            return Conversion.C.Str(value).ToLower().EndsWith(Conversion.C.Str(conditionValue1).ToLower());
        }
        else if (condOp == "!]")
        {
            if (dataType != "date")
            {
                return !Conversion.C.Str(value).ToLower().EndsWith(Conversion.C.Str(conditionValue1).ToLower());
            }
        }
        return false;

    }

    /// <summary>
    /// Parses FIELD_LIST, whose records are separated by "}\r\n{" and made of [Key:value] pairs,
    /// into a table of FieldName, FriendlyName, WhereType and DataType. This table is the list of
    /// fields the query exposes, against which other methods check names.
    /// </summary>
    private static DataTable GetQueryStructureInfo(DataTable dtQry)
    {
        DataTable dtFieldsStructure = new DataTable();

        dtFieldsStructure.Columns.Add("FieldName");
        dtFieldsStructure.Columns.Add("FriendlyName");
        dtFieldsStructure.Columns.Add("WhereType");
        dtFieldsStructure.Columns.Add("DataType");

        string FIELD_LIST = Conversion.C.Str(dtQry.Rows[0]["FIELD_LIST"]);
        foreach(string field in FIELD_LIST.Split(new string[]{"}\r\n{"}, StringSplitOptions.None))
        {
            // Whitespace and a leftover "}\r\n" are stripped; blank records are skipped, and
            // records without a FieldName are not added.
            string fnd = field.Trim().Replace("}\r\n", "");
            if (fnd == "")
            {
                continue;
            }

            DataRow drField = dtFieldsStructure.NewRow();
            for (int i = 0; i < dtFieldsStructure.Columns.Count;i++)
            {
                // Each column is filled by looking up the record key of the same name, so adding a
                // column here adds a key to read.
                drField[i] = GetFieldValue(fnd, dtFieldsStructure.Columns[i].ColumnName);
            }
            if (Conversion.C.Str(drField["FieldName"]).Trim() != "")
            {
                dtFieldsStructure.Rows.Add(drField);
            }
        }

        return dtFieldsStructure;
    }

    /// <summary>
    /// Builds the display field list: grouping records from groupinfo first, then column records
    /// from columninfo; the group header and footer code depend on that order to pair group level n
    /// with field row n. Each column takes the record key of the same name, except DataType, taken
    /// from the query structure, and AmountIn.
    /// </summary>
    private static DataTable GetSelectedFieldInfo(DataTable dtMain, DataTable dtStructure)
    {
        // All columns are added without a type, so they hold strings; flags and numbers are
        // converted where they are read.
        DataTable dtFields = new DataTable();

        dtFields.Columns.Add("ColIndex");
        dtFields.Columns.Add("FieldName");
        dtFields.Columns.Add("FriendlyName");
        dtFields.Columns.Add("DisplayName");
        dtFields.Columns.Add("DataType");

        dtFields.Columns.Add("HideColumn");

        dtFields.Columns.Add("IsGroupingField");
        dtFields.Columns.Add("GroupDirection");
        dtFields.Columns.Add("HideColName");
        dtFields.Columns.Add("HideHeader");
        dtFields.Columns.Add("HideFooter");

        dtFields.Columns.Add("SummaryType");
        dtFields.Columns.Add("HasGrandSummary");
        dtFields.Columns.Add("FormatString");
        dtFields.Columns.Add("DisplayString");
        dtFields.Columns.Add("FooterDisplayString");

        dtFields.Columns.Add("EnableReplaceCondition");
        dtFields.Columns.Add("ReplaceCondition");

        dtFields.Columns.Add("BreakLine");
        dtFields.Columns.Add("BreakOffset");
        dtFields.Columns.Add("FieldWidth");
        dtFields.Columns.Add("EnableHeaderstyle");
        dtFields.Columns.Add("HeaderStyle");
        dtFields.Columns.Add("EnableItemStyle");
        dtFields.Columns.Add("ItemStyle");
        dtFields.Columns.Add("EnableFooterStyle");
        dtFields.Columns.Add("FooterStyle");
        dtFields.Columns.Add("EnableSpecialCondition");
        dtFields.Columns.Add("SpecialCondition");
        dtFields.Columns.Add("SpecialStyle");
        dtFields.Columns.Add("AmountIn");

        string groupinfo = Conversion.C.Str(dtMain.Rows[0]["groupinfo"]);
        foreach (string group in groupinfo.Split(new string[]{"}\r\n{"}, StringSplitOptions.None))
        {
            if (group.Trim() == "")
            {
                continue;
            }

            DataRow drField;
            drField = dtFields.NewRow();
            for (int i = 0; i < dtFields.Columns.Count;i++)
            {
                drField[i] = GetFieldValue(group, dtFields.Columns[i].ColumnName);
            }
            drField["DataType"] = GetValueFromTable(dtStructure, "FieldName", Conversion.C.Str(drField["FieldName"]), "DataType");
            // AmountIn comes from the report settings, with zero or negative values replaced by 1
            // so FormatCellValue does not divide by zero.
            drField["AmountIn"] = Conversion.C.Int(dtMain.Rows[0]["AmountIn"]) <= 0 ? 1 : Conversion.C.Int(dtMain.Rows[0]["AmountIn"]);
            // A format of "0" means none. Empty formats then take the report's default date or
            // number format for date and amount fields, and the "0" check repeats because that
            // default may itself be "0".
            if (Conversion.C.Str(drField["FormatString"]) == "0")
            {
                drField["FormatString"] = "";
            }
            if (Conversion.C.Str(drField["FormatString"]).Trim() == "")
            {
                if (Conversion.C.Str(drField["DataType"]) == "date")
                {
                    drField["FormatString"] = Conversion.C.Str(dtMain.Rows[0]["defaultdateformat"]);
                }
                else if (Conversion.C.Str(drField["DataType"]) == "amount")
                {
                    drField["FormatString"] = Conversion.C.Str(dtMain.Rows[0]["defaultnumberformat"]);
                }
            }
            if (Conversion.C.Str(drField["FormatString"]) == "0")
            {
                drField["FormatString"] = "";
            }
            // Grouping records need only a known field or RecordSerialNo; HideColumn is not
            // checked for them.
            if (Conversion.C.Str(drField["FieldName"]).Trim() != "" && IsReportField(dtStructure, Conversion.C.Str(drField["FieldName"])))
            {
                dtFields.Rows.Add(drField);
            }
        }


        string defaultColInfo = Conversion.C.Str(dtMain.Rows[0]["columninfo"]);
        foreach (string column in defaultColInfo.Split(new string[]{"}\r\n{"}, StringSplitOptions.None))
        {
            if (column.Trim() == "")
            {
                continue;
            }

            DataRow drField;
            drField = dtFields.NewRow();
            for (int i = 0; i < dtFields.Columns.Count;i++)
            {
                drField[i] = GetFieldValue(column, dtFields.Columns[i].ColumnName);
            }
            drField["DataType"] = GetValueFromTable(dtStructure, "FieldName", Conversion.C.Str(drField["FieldName"]), "DataType");
            drField["AmountIn"] = Conversion.C.Int(dtMain.Rows[0]["AmountIn"]) <= 0 ? 1 : Conversion.C.Int(dtMain.Rows[0]["AmountIn"]);
            if (Conversion.C.Str(drField["FormatString"]) == "0")
            {
                drField["FormatString"] = "";
            }
            if (Conversion.C.Str(drField["FormatString"]).Trim() == "")
            {
                if (Conversion.C.Str(drField["DataType"]) == "date")
                {
                    drField["FormatString"] = Conversion.C.Str(dtMain.Rows[0]["defaultdateformat"]);
                }
                else if (Conversion.C.Str(drField["DataType"]) == "amount")
                {
                    drField["FormatString"] = Conversion.C.Str(dtMain.Rows[0]["defaultnumberformat"]);
                }
            }
            if (Conversion.C.Str(drField["FormatString"]) == "0")
            {
                drField["FormatString"] = "";
            }
            // Column records are also dropped when HideColumn is set, so a hidden column gets no
            // report column at all.
            if (Conversion.C.Str(drField["FieldName"]).Trim() != "" && !Conversion.C.Bool(drField["HideColumn"]) && IsReportField(dtStructure, Conversion.C.Str(drField["FieldName"])))
            {
                dtFields.Rows.Add(drField);
            }
        }
        return dtFields;
    }

    /// <summary>
    /// Parses the saved filter records into FieldName, DataType, Condition and up to two values for
    /// the query. Value holds value1$$$value2; with a single part Value2 stays unset.
    /// </summary>
    private static DataTable GetConditionInfo(DataTable dtMain, DataTable dtStructure)
    {
        DataTable dtConditions = new DataTable();

        dtConditions.Columns.Add("FieldName");
        dtConditions.Columns.Add("DataType");
        dtConditions.Columns.Add("Condition");
        dtConditions.Columns.Add("Value1");
        dtConditions.Columns.Add("Value2");

        string conditions = Conversion.C.Str(dtMain.Rows[0]["conditions"]);
        foreach(string condition in conditions.Split(new string[]{"}\r\n{"}, StringSplitOptions.None))
        {
            if (condition.Trim() == "")
            {
                continue;
            }

            DataRow drField;
            drField = dtConditions.NewRow();
            drField["FieldName"] = GetFieldValue(condition, "FieldName");
            drField["DataType"] = GetValueFromTable(dtStructure, "FieldName", Conversion.C.Str(drField["FieldName"]), "DataType");
            drField["Condition"] = GetFieldValue(condition, "Condition");
            string Value = GetFieldValue(condition, "Value");
            string[] values = Value.Split(new string[] { "$$$" }, StringSplitOptions.None);
            // Split always returns at least one element, so Value1 is always set, possibly to an
            // empty string.
            if (values.Length > 0) 
            {
                drField["Value1"] = values[0];
            }
            if (values.Length > 1) 
            {
                drField["Value2"] = values[1];
            }

            // A condition is kept only for a field of the query structure (RecordSerialNo is not
            // one) with a condition code that is neither blank nor "0".
            if (Conversion.C.Str(drField["FieldName"]).Trim() != "" && Conversion.C.Str(drField["Condition"]).Trim() != "" && Conversion.C.Str(drField["Condition"]).Trim() != "0" && IsQueryField(dtStructure, Conversion.C.Str(drField["FieldName"])))
            {
                dtConditions.Rows.Add(drField);
            }
        }
        return dtConditions;
    }

    /// <summary>
    /// Joins the order-by records as "Field Direction" pairs separated by commas, e.g. "Name
    /// asc,Amount desc", and trims the trailing comma. A record without a Direction yields "Field
    /// ", which FilterSortInfo later trims.
    /// </summary>
    private static string GetSortInfo(DataTable dtMain)
    {
        string Sorters = "";

        string OrderBy = Conversion.C.Str(dtMain.Rows[0]["orderby"]);
        foreach(string sort in OrderBy.Split(new string[]{"}\r\n{"}, StringSplitOptions.None))
        {
            if (sort.Trim() == "")
            {
                continue;
            }

            Sorters += GetFieldValue(sort, "FieldName") + " " + GetFieldValue(sort, "Direction") + ",";
        }
        return Sorters.Trim(new char[]{','});
    }

    /// <summary>
    /// Rebuilds the sort list keeping only known fields. An item that is itself a field name is
    /// kept as written; otherwise the last word is taken as the direction and the rest as the
    /// field, unknown fields are dropped, and a direction other than asc or desc in any case is
    /// dropped. Examples: "Amount desc" stays, "Name up" becomes "Name", "Unknown asc" is removed.
    /// </summary>
    private static string FilterSortInfo(string sortInfo, DataTable dtStructure)
    {
        string sorters = "";
        foreach (string sort in sortInfo.Split(','))
        {
            string item = sort.Trim();
            if (item == "")
            {
                continue;
            }

            string field = item;
            string direction = "";
            if (!IsQueryField(dtStructure, item))
            {
                int pos = item.LastIndexOf(' ');
                if (pos > -1)
                {
                    field = item.Substring(0, pos).Trim();
                    direction = item.Substring(pos + 1).Trim();
                }
                if (!IsQueryField(dtStructure, field))
                {
                    continue;
                }
                if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    direction = "";
                }
            }
            sorters += field + (direction != "" ? " " + direction : "") + ",";
        }
        return sorters.Trim(new char[] { ',' });
    }

    /// <summary>
    /// RecordSerialNo is accepted for display only, since AddReportItems generates it; conditions
    /// and sorting use IsQueryField, which rejects it.
    /// </summary>
    private static bool IsReportField(DataTable dtStructure, string fieldName)
    {
        return fieldName.Trim() == "RecordSerialNo" || IsQueryField(dtStructure, fieldName);
    }

    /// <summary>
    /// Linear scan with a trimmed, case-insensitive match against the structure's FieldName.
    /// </summary>
    private static bool IsQueryField(DataTable dtStructure, string fieldName)
    {
        foreach (DataRow dr in dtStructure.Rows)
        {
            if (string.Equals(Conversion.C.Str(dr["FieldName"]).Trim(), fieldName.Trim(), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns colKey from the first row whose rowKey equals rowVal in a DataTable.Select filter;
    /// missing columns or no match give an empty string. rowVal passes through
    /// Conversion.C.StrDBSafe before it is quoted into the filter.
    /// </summary>
    private static string GetValueFromTable(DataTable dt, string rowKey, string rowVal, string colKey)
    {
        if (!dt.Columns.Contains(rowKey) || !dt.Columns.Contains(colKey))
        {
            return "";
        }
        string returnValue = "";
        DataRow[] drs = dt.Select(rowKey + "='" + Conversion.C.StrDBSafe(rowVal) + "'");
        if (drs != null)
        {
            if (drs.Length > 0)
            {
                returnValue = Conversion.C.Str(drs[0][colKey]);
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Reads one value from a record such as {[FieldName:Amt],[DataType:amount]}: outer spaces and
    /// braces are trimmed, "[key:" is found case-insensitively, and the value runs to the next
    /// "],[" or, for the last pair, to the end minus the closing bracket. Key DataType gives
    /// "[DataType:amount" and then "amount"; key FieldName is cut at "],[" and gives "Amt". A
    /// missing key gives an empty string.
    /// </summary>
    public static string GetFieldValue(string data, string key)
    {
        string val = "";
        data = data.Trim(new char[]{' ','{','}'});
        int index = data.ToLower().IndexOf("[" + key.ToLower() + ":");
        if (index > -1)
        {
            val = data.Substring(index);
            // A value that itself contains "],[" is cut short at that point.
            if (val.Contains("],["))
            {
                val = val.Substring(0, val.IndexOf("],["));
            }
            else
            {
                // For the last pair the closing ] must be the final character left after trimming.
                val = val.Substring(0, val.Length - 1);
            }

            val = Conversion.C.Replace(val, "[" + key.ToLower() + ":", "", StringComparison.OrdinalIgnoreCase);
        }
        return val;
    }

}
