/*
 * Collects AMC filter values for a report and merges them into the shared Session["Reports"]
 * hashtable, leaving keys set by other filter pages in place. Page_Load checks the referrer and
 * wires client scripts to the checkboxes and buttons. On submit, the page removes its five keys
 * and re-adds only those with input, so blank fields clear filters set earlier.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class SubFilterAmc : ViewStateToFS.BasePageViewState 
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Sends requests with no referrer, or one from another host, to the error page; the
        // redirect ends the request.
        if (HttpContext.Current.Request.UrlReferrer == null || HttpContext.Current.Request.Url.Host != HttpContext.Current.Request.UrlReferrer.Host)
        {
            HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }
        // A false return from these scripts, such as CheckDate on the submit button, stops the
        // postback.
        chkDt.Attributes.Add("onclick", "return enable();");
        chkAmcDt.Attributes.Add("onclick", "return enableAmc();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate()");
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable hData = new Hashtable();
        // Starts a new hashtable when no report filters exist yet.
        if (Session["Reports"] != null)
        {
            hData = (Hashtable)Session["Reports"];
        }
        hData.Remove("amcdocno");
        hData.Remove("amcdocfrom");
        hData.Remove("amcdocto");
        hData.Remove("amcfromdt");
        hData.Remove("amctodt");

        if (txtDocNo.Text != "")
        {
            hData["amcdocno"] = txtDocNo.Text;
        }
        // A date range needs both dates and the ticked checkbox. Otherwise only a from date is
        // stored, and a to date given alone is dropped. The AMC dates below follow the same rule.
        if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked == true)
        {
            hData["amcdocfrom"] = txtFromDt.Text;
            hData["amcdocto"] = txtToDt.Text;
        }
        else if (txtFromDt.Text != "")
        {
            hData["amcdocfrom"] = txtFromDt.Text;
        }
        if (txtAmcFrom.Text != "" && txtAmcUpTo.Text != "" && chkAmcDt.Checked == true)
        {
            hData["amcfromdt"] = txtAmcFrom.Text;
            hData["amctodt"] = txtAmcUpTo.Text;
        }
        else if (txtAmcFrom.Text != "")
        {
            hData["amcfromdt"] = txtAmcFrom.Text;
        }
        
        Session["Reports"] = hData;
    }
}
