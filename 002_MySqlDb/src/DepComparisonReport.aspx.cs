/*
 * Collects the parameters for a depreciation comparison between two books and stores them in the
 * session for a report. On the first load, LoadDdl fills both book lists from the same query.
 * Picking book 1 fills the "from" periods and picking book 2 fills the "to" periods, both through
 * LoadPeriod. The submit button runs client checks and then OpenCommonFilter in the browser.
 * btnSetSession_Click then reads hdnFilterIds and the four list selections into the shared
 * Session["Reports"] table and sets hdnClose to "1".
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using Conversion;
using Telerik.Web.UI;
using System.Web.Profile;
using ViewStateToFS;
public partial class DepComparisonReport : BasePageViewState
{
    #region Profile Properties
    protected DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as DefaultProfile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }
    #endregion Profile Properties

    protected void Page_Load(object sender, EventArgs e)
    {
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        if (!IsPostBack)
        {
            LoadDdl();
        }
        // Re-added on every load. When checkForm fails, the click returns false and no postback
        // happens; otherwise the result of OpenCommonFilter decides.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlBook1:Book1:list:1','ctl00_ContentPlaceHolder1_ddlBook2:Book2:list:1','ctl00_ContentPlaceHolder1_ddlTo:Period To:list:1','ctl00_ContentPlaceHolder1_ddlFrom:Period from:list:1')) return OpenCommonFilter(); else return false;");
    }
    public void LoadDdl()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt;
        ListItem li;
        // One table feeds both book lists. The "0" placeholder is inserted after DataBind, so
        // binding does not replace it.
        dt = fd.SelectData("NonITBook");
        if (dt.Rows.Count > 0)
        {
            ddlBook1.DataSource = dt;
            ddlBook1.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook1.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook1.DataBind();
            li = new ListItem("<Select Book>", "0");
            ddlBook1.Items.Insert(0, li);

            ddlBook2.DataSource = dt;
            ddlBook2.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook2.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook2.DataBind();
            li = new ListItem("<Select Book>", "0");
            ddlBook2.Items.Insert(0, li);
        }
        else
            {
                // With no books, each list gets only a "0" item. That item is at index 0, so the
                // selection handlers never load periods.
                li = new ListItem("No books defined so far.", "0");
                ddlBook1.Items.Insert(0, li);

                li = new ListItem("No books defined so far.", "0");
                ddlBook2.Items.Insert(0, li);
            }

    }

    protected void ddlBook1_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder, so choosing it leaves the current period list as it is.
        if (ddlBook1.SelectedIndex > 0)
        {
            LoadPeriod(ddlBook1, ddlFrom);
        }
    }
    protected void ddlBook2_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlBook2.SelectedIndex > 0)
        {
            LoadPeriod(ddlBook2, ddlTo);
        }
    }

    public void LoadPeriod(DropDownList ddlBook, DropDownList ddlPeriod)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("LoadDdl");
        string lq = "SubPeriodNonIT|" + ddlBook.SelectedValue;
        DataTable dt = fd.SelectData(lq);
        ListItem li;
        if (dt.Rows.Count > 0)
        {
            ddlPeriod.DataSource = dt;
            ddlPeriod.DataTextField = "period";
            ddlPeriod.DataValueField = "period_pid";
            ddlPeriod.DataBind();

            li = new ListItem("<Select period>", "0");
            ddlPeriod.Items.Insert(0, li);
        }
        else
        {
            // Clearing is needed here because inserting alone would leave the previous book's
            // periods in the list. In the bound branch, DataBind replaces the old items.
            ddlPeriod.Items.Clear();
            li = new ListItem("No periods defined so far.", "0");
            ddlPeriod.Items.Insert(0, li);
        }
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {

        Hashtable hs = new Hashtable();
        // An existing table is reused, so keys from other report pages stay and the keys below
        // overwrite any earlier values.
        if (Session["Reports"] != null)
        {
            hs = (Hashtable)Session["Reports"];
        }                      

            string FilterIds;
            FilterIds = hdnFilterIds.Value;

            hs["type"] = Request.QueryString["type"].ToString();
            // hdnFilterIds is split at its first and last '|'. Example: "Dep|3,5|Land" gives
            // repname "Dep", commonfilterids "3,5" and filtertext "Land". For "Dep||Land", the
            // first '|' is at 3 and the last at 4, so the length is 4-3-1=0 and "0" is stored.
            hs["repname"] = FilterIds.Substring(0, FilterIds.IndexOf('|'));
            string commfilterids = FilterIds.Substring(FilterIds.IndexOf('|') + 1, FilterIds.LastIndexOf('|') - FilterIds.IndexOf('|') - 1);
            string filtertext = FilterIds.Substring(FilterIds.LastIndexOf('|') + 1);

            if (commfilterids.Length > 0)
            {
                hs["commonfilterids"] = commfilterids;
            }
            else
            {
                hs["commonfilterids"] = "0";
            }

            hs["book1"] = ddlBook1.SelectedItem.Value;
            hs["bookname1"] = ddlBook1.SelectedItem.Text;

            hs["book2"] = ddlBook2.SelectedItem.Value;
            hs["bookname2"] = ddlBook2.SelectedItem.Text;

            // periodfromid and pfrom hold the same selected value, as do periodtoid and pto. Both
            // key names are filled.
            hs["periodfrom"] = ddlFrom.SelectedItem.Text;
            hs["periodfromid"] = ddlFrom.SelectedValue;

            hs["periodtoid"] = ddlTo.SelectedValue;
            hs["periodto"] = ddlTo.SelectedItem.Text;

            hs["pfrom"] = ddlFrom.SelectedItem.Value;
            hs["pto"] = ddlTo.SelectedItem.Value;

            hs["amountinwords"] = ddlAmountIn.SelectedItem.Text;
            hs["amount"] = ddlAmountIn.SelectedValue;

            hs["filtertext"] = filtertext;
   
            Session["Reports"] = hs;
            hdnClose.Value = "1";
          
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
    
    }
}
