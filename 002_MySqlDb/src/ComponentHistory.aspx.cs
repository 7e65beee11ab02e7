/*
 * Shows the history of one component, chosen by the compid query-string value, in the dgData grid
 * of a SuperGrid extender. The asset name is HTML-encoded into a heading. The user's chosen sort
 * is kept in ViewState and reapplied on every bind.
 */
using System;
using System.Security.Principal;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ComponentHistory : ViewStateToFS.BasePageViewState
{


    protected void Page_Load(object sender, EventArgs e)
    {
        // Closes on the client; returning false stops the postback.
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        lblAsset.Text = "Details for " + HttpUtility.HtmlEncode(Request.QueryString["asset"]) + " :";
        if (!IsPostBack)
        {
            BindGrid();
        }

    }

    public void BindGrid()
    {

        GridExtender1.Grids["dgIntermediate"].AddToToolBar(btnCancel);
        FamsData objFamsData;
        objFamsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
        DataTable dt = new DataTable();
        dt = objFamsData.SelectData("History|" + Request.QueryString["compid"]);

        DataView dv = dt.DefaultView;
        dv.Sort = Conversion.C.Str(this.ViewState["sort"]);

        GridExtender1.Grids["dgData"].BindGrid(dv);
    }

    protected void GridExtender1_SortColumn(SuperGrid.GridProps sender, SuperGrid.GridExtender.SortColumnEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            // The sort is stored before BindGrid so the new order is applied; sort events from
            // other grids are ignored.
            this.ViewState["sort"] = e.SortExpression;
            BindGrid();
        }
    }
}
