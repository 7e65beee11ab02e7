/*
 * Finds the page-rights table for the current page and applies it to a rights-manager control
 * placed anywhere on the page's form. The table is loaded only on the first request and kept in
 * ViewState, so postbacks reuse it without another lookup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Web.Profile;


public class Global : System.Web.UI.UserControl
{
    protected HiddenField GlobalHidden;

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
    protected void Page_Init(object sender, EventArgs e)
    {
        PageInstance.SetPage(this.Page);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// The lookup key is the request file name without its extension, so "/app/Assets.aspx" gives
    /// "Assets". Users.GPName is cleared on the same first request.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
        if (!IsPostBack)
        {
            FamsData Data = (FamsData)GetInstance.GetClass("Rights");
            DataTable dtRights = Data.SelectData(Path.GetFileNameWithoutExtension(this.Page.Request.RawUrl));
            this.ViewState["dtRights"] = dtRights;
            Users.GPName = "";
        }
        // Runs on every request, postbacks included, so the rights are applied again on each
        // render. Nothing is applied when the table is missing or has no rows, or when no control
        // with ID "RightsManager1" exists.
        if (this.ViewState["dtRights"] != null)
        {
            DataTable dtRights = (DataTable)this.ViewState["dtRights"];
            RightsControl.RightsManager rm = (RightsControl.RightsManager)FindControlRecursive(this.Page.Form, "RightsManager1");
            if (dtRights != null && rm != null && dtRights.Rows.Count > 0)
            {
                rm.SetRights(dtRights);

            }
        }
    }
    /// <summary>
    /// Depth-first search that checks the root first, then each child subtree in order, and returns
    /// the first match; returns null when nothing matches.
    /// </summary>
    public static Control FindControlRecursive(Control Root, string Id)
    {
        if (Root.ID == Id)
            return Root;

        foreach (Control Ctl in Root.Controls)
        {
            Control FoundCtl = FindControlRecursive(Ctl, Id);
            if (FoundCtl != null)
                return FoundCtl;
        }

        return null;
    }
}
