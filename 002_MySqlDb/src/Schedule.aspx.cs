/*
 * Lets the user pick a financial year and options for the IT schedule, 3CD and register reports,
 * then passes the choices on through Session["Reports"]. The query-string "type" chooses which
 * .rpt files from the Reports folder are listed and which option rows show. Submit renders
 * nothing; it stores a Hashtable of choices and sets hdnClose to "1". The dep checkbox swaps the
 * listed reports between a WithDep set and a WithoutDep set.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.UI.WebControls;

using System.IO;

using Conversion;
using FieldNames;

using ViewStateToFS;

public partial class Schedule : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlFinancialYear:Financial year:list:1');");
        if (!IsPostBack)
        {
            LoadDdl();
            // ScheduleITAITR6 and 3CD list reports for the type itself and lock the dep checkbox;
            // ScheduleITA unchecks it and calls the handler directly, so the list starts with the
            // WithoutDep reports.
            if (Request.QueryString["type"] == "ScheduleITAITR6" || Request.QueryString["type"]=="3CD")
            {
                chkDepSep.Enabled = false;
                LoadReports(Request.QueryString["type"]);
            }
            else if (Request.QueryString["type"] == "ScheduleITA")
            {
                chkDepSep.Checked = false;
                EventArgs en = new EventArgs();
                chkDepSep_CheckedChanged(chkDepSep, en);
            }
            else if (Request.QueryString["type"] == "ITRegister")
            {
                trSeperate.Visible = false;
                trExclude.Visible = false;
                LoadReports(Request.QueryString["type"]);
            }
        }
    }

    /// <summary>
    /// Loads All the dropdowns
    /// </summary>
    public void LoadDdl()
    {
        FamsData dataOperation = (FamsData)GetInstance.GetClass("LoadDdl");
        string Querytype = "PeriodForIT";
        DataTable dt = dataOperation.SelectData(Querytype);
        if(dt.Rows.Count>0)
        {
            ddlFinancialYear.DataSource = dt;
            ddlFinancialYear.DataTextField = dt.Columns["period"].ToString();
            ddlFinancialYear.DataValueField = dt.Columns["period_pid"].ToString();
            ddlFinancialYear.DataBind();
            ListItem item = new ListItem("Select Financial Year", "0");
            // The placeholder has value "0" and sits above the real years.
            ddlFinancialYear.Items.Insert(0, item);
        }
        else
        {
            ddlFinancialYear.Items.Clear();
            ListItem item = new ListItem("No financial year defined so far.", "0");
            ddlFinancialYear.Items.Insert(0, item);
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable htinReports = new Hashtable();
        if (Session["Reports"] != null)
        {
            // An existing session Hashtable is reused, so keys set elsewhere survive and only the
            // keys below are overwritten.
            htinReports = (Hashtable)Session["Reports"];
        }
        htinReports["type"] =Request.QueryString["type"];
        htinReports["periodid"] = ddlFinancialYear.SelectedValue;
        htinReports["periodname"] = ddlFinancialYear.SelectedItem.Text;
        string strperiods = ddlFinancialYear.SelectedItem.Text;
        // The period text is split on spaces, and words 0 and 2 become the from and to dates, so
        // "X to Y" gives "X" and "Y"; text with fewer than three words throws.
        string[] stryearsset = strperiods.Split(' ');
        htinReports["datefrom"] = stryearsset[0];
        htinReports["dateto"] = stryearsset[2];
        string zerovalues = "0";
        if (chkExcludeZeroDep.Checked)
        {
            zerovalues = "1";
        }
        htinReports["excludezerodep"] = zerovalues;
        string depsep = "0";
        if (chkDepSep.Checked)
        {
            depsep = "1";
        }
        htinReports["depsep"] = depsep;
        htinReports["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        htinReports["amount"] = ddlAmountIn.SelectedValue;
        // The value is the full .rpt file name that LoadReports stored, not the display text.
        htinReports["repname"] = ddlReports.SelectedItem.Value;
        Session["Reports"] = htinReports;
        hdnClose.Value = "1";
    }

    /// <summary>
    /// Create All the reports related to the Custome report name passed
    /// in the URl
    /// </summary>
    /// <param name="reptype"></param>
    public void LoadReports(string reptype)
    {
        ddlReports.Items.Clear();
        int typelength = reptype.Length;
        // MapPath("") gives the folder of the current page, so the Reports folder is expected
        // beside it.
        var dir = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] fsi = dir.GetFiles("*.rpt");
        foreach (FileSystemInfo fi in fsi)
        {
            // The first two characters of the name are skipped, and the next characters are
            // compared without case. For type "ITRegister", the file "01ITRegister_Asset_List.rpt"
            // matches and is shown as "Asset List": the text after the first underscore, without
            // ".rpt" and with underscores turned into spaces.
            if (fi.Name.Length>typelength+2 && fi.Name.Substring(2, typelength).ToLower() == reptype.ToLower())
            {
                string repname = fi.Name.Substring(fi.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem item = new ListItem(repname, fi.Name);
                ddlReports.Items.Add(item);
            }
        }
    }
    protected void chkDepSep_CheckedChanged(object sender, EventArgs e)
    {
        if (chkDepSep.Checked)
        {
            // The suffix picks the matching report set; hdnClose is set to "0" so the page stays
            // open after this postback.
            LoadReports(Request.QueryString["type"]+"WithDep");
        }
        else
        {
            LoadReports(Request.QueryString["type"] + "WithoutDep");
        }
        hdnClose.Value = "0";
    }

}
