/*
 * Collects insurance filters for a report and merges them into the Hashtable kept in
 * Session["Reports"]. Page_Load only attaches client-side handlers, and btnSubmit_Click writes the
 * filters.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

public partial class SubFilterInsurance : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        chkDt.Attributes.Add("onclick", "return enable();");
        chkIdt.Attributes.Add("onclick", "return enableI();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate()");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        // The existing table is reused so filters set elsewhere stay in place; the five insurance
        // keys are cleared first so that emptied boxes leave no old values.
        if (Session["Reports"] != null)
        {
            ht = (System.Collections.Hashtable)Session["Reports"];
        }
        ht.Remove("insurancepolicyno");
        ht.Remove("insurancefromdt");
        ht.Remove("insurancetodt");
        ht.Remove("insurancedocfrom");
        ht.Remove("insurancedocto");
        if (txtPolicyNo.Text != "")
        {
            ht["insurancepolicyno"] = txtPolicyNo.Text;
        }
        // The paired range needs both dates and chkDt checked, but the next block still stores the
        // "from" date alone whenever that box has text, regardless of the checkbox.
        if (txtDocFromDt.Text != "" && txtDocToDt.Text != "" && chkDt.Checked)
        {
            ht["insurancedocfrom"] = txtDocFromDt.Text;
            ht["insurancedocto"] = txtDocToDt.Text;
        }
        if (txtDocFromDt.Text != "")
        {
            ht["insurancedocfrom"] = txtDocFromDt.Text;
        }
        // The same rule applies here: the pair needs chkIdt checked and both dates, while the
        // later block stores the "from" date on its own.
        if (txtInsuraceFrom.Text != "" && txtInsuranceTo.Text != "" && chkIdt.Checked)
        {
            ht["insurancefromdt"] = txtInsuraceFrom.Text;
            ht["insurancetodt"] = txtInsuranceTo.Text;
        }
        if (txtInsuraceFrom.Text != "")
        {
            ht["insurancefromdt"] = txtInsuraceFrom.Text;
        }
        Session["Reports"] = ht;
    }
}
