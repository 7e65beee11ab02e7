/*
 * Creates, edits or views a user: name, login, password, role, maker and checker flags, Active
 * Directory link, reminder choices and allowed locations. On first load it builds the location
 * tree from one flat table and binds the role list and directory combo. For E and V it then fills
 * the form from the stored user and ticks the matching reminders and tree nodes. On submit,
 * addedituser packs the form into a Hashtable and sends both create and update through one
 * UpdateData call. On success it logs a TrackChanges entry. The load order matters: LoadData can
 * only select values in lists and nodes that are already bound.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections;
using FieldNames;
using Conversion;


public partial class AddUser : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Holds all location rows while GetRecords and the recursive fill_tree build the tree; it is
    /// filled only on first load, so it is empty on postbacks.
    /// </summary>
    DataTable dtTree = new DataTable();
    /// <summary>
    /// Column names for the node text, the node value and the parent id; a parent of "0" marks a
    /// root location.
    /// </summary>
    private string text = "locationname";
    private string value = "location_pid";
    private string parent = "location_ParentId";


    protected void Page_Load(object sender, EventArgs e)
    {
        tvwLocation.Attributes.Add("onclick", "OnTreeClick(event);");
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        btnSubmit.Attributes.Add("onclick", "return Check();");
        chkNewRole.Attributes.Add("onclick", "EnableNewRole(this);");
        chkChange.Attributes.Add("onclick", "EnableChange(this);");
        if (!IsPostBack)
        {
            // These run before LoadData because LoadData selects a role, a directory and tree
            // nodes that must already exist; a stored role missing from ddlRoles makes
            // SelectedValue throw, and LoadData's catch shows the message.
            GetRecords();
            BindList();
            LoadAd();
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Create";
                chkChange.Visible = false;

            }
            else if (Request.QueryString["type"] == "E")
            {
                // Saved to ViewState, though btnSubmit_Click reads upid from the query string
                // again.
                this.ViewState["upid"] = Request.QueryString["upid"];
                LoadData(Request.QueryString["upid"]);
                btnSubmit.Text = "Update";
            }
            else if (Request.QueryString["type"] == "V")
            {
                this.ViewState["upid"] = Request.QueryString["upid"];
                LoadData(Request.QueryString["upid"]);
                // View mode labels the button "Create" but disables it, so a click never reaches
                // addedituser.
                btnSubmit.Text = "Create";
                btnSubmit.Enabled = false;
                chkChange.Visible = false;

            }
        }
        // These checks run on every request, postbacks included, so the hidden controls stay
        // hidden after each round trip.
        if (Users.EnableWorkFlow == false)
        {
            chkChecker.Visible = false;
            chkMaker.Visible = false;
        }
        if (Users.loginMode != "AD")
        {
            lblAdusername.Visible = false;
            lblActivedir.Visible = false;
            txtAdusername.Visible = false;
            rcbAD.Visible = false;
        }
    }

    /// <summary>
    /// Binding DropDownList
    /// </summary>
    public void BindList()
    {
        FamsData dataOperation = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt = dataOperation.SelectData("Roles");

        ddlRoles.DataSource = dt;
        ddlRoles.DataTextField = "usertype";
        ddlRoles.DataValueField = "usertype_id_pk";
        ddlRoles.DataBind();
    }

    private void LoadAd()
    {
        //Get the Active Directory List created
        FamsData dataOperation = (FamsData)GetInstance.GetClass("MstActiveDirectory");
        Hashtable htin = new Hashtable();
        htin["Mode"] = "D";
        htin["Type"] = "Activedirectorylist";
        DataTable dt = dataOperation.SelectData(htin);
        if (dt != null && dt.Rows.Count > 0)
        {
            rcbAD.DataSource = dt;
            rcbAD.DataTextField = Conversion.C.Str(dt.Columns["domaincontrollername"]);
            rcbAD.DataValueField = Conversion.C.Str(dt.Columns["activedirectory_pid"]);
            rcbAD.DataBind();
            //Add the default entries at the top of the list
            Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem("Company Default", "0");
            // Both items go to index 0, so the final order is "No Active Directory" (-1), then
            // "Company Default" (0), then the directories; with an empty table neither default is
            // added.
            rcbAD.Items.Insert(0, item);
            Telerik.Web.UI.RadComboBoxItem item1 = new Telerik.Web.UI.RadComboBoxItem("No Active Directory", "-1");
            rcbAD.Items.Insert(0, item1);
        }
    }

    /// <summary>
    /// Get all the location records to a datatable and build the location tree
    /// </summary>
    public void GetRecords()
    {
        FamsData dataOperation = (FamsData)GetInstance.GetClass("Tree");
        // Each root row starts a fill_tree pass, and every level rescans all rows; for example,
        // rows (1, parent 0) and (2, parent 1) give root 1 with child 2.
        dtTree = dataOperation.SelectData("AllLocations");

        for (int j = 0; j < dtTree.Rows.Count; j++)
        {
            if (dtTree.Rows[j][parent].ToString() == "0")
            {
                TreeNode tn = new TreeNode(dtTree.Rows[j][text].ToString(), dtTree.Rows[j][value].ToString());
                // With a NavigateUrl the node renders as a link that goes nowhere, so clicking its
                // text causes no postback.
                tn.NavigateUrl = "javascript:void(0)";
                tvwLocation.Nodes.Add(tn);
                fill_tree(tn);
            }
        }
    }

    /// <summary>
    /// Fills the tree with nodes
    /// </summary>
    /// <param name="tn"></param>
    protected void fill_tree(TreeNode tn)
    {
        for (int j = 0; j < dtTree.Rows.Count; j++)
        {
            // The parent links must form a tree; a row that leads back to itself would make
            // fill_tree recurse until the stack runs out.
            if (tn.Value == dtTree.Rows[j][parent].ToString())
            {
                TreeNode childNode = new TreeNode(dtTree.Rows[j][text].ToString(), dtTree.Rows[j][value].ToString());
                childNode.NavigateUrl = "javascript:void(0)";
                tn.ChildNodes.Add(childNode);
                fill_tree(childNode);
            }
        }
    }

    /// <summary>
    /// Loads the selected record to the user interface
    /// </summary>
    /// <param name="id"></param>
    public void LoadData(string id)
    {
        try
        {
            FamsData dataOperation = (FamsData)GetInstance.GetClass("ViewUser");

            FieldNames.UserMaster mstUser = new FieldNames.UserMaster();
            // The id must be numeric; otherwise Convert throws and the catch below shows the
            // message.
            mstUser.User_Id_Pk = Convert.ToInt32(id.ToString());

            DataTable dt = dataOperation.SelectData(mstUser);
            txtFirstName.Text = dt.Rows[0]["fname"].ToString();
            txtLastName.Text = dt.Rows[0]["lname"].ToString();
            txtUserName.Text = dt.Rows[0]["username"].ToString();
            chkMaker.Checked = Conversion.C.Bool(dt.Rows[0]["ismaker"]);
            chkChecker.Checked = Conversion.C.Bool(dt.Rows[0]["ischecker"]);
            ddlRoles.SelectedValue = dt.Rows[0]["usertype_id_fk"].ToString();
            txtAdusername.Text = dt.Rows[0]["Adusername"].ToString();
            // The stored value is -1, 0 or a directory pid, matching the items added in LoadAd.
            rcbAD.SelectedValue = Conversion.C.Str(dt.Rows[0]["activedirectory_fid"].ToString());
            txtEmailID.Text = Conversion.C.Str(dt.Rows[0]["useremailid"]);
            string strremainderlist = Conversion.C.Str(dt.Rows[0]["remainderlist"]);
            // The stored list is comma-separated, so "3,7" ticks the reminder items with values 3
            // and 7; values with no item are skipped.
            string[] strarrremainderlist = strremainderlist.Split(',');
            if (strarrremainderlist.Length > 0)
            {
                for (int i = 0; i < strarrremainderlist.Length; i++)
                {
                    if (rlbReminder.FindItemByValue(strarrremainderlist[i]) != null)
                    {
                        rlbReminder.FindItemByValue(strarrremainderlist[i]).Checked = true;
                    }
                }
            }
            string locids = dt.Rows[0]["locations"].ToString();
            string[] stridlocs = locids.Split(',');
            if (stridlocs.Length > 0)
            {
                for (int j = 0; j < stridlocs.Length; j++)
                {
                    // For each stored location id, the roots are searched in order, and the search
                    // stops at the first root whose own value matches.
                    for (int i = 0; i < tvwLocation.Nodes.Count; i++)
                    {
                        if (SetRecords(tvwLocation.Nodes[i], stridlocs[j]))
                        {
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception exp)
        {
            DisplayMessage.ShowMessage(0, "", exp.Message);
        }
    }
    /// <summary>
    /// Depth-first search that ticks the node whose value equals id and returns true only when tn
    /// itself matches. A match deeper down stops the scan of tn's children but still returns false,
    /// so the caller's loop goes on to the next root.
    /// </summary>
    public bool SetRecords(TreeNode tn, string id)
    {
        if (tn.Value == id)
        {
            tn.Checked = true;
            return true;
        }
        else
        {
            if (tn.ChildNodes.Count > 0)
            {
                for (int i = 0; i < tn.ChildNodes.Count; i++)
                {
                    if (SetRecords(tn.ChildNodes[i], id))
                    {
                        break;
                    }
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Record is added to or updated in the database
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Create sends id 0, and Update sends the upid from the query string; view mode never gets
        // here because its button is disabled.
        if (btnSubmit.Text == "Create")
        {
            addedituser("adduser", "ins", 0);
        }
        else if (btnSubmit.Text == "Update")
        {
            addedituser("updateuser", "upd", C.Int(Request.QueryString["upid"]));
        }
    }

    /// <summary>
    /// sp names the operation ("adduser" or "updateuser") and is sent as s_type when a new role is
    /// typed; type ("ins" or "upd") is sent otherwise.
    /// </summary>
    public void addedituser(string sp, string type, int id)
    {
        Hashtable htin = new Hashtable();
        htin["parenttype"] = "Options";
        htin["typem"] = "User";
        if (sp == "adduser")
        {
            // modnum only goes into the TrackChanges entry built in htin, not into the user data.
            htin["modnum"] = "01";
        }
        else if (sp == "updateuser")
        {
            htin["modnum"] = "02";
        }
        int max = 0;


        FamsData dataOperation = (FamsData)GetInstance.GetClass("ViewUser");

        FieldNames.UserMaster mstUser = new FieldNames.UserMaster();
        FieldNames.UserTypes mstUserContent = new FieldNames.UserTypes();
        Hashtable hashtable = new Hashtable();
        mstUser.Fname = txtFirstName.Text;
        mstUser.Lname = txtLastName.Text;
        mstUser.UserName = txtUserName.Text;
        mstUser.Password = txtPassword.Text;
        mstUser.ADUserName = txtAdusername.Text;
        mstUser.ActiveDirectory_fid = C.Int(rcbAD.SelectedValue);
        string arrstrReminderList = "";
        for (int i = 0; i < rlbReminder.Items.Count; i++)
        {
            if (rlbReminder.Items[i].Checked)
            {
                // Builds, for example, "2,5,"; the Trim(',') below turns it into "2,5".
                arrstrReminderList = arrstrReminderList + rlbReminder.Items[i].Value + ",";
            }
        }
        mstUser.EmailID = txtEmailID.Text;
        mstUser.ReminderList = arrstrReminderList.Trim(',');
        hashtable["s_userid"] = id;
        hashtable["s_fname"] = mstUser.Fname;
        hashtable["s_lname"] = mstUser.Lname;
        hashtable["s_username"] = mstUser.UserName;
        hashtable["s_password"] = mstUser.Password;
        hashtable["s_maker"] = C.Int(chkMaker.Checked);
        hashtable["s_checker"] = C.Int(chkChecker.Checked); 
        // Single quotes are doubled inside a quoted literal, so O'Neil Ray gives 'User name
        // O''Neil Ray'.
        htin["typename"] = "'User name " + (mstUser.Fname + " " + mstUser.Lname).Replace("'", "''") + "'";
        hashtable["s_Adusername"] = mstUser.ADUserName;
        hashtable["s_ActiveDirectoryID"] = mstUser.ActiveDirectory_fid;
        hashtable["useremailid"] = mstUser.EmailID;
        hashtable["remainderlist"] = mstUser.ReminderList;

        string strChildNodes = "";
        if (tvwLocation.CheckedNodes.Count > 0)
        {
            for (int i = 0; i < tvwLocation.CheckedNodes.Count; i++)
            {
                strChildNodes = strChildNodes + tvwLocation.CheckedNodes[i].Value.ToString() + ",";
            }
            // Removes only the trailing comma, so checked nodes 4 and 9 give "4,9"; with nothing
            // checked the value stays "".
            if (strChildNodes.Length > 1 && strChildNodes.LastIndexOf(",") == strChildNodes.Length - 1)
            {
                strChildNodes = strChildNodes.Substring(0, strChildNodes.Length - 1);
            }
        }
        hashtable["s_locid"] = strChildNodes;
        // With a new role, s_usertype gets the typed name (or is left out when the box is blank)
        // and s_oldnew is "new"; otherwise it gets the selected role id and "old".
        if (chkNewRole.Checked)
        {
            if (txtRoles.Text != "")
            {
                mstUserContent.UserType = txtRoles.Text;
                hashtable["s_usertype"] = mstUserContent.UserType;
            }
            hashtable["s_type"] = sp;
            hashtable["s_oldnew"] = "new";
        }
        else
        {
            mstUser.UserType_Id_Pk = C.Int(ddlRoles.SelectedItem.Value);
            hashtable["s_usertype"] = mstUser.UserType_Id_Pk;
            hashtable["s_type"] = type;
            hashtable["s_oldnew"] = "old";
        }


        // Create and update both use UpdateData, told apart by s_type and s_userid; only a
        // positive result counts as success.
        max = dataOperation.UpdateData(hashtable);
        if (max > 0)
        {
            hdnIsClose.Value = "1";
            FamsData dataOperation1 = (FamsData)GetInstance.GetClass("TrackChanges");
            dataOperation1.InsertData(htin);
            // After a successful save, the form's maker and checker flags are copied into Users.
            Users.IsChecker = chkChecker.Checked;
            Users.IsMaker = chkMaker.Checked;
        }
    }



}
