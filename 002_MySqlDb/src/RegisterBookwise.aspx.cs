/*
 * Collects book, period, grouping, company and option choices for asset register and depreciation
 * reports, and packs them into a Hashtable in Session["Reports"]. On first load, the query-string
 * "type" decides which rows are shown and whether periods load at once or only after a book is
 * picked through ddlBook_SelectedIndexChanged and LoadPeriod. The report type radio list drives
 * the client-side checks wired onto btnSubmit and, through rdReportType_SelectedIndexChanged,
 * which rows are visible. btnSetSession_Click splits the '|'-separated hdnFilterIds value into
 * report name, filter ids and filter text, then sets hdnClose by report type.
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
using Conversion;
using Telerik.Web.UI;
using ViewStateToFS;

public partial class RegisterBookwise : BasePageViewState 
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        btnClose.Attributes.Add("onclick", "return gotoroot();");

        if (!IsPostBack)
        {
            // LoadDdl runs first, so ddlBook is filled before LoadPeriod reads its value in the
            // DepCalculationLoc branch.
            LoadDdl();

            if (Request.QueryString["type"] == "Register" || Request.QueryString["type"] == "DepCalculationNonIT")
            {
                trGroupBy.Visible = true;
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
                trAssetsSeperately.Visible = true;
                trCompany.Visible = false;
            }
            else if (Request.QueryString["type"] == "DepCalculationIT")
            {
                // LoadPeriod asks for "PeriodForIT" with no book attached, so the book row is
                // hidden and the periods load right away.
                trBook.Visible = false;
                trGroupBy.Visible = false;
                trReport.Visible = false;
                trTo.Visible = false;
                trAssetsSeperately.Visible = false;
                lblPeriod.Text = "";
                pnlSubmit.Width = 310;
                LoadPeriod();
            }
            else if (Request.QueryString["type"] == "DepCalculationLoc")
            {
                // Keeps the book row but loads periods now. LoadPeriod builds "SubPeriodNonIT|"
                // plus whatever value ddlBook holds at this point.
                trGroupBy.Visible = false;
                trReport.Visible = false;
                trTo.Visible = false;
                trAssetsSeperately.Visible = false;
                lblPeriod.Text = "";
                pnlSubmit.Width = 310;
                LoadPeriod();
            }
            else if (Request.QueryString["type"] == "DepComparison")
            {
                // Comparison reuses the from and to lists as two periods to compare, relabelled
                // "Period 1" and "Period 2".
                trGroupBy.Visible = false;
                lblPeriod.Text = "Period 1";
                lblTo.Text = "Period 2";
                trReport.Visible = false;
                trAssetsSeperately.Visible = false;
            }
            else if (Request.QueryString["type"] == "ScheduleBW")
            {
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
            }
        }
        
        //For FARAllRegister
        if (rdReportType.SelectedItem.Value.ToUpper() == "FARSUMMARY")
        {
            if (ddlTo.Visible == true)
            {
                btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_ddlTo:Period To:list:1','ctl00_ContentPlaceHolder1_ddlFrom:Period from:list:1')) return OpenCommonFilter(); else return false;");
            }
            else if (ddlFrom.Visible == true && ddlBook.Visible == true)
            {
                btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1')) return OpenCommonFilter(); else return false;");
            }
            else if (ddlFrom.Visible == true)
            {
                btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1')) return OpenCommonFilter(); else return false;");
            }
        }
        else if (rdReportType.SelectedItem.Value.ToUpper() == "FARDETAIL")
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1')) return OpenCommonFilter(); else return false;");
        }
        else if(rdReportType.SelectedItem.Value.ToUpper() == "FARALL")
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_ddlTo:Period To:list:1','ctl00_ContentPlaceHolder1_ddlFrom:Period from:list:1')) return OpenCommonFilter(); else return false;");
        }
    }

    public void LoadDdl()
    {
        FamsData famsdata = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = famsdata.SelectData("NonITBook");

        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook.DataBind();

            // The placeholder sits at index 0 with value "0", so the SelectedIndex > 0 test in
            // ddlBook_SelectedIndexChanged skips it.
            ListItem lst = new ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, lst);
        }
        else
        {
            ListItem lst = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, lst);
        }
        DataTable dtc = famsdata.SelectData("Company");
        if (dtc.Rows.Count > 0)
        {
            rlbCompany.DataSource = dtc;
            rlbCompany.DataTextField = dtc.Columns["companyname"].ToString();
            rlbCompany.DataValueField = dtc.Columns["company_pid"].ToString();
            rlbCompany.DataBind();
        }
        else
        {
            // With no companies, the list holds one "0" item. FARALL reads only checked items, so
            // an unchecked entry adds nothing to companyid.
            RadListBoxItem item = new RadListBoxItem("No company found", "0");
            rlbCompany.Items.Add(item);
        }
    }

    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder or the "no books" item, so periods load only for a real book.
        if (ddlBook.SelectedIndex > 0)
        {
            LoadPeriod();
        }
    }

    public void LoadPeriod()
    {
        FamsData famsdata = (FamsData)GetInstance.GetClass("LoadDdl");

        string fld = "periodfrom";
        string fld2 = "periodto";

        // By default the non-IT periods of the chosen book are listed: book value 12 gives
        // "PeriodForNonIT|12", and the lists show the periodfrom and periodto columns. The other
        // types show the single "period" column in both lists.
        string type = "PeriodForNonIT" + "|" + ddlBook.SelectedValue;
        if (Request.QueryString["type"] == "DepComparison")
        {
            type = "SubPeriodNonIT" + "|" + ddlBook.SelectedValue;
            fld = "period";
            fld2 = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationIT")
        {
            type = "PeriodForIT";
            fld = "period";
            fld2 = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationLoc")
        {
            type = "SubPeriodNonIT" + "|" + ddlBook.SelectedValue;
            fld = "period";
            fld2 = "period";
        }

        DataTable dt = famsdata.SelectData(type);

        if (dt.Rows.Count > 0)
        {
            ddlFrom.DataSource = dt;
            ddlFrom.DataTextField = dt.Columns[fld].ToString();
            ddlFrom.DataValueField = dt.Columns["period_pid"].ToString();
            ddlFrom.DataBind();

            ddlTo.DataSource = dt;
            ddlTo.DataTextField = dt.Columns[fld2].ToString();
            ddlTo.DataValueField = dt.Columns["period_pid"].ToString();
            ddlTo.DataBind();

            // The same "0" placeholder heads both lists, so a value of "0" from ddlFrom or ddlTo
            // means no period was chosen.
            ListItem lst = new ListItem("<Select period>", "0");
            ddlFrom.Items.Insert(0, lst);
            ddlTo.Items.Insert(0, lst);
        }
        else
        {
            // Clearing removes periods left from a previously selected book before the message
            // item goes in.
            ddlFrom.Items.Clear();
            ddlTo.Items.Clear();

            ListItem lst = new ListItem("No periods defined so far.", "0");
            ddlFrom.Items.Insert(0, lst);
            ddlTo.Items.Insert(0, lst);
        }        
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
                                     
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable hshOut = new Hashtable();

        // The existing Hashtable is updated in place. Keys set for an earlier report but not set
        // here keep their old values, such as repname under FARALL, depreciationindetail or
        // companyid.
        if (Session["Reports"] != null)
        {
            hshOut = (Hashtable)Session["Reports"];
        }

        hshOut["type"] = Request.QueryString["type"].ToString();
        if (rdReportType.SelectedItem.Value.ToUpper() != "FARALL")
        {
            // hdnFilterIds is read as three '|'-separated parts, and the first becomes repname:
            // "A|1,2|B" gives "A".
            hshOut["repname"] = hdnFilterIds.Value.Substring(0,hdnFilterIds.Value.IndexOf('|'));
        }
        // The group keys come from the chosen value: "location" gives "location_pid" and
        // "locationname". grouplevel is the 1-based index, so the second entry gives 2.
        hshOut["group"] = ddlGroup.SelectedValue + "_pid";
        hshOut["groupdisplayfield"] = ddlGroup.SelectedValue + "name";
        hshOut["grouplevel"] = (ddlGroup.SelectedIndex + 1);

        if (ChkIncludeSaleDiscard.Checked)
        {
            hshOut["includesalediscard"] = "1";
        }
        else
        {
            hshOut["includesalediscard"] = "0";
        }

        if (ChkIncludeAssetsUsedUpto.Checked)
        {
            hshOut["usedatefilter"] = "1";
        }
        else
        {
            hshOut["usedatefilter"] = "0";
        }

        hshOut["usedatefilterdate"] = txtUsedDate.Text;

        if (chkshowchildassets.Checked)
        {
            hshOut["showchildassets"] = "1";
        }
        else
        {
            hshOut["showchildassets"] = "0";
        }

        if (rdReportType.SelectedItem.Value.ToUpper() == "FARSUMMARY")
        {
            hshOut["reporttype"] = "SUMMARY";
        }
        else if (rdReportType.SelectedItem.Value.ToUpper() == "FARDETAIL")
        {
            hshOut["reporttype"] = "DETAIL";
            hshOut["depreciationindetail"] = ChkDepreciationDetail.Checked;
        }
        else if (rdReportType.SelectedItem.Value.ToUpper() == "FARALL")
        {
            // FARALL replaces the query-string type with "RegisterALL" and sends the checked
            // companies as a comma list. If items 4 and 7 are checked, the loop builds "4,7,",
            // which is trimmed to "4,7". If none is checked, the value is "0".
            hshOut["type"] = "RegisterALL";
            string comp = "";            
            for (int i = 0; i < rlbCompany.Items.Count; i++)
            {
                if (rlbCompany.Items[i].Checked)
                {
                    comp += rlbCompany.Items[i].Value+",";
                }
            }
            comp = comp.Trim(',');
            comp = (C.IsEmpty(comp))? "0":comp;
            hshOut["companyid"] = comp;
        }

        string commonfilterids = "";
            string repname = "";
        if (!C.IsEmpty(hdnFilterIds.Value))
        {
            // The text between the first and last '|' becomes commonfilterids, and the text after
            // the last '|' becomes filtertext: "A|1,2|B" yields "1,2" and "B". An empty
            // hdnFilterIds leaves both "", and commonfilterids is then sent as "0".
            commonfilterids = hdnFilterIds.Value.Substring(hdnFilterIds.Value.IndexOf('|') + 1, hdnFilterIds.Value.LastIndexOf('|') - (hdnFilterIds.Value.IndexOf('|') + 1));
            repname = hdnFilterIds.Value.Substring(hdnFilterIds.Value.LastIndexOf('|') + 1);
        }

        if (commonfilterids.Length > 0)
        {
            hshOut["commonfilterids"] = commonfilterids;
        }
        else
        {
            hshOut["commonfilterids"] = "0";
        }

        hshOut["book"] = ddlBook.SelectedItem.Value;
        hshOut["bookname"] = ddlBook.SelectedItem.Text;
        // Both display text and id are stored for each period. The placeholder's id is "0".
        hshOut["periodfrom"] = ddlFrom.SelectedItem.Text;
        hshOut["periodfromid"] = ddlFrom.SelectedValue;
        hshOut["periodtoid"] = ddlTo.SelectedValue;
        hshOut["periodto"] = ddlTo.SelectedItem.Text;
        hshOut["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        hshOut["amount"] = ddlAmountIn.SelectedValue;
        hshOut["ExcludeZeroCostAsset"] = chkExcludeZeroCostAsset.Checked;
        hshOut["filtertext"] = repname;

        Session["Reports"] = hshOut;
        // hdnClose is "2" for FARALL and "1" for every other report type.
        if (rdReportType.SelectedItem.Value.ToUpper() == "FARALL")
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
        // Lists the .rpt files in the Reports folder under the page's path whose name, from the
        // third character on, starts with reptype, compared without case. For reptype "Reg", the
        // file "01Reg_Fixed_Assets.rpt" matches and shows as "Fixed Assets", with the file name as
        // its value.
        int len = reptype.Length;
        DirectoryInfo di = new DirectoryInfo(Server.MapPath("") + @"\Reports");
        FileSystemInfo[] files = di.GetFiles("*.rpt");

        foreach (FileSystemInfo f in files)
        {
            // The length test keeps Substring(2, len) inside the file name.
            if (f.Name.Length > len + 2)
            {
                if (f.Name.Substring(2, len).ToLower() == reptype.ToLower())
                {
                    string nm = f.Name.Substring(f.Name.IndexOf("_")+1).Replace(".rpt", "").Replace("_", " ");
                    ListItem lst = new ListItem(nm, f.Name);
                    ddlReports.Items.Add(lst);
                }
            }
        }
    }

    protected void rdReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Summary shows the period range. Detail hides the range and shows the depreciation-detail
        // option. FARALL shows the range plus the company list and the export row.
        if (rdReportType.SelectedItem.Value.ToUpper() == "FARSUMMARY")
        {
            trTo.Visible = true;
            trfrom.Visible = true;
            trdepreciationdetail.Visible = false;
            trexporttoexcel.Visible = false;
            trCompany.Visible = false;
        }
        else if (rdReportType.SelectedItem.Value.ToUpper() == "FARDETAIL")
        {
            trTo.Visible = false;
            trfrom.Visible = false;
            trdepreciationdetail.Visible = true;
            trexporttoexcel.Visible = false;
            trCompany.Visible = false;
        }
        else if (rdReportType.SelectedItem.Value.ToUpper() == "FARALL")
        {
            trTo.Visible = true;
            trfrom.Visible = true;
            trdepreciationdetail.Visible = false;
            trexporttoexcel.Visible = true;
            trCompany.Visible = true;
        }
    }
}
