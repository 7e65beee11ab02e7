/*
 * Shows closing-balance IT data for one period in a Telerik grid. The period list is loaded once,
 * on first load. The grid gets its rows only through NeedDataSource, which BindGrid answers by
 * querying for the period selected at that moment. Changing the period just calls Rebind, which
 * raises NeedDataSource again.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using FieldNames;
using Conversion;

using Telerik.Web.UI;

public partial class ClosingBalanceIT_View : ViewStateToFS.BasePageViewState
{

    
    protected void Page_Load(object sender, EventArgs e)
    {
        
        if (!IsPostBack)
        {
        LoadDdl();
        }
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
            BindGrid();
    }

    public void BindGrid()
    {
        FamsData dataOperation = (FamsData)GetInstance.GetClass("ClosingBalance");
        Hashtable htIn = new Hashtable();
        htIn["Type"] = "LoadITData";
        // When no periods exist, the only item is the "0" placeholder, so the query is sent with
        // PeriodID "0".
        htIn["PeriodID"] = ddlPeriods.SelectedValue;
        DataTable dt = dataOperation.SelectData(htIn);
        dgData.DataSource = dt;
    }

    public void LoadDdl()
    {
        FamsData dataOperation = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = dataOperation.SelectData("Period|book1");
        if (dt != null && dt.Rows.Count > 0)
        {
            ddlPeriods.Items.Clear();
            ddlPeriods.DataSource = dt;
            ddlPeriods.DataTextField = "period";
            ddlPeriods.DataValueField = "period_pid";
            ddlPeriods.DataBind();
            // The first period is selected before Rebind, so the first grid load uses it; the
            // empty branch below does not rebind.
            ddlPeriods.SelectedIndex = 0;
            dgData.Rebind();
        }
        else
        {
            ddlPeriods.Items.Clear();
            ListItem item = new ListItem("No period defined so far.", "0");
            ddlPeriods.Items.Insert(0, item);
        }
    }

    /// <summary>
    /// Rebinds the grid for the selected period
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlPeriods_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgData.Rebind();
    }
    protected void ddlSubPeriods_SelectedIndexChanged(object sender, EventArgs e)
    {
        dgData.Rebind();
    }
}
