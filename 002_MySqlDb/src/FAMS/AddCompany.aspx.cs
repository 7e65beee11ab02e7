// This file implements the code-behind class for AddCompany.aspx.
namespace FAMS
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Conversion;
    using ViewStateToFS;
    using FieldNames;
    using System.Data.OleDb;
    using SuperGrid;

    /// <summary>
    /// Summary description for AddCompany.
    /// </summary>
    public class AddCompany : BasePageViewState
    {
        /// <summary>
        /// Shows all companies in a sortable, pageable grid managed by GridExtender1. Each bind
        /// fetches the company rows through the FamsData object returned for "Company", applies the
        /// sort expression held in ViewState, and hands the resulting view to the extender. Paging,
        /// sorting and the reload button all end in BindGrid, while Edit and View hand control to
        /// the client-side OpenWindow script.
        /// </summary>
        protected DataGrid dgData;
        protected Button btnEdit;
        protected Button btnView;
        protected HtmlInputHidden hdnId;
        protected Button btnReload;
        protected Panel pnlDataGrid;
        protected GridExtender GridExtender1;
        protected msg.ActionMessage ActionMessage1;
        protected UpdatePanel UpdatePanel1;

        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }
        #region Event Handlers declaration

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Returning the script's result lets OpenWindow cancel the postback; 'E' and 'V' tell
            // it which mode to open.
            this.btnEdit.Attributes.Add("onclick", "return OpenWindow('E');");
            this.btnView.Attributes.Add("onclick", "return OpenWindow('V');");

            if (!this.IsPostBack)
            {
                // The grid is bound only on first load, and later requests rebind through the
                // paging, sort and reload handlers; this first bind runs before the sort key is
                // stored.
                BindGrid();
                this.ViewState["sort"] = "";
            }
        }

        #endregion End of Event Handlers

        #region Methods declaration

        /// <summary>
        /// Method to bind grid
        /// </summary>
        /// 

        public void BindGrid()
        {
            // btnEdit and btnView are added to the GridExtender1 Toolbar

            GridExtender1.Grids["dgData"].AddToToolBar(this.btnEdit);
            GridExtender1.Grids["dgData"].AddToToolBar(this.btnView);
            // A newly created Company with no fields set is passed as the selection argument to
            // SelectData.
            FamsData objFamsSE = (FamsData)GetInstance.GetClass("Company");
            Company objCompany = new Company();
            DataTable dtData = objFamsSE.SelectData(objCompany);
            // DataView is created so the sorting can be done on the columns

            DataView dvData = dtData.DefaultView;
            // The stored sort expression is reapplied on every bind, so an order chosen earlier
            // survives paging and reloads.
            dvData.Sort = Conversion.C.Str(this.ViewState["sort"]);
            GridExtender1.Grids["dgData"].BindGrid(dvData);
        }

        /// <summary>
        /// Itemcommand event
        /// </summary>
        /// 

        protected void dgData_ItemCommand(object source, DataGridCommandEventArgs e)
        {

        }
        #endregion End of Methods

        protected void GridExtender1_PageIndexChanged(GridProps sender, GridExtender.PageIndexChangedEventArgs e)
        {
            // The extender raises these events per grid id, so only events for dgData are handled.
            if (e.GridId == "dgData")
            {
                // The new page index must be set before rebinding so that the bind shows that
                // page.
                this.dgData.CurrentPageIndex = e.NewPageIndex;
                this.BindGrid();
            }
        }

        protected void btnReload_Click(object sender, EventArgs e)
        {
            this.BindGrid();
        }

        // the user can sort the grid

        protected void GridExtender1_SortColumn(GridProps sender, GridExtender.SortColumnEventArgs e)
        {
            if (e.GridId == "dgData")
            {
                // Kept in ViewState so that later binds, after paging or reload, keep this order.
                this.ViewState["sort"] = e.SortExpression;
                this.BindGrid();
            }
        }
}
}
