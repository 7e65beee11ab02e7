/*
 * Keeps a per-session text log in the session entry FamsLog. Write and WriteException append an
 * HTML fragment ending in <hr/>, and Read returns the text collected so far. All three do nothing,
 * or return an empty string, when there is no current HTTP context or session.
 */
using System;
using System.Web;

public class Logger
{
    public Logger()
    {
    }

    public static void Write(string str)
    {
        if (HttpContext.Current == null || HttpContext.Current.Session == null)
            return;
        string STR = str + "<hr/>";

        HttpContext.Current.Session["FamsLog"] = Conversion.C.Str(HttpContext.Current.Session["FamsLog"]) + STR;
    }

    public static void WriteException(Exception ex)
    {
        if (HttpContext.Current == null || HttpContext.Current.Session == null)
            return;
        // Only the exception's own message and that of its direct inner exception are kept, joined
        // by <br/>.
        string STR = ex.Message + (ex.InnerException != null ? "<br/>" + ex.InnerException.Message : "") + "<hr/>";

        HttpContext.Current.Session["FamsLog"] = Conversion.C.Str(HttpContext.Current.Session["FamsLog"]) + STR;
    }

    public static string Read()
    {

        if (HttpContext.Current == null || HttpContext.Current.Session == null)
            return "";
        return Conversion.C.Str(HttpContext.Current.Session["FamsLog"]);
    }

}
