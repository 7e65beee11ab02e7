/*
 * Lists cost centers in a Telerik grid and deletes the selected ones in a single call.
 * NeedDataSource fills the grid through BindGrid, which queries with a new, empty CostCenter
 * object. The toolbar delete collects ids and names from every selected row and deletes by the
 * joined id list. It then logs one change row naming all of the deleted centers and rebinds the
 * grid.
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
using Conversion;
using msg;
using FieldNames;

public class MasterCostCenter : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

        }
    }
    #region Grid
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData objData = (FamsData)GetInstance.GetClass("MstCostCenter");
        FieldNames.CostCenter objVal = new FieldNames.CostCenter();
        DataTable dt = objData.SelectData(objVal);
        dgData.DataSource = dt;
    }
    #endregion

    #region Delete
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "D")
        {
            Hashtable ht = new Hashtable();
            string hdnPids = "";
            string lName = "";
            // Ids come from the fourth cell and names from the fifth; each is joined with commas
            // and the trailing comma is trimmed. Example: selected ids 4 and 9 give "4,9".
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem item = dgData.SelectedItems[i];
                hdnPids = hdnPids + item.Cells[3].Text + ",";
                lName = lName + item.Cells[4].Text + ",";
            }
            ht["CostCenter_Pid"] = hdnPids.Trim(',');

            FamsData obj = (FamsData)GetInstance.GetClass("MstCostCenter");
            int ret = obj.DeleteData(ht);
            // The tracking row and the grid refresh happen only when DeleteData returns a positive
            // count.
            if (ret > 0)
            {
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Master";
                htTrack["typem"] = "Cost Center";
                htTrack["modnum"] = "03";
                // All names go into one quoted value with single quotes doubled, e.g. Main and
                // Ace's become 'Main,Ace''s'.
                htTrack["typename"] = "'"+lName.Trim(',').Replace("'", "''")+"'";
                FamsData objt = (FamsData)GetInstance.GetClass("TrackChanges");
                objt.InsertData(htTrack);
                dgData.Rebind();
            }
        }
    }
    #endregion


    protected RadGrid dgData;
    protected msg.ActionMessage ActionMessage1;
    protected Global Global1;
    protected UpdatePanel upd1;
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
