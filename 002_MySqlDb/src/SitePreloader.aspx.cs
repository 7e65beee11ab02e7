/*
 * An empty page on the file-based view-state base page; loading it runs no server logic of its
 * own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

    public partial class SitePreloader : ViewStateToFS.BasePageViewState
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
