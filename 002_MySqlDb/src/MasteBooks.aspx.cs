/*
 * Lists the accounting periods of a book in a Telerik RadGrid, or the sub-periods of one period
 * when PageCall is "subperiod" in any case, with a toolbar delete. LoadDdl fills the book list on
 * the first request. LoadPeriods reads the selected book, so it must run after LoadDdl. BindGrid
 * reads the selected book or period whenever the grid raises NeedDataSource. Sub-period deletes go
 * to the Depreciation data class and period deletes to MstPeriods, and each successful delete
 * writes a TrackChanges record.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;
using Telerik.Web.UI;

public partial class MasteBooks : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region Declarations

    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DropDownList ddlBook;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::Global Global1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Panel pnlPanelContent;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.DropDownList ddlPeriod;

    /// <summary>
    /// Every mode check in this page lowercases this value and compares it with "subperiod".
    /// </summary>
    public string PageCall
    {
        get
        {
            return Conversion.C.Str (Request.QueryString["PageCall"]);
        }
    }

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadDdl();
            // The period picker is hidden by default and shown only in sub-period mode.
            Label2.Visible = false;
            ddlPeriod.Visible = false;
            if (PageCall.ToLower() == "subperiod")
            {
                Label2.Visible = true;
                ddlPeriod.Visible = true;
                LoadPeriods();
            }
        }
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }


    public void BindGrid()
    {
        if (PageCall.ToLower() == "subperiod")
        {
            FamsData components = (FamsData)GetInstance.GetClass("MstPeriods");
            Hashtable htParam = new Hashtable();

            htParam["type"] = "SubPeriods";
            htParam["PeriodID"] = ddlPeriod.SelectedValue;
            DataTable dtData = components.SelectData(htParam);
            // the grid's Days column: a sub-period's days from its dates
            dtData.Columns.Add("numberofdays", typeof(int));
            // Both ends count. A sub-period whose from and to dates fall on the same day is 0 days
            // apart, plus 1, which gives 1 day. TimeSpan.Days drops any part of a day.
            foreach (DataRow r in dtData.Rows) r["numberofdays"] = (Conversion.C.Date(r["periodto"]) - Conversion.C.Date(r["periodfrom"])).Days + 1;
            dgData.DataSource = dtData;
        }
        else
        {
            FamsData components = (FamsData)GetInstance.GetClass("MstPeriods");
            FieldNames.Periods newBook = new FieldNames.Periods();
            // In period mode, the book's periods are fetched through a Periods entity keyed only
            // by the selected book.
            newBook.Book_Fid = ddlBook.SelectedValue;

            DataTable dtData = components.SelectData(newBook);
            
            dgData.DataSource = dtData;
        }
    }

    /// <summary>
    /// The delete expects one selected row; with none, nothing is deleted.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            if (dgData.SelectedItems.Count == 0)
                return;
            if (PageCall.ToLower() == "subperiod")
            {
                Hashtable htParam = new Hashtable();
                htParam["Type"] = "SubPeriod";
                htParam["BookId"] = ddlBook.SelectedValue;
                htParam["PeriodId"] = ddlPeriod.SelectedValue;
                // The sub-period id is the first client data key of the selected row. The book and
                // period ids come from the two dropdowns.
                htParam["SubPeriodId"] = Conversion.C.Int(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);

                FamsData components = (FamsData)GetInstance.GetClass("Depreciation");
                
                int iheader = components.DeleteData(htParam);

                if (iheader > 0)
                {
                    dgData.Rebind();
                    FamsData components1 = (FamsData)GetInstance.GetClass("TrackChanges");
                    // The same hashtable that described the delete is passed on to TrackChanges.
                    components1.InsertData(htParam);
                }
            }
            else
            {
                Hashtable htParam = new Hashtable();
                htParam["parenttype"] = "Company";
                htParam["typem"] = "Periods";
                htParam["modnum"] = "03";
                GridItem dgItem = dgData.SelectedItems[0];
                // The period name from the third cell is quoted for the change record, with any
                // inner single quotes doubled.
                htParam["typename"] = "'" + dgItem.Cells[2].Text.Replace("'", "''") + "'";

                FamsData components = (FamsData)GetInstance.GetClass("MstPeriods");
                FieldNames.Periods newBook = new FieldNames.Periods();
                newBook.Period_Pid = Conversion.C.Int(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);
                newBook.Book_Fid = ddlBook.SelectedValue;
                int iheader = components.DeleteData(newBook);

                if (iheader > 0)
                {
                    dgData.Rebind();
                    FamsData components1 = (FamsData)GetInstance.GetClass("TrackChanges");
                    components1.InsertData(htParam);
                }
            }
        }
    }

    #endregion

    #region User Defined

    public void LoadDdl()
    {
        FamsData myFams = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dtResult = myFams.SelectData("Book");

        if (dtResult.Rows.Count > 0)
        {
            ddlBook.DataSource = dtResult;
            ddlBook.DataTextField = "book_name";
            ddlBook.DataValueField = "book_fid";
            ddlBook.DataBind();
            // In sub-period mode, the item whose value is "Book1" is removed from the list when
            // present.
            if (PageCall.ToLower() == "subperiod")
            {
                ListItem listItem = ddlBook.Items.FindByValue("Book1");
                if (listItem != null)
                {
                    ddlBook.Items.Remove(listItem);
                }
            }
            ListItem li = new ListItem("Select Book", "0");

            ddlBook.Items.Insert(0, li);
            // The first real book is preselected; if none is left, the placeholder stays selected.
            ddlBook.SelectedIndex = ddlBook.Items.Count > 1 ? 1 : 0;
        }
        else
        {
            ListItem li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }
    }

    public void LoadPeriods()
    {
        FamsData myFams = (FamsData)GetInstance.GetClass("LoadDdl");
        Hashtable htParam = new Hashtable();
        htParam["type"] = "Period";
        // The query is the string "Period|" followed by the selected book value, which can be the
        // placeholder "0".
        string  param = "Period|" + ddlBook.SelectedValue;
        DataTable dtResult = new DataTable();
        dtResult = myFams.SelectData(param);
        if (dtResult.Rows.Count > 0)
        {
            ddlPeriod.DataSource = dtResult;
            ddlPeriod.DataTextField = "period";
            ddlPeriod.DataValueField = "period_pid";
            ddlPeriod.DataBind();
            // The first period is selected, so BindGrid has a period to read.
            ddlPeriod.SelectedIndex = 0;
        }
        else
        {
            // The list is cleared first, so a book with no periods shows only the placeholder.
            ddlPeriod.Items.Clear();
            ListItem li = new ListItem("No period found for this book.", "0");
            ddlPeriod.Items.Insert(0, li);
        }
    }

    #endregion
    /// <summary>
    /// In sub-period mode the periods are reloaded for the new book before the grid rebinds,
    /// because BindGrid reads ddlPeriod.SelectedValue.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (PageCall.ToLower() == "subperiod")
        {
            Label2.Visible = true;
            ddlPeriod.Visible = true;
            LoadPeriods();
            dgData.Rebind();
        }
        else
        {
            dgData.Rebind();
        }
    }
    /// <summary>
    /// The grid is reloaded for the newly chosen period.
    /// </summary>
    protected void ddlPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgData.Rebind();
    }
}
