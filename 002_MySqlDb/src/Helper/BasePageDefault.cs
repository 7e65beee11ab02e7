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
                base.Header.DataBind();
            }
        }
    }
}
