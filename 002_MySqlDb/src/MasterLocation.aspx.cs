/*
 * Grid of locations with a toolbar delete action. The grid asks for data through NeedDataSource,
 * which BindGrid answers by assigning the "MstLocation" result without calling DataBind. The "D"
 * toolbar command deletes every selected row in one call. When anything was deleted, it rebinds
 * the grid and logs the removal.
 */
using System;

using System.Collections;
using System.Data;
using System.Web.SessionState;

using Telerik.Web.UI;

using Conversion;
using ViewStateToFS;

public partial class MasterLocation : BasePageViewState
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
        FamsData F = (FamsData)GetInstance.GetClass("MstLocation");
        DataTable dtData;
        FieldNames.Location LC =new FieldNames.Location();

        // An empty Location record is passed as the filter.
        dtData = F.SelectData(LC);
        dgData.DataSource = dtData;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable htPara = new Hashtable();
            String pid = "";
            String name = "";

            // Cells 3 and 4 of each selected row supply the id and the name; rows with ids 5 and 9
            // give "5,9" after trimming.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem item = dgData.SelectedItems[i];

                pid = pid + item.Cells[3].Text + ",";
                name = name + item.Cells[4].Text + ",";
            }

            htPara["Location_Pid"] = pid.Trim(',');
          
            FamsData F = (FamsData)GetInstance.GetClass("MstLocation");
            int deleted = F.DeleteData(htPara);

            Hashtable htPara1 = new Hashtable();
            htPara1["parenttype"] = "Master";
            htPara1["typem"] = "Location";
            htPara1["typename"] = "'" + name.Trim(',').Replace("'", "''") + "'";
            // Deletes are logged with modnum "03", next to "01" and "02" used for add and update
            // on the other pages.
            htPara1["modnum"] = "03";

            if (deleted > 0)
            {
                // Rebind raises NeedDataSource again, so the grid reloads without the deleted
                // rows.
                dgData.Rebind();
                FamsData F1 = (FamsData)GetInstance.GetClass("TrackChanges");
                F1.InsertData(htPara1);
            }
        }
    }
}
