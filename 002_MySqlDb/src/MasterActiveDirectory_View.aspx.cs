/*
 * Lists active directory entries in a Telerik RadGrid and deletes one from a toolbar button. When
 * the grid needs rows it raises NeedDataSource, and the handler calls BindGrid, which asks the
 * "MstActiveDirectory" FamsData object for a DataTable. The delete command sends the key of the
 * first selected row with type "ActiveDirectoryDelete". It then calls Rebind, which raises
 * NeedDataSource again so the grid reloads.
 */
using System;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Telerik.Web;
using Telerik.Web.UI;

public partial class MasterActiveDirectory_View : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{

    #region " Properties "
    protected new   RadGrid dgData;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;

    protected new System.Web.UI.HtmlControls.HtmlInputHidden hdnId;

    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
    protected System.Web.UI.UpdatePanel upd1;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected new
    ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion


    #region " Page Load "
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (IsPostBack)
        { 
        }
    }
    #endregion


    #region " Grid Events "
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();    
    }

    public void BindGrid()
    {
        FamsData ds = (FamsData)GetInstance.GetClass("MstActiveDirectory");
            Hashtable ht = new Hashtable();
            // The Type entry is the only parameter passed to SelectData.
            ht["Type"] = "Activedirectorylist";
            DataTable dt = ds.SelectData(ht);
            // DataBind is not called here, because when this runs from NeedDataSource the grid
            // binds itself after the handler returns.
            dgData.DataSource = dt;
    }


    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {

        switch (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName)
        {
            case "D": //Delete
                // Nothing is deleted when no row is selected, and only the first selected row is
                // deleted when several are.
                if (dgData.SelectedItems.Count == 0) break;
                Hashtable ht = new Hashtable();
                ht["Type"] = "ActiveDirectoryDelete";
                // The selected row's ItemIndex picks its Hashtable of key names to values, and the
                // first client data key name selects the value to delete.
                ht["ID"] = ((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]];
                FamsData ds1 = (FamsData)GetInstance.GetClass("MstActiveDirectory");
                ds1.DeleteData(ht);
                dgData.Rebind();
                break;
           
        }
    }
    #endregion


}
