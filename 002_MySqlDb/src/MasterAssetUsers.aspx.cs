/*
 * Lists asset users in a Telerik grid and deletes the selected ones in one call. The grid gets its
 * data from BindGrid whenever it raises NeedDataSource. The toolbar's D command collects the ids
 * and names of the selected rows, asks MstAssetUsers to delete them, then rebinds the grid and
 * logs the deletion.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using FieldNames;
using System.Data.SqlClient;


public partial class MasterAssetUsers : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        // Filling the grid here, rather than in Page_Load, lets the grid ask for data whenever it
        // needs it, such as after Rebind, paging or sorting.
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("MstAssetUsers");
        FieldNames.AssetUsers au = new FieldNames.AssetUsers();
        DataTable dt = fd.SelectData(au);
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "D")
        {
            Hashtable ht = new Hashtable();
            string To = "";
            string Desc = "";
            // Cell 3 holds the user id and cell 4 the description. Each value is followed by a
            // comma, for example "5,7," for two rows.
            for (int k = 0; k < dgData.SelectedItems.Count; k++)
            {
                GridItem Item = dgData.SelectedItems[k] as GridItem;
                //get the values
                To += Item.Cells[3].Text + ",";
                Desc += Item.Cells[4].Text +",";
            }
            // The trailing comma is trimmed, so "5,7," becomes "5,7". With no selection an empty
            // string is sent.
            ht["AssetUser_Pid"] = To.Trim(',');
            FamsData fd = (FamsData)GetInstance.GetClass("MstAssetUsers");
            int result = fd.DeleteData(ht);
            // The grid is refreshed and the change is logged only when the delete reports affected
            // rows.
            if (result > 0)
            {
                dgData.Rebind();
                Hashtable ht2 = new Hashtable();
                ht2["parenttype"] = "Master";
                ht2["typem"] = "Asset user";
                ht2["modtype"] = "'Asset user is deleted'";
                ht2["modnum"] = "03";
                // The names are joined as one quoted SQL literal, with single quotes doubled.
                ht2["typename"] = "'" + Desc.Trim(',').Replace("'", "''") + "'";
                FamsData fd2 = (FamsData)GetInstance.GetClass("TrackChanges");
                fd2.InsertData(ht2);
            }
        }
    }
}
