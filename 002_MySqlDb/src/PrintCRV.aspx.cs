/*
 * Shows a Crystal report whose source another page left in session under "RptSource", but only
 * when the request's referrer is from the same host. In debug mode it also logs the SQL text kept
 * in session.
 */
#region  NameSpaces

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.Profile;
using CrystalDecisions.Shared;
using CrystalDecisions.Web;
using CrystalDecisions.CrystalReports.Engine;
using ViewStateToFS;
#endregion

public partial class PrintCRV : BasePageViewState,IRequiresSessionState
{
    

    protected void Page_Load(object sender, EventArgs e)
    {
        
        
        // A missing referrer, such as a typed-in URL, or one from another host sends the user to
        // the error page.
        if (HttpContext.Current.Request.UrlReferrer == null || HttpContext.Current.Request.Url.Host != HttpContext.Current.Request.UrlReferrer.Host)
        {
            // Passing false does not end the response, so the return is what stops the rest of
            // Page_Load from running.
            HttpContext.Current.Response.Redirect("~/error.aspx",false);
            return;
        }

  
        if (Session["RptSource"] != null)
        {
            //debug sql 打印调取数据执行的sql语句

            if (AppManager.IsDebug())
            {
                string strsql = Session["strSql"].ToString();
                AppManager.WriteLog(strsql);
            }

            CrystalReportViewer1.ReportSource = Session["RptSource"];

            // Binding happens only when a report source is present in session.
            CrystalReportViewer1.DataBind();
        }
    }
    protected void CrystalReportViewer1_Navigate(object source, NavigateEventArgs e)
    {

    }
}
