/*
 * Stores a discard or impairment date filter into the Session["Reports"] hashtable, with the type
 * query value choosing which pair of keys is written and which label is shown.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SubFilterDiscard : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        chkDt.Attributes.Add("onclick", "return enable();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
       if (Request.QueryString["type"] == "Impairment")
            Label1.Text = "Impairment Date";
        else
            Label1.Text = "Discard Date";
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable htOut = new Hashtable();

        if (Session["Reports"] != null)
        {
            htOut = (Hashtable)Session["Reports"];
        }
        // Old from/to keys are removed first so a filter left by an earlier request cannot remain;
        // both dates are kept only when both are filled and the range box is checked, otherwise a
        // filled from date is kept alone.
        if (Request.QueryString["type"] == "Impairment")  // Impairment
        {
            htOut.Remove("impfrom");
            htOut.Remove("impto");
            // Only the impairment branch sets the "Type" key.
            htOut["Type"] = "ImpairmentList";
            if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked)
            {
                htOut["impfrom"] = txtFromDt.Text;
                htOut["impto"] = txtToDt.Text;
            }
            else if (txtFromDt.Text != "")
            {
                htOut["impfrom"] = txtFromDt.Text;
            }
        }
        else
        {
            htOut.Remove("discardfrom");
            htOut.Remove("discardto");
            if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked)
            {
                htOut["discardfrom"] = txtFromDt.Text;
                htOut["discardto"] = txtToDt.Text;
            }
            else if (txtFromDt.Text != "")
            {
                htOut["discardfrom"] = txtFromDt.Text;
            }
        }
        Session["Reports"] = htOut;
    }
}
