/*
 * Shows change-log entries filtered first by a main type and then by a sub type, each chosen from
 * a dropdown. The data loads in a cascade: the main list is bound, its first real entry is
 * selected, the sub list is bound for it, its first real entry is selected, and the grid is bound.
 * Users for whom SetPermissions("A/E") is true also see controls to delete the entries of the
 * chosen types up to the date in txtUpTo.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Telerik.Web.UI;

public partial class TrackChanges : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The result shows or hides all of the delete controls.
        bool IsRights = this.SetPermissions("A/E");
        lblDelete.Visible = IsRights;
        txtUpTo.Visible = IsRights;
        Button1.Visible = IsRights;
        btnDelete.Visible = IsRights;

        // The calendar writes into txtUpTo through its rendered client ID in dd-mm-yyyy form.
        // Returning false stops the postback.
        Button1.Attributes.Add("onclick", "g_Calendar.show(event,'ctl00_ContentPlaceHolder1_txtUpTo',false,'dd-mm-yyyy','','','no');return false;");

        if (!(IsPostBack))
        {
            LoadDdl("main");
            ViewState["sort"] = "";
            LoadGrid();
        }
    }
    public void LoadGrid()
    {
        LoadDdl("main");
        EventArgs e = new EventArgs();
        // Index 0 is the "Select Main" placeholder, so a count above 1 means a real entry exists
        // to select.
        if (ddlMainMenu.Items.Count > 1)
        {
            ddlMainMenu.SelectedIndex = 1;
            ddlMainMenu_SelectedIndexChanged(ddlMainMenu, e);
        }
    }
    public void LoadDdl(string type)
    {
        FamsData obj = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = new DataTable();
        if (type == "main")
        {
            dt = obj.SelectData("TrackMaster");
            ddlMainMenu.DataSource = dt;
            ddlMainMenu.DataTextField = Conversion.C.Str(dt.Columns["parenttype"]);
            ddlMainMenu.DataValueField = Conversion.C.Str(dt.Columns["parenttype"]);
            ddlMainMenu.DataBind();
            ListItem li = new ListItem("Select Main", "0");
            ddlMainMenu.Items.Insert(0, li);
        }
        else if (type == "sub")
        {
            // The key is "TrackType|" plus the main text, e.g. "TrackType|Master".
            dt = obj.SelectData("TrackType|" + ddlMainMenu.SelectedItem.Text);
            ddlSubMenu.DataSource = dt;
            ddlSubMenu.DataTextField = Conversion.C.Str(dt.Columns["typem"]);
            ddlSubMenu.DataValueField = Conversion.C.Str(dt.Columns["typem"]);
            ddlSubMenu.DataBind();

            ListItem li = new ListItem("Select Submenu", "0");
            ddlSubMenu.Items.Insert(0, li);
        }
    }
    protected void ddlMainMenu_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadDdl("sub");
        // The same placeholder rule applies: index 1 is the first real submenu entry.
        if (ddlSubMenu.Items.Count > 1)
        {
            ddlSubMenu.SelectedIndex = 1;
            EventArgs e1 = new EventArgs();
            ddlSubMenu_SelectedIndexChanged(ddlSubMenu, e1);
        }
    }
    protected void ddlSubMenu_SelectedIndexChanged(object sender, EventArgs e)
    {
        BindGrid();
        dgData.Rebind();

    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        Hashtable ht = new Hashtable();
        // Before the submenu is bound, the list is empty and null is passed. After binding, the
        // placeholder text can be passed when no real entry is selected.
        if (ddlSubMenu.Items.Count > 0)
        {
            ht["value"] = ddlSubMenu.SelectedItem.Text;
        }
        else
        {
            ht["value"] = null;
        }
        FamsData obj = (FamsData)GetInstance.GetClass("TrackChanges");
        DataTable dt = obj.SelectData(ht);
        dgData.DataSource = dt;
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        FamsData obj = (FamsData)GetInstance.GetClass("TrackChanges");
        // The key is "main|sub|upto" built from the two dropdown texts and txtUpTo. The grid is
        // refreshed through the submenu handler only when rows are deleted, and is rebound in
        // either case.
        int retvalue = obj.DeleteData(ddlMainMenu.SelectedItem.Text + "|" + ddlSubMenu.SelectedItem.Text + "|" + txtUpTo.Text);
        if (retvalue > 0)
        {
            EventArgs e1 = new EventArgs();
            ddlSubMenu_SelectedIndexChanged(ddlSubMenu, e1);
        }
        dgData.Rebind();
    }
}
