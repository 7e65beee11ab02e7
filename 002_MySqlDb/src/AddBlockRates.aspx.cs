/*
 * Lists the rate rows of one block, chosen from a drop-down, in a Telerik grid, and lets the user
 * delete a row unless its period is locked. The grid is always bound through NeedDataSource using
 * the selected block, so changing the block or deleting a row only needs a Rebind. A successful
 * delete also writes a change-tracking row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Conversion;
using System.Collections;

public partial class AddBlockRates : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadDdl();
            if (Request.QueryString["type"] == "A")
            {
                // For type A, preselects the block given by "id" and calls the change handler
                // directly, so the grid shows that block's rows on the first load.
                ddlBlock.SelectedValue = C.Str(Request.QueryString["id"]);
                ddlBlock_SelectedIndexChanged(ddlBlock, new EventArgs());
            }
        }
    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        DetailBindGrid();
    }

    public void DetailBindGrid()
    {
        FamsData obje = (FamsData)GetInstance.GetClass("BlockDetails");
        // The lookup key is the block id plus "|normal", for example "7|normal".
        string key = ddlBlock.SelectedValue + "|normal";
        DataTable dt = obje.SelectData(key);
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable hstTrack = new Hashtable();
            hstTrack["parenttype"] = "Master";
            hstTrack["typem"] = "Block Rates";
            hstTrack["modnum"] = "03";
            // Only the first selected row is deleted; with none selected nothing is done.
            if (dgData.SelectedItems.Count == 0)
            {
                return;
            }
            GridItem gi = dgData.SelectedItems[0];
            // Single quotes in cell 2 are doubled before the text is wrapped in quotes, so
            // "O'Neil" becomes "'O''Neil'".
            hstTrack["typename"] = "'" + ((TableRow)gi).Cells[2].Text.Replace("'", "''") + "'";
            // Cell 3 holds the period id that is checked for a lock before anything is deleted.
            if (checkPeriodLocked(C.Int(((TableRow)gi).Cells[3].Text)))
            {
                DisplayMessage.ShowMessage(2, "Record cannot be deleted for the locked period", "");
                return;
            }
            FamsData obje = (FamsData)GetInstance.GetClass("BlockDetails");
            FieldNames.BlockDetails fldObj = new FieldNames.BlockDetails();
            // The row id comes from the grid's data keys, using the first client data key name,
            // not from a cell's text.
            fldObj.BlockDetails_Pid = C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[
                dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            int cnt = obje.DeleteData(fldObj);
            if (cnt > 0)
            {
                dgData.Rebind();
                FamsData objT = (FamsData)GetInstance.GetClass("TrackChanges");
                objT.InsertData(hstTrack);
            }
        }
    }
    /// <summary>
    /// Returns true when the "&lt;periodId&gt;|PeriodLocked" query returns any row, for example
    /// "12|PeriodLocked".
    /// </summary>
    private bool checkPeriodLocked(int periodID)
    {
        FamsData obje = (FamsData)GetInstance.GetClass("BlockDetails");
        DataTable dt = obje.SelectData(periodID + "|PeriodLocked");
        if (dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }
    public void LoadDdl()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("Block");
        FieldNames.Block objfld = new FieldNames.Block();
        DataTable dtdesg = obj.SelectData(objfld);
        if (dtdesg.Rows.Count > 0)
        {
            ddlBlock.DataSource = dtdesg;
            ddlBlock.DataTextField = "blockname";
            ddlBlock.DataValueField = "block_pid";
            ddlBlock.DataBind();
        }
        else
        {
            // With no blocks, a placeholder item with value "0" is added so the list is not empty.
            ListItem li = new ListItem("No blocks defined so far.", "0");
            ddlBlock.Items.Insert(0, li);
        }
    }

    protected void ddlBlock_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgData.Rebind();
    }
}
