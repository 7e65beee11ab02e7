/*
 * Lets a user mark, day by day, how an asset was used across a date range taken from the query
 * string. GetSetDates builds one row per day from sdate to edate, each with code 9 as the default.
 * For a single asset it then overlays the codes already stored. dgData_ItemDataBound turns each
 * row's code into one ticked checkbox. On submit, btnSubmit_Click reads the ticked boxes back into
 * codes, saves them for every id in the query string and logs the change.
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
using FAMS;
using Conversion;
using Telerik.Web.UI;

public partial class AssetUse : ViewStateToFS.BasePageViewState
{
   
    /// <summary>
    /// True when the id query value lists several assets; Page_Load sets it on every request,
    /// before the grid asks for its data.
    /// </summary>
    bool multiple=false;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any comma in id means several assets: "12,15" gives true and "12" gives false.
        multiple = Request.QueryString["id"].ToString().Contains(",") ? true : false;
        // The permission check's result only decides whether the save button is shown.
        bool CheckPermission = SetPermissions("A/E");
        btnSubmit.Visible = CheckPermission;
        cboListDays.Attributes.Add("onclick", "return SetDefault();");
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        if (!IsPostBack)
        {
            
            // Type V opens the page read-only: saving is disabled here, and the grid checkboxes
            // are locked when the rows bind.
            if (Request.QueryString["type"] == "V")
            {
                
                btnSubmit.Enabled = false;
                if (multiple)
                {
                    lblshift.Text = "Select only one record to view data properly";
                }
                else
                {
                    lblshift.Text = "";
                }
               
            }
            else
            {
                if (multiple)
                {
                    lblshift.Text = "For multiple Record the data will be override";
                }
                else
                {
                    // The asset code comes from the query string, so it is HTML-encoded before it
                    // goes into the label.
                    lblshift.Text = "Asset Code : " + HttpUtility.HtmlEncode(C.Str(Request.QueryString["assetcode"]));
                }
                
            }
        }
        
    }

    /// <summary>
    /// Turns each data row's stored code into a ticked checkbox and wires the client-side click
    /// handlers; other grid items such as headers are skipped.
    /// </summary>
    protected void dgData_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item.ItemType == GridItemType.AlternatingItem || e.Item.ItemType == GridItemType.Item)
        {
            // Cell indexes must match the grid's column order: cell 3 carries the shiftused code
            // and cells 6 to 9 hold the four checkboxes.
            CheckBox chkDateCheck = (CheckBox)e.Item.Cells[4].FindControl("chkALL");
            CheckBox chkNa = (CheckBox)e.Item.Cells[6].FindControl("chkNA");
            CheckBox chkGs = (CheckBox)e.Item.Cells[7].FindControl("chkGS");
            CheckBox chkDs = (CheckBox)e.Item.Cells[8].FindControl("chkDS");
            CheckBox chkTS = (CheckBox)e.Item.Cells[9].FindControl("chkTS");
            int i = e.Item.ItemIndex;
            if (Request.QueryString["type"] == "V")
            {
                chkNa.Enabled = false;
                chkGs.Enabled = false;
                chkDs.Enabled = false;
               
                chkTS.Enabled = false;
            }
            chkDateCheck.Attributes.Add("onclick", "return SetDefault();");
            // The row index is passed to the script so it can find the other checkboxes of the
            // same row.
            chkNa.Attributes.Add("onclick", "return Enablethis('chkNa',this," + i + ")");
            chkGs.Attributes.Add("onclick", "return Enablethis('chkGs',this," + i + ")");
            chkDs.Attributes.Add("onclick", "return Enablethis('chkDs',this," + i + ")");
            chkTS.Attributes.Add("onclick", "return Enablethis('chkTs',this," + i + ")");
            // Code 0 ticks chkNA, 1 ticks chkDS, 2 ticks chkTS and 9 ticks chkGS; any other value
            // leaves every box unticked. btnSubmit_Click maps the boxes back to the same codes.
            if (e.Item.Cells[3].Text == "0")
            {
                chkNa.Checked = true;
            }
            else if (e.Item.Cells[3].Text == "1")
            {
                chkDs.Checked = true;
            }
            else if (e.Item.Cells[3].Text=="2")
            {
                chkTS.Checked = true;
            }
            else if (e.Item.Cells[3].Text == "9")
            {
                chkGs.Checked = true;
            }
          
        }
    }
    /// <summary>
    /// GetSetDates only assigns DataSource; the grid does the binding itself.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        GetSetDates();
    }

    /// <summary>
    /// Builds the table the grid shows, one row per day from sdate to edate inclusive.
    /// </summary>
    public void GetSetDates()
    {
        string sDate = Request.QueryString["sdate"];
        // Dates are read as day-month-year with dashes: the text before the first dash is the day,
        // the two characters after it are the month, and the text after the last dash is the year.
        string sYear = sDate.Substring(sDate.LastIndexOf("-") + 1);
        string sMonth = sDate.Substring(sDate.IndexOf("-") + 1, 2);
        string sDay = sDate.Substring(0, sDate.IndexOf("-"));
        DateTime FromDate = new DateTime(C.Int(sYear), C.Int(sMonth), C.Int(sDay));
        string eDate = Request.QueryString["edate"];
        string eYear = eDate.Substring(eDate.LastIndexOf("-") + 1);
        string eMonth = eDate.Substring(eDate.IndexOf("-") + 1, 2);
        string eDay = eDate.Substring(0, eDate.IndexOf("-"));
        DateTime ToDate = new DateTime(C.Int(eYear), C.Int(eMonth), C.Int(eDay));
        // Counts the whole days between the two dates; both are at midnight, so a range from the
        // 1st to the 3rd gives 2, and the table gets 3 rows.
        int iDays = DateDiffInDays(FromDate, ToDate);

        DataTable dt = new DataTable();
        dt.Columns.Add("assetshift_pid", typeof(int));
        dt.Columns.Add("shiftused", typeof(int));
        dt.Columns.Add("", typeof(int));
        dt.Columns.Add("shiftdate", typeof(DateTime));
        dt.Columns.Add("userdate", typeof(String));
        dt.Columns.Add("shiftday", typeof(String));
        // The first row is the start date itself, and the loop adds one row for each following
        // day. Every row starts with pid 0 and code 9 until stored data replaces them. If edate is
        // earlier than sdate, iDays is negative and only this row exists.
        DataRow dr = dt.NewRow();
        dr["assetshift_pid"] = "0";
        dr["shiftused"] = "9";
        dr["shiftdate"] = FromDate.Date;
        dr["shiftday"] = C.Str(FromDate.DayOfWeek);
        dt.Rows.Add(dr);
        for (int i = 0; i < iDays; i++)
        {
            DataRow dr1 = dt.NewRow();
            FromDate = FromDate.AddDays(1);
            dr1["assetshift_pid"] = "0";
            dr1["shiftused"] = "9";
            dr1["shiftdate"] = FromDate.Date;
            dr1["shiftday"] = C.Str(FromDate.DayOfWeek);
            dt.Rows.Add(dr1);
        }
        // Stored shifts are loaded only for a single asset; with several ids every day keeps the
        // defaults.
        if (!multiple)
        {
            FamsData cmd1 = (FamsData)GetInstance.GetClass("AssetShiftDetails");

            DataTable dt1 = cmd1.SelectData(Request.QueryString["id"] + "|" + Request.QueryString["sdate"] + "|" + Request.QueryString["edate"]);
            // The view is sorted by date so that Find can search on shiftdate. The rows were added
            // in ascending date order, so a position found in the view is also the row's index in
            // dt.Rows, which the update below relies on.
            dt.DefaultView.Sort = "shiftdate";
            if (dt1.Rows.Count > 0)
            {
                for (int i = 0; i < dt1.Rows.Count; i++)
                {

                    String d = C.IsEmpty(dt1.Rows[i]["shiftdate"]) ? "" : (C.Str(dt1.Rows[i]["shiftdate"]).ToString());
                    int p = dt.DefaultView.Find(d);

                    // Stored dates outside the generated range are not found (Find returns -1) and
                    // are ignored.
                    if (p > -1)
                    {
                        dt.Rows[p]["shiftused"] = C.Str(dt1.Rows[i]["shiftused"]);
                        dt.Rows[p]["assetshift_pid"] = C.Str(dt1.Rows[i]["assetshift_pid"]);
                    }


                }
            }
        }
        dgData.DataSource = dt;

    }
    /// <summary>
    /// Returns TimeSpan.Days, the number of whole days in the difference; it is negative when
    /// toDate is earlier than fromDate.
    /// </summary>
    private int DateDiffInDays(DateTime fromDate, DateTime toDate)
    {
        int days;
        System.TimeSpan diffResult = toDate.Subtract(fromDate);
        days = diffResult.Days;
        return days;
    } // DateDiffInDays
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable ht1 = new Hashtable();
        ht1["parenttype"] = "Asset";
        ht1["typem"] = "Use";
        ht1["modnum"] = "01";
        ht1["typeid"] = Request.QueryString["id"].ToString();
        ht1["typename"] = "AssetCode";
        string ids = Request.QueryString["id"];

        // Holds one entry per grid row, with that row's pid, date text and code.
        FieldNames.AssetShiftDetails[] cmd = new FieldNames.AssetShiftDetails[dgData.Items.Count];
        FamsData fd = (FamsData)GetInstance.GetClass("AssetShiftDetails");
        for (int i = 0; i < dgData.Items.Count; i++)
        {
            cmd[i] = new FieldNames.AssetShiftDetails();
            GridItem dataitem = dgData.Items[i];

            CheckBox chkNa = (CheckBox)dataitem.Cells[6].FindControl("chkNA");
            CheckBox chkGs = (CheckBox)dataitem.Cells[7].FindControl("chkGS");
            CheckBox chkDs = (CheckBox)dataitem.Cells[8].FindControl("chkDS");

            CheckBox chkTs = (CheckBox)dataitem.Cells[9].FindControl("chkTS");
            // Cell 2 holds assetshift_pid, which is 0 for days not yet stored, and cell 5 holds
            // the displayed date.
            cmd[i].AssetShift_Pid = C.Dbl(dataitem.Cells[2].Text);
            cmd[i].ShiftDate = dataitem.Cells[5].Text;
            // The checks run in the order chkNA, chkDS, chkTS, so if several are ticked the first
            // one wins. If none of these three is ticked the code is 9, which is the code chkGS
            // stands for.
            if (chkNa.Checked)
            {

                cmd[i].ShiftUsed = 0;

            }
            else if (chkDs.Checked)
            {
                cmd[i].ShiftUsed = 1;
            }
            else if (chkTs.Checked)
            {
                cmd[i].ShiftUsed = 2;
            }
            else
            {
                cmd[i].ShiftUsed = 9;
            }
        }
        Hashtable ht = new Hashtable();
        ht["AssetShiftDetails"] = cmd;
        ht["ids"] = ids;
        // Only a positive result counts as success: the change is then logged and hdnClose is set
        // to 1; otherwise hdnClose is set to -1.
        int retVal = fd.InsertData(ht);
        if (retVal > 0)
        {
            FamsData cmd2 = (FamsData)GetInstance.GetClass("TrackChanges");
            cmd2.InsertData(ht1);

            hdnClose.Value = "1";
        }
        else
        {
            hdnClose.Value = "-1";
        }
    }
}
