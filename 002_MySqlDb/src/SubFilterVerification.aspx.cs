/*
 * Stores an optional verification date range in the shared Session["Reports"] hashtable, keeping
 * any other report settings already there.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;

using Conversion;
using System.Collections;
using System.Collections.Generic;


public partial class SubFilterVerification : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        chkDt.Attributes.Add("onclick", "return enable();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        if (Session["Reports"] != null)
        {
            ht = (Hashtable)Session["Reports"];
        }

        // Clears both keys first so dates from an earlier submit do not remain when fields are now
        // blank.
        ht.Remove("verificationfrom");
        ht.Remove("verificationto");
        // Both dates are stored only when both are filled and chkDt is checked. A from-date alone
        // is still kept, for example when chkDt is unchecked.
        if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked)
        {
            ht["verificationfrom"] = txtFromDt.Text;
            ht["verificationto"] = txtToDt.Text;
        }
        else if (txtFromDt.Text != "")
        {
            ht["verificationfrom"] = txtFromDt.Text;
        }
        Session["Reports"] = ht;
    }
}
