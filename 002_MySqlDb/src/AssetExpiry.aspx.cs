/*
 * Collects options for an expiry report and stores them in Session["Reports"]. Page_Load lists the
 * matching .rpt files from the Reports folder and wires client script, so the submit button
 * validates and then calls OpenCommonFilter. btnSetSession_Click reads the chosen report, the
 * filter values returned in hdnFilterIds and the date or day range, and puts them in a Hashtable
 * in the session. The query-string type feeds both the report-name filter and the from/to session
 * keys.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

public partial class AssetExpiry : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        rdoDate.Attributes.Add("onclick", "return Enable();");
        rdoDays.Attributes.Add("onclick", "return Enable();");
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', "+
        "'ctl00_ContentPlaceHolder1_txtDate:Expiry after:date(dmy):'" +
        ",'ctl00_ContentPlaceHolder1_txtDays:Days before:number:'" +
        ")) return OpenCommonFilter(); else return false;");
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        if (!IsPostBack)
        {
            hdnType.Value = Request.QueryString["type"];
            // A type of X, for example, lists reports whose names carry "ExpiryX".
            string repoptions = "Expiry" + Request.QueryString["type"];
            LoadReports(repoptions);
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable htSessRepo = new Hashtable();
        string Values = hdnFilterIds.Value;

        string sModule = Request.QueryString["type"];
        htSessRepo["type"] = Request.QueryString["type"];

        string val = Conversion.C.Str(ddlReportType.SelectedItem.Value);
        // The report value must contain an underscore; its second segment, With or Without,
        // selects the report type, and any other segment leaves repname unset.
        string[] strov = val.Split('_');

        if (strov[1] == "Without")
        {
            htSessRepo["repname"] = ddlReportType.SelectedItem.Value;
            htSessRepo["reptype"] = "WithoutDetails";
        }
        else if (strov[1] == "With")
        {
            htSessRepo["repname"] = ddlReportType.SelectedItem.Value;
            htSessRepo["reptype"] = "WithDetails";
            // hdnFilterIds is expected to hold four '|'-separated parts: filter ids, book, amount
            // and amount in words.
            string[] strValues = Values.Split('|');
            htSessRepo["commonfilterids"] = strValues[0];
            htSessRepo["book"] = strValues[1];
            htSessRepo["amount"] = strValues[2];
            htSessRepo["amountinwords"] = strValues[3];
            hdnClose.Value = "1";
        }

        //----EXPIRY
        htSessRepo["expiry"] = "1";
        // Keys are built from the type, so type X gives "Xfrom" and "Xto".
        string strFrom = (Request.QueryString["type"] + "from");
        string strTo = (Request.QueryString["type"] + "to");
        // The date option sets only the from key. The days option sets a range from today to today
        // plus N days, so 30 covers today through 30 days later.
        if (rdoDate.Checked)
        {
            htSessRepo["exptype"] = Request.QueryString["type"] + " expiring before " + txtDate.Text;
            htSessRepo[strFrom] = txtDate.Text;
        }
        else if (rdoDays.Checked)
        {
            htSessRepo["exptype"] = Request.QueryString["type"].ToUpperInvariant() + " expiring within next " + txtDays.Text + " days";
            Double dtAddDay = Convert.ToDouble(txtDays.Text);
            DateTime Fromdate = DateTime.Now;
            DateTime Todate = Fromdate.AddDays(dtAddDay);
            htSessRepo[strFrom] = DateTime.Now.ToString("dd-MM-yyyy");
            htSessRepo[strTo] = Todate.ToString("dd-MM-yyyy");
        }

        // These values replace any amount keys set earlier from hdnFilterIds.
        htSessRepo["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        htSessRepo["amount"] = ddlAmountIn.SelectedItem.Value;

        Session["Reports"] = htSessRepo;
    }

    /// <summary>
    /// Matches file names whose characters after the first two equal reptype, ignoring case. For
    /// example, "01ExpiryX_With_Summary.rpt" matches "ExpiryX" and is listed as "With Summary",
    /// with the full file name as its value.
    /// </summary>
    public void LoadReports(string reptype)
    {
        ddlReportType.Items.Clear();

        int iRepoptionlength = reptype.Length;

        DirectoryInfo dir = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] fsFiles = dir.GetFiles("*.rpt");
        foreach (FileSystemInfo fiFile in fsFiles)
        {
            // This length guard keeps the Substring call within the name.
            if (fiFile.Name.Length >= iRepoptionlength + 2)
            {
                string strTest = fiFile.Name.Substring(2, iRepoptionlength).ToLower();
                if (fiFile.Name.Substring(2, iRepoptionlength).ToLower() == reptype.ToLower())
                {
                    // The display text is everything after the first underscore, with ".rpt"
                    // removed and the remaining underscores turned into spaces.
                    string repname = fiFile.Name.Substring(fiFile.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                    ListItem lstitem = new ListItem(repname, fiFile.Name);
                    ddlReportType.Items.Add(lstitem);
                }
            }
        }
    }
}
