/*
 * Lists asset splits in a Telerik grid and prepares the split report for the selected rows.
 * Page_Load shows the selection column only in type R. The toolbar's report drop-down is filled
 * from the .rpt files in the Reports folder when the toolbar initialises. btnSetSession_Click
 * merges the chosen report, the filter values from hdnFilterIds and the ids of the selected rows
 * into the "Reports" hashtable in session, and signals the result through hdnClose. The US toolbar
 * command sends the first selected split to the AssetSplit class and rebinds the grid.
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
using Telerik.Web.UI;
using FieldNames;
using System.Data.SqlClient;
using System.IO;

public partial class ViewSplit : ViewStateToFS.BasePageViewState
{
    public String PageType
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    public void OnInittoolbar(object sender, EventArgs e)
    {
        RadToolBar toolbar1 = (RadToolBar)sender;
        RadToolBarButton drpdwn = (RadToolBarButton)toolbar1.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)drpdwn.FindControl("ddlReportType");
        // The list is filled during toolbar initialisation, so it exists before the list's own
        // postback data and selection are applied.
        LoadReports("split", ddlReportType);
    }
  
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["type"] == "R")
        {
            // Only type R gives the selection column any width. In every other mode it is set to
            // zero percent and so is hidden.
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(10);           
        }
        else
        {
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(0);
        }

    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetSplit");
        DataTable dt = fd.SelectData("split");
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "US" && dgData.SelectedItems.Count > 0)
        {
            FamsData fd = (FamsData)GetInstance.GetClass("AssetSplit");
            FieldNames.AssetSplit assetsplit = new FieldNames.AssetSplit();
            // Only the first selected row is used; with no selection nothing is unsplit.
            assetsplit.AssetSplit_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            fd.InsertData(assetsplit);         
            dgData.Rebind();

        }
    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        
   
        // The toolbar lives inside the grid's command item, so it is found through the first
        // command item and not as a page field.
        GridCommandItem cmdItem = (GridCommandItem)dgData.MasterTableView.GetItems(GridItemType.CommandItem)[0];
        RadToolBar toolbar = (RadToolBar)cmdItem.FindControl("RadToolBar1");
        RadToolBarButton lbButton = (RadToolBarButton)toolbar.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)lbButton.FindControl("ddlReportType");
        
        Hashtable ht = new Hashtable();
        if(Session["Reports"]!=null)
        {
            // The existing session hashtable is reused, so keys that this method does not set keep
            // their earlier values.
            ht =(Hashtable)Session["Reports"];
        }
        string filterids = hdnFilterIds.Value;
        ht["type"] = "split";
        string val = ddlReportType.SelectedItem.Value.ToString();
        // The report value is a file name. For example, "01Split_With_Details.rpt" splits into
        // "01Split", "With" and "Details.rpt", so the second part picks the branch.
        string[] val1 = val.Split('_');
        
        if (val1[1] == "With")
        {
            ht["reptype"] = "WithDetails";
            ht["repname"] = ddlReportType.SelectedItem.Value;
            // hdnFilterIds must hold four pipe-separated parts, in this order: common filter ids,
            // book, amount and amount in words.
            string[] strids=filterids.Split('|');
            ht["commonfilterids"] = strids[0];
            ht["book"] = strids[1];
            ht["amount"] = strids[2];
            ht["amountinwords"] = strids[3];
            hdnClose.Value = "1";
        }
        else if (val1[1] == "Without")
        {
            ht["reptype"] = "WithoutDetails";
            ht["repname"] = ddlReportType.SelectedItem.Value;
            // Without details, fixed defaults replace the hidden-field filters: the amount is 1
            // and the words are "Actual".
            ht["amountinwords"] = "Actual";
            ht["amount"] = 1;
            hdnClose.Value = "2";
        }

        string splitIDs = "";
        for (int m = 0; m < dgData.SelectedItems.Count; m++)
        {
            // The data key of each selected row is joined with commas and no trailing comma, for
            // example "4,9".
            splitIDs += Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[m].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            if (m < dgData.SelectedItems.Count - 1)
                splitIDs += ",";
        }

        if (splitIDs.Length > 0)
        {
            ht["subfilterids"] = splitIDs;
        }
        else
        {
            // "0" is stored when nothing is selected, so the key is never empty.
            ht["subfilterids"] ="0";
        }
        
        Session["Reports"] = ht;
    }
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();
        int LenType = reptype.Length;
        DirectoryInfo di = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] smFiles = di.GetFiles("*.rpt");
        foreach (FileSystemInfo fi in smFiles)
        {
            // A file matches when its name, from the third character, starts with the report type,
            // compared ignoring case. "01Split_With_Details.rpt" matches "split".
            string s = fi.Name.Substring(2, LenType).ToLower();
            if (fi.Name.Substring(2, LenType).ToLower() == reptype.ToLower())
            {
                // The display text is the name after the first underscore, with ".rpt" removed and
                // underscores turned into spaces, for example "With Details". The full file name
                // is kept as the item value.
                string strText = fi.Name.Substring(fi.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem li = new ListItem(strText, fi.Name);
                ddlReportType.Items.Add(li);
            }
        }
    }
}
