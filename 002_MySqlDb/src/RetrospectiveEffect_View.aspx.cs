/*
 * Lists the retrospective change entries of the kind named by the Mode query value and deletes the
 * selected one. The list and the delete both use the "RetroChange" data class with a Hashtable
 * whose Type names the action. A delete that reports a positive count rebinds the grid.
 */
using System;
using System.Collections;
using System.Data;
using Telerik.Web.UI;
using System.Web.Profile;
using ViewStateToFS;
public partial class RetrospectiveEffect_View : BasePageViewState
{
    #region Profile Properties
    protected DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as DefaultProfile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }
    #endregion Profile Properties
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable ht = new Hashtable();
        // The filter is passed as keys rather than a '|' string: Type chooses the query and
        // ListType carries Mode unchanged.
        ht["Type"] = "ChangeList";
        ht["ListType"] = Request.QueryString["Mode"];
        DataTable dt = fd.SelectData(ht);
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable ht = new Hashtable();
            ht["Type"] = "RetroMasterDelete";
            ht["MasterType"] = Request.QueryString["Mode"];
            // Only the first selected row's id is sent. MasterType repeats Mode, so the delete
            // targets the same kind that is listed.
            ht["ID"] = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            FamsData fd = (FamsData)GetInstance.GetClass("RetroChange");
            int res = fd.DeleteData(ht);
            if (res > 0)
            {
                dgData.Rebind();
            }
        }
    }
}
