/*
 * Collects relocation filter values for a report and merges them into Session["Reports"]. On
 * submit, the page removes its four keys and re-adds challan, transport and dates only when they
 * are entered, keeping keys set by other pages.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SubFilterRelocation : ViewStateToFS.BasePageViewState 
{
   

    protected void Page_Load(object sender, EventArgs e)
    {
        chkDt.Attributes.Add("onclick", "return enable();");
        // A false return from CheckDate stops the submit postback.
        btnSubmit.Attributes.Add("onclick", "return CheckDate();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
        
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable hData = new Hashtable();
        if (Session["Reports"] != null)
        {
            hData = (Hashtable)Session["Reports"];
        }
        hData.Remove("transport");
        hData.Remove("challan");
        hData.Remove("relocationfrom");
        hData.Remove("relocationto");
        if (txtChallanNo.Text!="")
        {
            hData["challan"] = txtChallanNo.Text;
        }
        if (txtTransportUsed.Text != "")
        {
            hData["transport"] = txtTransportUsed.Text;
        }
        // A range needs both dates and the ticked checkbox. Otherwise only the from date is
        // stored, and a to date given alone is dropped.
        if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked == true)
        {
            hData["relocationfrom"] = txtFromDt.Text;
            hData["relocationto"] = txtToDt.Text;
        }
        else if (txtFromDt.Text != "")
        {
            hData["relocationfrom"] = txtFromDt.Text;
        }
       
        Session["Reports"] = hData;
    }
}
