/*
 * Shows all service providers in a grid, deletes the selected ones in a single call and records
 * the deletion in the change log. NeedDataSource calls BindGrid, which selects with an empty
 * ServiceProvider field object. The "D" toolbar command gathers cells 3 and 4 of each selected row
 * into comma lists. After a successful delete the grid rebinds and a TrackChanges row stores the
 * quoted second list.
 */
using System;
using System.Collections;
using Conversion;
using DAL;
using Telerik.Web.UI;
using FieldNames;
using System.Data;

public partial class MasterServiceProvider : ViewStateToFS.BasePageViewState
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
        FamsData mstServiceProvider = (FamsData)GetInstance.GetClass("MstServiceProvider");
        ServiceProvider srvpr = new ServiceProvider();
        DataTable dt = mstServiceProvider.SelectData(srvpr);
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable htf = new Hashtable();
            string ids = "",pd="";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem item = dgData.SelectedItems[i];
                // Cells are read by position, so changing the grid's column order changes what is
                // deleted and logged; ids such as "5,9," are trimmed to "5,9".
                ids = ids + item.Cells[3].Text + ",";
                pd += item.Cells[4].Text + ",";
            }
            htf["ServiceProvider_Pid"] = ids.Trim(',');
            FamsData tbl = (FamsData)GetInstance.GetClass("MstServiceProvider");
            int iRetValue = tbl.DeleteData(htf);
            // The change log is written only when DeleteData reports a positive count.
            if (iRetValue > 0)
            {
                dgData.Rebind();
                Hashtable htp = new Hashtable();
                htp["parenttype"] = "Master";
                htp["typem"] = "Service Provider";
                htp["modnum"] = "03";
                // Single quotes are doubled and the whole list is wrapped in quotes, so A'B and C
                // become 'A''B,C'.
                htp["typename"] = "'" + pd.Trim(',').Replace("'", "''") + "'";
                FamsData tblpd = (FamsData)GetInstance.GetClass("TrackChanges");    
                tblpd.InsertData(htp);
            }
        }
    }
}
