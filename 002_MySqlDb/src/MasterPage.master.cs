/*
 * Builds the shared page frame. Page_Init and Page_Load send visitors without a session user to
 * the login page, show the user and company, pass session values to client script, and set the
 * licence label. On the first request, the rights table kept in session under "dtRights" builds
 * the menu. CreateSubmenu picks the applicable root rows, CreateSubmenuSub recursively attaches
 * their children, and IsApplicableItem filters each row by role and user type. That filter reads
 * the usrType field, which the two builder methods set first. The same table hides toolbar buttons
 * the current user type may not use.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.Web.Profile;
using Telerik.Web.UI;
using cnvt = Conversion.C;

public class MasterPage : System.Web.UI.MasterPage
{
    protected HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected RadMenu RadMenu1;
    protected RadToolBar RTBMain;
    protected Label lblCompany;
    protected ContentPlaceHolder ContentPlaceHolder1;
    protected Label lblUser;
    protected Label lblComp;
    protected Label lblTime;
    protected HyperLink hplContact;
    protected HyperLink hplWeb;
    protected HyperLink hplReg;
    protected Label lblPow;
    protected HtmlInputHidden hdnVer;
    protected RadToolTip rttDetail;
    protected HtmlForm form1;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    private DAL.DataTier dtr = new DAL.DataTier();

    protected void Page_Init(object sender, EventArgs e)
    {
        // The one page that can be opened without a logged-in user is the company-add page with
        // type=A. Other pages redirect to login, carrying the URL-encoded original query.
        if (Session["userid"] == null && !Page.Request.RawUrl.Contains("AddCompany2.aspx?type=A"))
        {
            Response.Redirect("login.aspx?" + HttpUtility.UrlEncode(Page.Request.Url.Query));
        }
        hdnVer.Value = AppManager.VersionNo.ToString();
    }
    /// <summary>
    /// Repeats the licence-label logic from Page_Load, so the label can be refreshed from the
    /// Application["Licensed"] flag without a full page load.
    /// </summary>
    protected void btnReload_Click(object sender, EventArgs e)
    {
        if (cnvt.Bool(Application["Licensed"]))
        {
            hplReg.Text = "Registered Copy";
            hplReg.NavigateUrl = "javascript:void(0)";
            hplReg.ForeColor = Color.Black;
        }
        else
        {
            hplReg.Text = "Evaluation Copy";
            hplReg.NavigateUrl = "javascript:openReg();";
            hplReg.ForeColor = Color.Red;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserId"] == null)
        {
            Response.Redirect("login.aspx");
        }

        // The user and company names are HTML-encoded before being wrapped in bold tags, so markup
        // in them is shown as text.
        lblUser.Text = "<b>" + HttpUtility.HtmlEncode(Session["UserName"].ToString().ToUpper()) + "</b>";
        lblComp.Text = "<b>" + HttpUtility.HtmlEncode(cnvt.Str(Users.CompanyName)) + "</b>";

        // Each string value is JavaScript-encoded and placed inside single quotes. UserID is
        // written unquoted as a bare number. The script sets these globals once the window has
        // loaded.
        string CurrentVer = @"CurrentVersion='" + HttpUtility.JavaScriptStringEncode(cnvt.Str(AppManager.Version)) + @"';CompanyID='" + HttpUtility.JavaScriptStringEncode(cnvt.Str(Users.CompanyId)) + @"';UserID=" + Users.UserId + @";UserName='" + HttpUtility.JavaScriptStringEncode(cnvt.Str(Users.UserName)) + @"';DBName='" + HttpUtility.JavaScriptStringEncode(cnvt.Str(Users.DatabaseName)) + @"';";
        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), "13213123", "$(window).load(function(){" + CurrentVer + ";});", true);

        // The menu is built only on the first request. If the session holds no rights table, no
        // menu items are added.
        if (!IsPostBack)
        {

            if (Session["dtRights"] != null)
            {
                this.CreateSubmenu((DataTable)Session["dtRights"]);
            }
        }
        if (cnvt.Bool(Application["Licensed"]))
        {
            hplReg.Text = "Registered Copy";
            hplReg.NavigateUrl = "javascript:void(0)";
            hplReg.ForeColor = Color.Black;
        }
        else
        {
            hplReg.Text = "Evaluation Copy";
            hplReg.NavigateUrl = "javascript:openReg();";
            hplReg.ForeColor = Color.Red;
        }
        DataTable dt = (DataTable)Session["dtRights"];

        // A separator is hidden when the item just before it is hidden. A button with a non-zero
        // numeric value is looked up by page_id. Its usertype list is wrapped in pipes and
        // searched for the current type. For example, "1|3" becomes "|1|3|": type 3 stays visible
        // and type 2 is hidden. Buttons with no matching rights row stay visible.
        for (int i = 0; i < RTBMain.Items.Count; i++)
        {
            RadToolBarButton tb = RTBMain.Items[i] as RadToolBarButton;
            if (tb != null)
            {
                if (tb.IsSeparator)
                {
                    if (!RTBMain.Items[i - 1].Visible)
                        tb.Visible = false;
                }
                else if (cnvt.Int(tb.Value) != 0)
                {
                    DataRow[] dr = dt.Select("page_id=" + cnvt.Int(tb.Value));
                    if (dr.Length > 0)
                    {
                        if (!("|" + cnvt.Str(dr[0]["usertype"]) + "|").Contains("|" + Users.UserTypeId + "|"))
                        {
                            tb.Visible = false;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rows are handled in table order. A "Logout" row adds the Window menu and the Logout item at
    /// that point. Page 241 is shown only when Users.ItDeprDetails is set. A "^" in a title becomes
    /// a non-breaking space.
    /// </summary>
    public void CreateSubmenu(DataTable dt)
    {
        // Must be set before IsApplicableItem runs, because that method reads usrType.
        usrType = Session["UserTypeId"].ToString();
        for (int i = 0; i < dt.Rows.Count; i++)
        {

            if (cnvt.Str(dt.Rows[i]["elemtype"]) == "Logout")
            {
                this.AddWindowItems();
                continue;
            }

            if (Convert.ToBoolean(dt.Rows[i]["isroot"]) == true && this.IsApplicableItem(dt.Rows[i]))
            {

                string PageId = dt.Rows[i]["page_id"].ToString();
                if (PageId == "241")
                {
                    if (!Users.ItDeprDetails) continue;
                }
                string txt = dt.Rows[i]["title"].ToString().Replace("^", "&nbsp;");
                string url = dt.Rows[i]["newurl"].ToString();


                RadMenuItem rmi = new RadMenuItem(txt);

                // Parent rows get no link, so clicking them only opens their submenu.
                if (!cnvt.Bool(dt.Rows[i]["isparent"]))
                    rmi.NavigateUrl = url;
                rmi.Value = dt.Rows[i]["page_id"].ToString();
                rmi.ImageUrl = dt.Rows[i]["img"].ToString();
                rmi.Target = dt.Rows[i]["tgt"].ToString();
                // CreateSubmenuSub fills and returns the same item it is given, so rmi1 and rmi
                // are one object. The separator flag set below still applies to the added item.
                RadMenuItem rmi1 = this.CreateSubmenuSub(rmi);
                if (txt == "<hr />")
                {
                    rmi.IsSeparator = true;
                }

                RadMenu1.Items.Add(rmi1);
                // Hides trailing separators. The next loop hides the root when its first child is
                // hidden; a root with no children stays visible.
                for (int j = rmi1.Items.Count - 1; j >= 0; j--)
                {
                    if (!rmi1.Items[j].IsSeparator) break;
                    rmi1.Items[j].Visible = false;
                }
                for (int j = 0; j < rmi1.Items.Count; j++)
                {
                    if (rmi1.Items[j].Visible) break;
                    rmi1.Visible = false;
                }
            }

        }
    }

    /// <summary>
    /// Scans the whole rights table for rows whose parentid equals this item's page_id. Leaf rows
    /// are added with their link; page 188 instead calls the client updater() function. Parent rows
    /// are built recursively and added only if they end up with at least one child.
    /// </summary>
    public RadMenuItem CreateSubmenuSub(RadMenuItem mi)
    {
        DataTable dt = (DataTable)Session["dtRights"];
        usrType = Session["UserTypeId"].ToString();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (dt.Rows[i]["parentid"].ToString() == mi.Value && this.IsApplicableItem(dt.Rows[i]))
            {
                string PageId = dt.Rows[i]["page_id"].ToString();
                if (PageId == "241")
                {
                    if (!Users.ItDeprDetails) continue;
                }

                string txt = dt.Rows[i]["title"].ToString().Replace("^", "&nbsp;");
                string url = dt.Rows[i]["newurl"].ToString();

                RadMenuItem mi1 = new RadMenuItem(txt);

                mi1.Value = dt.Rows[i]["page_id"].ToString();
                mi1.ImageUrl = dt.Rows[i]["img"].ToString();
                mi1.Target = dt.Rows[i]["tgt"].ToString();
                if (!cnvt.Bool(dt.Rows[i]["isparent"]))
                {
                    mi1.NavigateUrl = url;
                    if (PageId == "188") mi1.NavigateUrl = "javascript:updater()";
                    mi.Items.Add(mi1);
                }
                else
                {
                    RadMenuItem mi2 = this.CreateSubmenuSub(mi1);
                    if (mi2.Items.Count > 0)
                    {
                        mi.Items.Add(mi2);
                    }
                }

                if (txt == "<hr />")
                {
                    mi1.IsSeparator = true;
                    // Parent is set only once the item has been added to a collection. A separator
                    // directly after another separator is hidden, so runs of rules collapse into
                    // one.
                    if (mi1.Parent is RadMenuItem && mi1.Index > 0)
                    {
                        mi1.Visible = !((RadMenuItem)mi1.Parent).Items[mi1.Index - 1].IsSeparator;
                    }
                }
            }
        }
        // Walks back from the end, hiding separators until it meets a real item. For example, [A,
        // hr, hr] hides both rules.
        for (int j = mi.Items.Count - 1; j >= 0; j--)
        {
            if (!mi.Items[j].IsSeparator) break;
            mi.Items[j].Visible = false;
        }
        for (int j = 0; j < mi.Items.Count; j++)
        {
            if (mi.Items[j].Visible) break;
            mi.Visible = false;
        }
        return mi;
    }
    /// <summary>
    /// Adds a Window menu of four client-side window actions, followed by a top-level Logout item.
    /// Both run JavaScript rather than navigating.
    /// </summary>
    public void AddWindowItems()
    {

        RadMenuItem mi = new RadMenuItem("Window");
        mi.Items.Add(new RadMenuItem("Cascade All", "javascript:CascadeAll('')"));
        mi.Items.Add(new RadMenuItem("Minimize All", "javascript:MinimizeAll('')"));
        mi.Items.Add(new RadMenuItem("Close All", "javascript:CloseAll(true,'')"));
        mi.Items.Add(new RadMenuItem("Close All but Active", "javascript:CloseAll(false,'')"));
        RadMenu1.Items.Add(mi);

        RadMenu1.Items.Add(new RadMenuItem("Logout", "javascript:LogOut(0)"));
    }

    /// <summary>
    /// User type id copied from session by the menu builders and read by IsApplicableItem.
    /// </summary>
    string usrType;
    /// <summary>
    /// Logout and Window rows always pass, and the "admin" role (any case) sees every row. For
    /// other roles, the usertype column must contain "|type|", compared case-insensitively. The
    /// column is not wrapped in pipes here, so it needs leading and trailing pipes: "|1|3|" matches
    /// type 3, but "1|3" does not.
    /// </summary>
    public bool IsApplicableItem(DataRow dr)
    {
        if (cnvt.Str(dr["elemtype"]) == "Logout")
            return true;

        if (cnvt.Str(dr["elemtype"]) == "Window")
            return true;

        if (cnvt.Str(Users.UserRole).ToLower() != "admin")
        {
            if (dr["usertype"].ToString().ToLower().IndexOf("|" + usrType.ToLower() + "|") > -1)
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }

    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {

    }
}
