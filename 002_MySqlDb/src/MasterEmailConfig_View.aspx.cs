/*
 * Lists email configuration records in a Telerik grid and deletes one on a toolbar command. The
 * grid's NeedDataSource event calls BindGrid, which asks the "MstEmailConfig" data class for the
 * list. After a delete, Rebind raises NeedDataSource again, so the grid reloads through the same
 * path.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using Telerik.Web.UI;

public partial class MasterEmailConfig_View : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData SQL = (FamsData)GetInstance.GetClass("MstEmailConfig");
        Hashtable hData = new Hashtable();
        hData["Type"] = "EmailConfiglist";
        DataTable dt = SQL.SelectData(hData);
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable hData = new Hashtable();
            hData["Type"] = "DeleteEmailConfig";
            // Deletes only the first selected row, and does nothing when no row is
            // selected.
            if (dgData.SelectedItems.Count == 0)
                return;
            // Reads the row's key from the grid's DataKeyValues using the first client data key
            // name, so the grid must declare that key for the lookup to find a value.
            hData["ID"] = ((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]];

            FamsData SQL = (FamsData)GetInstance.GetClass("MstEmailConfig");
            SQL.DeleteData(hData);
            dgData.Rebind();
        }
    }
}
