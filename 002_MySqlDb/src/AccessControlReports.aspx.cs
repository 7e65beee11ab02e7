/*
 * Lets the user pick one or more roles from a checked list and passes them on to a report page. On
 * first load the list is filled from the "Roles" lookup. On submit the checked role ids are joined
 * and packed into a Hashtable with the report name and the query-string type. That table is placed
 * in Session["Reports"] and the browser is sent to Print.aspx.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ViewStateToFS;
using Telerik.Web.UI;

public partial class AccessControlReports : BasePageViewState
{
    #region DB
    private string mode = "";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");       
        if (!IsPostBack)
        {
            
            loadRole();
            
        }
    }
    private void loadRole()
    {
        // If the lookup returns null or no rows, the list is left unbound and empty.
        FamsData dM = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dtRole = dM.SelectData("Roles");
        if (dtRole != null && dtRole.Rows.Count > 0)
        {
            radLstRole.DataSource = dtRole;
            radLstRole.DataTextField = "usertype";
            radLstRole.DataValueField = "usertype_id_pk";
            radLstRole.DataBind();
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string checkedvalues = "";
        IList<RadListBoxItem> items = radLstRole.CheckedItems;
        foreach (RadListBoxItem currItem in items)
        {
            checkedvalues = checkedvalues + currItem.Value + ',';
        }
        // Values 3 and 7 build "3,7,", and Trim(',') yields "3,7"; with nothing checked the result
        // is an empty string.
        checkedvalues = checkedvalues.Trim(',');

        Hashtable ht = new Hashtable();
        ht["type"] = Request.QueryString["type"];
        ht["repname"] = "crAccessControl_General_Report.rpt";
        ht["usertypepid"] = checkedvalues;
        
        // Session carries the parameters across the redirect below.
        Session["Reports"] = ht;
        
        hdnIsClose.Value = "2";
        Response.Redirect("Print.aspx");

    }
}
