/*
 * Code-behind for a Web Forms page that lists asset insurance records in a Telerik RadGrid and
 * lets the user search them, delete one, and set up reports. Page_Load sets the selection column
 * and binds on the first request. Later binds go through NeedDataSource into BindGrid, which
 * builds a filter from the search box and match mode. When hdnSubFilter is "1", BindGrid instead
 * passes the Hashtable that btnSetSession_Click stored in Session["Reports"]. LoadReports fills
 * the toolbar's report dropdown from .rpt files on disk.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.IO;


using Telerik.Web;
using Telerik.Web.UI;
using System.Data.SqlClient;

public class AssetInsurance : ViewStateToFS.BasePageViewState
{
    protected Label lblSearch;
    protected RadTextBox txtSearch;
    protected Label Label7;
    protected DropDownList ddlSearch;
    protected Button btnSearch;
    protected Button btnFilter;
    protected CheckBox chkSelectAll;
    protected RadGrid dgData;
    protected msg.ActionMessage ActionMessage1;
    protected msg.ActionMessage ActionMessage2;
    protected HtmlInputHidden hdnId;
    protected Global Global1;
    protected HtmlInputHidden hdnIdD;
    protected HtmlInputHidden hdnSubFilter;
    protected HtmlInputHidden hdnFilterIds;
    protected Button btnSetSession;
    protected HtmlInputHidden hdnClose;
    protected UpdatePanel UpdatePanel1;
    protected Panel pnlPanelContent;

    DAL.DataTier dtr = new DAL.DataTier();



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

    public string PageType
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    /// <summary>
    /// Runs when the grid's toolbar initialises and loads the insurance reports into its embedded
    /// dropdown. The toolbar must hold a button with value "dropdown" that contains a control with
    /// ID ddlReportType.
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {
        RadToolBar toolbar = (RadToolBar)sender;
        RadToolBarButton dd = (RadToolBarButton)toolbar.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)dd.FindControl("ddlReportType");
        LoadReports("insurance", ddlReportType);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.btnFilter.Attributes.Add("onclick", "return CallFilter();");
        // Only type "R" shows the select-all box and gives the selection column 10% width; any
        // other type collapses the column to zero width. This runs on every request, including
        // postbacks.
        if (Request.QueryString["type"] == "R")
        {
            this.chkSelectAll.Visible = true;
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(10);
        }
        else
        {
            this.chkSelectAll.Visible = false;
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(0);
        }
        if (!IsPostBack)
        {
            // The first request binds directly; later rebinds reach BindGrid through
            // dgData_NeedDataSource.
            BindGrid();
            ViewState["sort"] = "";
        }
    }

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {

        string strfilter = "";
        string strvalue = "";
        // Search text is split on ';' into several patterns, and ddlSearch picks the match style:
        // 0 exact, 1 prefix, 2 contains, 3 suffix. For example, "AB;CD" in mode 1 becomes
        // "'AB%';'CD%'". Empty segments such as the one in "AB;;" are skipped, and any other mode
        // value adds nothing.
        if (txtSearch.Text != "")
        {
            strvalue = Conversion.C.StrDBSafe(txtSearch.Text);
            string selectedValue = ddlSearch.SelectedValue;
            string[] strnew = strvalue.Split(';');
            strvalue = "";
            for (int i = 0; i < strnew.GetLength(0); i++)
            {
                if (strnew[i] != "")
                {
                    if (selectedValue == "0")
                    {
                        strvalue = strvalue + "'" + strnew[i] + "';";
                    }
                    else if (selectedValue == "1")
                    {
                        strvalue = strvalue + "'" + strnew[i] + "%';";
                    }
                    else if (selectedValue == "2")
                    {
                        strvalue = strvalue + "'%" + strnew[i] + "%';";
                    }
                    else if (selectedValue == "3")
                    {
                        strvalue = strvalue + "'%" + strnew[i] + "';";
                    }
                }
            }
            // Drops the trailing ';' left by the loop. The check is needed because no pattern may
            // have been added, leaving the string empty.
            if (strvalue.Length > 0)
            {
                strvalue = strvalue.Substring(0, strvalue.Length - 1);
            }
            strfilter = "AssetSales|codefilter|" + strvalue;
        }
        else
        {
            strfilter = "AssetSales|all";
        }

        Hashtable has = new Hashtable();
        has["type"] = "InsuranceFilter";
        has["filter"] = strfilter;
        FamsData dll = (FamsData)GetInstance.GetClass("AssetInsurance");
        FieldNames.AssetInsurance FNAI = new FieldNames.AssetInsurance();
        FNAI.AssetInsurance_Pid = 0;
        DataTable dtexce = new DataTable();
        // When the sub-filter flag is set, the session report hashtable replaces the search filter
        // built above, so the search text has no effect on that bind.
        if (hdnSubFilter.Value == "1")
        {
            dtexce = dll.SelectData(((Hashtable)Session["Reports"]));
        }
        else
        {
            dtexce = dll.SelectData(has);
        }
        dgData.DataSource = dtexce;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Only the "D" (delete) command is handled; other toolbar commands do nothing here.
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            #region For Deleted
            Hashtable has = new Hashtable();
            has["parenttype"] = "Asset";
            has["typem"] = "Insurance";
            has["modnum"] = "07";
            has["modtype"] = "deleted";
            // Uses the first selected row, so a row must be selected. Cell 3's text is quoted with
            // apostrophes doubled for the change log, e.g. O'Neil becomes 'O''Neil'.
            GridItem gdItem = dgData.SelectedItems[0];
            has["typename"] = "'" + gdItem.Cells[3].Text.Replace("'", "''") + "'";
            FamsData dll = (FamsData)GetInstance.GetClass("AssetInsurance");
            FieldNames.AssetInsurance BI = new FieldNames.AssetInsurance();
            // The record key is read from the grid's data keys using the first client key name and
            // the selected row's index.
            BI.AssetInsurance_Pid = Conversion.C.Int(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);
            int rw = dll.DeleteData(BI);
            // The grid is rebound and a TrackChanges entry is written only when the delete reports
            // at least one affected row.
            if (rw > 0)
            {
                dgData.Rebind();
                FamsData dll1 = (FamsData)GetInstance.GetClass("TrackChanges");
                has["entityid"] = BI.AssetInsurance_Pid;
                dll1.InsertData(has);
            }
            #endregion
        }

    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Clears the stored filter ids before rebinding; Rebind raises NeedDataSource, which runs
        // BindGrid with the current search text.
        hdnFilterIds.Value = "";
        dgData.Rebind();
    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {

        GridCommandItem gdCommandItem = ((GridCommandItem)dgData.MasterTableView.GetItems(GridItemType.CommandItem)[0]);
        RadToolBar toolbar = (RadToolBar)gdCommandItem.FindControl("RadToolBar1");
        RadToolBarButton dd = (RadToolBarButton)toolbar.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)dd.FindControl("ddlReportType");
        Hashtable hash = new Hashtable();
        // Reuses the existing session hashtable, so keys from an earlier call stay unless they are
        // overwritten or removed below.
        if (Session["Reports"] != null)
        {
            hash = (Hashtable)Session["Reports"];
        }
        string strfilter = hdnFilterIds.Value;
        hash["type"] = "insurance";
        // The dropdown value is the report file name, and its second '_' segment picks the branch.
        // For example, "ABinsurance_With_Details.rpt" gives "With". The "With" branch expects
        // hdnFilterIds to hold four '|' parts: ids, book, amount, and amount in words. hdnClose is
        // set to 1 or 2 to record which branch ran.
        string filename = ddlReportType.SelectedItem.Value.ToString();
        string[] splitfilename = filename.Split('_');
        if (splitfilename[1] == "With")
        {
            hash["reptype"] = "WithDetails";
            hash["repname"] = ddlReportType.SelectedItem.Value;
            string[] arrstr = strfilter.Split('|');
            hash["commonfilterids"] = arrstr[0];
            hash["book"] = arrstr[1];
            hash["amount"] = arrstr[2];
            hash["amountinwords"] = arrstr[3];
            hdnClose.Value = "1";
        }
        else if (splitfilename[1] == "Without")
        {
            hash["reptype"] = "WithoutDetails";
            hash["repname"] = ddlReportType.SelectedItem.Value;
            hash["amountinwords"] = "Actual";
            hash["amount"] = 1;
            hdnClose.Value = "2";
        }
        // Without select-all, the keys of the selected rows are joined with commas, e.g. keys 5
        // and 9 give "5,9", and no selection gives "0". With select-all, subfilterids is removed
        // so that no row-level filter stays in the session.
        if (!chkSelectAll.Checked)
        {
            string strids = "";
            for (int k = 0; k < dgData.SelectedItems.Count; k++)
            {
                strids = strids + Conversion.C.Str(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[k].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);
                if (k < (dgData.SelectedItems.Count - 1))
                {
                    strids = strids + ",";
                }
            }
            if (strids.Length > 0)
            {
                hash["subfilterids"] = strids;
            }
            else
            {
                hash["subfilterids"] = "0";
            }
        }
        else if (hash.Contains("subfilterids"))
        {
            hash.Remove("subfilterids");
        }
        Session["Reports"] = hash;
    }
    /// <summary>
    /// Lists *.rpt files in the Reports folder under the current request's directory. A file
    /// matches when the reptype-length substring starting at index 2 of its name equals reptype,
    /// ignoring case. The item text is the part after the first '_', with ".rpt" removed and
    /// underscores turned into spaces; the value is the full file name. For example,
    /// "ABinsurance_With_Details.rpt" shows as "With Details".
    /// </summary>
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();
        int len = reptype.Length;
        DirectoryInfo dinfo = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] files = dinfo.GetFiles("*.rpt");
        foreach (FileSystemInfo file in files)
        {
            if (file.Name.Substring(2, len).ToLower() == reptype.ToLower())
            {
                string filetext = file.Name.Substring(file.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem item = new ListItem(filetext, file.Name);
                ddlReportType.Items.Add(item);
            }
        }
    }
}
