/*
 * Stores market-valuation report filters in the Reports hashtable kept in session, replacing only
 * the keys this page owns and leaving any other keys in place.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using FAMS;



public partial class SubFilterMarketValuation : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        chkDt.Attributes.Add("onclick", "return enable();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable htCrit;

        if (Session["Reports"] == null)
        {
            htCrit = new Hashtable();
        }
        else
            htCrit = (Hashtable)Session["Reports"];

        // Clears this page's keys first, so values from an earlier submit do not linger when a box
        // is now empty.
        htCrit.Remove("DoneBy");
        htCrit.Remove("marketvaluationfrom");
        htCrit.Remove("marketvaluationto");

        if (txtDoneBy.Text != "")
            htCrit["DoneBy"] = txtDoneBy.Text;
        if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked == true)
        {
            htCrit["marketvaluationfrom"] = txtFromDt.Text;
            htCrit["marketvaluationto"] = txtToDt.Text;
        }
        // The from date is stored whenever it is filled, even with the box unchecked or no to
        // date; the to date is stored only in the checked case above.
        if (txtFromDt.Text != "")
            htCrit["marketvaluationfrom"] = txtFromDt.Text;

        // Needed when a new hashtable was created above; for an existing one it stores the same
        // reference again.
        Session["Reports"] = htCrit;

    }
}
