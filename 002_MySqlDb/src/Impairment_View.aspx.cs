/*
 * Lists impairment records in a Telerik grid, deletes a selected record and logs the deletion, and
 * prepares report parameters for printing. The grid pulls its data through NeedDataSource. When
 * hdnSubFilter is "1", that data is filtered by the same Session["Reports"] table that
 * btnSetSession_Click fills. The toolbar's report dropdown is filled from .rpt files in the
 * Reports folder. The chosen file name decides whether the filter values from hdnFilterIds are
 * stored. The grid's selection becomes a comma list of keys unless select-all is ticked.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using Telerik.Web.UI;

public partial class Impairment_View : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Returns null when the query string has no "type".
    /// </summary>
    public string PageType
    {
        get { return Request.QueryString["type"]; }
    }

    /// <summary>
    /// The sender must be the toolbar, holding a button with value "dropdown" that hosts
    /// ddlReportType.
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {
        RadToolBar toolbar = (RadToolBar)sender;
        RadToolBarButton reportButton = (RadToolBarButton)(toolbar.FindItemByValue("dropdown"));
        DropDownList ddlReportType = (DropDownList)(reportButton.FindControl("ddlReportType"));
        LoadReports("Impairment", ddlReportType);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        btnFilter.Attributes.Add("onclick", "return CallFilter();");
        // Type "R" shows select-all and gives the select column 10% width. Any other value hides
        // it at zero width.
        if (Request.QueryString["type"] == "R")
        {
            chkSelectAll.Visible = true;
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(10);
        }
        else
        {
            chkSelectAll.Visible = false;
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(0);
        }
    }
    /// <summary>
    /// The grid raises this whenever it needs data, including after Rebind.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("Impairment");
        DataTable dt = new DataTable();
        Hashtable htfilter = new Hashtable();
        htfilter["Type"] = "ImpairmentList";

        if (hdnSubFilter.Value == "1")
        {
            // Passes the session table as the filter. If Session["Reports"] is empty, the cast
            // gives null.
            dt = obj.SelectData((Hashtable)Session["Reports"]);

        }
        else
        {
            dt = obj.SelectData(htfilter);
        }
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Deletes only the first selected row, even when several are selected.
        if (e.Item.CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable htDelete = new Hashtable();
            htDelete["parenttype"] = "Asset";
            htDelete["Type"] = "ImpairmentDelete";
            htDelete["modnum"] = "03";
            GridItem dataItem = dgData.SelectedItems[0];
            // Builds a quoted literal from cells 4 and 5, so the column order matters. Quotes in
            // the remarks are doubled, e.g. O'Neil becomes O''Neil.
            htDelete["typename"] = "'Write off date " + dataItem.Cells[4].Text + " and Remarks " + dataItem.Cells[5].Text.Replace("'", "''") + "'";
            FamsData obj = (FamsData)GetInstance.GetClass("Impairment");
            FieldNames.Impairment Fields = new FieldNames.Impairment();

            // The key is read from DataKeyValues at the row's item index, using the first client
            // data key name.
            Fields.Imp_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

            htDelete["ImpID"] = Fields.Imp_Pid;
            int retvalue = obj.DeleteData(htDelete);
            // Rebinds and logs only when DeleteData reports more than zero. The same hashtable is
            // passed to the log.
            if (retvalue > 0)
            {
                dgData.Rebind();
                FamsData objTrack = (FamsData)GetInstance.GetClass("TrackChanges");
                objTrack.InsertData(htDelete);
            }
        }
    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {

        // Requires the grid to render a command item holding RadToolBar1.
        GridCommandItem commandItem = (GridCommandItem)dgData.MasterTableView.GetItems(GridItemType.CommandItem)[0];

        RadToolBar toolbar = (RadToolBar)commandItem.FindControl("RadToolBar1");
        RadToolBarButton reportButton = (RadToolBarButton)(toolbar.FindItemByValue("dropdown"));
        DropDownList ddlReportType = (DropDownList)(reportButton.FindControl("ddlReportType"));
        Hashtable htSelRecords = new Hashtable();
        if (Session["Reports"] != null)
        {
            htSelRecords = (Hashtable)Session["Reports"];
        }
        string filterids = hdnFilterIds.Value;
        htSelRecords["type"] = "impairment";

        string split = ddlReportType.SelectedItem.Value.ToString();
        // The value is a file name such as "xxImpairment_With_Details.rpt", whose second '_' part
        // is "With". A name without '_' makes repname[1] throw.
        string[] repname = split.Split('_');


        if (repname[1] == "With")
        {
            htSelRecords["reptype"] = "WithDetails";
            htSelRecords["repname"] = ddlReportType.SelectedItem.Value;
            // hdnFilterIds must hold four '|' parts: filter IDs, book, amount and amount in words.
            string[] strSplitCommonFilter = filterids.Split('|');
            htSelRecords["commonfilterids"] = strSplitCommonFilter[0];
            htSelRecords["book"] = strSplitCommonFilter[1];
            htSelRecords["amount"] = strSplitCommonFilter[2];
            htSelRecords["amountinwords"] = strSplitCommonFilter[3];
            hdnClose.Value = "1";
        }
        else if (repname[1] == "Without")
        {
            // Uses fixed values here and sets hdnClose to "2" rather than "1". Any other second
            // part sets neither reptype nor hdnClose.
            htSelRecords["amountinwords"] = "Actual";
            htSelRecords["amount"] = 1;

            htSelRecords["reptype"] = "WithoutDetails";
            htSelRecords["repname"] = ddlReportType.SelectedItem.Value;
            hdnClose.Value = "2";
        }
        // Joins the keys of the selected rows, e.g. keys 4 and 9 give "4,9", and stores "0" when
        // nothing is selected.
        if (chkSelectAll.Checked != true)
        {
            string getprint = "";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                getprint += Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                if (i < dgData.SelectedItems.Count - 1)
                    getprint += ",";
            }
            if (getprint.Length > 0)
                htSelRecords["subfilterids"] = getprint;
            else
                htSelRecords["subfilterids"] = "0";

        }
        else
        {

            // With select-all ticked, the key is removed so a selection left earlier in the shared
            // table does not apply.
            if (htSelRecords.Contains("subfilterids"))
                htSelRecords.Remove("subfilterids");
        }

        Session["Reports"] = htSelRecords;

    }
    /// <summary>
    /// Adds each .rpt file whose name, from the third character on, starts with reptype, ignoring
    /// case. The text is the part after the first '_', with ".rpt" dropped and '_' turned into
    /// spaces. For example, "xxImpairment_With_Details.rpt" shows as "With Details", with the full
    /// file name as its value.
    /// </summary>
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();
        int i = reptype.Length;
        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(Server.MapPath("") + "\\Reports");
        System.IO.FileSystemInfo[] files = dir.GetFiles("*.rpt");
        foreach (System.IO.FileSystemInfo f in files)
        {
            // The length check keeps Substring from throwing on short names.
            if (f.Name.Length >= 2 + i && f.Name.Substring(2, i).ToLower() == reptype.ToLower())
            {
                string text = f.Name.Substring(f.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem item = new ListItem(text, f.Name);
                ddlReportType.Items.Add(item);
            }
        }
    }
}
