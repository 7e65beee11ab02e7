/*
 * Lists asset write-offs in a Telerik grid, filtered either by codes typed in the search box or by
 * a report filter kept in Session["Reports"], and lets the user delete a row or prepare a report
 * request. BindGrid builds the filter and is driven by the grid's NeedDataSource event, so Rebind
 * calls elsewhere re-run it. hdnSubFilter picks between the two filter sources: the search button
 * resets it to "0". btnSetSession_Click writes the report choice and selected ids into the same
 * Session["Reports"] hashtable that BindGrid reads back. Deletion is refused for locked periods,
 * and each successful delete is logged through the "TrackChanges" data class.
 */
using CarlosAg.ExcelXmlWriter;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

public partial class AssetWriteOff : ViewStateToFS.BasePageViewState
{
    public string PageType
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    /// <summary>
    /// Fills the report dropdown inside the toolbar's "dropdown" button with the .rpt files whose
    /// names match "writeoff".
    /// </summary>
    public void OnInittoolbar(object sender, EventArgs e)
    {

        RadToolBar rtb = (RadToolBar)sender;

        RadToolBarButton dropdown = (RadToolBarButton)rtb.FindItemByValue("dropdown");

        DropDownList ddlReportType = (DropDownList)dropdown.FindControl("ddlReportType");
        LoadReports("writeoff", ddlReportType);
    }


    /// <summary>
    /// Runs on every request. With type "R" the selection column and the select-all box are shown;
    /// any other type hides the box and collapses the column to zero width.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        btnFilter.Attributes.Add("onclick", "return CallFilter();");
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

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    /// <summary>
    /// Only assigns DataSource and does not call DataBind, because the grid binds on its own after
    /// NeedDataSource.
    /// </summary>
    public void BindGrid()
    {
        string filter = "";

        string code = "";
        string searchtype;

        if (txtSearch.Text != "")
        {
            // Backslashes and single quotes are doubled before the text is wrapped in quotes below,
            // so a quote typed in the search box stays inside its literal.
            code = Conversion.C.StrDBSafe(txtSearch.Text);
            searchtype = ddlSearch.SelectedValue;
            // Each ';'-separated code becomes one quoted pattern. For example, "A1;B2" with search
            // type "1" (starts with) gives "'A1%';'B2%'" once the trailing ';' is cut. Empty
            // pieces, and search types other than "0" to "3", add nothing.
            string[] arrCode = code.Split(';');
            code = "";
            for (int i = 0; i < arrCode.GetLength(0); i++)
            {
                if (arrCode[i] != "")
                {
                    if (searchtype == "0")
                    {
                        code += "'" + arrCode[i] + "';";
                    }
                    else if (searchtype == "1")
                    {
                        code += "'" + arrCode[i] + "%';";
                    }
                    else if (searchtype == "2")
                    {
                        code += "'%" + arrCode[i] + "%';";
                    }
                    else if (searchtype == "3")
                    {
                        code += "'%" + arrCode[i] + "';";
                    }
                }
            }
            if (code.Length > 0)
            {
                code = code.Substring(0, code.Length - 1);
            }
            // Text made only of separators, such as ";;", still takes this branch, with an empty
            // code list after "|codefilter|".
            filter = "AssetWriteoff" + "|codefilter|" + code;
        }
        else
        {
            filter = "AssetWriteoff" + "|all";
        }



        FamsData famsData = (FamsData)GetInstance.GetClass("AssetWriteOff");
        DataTable dt = new DataTable();
        // When hdnSubFilter is "1", the report filter stored in the session replaces the search
        // text completely.
        if (hdnSubFilter.Value == "1")
        {

            dt = famsData.SelectData((Hashtable)(Session["Reports"]));
        }
        else
        {
            dt = famsData.SelectData(filter);
        }

        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (e.Item.CommandName == "D")
        {
            // Change-log record, written only after the delete succeeds; quotes in the remarks are
            // doubled because the text is wrapped in single quotes.
            Hashtable htEmail = new Hashtable();
            htEmail["parenttype"] = "Asset";
            htEmail["typem"] = "Write off";
            htEmail["modnum"] = "03";
            GridItem gi;

            // Only the first selected row is deleted, even when several are selected.
            if (dgData.SelectedItems.Count == 0)
            {
                return;
            }
            gi = dgData.SelectedItems[0];
            htEmail["typename"] = "'Write off date " + gi.Cells[4].Text + " and Remarks " + gi.Cells[5].Text.Replace("'", "''") + "'";

            // Cell 4 is passed as the period to test. Any row returned means the period is locked.
            if (checkPeriodLocked(gi.Cells[4].Text))
            {
                DisplayMessage.ShowMessage(DisplayMessage.MsgType.Warning, "Record cannot be deleted for the locked period...", "");
                return;
            }


            FamsData objFD = (FamsData)GetInstance.GetClass("AssetWriteOff");

            FieldNames.AssetWriteOff objFDN = new FieldNames.AssetWriteOff();


            // The primary key comes from the grid's data keys under the first client data key
            // name.
            objFDN.AssetWriteOff_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

            int rowsEffected;
            rowsEffected = objFD.DeleteData(objFDN);

            if (rowsEffected > 0)
            {
                dgData.Rebind();

                FamsData db1 = (FamsData)GetInstance.GetClass("TrackChanges");
                db1.InsertData(htEmail);
            }
        }
    }

    /// <summary>
    /// Returns true when the "PeriodLocked" query finds at least one row for the given period text.
    /// </summary>
    private bool checkPeriodLocked(string period)
    {
        FamsData objAO = (FamsData)GetInstance.GetClass("AssetWriteOff");

        DataTable dt = objAO.SelectData(period + "|PeriodLocked");

        if (dt.Rows.Count > 0)
        {
            return true;
        }

        return false;
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Switches BindGrid back to the search-text filter. Rebind then raises NeedDataSource.
        hdnSubFilter.Value = "0";
        dgData.Rebind();
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Telerik.Web.UI.GridTableView parentTableView = dgData.MasterTableView;

        Telerik.Web.UI.GridItem commandItem = (Telerik.Web.UI.GridItem)parentTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0];

        Telerik.Web.UI.RadToolBar rtb = (Telerik.Web.UI.RadToolBar)commandItem.FindControl("RadToolBar1");

        Telerik.Web.UI.RadToolBarButton dropdown = (Telerik.Web.UI.RadToolBarButton)rtb.FindItemByValue("dropdown");

        DropDownList ddlReportType = (DropDownList)dropdown.FindControl("ddlReportType");

        // An existing session hashtable is reused, so keys from earlier requests stay unless they
        // are overwritten or removed here.
        Hashtable ht = new Hashtable();

        if (Session["Reports"] != null)
        {
            ht = (Hashtable)Session["Reports"];

        }
        string filterid1;
        filterid1 = hdnFilterIds.Value;
        ht["type"] = "writeoff";
        // The selected value is the report file name. The part after its first '_' chooses the
        // branch.
        string[] arrDetails = ddlReportType.SelectedItem.Value.ToString().Split('_');
        if (arrDetails[1] == "With")
        {
            ht["reptype"] = "WithDetails";
            ht["repname"] = ddlReportType.SelectedItem.Value;

            // hdnFilterIds is expected to hold at least four '|'-separated parts, in this order:
            // common filter ids, book, amount and amount in words.
            string[] filteridsarr = filterid1.Split('|');
            ht["commonfilterids"] = filteridsarr[0];
            ht["book"] = filteridsarr[1];

            ht["amount"] = filteridsarr[2];
            ht["amountinwords"] = filteridsarr[3];

            hdnClose.Value = "1";
        }
        else if (arrDetails[1] == "Without")
        {
            ht["amountinwords"] = "Actual";
            ht["amount"] = 1;
            ht["reptype"] = "WithoutDetails";
            ht["repname"] = ddlReportType.SelectedItem.Value;
            hdnClose.Value = "2";
        }

        // Without select-all, the chosen rows' keys are joined with commas, and "0" is stored when
        // none are selected. With select-all the key is removed so that no id restriction applies.
        if (chkSelectAll.Checked == false)
        {
            string ids = "";

            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                ids += Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

                if (i < dgData.SelectedItems.Count - 1)
                {
                    ids += ",";
                }
            }
            if (ids.Length > 0)
            {
                ht["subfilterids"] = ids;
            }
            else
            {
                ht["subfilterids"] = "0";
            }
        }
        else
        {
            if (ht.Contains("subfilterids"))
            {
                ht.Remove("subfilterids");
            }
        }
        Session["Reports"] = ht;
    }
    /// <summary>
    /// Lists .rpt files from the Reports folder under the page's path. A file is kept when the
    /// characters starting at index 2, as many as reptype has, match reptype in any case. For
    /// example, "01writeoff_With_Details.rpt" shows as "With Details", and its full name is the
    /// item value.
    /// </summary>
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();
        int count;
        count = reptype.Length;
        DirectoryInfo reportdirectory = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] files = reportdirectory.GetFiles("*.rpt");
        foreach (FileSystemInfo reportfile in files)
        {
            if (reportfile.Name.Substring(2, count).ToLower() == reptype.ToLower())
            {
                string name = reportfile.Name.Substring(reportfile.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem l = new ListItem(name, reportfile.Name);
                ddlReportType.Items.Add(l);
            }
        }
    }
}
