/*
 * Lists rate history rows for a chosen book in a read-only Telerik grid, filtered by the pid query
 * value. Page_Load stores that id, or 0 without a pid, in ViewState and hdnId, then loads the
 * books and selects the first one; that book's change handler rebinds the grid. Every bind goes
 * through NeedDataSource to BindGrid, which reads the selected book and the stored id at that
 * moment.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Telerik.Web.UI;


    public partial class ShowRates : ViewStateToFS.BasePageViewState
    {
        /// <summary>
        /// Returns true for every type except "V", including when type is absent.
        /// </summary>
        public bool Visibility()
        {
            if (Request.QueryString["type"] != "V")
                return true;
            else
                return false;
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                if (Request.QueryString["pid"] != null)
                {
                    this.ViewState["id"] = Request.QueryString["pid"];
                }
                else
                {
                    this.ViewState["id"] = 0;
                }
                hdnId.Value = Conversion.C.Str(this.ViewState["id"]);
                this.ViewState["sort"] = "";

                LoadDdl();

                // With no books the placeholder item still counts, so the grid binds once for book
                // 0.
                if (ddlBook.Items.Count > 0)
                {
                    ddlBook.SelectedIndex = 0;
                    ddlBook_SelectedIndexChanged(ddlBook, new EventArgs());
                }

            }
        }
        protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindGrid();
        }
        public void LoadDdl()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("RatesHistory");
            DataTable dtCond = cobj.SelectData("Book");
            ddlBook.Items.Clear();
            if (dtCond.Rows.Count > 0)
            {
                ddlBook.DataSource = dtCond;
                ddlBook.DataTextField = Conversion.C.Str(dtCond.Columns["book_name"]);
                ddlBook.DataValueField = Conversion.C.Str(dtCond.Columns["book_pid"]);
                ddlBook.DataBind();
            }
            else
            {
                ListItem item = new ListItem("No books defined so far.", "0");
                ddlBook.Items.Insert(0, item);
            }
        }

        protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dgData.Rebind();
        }

        public void BindGrid()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("RatesHistory");
            // For book 3 and no pid, the command is "Grid|3|0".
            DataTable dtCond = cobj.SelectData("Grid|" + ddlBook.SelectedValue  + "|" + Conversion.C.Str(this.ViewState["id"]));
            dgData.DataSource = dtCond;
        }
        /// <summary>
        /// Returns true only when the value's string form is exactly "1".
        /// </summary>
        public bool check(Object val)
        {
            if (Conversion.C.Str(val) == "1")
            {
                return true;
            }
            return false;
        }
    }
