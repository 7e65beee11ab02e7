/*
 * Error page that shows one of two states from AppManager flags. When the software is blocked, a
 * fixed message appears in a panel. Otherwise, if bills are pending, a script is registered that
 * asks the parent window to display them. Caching is turned off so the flags are checked again on
 * every request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class CriticalError : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        if (AppManager.SoftwareBlocked == true)
        {
            pnlErr.Visible = true;
            lblErr.Text = "Error! Could not load resources.";
        }
        else if (AppManager.PendingBills == true)
        {
            // UrlPath is passed through JavaScriptStringEncode so it can sit inside the
            // single-quoted script literal. The script uses parent and window.frameElement.id, so
            // this page must be loaded inside a frame.
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), AppManager.UniqueString, @"$(window).load(function(){parent.DisplayBills('" + HttpUtility.JavaScriptStringEncode(Conversion.C.Str(Request.QueryString["UrlPath"])) + @"',window.frameElement.id,"+ AppManager.PendingBillsMaxDays +@");});", true);
        }
        // This runs in every case, so data-binding expressions in the page head are always
        // evaluated.
        this.Header.DataBind();
    }
    protected System.Web.UI.WebControls.Label lblErr;
    protected System.Web.UI.WebControls.Panel pnlErr;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
