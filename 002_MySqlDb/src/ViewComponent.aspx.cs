/*
 * Shows in dgData the records returned for the "id" query string and the current filter ids, paged
 * and sorted through GridExtender1. BindGrid builds the query key from hdnFilterIds, applies the
 * sort kept in ViewState["sort"] and binds the result. The page-change, sort and reload handlers
 * each update their own state and then call BindGrid again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class ViewComponent : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    protected DataGrid dgData;
    protected Button btnFilter;
    protected Button btnReload;
    protected Button btnCancel;
    protected Button btnChange;
    protected Button btnTrack;
    protected Panel pnlGrid;
    protected Panel pnlMain;
    protected msg.ActionMessage ActionMessage1;
    protected SuperGrid.GridExtender GridExtender1;
    protected HtmlInputHidden hdnFilterIds;
    protected HtmlInputHidden hdnSuccess;
    protected Global Global1;
    protected RightsControl.RightsManager RightsManager1;
    protected UpdatePanel UpdatePanel1;

    protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)this.Context.Profile;

    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)this.Context.ApplicationInstance;

    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "MDI.Close(); return false;");
        btnChange.Attributes.Add("onclick", "return OpenWindow('C');");
        btnTrack.Attributes.Add("onclick", "return OpenWindow('H');");
        btnFilter.Attributes.Add("onclick", "return OpenFilter();");
        // Only the first request binds here. Postbacks rebind through the paging, sorting and
        // reload handlers.
        if (!IsPostBack)
        {
            BindGrid();
            // The sort key is kept in view state so that each later BindGrid call reapplies the
            // last column chosen.
            this.ViewState["sort"] = "";
        }
    }

    public void BindGrid()
    {
        FamsData fam = (FamsData)GetInstance.GetClass("MstAssetDetails");

        // The toolbar buttons are added on every bind, with Filter on the left.
        GridExtender1.Grids["dgData"].AddToToolBar(btnCancel);
        GridExtender1.Grids["dgData"].AddToToolBar(btnTrack);
        GridExtender1.Grids["dgData"].AddToToolBar(btnChange);
        GridExtender1.Grids["dgData"].AddToToolBar(btnFilter, SuperGrid.GridProps.ControlPosition.Left);

        // Query key is "id|use|filterIds|False|" (no search text), with "0" meaning no filter.
        object selvalue = (hdnFilterIds.Value == "") ? Request.QueryString["id"] + "|use|" + "0" : Request.QueryString["id"] + "|use|" + hdnFilterIds.Value;
        selvalue += "|False|";
        DataTable dt = fam.SelectData(selvalue);

        DataView dv = dt.DefaultView;
        // An empty sort string leaves the rows in the order the query returned them.
        dv.Sort = Conversion.C.Str(this.ViewState["sort"]);
        GridExtender1.Grids["dgData"].BindGrid(dv);
    }

    protected void GridExtender1_PageIndexChanged(SuperGrid.GridProps sender, SuperGrid.GridExtender.PageIndexChangedEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            // The new page index is set before rebinding so the grid shows that page.
            dgData.CurrentPageIndex = e.NewPageIndex;
            BindGrid();
        }
    }

    protected void GridExtender1_SortColumn(SuperGrid.GridProps sender, SuperGrid.GridExtender.SortColumnEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            // The sort expression is stored first, because BindGrid reads it from view state.
            this.ViewState["sort"] = e.SortExpression;
            BindGrid();
        }
    }

    protected void btnReload_Click(object sender, EventArgs e)
    {
        // Clearing the selected keys before rebinding means no rows stay selected after a reload.
        GridExtender1.Grids["dgData"].SelectedKeys = new string[] { };
        BindGrid();
    }
}
