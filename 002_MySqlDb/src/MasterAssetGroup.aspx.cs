/*
 * Shows every asset group in a Telerik grid, which pulls its data through NeedDataSource. The
 * toolbar's "D" command deletes all selected rows in one call. When DeleteData reports success,
 * the grid is rebound and the deleted names are written to the change log.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;

public partial class MasterAssetGroup : ViewStateToFS.BasePageViewState 
{
  
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstAssetGroup");
        DataTable dt = obj.SelectData(new Hashtable());
        dgData.DataSource = dt;
    }
    /// <summary>
    /// Collects IDs from cell 3 and names from cell 4 of each selected row, e.g. IDs 2 and 5 give
    /// "2,5". With no selection an empty ID string is still sent.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "D")
        {
            Hashtable htDelete = new Hashtable();
            string strID = "";
            string strName = "";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem dataItem = dgData.SelectedItems[i];
                strID += dataItem.Cells[3].Text + ",";
                strName += dataItem.Cells[4].Text + ",";
            }
            htDelete["Id"] = strID.Trim(',');

            FamsData objFams = (FamsData)GetInstance.GetClass("MstAssetGroup");
            int retvalue = objFams.DeleteData(htDelete);
            if (retvalue > 0)
            {
                dgData.Rebind();
                Hashtable ht1 = new Hashtable();
                ht1["parenttype"] = "Master";
                ht1["typem"] = "AssetGroup";
                // Quotes the names and doubles any single quotes inside them.
                ht1["typename"] = "'" + strName.Trim(',').Replace("'", "''") + "'";
                ht1["modnum"] = "03";
                FamsData objTrack = (FamsData)GetInstance.GetClass("TrackChanges");
                objTrack.InsertData(ht1);
            }
        }
    }
}
