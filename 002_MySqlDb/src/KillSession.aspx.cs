/*
 * Handles two query-string commands with caching disabled: mode=BillClose sets
 * AppManager.PendingBillsShown and returns at once, while mode=Log writes the text from
 * Logger.Read() into the response.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class KillSession : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";        
        if(Request.QueryString["mode"]=="BillClose")
        {
            AppManager.PendingBillsShown=true;
            return;
        }
        if(Request.QueryString["mode"]=="Log")
            Response.Write(Logger.Read());

    }
}
