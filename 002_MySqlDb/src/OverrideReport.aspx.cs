/*
 * Lets the user pick a book and a period for an override report, and stores the choices in the
 * session under "Reports". On the first request the book list is filled. Choosing a real book
 * posts back and fills that book's period list. Submit runs client-side checks first.
 * btnSetSession then merges the selections and the filter ids from hdnFilterIds into the shared
 * session hashtable.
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
using System.Data.OleDb;

public class OverrideReport : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnClose.Attributes.Add("onclick", "return gotoroot();");

        // Binding only on the first request keeps the user's book choice, which comes back from
        // view state on postbacks.
        if (!IsPostBack)
        {
            LoadDdl();
        }
        // A false return from onclick cancels the postback, so the server runs only after
        // checkForm passes and OpenCommonFilter returns true.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlFrom:Period:list:1')) return OpenCommonFilter(); else return false;");
    }
    public void LoadDdl()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = famsData.SelectData("NonITBook");
        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataValueField = dt.Columns["book_pid"].ToString();
            ddlBook.DataBind();
            // The "0" placeholder at index 0 is what ddlBook_SelectedIndexChanged skips.
            ListItem select = new ListItem("<Select Book>", "0");
            ddlBook.Items.Insert(0, select);
        }
        else
        {
            // With no books this message is the only item, so no period list can be loaded.
            ListItem noRowsFound = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, noRowsFound);
        }
    }
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the placeholder or the no-books message, so only a real book loads periods.
        if (ddlBook.SelectedIndex > 0)
        {
            LoadPeriod();
        }
    }
    public void LoadPeriod()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("LoadDdl");
        // The "Period" query is used here, joined by a pipe to the selected book id.
        string str = "Period|" + ddlBook.SelectedValue;
        DataTable dt = famsData.SelectData(str);
        if (dt.Rows.Count > 0)
        {
            ddlFrom.DataSource = dt;
            ddlFrom.DataTextField = "period";
            ddlFrom.DataValueField = "period_pid";
            ddlFrom.DataBind();
            ListItem select = new ListItem("<Select period>", "0");
            ddlFrom.Items.Insert(0, select);
        }
        else
        {
            // Clearing drops periods left from an earlier book; on the bound path DataBind
            // replaces the items itself.
            ddlFrom.Items.Clear();
            ListItem noRowsFound = new ListItem("No periods defined so far.", "0");
            ddlFrom.Items.Insert(0, noRowsFound);
        }
    }

    protected void btnSetSession_Click(object sender, EventArgs e)
    {
         Hashtable htRatesDiff = new Hashtable();
        // An existing Reports table is reused, so keys left by other pages and not set below, such
        // as amount fields, remain.
        if (Session["Reports"] != null)
        {
            htRatesDiff = (Hashtable)Session["Reports"];
        }
        string strFilterIds = hdnFilterIds.Value;

        htRatesDiff["type"] = "Override";

        htRatesDiff["repname"] = "crOverride_General.rpt";

        // This keeps the text between the first and last pipe. For example, "x|4,5|y" has pipes at
        // 1 and 5, giving Substring(2, 3) = "4,5". An empty middle stores "0".
        string strIds = strFilterIds.Substring(strFilterIds.IndexOf('|') + 1, strFilterIds.LastIndexOf('|') - strFilterIds.IndexOf('|') - 1);
        if (strIds.Length > 0)
            htRatesDiff["commonfilterids"] = strIds;
        else
            htRatesDiff["commonfilterids"] = "0";
        htRatesDiff["book"] = ddlBook.SelectedItem.Value;
        htRatesDiff["bookname"] = ddlBook.SelectedItem.Text;
        htRatesDiff["period"] = ddlFrom.SelectedItem.Text;
        htRatesDiff["periodid"] = ddlFrom.SelectedValue;
        // The period text is split on spaces and needs at least three words. For example, "A to B"
        // gives periodfrom "A" and periodto "B".
        string str =ddlFrom.SelectedItem.Text;
        string[] arrPeriod = str.Split(' ');
        htRatesDiff["periodfrom"] = arrPeriod[0];
        htRatesDiff["periodto"] = arrPeriod[2];
        Session["Reports"] = htRatesDiff;
        // The hidden field carries "1" back to the page once the session is filled.
        hdnClose.Value = "1";
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
    }
   
    #region Properties
    protected Label Label1;
    protected DropDownList ddlBook;
    protected HtmlTableRow trBook;
    protected Label Label3;
    protected DropDownList ddlFrom;
    protected HtmlTableCell tdFrom;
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
    #endregion
    #region Properties

    protected System.Web.Profile.DefaultProfile Profile
    {

        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {

        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion
}
