/*
 * Lists EPCG export-detail main records in a Telerik grid, filtered by the search box and the
 * search-type dropdown. The grid's NeedDataSource event calls BindGrid, which queries the "EPCG"
 * data class with a Hashtable carrying the query type, filter text and filter type. The search
 * button calls Rebind, which raises NeedDataSource again so the current filter values are applied.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using ViewStateToFS;

public partial class EPCGDetail_ViewMain : BasePageViewState
{
    #region IntiliseObjects

    #region Properties
    public string PageType
    {
        get { return Request.QueryString["type"]; }
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion

    #endregion
    #region controlEvents
    protected void Page_Load(object sender, EventArgs e)
    {
    }


    #endregion
    #region grid
    #region grid_Detail
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData cls = (FamsData)GetInstance.GetClass("EPCG");
        Hashtable ht = new Hashtable();
        // The "Type" entry tells the data class which query to run; Filter and FilterType come
        // straight from the search controls on each bind.
        ht["Type"] = "ExportDetailMainList";
        ht["Filter"] = txtSearch.Text;
        ht["FilterType"] = ddlSearch.SelectedValue;
        DataTable dt = cls.SelectData(ht);
        // Only DataSource is set, because the grid binds itself after NeedDataSource returns.
        dgData.DataSource = dt;
    }
    #endregion

    #region controls
    #region btnSearch
    protected void btnSearch_Click(object sender, EventArgs e)
    {       
        // Rebind makes the grid raise NeedDataSource, so BindGrid reruns with the new search text.
        dgData.Rebind();
    }
    #endregion

    #endregion
    #endregion
    #region Menus
    #endregion
}
