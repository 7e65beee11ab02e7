/*
 * Lists asset AMC records in a Telerik grid and lets the user search them, delete one, and pick a
 * Crystal report. BindGrid builds a search filter from the text box and match mode, unless
 * hdnSubFilter is "1"; in that case it filters by the Hashtable stored in Session["Reports"].
 * btnSetSession_Click fills that Hashtable from the chosen report, the hidden filter ids and the
 * grid selection. LoadReports fills the report list from .rpt files. Deletes are logged through
 * TrackChanges.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Security;
using System.IO;
using System.Data;
using Telerik.Web.UI;
using System.Web.Services;
using System.Collections.Generic;
using System.Resources;
public partial class AssetAmc : ViewStateToFS.BasePageViewState
{
    DAL.DataTier dtr = new DAL.DataTier();
    //*************************************************************          
    public string PageType { get { return Request.QueryString["type"]; } }
    /// <summary>
    /// Toolbar init handler: finds the report drop-down inside the "dropdown" toolbar item and
    /// fills it with the AMC reports.
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {
        RadToolBar radToolBar = (RadToolBar)sender;
        RadToolBarButton item = (RadToolBarButton)radToolBar.FindItemByValue("dropdown");
        DropDownList ddlReport = (DropDownList)item.FindControl("ddlReportType");
        LoadReports("AMC", ddlReport);
    }

    //*************************************************************        
    protected void Page_Load(object sender, System.EventArgs e)
    {
        
        btnFilter.Attributes.Add("onclick", "return CallFilter();");

        // Only in "R" mode are the select-all box and a 10% wide selection column shown; otherwise
        // the column width is 0.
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
        if (!IsPostBack)
        {
            // Binds directly on first load; later refreshes come through NeedDataSource.
            BindGrid();
            ViewState["sort"] = "";
        }
    }
    //*************************************************************        
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    //*************************************************************   
    public void BindGrid()
    {
        // Search text is split on ';' and each term is quoted. The match mode picks where the %
        // wildcards go: 0 exact, 1 starts with, 2 contains, 3 ends with.
        string strFilter = "";
        string strFilter1 = "";
        if ((txtSearch.Text != ""))
            {
                // Backslashes and single quotes are doubled before the text is split, so each term
                // stays inside the quotes added below.
                strFilter1 = Conversion.C.StrDBSafe(txtSearch.Text);
                string ddlfilter = ddlSearch.SelectedValue;
                string[] myarr = strFilter1.Split(Convert.ToChar(";"));
                strFilter1 = "";
                for (int i = 0; i < myarr.GetLength(0); i++)
                {
                    // Empty terms, as in "AB;;CD", are skipped. A match mode outside 0–3 adds
                    // nothing, which leaves "codefilter|".
                    if (myarr[i] != "")
                  {

                    if (ddlfilter == "0")
                    {
                        strFilter1 = strFilter1 + "'" + myarr[i] + "';";
                    }
                    else if (ddlfilter == "1")
                    {
                        strFilter1 = strFilter1 + "'" + myarr[i] + "%';";
                    }
                    else if (ddlfilter == "2")
                    {
                        strFilter1 = strFilter1 + "'%" + myarr[i] + "%';";
                    }
                    else if (ddlfilter == "3")
                    {
                        strFilter1 = strFilter1 + "'%" + myarr[i] + "';";
                    }

                }
                }
                // Removes the last ';'. For example, "AB;CD" in mode 1 gives "'AB%';'CD%';", which
                // becomes "codefilter|'AB%';'CD%'".
                if (strFilter1.Length > 0)
                {
                    strFilter1 = strFilter1.Substring(0, strFilter1.Length - 1);
                }
                strFilter = "codefilter|" + strFilter1;
            }
            else
            {
                // With no search text, "all" asks for every record.
                strFilter = "all";
            }
        


        FamsData dc = (FamsData)GetInstance.GetClass("MstAssetAmc");
        FieldNames.AssetAmc fc = new FieldNames.AssetAmc();
        DataTable dt = new DataTable();
        // When hdnSubFilter is "1", the stored report Hashtable replaces the search filter.
        if (hdnSubFilter.Value == "1")
        {
            dt = dc.SelectData((Hashtable)Session["Reports"]);
        }
        else
        {
            dt = dc.SelectData(strFilter);
        }      
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
            // Deletes only the first selected row, keyed by the grid's first client data key.
            if ((((RadToolBarButton)e.Item).CommandName == "D"))
            {
                Hashtable ht = new Hashtable();
                ht["parenttype"] = "Asset";
                ht["typem"] = "Asset AMC";
                ht["modnum"] = "07";
                ht["modtype"] = "deleted";
                // Without a selection, a message is shown and nothing is deleted.
                if (dgData.SelectedItems.Count == 0)
                {
                    DisplayMessage.ShowMessage(DisplayMessage.message.OnlyMessageBox, "Please select a record to delete...", "");
                    return;
                }
                GridItem gitem = dgData.SelectedItems[0];
                // The tracking name is built from grid cell 3 before the delete.
                ht["typename"] = ("Doc No " + gitem.Cells[3].Text);
            FamsData dc = (FamsData)GetInstance.GetClass("MstAssetAmc");
            FieldNames.AssetAmc fc = new FieldNames.AssetAmc();
            
            fc.AssetAmc_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            int retval = dc.DeleteData(fc);         
            //********************************
                if (retval > 0)
                {
                    dgData.Rebind();
                    //********** Tracking Changes
                    FamsData dct = (FamsData)GetInstance.GetClass("TrackChanges");
                    // The deleted id is logged as entityid with module "07", only if DeleteData
                    // returned more than zero.
                    ht["entityid"] = fc.AssetAmc_Pid;
                    dct.InsertData(ht);
                    //********** Tracking Changes
                }
            }
    }  
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Clears the stored filter ids before refreshing the grid.
        hdnFilterIds.Value = "";
        dgData.Rebind();
    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        // Finds the report drop-down in the grid's command toolbar, since it lives inside a
        // template.
        GridTableView tabledView = dgData.MasterTableView;
        GridCommandItem commandItem = (GridCommandItem)tabledView.GetItems(GridItemType.CommandItem)[0];
        RadToolBar RadToolBar1 = (RadToolBar)commandItem.FindControl("RadToolBar1");
        RadToolBarButton dropDowns1 = (RadToolBarButton)RadToolBar1.FindItemByValue("dropdown");
        DropDownList ddlReport = (DropDownList)dropDowns1.FindControl("ddlReportType");
        Hashtable htab = new Hashtable();
        // Reuses any existing report Hashtable, so keys not set below keep their earlier values.
        if (Session["Reports"] != null)
        {
            htab = (Hashtable)Session["Reports"];
        }
        string strfilterids = hdnFilterIds.Value;
        htab["type"] = "amc";
        string s = Conversion.C.Str(ddlReport.SelectedItem.Value);
        // The second underscore-separated part of the report value selects "With" or "Without"
        // details.
        string[] arr = s.Split("_".ToCharArray());
        if (arr[1] == "With")
        {
            // hdnFilterIds is expected to hold four '|'-separated parts: filter ids, book, amount
            // and amount in words.
            string[] spstrfilterids = strfilterids.Split("|".ToCharArray());
            htab["commonfilterids"] = spstrfilterids[0];
            htab["book"] = spstrfilterids[1];
            htab["amount"] = spstrfilterids[2];
            htab["amountinwords"] = spstrfilterids[3];
            htab["reptype"] = "WithDetails";
            htab["repname"] = ddlReport.SelectedItem.Value;
            // hdnClose is "1" for the detailed report and "2" for the one without details.
            hdnClose.Value = "1";
        }
        else if (arr[1] == "Without")
        {
            htab["amountinwords"] = "Actual";
            htab["amount"] = 1;
            htab["reptype"] = "WithoutDetails";
            htab["repname"] = ddlReport.SelectedItem.Value;
            hdnClose.Value = "2";
        }
        // Without select-all, the selected keys are joined with commas, or "0" if none are
        // selected. With select-all, any earlier subfilterids key is removed so the report is not
        // limited to an old selection.
        if (!(chkSelectAll.Checked))
        {
            string strvalues = "";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                strvalues = strvalues
                            + Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                if (i < dgData.SelectedItems.Count - 1)
                    strvalues = strvalues + ",";

            }
            if (strvalues.Length > 0)
            {
                htab["subfilterids"] = strvalues;
            }
            else
            {
                htab["subfilterids"] = "0";
            }
        }
        else
        {
            if (htab.Contains("subfilterids"))
            {
                htab.Remove("subfilterids");
            }
        }
        Session["Reports"] = htab;
    }
    /// <summary>
    /// Fills a drop-down with the .rpt files in the Reports folder whose name, from index 2, starts
    /// with reptype, ignoring case.
    /// </summary>
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();
        int len = reptype.Length;
        System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(Server.MapPath("") + "\\Reports");
        System.IO.FileSystemInfo[] Files = Dir.GetFiles("*.rpt");
        foreach (System.IO.FileSystemInfo file in Files)
        {
            // Name created w.r.t CR_type_subtype_Report.rpt
            string t = file.Name.Substring(2, len).ToLower();
            if (file.Name.Substring(2, len).ToLower() == reptype.ToLower())
            {
                 // For a file named "CRAMC_Summary_List.rpt" with reptype "AMC", the text is
                 // "Summary List" and the value is the full file name.
                 string text1 = file.Name.Substring(file.Name.IndexOf("_")+1).Replace(".rpt", "").Replace("_", " ");
                ListItem item1 = new ListItem(text1, file.Name);
                ddlReportType.Items.Add(item1);
            }
        }
    }
}
