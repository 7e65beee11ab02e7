/*
 * Lists category natures in a Telerik grid and deletes the selected one. BindGrid asks the
 * MstCategoryNature data class for the CategoryNaturelist query. The delete handler sends the
 * first selected row's key with the CategoryNatureDelete type. On success it rebinds the grid and
 * writes a tracking row that also records the deleted id.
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

public class CategoryNature_View : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }
    /// <summary>
    /// Returns the PageCall query string value after passing it through C.Str.
    /// </summary>
    public string PageCall
    {
        get
        {
            return Conversion.C.Str(Request.QueryString["PageCall"]);
        }
    }
    #region Grid
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData objData = (FamsData)GetInstance.GetClass("MstCategoryNature");
        Hashtable ht = new Hashtable();
        ht["Type"] = "CategoryNaturelist";
        DataTable dt = objData.SelectData(ht);
        dgData.DataSource = dt;
    }
    #endregion

    #region Delete
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // A row must be selected; when several are selected, only the first is deleted.
        if (e.Item.CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable htchk = new Hashtable();
            htchk["Type"] = "CategoryNatureDelete";
            // The key comes from RadGrid data keys: the item's ItemIndex picks the key hashtable,
            // and the first client key name picks the value.
            htchk["ID"] = ((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]];
            FamsData objData = (FamsData)GetInstance.GetClass("MstCategoryNature");
            // The item is captured before DeleteData and Rebind, so its third cell can still
            // supply the name for the tracking row afterwards.
            GridItem gi = dgData.SelectedItems[0];
            int ret = objData.DeleteData(htchk);

            if (ret > 0)
            {
                dgData.Rebind();
                FamsData objt = (FamsData)GetInstance.GetClass("TrackChanges");
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Master";
                htTrack["typem"] = "Category Nature";
                htTrack["modtype"] = "deleted";
                // This tracking row also carries modtype deleted and the deleted key as entityid.
                // Its name is quoted with single quotes doubled.
                htTrack["modnum"] = "07";
                htTrack["typename"] = "'" + gi.Cells[2].Text.Replace("'", "''") + "'";
                htTrack["entityid"] = Conversion.C.Int(htchk["ID"]);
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
