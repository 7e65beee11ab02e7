/*
 * Shows asset balances for a chosen book, period and subperiod, and lets the user recalculate
 * depreciation, lock or unlock assets, and export the grid to CSV. On first load the book list is
 * filled and a chain of selection handlers runs: book index 1 loads periods, period index 1 loads
 * subperiods, and each path ends in a grid Rebind that reaches BindGrid. BindGrid caches its table
 * in Session["dtdata"], which the CSV export reads back. Subperiod values carry an id and a lock
 * flag joined by "|", and most actions split them apart.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;


public partial class OpeningBalances : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Holds the table from the latest LoadDdl call; each call replaces it.
    /// </summary>
    DataTable dtDdl = null;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs the dropdown cascade only on the first request; later postbacks keep the selections
        // already in the controls.
        if (!this.IsPostBack == true)
        {
            LoadDdl("ddlBook");
            // Clears "DepFilter", which btnLockUnlock_Click sends as the asset list when the
            // all-assets box is checked.
            HttpContext.Current.Session["DepFilter"] = "";
            
            LoadGrid();
        }
    }
    protected void chkShowChild_CheckedChanged(object sender, EventArgs e)
    {
        BindGrid();
        dgData.Rebind();
    }

    public void LoadGrid()
    { 
        // Index 1 is the first book after the placeholder inserted at index 0. The handler is
        // called directly so that periods and subperiods load without a postback.
        ddlBook.SelectedIndex=1;
        EventArgs ev = new EventArgs();
        ddlBook_SelectedIndexChanged(ddlBook, ev);
    }
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "RD")
        {
            FamsData SQL = (FamsData)GetInstance.GetClass("OpeningBalances");
            Hashtable hData = new Hashtable();
            // The second part of the subperiod value is its lock flag. A value of "42|1", for
            // example, marks subperiod 42 as locked and stops recalculation with a warning.
            if (Conversion.C.Int(ddlSubPeriods.SelectedItem.Value.Split('|')[1]) == 1)
            {
                DisplayMessage.ShowMessage(DisplayMessage.MType.W, "Asset depreciation cannot be recalculated for the locked subperiod","");
                return;
            }
            // For each selected asset, fetches the subperiod list for the chosen subperiod and
            // asset, then recalculates and saves depreciation for each returned subperiod in turn.
            // hData is reused, and its keys are overwritten on every pass.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                SQL = (FamsData)GetInstance.GetClass("OpeningBalances");
                hData["type"] = "SubPeriodList";
                hData["SubPeriodID"] = ddlSubPeriods.SelectedItem.Value.Split('|')[0];
                hData["AssetID"] = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                DataTable dtSubperiods = SQL.SelectData(hData);

                SQL = (FamsData)GetInstance.GetClass("Depreciation");
                Hashtable hRData = new Hashtable();
                hRData["BookId"] = ddlBook.SelectedItem.Value;
                hRData["RecalcDep"] = true;
                hRData["Type"] = "Others";
                // Matches the asset and its children. Rows with no parent compare their own
                // assetdetail_pid, while the others compare parentid. For asset 7, this selects
                // asset 7 and any row whose parentid is 7.
                string wCond = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid)="+Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]) + " ";
                for (int r = 0; r < dtSubperiods.Rows.Count; r++)
                {
                    DataRow dr = dtSubperiods.Rows[r];
                    // Calculates depreciation up to the subperiod's end date, passed as a
                    // day-month-year string.
                    DataTable dt = DepCalc.CalculateDep(ddlBook.SelectedValue, wCond,Conversion.C.Date(dr["SubperiodTo"]).ToString("dd-MM-yyyy"),DepCalc.DepCalcType.Recalculate, null, false, false, "");
                        
                    hRData["PeriodId"] = Conversion.C.Int(dr["Period_fid"]);
                    hRData["SubPeriodId"] = Conversion.C.Int(dr["subPeriod_pid"]);
                    hRData["DT"] = dt;
                    // The same hRData is reused, with PeriodId, SubPeriodId and DT replaced before
                    // each insert.
                    SQL.InsertData(hRData);
                }
            }
            dgData.Rebind();
        }
        else if (((RadToolBarButton)e.Item).CommandName == "ECSV")
        {

            try
            {
                // Exports the table cached by the last BindGrid instead of querying again. Any
                // exception in this block is caught and ignored, so no message is shown.
                DataTable dt = (DataTable)Session["dtdata"];
                ExportToCSV objCSV = new ExportToCSV();
                string File = objCSV.ExportToCSV1(dgData, dt, "AssetClosingBalance");

                string _download = "window.open('Download.aspx?IsFile=1&FileName=" + File + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                // Backslashes in the returned file path become forward slashes for the
                // Download.aspx URL.
                _download = _download.Replace("\\", "/");
                // Registers the download as a function that runs when the current async postback
                // ends. Setting _download to null afterwards keeps later partial updates from
                // opening the file again.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString, "function _download(){" + _download + ";};var _ajx = Sys.WebForms.PageRequestManager.getInstance();_ajx.add_endRequest(function(){if(_download != null){_download();}_download=null;});", true);
            }
            catch (Exception)
            { }

        }

    }
    public void BindGrid()
    {
        // When Users.CalcType is "M", column 6 shows months in use instead of its usual field.
        if (Users.CalcType == "M")
        {
            ((GridBoundColumn)dgData.Columns[6]).DataField = "monthsinuse";
            ((GridColumn)(GridBoundColumn)dgData.Columns[6]).HeaderText = "Months in use";
        }
        FamsData SQL = (FamsData)GetInstance.GetClass("OpeningBalances");
        // Packs the query into one pipe-separated string: "grid|book|period|subperiod|flag". For
        // example, book "B1", period 3 and subperiod value "42|0" give "grid|B1|3|42|", followed
        // by the converted show-child flag.
        Object o = "grid|" + Conversion.C.Str(ddlBook.SelectedValue) + "|" + Conversion.C.Int(ddlPeriods.SelectedValue) + "|" + Conversion.C.Int(ddlSubPeriods.SelectedValue.Split('|')[0]) + "|" +Conversion.C.Int(chkShowChild.Checked);
        DataTable dt = SQL.SelectData(o);
        dgData.DataSource = dt;
        Session["dtdata"] = dt;
        // The lock label changes only when a subperiod is selected; otherwise it keeps its earlier
        // text.
        if (ddlSubPeriods.SelectedValue != "")
        {
            if (ddlSubPeriods.SelectedValue.Split('|')[1] == "1")
            {
                lblPeriodLocked.Text = "Period is Locked";
            }
            else
            {
                lblPeriodLocked.Text = "";
            }
        }

    }
    /// <summary>
    /// Returns true only when the value's string form is exactly "1"; a null value throws on
    /// ToString.
    /// </summary>
    public bool check(Object val)
    {
        if (val.ToString() == "1")
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Fills the book list, or for "ddlPeriod" the periods of the selected book; any other mode
    /// does nothing. Each list gets a placeholder with value "0" at index 0, or just a "none
    /// defined" item when the query returns no rows.
    /// </summary>
    public void LoadDdl(string mode)
    {
        FamsData SQL = (FamsData)GetInstance.GetClass("OpeningBalances");
        string wCondition;
        if (mode == "ddlBook")
        {
            wCondition = "ddlBook";
            dtDdl = SQL.SelectData(wCondition);
            if (dtDdl.Rows.Count > 0)
            {
                ddlBook.DataSource = dtDdl;
                ddlBook.DataTextField = Conversion.C.Str(dtDdl.Columns["book_name"]);
                ddlBook.DataValueField = Conversion.C.Str(dtDdl.Columns["book_fid"]);
                ddlBook.DataBind();

                ListItem blankItem = new ListItem("<Select Book>", "0");
                // Inserted after DataBind so the placeholder sits above the bound books.
                ddlBook.Items.Insert(0, blankItem);
            }
            else
            {
                ListItem blankItem = new ListItem("No books defined so far.", "0");
                ddlBook.Items.Insert(0, blankItem);
            }
        }
        else if (mode == "ddlPeriod")
        {
            string strbookUnder = Conversion.C.Str(ddlBook.SelectedValue);
            wCondition = "ddlPeriod|" + strbookUnder;
            dtDdl = SQL.SelectData(wCondition);
            if (dtDdl.Rows.Count > 0)
            {
                // Cleared first because the period list is reloaded every time the book changes.
                ddlPeriods.Items.Clear();
                ddlPeriods.DataSource = dtDdl;
                ddlPeriods.DataTextField = Conversion.C.Str(dtDdl.Columns["period"]);
                ddlPeriods.DataValueField = Conversion.C.Str(dtDdl.Columns["period_pid"]);
                ddlPeriods.DataBind();

                ListItem blankItem = new ListItem("<Select Period>", "0");
                ddlPeriods.Items.Insert(0, blankItem);
            }
            else
            {
                ddlPeriods.Items.Clear();

                ListItem blankItem = new ListItem("No period defined so far.", "0");
                ddlPeriods.Items.Insert(0, blankItem);
            }
        }
    }
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadDdl("ddlPeriod");
        // Picks the first real period only when the list holds more than its placeholder;
        // otherwise subperiods are not reloaded.
        if(ddlPeriods.Items.Count>1)
        {
            ddlPeriods.SelectedIndex=1;
            EventArgs ev = new EventArgs();
            ddlPeriods_SelectedIndexChanged(ddlPeriods, ev);
        }
    }
    protected void ddlPeriods_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadSubPeriods();
    }

    /// <summary>
    /// Loads subperiods for the selected period from the "LoadDdl" data class. Their "id|lockflag"
    /// values feed BindGrid, recalculation and locking. Both branches end in a grid rebind, either
    /// through the change handler or directly.
    /// </summary>
    private void LoadSubPeriods()
    {
        FamsData SQL = (FamsData)GetInstance.GetClass("LoadDdl");

        string wCondition = "SubPeriod|" + ddlPeriods.SelectedValue;

        DataTable dt = SQL.SelectData(wCondition);
        ddlSubPeriods.Items.Clear();
        ddlSubPeriods.DataSource = dt;
        ddlSubPeriods.DataTextField = "subperiod";
        ddlSubPeriods.DataValueField = "value";

        ddlSubPeriods.DataBind();
        if (dt.Rows.Count > 0)
        {
            ddlSubPeriods_SelectedIndexChanged(ddlSubPeriods, new EventArgs());
        }
        else
        {
            dgData.Rebind();
        }
    }
    protected void ddlSubPeriods_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgData.Rebind();
    }
    protected void btnLockUnlock_Click(object sender, EventArgs e)
    {
        // With "selected only" checked and no rows selected, the action stops before building any
        // request.
        if (dgData.SelectedItems.Count <= 0 && chkSel.Checked == true)
        {
            return;
        }
        FamsData SQL = (FamsData)GetInstance.GetClass("OpeningBalances");
        Hashtable hData = new Hashtable();
        hData["type"] = "LockAssets";
        string assetID = "";
        string assetIds = "";
        GridDataItem item = null;
        // Collects the data keys of the selected rows into a comma list, so keys 11 and 12 give
        // "11,12". Cell 9 of the last selected row becomes "pid".
        for (int i = 0; i < dgData.SelectedItems.Count; i++)
        {
            item = (GridDataItem)dgData.SelectedItems[i];
            assetID = item.Cells[9].Text;

            assetIds = assetIds + Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]) + ",";
        }
        if (item != null)
        {
            hData["pid"] = Conversion.C.Int(assetID);
            hData["AssetID"] = assetIds.Trim(',');
        }
        hData["BookID"] = ddlBook.SelectedItem.Value;
        hData["PeriodID"] = ddlPeriods.SelectedItem.Value;
        hData["SubPeriodID"] = ddlSubPeriods.SelectedItem.Value.Split('|')[0];

        // With the all-assets box checked, the asset list is replaced by the session filter string
        // and Filter is set.
        if(chkAll.Checked)
        {
            hData["AssetID"] = Conversion.C.Str(Session["DepFilter"]);
            hData["Filter"] = true;
        }

        // The sender's ID picks the action: btnLock sends 1, and any other button sends 0.
        hData["lockaction"] = ((Button)sender).ID == "btnLock" ? 1 : 0 ;
        int result = SQL.UpdateData(hData);
        // Rebinds only when the update reports affected rows.
        if (result > 0)
        {
           dgData.Rebind();
        }
    }
}
