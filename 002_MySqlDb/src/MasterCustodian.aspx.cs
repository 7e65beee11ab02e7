/*
 * Lists custodians in a grid by passing a Custodian object to SelectData. A toolbar delete removes
 * all selected rows in one DeleteData call, then rebinds the grid and logs the deleted names to
 * the change-tracking store.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using msg;
using Telerik.Web.UI;
using FieldNames;

public partial class MasterCustodian : ViewStateToFS.BasePageViewState
{
    #region Event Handlers

       #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
    }

       #endregion Page_Load

    #endregion Event Handlers
    # region Grid Events

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();        
    }

    
    # endregion End Grid Events

    # region BindGrid

    public void BindGrid()
    {
        FamsData oData = (FamsData)GetInstance.GetClass("MstCustodian");
        Custodian oTable = new Custodian();
        DataTable dtbl = oData.SelectData(oTable);
        dgData.DataSource = dtbl;
    }

    # endregion BindGrid


 
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "D")
        {
            Hashtable htData = new Hashtable();
            string ids = "";
            string id = "";
            // Builds comma lists from the selected rows: ids from cell 3, and names from cell 4
            // with single quotes doubled. For example, ids 5 and 9 give "5,9," which Trim(',')
            // cuts to "5,9". With no selection both lists stay empty.
            for (int iCnt = 0; iCnt < dgData.SelectedItems.Count; iCnt++)
            {
                GridItem item = dgData.SelectedItems[iCnt];
                ids += item.Cells[3].Text + ",";
                id += item.Cells[4].Text.Replace("'", "''") + ",";
            }
            htData["Custodian_Pid"] = ids.Trim(',');

            FamsData oData = (FamsData)GetInstance.GetClass("MstCustodian");
            int iRet = oData.DeleteData(htData);
            // Rebinds and tracks only when DeleteData reports affected rows. All deleted names go
            // into one quoted typename such as "'Store,Bay''s Desk'".
            if (iRet > 0)
            {
                dgData.Rebind();
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Master";
                htTrack["typem"] = "Custodian";
                htTrack["modnum"] = "03";
                htTrack["typename"] = "'" + id.Trim(',') + "'";
                FamsData oData1 = (FamsData)GetInstance.GetClass("TrackChanges");
                oData1.InsertData(htTrack);
            }
        }
    }
}
