/*
 * Builds a depreciation report pivoted by period. The criteria come from the Hashtable in
 * Session["Reports"], and the PageType query string picks month-wise or year-wise data and their
 * period columns. GetDep turns source rows, one per asset per period, into one row per asset with
 * a column per period. BindGrid both binds the pivoted table and stores it in Session["dtdata"],
 * where the CSV export reads it back, so export depends on an earlier bind.
 */
using System;
using System.Data;
using System.Web.UI;
using Conversion;
using ViewStateToFS;

public partial class ReportDepriciationCalMonthWise : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }
    /// <summary>
    /// The Telerik grid raises this event whenever it needs data, so every bind also refreshes the
    /// session copy.
    /// </summary>
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        
        BindGrid();
    }
    public void BindGrid()
    {
        // This must already be a Hashtable; writing the Type key changes that same session object.
        System.Collections.Hashtable hashTable = (System.Collections.Hashtable)Session["Reports"];

        FamsData famsData = (FamsData)GetInstance.GetClass("Reports");
        DataTable dtData = new DataTable();
        // PageType must be present. It is compared case-insensitively, and any value other than
        // "subperiod" selects year-wise data.
        if (Request.QueryString["PageType"].ToLower() == "subperiod")
        {
            hashTable["Type"] = "DepCalMonthWise";
            dtData = famsData.SelectData(hashTable);
            dtData = GetDep(dtData, hashTable, "subperiod_pid", "subperiodfrom", "subperiodto");
        }
        else
        {
            hashTable["Type"] = "DepCalYearWise";
            dtData = famsData.SelectData(hashTable);
            dtData = GetDep(dtData, hashTable, "period_pid", "periodfrom", "periodto");
        }
        dgData.DataSource = dtData;
        Session["dtdata"] = dtData;
    }
    /// <summary>
    /// periodid, fromdate and todate name the source columns to use. With no input rows the result
    /// is a table with no columns.
    /// </summary>
    private DataTable GetDep(DataTable dtData, System.Collections.Hashtable Hash, string periodid, string fromdate, string todate)
    {

        DataTable dtDeprecation = new DataTable();
        if (dtData != null && dtData.Rows.Count > 0)
        {
            dtDeprecation.Columns.Add("Asset Code");
            dtDeprecation.Columns.Add("Asset Description");
            dtDeprecation.Columns.Add("Purchase date");
            dtDeprecation.Columns.Add("Category Name");
            dtDeprecation.Columns.Add("Cost");
            dtDeprecation.Columns.Add("Dep Rate");
            // Headers come only from rows of the selected book, sorted by period id. A column is
            // added whenever the id differs from the previous row, so ids 3, 3, 5 give two period
            // columns.
            DataRow[] drscols1 = dtData.Select("book_fid='" + C.Str(Hash["book"]) + "'", periodid + " ASC");
            if (drscols1 != null && drscols1.Length > 0)
            {
                for (int samecol1 = 0; samecol1 < drscols1.Length; samecol1++)
                {
                    int PeriodId = C.Int(drscols1[samecol1][periodid]);
                    DateTime fromdt = C.Date(drscols1[samecol1][fromdate]);
                    // The dd-MM-yyyy text here must match the key built in the row loop below, or
                    // the cell lookup will not find its column.
                    string StDate = fromdt.ToString("dd-MM-yyyy");
                    string Seperator = " - ";
                    DateTime todt = C.Date(drscols1[samecol1][todate]);
                    string Enddate = todt.ToString("dd-MM-yyyy");

                    if (samecol1 == 0)
                    {
                        dtDeprecation.Columns.Add("Dep for period " + StDate + Seperator + Enddate);
                    }
                    else
                    {
                        if (C.Int(drscols1[samecol1 - 1][periodid]) != C.Int(drscols1[samecol1][periodid]))
                        {
                            dtDeprecation.Columns.Add("Dep for period " + StDate + Seperator + Enddate);
                        }
                    }
                }
            }
            string AssCode = "";
            string AssDesc = "";
            int AssId = 0;
            string Key = "";
            for (int r = 0; r < dtData.Rows.Count; r++)
            {
                DataRow dr = dtDeprecation.NewRow();
                AssCode = C.Str(dtData.Rows[r]["assetcode"]);
                AssDesc = C.Str(dtData.Rows[r]["assetdetaildescription"]);
                AssId = C.Int(dtData.Rows[r]["assetdetail_pid"]);
                dr["Asset Code"] = AssCode;
                dr["Asset Description"] = AssDesc;
                dr["Purchase date"] = C.Date(dtData.Rows[r]["purchasedate"]).ToString("dd-MM-yyyy");
                dr["Category Name"] = C.Str(dtData.Rows[r]["assetcategoryname"]);
                dr["Cost"] = C.Str(dtData.Rows[r]["cost"]);
                dr["Dep Rate"] = C.Str(dtData.Rows[r]["currDepRate"]);
               
                // This gathers every period row for the asset and writes each depreciation value
                // into the column whose header matches that row's dates.
                DataRow[] drscols = dtData.Select("assetdetail_pid =" + AssId, periodid + " ASC");    
                if (drscols != null && drscols.Length > 0)
                {
                    for (int samecol = 0; samecol < drscols.Length; samecol++)
                    {
                        DateTime fromdt = C.Date(drscols[samecol][fromdate]);
                        DateTime todt = C.Date(drscols[samecol][todate]);
                        Key = fromdt.ToString("dd-MM-yyyy") + " - " + todt.ToString("dd-MM-yyyy");
                        dr["Dep for period " + Key] = C.Str(drscols[samecol]["depreciation"]);
                    }
                   
                }
                // A row is kept only when the asset id differs from the previous source row. Ids
                // 7, 7, 9 give two rows, and the rebuilt duplicate for the second 7 is dropped.
                // This assumes each asset's rows are adjacent.
                if (r == 0)
                {
                    dtDeprecation.Rows.Add(dr);
                }
                else
                {
                    if (C.Int(dtData.Rows[r - 1]["assetdetail_pid"]) != C.Int(dtData.Rows[r]["assetdetail_pid"]))
                    {
                        dtDeprecation.Rows.Add(dr);
                    }
                }
            }
        }
        return dtDeprecation;
    }
    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {
        // The CSV export uses the table cached by BindGrid, not a fresh query.
        if (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName == "ECSV")
        {
            try
            {
                DataTable dt = (DataTable)Session["dtdata"];
                ExportToCSV ec = new ExportToCSV();
                string FileType = "";
                if (Request.QueryString["PageType"].ToLower() == "subperiod")
                {
                    FileType = "DepCalSubPeriodWise";
                }
                else
                {
                    FileType = "DepCalPeriodWise";
                }

                string filename = ec.ExportToCSVAutoGenerateColumn(dt, FileType);
                string script = "window.open('Download.aspx?IsFile=1&FileName=" + filename + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";

                // Backslashes in the returned path become forward slashes so they are not read as
                // escapes inside the JavaScript string.
                script = script.Replace("\\", "/");
                // Registering through ScriptManager makes the script run after the postback, and
                // it calls _download at once to open the download window.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString, "function _download(){" + script + ";}  _download();", true);

            }
            catch (Exception)
            { }
        }
    }
}
