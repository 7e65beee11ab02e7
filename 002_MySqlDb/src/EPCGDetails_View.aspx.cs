/*
 * Shows the export detail rows for the AID query value and lets the toolbar delete one selected
 * row. NeedDataSource calls BindGrid, which passes a Hashtable whose Type key selects the query to
 * the EPCG data object. A successful delete rebinds the grid, writes a record to the
 * change-tracking store and sets hdnStatus to 1. Enable returns false only in view mode (type=V).
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Telerik.Web.UI;
using msg;

using FieldNames;


public partial class EPCGDetail_View : ViewStateToFS.BasePageViewState
{
    public bool Enable()
    {
        if (Request.QueryString["type"] == "V")
            return false;

        return true;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }
    # region Grid Events

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    # endregion End Grid Events

    # region BindGrid

    public void BindGrid()
    {
        FamsData oBin = (FamsData)GetInstance.GetClass("EPCG");

        Hashtable ht = new Hashtable();
        ht["Type"] = "ExportDetailList";      
        ht["AID"] = Conversion.C.Int(Request.QueryString["AID"]);      
         DataTable dtbl = oBin.SelectData(ht);
         dgData.DataSource = dtbl;
    }

    # endregion BindGrid
   
   

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Acts only on the D command with at least one row selected, and only the first selected
        // row is deleted.
        if (e.Item.CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            GridItem item = dgData.SelectedItems[0];
            Hashtable htable = new Hashtable();
            FamsData oFam = (FamsData)GetInstance.GetClass("EPCG");
            htable["Type"] = "DeleteExportDetail";
            // The export id comes from that row's DataKeyValues entry, looked up under the first
            // client data key name.
            htable["ExpID"] = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            int iRet = oFam.DeleteData(htable);
            // Tracking and the status flag happen only when DeleteData reports at least one
            // affected row.
            if (iRet > 0)
            {
                BindGrid();
                htable = new Hashtable();
                htable["parenttype"] = "Master";
                htable["typem"] = "Export Details";
                htable["modtype"] = "'Export Detail is deleted'";
                htable["modnum"] = "03";
                // The row is named by the text of its third cell (index 2), with single quotes
                // doubled and the whole value wrapped in quotes, in the same way as modtype.
                htable["typename"] = "'" + item.Cells[2].Text.Replace("'", "''") + "'";
                FamsData oTrackData = (FamsData)GetInstance.GetClass("TrackChanges");
                oTrackData.InsertData(htable);
                hdnStatus.Value = "1";
                dgData.Rebind();
            }
        }
    }
}
