/*
 * Lists asset verification records in a Telerik grid, with text search, a report picker in the
 * grid toolbar and deletion of the selected record. BindGrid builds a pipe-delimited query string
 * from the search box and match mode. When hdnSubFilter is "1" it passes the Session["Reports"]
 * hashtable instead. Both paths go to the "AssetVerification" data class and set the grid's data
 * source. btnSetSession_Click fills that same Session["Reports"] hashtable with report type, file
 * name and selected ids, so report generation and sub-filtered binding share it. Type "R" shows a
 * select column and a select-all box.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Telerik.Web.UI;
using ViewStateToFS;

public partial class AssetVerification : BasePageViewState
{
    /// <summary>
    /// Returns the raw "type" query value, or null when it is absent.
    /// </summary>
    public string PageType
    {
        get
        {
            return Request.QueryString["type"];
        }
    }
    /// <summary>
    /// Finds the report drop-down nested in the toolbar's "dropdown" button and fills it with
    /// verification reports through LoadReports.
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {
        RadToolBar toolbar = (RadToolBar)sender;
        RadToolBarButton dropdownbutton = (RadToolBarButton)toolbar.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)dropdownbutton.FindControl("ddlReportType");
        LoadReports("verification", ddlReportType);
    
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        btnFilter.Attributes.Add("onclick", "return CallFilter();");
        // Runs on every request, so the select column width and checkbox visibility are reapplied
        // after each postback. Type "R" gets a 10% column; any other type collapses it to 0%.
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
        // Later bindings come through dgData_NeedDataSource whenever the grid asks for data.
        if (!IsPostBack)
        {
            BindGrid();

        }
    }
    /// <summary>
    /// The grid raises this when it needs data, for example after Rebind.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        string RetrieveQuery = "";
        string code = "";
        if (txtSearch.Text != "")
        {
            // The text goes through StrDBSafe before it is split on ';' into separate terms.
            code = Conversion.C.StrDBSafe(txtSearch.Text);
            string crit1 = ddlSearch.SelectedValue;
            string[] crit = code.Split(';');

            code = "";

            // Each non-empty term is quoted and given wildcards by ddlSearch: "0" is exact, "1"
            // starts-with, "2" contains, "3" ends-with. Terms are joined with ';'. For example,
            // "A1;;B2" in mode "1" splits to A1, empty, B2; the empty one is skipped, giving
            // 'A1%';'B2%';. Any other mode value adds nothing.
            for (int pos = 0; pos < crit.GetLength(0); pos++)
            {
                if (crit[pos] != "")
                {

                    if (crit1 == "0")
                    {
                        code = code + "'" + crit[pos] + "';";
                    }
                    if (crit1 == "1")
                    {
                        code = code + "'" + crit[pos] + "%';";
                    }
                    if (crit1 == "2")
                    {
                        code = code + "'%" + crit[pos] + "%';";
                    }
                    if (crit1 == "3")
                    {
                        code = code + "'%" + crit[pos] + "';";
                    }
                }
            }
            // Drops the trailing ';'. If every term was empty, code stays "" and the query ends in
            // "codefilter|".
            if (code.Length > 0)
            {
                code = code.Substring(0, code.Length - 1);
            }
            RetrieveQuery = "AssetVerification|codefilter|" + code;
        }
        else
        {
            RetrieveQuery = "AssetVerification|all";
        }
        FamsData fdat = (FamsData)GetInstance.GetClass("AssetVerification");
        DataTable dtbl = new DataTable();
        FieldNames.AssetVerification cmp = new FieldNames.AssetVerification();
        // When hdnSubFilter is "1", the search query built above is ignored and the session
        // hashtable decides what is selected.
        if (hdnSubFilter.Value == "1")
        {
            dtbl = fdat.SelectData((Hashtable)Session["Reports"]);
        }
        else 
        {
            dtbl = fdat.SelectData(RetrieveQuery);
        }
        // A null result leaves the previous data source in place.
        if (dtbl != null)
        {
            dgData.DataSource = dtbl;
        }
    }
    /// <summary>
    /// The "D" command deletes the record behind the first selected row and logs it to
    /// TrackChanges.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable htForTrackChg = new Hashtable();
            htForTrackChg["parenttype"] = "Asset";
            htForTrackChg["typem"] = "Verification";
            htForTrackChg["modnum"] = "03";

            // Needs at least one selected row; only the first one is used.
            GridItem gi = dgData.SelectedItems[0];

            htForTrackChg["typename"] = "'Verification Date "+gi.Cells[4].Text+"'";

            FamsData fdat = (FamsData)GetInstance.GetClass("AssetVerification");
            FieldNames.AssetVerification verification = new FieldNames.AssetVerification();

            // The key is looked up in DataKeyValues by the row's ItemIndex, under the first name
            // in ClientDataKeyNames.
            verification.AssetVerification_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

            int result = fdat.DeleteData(verification);

            // The grid is rebound and the deletion tracked only when DeleteData returns a positive
            // count.
            if (result > 0)
            {
                dgData.Rebind();
                FamsData fdataChg = (FamsData)GetInstance.GetClass("TrackChanges");
                fdataChg.InsertData (htForTrackChg);
            }
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        hdnFilterIds.Value = "";
        BindGrid();
    }
    /// <summary>
    /// Updates the existing Session["Reports"] hashtable in place, or a new one if there is none.
    /// hdnClose then tells the client which report mode was chosen.
    /// </summary>
    protected void btnSetSession_Click(object sender, EventArgs e)
    {

        RadToolBar tbar = (RadToolBar)dgData.MasterTableView.GetItems(new GridItemType[1] { GridItemType.CommandItem })[0].FindControl("RadToolBar1");
        RadToolBarButton dropdownbutton = (RadToolBarButton)tbar.FindItemByValue("dropdown");
        DropDownList ddlGenerate = (DropDownList)dropdownbutton.FindControl("ddlReportType");
        Hashtable htRepSession = new Hashtable();

        if (Session["Reports"] != null)
        {
            htRepSession = ((Hashtable)Session["Reports"]);
        }

        string reportParam = hdnFilterIds.Value;

        htRepSession["type"] = "verification";

        // The second '_'-separated part of the report file name picks the mode. For example,
        // "01verification_With_Details.rpt" splits into name[1] = "With".
        string fileName = Conversion.C.Str(ddlGenerate.SelectedItem.Value);

        string[] name = fileName.Split('_');

        if (name[1] == "With")
        {
            htRepSession["reptype"] = "WithDetails";
            htRepSession["repname"] = ddlGenerate.SelectedItem.Value;

            // hdnFilterIds must hold four '|'-separated parts, in this order: filter ids, book,
            // amount and amount in words.
            string[] repParam = reportParam.Split('|');
            htRepSession["commonfilterids"] = repParam[0];
            htRepSession["book"] = repParam[1];
            htRepSession["amount"] = repParam[2];
            htRepSession["amountinwords"] = repParam[3];
            hdnClose.Value = "1";
        }
        else if (name[1] == "Without")
        {
            // "Without" fixes the amount and its wording. It leaves commonfilterids and book
            // alone, so they keep any earlier value in the shared hashtable.
            htRepSession["amountinwords"] = "Actual";
            htRepSession["amount"] = 1;
            htRepSession["reptype"] = "WithoutDetails";
            htRepSession["repname"] = ddlGenerate.SelectedItem.Value;
            hdnClose.Value = "2";
        }


        // The data key of each selected row is joined with commas, giving "0" when no row is
        // selected. With select-all checked, the key is removed so the report is not limited to
        // chosen rows.
        if (!chkSelectAll.Checked)
        {
            string ids = "";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                ids += Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                if (i != (dgData.SelectedItems.Count - 1))
                {
                    ids += ",";
                }
            }
            if (ids.Length > 0)
            {
                htRepSession["subfilterids"] = ids;
            }
            else
            {
                htRepSession["subfilterids"] = "0";
            }
        }
        else
        {
            if (htRepSession.Contains("subfilterids"))
                htRepSession.Remove("subfilterids"); 
        }
        Session["Reports"] = htRepSession;
    }
    /// <summary>
    /// Lists the .rpt files in the Reports folder whose name, from the third character, starts with
    /// reptype, ignoring case. The length check keeps Substring(2, len) in range. For
    /// "01verification_With_Details.rpt", the text is everything after the first '_' with ".rpt"
    /// dropped and '_' turned to spaces, giving "With Details". The item value is the full file
    /// name.
    /// </summary>
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();

        int len = reptype.Length;
        DirectoryInfo dir = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] info = dir.GetFiles("*.rpt");
        foreach (FileSystemInfo f in info)
        {
            if (f.Name.Length >= (len + 2))
            {
                if (f.Name.Substring(2, len).ToLower() == reptype.ToLower())
                {
                    string filetext = f.Name.Substring(f.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                    ListItem liNew = new ListItem(filetext, f.Name);
                    ddlReportType.Items.Add(liNew);
                }
            }
        }
    }


}
