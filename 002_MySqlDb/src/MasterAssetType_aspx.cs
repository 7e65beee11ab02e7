/*
 * Lists asset types in a DataGrid managed by GridExtender, which also puts the view button on its
 * toolbar. BindGrid fetches every asset type through an empty AssetTypes filter. Paging, reload
 * and delete all call BindGrid again rather than reuse a cached list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SuperGrid;
using RightsControl;


public partial class MasterAssetType : ViewStateToFS.BasePageViewState
{
    int x;

    protected DataGrid dgData;
    protected Button btnView;
    protected Panel pnlGrid;
    protected Button btnReload;
    protected HtmlInputHidden hdnId;
    protected Panel pnlMain;
    protected msg.ActionMessage ActionMessage1;

    protected SuperGrid.GridExtender GridExtender1;

    protected RightsControl.RightsManager RightsManager1;
    protected Global Global1;
    protected UpdatePanel UpdatePanel1;
    protected Panel pnlPanelContent;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Opens the client window in 'V' mode; the script's return value decides whether a
        // postback follows.
        btnView.Attributes.Add("onclick", "return OpenWindow('V');");

        if (!IsPostBack)
        {
            btnView.Visible = true;
            BindGrid();
            // First-row offset of the current page, updated on paging. For example, page size 10
            // at page index 2 gives 20.
            ViewState["index"] = 0;
        }
    }

    public void BindGrid()
    {
        GridExtender1.Grids["dgData"].AddToToolBar(btnView);
        FamsData obj = (FamsData)GetInstance.GetClass("MstAssetTypes");
        FieldNames.AssetTypes ft = new FieldNames.AssetTypes();

        GridExtender1.Grids["dgData"].BindGrid(obj.SelectData(ft));
        pnlGrid.Visible = true;
    }
    protected void dgData_ItemCommand(object source, DataGridCommandEventArgs e)
    {

    }
    protected void dgData_ItemDataBound(object sender, DataGridItemEventArgs e)
    {

    }
    protected void dgData_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        // The new page index must be set before BindGrid so the rebind shows that page.
        dgData.CurrentPageIndex = e.NewPageIndex;
        int i = dgData.PageSize * dgData.CurrentPageIndex;
        ViewState["index"] = i;
        BindGrid();
    }

    /// <summary>
    /// Only events for the grid named "dgData" are handled.
    /// </summary>
    protected void GridExtender1_PageIndexChanged(GridProps sender, SuperGrid.GridExtender.PageIndexChangedEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            dgData.CurrentPageIndex = e.NewPageIndex;
            BindGrid();
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        FamsData obj = (FamsData)GetInstance.GetClass("MstAssetTypes");
        FieldNames.AssetTypes ft = new FieldNames.AssetTypes();

        // The id comes from the hidden field; the grid is rebound only when a row was deleted.
        ft.AssetType_Pid = hdnId.Value.ToString();
        int i = obj.DeleteData(ft);
        if (i > 0)
        {
            BindGrid();
        }


    }
    protected void btnReload_Click(object sender, EventArgs e)
    {
        BindGrid();
    }
}
