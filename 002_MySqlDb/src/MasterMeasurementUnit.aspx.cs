/*
 * Lists measurement units in a Telerik grid and deletes the rows the user selects from a toolbar
 * button. The grid asks for rows through NeedDataSource, and BindGrid fills it from the
 * data-access object returned by GetInstance. A delete sends the selected ids as one
 * comma-separated value and, if any rows were removed, rebinds the grid and records the removed
 * names in a change log.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Conversion;
using System.Data.SqlClient;
using FAMS;
using msg;
using RightsControl;
using System.Web.Services; 
using ViewStateToFS;

public partial class MasterMeasurementUnit : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Telerik raises this whenever the grid needs rows, including after Rebind, so BindGrid only
    /// sets DataSource and the grid binds itself.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid(); 
    }

    public void BindGrid()
    {
        FamsData dbMain = (FamsData)GetInstance.GetClass("MstMeasurementUnit");
        FieldNames.MeasurementUnit Measurement = new FieldNames.MeasurementUnit();
        DataTable dt = dbMain.SelectData(Measurement);
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Only the "D" command is handled; other toolbar buttons do nothing here.
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable htblUpdate = new Hashtable();
            int i = 0;
            string s = "";
            string s2 = "";
            GridItem item;
            // Cell 3 gives the ids and cell 4 the names; for example, selected ids 5 and 7 build
            // "5,7," and then trim to "5,7".
            for (i = 0; i < dgData.SelectedItems.Count; i++)
            {
                item = dgData.SelectedItems[i];
                s = s + item.Cells[3].Text + ",";
                s2 = s2 + item.Cells[4].Text + ",";
            }
            htblUpdate["MeasurementUnit_Pid"] = s.Trim(',');
            FamsData db = (FamsData)GetInstance.GetClass("MstMeasurementUnit");
            int ret;

            ret = db.DeleteData(htblUpdate);
            // The change log is written only when DeleteData reports a positive count.
            if (ret > 0)
            {
                dgData.Rebind();
                Hashtable htblTrackChanges = new Hashtable();
                htblTrackChanges["parenttype"] = "Master";
                htblTrackChanges["typem"] = "Measurement Unit";
                htblTrackChanges["modnum"] = "03";
                // The names are wrapped in single quotes with inner quotes doubled, so kg,o'z
                // becomes 'kg,o''z'.
                htblTrackChanges["typename"] = "'"+s2.Trim(',').Replace("'", "''")+"'";
                FamsData dbl = (FamsData)GetInstance.GetClass("TrackChanges");
                dbl.InsertData(htblTrackChanges);
            }
        }
    }
}
