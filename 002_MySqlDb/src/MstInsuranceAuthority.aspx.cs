/*
 * Lists insurance authorities in a Telerik grid and deletes all selected rows in a single call.
 * NeedDataSource fills the grid through BindGrid, which queries with a new, empty
 * InsuranceAuthority object. The toolbar delete joins the ids and names of every selected row and
 * deletes by the id list. On success it rebinds first and then writes one tracking row naming
 * every deleted authority.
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

public class MasterInsuranceAuthority : ViewStateToFS.BasePageViewState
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
        FamsData objData = (FamsData)GetInstance.GetClass("MstInsuranceAuthority");
        FieldNames.InsuranceAuthority objVal = new FieldNames.InsuranceAuthority();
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
            // Ids come from the fourth cell and names from the fifth; each list is comma-joined
            // with the trailing comma trimmed. Example: ids 2, 5 and 7 give "2,5,7".
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem item = dgData.SelectedItems[i];
                hdnPids = hdnPids + item.Cells[3].Text + ",";
                lName = lName + item.Cells[4].Text + ",";
            }
            ht["InsuranceAuthority_Pid"] = hdnPids.Trim(',');

            FamsData obj = (FamsData)GetInstance.GetClass("MstInsuranceAuthority");
            int ret = obj.DeleteData(ht);
            // Only a positive count from DeleteData refreshes the grid and writes the tracking row
            // with modnum 03.
            if (ret > 0)
            {
                dgData.Rebind();
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Master";
                htTrack["typem"] = "Insurance Authority";
                htTrack["modnum"] = "03";
                // The names form one quoted value with single quotes doubled, e.g. North and Ace's
                // become 'North,Ace''s'.
                htTrack["typename"] = "'"+lName.Trim(',').Replace("'", "''")+"'";
                FamsData objt = (FamsData)GetInstance.GetClass("TrackChanges");
                objt.InsertData(htTrack);
            }
        }
    }
    #endregion




    protected RadGrid dgData;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected HtmlInputHidden hdnId;
    protected HtmlInputHidden hdnPrint;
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
