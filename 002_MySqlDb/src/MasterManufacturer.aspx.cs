/*
 * Lists manufacturers in a Telerik grid, deletes the selected ones from a toolbar command, and
 * then logs the deletion through the "TrackChanges" data class. Loading goes from the grid's
 * NeedDataSource event into BindGrid. Deletion takes ids and names from fixed cell positions of
 * the selected rows.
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

public partial class MasterManufacturer :  ViewStateToFS.BasePageViewState 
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
        FamsData SQL = (FamsData)GetInstance.GetClass("MstManufacturer");

        FieldNames.Manufacturer mFld = new FieldNames.Manufacturer();
        DataTable dt = SQL.SelectData(mFld);
        

        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable hData = new Hashtable();
            String ID = "";
            string Name = "";
            GridItem item;
            // Builds comma-joined lists from cell 3 (id) and cell 4 (name). For example, rows with
            // ids 5 and 9 give "5,9,", and the trailing comma is trimmed before use. With nothing
            // selected, both lists stay empty.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                item = (GridItem)dgData.SelectedItems[i];
                ID = ID + item.Cells[3].Text + ",";
                Name = Name + item.Cells[4].Text + ",";
            }
            hData["Manufacturer_Pid"] = ID.Trim(',');
            
            FamsData SQL = (FamsData)GetInstance.GetClass("MstManufacturer");
            int result = SQL.DeleteData(hData);
            // Only a positive delete count leads to the rebind and the change-log entry.
            if (result > 0)
            {
                dgData.Rebind();
                Hashtable hhData = new Hashtable();
                hhData["parenttype"] = "Master";
                hhData["typem"] = "Manufacturer";
                hhData["modnum"] = "03";
                // Wraps the name list in single quotes and doubles any embedded quote, so O'Neil
                // becomes 'O''Neil'.
                hhData["typename"] = "'" + Name.Trim(',').Replace("'", "''") + "'";
                SQL = (FamsData)GetInstance.GetClass("TrackChanges");
                SQL.InsertData(hhData);
            }
        }
    }
}
