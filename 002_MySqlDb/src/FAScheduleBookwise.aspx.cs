/*
 * Collects options for a bookwise fixed-asset schedule report. On first load the book list is
 * filled. Picking a real book loads the From and To period lists, and the query and text column
 * used depend on the type query string. Radio changes show or hide the grouping controls. On
 * submit, btnSetSession_Click splits hdnFilterIds of the form "report|filterids|filtertext" and
 * writes every selection into the shared Session["Reports"] Hashtable. It then sets hdnClose to
 * "2" for export or "1" otherwise. Periods depend on a book being chosen first.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using System.Security.Cryptography;
using MySql.Data.MySqlClient;
using ICSharpCode.SharpZipLib.Zip;
using System.Security;
using System.IO;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Web.Security;
using Telerik.Web.UI;
using System.Net.Mail;
using System.Linq;



#endregion
public partial class FAScheduleBookwise : ViewStateToFS.BasePageViewState
{
    #region PageEvents
    protected void Page_Load(object sender, EventArgs e)
    {
        
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        if (!IsPostBack)
        {
            LoadDdl();
            trReport.Visible = false;
            lblPeriod.Text = "from";
            lblTo.Text = "to";
        }
        // The client check covers book, From and To while ddlTo is visible, and only the From list
        // otherwise.
        if (ddlTo.Visible)
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_ddlTo:Period To:list:1','ctl00_ContentPlaceHolder1_ddlFrom:Period from:list:1')) return OpenCommonFilter(); else return false;");
        }
        else
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1')) return OpenCommonFilter(); else return false;");
        }
    }

    #endregion
    public void LoadDdl()
    {
        FamsData clsData = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dtt = clsData.SelectData("NonITBook");

        if (dtt.Rows.Count > 0)
        {
            ddlBook.DataSource = dtt;
            ddlBook.DataTextField = dtt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dtt.Columns["book_pid"].ToString();
            ddlBook.DataBind();
            // The "<Select Book>" placeholder is inserted at index 0 after binding, which is why
            // ddlBook_SelectedIndexChanged treats only SelectedIndex > 0 as a real book.
            ListItem li = new ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }
    }

    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
		// Choosing the placeholder leaves the period lists as they were.
		if (ddlBook.SelectedIndex > 0)
        {
            LoadPeriod();
        }
    }

    public void LoadPeriod()
    {

        FamsData clsData = (FamsData)GetInstance.GetClass("LoadDdl");

        // The default request pairs a tag with the book id and shows the periodfrom and periodto
        // columns. For example, with type DepComparison and book value 7 the request is
        // "SubPeriodNonIT|7", and both lists show the "period" column. DepCalculationIT ignores
        // the book.
        string reqstr = "PeriodForNonIT|" + ddlBook.SelectedValue;
        string strperiodfrom = "periodfrom";
        string strperiodto = "periodto";

        if (Request.QueryString["type"] == "DepComparison")
        {
            reqstr = "SubPeriodNonIT|" + ddlBook.SelectedValue;
            strperiodfrom = "period";
            strperiodto = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationIT")
        {
            reqstr = "PeriodForIT";
            strperiodfrom = "period";
            strperiodto = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationLoc")
        {
            reqstr = "SubPeriodNonIT|" + ddlBook.SelectedValue;
            strperiodfrom = "period";
            strperiodto = "period";
        }
            

        DataTable dtt = clsData.SelectData(reqstr);
        
        if (dtt.Rows.Count > 0)
        {
            ddlFrom.DataSource = dtt;
            ddlFrom.DataTextField = dtt.Columns[strperiodfrom].ToString();
            // Both lists carry period_pid as the value, so From and To submit ids while their text
            // is stored separately.
            ddlFrom.DataValueField = dtt.Columns["period_pid"].ToString();
            ddlFrom.DataBind();


            ddlTo.DataSource = dtt;
            ddlTo.DataTextField = dtt.Columns[strperiodto].ToString();
            ddlTo.DataValueField = dtt.Columns["period_pid"].ToString();
            ddlTo.DataBind();


            ListItem li = new ListItem("<Select period>", "0");
            ddlFrom.Items.Insert(0, li);
            ddlTo.Items.Insert(0, li);
        }
        else
        {
            // Clearing first removes periods left from an earlier book before the "none"
            // placeholder is added.
            ddlFrom.Items.Clear();
            ddlTo.Items.Clear();
            ListItem li = new ListItem("No periods defined so far.", "0");
            ddlFrom.Items.Insert(0, li);
            ddlTo.Items.Insert(0, li);
        }
    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable hash = new Hashtable();
        if (Session["Reports"] != null)
        {
            hash = (Hashtable)Session["Reports"];
        }
        // Needs at least two '|' separators. For "Sch.rpt|4,9|Loc A", IndexOf is 7 and LastIndexOf
        // is 11, so the report is "Sch.rpt", the filters are Substring(8, 3) = "4,9" and the
        // filter text is "Loc A".
        string ss = hdnFilterIds.Value;

        hash["type"] = Request.QueryString["type"].ToString();

        string strrepname = ss.Substring(0, ss.IndexOf('|'));
        if (chkImp.Checked)
        {
            // This turns "Sch.rpt" into "Sch_Impairment.rpt". Replace acts on every ".rpt"
            // occurrence in the name.
            strrepname = strrepname.Replace(".rpt", "_Impairment.rpt");
        }

        if (chkshowchildassets.Checked)
        {
            hash["showchildassets"] = "1";
        }
        else
        {
            hash["showchildassets"] = "0";
        }
        hash["repname"] = strrepname;
        hash["groupdefinition"] = rdGroupDefintion.SelectedValue;
        hash["groupby"] = ddlGroup.SelectedItem.Text;
        hash["groupby2"] = ddlGroupBy2.SelectedItem.Text;
        // Group keys append "_pid" to the selected value, so "location" becomes "location_pid". In
        // GROUP0 mode the hidden lists hold "nothing", giving "nothing_pid".
        hash["group1"] = ddlGroup.SelectedItem.Value + "_pid";
        hash["group2"] = ddlGroupBy2.SelectedItem.Value + "_pid";

       


        // Display fields are the value plus "name", for example "locationname", except
        // "assetgroup", which maps to "groupname".
        if(Conversion.C.Str(ddlGroup.SelectedItem.Value) == "assetgroup")
        {
            hash["group1displayfield"] = "groupname";
        }
        else
        {
            hash["group1displayfield"] = ddlGroup.SelectedItem.Value + "name";
        }

        if (Conversion.C.Str(ddlGroupBy2.SelectedItem.Value) == "assetgroup")
        {
            hash["group2displayfield"] = "groupname";
        }
        else
        {
            hash["group2displayfield"] = ddlGroupBy2.SelectedItem.Value + "name";
        }


        // If the value is neither SUMMARY nor DETAIL, reporttype keeps whatever the session
        // already held.
        if (rdReportType.SelectedItem.Value.ToUpper() == "SUMMARY")
        {
            hash["reporttype"] = "SUMMARY";
        }
        else if (rdReportType.SelectedItem.Value.ToUpper() == "DETAIL")
        {
            hash["reporttype"] = "DETAIL";
        }
        string strfilters = ss.Substring(ss.IndexOf('|') + 1, ss.LastIndexOf('|') - ss.IndexOf('|') - 1);
        string strfiltertext = ss.Substring(ss.LastIndexOf('|') + 1);
        // An empty middle segment, as in "Sch.rpt||text", is stored as "0".
        if (strfilters.Length > 0)
        {
            hash["commonfilterids"] = strfilters;
        }
        else
        {
            hash["commonfilterids"] = "0";
        }
        hash["book"] = ddlBook.SelectedItem.Value;
        hash["bookname"] = ddlBook.SelectedItem.Text;
        hash["periodfrom"] = ddlFrom.SelectedItem.Text;
        hash["periodfromid"] = ddlFrom.SelectedValue;
        hash["periodtoid"] = ddlTo.SelectedValue;


        // For DepCalculationIT, periodto holds the From list's period_pid value rather than the To
        // list's text.
        if (Request.QueryString["type"] == "DepCalculationIT")
        {
            hash["periodto"] = ddlFrom.SelectedItem.Value;
        }
        else
        {
            hash["periodto"] = ddlTo.SelectedItem.Text;
        }

        // pfrom and pto are written only for DepComparison; otherwise earlier session values
        // remain.
        if (Request.QueryString["type"] == "DepComparison")
        {
            hash["pfrom"] = ddlFrom.SelectedItem.Value;
            hash["pto"] = ddlTo.SelectedItem.Value;
        }
        hash["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        hash["amount"] = ddlAmountIn.SelectedValue;
        // Stored as a bool, unlike the "1"/"0" string flags above.
        hash["ExcludeZeroCostAsset"] = chkExcludeZeroCostAsset.Checked;
        hash["filtertext"] = strfiltertext;
        Session["Reports"] = hash;
        if (chkExport.Checked)
        {
            hdnClose.Value = "2";
        }
        else
        {
            hdnClose.Value = "1";
        }
    }

    public void LoadReports(string reptype)
    {
        // Matches file names whose characters starting at index 2 equal reptype, ignoring case.
        // For reptype "Dep" and "crDep_Asset_List.rpt", Substring(2, 3) is "Dep", and the text
        // after the first '_', without ".rpt" and with '_' turned into spaces, gives "Asset List".
        // Items are appended without clearing the list.
        int l = reptype.Length;
        DirectoryInfo di = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] fsi = di.GetFiles("*.rpt");
        foreach (FileSystemInfo fi in fsi)
        {
            if (fi.Name.Length > l + 2 && fi.Name.Substring(2, l).ToLower() == reptype.ToLower())
            {
                string ss = fi.Name.Substring(fi.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem li = new ListItem(ss, fi.Name);
                ddlReports.Items.Add(li);
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

    }
    protected void rdGroupDefintion_SelectedIndexChanged(object sender, EventArgs e)
    {

        if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP0")
        {
            // Setting Text selects the item whose value is "nothing". The report type is forced to
            // index 1, and both it and the grouping controls are locked and hidden.
            ddlGroup.Text = "nothing";
            ddlGroupBy2.Text = "nothing";
            ddlGroup.Enabled = false;
            ddlGroupBy2.Enabled = false;
            rdReportType.SelectedIndex = 1;
            rdReportType.Enabled = false;
            lblgroup.Visible = false;
            lblgroup2.Visible = false;
            ddlGroup.Visible = false;
            ddlGroupBy2.Visible = false;
            rdReportType.Visible = false;

        }
        else if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP1")
        {
            // One grouping level: the first list is active and the second is reset to "nothing"
            // and hidden.
            ddlGroupBy2.Text = "nothing";
            ddlGroup.Enabled = true;
            ddlGroupBy2.Enabled = false;
            rdReportType.Enabled = true;
            lblgroup.Visible = true;
            lblgroup2.Visible = false;
            ddlGroup.Visible = true;
            ddlGroupBy2.Visible = false;
            rdReportType.Visible = true;


        }
        else if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP2")
        {
            ddlGroup.Enabled = true;
            ddlGroupBy2.Enabled = true;
            rdReportType.Enabled = true;
            lblgroup.Visible = true;
            lblgroup2.Visible = true;
            ddlGroup.Visible = true;
            ddlGroupBy2.Visible = true;
            rdReportType.Visible = true;
        }
    }
    protected void rdReportType_SelectedIndexChanged(object sender, EventArgs e)
    {

    }
}
