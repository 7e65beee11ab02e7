/*
 * Stores write-off report filters in the session Hashtable "Reports", which is shared with other
 * report pages. Page_Load wires client-side script to the checkbox and buttons. btnSubmit_Click
 * first clears the previous write-off keys, then sets the type and dates from the controls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class SubFilterWriteOff : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {

        chkDt.Attributes.Add("onclick", "return enable();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
       
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        Hashtable htReports = new Hashtable();
        if (Session["Reports"] != null)
        {
            htReports = (Hashtable)Session["Reports"];
        }
        // Old values are removed first, so an option left unselected does not keep an earlier
        // filter.
        htReports.Remove("writeofffrom");
        htReports.Remove("writeoffto");
        htReports.Remove("writeofftype");
        // Index 0 means no type filter; indexes 1, 2 and 3 store the chars 'W', 'V' and 'D', as
        // chars rather than strings.
        if (ddlCommon.SelectedIndex > 0)
        {
            if (ddlCommon.SelectedIndex == 1)
            {
                htReports["writeofftype"] = 'W';
            }
            else if (ddlCommon.SelectedIndex == 2)
            {
                htReports["writeofftype"] ='V';
            }
            else if (ddlCommon.SelectedIndex == 3)
            {
                htReports["writeofftype"] = 'D';
            }

        }
        // A range needs both dates and chkDt checked; otherwise only a filled from date is kept,
        // even when the to date is also filled.
        if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked)
        {
            htReports["writeofffrom"] = txtFromDt.Text;
            htReports["writeoffto"] = txtToDt.Text;
        }
        else if (txtFromDt.Text != "")
        {
            htReports["writeofffrom"] = txtFromDt.Text;
        }
        // Writing the table back is needed when a new Hashtable was created because the session
        // held none.
        Session["Reports"] = htReports;

       
    }
}
