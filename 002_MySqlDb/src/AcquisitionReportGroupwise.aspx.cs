/*
 * Lets the user choose how an acquisition report is grouped and stores the choices in the
 * Session["Reports"] hashtable, which other report pages also read and write. Page_Load attaches
 * client script to the buttons. Changing the group-definition radio list shows or hides the two
 * grouping dropdowns. btnSetSession_Click then writes the report name and, for the
 * "acquisitiondate" type, the grouping keys into the session table and sets hdnClose.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Conversion;

public partial class AcquisitionReportGroupwise : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Runs on every request. Returning the script's result from onclick lets that script cancel
    /// the postback by returning false.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        
        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter();");
        btnClose.Attributes.Add("onclick", "return gotoroot();");
    }
   
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        
        // Starts from the existing session table, so keys set elsewhere survive and only the keys
        // assigned below are overwritten.
        Hashtable htSelRecords = new Hashtable();
        if (Session["Reports"] != null)
        {
            htSelRecords = (Hashtable)Session["Reports"];
        }
        string filterids = hdnFilterIds.Value;
        // The query string must carry "type"; otherwise ToString is called on null and throws.
        htSelRecords["type"] = Request.QueryString["type"].ToString();
        // Takes the text before the first '|', e.g. "Groupwise|3,4" gives "Groupwise".
        // hdnFilterIds must contain a '|', or IndexOf returns -1 and Substring throws.
        htSelRecords["repname"] = filterids.Substring(0, filterids.IndexOf('|'));
        if (Request.QueryString["type"] == "acquisitiondate")
        {
            htSelRecords["groupdefinition"] = rdGroupDefintion.SelectedValue; 
            htSelRecords["groupby"] = ddlGroup.SelectedItem.Text;
            htSelRecords["groupby2"] = ddlGroupBy2.SelectedItem.Text;
            // Key columns are the dropdown value plus "_pid", e.g. "location" becomes
            // "location_pid". The display field is "groupname" for "assetgroup" and value plus
            // "name" otherwise, e.g. "locationname".
            htSelRecords["group1"] = ddlGroup.SelectedItem.Value + "_pid";
            htSelRecords["group2"] = ddlGroupBy2.SelectedItem.Value + "_pid";
            if (Conversion.C.Str(ddlGroup.SelectedItem.Value) == "assetgroup")
            {
                htSelRecords["group1displayfield"] = "groupname";
            }
            else
            {
                htSelRecords["group1displayfield"] = ddlGroup.SelectedItem.Value + "name";
            }
            if (Conversion.C.Str(ddlGroupBy2.SelectedItem.Value) == "assetgroup")
            {
                htSelRecords["group2displayfield"] = "groupname";
            }
            else
            {
                htSelRecords["group2displayfield"] = ddlGroupBy2.SelectedItem.Value + "name";
            }
        }
        Session["Reports"] = htSelRecords;
        hdnClose.Value = "1";
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
       

    }
    /// <summary>
    /// Compares in upper case, so "group1" also matches. GROUP0 hides both dropdowns, GROUP1 keeps
    /// only the first and GROUP2 shows both. Any other value leaves the controls unchanged. GROUP2
    /// does not reset the selections made earlier.
    /// </summary>
    protected void rdGroupDefintion_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP0")
        {
            ddlGroup.Text = "nothing";
            ddlGroupBy2.Text = "nothing";
            ddlGroup.Enabled = false;
            ddlGroupBy2.Enabled = false;
            lblgroup.Visible = false;
            lblgroup2.Visible = false;
            ddlGroup.Visible = false;
            ddlGroupBy2.Visible = false;
        }
        else if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP1")
        {
            ddlGroupBy2.Text = "nothing";
            ddlGroup.Enabled = true;
            ddlGroupBy2.Enabled = false;
            lblgroup.Visible = true;
            lblgroup2.Visible = false;
            ddlGroup.Visible = true;
            ddlGroupBy2.Visible = false;
        }

        else if (rdGroupDefintion.SelectedValue.ToUpper() == "GROUP2")
        {
            ddlGroup.Enabled = true;
            ddlGroupBy2.Enabled = true;
            lblgroup.Visible = true;
            lblgroup2.Visible = true;
            ddlGroup.Visible = true;
            ddlGroupBy2.Visible = true;
        }
    }
}
