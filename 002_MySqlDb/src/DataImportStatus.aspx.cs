/*
 * Runs one import on the first load that is not a postback. The hashtable left in session is taken
 * and removed, its first data table becomes the rows, and its "InsertType" picks the path. Masters
 * get rows built by GetMasters. Assets get the whole session hashtable. Every other type first
 * gets an "Assetid" column resolved from "Asset Code", then a hashtable of options, with book and
 * period values from SetPeriods for depreciation. The class's log and any returned error text are
 * shown in lblLog and summed up in a message.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

/// <summary>
/// The import step of DataImportUtility (its Finish step's frame): takes the mapped sheet data that
/// DataImportUtility.GenerateMappingQuery leaves in Session["DataImportUtility"] and imports it once through
/// GetInstanceImport's classes, the way the import wizard (001, Linking.InsertData) hands its rows to them;
/// the log the classes write (their sb) is shown.
/// </summary>
public partial class DataImportStatus : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Resolves a master sheet's column name to its table name and field name; GetMasters uses it
    /// for every row.
    /// </summary>
    private SheetNames sn = new SheetNames();

    protected void Page_Load(object sender, EventArgs e)
    {
        Hashtable import = Session["DataImportUtility"] as Hashtable;
        // Only a first load that finds the session entry imports; a postback or a missing entry
        // leaves the page as it is.
        if (IsPostBack || import == null)
        {
            return;
        }
        // The entry is removed before any row is imported, so reloading the page finds nothing and
        // the same rows are not imported twice.
        Session.Remove("DataImportUtility");
        DataTable dt = ((DataSet)import["Data"]).Tables[0];
        RadGrid grid = (RadGrid)import["MapFieldsGrid"];
        string type = Conversion.C.Str(import["InsertType"]);
        string err = "";
        StringBuilder log = null;
        // The progress bar opened here is closed with the same table after whichever import path
        // ran.
        ImportProgressBar.StartProgressBar("Importing...");
        if (type == "master")
        {
            string master = Conversion.C.Str(import["ddlMaster"]);
            // This call passes no out string, so err stays empty and the only log text is the
            // class's sb.
            AssetImportMysqlDb.Masters masters = (AssetImportMysqlDb.Masters)GetInstanceImport.GetClass("Masters");
            Hashtable ht = new Hashtable();
            ht["Masters"] = GetMasters(dt, grid, master);
            ht["actname"] = master;
            masters.InsertData(ht);
            log = masters.sb;
        }
        else if (type == "asset")
        {
            // The asset class reads its options straight from the session hashtable, not from a
            // hashtable built here.
            AssetImportMysqlDb.Asset asset = (AssetImportMysqlDb.Asset)GetInstanceImport.GetClass("Asset", dt, grid);
            asset.InsertData(import, out err);
            log = asset.sb;
        }
        else
        {
            // vouchers, UDF values and cost breakups name their asset by code; the classes read its id from "Assetid".
            FamsData codes = (FamsData)GetInstanceImport.GetClass("AssetCode");
            // The lookup runs only when the sheet has "Asset Code" and no "Assetid" yet. Each row
            // gets its id as text, from AssetCode.SelectObject given the trimmed code.
            if (!dt.Columns.Contains("Assetid") && dt.Columns.Contains("Asset Code"))
            {
                dt.Columns.Add("Assetid");
                foreach (DataRow row in dt.Rows)
                {
                    row["Assetid"] = Conversion.C.Str(codes.SelectObject(Conversion.C.Str(row["Asset Code"]).Trim()));
                }
            }
            Hashtable ht = new Hashtable();
            // One checkbox value feeds both keys: "wip" for WorkInProgress and "AssetBreakup" for
            // the cost breakup import.
            ht["wip"] = import["isChecked"];
            ht["AssetBreakup"] = import["isChecked"];
            // For example, "voucher" maps to "Voucher". Any type not named here, "depreciation"
            // included, falls through to "AssetDepreciation".
            string name = type == "udf" ? "Udfdetails" : type == "voucher" ? "Voucher" : type == "assetbreakup" ? "AssetBreakup" : type == "wip" ? "WorkInProgress" : "AssetDepreciation";
            if (type == "depreciation")
            {
                SetPeriods(ht, import);
            }
            FamsData f = (FamsData)GetInstanceImport.GetClass(name, dt, grid);
            // The UDF import is handed the data table itself; every other class gets the options
            // hashtable.
            f.InsertData(type == "udf" ? (object)dt : ht, out err);
            // The log is read by reflection from a public field named "sb". A class without that
            // field gives a null log, and then only err is shown.
            System.Reflection.FieldInfo sb = f.GetType().GetField("sb");
            log = sb == null ? null : (StringBuilder)sb.GetValue(f);
        }
        ImportProgressBar.EndProgressBar(dt);
        string text = (log == null ? "" : log.ToString()) + err;
        // The text is HTML-encoded first, so sheet values cannot add markup; only then are line
        // breaks turned into <br />.
        lblLog.Text = Server.HtmlEncode(text).Replace("\n", "<br />");
        // Whitespace-only text counts as a clean run: a type 1 message with the row count, for
        // example "25 row(s) imported.". Any other text gives a type 2 message pointing to the
        // log.
        DisplayMessage.ShowMessage(text.Trim() == "" ? 1 : 2, text.Trim() == "" ? dt.Rows.Count + " row(s) imported." : "Import finished; see the log.", "");
    }

    /// <summary>
    /// The master rows as Linking.InsertData builds them: name, code and parent of a single master; a master with
    /// details also gets the contact fields, each from the sheet column mapped to the field of its name.
    /// </summary>
    private FieldNames.Masters[] GetMasters(DataTable dt, RadGrid grid, string master)
    {
        // The sixth cell of the first mapped-field row decides the master's kind for every row:
        // "N" means single. The grid must hold at least one item.
        bool single = grid.Items[0].Cells[5].Text == "N";
        FieldNames.Masters[] mast = new FieldNames.Masters[dt.Rows.Count];
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            DataRow row = dt.Rows[i];
            mast[i] = new FieldNames.Masters();
            // Every writable string property is filled first. A detail master takes the sheet
            // column of the same name, or "" if there is none; a single master gets "" throughout.
            // The lines below then overwrite the fields that need their own values.
            foreach (System.Reflection.PropertyInfo p in typeof(FieldNames.Masters).GetProperties())
            {
                if (p.PropertyType == typeof(string) && p.CanWrite)
                {
                    p.SetValue(mast[i], !single && dt.Columns.Contains(p.Name) ? Conversion.C.Str(row[p.Name]) : "", null);
                }
            }
            mast[i].Type = single ? "single" : "detail";
            // Table and field names come from the name of the first sheet column, and the master's
            // name is that column's value in the row.
            mast[i].TblName = sn.getvalues(SheetNames.names.masters, dt.Columns[0].ColumnName, SheetNames.val.tblname);
            mast[i].FieldName = sn.getvalues(SheetNames.names.masters, dt.Columns[0].ColumnName, SheetNames.val.fieldname);
            mast[i].ActName = Conversion.C.Str(row[0]);
            // With master "Asset Block", the code comes from "Asset Block Code" and the parent
            // from "Head Block". Any other master takes its parent from "Parent Category". A
            // missing column gives "".
            mast[i].FieldCode = dt.Columns.Contains(master + " Code") ? sn.getvalues(SheetNames.names.masters, master + " Code", SheetNames.val.fieldname) : "";
            mast[i].ActCode = Cell(row, master + " Code");
            mast[i].ParentCategoryName = Cell(row, master == "Asset Block" ? "Head Block" : "Parent Category");
        }
        return mast;
    }

    private static string Cell(DataRow row, string column)
    {
        return row.Table.Columns.Contains(column) ? Conversion.C.Str(row[column]) : "";
    }

    /// <summary>The book, period and sub-period chosen on the first step, with their dates and the ones before them, as AssetDepreciation reads them.</summary>
    private void SetPeriods(Hashtable ht, Hashtable import)
    {
        DAL.DataTier dtr = new DAL.DataTier();
        // The left join still returns the period when no sub-period matches @sub; the sub-period
        // dates are then null.
        DataTable dates = dtr.ParamaterizedGetTable("select periodfrom, periodto, subperiodfrom, subperiodto from tbl_periods left join tbl_subperiods on period_pid = period_fid and subperiod_pid = @sub where period_pid = @period",
            out dtr.Err, "@sub", Conversion.C.Int(import["subperiodid"]), "@period", Conversion.C.Int(import["periodid"]));
        // Built with no grid only so that GetStringData can look up the previous period ids.
        FamsData dep = (FamsData)GetInstanceImport.GetClass("AssetDepreciation", null, null);
        ht["bookid"] = import["bookid"];
        ht["periodid"] = import["periodid"];
        ht["subperiodid"] = import["subperiodid"];
        ht["IsOpening"] = import["isOpeningBal"];
        ht["IsClosing"] = import["isClosingBal"];
        // With no matching period, the hashtable keeps the ids and balance flags but gets no dates
        // and no previous ids.
        if (dates.Rows.Count == 0)
        {
            return;
        }
        ht["DtFrom"] = dates.Rows[0]["periodfrom"];
        ht["DtTo"] = dates.Rows[0]["periodto"];
        Hashtable prev = new Hashtable();
        prev["Type"] = "PervPeriodID";
        prev["BookId"] = import["bookid"];
        prev["DtFrom"] = dates.Rows[0]["periodfrom"];
        prev["DtTo"] = dates.Rows[0]["periodto"];
        // The same lookup table is asked twice. The first call uses the period dates. The second
        // changes only the type and adds the sub-period dates, so the period dates stay in it.
        ht["prevperiodid"] = dep.GetStringData(prev);
        prev["Type"] = "PervSubPeriodID";
        prev["subDtFrom"] = dates.Rows[0]["subperiodfrom"];
        prev["SubDtTo"] = dates.Rows[0]["subperiodto"];
        ht["prevsubperiodid"] = dep.GetStringData(prev);
    }
}
