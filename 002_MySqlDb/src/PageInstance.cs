/*
 * Stores the current Page for code that has no reference to it: per request in HttpContext.Items
 * when a request is active, otherwise in one static field shared by all callers.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class PageInstance
{
    private static Page pg;
	public PageInstance()
	{
	}
    public static void SetPage (Page p)
    {
        HttpContext ctx = HttpContext.Current;
        if (ctx != null) ctx.Items[typeof(PageInstance)] = p; else pg = p;
    }
    public static Page GetPage ()
    {
        HttpContext ctx = HttpContext.Current;
        return ctx != null ? ctx.Items[typeof(PageInstance)] as Page : pg;
    }
}
