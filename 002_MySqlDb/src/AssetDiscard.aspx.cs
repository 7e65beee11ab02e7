/*
 * Lists asset discard records in a Telerik grid, filtered either by a semicolon-separated code
 * search or by report settings kept in Session["Reports"]. The grid pulls its data through
 * dgData_NeedDataSource and BindGrid, so search and delete only call Rebind. A delete first checks
 * whether the row's discard date falls in a locked period, then deletes and writes a TrackChanges
 * entry. For printing, LoadReports fills the toolbar's report list from .rpt files, and
 * btnSetSession_Click stores the chosen report and selected ids in Session["Reports"], which
 * BindGrid also reads when hdnSubFilter is 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using msg;
using Telerik.Web.UI;
using System.IO;

public partial class AssetDiscard : ViewStateToFS.BasePageViewState
{

    #region Properties
    public String PageType
    {
        get
        {
            return Request.QueryString["type"];
        }
    }
    #endregion
    #region Event Handlers
    /// <summary>
    /// Runs each time the toolbar is initialised, so the report list is rebuilt from the Reports
    /// folder with the prefix discard.
    /// </summary>
    public void OnInittoolbar(Object sender, EventArgs e)
    {
        RadToolBar rtb = (RadToolBar)sender;

        RadToolBarButton rtbChk = (RadToolBarButton)rtb.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)rtbChk.FindControl("ddlReportType");

        LoadReports("discard", ddlReportType);
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        btnFilter.Attributes.Add("onclick", "return CallFilter('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["type"]) + "');");
        // Type R shows the select-all box and gives the selection column a tenth of the grid
        // width; any other type hides the box and sets that width to zero.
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
    #endregion

    #region Functions
    public void BindGrid()
    {
        string filtercondition = "";
        string result = "";
        string[] arrFilterData;
        // Each non-empty piece of the search text becomes a quoted pattern: mode 0 exact, 1 starts
        // with, 2 contains, 3 ends with, using SQL % wildcards. For input A1;;B2 with mode 1 the
        // loop builds 'A1%';'B2%'; and the final semicolon is then cut, giving 'A1%';'B2%'.
        if (txtSearch.Text != "")
        {
            result = Conversion.C.StrDBSafe(txtSearch.Text);
            String selectedfilter = ddlSearch.SelectedValue;
            arrFilterData = result.Split(new char[] { ';' });
            result = "";
            for (int rights = 0; rights < arrFilterData.GetLength(0); rights++)
            {
                if (arrFilterData[rights] != "")
                {
                    if (selectedfilter == "0")
                    {
                        result = result + "'" + arrFilterData[rights] + "';";
                    }
                    else if (selectedfilter == "1")
                    {
                        result = result + "'" + arrFilterData[rights] + "%';";


                    }
                    else if (selectedfilter == "2")
                    {
                        result = result + "'%" + arrFilterData[rights] + "%';";

                    }
                    else if (selectedfilter == "3")
                    {
                        result = result + "'%" + arrFilterData[rights] + "';";
                    }
                }
            }
            if (result.Length > 0)
            {
                result = result.Substring(0, result.Length - 1);
            }
            filtercondition = "AssetSales|codefilter|" + result;
        }
        else
        {
            filtercondition = "AssetSales|all";
        }

        FamsData famsData = (FamsData)GetInstance.GetClass("AssetDiscard");
        FieldNames.AssetDiscard c = new FieldNames.AssetDiscard();
        DataTable dt = new DataTable();
        // A value of 1 switches to the Session["Reports"] hashtable built by btnSetSession_Click
        // and ignores the search text.
        if (hdnSubFilter.Value == "1")
        {
            dt = famsData.SelectData((Hashtable)Session["Reports"]);
        }
        else
        {
            dt = famsData.SelectData(filtercondition);
        }



        // Only the data source is set here; because this runs from NeedDataSource, the grid binds
        // it itself.
        dgData.DataSource = dt;

    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        #region Delete Item
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            // Audit record passed to TrackChanges after a successful delete; typename quotes the
            // discard date and the remarks, with single quotes in the remarks doubled.
            Hashtable htddl = new Hashtable();
            htddl["parenttype"] = "Asset";
            htddl["typem"] = "Discard";
            htddl["modnum"] = "03";
            if (dgData.SelectedItems.Count == 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.message.OnlyMessageBox, "Please select a record to delete...", "");
                return;
            }
            // Only the first selected row is deleted, and its cells 3 and 4 are read as the
            // discard date and remarks.
            GridItem str = dgData.SelectedItems[0];
            htddl["typename"] = "'Discard date " + str.Cells[3].Text + " and Remarks " + str.Cells[4].Text.Replace("'", "''") + "'";


            // checking voucher is locked or not
            if (checkPeriodLocked(str.Cells[3].Text))
            {
                // The period counts as locked when checkPeriodLocked finds any row for this row's
                // date.
                DisplayMessage.ShowMessage(DisplayMessage.message.OnlyMessageBox, "Record cannot be deleted for the locked period...", "");
                return;

            }

            FamsData d = (FamsData)GetInstance.GetClass("AssetDiscard");
            FieldNames.AssetDiscard c = new FieldNames.AssetDiscard();

            // The primary key comes from the grid's data keys for the selected row, under the
            // first client data key name.
            c.AssetDiscard_Pid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            int iResult = d.DeleteData(c);
            // The grid is refreshed and the audit row written only when the delete reports at
            // least one affected row.
            if (iResult > 0)
            {
                dgData.Rebind();
                FamsData dd = (FamsData)GetInstance.GetClass("TrackChanges");
                int iResult1 = dd.InsertData(htddl);

            }
        }
        #endregion Delete Mode
    }

    #region Validation Functions

    // check voucher is locked or not
    private bool checkPeriodLocked(string period)
    {
        // The lock lookup uses the AssetSale data class with the period text followed by
        // |PeriodLocked as its selector.
        FamsData fd = (FamsData)GetInstance.GetClass("AssetSale");
        DataTable dt = fd.SelectData(period + "|PeriodLocked");
        if (dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }


    #endregion
    protected void btnSearch_Click(object sender, EventArgs e)
    {

        hdnFilterIds.Value = "";
        dgData.Rebind();

    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        // to set session while Item is selected.
        GridCommandItem gci = (GridCommandItem)dgData.MasterTableView.GetItems(GridItemType.CommandItem)[0];
        RadToolBar rtb = (RadToolBar)gci.FindControl("RadToolBar1");

        RadToolBarButton rtbChk = (RadToolBarButton)rtb.FindItemByValue("dropdown");
        DropDownList ddlReportType = (DropDownList)rtbChk.FindControl("ddlReportType");

        Hashtable htHead = new Hashtable();


        // Existing report settings are reused, so any key not set below keeps its value from the
        // previous call.
        if (Session["Reports"] != null)
        {
            htHead = (Hashtable)Session["Reports"];
        }

        string samefilter = hdnFilterIds.Value;

        htHead["type"] = "discard";

        string repname = ddlReportType.SelectedItem.Value.ToString();

        // The report value is a file name such as 01discard_With_Details.rpt; its second
        // underscore-separated part, With or Without, picks the report kind, so the name needs at
        // least one underscore.
        string[] reportsplit = repname.Split('_');
        if (reportsplit[1] == "With")
        {

            htHead["reptype"] = "WithDetails";
            htHead["repname"] = ddlReportType.SelectedItem.Value;


            // hdnFilterIds must hold four |-separated parts, in this order: filter ids, book,
            // amount and amount in words.
            string[] valuessplit = samefilter.Split('|');
            htHead["commonfilterids"] = valuessplit[0];
            htHead["book"] = valuessplit[1];
            htHead["amount"] = valuessplit[2];
            htHead["amountinwords"] = valuessplit[3];

            htHead["reptype"] = "WithDetails";
            htHead["repname"] = ddlReportType.SelectedItem.Value;
            // hdnClose records which kind was chosen: 1 for With, 2 for Without.
            hdnClose.Value = "1";

        }
        else if (reportsplit[1] == "Without")
        {
            htHead["amountinwords"] = "Actual";
            htHead["amount"] = 1;
            htHead["reptype"] = "WithoutDetails";
            htHead["repname"] = ddlReportType.SelectedItem.Value;
            hdnClose.Value = "2";
        }



        // Without select-all, the selected rows' keys are joined with commas, or set to 0 when
        // nothing is selected; with select-all the key is removed so the report is not limited to
        // chosen rows.
        if (!chkSelectAll.Checked)
        {
            string selectedid = "";
            for (int j = 0; j < dgData.SelectedItems.Count; j++)
            {
                selectedid += Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[j].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                if (j < dgData.SelectedItems.Count - 1)
                {
                    selectedid += ",";
                }
            }
            if (selectedid.Length > 0)
            {
                htHead["subfilterids"] = selectedid;
            }
            else
            {
                htHead["subfilterids"] = "0";
            }
        }
        else
        {
            if (htHead.Contains("subfilterids"))
            {
                htHead.Remove("subfilterids");
            }
        }

        Session["Reports"] = htHead;
    }

    #region Utilities
    public void LoadReports(string reptype, DropDownList ddlReportType)
    {
        ddlReportType.Items.Clear();
        int len = reptype.Length;
        DirectoryInfo dirinfo = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] files = dirinfo.GetFiles("*.rpt");
        foreach (FileSystemInfo file in files)
        {
            file.Name.Substring(2, len).ToLower();
            // Matches files whose name, from the third character on and for the length of reptype,
            // equals reptype ignoring case. For 01discard_With_Details.rpt and reptype discard,
            // the item shows With Details and keeps the full file name as its value.
            if (file.Name.Substring(2, len).ToLower() == reptype.ToLower())
            {
                string Repname = file.Name.Substring(file.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem lst = new ListItem(Repname, file.Name);
                ddlReportType.Items.Add(lst);
            }
        }
    }
    #endregion

    #endregion
}
