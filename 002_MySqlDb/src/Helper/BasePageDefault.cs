using System;
using System.Security;

namespace Helper
{
    namespace Web
    {
        public class BasePageDefault : System.Web.UI.Page
        {
            protected override void OnLoadComplete(EventArgs e)
            {
                // Evaluates data-binding expressions in the page head after load. The page needs a
                // server-side head, otherwise Header is null and this throws.
                base.Header.DataBind();
            }

            // Mono's writer indents the text of a multi-line text box, so each save would add tabs to it.
            protected override System.Web.UI.HtmlTextWriter CreateHtmlTextWriter(System.IO.TextWriter tw)
            {
                return new System.Web.UI.HtmlTextWriter(tw, "");
            }
        }
    }
}
