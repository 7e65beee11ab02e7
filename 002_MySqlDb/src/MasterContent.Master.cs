/*
 * Guards and tidies every page that uses this master. Page_Init redirects when the software is
 * blocked, when pending bills must be shown, when the user's type lacks rights to the requested
 * page, or when no rights table is in session outside a few setup pages. Page_Load then turns off
 * caching and drops page-specific session data.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterContent : System.Web.UI.MasterPage
{
    protected void Page_Init(object sender, EventArgs e)
    {

        if (AppManager.SoftwareBlocked)
        {
            Response.Redirect("CriticalError.aspx");
            return;
        }
        if (Request.QueryString["lvl"] == "1" && Conversion.C.IsEmpty(Request.QueryString["BillClose"]))
        {
            if (AppManager.PendingBills && !AppManager.PendingBillsShown && !AppManager.PendingBillsDontEnforce)
                Response.Redirect("CriticalError.aspx?UrlPath=" + System.Web.HttpUtility.UrlEncode(Page.Request.RawUrl));
        }
        if (Session["dtRights"] != null)
        {
            if (Conversion.C.Str(Users.UserRole).ToLower() != "admin" && Request.QueryString["pgID"] != null && Conversion.C.Int(Request.QueryString["pgID"]) >= 0 )
            {
                DataRow[] dr;
                DataTable dt=((DataTable)Session["dtRights"]);
                dr = dt.Select("page_id=" + Conversion.C.Int(Request.QueryString["pgID"])); 
                
                if (dr.Length > 0)
                {
                    // usertype lists user type ids between pipes, so the id is wrapped in pipes to
                    // avoid partial matches. In |2|15|, type 5 finds no |5| and goes to
                    // autherror.htm, while 15 passes. A page with no rights row is allowed.
                    if (dr[0]["usertype"].ToString().ToLower().IndexOf("|" + Users.UserTypeId + "|") < 0)
                    {
                        Response.Redirect("~/autherror.htm");
                        return;
                    }
                }
                    
            }
        }
        else
        {
            // Without a rights table the user goes to sublogin unless the URL names
            // AddCompany2.aspx?type=A (matched case-sensitively), config, verifydb or connect.
            if (!Page.Request.RawUrl.Contains("AddCompany2.aspx?type=A") && !Page.Request.RawUrl.ToLower().Contains("config.aspx") && !Page.Request.RawUrl.ToLower().Contains("verifydb.aspx") && !Page.Request.RawUrl.ToLower().Contains("connect.aspx"))
                Response.Redirect("~/sublogin.aspx?Resize=1&UrlPath=" + System.Web.HttpUtility.UrlEncode(Page.Request.RawUrl));
        }
    }

	protected void Page_Load(object sender, EventArgs e)
	{
		Response.CacheControl = "no-cache";
        // Each cached table lives only while its own pages are requested, and the URL is lowered
        // so the file names match in any case.
        if (!Page.Request.RawUrl.ToLower ().Contains ("depreciation.aspx") && !Page.Request.RawUrl.ToLower ().Contains ("viewpl.aspx"))
        {
            Session.Remove("DepData");
        }
        if (!Page.Request.RawUrl.ToLower ().Contains ("assetcommon.aspx"))
        {
            Session.Remove("DtAssetCommon");
        }
        if (!Page.Request.RawUrl.ToLower ().Contains ("assetverificationimport.aspx"))
        {
            Session.Remove("ImportData");
        }

	}
}
