/*
 * Shows category, location or cost-center records as a tree built from one flat table and lets the
 * user pick a node. In delete mode it deletes the checked nodes and writes a tracking entry.
 * DefaultLoad picks the text, value and parent column names for the requested type. GetRecords
 * then loads the rows into the shared dt field and adds the root nodes, and fill_tree walks that
 * same table recursively to attach children. The tree is built only on the first request; later
 * postbacks work with the nodes the TreeView restores.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

using FAMS;



public partial class tree : ViewStateToFS.BasePageViewState
{
    DAL.DataTier dtr = new DAL.DataTier();

    /// <summary>
    /// Column names chosen in DefaultLoad and read by GetRecords and fill_tree; only the three
    /// known types set them.
    /// </summary>
    string sql = "";
    string text = "";
    string value = "";
    string parent = "";

    /// <summary>
    /// Filled by GetRecords and read by fill_tree, so fill_tree must not run before GetRecords.
    /// </summary>
    DataTable dt;
    protected DataSet ds;
    protected TreeNode tnParent;
    protected TreeNode tnChild;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Header.DataBind(); 
        btnDelete.Attributes.Add("onclick", "return confirm('Do you wish to continue?')");
        Response.CacheControl = "no-cache";
       
        if (!IsPostBack)
        {
            DefaultLoad();
        }
    }

    public void DefaultLoad()
    {

        TreeView1.Attributes.Add("onclick", "OnTreeClick(event);"); //for POP Up

        string type = Request.QueryString["type"];
        hdnType.Value = type;
        // The type text is HTML-encoded before it goes into the label.
        lblTitle.Text = "Please select " + Server.HtmlEncode(type);

        if (type == "Category")
        {
            this.text = "assetcategoryname";
            this.value = "assetcategory_pid";
            this.parent = "assetcategory_ParentId";
        }
        else if (type == "Location")
        {
            this.text = "locationname";
            this.value = "location_pid";
            this.parent = "location_ParentId";
        }
        else if (type == "Cost Center")
        {
            this.text = "costcentername";
            this.value = "costcenter_pid";
            this.parent = "costcenter_ParentId";
        }


        if (!IsPostBack)
        {
            if (Request.QueryString["todo"] == "del")
            {
                TreeView1.ShowCheckBoxes = TreeNodeTypes.All;
                pnlDelete.Visible = true;
            }
            else
                pnlDelete.Visible = false;

            GetRecords();
        }

    }
    public void GetRecords()
    {
        FamsData obj1 = (FamsData)GetInstance.GetClass("Tree");
        dt = obj1.SelectData(Request.QueryString["type"]);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Rows whose parent column reads "0" are roots.
            if (dt.Rows[i][parent].ToString() == "0")
            {
                
                // With catid present, only the Category root whose value equals it is shown; for
                // example, catid=7 shows root 7 and its descendants. For other types with catid
                // present, no roots are added.
                if (Request.QueryString["catid"] != null)
                {
                    if (Request.QueryString["type"].Contains("Category"))
                    {
                        if (dt.Rows[i][value].ToString().Equals(Request.QueryString["catid"]))
                        {
                            TreeNode tn1 = new TreeNode(dt.Rows[i][text].ToString(), dt.Rows[i][value].ToString());
                            TreeView1.Nodes.Add(tn1);
                            fill_tree(tn1);
                        }
                    }
                }
                else
                {
                    TreeNode tn1 = new TreeNode(dt.Rows[i][text].ToString(), dt.Rows[i][value].ToString());
                    TreeView1.Nodes.Add(tn1);
                    fill_tree(tn1);
                }
            }
        }


    }
    /// <summary>
    /// Scans every row for children of tn and recurses depth-first into each one, so building the
    /// tree costs rows times nodes comparisons; child order follows row order.
    /// </summary>
    protected void fill_tree(TreeNode tn)
    {
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (tn.Value == dt.Rows[i][parent].ToString())
            {
                TreeNode node2 = new TreeNode(dt.Rows[i][text].ToString(), dt.Rows[i][value].ToString());
                tn.ChildNodes.Add(node2);
                this.fill_tree(node2);
            }
        }
    }


    protected void TreeView1_SelectedNodeChanged(object sender, EventArgs e)
    {
        this.hdnVal.Value = TreeView1.SelectedNode.Value;
        this.hdnText.Value = TreeView1.SelectedNode.Text;
    }

    protected void TreeView1_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {
        // Marks only direct children as selected; their check boxes and deeper descendants are not
        // changed.
        for (int i = 0; i < e.Node.ChildNodes.Count; i++)
            e.Node.ChildNodes[i].Selected = true;
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Builds "type|id,id": for type Location with nodes 4 and 9 checked, selids becomes
        // "Location|4,9", and seltext joins the node texts the same way.
        string selids = Request.QueryString["type"] + "|";
        string seltext = "";
        for (int i = 0; i < TreeView1.CheckedNodes.Count; i++)
        {
            selids = selids + TreeView1.CheckedNodes[i].Value.ToString() + ",";
            seltext = seltext + TreeView1.CheckedNodes[i].Text + ",";
        }
        // Trims the trailing comma; with nothing checked, selids stays as the type followed by the
        // bar.
        if (TreeView1.CheckedNodes.Count > 0)
        {
            selids = selids.Substring(0, selids.Length - 1);
            seltext = seltext.Substring(0, seltext.Length - 1);
        }

        FamsData obj1 = (FamsData)GetInstance.GetClass("Tree");
        int retrows = obj1.DeleteData(selids);

        if (retrows > 0)
        {
            Hashtable htrack = new Hashtable();
            htrack["parenttype"] = "Master";
            htrack["typem"] = Request.QueryString["type"];
            htrack["modnum"] = "03";
            htrack["typename"]="'" + seltext.Replace("'", "''") +"'";
            FamsData tc = (FamsData)GetInstance.GetClass("TrackChanges");
            tc.InsertData(htrack);

            // hdnVal reports the outcome: -1 after a delete that affected rows, and 99 otherwise.
            hdnVal.Value = "-1";
            
        }
        else
        {
            hdnVal.Value = "99";
        }
    }

}
