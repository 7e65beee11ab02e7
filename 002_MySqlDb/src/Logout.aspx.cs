/*
 * Clears and abandons the session on each request, then either sets the hidden close flag or
 * redirects to login.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using FieldNames;

public partial class Logout : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Clear();
        Session.RemoveAll();
        Session.Abandon();
        // Any value of "close", even an empty one, skips the redirect.
        if (Request.QueryString["close"] != null)
        {
            hdnClose.Value = "1";
        }
        else 
        {         
            Response.Redirect("login.aspx");
        }            
    }
}
