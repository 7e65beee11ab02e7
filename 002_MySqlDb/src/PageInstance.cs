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
        pg = p;
    }
    public static Page GetPage ()
    {
        return pg;
    }
}
