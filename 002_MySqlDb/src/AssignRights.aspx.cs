/*
 * Lets a user pick a role and choose which controls of the calling page are ticked for that role,
 * then saves the ticked rows through the "Rights" data class. Page_Load first checks the rights
 * table cached in Session["dtRights"] and redirects to error.aspx when the current user type is
 * not listed. On the first load it binds the role list and a grid of all controls. Choosing a role
 * rebinds the grid so that controls not returned for that role start checked. Submit sends the
 * checked records together with the page and role IDs.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;

using Conversion;
using RightsControl;

public partial class AssignRights : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        btnSubmit.Attributes.Add("onclick", "return SG_SaveData('dgData');");
        btnCancel.Attributes.Add("onclick", "window.close();return false;");

        // Access check: each "Rights" row lists the allowed user types in its usertype column.
        if (Session["dtRights"] != null)
        {
            DataTable dt = (DataTable)Session["dtRights"];
            if (dt == null)
                Response.Redirect("error.aspx");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["elemtype"].ToString() == "Rights")
                {
                    // IDs are pipe-delimited, e.g. "|1|3|" contains "|3|" for user type 3. The
                    // delimiters stop type 1 from matching inside "|13|".
                    if (dt.Rows[i]["usertype"].ToString().ToLower().IndexOf("|" + Users.UserTypeId + "|") < 0)
                    {
                        // Skips the redirect when the request is already for error.aspx.
                        if (Path.GetFileName(this.Page.Request.Path.ToString()) != "error.aspx")
                            Response.Redirect("error.aspx");
                    }
                }
            }
        }
        if (!(IsPostBack))
        {
            BindList();
            // The list "'0'" excludes only controlid '0', so on first load every other control
            // starts checked.
            BindGrid("'0'");
        }
    }
    public void BindList()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = obj.SelectData("Roles");
        ddlRoles.DataSource = dt;
        ddlRoles.DataTextField = "usertype";
        ddlRoles.DataValueField = "usertype_id_pk";
        ddlRoles.DataBind();
    }
    protected void ddlRoles_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is the first bound role, and choosing it does nothing here or on submit.
        if (ddlRoles.SelectedIndex > 0)
        {
            FamsData obj = (FamsData)GetInstance.GetClass("Rights");
            Hashtable ht = new Hashtable();
            ht["pageId"] = RightsManager1.GetCallingPage();
            ht["roleId"] = ddlRoles.SelectedValue;
            DataTable dt = obj.SelectData(ht);
            // The list starts with '0' so it is never empty, e.g. controls A1 and B2 give
            // "'0','A1','B2'" after the trailing comma is cut.
            string strIDs = "'0',";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strIDs += "'" + dt.Rows[i]["controlid"].ToString() + "',";
            }
            strIDs = strIDs.Substring(0, strIDs.Length - 1);
            BindGrid(strIDs);
            GridExtender1.Grids["dgData"].NoRecordsMessage = "There are no controls available to apply rights";
        }
    }
    public void BindGrid(string id)
    {
        GridExtender1.Grids["dgData"].AddToToolBar(btnCancel);
        GridExtender1.Grids["dgData"].AddToToolBar(btnSubmit);

        DataTable refDt = RightsManager1.GetControls();
        GridExtender1.Grids["dgData"].BindGrid(refDt);
        // Keeps the controls whose IDs are not in the list and makes them the selected keys. The
        // trailing comma leaves an empty last element after Split.
        refDt.DefaultView.RowFilter = "controlid not in (" + id + ")";
        string strkeys = "";
        for (int i = 0; i < refDt.DefaultView.Count; i++)
        {
            strkeys += refDt.DefaultView[i]["controlid"].ToString() + ",";
        }
        GridExtender1.Grids["dgData"].SelectedKeys = strkeys.Split(',');
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (ddlRoles.SelectedIndex > 0)
        {
            // Only the checked rows are sent, stored under "id" next to the calling page and the
            // role.
            string[,] records = GridExtender1.Grids["dgData"].GetRecords(SuperGrid.GridProps.RecordTypes.Checked);
            Hashtable ht = new Hashtable();
            ht["pageId"] = RightsManager1.GetCallingPage();
            ht["roleId"] = ddlRoles.SelectedValue;
            ht["id"] = records;
            FamsData obj = (FamsData)GetInstance.GetClass("Rights");
            obj.UpdateData(ht);
        }
    }
}
