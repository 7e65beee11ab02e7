/*
 * Lists head categories in a Telerik grid and deletes one selected row. BindGrid queries with a
 * new, empty HeadBlock object. The delete handler builds the tracking record first, then deletes
 * the first selected row by its grid data key. Only on a positive result does it rebind the grid
 * and store the tracking row.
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
public class MasterHeadCategory : ViewStateToFS.BasePageViewState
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
        FamsData objData = (FamsData)GetInstance.GetClass("MstHeadCategory");
        FieldNames.HeadBlock objVal = new FieldNames.HeadBlock();
        DataTable dt = objData.SelectData(objVal);
        dgData.DataSource = dt;
    }
    #endregion

    #region Delete
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Nothing happens unless Delete was clicked with at least one row selected; any selections
        // after the first are ignored.
        if (e.Item.CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable htTrack = new Hashtable();
            htTrack["parenttype"] = "Master";
            htTrack["typem"] = "Head Category";
            htTrack["modnum"] = "03";
            GridItem gi = dgData.SelectedItems[0];
            // The name is read from the third cell before the delete and wrapped in quotes with
            // single quotes doubled, e.g. Ace's becomes 'Ace''s'.
            htTrack["typename"] = "'" + gi.Cells[2].Text.Replace("'", "''") + "'";
            FamsData objData = (FamsData)GetInstance.GetClass("MstHeadCategory");
            FieldNames.HeadBlock obj = new FieldNames.HeadBlock();
            // The key is taken from the data keys at the selected item's index, under the first
            // client key name.
            obj.HeadBlock_Pid =
                Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])
                                                                [dgData.MasterTableView.ClientDataKeyNames[0]]);
            int ret = objData.DeleteData(obj);
            // A zero or negative result leaves both the grid and the tracking log unchanged.
            if (ret > 0)
            {
                dgData.Rebind();
                FamsData objTData = (FamsData)GetInstance.GetClass("TrackChanges");
                objTData.InsertData(htTrack);
            }
        }
    }
    #endregion


    protected RadGrid dgData;
    protected Global Global1;
    protected HtmlInputHidden hdnId;
    protected HtmlInputHidden hdnPrint;
    protected HtmlInputHidden hdnIsClose;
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
