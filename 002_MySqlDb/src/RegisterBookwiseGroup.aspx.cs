/*
 * Collects the parameters for several book-wise asset and depreciation reports and hands them over
 * through session state. The "type" query string decides which table rows Page_Load shows, which
 * period query LoadPeriod runs and which settings btnSetSession_Click records. LoadDdl fills the
 * book list, and LoadPeriod fills the from and to period lists, either at once or when a book is
 * chosen. Submit runs client-side checks and opens a common filter. btnSetSession_Click then
 * writes the choices and the returned filter ids into the Hashtable in Session["Reports"] and sets
 * hdnClose for the client.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

public class RegisterBookwiseGroup : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    protected Label Label1;
    protected DropDownList ddlBook;
    protected HtmlTableRow trBook;
    protected RadioButton rdoPeriod;
    protected RadioButton rdoDate;
    protected HtmlTableRow trSelect;
    protected Label Label3;
    protected HtmlTableCell TD1;
    protected Label lblPeriod;
    protected HtmlTableCell TD2;
    protected DropDownList ddlFrom;
    protected HtmlTableCell tdFrom;
    protected HtmlTableRow trFrom;
    protected HtmlTableCell TD3;
    protected Label lblTo;
    protected HtmlTableCell TD4;
    protected DropDownList ddlTo;
    protected HtmlTableCell TD5;
    protected HtmlTableRow trTo;
    protected Label lblPurchaseDateFrom;
    protected TextBox txtPurchaseDateFrom;
    protected HtmlTableRow trDate1;
    protected CheckBox chkDt;
    protected Label lblPurchaseDateTo;
    protected TextBox txtPurchaseDateTo;
    protected HtmlTableRow trDate2;
    protected RadioButtonList rdGroupDefintion;
    protected HtmlTableRow TR1;
    protected Label lblgroup;
    protected DropDownList ddlGroup;
    protected HtmlTableRow trGroupBy;
    protected Label lblgroup2;
    protected DropDownList ddlGroupBy2;
    protected HtmlTableRow trGroupBy2;
    protected RadioButtonList rdReportType;
    protected CheckBox ChkIncludeAssetsUsedUpto;
    protected TextBox txtUsedDate;
    protected HtmlTableCell Td6;
    protected HtmlTableRow trIncludeAsset;
    protected CheckBox ChkIncludeSaleDiscard;
    protected HtmlTableRow trIncludesaleDiscard;
    protected CheckBox chkshowchildassets;
    protected HtmlTableRow trShowChildAsset;
    protected CheckBox chkExcludeZeroCostAsset;
    protected Label Label2;
    protected DropDownList ddlAmountIn;
    protected Label lblReport;
    protected DropDownList ddlReports;
    protected HtmlTableRow trReport;
    protected CheckBox chkExport;
    protected HtmlTableRow TrExportExcel;
    protected Button btnSubmit;
    protected Button btnClose;
    protected Panel pnlSubmit;
    protected Panel Panel1;
    protected HtmlInputHidden hdnClose;
    protected HtmlInputHidden hdnSubFilter;
    protected HtmlInputHidden hdnFilterIds;
    protected Button btnSetSession;
    protected UpdatePanel UpdatePanel1;
    protected Panel pnlPanelContent;

    protected new System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)this.Context.Profile;

    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)this.Context.ApplicationInstance;

    protected void Page_Load(object sender, EventArgs e)
    {
        btnClose.Attributes.Add("onclick", "return gotoroot();");

        // Lists are bound and rows shown or hidden only on the first request. Later postbacks use
        // the state the controls restore, so a rebind here would reset the user's choices.
        if (!IsPostBack)
        {
            LoadDdl();

            // The date rows start hidden, and only the acquisitiondategroup branch turns them back
            // on. A type that matches no branch keeps the markup defaults.
            trSelect.Visible = false;
            trDate1.Visible = false;
            trDate2.Visible = false;

            if (Request.QueryString["type"] == "RegisterGroup" ||
                Request.QueryString["type"] == "DepCalculationNonIT")
            {
                trGroupBy.Visible = true;
                trGroupBy2.Visible = true;
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
            }
            else if (Request.QueryString["type"] == "DepCalculationIT")
            {
                trBook.Visible = false;
                trGroupBy.Visible = false;
                trGroupBy2.Visible = false;
                trReport.Visible = false;
                trTo.Visible = false;
                lblPeriod.Text = "";
                pnlSubmit.Width = 310;
                LoadPeriod();
            }
            else if (Request.QueryString["type"] == "DepCalculationLoc")
            {
                trGroupBy.Visible = false;
                trGroupBy2.Visible = false;
                trReport.Visible = false;
                trTo.Visible = false;
                lblPeriod.Text = "";
                pnlSubmit.Width = 310;
                LoadPeriod();
            }
            else if (Request.QueryString["type"] == "DepComparison")
            {
                trGroupBy.Visible = false;
                trGroupBy2.Visible = false;
                lblPeriod.Text = "Period 1";
                lblTo.Text = "Period 2";
                trReport.Visible = false;
            }
            else if (Request.QueryString["type"] == "ScheduleBW")
            {
                trReport.Visible = false;
                trGroupBy2.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
            }
            else if (Request.QueryString["type"] == "acquisitiondategroup")
            {
                trGroupBy.Visible = true;
                trGroupBy2.Visible = true;
                trReport.Visible = false;
                lblPeriod.Text = "from";
                lblTo.Text = "to";
                trIncludeAsset.Visible = false;
                trIncludesaleDiscard.Visible = true;
                trShowChildAsset.Visible = false;
                TrExportExcel.Visible = true;
                rdoDate.Checked = true;
                trSelect.Visible = true;
                trDate1.Visible = true;
                trDate2.Visible = true;
            }
        }

        // Picks the client validation for Submit. Each checkForm argument names a control by its
        // rendered client id, so these strings must match the ids the page produces. ddlTo reports
        // itself hidden whenever its trTo row is hidden, so the IT and location types fall to the
        // last branch and only the single period list is checked.
        if (Request.QueryString["type"] == "acquisitiondategroup")
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1')) return OpenCommonFilter(); else return false;");
        }
        else if (ddlTo.Visible)
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook:Book:list:1','ctl00_ContentPlaceHolder1_ddlTo:Period To:list:1','ctl00_ContentPlaceHolder1_ddlFrom:Period from:list:1')) return OpenCommonFilter(); else return false;");
        }
        else
        {
            btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1')) return OpenCommonFilter(); else return false;");
        }

        rdoPeriod.Attributes.Add("onclick", "PeriodDate('Period');");
        rdoDate.Attributes.Add("onclick", "PeriodDate('Date');");

        chkDt.Attributes.Add("onclick", "EnablePurchaseToDt(this)");
        // These captions are set on every request, not only the first, so the date labels always
        // read "as on" and "--".
        lblPurchaseDateFrom.Text = "as on";
        lblPurchaseDateTo.Text = "--";
    }

    /// <summary>
    /// Fills ddlBook from the "NonITBook" query and puts a placeholder with value "0" at index 0,
    /// so "0" always means no real book. The result must have book_name and book_pid columns, or
    /// the column lookup returns null and ToString throws. With no rows, the list holds only the
    /// "No books defined" item.
    /// </summary>
    public void LoadDdl()
    {
        FamsData fam = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = fam.SelectData("NonITBook");

        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook.DataBind();

            ListItem selList = new ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, selList);
        }
        else
        {
            ListItem selList = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, selList);
        }
    }

    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so periods reload only for a real book.
        if (ddlBook.SelectedIndex > 0)
        {
            LoadPeriod();
        }
    }

    /// <summary>
    /// Chooses the period query and the display columns from the type, then binds both period lists
    /// to the same rows with period_pid as the value. For example, with book value 5, RegisterGroup
    /// runs "PeriodForNonIT|5" and shows periodfrom in the first list and periodto in the second.
    /// DepComparison and DepCalculationLoc run "SubPeriodNonIT|5" and show "period" in both lists.
    /// DepCalculationIT runs "PeriodForIT" with no book.
    /// </summary>
    public void LoadPeriod()
    {
        FamsData fam = (FamsData)GetInstance.GetClass("LoadDdl");
        string selvalue = "PeriodForNonIT|" + ddlBook.SelectedValue;
        string colmn1 = "periodfrom";
        string colmn2 = "periodto";

        if (Request.QueryString["type"] == "DepComparison")
        {
            selvalue = "SubPeriodNonIT|" + ddlBook.SelectedValue;
            colmn1 = "period";
            colmn2 = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationIT")
        {
            selvalue = "PeriodForIT";
            colmn1 = "period";
            colmn2 = "period";
        }
        else if (Request.QueryString["type"] == "DepCalculationLoc")
        {
            selvalue = "SubPeriodNonIT|" + ddlBook.SelectedValue;
            colmn1 = "period";
            colmn2 = "period";
        }

        DataTable dt = fam.SelectData(selvalue);

        // DataBind replaces the existing items, since AppendDataBoundItems is off by default, so
        // choosing another book does not pile up entries. The empty case clears the lists itself
        // before adding its message.
        if (dt.Rows.Count > 0)
        {
            ddlFrom.DataSource = dt;
            ddlFrom.DataTextField = dt.Columns[colmn1].ToString();
            ddlFrom.DataValueField = dt.Columns["period_pid"].ToString();
            ddlFrom.DataBind();

            ddlTo.DataSource = dt;
            ddlTo.DataTextField = dt.Columns[colmn2].ToString();
            ddlTo.DataValueField = dt.Columns["period_pid"].ToString();
            ddlTo.DataBind();

            ListItem selList = new ListItem("<Select period>", "0");
            ddlFrom.Items.Insert(0, selList);
            ddlTo.Items.Insert(0, selList);
        }
        else
        {
            ddlFrom.Items.Clear();
            ddlTo.Items.Clear();

            ListItem selList = new ListItem("No periods defined so far.", "0");
            ddlFrom.Items.Insert(0, selList);
            ddlTo.Items.Insert(0, selList);
        }
    }

    /// <summary>
    /// Starts from any Hashtable already in Session["Reports"], so keys this call does not set keep
    /// their earlier values.
    /// </summary>
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable htReport = new Hashtable();
        if (Session["Reports"] != null)
        {
            htReport = (Hashtable)Session["Reports"];
        }
        // hdnFilterIds is read as "report|filter ids|filter text". For example, "A|12|Loc" gives
        // repname "A", commonfilterids "12" and filtertext "Loc". A value of just "A" stores
        // commonfilterids "0" and an empty filtertext.
        string[] str = hdnFilterIds.Value.Split('|');
        htReport["type"] = Request.QueryString["type"].ToString();
        htReport["repname"] = str[0];
        if (Request.QueryString["type"] == "RegisterGroup" || Request.QueryString["type"] == "acquisitiondategroup" ||
            Request.QueryString["type"] == "DepCalculationNonIT")
        {
            htReport["groupdefinition"] = rdGroupDefintion.SelectedValue;
            htReport["groupby"] = ddlGroup.SelectedItem.Text;
            htReport["groupby2"] = ddlGroupBy2.SelectedItem.Text;
            // The group values become key and display column names. For example, "location" yields
            // "location_pid" and "locationname", while "assetgroup" uses "groupname" for its
            // display field.
            htReport["group1"] = ddlGroup.SelectedItem.Value + "_pid";
            htReport["group2"] = ddlGroupBy2.SelectedItem.Value + "_pid";

            if (Conversion.C.Str(ddlGroup.SelectedItem.Value) == "assetgroup")
            {
                htReport["group1displayfield"] = "groupname";
            }
            else
            {
                htReport["group1displayfield"] = ddlGroup.SelectedItem.Value + "name";
            }

            if (Conversion.C.Str(ddlGroupBy2.SelectedItem.Value) == "assetgroup")
            {
                htReport["group2displayfield"] = "groupname";
            }
            else
            {
                htReport["group2displayfield"] = ddlGroupBy2.SelectedItem.Value + "name";
            }

            // Only SUMMARY and DETAIL are written, compared without regard to case. Any other
            // value leaves reporttype as it was in the session table.
            if (rdReportType.SelectedItem.Value.ToUpper() == "SUMMARY")
            {
                htReport["reporttype"] = "SUMMARY";
            }
            else if (rdReportType.SelectedItem.Value.ToUpper() == "DETAIL")
            {
                htReport["reporttype"] = "DETAIL";
            }

            if (ChkIncludeSaleDiscard.Checked)
                htReport["includesalediscard"] = "1";
            else
                htReport["includesalediscard"] = "0";
        }
        // The used-date and child-asset settings are recorded for every type, whether or not their
        // rows are shown.
        if (ChkIncludeAssetsUsedUpto.Checked)
            htReport["usedatefilter"] = "1";
        else
            htReport["usedatefilter"] = "0";
        htReport["usedatefilterdate"] = txtUsedDate.Text;

        if (chkshowchildassets.Checked)
            htReport["showchildassets"] = "1";
        else
            htReport["showchildassets"] = "0";

        string commonfilterids = "";
        string commonfiltertext = "";
        if (str.Length > 1)
            commonfilterids = str[1];
        if (str.Length > 2)
            commonfiltertext = str[2];

        if (commonfilterids.Length > 0)
        {
            htReport["commonfilterids"] = commonfilterids;
        }
        else
        {
            htReport["commonfilterids"] = "0";
        }

        // The book is recorded even when its row is hidden, as for DepCalculationIT. It then holds
        // whatever ddlBook has selected, such as the "0" placeholder.
        htReport["book"] = ddlBook.SelectedItem.Value;
        htReport["bookname"] = ddlBook.SelectedItem.Text;

        // In date mode the period bounds are the raw purchase-date texts, and in period mode they
        // are the period captions. If neither radio button is checked, both keep their earlier
        // session values.
        if (Request.QueryString["type"] == "acquisitiondategroup")
        {
            htReport["Periodwise"] = rdoPeriod.Checked;
            if (rdoDate.Checked)
            {
                htReport["periodfrom"] = txtPurchaseDateFrom.Text;
                htReport["periodto"] = txtPurchaseDateTo.Text;
            }
            if (rdoPeriod.Checked)
            {
                htReport["periodfrom"] = ddlFrom.SelectedItem.Text;
                htReport["periodto"] = ddlTo.SelectedItem.Text;
            }
        }
        else
        {
            // Other types store the from caption plus both period ids. IT has no to list, so its
            // periodto is the from list's period_pid value rather than a caption.
            htReport["periodfrom"] = ddlFrom.SelectedItem.Text;
            htReport["periodfromid"] = ddlFrom.SelectedValue;
            htReport["periodtoid"] = ddlTo.SelectedValue;
            if (Request.QueryString["type"] == "DepCalculationIT")
                htReport["periodto"] = ddlFrom.SelectedItem.Value;
            else
                htReport["periodto"] = ddlTo.SelectedItem.Text;
        }

        if (Request.QueryString["type"] == "DepComparison")
        {
            htReport["pfrom"] = ddlFrom.SelectedItem.Value;
            htReport["pto"] = ddlTo.SelectedItem.Value;
        }

        htReport["amountinwords"] = ddlAmountIn.SelectedItem.Text;
        htReport["amount"] = ddlAmountIn.SelectedValue;
        // This flag is stored as a bool, unlike the "1"/"0" strings used for the other check
        // boxes.
        htReport["ExcludeZeroCostAsset"] = chkExcludeZeroCostAsset.Checked;
        htReport["filtertext"] = commonfiltertext;

        Session["Reports"] = htReport;
        // hdnClose tells the client which way to continue: "2" when Excel export is ticked,
        // otherwise "1".
        if (chkExport.Checked)
        {
            hdnClose.Value = "2";
        }
        else
        {
            hdnClose.Value = "1";
        }
    }

    /// <summary>
    /// Adds to ddlReports each .rpt file in the Reports folder under the current request path whose
    /// name, from character 2 on, starts with reptype, compared without regard to case. The length
    /// check keeps Substring in range. For reptype "Dep", "R_Dep_Asset.rpt" matches, and its title
    /// is everything after the first underscore with ".rpt" removed and underscores made spaces:
    /// "Dep Asset".
    /// </summary>
    public void LoadReports(string reptype)
    {
        int len = reptype.Length;
        DirectoryInfo dir = new DirectoryInfo(Server.MapPath("") + "\\Reports");
        FileSystemInfo[] files = dir.GetFiles("*.rpt");
        foreach (FileSystemInfo file in files)
        {
            if (file.Name.Length > (len + 2) && file.Name.Substring(2, len).ToLower() == reptype.ToLower())
            {
                string texttitle = file.Name.Substring(file.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                ListItem list = new ListItem(texttitle, file.Name);
                ddlReports.Items.Add(list);
            }
        }

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Values are compared upper-cased. Setting Text selects the item whose value is "nothing", so
    /// both group lists must contain that value. btnSetSession_Click then records "nothing_pid" as
    /// the group column.
    /// </summary>
    protected void rdGroupDefintion_SelectedIndexChanged(object sender, EventArgs e)
    {
        // No grouping hides both group lists and the report type, and fixes the report type at
        // index 1.
        if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP0")
        {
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
}
