/*
 * Serves a page whose only server-side work is sending a no-cache Cache-Control header on each
 * response, so browsers and proxies don't store it; the menu and link handlers do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _Default : ViewStateToFS.BasePageViewState
{
    #region "Navigate"

    protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
    {
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
    }
}
