/*
 * Lists reminder records in a Telerik grid, with one tab per reminder type plus an Attended tab.
 * Each tab's bind method sets column headers and panel visibility, calls GetRecords with its type
 * code to set the grid's data source and learn whether rows exist, sets the toolbar from that, and
 * stores its code in hdnWildCard. The grid's NeedDataSource handler calls WildCard, which reads
 * hdnWildCard back and reruns the matching bind method, so every Rebind requeries the tab last
 * chosen. The type query value (A, V or R) decides which tools and the mark column appear. Save
 * sends the selected rows back as one bulk insert.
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

public partial class ViewReminders : ViewStateToFS.BasePageViewState 
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            ViewState["sort"] = "";
            LoadDdl();
            // The from box defaults to today as dd-MM-yyyy, and GetRecords forwards this text
            // unchanged inside its search string.
            txtFrom.Text = DateTime.Now.ToString("dd-MM-yyyy");
            lblFrom.Text = "as on";
            lblTo.Text = "--";

            if (Request.QueryString["type"] == "A")
            {
                pnlHead.Visible = true;
                tabCourse.Tabs[0].Selected = true;
                BindAmc();
            }
            else if (Request.QueryString["type"] == "V")
            {
                pnlHead.Visible = true;
                // Set keeps this column hidden on later binds, because it hides the column for
                // type V as well.
                dgData.MasterTableView.GetColumn("Mark_Unmark").Visible = false;
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = false;
                BindAmc();
            }
            else if (Request.QueryString["type"] == "R")
            {
                // For type R the header panel is hidden and id picks one tab, but ids do not
                // follow tab positions. Id 5 selects Tabs[3], 6 selects Tabs[4], 7 selects Tabs[5]
                // and 4 selects Tabs[6]. An id outside these selects no tab here.
                pnlHead.Visible = false;
                ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
                string id = Request.QueryString["id"];
                if (id == "1")
                {
                    tabCourse.Tabs[0].Selected = true;
                    BindAmc();

                }
                else if (id == "2")
                {
                    tabCourse.Tabs[1].Selected = true;
                    BindInsurance();
                }
                else if (id == "3")
                {
                    tabCourse.Tabs[2].Selected = true;
                    bindWarranty();
                }
                else if (id == "5")
                {
                    tabCourse.Tabs[3].Selected = true;
                    bindLease();
                }
                else if (id == "6")
                {
                    tabCourse.Tabs[4].Selected = true;
                    bindAssestExpiry();
                }
                else if (id == "7")
                {
                    this.tabCourse.Tabs[5].Selected = true;
                    this.BindExciseCertificate();
                }
                else if (id == "4")
                {
                    tabCourse.Tabs[6].Selected = true;
                    bindMiscellaneous();
                }
                
            }
            // Rebind raises NeedDataSource, which runs WildCard and so the bind method for the
            // code just stored in hdnWildCard, querying a second time.
            dgData.Rebind();
        }
        btnRefresh.Attributes.Add("onclick", "return CheckDate();");
        chkDate.Attributes.Add("onclick", "return EnableDate();");
    }

    protected void Page_PreRender(Object sender, EventArgs e)
    {
        // PreRender runs after every event handler, so these checks apply to the visibility the
        // bind methods left. A button already hidden stays hidden, and a visible one stays shown
        // only if SetPermissions allows it. Save is checked with the same "A" argument as the A
        // button.
        bool bRet = false;
        if (Conversion.C.Bool(((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible))
        {
            bRet = SetPermissions("A");
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = bRet;
        }
        if (Conversion.C.Bool(((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible))
        {
            bRet = SetPermissions("E");
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = bRet;
        }
        if (Conversion.C.Bool(((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible))
        {
            bRet = SetPermissions("A");
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = bRet;
        }
    }

    protected void tabCourse_TabClick(object sender, RadTabStripEventArgs e)
    {
        // Tabs are matched by their display text, so these strings must stay equal to the tab
        // captions in the markup. Attended has no type code of its own and queries with status 1.
        if (tabCourse.SelectedTab.Text == "AMC")
        {
            BindAmc();
        }
        else if (tabCourse.SelectedTab.Text == "Insurance")
        {
            BindInsurance();

        }
        else if (tabCourse.SelectedTab.Text == "Warranty")
        {
            bindWarranty();

        }
        else if (tabCourse.SelectedTab.Text == "Lease")
        {
            bindLease();

        }
        else if (tabCourse.SelectedTab.Text == "Asset Expiry")
        {
            bindAssestExpiry();

        }
        else if (tabCourse.SelectedTab.Text == "Excise Certificate")
        {
            this.BindExciseCertificate();

        }

        else if (tabCourse.SelectedTab.Text == "Miscellaneous")
        {
            bindMiscellaneous();

        }
        else if (tabCourse.SelectedTab.Text == "Attended")
        {
            BindAttended();
        }

        dgData.Rebind();
    }
    /// <summary>
    /// Insurance tab, type code 2, following the same sequence as BindAmc.
    /// </summary>
    private void BindInsurance()
    {
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Expiry Date";
        pnlType.Visible = false;
        Set();
        int count = GetRecords("2","0");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled =true ;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled =true;
        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        hdnWildCard.Value="2";

        
    }
    /// <summary>
    /// AMC tab, type code 1. Headers are set first, Set fixes the mark column for the page mode,
    /// and GetRecords loads dgData's data source. The toolbar then shows whether rows came back:
    /// Save and V are enabled only then, while A and E stay hidden.
    /// </summary>
    private void BindAmc()
    {

        
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Expiry Date";
        pnlType.Visible = false;
        Set();
        // GetRecords returns 1 or 0, not a row count, so only the test against zero matters.
        int count = GetRecords("1","0");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = true;
        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        // Storing the code lets WildCard rerun this method on the next NeedDataSource.
        hdnWildCard.Value="1";
    }
    /// <summary>
    /// Attended tab: shows the reminder name column and the type filter, relabels the dates as
    /// reminder and attended, and queries with status 1 instead of 0.
    /// </summary>
    private void BindAttended()
    {
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = true;
        dgData.MasterTableView.GetColumn("type_fid").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Reminder Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Attended Date";
        pnlType.Visible = true;
        Set();
        // Index 0 is the All item that LoadDdl inserts with value 0, so both branches pass 0 when
        // no type is chosen. An unbound, empty list has SelectedIndex -1 and also passes 0.
        int count = GetRecords(ddlType.SelectedIndex > 0 ? ddlType.SelectedItem.Value : "0","1");
        // Save stays hidden on this tab whatever the count, and only V follows the result.
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = true;
        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        // Code 0 brings WildCard back to this tab, and the type filter's current selection is
        // reused.
        hdnWildCard.Value="0";

        
    }
    /// <summary>
    /// Miscellaneous tab, type code 4, the only tab that shows A and E. E and Save are enabled only
    /// when rows exist, while A stays usable on an empty list.
    /// </summary>
    private void bindMiscellaneous()
    {
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Reminder Date";
        pnlType.Visible = false;
        Set();
        int count = GetRecords("4","0");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Enabled =true ;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled =true ;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled =true;
        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }

        hdnWildCard.Value="4";
        
    }
    /// <summary>
    /// Excise certificate tab, type code 7, with the same toolbar rules as the other expiry tabs.
    /// </summary>
    private void BindExciseCertificate()
    {
        this.dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        this.dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        this.dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Expiry Date";
        this.pnlType.Visible = false;
        this.Set();
        int num = this.GetRecords("7", "0");
        if (num > 0)
        {
            this.RadToolBar1.Items.FindItemByValue("A").Visible = false;
            this.RadToolBar1.Items.FindItemByValue("E").Visible = false;
            this.RadToolBar1.Items.FindItemByValue("Save").Visible = true;
            this.RadToolBar1.Items.FindItemByValue("Save").Enabled = true;
            this.RadToolBar1.Items.FindItemByValue("V").Enabled = true;
        }
        else
        {
            this.RadToolBar1.Items.FindItemByValue("A").Visible = false;
            this.RadToolBar1.Items.FindItemByValue("E").Visible = false;
            this.RadToolBar1.Items.FindItemByValue("Save").Visible = true;
            this.RadToolBar1.Items.FindItemByValue("Save").Enabled = false;
            this.RadToolBar1.Items.FindItemByValue("V").Enabled = false;
        }
        this.hdnWildCard.Value = "7";
    }
    /// <summary>
    /// Asset expiry tab, type code 6.
    /// </summary>
    private void bindAssestExpiry()
    {
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Expiry Date";
        pnlType.Visible = false;
        Set();
        int count = GetRecords("6","0");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = true;

        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        hdnWildCard.Value="6";

        
    }
    /// <summary>
    /// Lease tab, type code 5.
    /// </summary>
    private void bindLease()
    {
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Expiry Date";
        pnlType.Visible = false;
        Set();
        int count = GetRecords("5","0");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled =true ;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled =true;
        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        hdnWildCard.Value="5";
    }
    /// <summary>
    /// Warranty tab, type code 3.
    /// </summary>
    private void bindWarranty()
    {
        
        dgData.MasterTableView.GetColumn("remindermaster_name").Visible = false;
        dgData.Columns.FindByUniqueName("set_date").HeaderText = "Set Date";
        dgData.Columns.FindByUniqueName("reminder_date").HeaderText = "Expiry Date";
        pnlType.Visible = false;
        Set();
        int count = GetRecords("3","0");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = true;

        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = true;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Enabled = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        hdnWildCard.Value="3";
    }
    /// <summary>
    /// Sets the mark column from the page mode: visible for A and R, hidden for V, and left as it
    /// is for any other value.
    /// </summary>
    public void Set()
        {
            if (Request.QueryString["type"] == "A")
            {
                dgData.MasterTableView.GetColumn("Mark_Unmark").Visible = true;
            }
            else if (Request.QueryString["type"] == "V")
            {
                dgData.MasterTableView.GetColumn("Mark_Unmark").Visible = false;
            }
            else if (Request.QueryString["type"] == "R")
            {
                dgData.MasterTableView.GetColumn("Mark_Unmark").Visible = true;
            }
            

        }
    /// <summary>
    /// Maps the code in hdnWildCard back to its bind method, the inverse of the value each one
    /// stores. The codes are 0 Attended, 1 AMC, 2 Insurance, 3 Warranty, 4 Miscellaneous, 5 Lease,
    /// 6 Asset Expiry and 7 Excise Certificate. The hidden field posts back, so the choice carries
    /// across requests, and any other value binds nothing.
    /// </summary>
    public void WildCard()
    {
        string wildcard = hdnWildCard.Value;
        if (wildcard == "0")
        {
            BindAttended();
        }
        else if (wildcard == "1")
        {
            BindAmc();
        }
        else if (wildcard == "2")
        {
            BindInsurance();
        }
        else if (wildcard == "3")
        {
            bindWarranty();
        }
        else if (wildcard == "4")
        {
            bindMiscellaneous();
        }
        else if (wildcard == "5")
        {
            bindLease();
        }
        else if (wildcard == "6")
        {
            bindAssestExpiry();
        }
        else if (wildcard == "7")
        {
            this.BindExciseCertificate();
        }
    }
    /// <summary>
    /// Fills the type filter from the reminder masters and puts an All item with value 0 first.
    /// With no rows the list stays unbound and has no All item.
    /// </summary>
    public void LoadDdl()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("Reminders");
        DataTable dt = fd.SelectData("LoadDdl");
        if (dt.Rows.Count > 0)
        {
            ddlType.DataSource = dt;
            ddlType.DataTextField = dt.Columns["remindermaster_name"].ToString();
            ddlType.DataValueField = dt.Columns["remindermaster_pid"].ToString();
            ddlType.DataBind();
            ListItem li = new ListItem();
            li = new ListItem("All","0");
            ddlType.Items.Insert(0, li);
            
            
        }
    }
    /// <summary>
    /// The grid raises this whenever it needs data, for example on Rebind, so its rows come from
    /// rerunning the current tab's bind method.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        WildCard();
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "Save")
        {
            // Holds one row per selected grid item and 11 cells per row. Cell positions must match
            // the grid's column order, because the values are read back by index below.
            string[,] selected_cars = new string[dgData.SelectedItems.Count, 11];
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridDataItem item = (GridDataItem)dgData.SelectedItems[i];

                for (int index = 0; index < item.Cells.Count; index++)
                {
                    selected_cars[i, index] = item.Cells[index].Text;

                }

            }
            if (selected_cars.GetLength(0) > 0)
            {
                FamsData fd = (FamsData)GetInstance.GetClass("Reminders");
                FieldNames.Reminders[] BulkReminders = new FieldNames.Reminders[selected_cars.GetLength(0)];
                for (int i = 0; i < selected_cars.GetLength(0); i++)
                {
                    BulkReminders[i] = new FieldNames.Reminders();
                    // Cells 2, 3 and 4 feed the reminder, master and type ids, and cells 8 to 10
                    // feed the description and the two dates.
                    BulkReminders[i].Reminder_Pid = Conversion.C.Int(selected_cars[i, 2]);
                    BulkReminders[i].ReminderMaster_Fid = Conversion.C.Int(selected_cars[i, 3]);
                    BulkReminders[i].Type_Fid = Conversion.C.Int(selected_cars[i, 4]);
                    BulkReminders[i].Description = selected_cars[i, 8];
                    BulkReminders[i].Set_Date = selected_cars[i, 9];
                    BulkReminders[i].Reminder_Date = selected_cars[i, 10];
                }
                // The whole array goes to InsertData in one Hashtable under BulkReminders. A
                // positive result reruns the current tab and sets hdnId to 1.
                Hashtable ht = new Hashtable();
                ht["BulkReminders"] = BulkReminders;
                int k=fd.InsertData(ht);
                if (k > 0)
                {
                    WildCard();
                    hdnId.Value = "1";
                }
                // Rebind runs even when the insert returns 0, so the grid always refreshes from
                // the current tab after a save with a selection.
                dgData.Rebind();
            }

        }
        // The C command hides the type filter and runs the miscellaneous query (type 4, status 0)
        // without changing hdnWildCard or rebinding.
        if (((RadToolBarButton)e.Item).CommandName == "C")
        {
            pnlType.Visible = false;
            GetRecords("4","0");
            Set();
        }
    }

    /// <summary>
    /// Builds one pipe-delimited command for the Reminders data object with the fields Search, type
    /// code, status, between or till, from date, to date and the page mode. With chkDate unchecked
    /// on the Warranty tab of an R page it reads Search|3|0|till|&lt;from&gt;|null|R, where null is
    /// literal text. The method sets dgData.DataSource and returns 1 if any row came back, else 0.
    /// </summary>
    public int GetRecords(string type,string status)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("Reminders");
        DataTable dt = new DataTable();
        string where = "";
        string fromDate = "";
        string toDate = "";
        string strtype = type;
        string strstatus = status;
        if (chkDate.Checked)
        {
            where = "between";
            fromDate = txtFrom.Text;
            toDate = txtTo.Text;
        }
        else
        {
            where = "till";
            fromDate = txtFrom.Text;
            toDate = "null";
        }
        dt = fd.SelectData("Search|"+strtype + "|" + strstatus + "|" + where + "|" + fromDate + "|" + toDate+"|"+Request.QueryString["type"]);
        
        dgData.DataSource = dt;

        if (dt.Rows.Count > 0)
        {
            return 1;
        }
        return 0;
    }

    protected void ddlType_SelectedIndexChanged(object sender, EventArgs e)
    {
        
        // Choosing a type reruns the attended query (status 1) for that type, and the All item
        // passes 0, the same value BindAttended uses with no selection.
        int count = GetRecords(ddlType.SelectedItem.Value,"1");
        if (count > 0)
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = true;
        }
        else
        {
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("A")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("E")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("Save")).Visible = false;
            ((RadToolBarButton)RadToolBar1.Items.FindItemByValue("V")).Enabled = false;

        }
        dgData.Rebind();
    }
    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        
        // Refresh resets the filter to All before WildCard, so the Attended tab requeries with
        // type 0. GetRecords reads the date boxes and chkDate again when it runs.
        Set();
        ddlType.SelectedIndex = 0;
        WildCard();
        dgData.Rebind();
    }
}
