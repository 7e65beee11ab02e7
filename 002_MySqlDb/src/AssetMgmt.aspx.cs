/*
 * Collects asset filter choices from a set of check-box trees, a description box and several date
 * or period pickers, and turns them into a filter string that later pages read from session state
 * or hidden fields. Page_Load rejects requests without a same-host referrer, wires client-side
 * click handlers, and on first load fills the book and period lists and, in report modes, picks
 * which sections to show and which report files to list. Each load post-back fills one tree, named
 * by hdnId, through the shared fields text, value, parent and dt. On submit, GetSetClauses packs
 * every selection into a fixed 26-slot array and also appends readable text to strFilterAllText.
 * btnSubmit_Click then routes the result by button text and query string.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using Telerik.Web.UI;
using System.Text.RegularExpressions;

public partial class AssetFilter : ViewStateToFS.BasePageViewState
{
    
    /// <summary>
    /// Column names for the tree being loaded: text is the node caption column, value the node
    /// value column, and parent the column holding the parent's value. LoadTree must set them
    /// before it calls GetRecords, fill_tree or simpleTree, because those helpers read only these
    /// fields. The parent field is used only by the hierarchical helpers.
    /// </summary>
    string text = "", value = "", parent = "";
    /// <summary>
    /// Readable summary built during GetSetClauses, one "Name:caption1,caption2;" part per checked
    /// tree that records captions (Category, Location, CostCenter, Department, Block, AssetGroup).
    /// The trailing ";" is trimmed at the end, and btnSubmit_Click clears the field before each
    /// build.
    /// </summary>
    string strFilterAllText = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests with no referrer, or with a referrer from another host, go to the error page.
        // Redirect with endResponse true ends the request, so none of the wiring or loading below
        // runs for them.
        if (!(HttpContext.Current.Request.UrlReferrer != null && HttpContext.Current.Request.Url.Host == HttpContext.Current.Request.UrlReferrer.Host))
        {
            HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }

        // Every filter tree forwards clicks to a page script. This is done on each request,
        // post-backs included, before the IsPostBack split.
        tvwCategory.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwLocation.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwCostCenter.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwDepartment.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwBlock.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwType.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwOwnershipType.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwInwardTypes.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwUser.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwGroup.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwCustodian.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwManufacturer.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwVendor.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwServiceProvider.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwInsuranceAuthority.Attributes.Add("onclick", "OnTreeClick(event);");
        tvwAssets.Attributes.Add("onclick", "onTreeClick(event);");
        
        // Book, period/date radio and "to date" checkboxes call page scripts that switch the
        // matching inputs between period and date entry on the client.
        ddlBook.Attributes.Add("onclick", "SetPeriod();");
        rdoPeriod.Attributes.Add("onclick", "PeriodDate('Period');");
        rdoDate.Attributes.Add("onclick", "PeriodDate('Date');");
        chkDt.Attributes.Add("onclick", "EnableAcquisitionToDt(this)");
        chkDS.Attributes.Add("onclick", "EnableDSToDt(this)");

        // Only the four acquisition report types validate with CheckAcqDates, and all other pages
        // use CheckAllDates. The comparison is case-sensitive, so "acquisitiondategroup1" in lower
        // case takes the CheckAllDates path here, even though HandleCases lower-cases it.
        if (Request.QueryString["type"] == "report")
        {
            if (Request.QueryString["reptype"] == "acquisitiondate" || Request.QueryString["reptype"] == "acquisitionvoucher" || Request.QueryString["reptype"] == "acquisitiondateGroup1" || Request.QueryString["reptype"] == "acquisitiondateGroup2")
            {
                btnSubmit.Attributes.Add("onclick", "return CheckAcqDates();");
            }
            else
            {
                btnSubmit.Attributes.Add("onclick", "return CheckAllDates();");
            }
        }
        else
        {
            btnSubmit.Attributes.Add("onclick", "return CheckAllDates();");
        }

        // Use-date and expiry-date radios and checkboxes get their own scripts, mirroring the
        // acquisition date controls above.
        btnClose.Attributes.Add("onclick", "return GotoRoot();");



        rdoUsedateNone.Attributes.Add("onclick", "PeriodDateUsedate('None');");
        rdoPeriodUseDate.Attributes.Add("onclick", "PeriodDateUsedate('Period');");
        rdodateUseDate.Attributes.Add("onclick", "PeriodDateUsedate('Date');");
        chkdtUseDate.Attributes.Add("onclick", "EnableUseToDt(this)");

        rdoExpiryDateNone.Attributes.Add("onclick", "PeriodDateExpiryDate('None');");
        rdoExpiryDateCompanyBook.Attributes.Add("onclick", "PeriodDateExpiryDate('Period');");
        rdoExpiryDateDatewise.Attributes.Add("onclick", "PeriodDateExpiryDate('Date');");
        chkdtExpiryDate.Attributes.Add("onclick", "EnableExpiryToDt(this)");

        // First load only. The period lists are filled by calling the book handler directly, which
        // works only because LoadDdl sets hdnBook to "123" when at least one book exists.
        if (!IsPostBack)
        {
                        
            LoadDdl();

            lblAcqFrom.Text = "as on";
            lblAcqTo.Text = "--";

            lblDSFrom.Text = "as on";
            lblDSTo.Text = "--";

            lblUseFrom.Text = "as on";
            lblUseTo.Text = "--";
            ddlBook_SelectedIndexChanged(ddlBook, new EventArgs());

            // Report modes need reptype in the query string, since it is lower-cased before use.
            // HandleCases may hide tdReports, so report files are listed only when that section is
            // still visible afterwards.
            if (Request.QueryString["type"] == "report" || Request.QueryString["type"] == "ReportWriter")
            {
                tdReports.Visible = true;
                string reptype = Request.QueryString["reptype"];
                HandleCases(reptype.ToLower());
                if (tdReports.Visible)
                {
                    LoadReports(reptype.ToLower());
                }
            }
            else
            {
                // Plain filter pages (query, depreciation and others) show neither the report list
                // nor the amount section.
                tdReports.Visible = false;
                tdAmount.Visible = false;
            }
        }
    }

    /// <summary>
    /// Maps a lower-cased report type to the sections shown. Depreciation, schedule and register
    /// types hide the book, acquisition-date and amount sections. Transaction types such as sales
    /// or discard hide only the report list. Acquisition and detail types relabel the button to
    /// "Print" and show Close; btnSubmit_Click branches on that text, so this relabel is what
    /// selects the print path. Types that match no group keep the defaults.
    /// </summary>
    public void HandleCases(string reptype)
    {
        if (reptype == "schedulebw" || reptype == "depcomparison" || reptype == "register" || reptype == "depcalculationnonit" || reptype == "depcalculationit" || reptype == "depcalculationloc")
        {
            tdBook.Visible = false;
            tdAcquisitionDate.Visible = false;
            tdAmount.Visible = false;
        }
        else if (reptype == "sales" || reptype == "insurance" || reptype=="expiry" || reptype == "amc" || reptype == "discard" || reptype == "writeoff" || reptype == "verification" || reptype == "split")
        {
            tdReports.Visible = false;
        }
        else if (reptype == "acquisitiondate" || reptype == "acquisitionvoucher" || reptype == "assetcostbreakup" || reptype == "assetnotamcinsurance" || reptype == "assetledger" || reptype == "udf" || reptype == "assetrelocation" || reptype == "assetattachment" || reptype == "wip" || reptype == "acquisitiondategroup1" || reptype == "acquisitiondategroup2")
        {
            btnSubmit.Text = "Print";
            btnClose.Visible = true;
        }
        else if (reptype == "reportwriter")
        {
            tdBook.Visible = false;
            tdAmount.Visible = false;
            tdReports.Visible = false;
        }
    }

    /// <summary>
    /// Fills ddlReports from the .rpt files whose names, starting at the third character, begin
    /// with reptype (compared in lower case). Example with reptype "register" and file
    /// "ABregister_Fixed_Assets.rpt": the name has 27 characters, more than 10; Substring(2,8) is
    /// "register"; the character at index 10 is "_"; so the shown text is everything after the
    /// first "_", minus ".rpt", with "_" turned to spaces, which gives "Fixed Assets". The item's
    /// value is the full file name.
    /// </summary>
    public void LoadReports(string reptype)
    {
        // The schedule report lists files for one group, so the group query value is appended, for
        // example "schedulebw" plus "1" gives "schedulebw1".
        if (reptype == "schedulebw")
        {
            reptype += Request.QueryString["group"];
        }
        int reptypelen = reptype.Length;
        // MapPath("") resolves to the folder of the current page, so report files are read from
        // its Reports subfolder. GetFiles throws if that folder does not exist.
        System.IO.DirectoryInfo rptdir = new System.IO.DirectoryInfo(Server.MapPath("") + "\\Reports");
        System.IO.FileSystemInfo[] rprtfiles = rptdir.GetFiles("*.rpt");
        foreach (System.IO.FileSystemInfo rptfile in rprtfiles)
        {
            // The length test keeps both Substring calls below inside the name, so short names are
            // skipped rather than throwing.
            if (rptfile.Name.Length > (reptypelen + 2))
            {
                if (rptfile.Name.Substring(2, reptypelen).ToLower() == reptype)
                {
                    if (rptfile.Name.Substring(reptypelen + 2, 1).ToLower() == "_" || rptfile.Name.Substring(reptypelen, 4).ToLower() == ".rpt")
                    {
                        string repname = rptfile.Name.Substring(rptfile.Name.IndexOf("_") + 1).Replace(".rpt", "").Replace("_", " ");
                        ListItem li = new ListItem(repname, rptfile.Name);
                        ddlReports.Items.Add(li);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the book list from the FamsData object returned for "AssetCostRates", using its
    /// book_fid and book_name columns. The item whose value is "Book2" is preselected, and
    /// FindByValue returns null when no such item exists, so the Selected assignment then throws.
    /// Setting hdnBook to "123" arms ddlBook_SelectedIndexChanged. With no rows, a single item
    /// valued "0" is added, and the period handler skips it.
    /// </summary>
    public void LoadDdl()
    {
        FamsData objFams = (FamsData)GetInstance.GetClass("AssetCostRates");
        DataTable dt = objFams.SelectData("Book");
        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            // Columns[...].ToString() yields the column name itself; a missing column makes the
            // indexer return null and this line throw.
            ddlBook.DataValueField = dt.Columns["book_fid"].ToString();
            ddlBook.DataTextField = dt.Columns["book_name"].ToString();
            ddlBook.DataBind();
            ddlBook.Items.FindByValue("Book2").Selected = true;
            hdnBook.Value = "123";
        }
        else
        {
            ListItem li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Add(li);
        }
    }

    /// <summary>
    /// Reloads the three period lists for the selected book. It runs only for a real book (value
    /// not "0") while hdnBook is "123", and it immediately sets hdnBook to "12". A repeat call
    /// therefore does nothing until LoadDdl or LoadTree's "Book" case sets "123" again.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlBook.SelectedValue != "0" && hdnBook.Value == "123")
        {
            hdnBook.Value = "12";
            FamsData objFams = (FamsData)GetInstance.GetClass("LoadDdl");
            // Periods come from SelectData with a "Period|<book value>" key, and each row supplies
            // period_pid and period.
            DataTable dt = objFams.SelectData("Period|" + ddlBook.SelectedValue);

            // Re-enabled here, then disabled again at the end if the date radio is chosen.
            ddlPeriod.Enabled = true;

            if (dt.Rows.Count > 0)
            {
                ddlPeriod.DataSource = dt;
                ddlPeriod.DataValueField = dt.Columns["period_pid"].ToString();
                ddlPeriod.DataTextField = dt.Columns["period"].ToString();
                ddlPeriod.DataBind();

                // The "<Select period>" item sits at index 0 with value "0", so the SelectedIndex
                // > 0 checks in GetSetClauses and in the print branch mean a real period was
                // chosen. The same ListItem object is also inserted into the use-date and expiry
                // lists.
                ListItem li = new ListItem("<Select period>", "0");
                ddlPeriod.Items.Insert(0, li);
                // For acquisition reports the first real period (index 1) is preselected and
                // period mode is turned on, so a print without user changes covers that period.
                if (Request.QueryString["type"] == "report")
                {
                    if (Request.QueryString["reptype"] == "acquisitiondate" || Request.QueryString["reptype"] == "acquisitionvoucher" || Request.QueryString["reptype"] == "acquisitiondateGroup1" || Request.QueryString["reptype"] == "acquisitiondateGroup2")
                    {
                        ddlPeriod.SelectedIndex = 1;
                        rdoPeriod.Checked = true;
                        rdoDate.Checked = false;
                    }
                }
                // Period text is later cut by position: the from date is characters 0 to 9 and the
                // to date is characters 14 to 23. Each row's period text must therefore be at
                // least 24 characters, laid out as a 10-character date, a 4-character separator
                // and a 10-character date.
                lblPeriod.Text = "Periods as per " + ddlBook.SelectedItem.Text;

                ddlPeriodUseDate.DataSource = dt;
                ddlPeriodUseDate.DataValueField = dt.Columns["period_pid"].ToString();
                ddlPeriodUseDate.DataTextField = dt.Columns["period"].ToString();
                ddlPeriodUseDate.DataBind();
                ddlPeriodUseDate.Items.Insert(0, li);
                // Use-date and expiry lists also preselect index 1 for acquisition reports, but
                // they switch their None radio on, so the preselected period is ignored by
                // GetSetClauses.
                if (Request.QueryString["type"] == "report")
                {
                    if (Request.QueryString["reptype"] == "acquisitiondate" || Request.QueryString["reptype"] == "acquisitionvoucher" || Request.QueryString["reptype"] == "acquisitiondateGroup1" || Request.QueryString["reptype"] == "acquisitiondateGroup2")
                    {
                        ddlPeriodUseDate.SelectedIndex = 1;
                        rdoUsedateNone.Checked = true;
                    }
                }
                lblPeriodUseDate.Text = "Periods as per " + ddlBook.SelectedItem.Text;

                ddlPeriodExpiryDate.DataSource = dt;
                ddlPeriodExpiryDate.DataValueField = dt.Columns["period_pid"].ToString();
                ddlPeriodExpiryDate.DataTextField = dt.Columns["period"].ToString();
                ddlPeriodExpiryDate.DataBind();
                ddlPeriodExpiryDate.Items.Insert(0, li);
                if (Request.QueryString["type"] == "report")
                {
                    if (Request.QueryString["reptype"] == "acquisitiondate" || Request.QueryString["reptype"] == "acquisitionvoucher" || Request.QueryString["reptype"] == "acquisitiondateGroup1" || Request.QueryString["reptype"] == "acquisitiondateGroup2")
                    {
                        ddlPeriodExpiryDate.SelectedIndex = 1;
                        rdoExpiryDateNone.Checked = true;
                    }
                }
                lblPeriodExpiryDate.Text = "Periods as per " + ddlBook.SelectedItem.Text;
            }
            else
            {
                // Without periods only the acquisition and use-date lists get a placeholder; the
                // expiry list is left empty.
                ListItem li = new ListItem("No periods defined so far.", "0");
                ddlPeriod.Items.Add(li);
                ddlPeriodUseDate.Items.Add(li);
            }
            // Date entry and period choice are exclusive, so a checked date radio greys out the
            // matching period list.
            if (rdoDate.Checked)
            {
                ddlPeriod.Enabled = false;
            }
            if (rdodateUseDate.Checked)
            {
                ddlPeriodUseDate.Enabled = false;
            }
        }
    }

    /// <summary>
    /// The client sets hdnId to a tree name (or "Book") before posting back through this button.
    /// </summary>
    protected void btnLoad_Click(Object sender, EventArgs e)
    {
        LoadTree();
    }

    /// <summary>
    /// Loads the tree named in hdnId. Category, Location, CostCenter and Block are hierarchical and
    /// need a parent column, so they go through GetRecords; all others are flat and go through
    /// simpleTree. The hashtable turns the hdnId text into the matching control. The helpers add
    /// nodes without clearing the tree first. An hdnId that matches no case leaves every tree
    /// untouched.
    /// </summary>
    public void LoadTree()
    {
        Hashtable hshTreeNames = new Hashtable();
        hshTreeNames["Category"] = tvwCategory;
        hshTreeNames["Location"] = tvwLocation;
        hshTreeNames["CostCenter"] = tvwCostCenter;
        hshTreeNames["Department"] = tvwDepartment;
        hshTreeNames["Block"] = tvwBlock;
        hshTreeNames["Type"] = tvwType;
        hshTreeNames["OwnershipType"] = tvwOwnershipType;
        hshTreeNames["InwardTypes"] = tvwInwardTypes;
        hshTreeNames["User"] = tvwUser;
        hshTreeNames["Group"] = tvwGroup;
        hshTreeNames["Custodian"] = tvwCustodian;
        hshTreeNames["Manufacturer"] = tvwManufacturer;
        hshTreeNames["Vendor"] = tvwVendor;
        hshTreeNames["ServiceProvider"] = tvwServiceProvider;
        hshTreeNames["InsuranceAuthority"] = tvwInsuranceAuthority;
        hshTreeNames["Assets"] = tvwAssets;
        // "Book" rebuilds the period lists: setting hdnBook back to "123" is required, otherwise
        // the handler returns at once.
        if (hdnId.Value == "Book")
        {
            hdnBook.Value = "123";
            ddlBook_SelectedIndexChanged(ddlBook, new EventArgs());
        }
        else if (hdnId.Value == "Category")
        {
            text = "assetcategoryname";
            value = "assetcategory_pid";
            parent = "assetcategory_ParentId";
            GetRecords((TreeView)hshTreeNames[hdnId.Value]);
            
            tvwCategory.ExpandAll();
        }
        else if (hdnId.Value == "Location")
        {
            text = "locationname";
            value = "location_pid";
            parent = "location_ParentId";
            GetRecords((TreeView)hshTreeNames[hdnId.Value]);
            tvwLocation.ExpandAll();
        }
        else if (hdnId.Value == "CostCenter")
        {
            text = "costcentername";
            value = "costcenter_pid";
            parent = "costcenter_ParentId";
            GetRecords((TreeView)hshTreeNames[hdnId.Value]);
            tvwCostCenter.ExpandAll();
        }
        else if (hdnId.Value == "Department")
        {
            text = "departmentname";
            value = "department_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwDepartment.ExpandAll();
        }
        else if (hdnId.Value == "Block")
        {
            // Blocks nest through headblock_fid rather than a column ending in _ParentId.
            text = "blockname";
            value = "block_pid";
            parent = "headblock_fid";
            GetRecords((TreeView)hshTreeNames[hdnId.Value]);
            tvwBlock.ExpandAll();
        }
        else if (hdnId.Value == "Type")
        {
            text = "assettypename";
            value = "assettype_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwType.ExpandAll();
        }
        else if (hdnId.Value == "OwnershipType")
        {
            text = "ownershiptypename";
            value = "ownershiptype_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwOwnershipType.ExpandAll();
        }
        else if (hdnId.Value == "InwardTypes")
        {
            text = "inwardtypename";
            value = "inwardtype_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwInwardTypes.ExpandAll();
        }
        else if (hdnId.Value == "User")
        {
            text = "assetusername";
            value = "assetuser_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwUser.ExpandAll();
        }
        else if (hdnId.Value == "Group")
        {
            text = "groupname";
            value = "assetgroup_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwGroup.ExpandAll();
        }
        else if (hdnId.Value == "Custodian")
        {
            text = "custodianname";
            value = "custodian_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwCustodian.ExpandAll();
        }
        else if (hdnId.Value == "Manufacturer")
        {
            text = "manufacturername";
            value = "manufacturer_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwManufacturer.ExpandAll();
        }
        else if (hdnId.Value == "Vendor")
        {
            text = "assetvouchervendorname";
            value = "assetvouchervendor_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwVendor.ExpandAll();
        }
        else if (hdnId.Value == "ServiceProvider")
        {
            text = "serviceprovidername";
            value = "serviceprovider_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwServiceProvider.ExpandAll();
        }
        else if (hdnId.Value == "InsuranceAuthority")
        {
            text = "insuranceauthorityname";
            value = "insuranceauthority_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwInsuranceAuthority.ExpandAll();
        }
        else if (hdnId.Value == "Assets")
        {
            text = "assetdescription";
            value = "asset_pid";
            simpleTree((TreeView)hshTreeNames[hdnId.Value]);
            tvwAssets.ExpandAll();
        }
    }

    /// <summary>
    /// Rows of the tree currently being built. GetRecords and simpleTree assign it, and fill_tree
    /// reads it during recursion, so GetRecords must set it before the first fill_tree call.
    /// </summary>
    DataTable dt;

    /// <summary>
    /// Builds a hierarchical tree: rows come from SelectData keyed by the tree name in hdnId. Rows
    /// whose parent column reads "0" become roots, and fill_tree attaches their descendants.
    /// Example rows (value 1, parent 0), (2, parent 1), (3, parent 2) give the chain 1 &gt; 2 &gt;
    /// 3. Rows whose parent is neither "0" nor a loaded value never appear.
    /// </summary>
    public void GetRecords(TreeView tree)
    {
        FamsData objFams = (FamsData)GetInstance.GetClass("LoadDdl");
        dt = objFams.SelectData(hdnId.Value);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (dt.Rows[i][parent].ToString() == "0")
            {

                TreeNode trnNode = new TreeNode(dt.Rows[i][text].ToString(), dt.Rows[i][value].ToString());
                // "javascript:void(0)" makes the node caption a link that does nothing, so
                // clicking a caption triggers neither navigation nor a post-back.
                trnNode.NavigateUrl = "javascript:void(0)";
                tree.Nodes.Add(trnNode);
                fill_tree(trnNode);
            }
        }
    }

    /// <summary>
    /// Adds, under tn, every row whose parent value equals tn's value, then recurses into each new
    /// child. Each call scans every row, so building n rows costs on the order of n squared
    /// comparisons. A row that lists itself, or a loop of rows, as its own ancestor makes the
    /// recursion run until the stack overflows.
    /// </summary>
    protected void fill_tree(TreeNode tn)
    {

        for (int i = 0; i < dt.Rows.Count; i++)
        {

            if (tn.Value == dt.Rows[i][parent].ToString())
            {

                TreeNode trnNode = new TreeNode(dt.Rows[i][text].ToString(), dt.Rows[i][value].ToString());
                trnNode.NavigateUrl = "javascript:void(0)";
                tn.ChildNodes.Add(trnNode);
                fill_tree(trnNode);
            }
        }
    }

    /// <summary>
    /// Flat load: one root node per row in query order, with no parent column and no nesting.
    /// </summary>
    public void simpleTree(TreeView tree)
    {
        FamsData objFams = (FamsData)GetInstance.GetClass("LoadDdl");
        dt = objFams.SelectData(hdnId.Value);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            TreeNode trnNode = new TreeNode(dt.Rows[i][text].ToString(), dt.Rows[i][value].ToString());
            trnNode.NavigateUrl = "javascript:void(0)";
            tree.Nodes.Add(trnNode);
        }
    }

    /// <summary>
    /// Packs all filter choices into arrClauses, whose slot positions are fixed (0 Category up to
    /// 25 Relocation). Each slot holds the bare clause name when nothing is chosen, or
    /// "Name|values" when something is. If any slot carries values, the array goes to the FamsData
    /// "AssetFilter" object through GetStringData. Otherwise a fixed select over the user's company
    /// and locations is returned. Captions for some trees are appended to strFilterAllText along
    /// the way.
    /// </summary>
    public String GetSetClauses()
    {
        String[] arrClauses = new String[26];
        string strValue = "";
        string strText = "";
        #region Category
        strValue = ""; strText = "";
        // CheckedNodes holds every checked node at any depth; a checked parent does not add its
        // children on the server unless they are checked too. Example: checked values 4 and 9 with
        // captions Plant and Office give "Category|4,9", and strFilterAllText gains
        // "Category:Plant,Office;". The Substring drops the trailing comma.
        if (tvwCategory.Nodes.Count > 0)
        {
            if (tvwCategory.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwCategory.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwCategory.CheckedNodes[i].Value.ToString() + ",";
                    strText = strText + tvwCategory.CheckedNodes[i].Text.ToString() + ",";
                }
                arrClauses[0] = "Category|" + strValue.Substring(0, strValue.Length - 1);
                strFilterAllText += "Category:" + strText.Trim(',') + ";";
            }
            else
            {
                arrClauses[0] = "Category";
            }
        }
        else
        {
            arrClauses[0] = "Category";
        }
        #endregion
        #region Location
        strValue = ""; strText = "";

        if (tvwLocation.Nodes.Count > 0)
        {
            if (tvwLocation.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwLocation.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwLocation.CheckedNodes[i].Value.ToString() + ",";
                    strText = strText + tvwLocation.CheckedNodes[i].Text.ToString() + ",";
                }
                arrClauses[1] = "Location|" + strValue.Substring(0, strValue.Length - 1);
                strFilterAllText += "Location:" + strText.Trim(',') + ";";
            }
            else
            {
                arrClauses[1] = "Location";
            }
        }
        else
        {
            arrClauses[1] = "Location";
        }

        #endregion
        #region CostCenter
        strValue = ""; strText = "";

        if (tvwCostCenter.Nodes.Count > 0)
        {
            if (tvwCostCenter.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwCostCenter.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwCostCenter.CheckedNodes[i].Value.ToString() + ",";
                    strText = strText + tvwCostCenter.CheckedNodes[i].Text.ToString() + ",";
                }
                arrClauses[2] = "CostCenter|" + strValue.Substring(0, strValue.Length - 1);
                strFilterAllText += "CostCenter:" + strText.Trim(',') + ";";
            }
            else
            {
                arrClauses[2] = "CostCenter";
            }
        }
        else
        {
            arrClauses[2] = "CostCenter";
        }

        #endregion
        #region Department
        strValue = ""; strText = "";

        if (tvwDepartment.Nodes.Count > 0)
        {
            if (tvwDepartment.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwDepartment.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwDepartment.CheckedNodes[i].Value.ToString() + ",";
                    strText = strText + tvwDepartment.CheckedNodes[i].Text.ToString() + ",";
                }
                arrClauses[3] = "Department|" + strValue.Substring(0, strValue.Length - 1);
                strFilterAllText += "Department:" + strText.Trim(',') + ";";
            }
            else
            {
                arrClauses[3] = "Department";
            }
        }
        else
        {
            arrClauses[3] = "Department";
        }

        #endregion
        #region Block
        strValue = ""; strText = "";
        if (tvwBlock.Nodes.Count > 0)
        {
            if (tvwBlock.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwBlock.CheckedNodes.Count; i++)
                {
                    // Block values starting with "A" are kept out of the value list, but their
                    // captions are still recorded. If every checked value starts with "A", the
                    // slot becomes "Block|0" rather than an empty list.
                    if (!tvwBlock.CheckedNodes[i].Value.ToString().StartsWith("A"))
                    {
                        strValue = strValue + tvwBlock.CheckedNodes[i].Value.ToString() + ",";
                    }
                    strText = strText + tvwBlock.CheckedNodes[i].Text.ToString() + ",";
                }
                if(strValue.Length >0 )arrClauses[4] = "Block|" + strValue.Substring(0, strValue.Length - 1);
                else  arrClauses[4] = "Block|0";
                strFilterAllText += "Block:" + strText.Trim(',') + ";";
            }
            else
            {
                arrClauses[4] = "Block";
            }
        }
        else
        {
            arrClauses[4] = "Block";
        }

        #endregion
        #region Description

        // Splits the description on ";" and quotes each non-empty term, doubling any single quote
        // first, so O'Neil becomes O''Neil. ddlDescription picks the pattern: "0" exact, "1" term
        // followed by %, "2" % on both sides, "3" % before the term. Example: "pump;valve" with
        // "1" gives "Description|'pump%';'valve%'". A value outside 0 to 3, or input made only of
        // ";", gives "Description|" with nothing after it.
        strValue = "";
        if (txtDescription.Text != "")
        {
            string txt = txtDescription.Text.Replace("'", "''");
            string[] strDesc = txt.Split(';');
            txt = "";
            for (int i = 0; i < strDesc.GetLength(0); i++)
            {
                if (strDesc[i] != "")
                {
                    if (ddlDescription.SelectedValue == "0")
                    {
                        txt = txt + "'" + strDesc[i] + "';";
                    }
                    else if (ddlDescription.SelectedValue == "1")
                    {
                        txt = txt + "'" + strDesc[i] + "%';";
                    }
                    else if (ddlDescription.SelectedValue == "2")
                    {
                        txt = txt + "'%" + strDesc[i] + "%';";
                    }
                    else if (ddlDescription.SelectedValue == "3")
                    {
                        txt = txt + "'%" + strDesc[i] + "';";
                    }
                }
            }
            if (txt.Length > 0) txt = txt.Substring(0, txt.Length - 1);
            arrClauses[5] = "Description|" + txt;

        }
        else
        {
            arrClauses[5] = "Description";
        }
        #endregion
        #region Acquisition
        strValue = ""; strText = "";
        // Date mode sends "Acquisition|from|to" when the to-date box is ticked, or
        // "Acquisition|from" otherwise. Period mode cuts both dates from the period caption by
        // position. If neither radio is checked, slot 6 stays null.
        if (rdoDate.Checked)
        {
            if (chkDt.Checked)
            {
                arrClauses[6] = "Acquisition|" + txtAcquisitionDateFrom.Text + "|" + txtAcquisitionDateTo.Text;
            }
            else if (chkDt.Checked == false && txtAcquisitionDateFrom.Text != "")
            {
                arrClauses[6] = "Acquisition|" + txtAcquisitionDateFrom.Text;
            }
            else
            {
                arrClauses[6] = "Acquisition";
            }
        }
        else if (rdoPeriod.Checked)
        {
            if (ddlPeriod.SelectedIndex > 0)
            {
                string period = ddlPeriod.SelectedItem.Text.ToString();
                arrClauses[6] = "Acquisition|" + period.Substring(0, 10) + "|" + period.Substring(14, 10);
            }
            else
            {
                arrClauses[6] = "Acquisition";
            }
        }

        #endregion
        #region Type
        strValue = "";
        // Type and ownership values are each wrapped in single quotes, unlike the other lists:
        // checked values a and b give "AssetType|'a','b'". Neither adds captions to
        // strFilterAllText.
        if (tvwType.Nodes.Count > 0)
        {
            if (tvwType.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwType.CheckedNodes.Count; i++)
                {
                    strValue = strValue + "'" + tvwType.CheckedNodes[i].Value.ToString() + "',";
                }
                arrClauses[7] = "AssetType|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[7] = "AssetType";
            }
        }
        else
        {
            arrClauses[7] = "AssetType";
        }

        #endregion
        #region OwnershipType
        strValue = "";
        if (tvwOwnershipType.Nodes.Count > 0)
        {
            if (tvwOwnershipType.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwOwnershipType.CheckedNodes.Count; i++)
                {
                    strValue = strValue + "'" + tvwOwnershipType.CheckedNodes[i].Value.ToString() + "',";
                }
                arrClauses[8] = "OwnershipType|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[8] = "OwnershipType";
            }
        }
        else
        {
            arrClauses[8] = "OwnershipType";
        }

        #endregion
        #region InwardType
        // Inward type, user, custodian, manufacturer, vendor, service provider and insurance
        // authority follow the same comma-list pattern in slots 9 to 15, without quotes and
        // without recording captions.
        strValue = "";

        if (tvwInwardTypes.Nodes.Count > 0)
        {
            if (tvwInwardTypes.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwInwardTypes.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwInwardTypes.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[9] = "InwardType|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[9] = "InwardType";
            }
        }
        else
        {
            arrClauses[9] = "InwardType";
        }

        #endregion
        #region User
        strValue = "";
        if (tvwUser.Nodes.Count > 0)
        {
            if (tvwUser.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwUser.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwUser.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[10] = "AssetUser|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[10] = "AssetUser";
            }
        }
        else
        {
            arrClauses[10] = "AssetUser";
        }
        #endregion
        #region Custodian
        strValue = "";
        if (tvwCustodian.Nodes.Count > 0)
        {
            if (tvwCustodian.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwCustodian.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwCustodian.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[11] = "Custodian|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[11] = "Custodian";
            }
        }
        else
        {
            arrClauses[11] = "Custodian";
        }
        #endregion
        #region Manufacturer
        strValue = "";
        if (tvwManufacturer.Nodes.Count > 0)
        {
            if (tvwManufacturer.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwManufacturer.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwManufacturer.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[12] = "Manufacturer|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[12] = "Manufacturer";
            }
        }
        else
        {
            arrClauses[12] = "Manufacturer";
        }
        #endregion
        #region Vendor
        strValue = "";

        if (tvwVendor.Nodes.Count > 0)
        {
            if (tvwVendor.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwVendor.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwVendor.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[13] = "Vendor|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[13] = "Vendor";
            }
        }
        else
        {
            arrClauses[13] = "Vendor";
        }
        #endregion        
        #region ServiceProvider
        strValue = "";
        if (tvwServiceProvider.Nodes.Count > 0)
        {
            if (tvwServiceProvider.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwServiceProvider.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwServiceProvider.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[14] = "ServiceProvider|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[14] = "ServiceProvider";
            }
        }
        else
        {
            arrClauses[14] = "ServiceProvider";
        }

        #endregion
        #region InsuranceAuthority
        strValue = "";
        if (tvwInsuranceAuthority.Nodes.Count > 0)
        {
            if (tvwInsuranceAuthority.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwInsuranceAuthority.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwInsuranceAuthority.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[15] = "InsuranceAuthority|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[15] = "InsuranceAuthority";
            }
        }
        else
        {
            arrClauses[15] = "InsuranceAuthority";
        }

        #endregion
        #region Common
        strValue = "";

        // Sale, discard, write-off and relocation share slots 16, 23, 24 and 25 in the form
        // "Name|code|filter|from" plus "|to" when the to-checkbox is ticked. Example: from X,
        // unticked, filter value v gives "Sale|S|v|X". Whether the from box counts as empty is
        // decided by Conversion.C.IsEmpty.
        if (!Conversion.C.IsEmpty(txtsaleFrom.Text))
        {
            if (chkSaleTo.Checked)
            {
                arrClauses[16] = "Sale|S|" + ddlSaleFilter.SelectedValue + "|" + txtsaleFrom.Text + "|" + txtSaleTo.Text;
            }
            else if (chkSaleTo.Checked == false && txtsaleFrom.Text != "")
            {
                arrClauses[16] = "Sale|S|" + ddlSaleFilter.SelectedValue + "|" + txtsaleFrom.Text;
            }
            else
            {
                arrClauses[16] = "Sale";
            }
        }
        else
        {
            arrClauses[16] = "Sale";
        }
        if (!Conversion.C.IsEmpty(txtDiscardFrom.Text))
        {
            if (chkDiscardTo.Checked)
            {
                arrClauses[23] = "Discard|D|" + ddlDiscardFilter.SelectedValue + "|" + txtDiscardFrom.Text + "|" + txtDiscardTo.Text;
            }
            else if (chkDiscardTo.Checked == false && txtDiscardFrom.Text != "")
            {
                arrClauses[23] = "Discard|D|" + ddlDiscardFilter.SelectedValue + "|" + txtDiscardFrom.Text;
            }
            else
            {
                arrClauses[23] = "Discard";
            }
        }
        else
        {
            arrClauses[23] = "Discard";
        }
        if (!Conversion.C.IsEmpty(txtWriteOffFrom.Text))
        {
            if (chkWriteOffTo.Checked)
            {
                arrClauses[24] = "WriteOff|WO|" + ddlWriteOffFilter.SelectedValue + "|" + txtWriteOffFrom.Text + "|" + txtWriteOffTo.Text;
            }
            else if (chkWriteOffTo.Checked == false && txtWriteOffFrom.Text != "")
            {
                arrClauses[24] = "WriteOff|WO|" + ddlWriteOffFilter.SelectedValue + "|" + txtWriteOffFrom.Text;
            }
            else
            {
                arrClauses[24] = "WriteOff";
            }
        }
        else
        {
            arrClauses[24] = "WriteOff";
        }
        if (!Conversion.C.IsEmpty(txtRelocationFrom.Text))
        {
            if (chkRelocationTo.Checked)
            {
                arrClauses[25] = "Relocation|R|" + ddlRelocationFilter.SelectedValue + "|" + txtRelocationFrom.Text + "|" + txtRelocationTo.Text;
            }
            else if (chkRelocationTo.Checked == false && txtRelocationFrom.Text != "")
            {
                arrClauses[25] = "Relocation|R|" + ddlRelocationFilter.SelectedValue + "|" + txtRelocationFrom.Text;
            }
            else
            {
                arrClauses[25] = "Relocation";
            }
        }
        else
        {
            arrClauses[25] = "Relocation";
        }

        strValue = "";

        // Slot 17 carries the word "or" or "and" picked by chkOptimize. The print branch of
        // btnSubmit_Click looks for the same word in the returned string when trimming it.
        if (chkOptimize.Checked == true)
        {
            
            arrClauses[17] = "or";
        }
        else
        {
            arrClauses[17] = "and";
        }
        // Slot 18 is the raw type query value and may be null.
        arrClauses[18] = Request.QueryString["type"];


        // Assets (slot 19) and groups (slot 20) use comma lists. Only groups record captions,
        // written as "AssetGroup :" with a space before the colon.
        if (tvwAssets.Nodes.Count > 0)
        {
            if (tvwAssets.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwAssets.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwAssets.CheckedNodes[i].Value.ToString() + ",";
                }
                arrClauses[19] = "Assets|" + strValue.Substring(0, strValue.Length - 1);
            }
            else
            {
                arrClauses[19] = "Assets";
            }
        }
        else
        {
            arrClauses[19] = "Assets";
        }

        strValue = ""; strText = "";

        if (tvwGroup.Nodes.Count > 0)
        {
            if (tvwGroup.CheckedNodes.Count > 0)
            {
                for (int i = 0; i < tvwGroup.CheckedNodes.Count; i++)
                {
                    strValue = strValue + tvwGroup.CheckedNodes[i].Value.ToString() + ",";
                    strText = strText + tvwGroup.CheckedNodes[i].Text.ToString() + ",";
                }
                arrClauses[20] = "AssetGroup|" + strValue.Substring(0, strValue.Length - 1);
                strFilterAllText += "AssetGroup :" + strText.Trim(',') + ";";
            }
            else
            {
                arrClauses[20] = "AssetGroup";
            }
        }
        else
        {
            arrClauses[20] = "AssetGroup";
        }

        strValue = "";
        // Use date (slot 21) and expiry date (slot 22) repeat the acquisition logic, with an extra
        // None radio that sends the bare name. When no radio is checked, the slot stays null.
        if (rdoUsedateNone.Checked)
        {
            arrClauses[21] = "UseDate";
        }
        else if (rdodateUseDate.Checked)
        {
            if (chkdtUseDate.Checked)
            {
                arrClauses[21] = "UseDate|" + txtUseDateFrom.Text + "|" + txtUseDateTo.Text;
            }
            else if (chkdtUseDate.Checked == false && txtUseDateFrom.Text != "")
            {
                arrClauses[21] = "UseDate|" + txtUseDateFrom.Text;
            }
            else
            {
                arrClauses[21] = "UseDate";
            }
        }
        else if (rdoPeriodUseDate.Checked)
        {
            if (ddlPeriodUseDate.SelectedIndex > 0)
            {
                string period = ddlPeriodUseDate.SelectedItem.Text.ToString();
                arrClauses[21] = "UseDate|" + period.Substring(0, 10) + "|" + period.Substring(14, 10);
            }
            else
            {
                arrClauses[21] = "UseDate";
            }
        }
        strValue = "";
        if (rdoExpiryDateNone.Checked)
        {
            arrClauses[22] = "ExpiryDate";
        }
        else if (rdoExpiryDateDatewise.Checked)
        {
            if (chkdtExpiryDate.Checked)
            {
                arrClauses[22] = "ExpiryDate|" + txtExpiryDateFrom.Text + "|" + txtExpiryDateTo.Text;
            }
            else if (chkdtExpiryDate.Checked == false && txtExpiryDateFrom.Text != "")
            {
                arrClauses[22] = "ExpiryDate|" + txtExpiryDateFrom.Text;
            }
            else
            {
                arrClauses[22] = "ExpiryDate";
            }
        }
        else if (rdoExpiryDateCompanyBook.Checked)
        {
            if (ddlPeriodExpiryDate.SelectedIndex > 0)
            {
                string period = ddlPeriodExpiryDate.SelectedItem.Text.ToString();
                arrClauses[22] = "ExpiryDate|" + period.Substring(0, 10) + "|" + period.Substring(14, 10);
            }
            else
            {
                arrClauses[22] = "ExpiryDate";
            }
        }
        // Drops the final ";", so "Category:Plant;Location:HQ;" becomes
        // "Category:Plant;Location:HQ".
        strFilterAllText = strFilterAllText.Trim(';');
        strValue = "";
        FamsData objFams = (FamsData)GetInstance.GetClass("AssetFilter");
        // The three query-string values are passed through unchanged beside the clause array;
        // missing ones are stored as null.
        Hashtable props = new Hashtable();
        props["Filtertype"] = Request.QueryString["Filtertype"];
        props["periodfrom"] = Request.QueryString["periodfrom"];
        props["periodto"] = Request.QueryString["periodto"];
        props["Search"] = arrClauses;
        // The join is checked for any "|", meaning at least one slot carries values. Without any,
        // the fixed select below is returned; its "tbl_assets.company_fid" and " and " text is
        // what the print branch's trimming relies on.
        if (Conversion.C.Join(arrClauses).Contains("|"))
        {
            return objFams.GetStringData(props);

        }
        else
        {
            return " select assetdetail_pid from tbl_assets join tbl_assetdetails on asset_pid = asset_fid " +
                " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' " +
              " where tbl_assets.company_fid = " + Users.CompanyId + " and " +
              " location_fid in (" + Users.Locations + ")";

        }
        #endregion
    }

    /// <summary>
    /// Builds the filter and routes it by button text: "Submit" stores or returns a result for the
    /// calling page, while "Print" (set by HandleCases) prepares Session["Reports"]. hdnClose
    /// receives a code that the page's client script reads after the post-back.
    /// </summary>
    protected void btnSubmit_Click(Object sender, EventArgs e)
    {
        strFilterAllText = "";
        String strWhere = GetSetClauses();
        object strsql = "";
        int intOffset = 0;
        
        if (btnSubmit.Text == "Submit")
        {

            // Depreciation filters store SelectObject's result in session under the type name
            // itself. A clause string of exactly "0" skips SelectObject and stores "0", and an
            // empty result stores "-1".
            if ((Request.QueryString["type"] == "DeprAssets" || Request.QueryString["type"] == "DepFilter"))
            {
                FamsData objCat = (FamsData)GetInstance.GetClass("AssetFilter");
                if(strWhere=="0")
                {
                    strsql = "0";
                }
                else
                {
                    strsql = objCat.SelectObject(strWhere);
                }
                Session[Request.QueryString["type"]] = Conversion.C.IsEmpty(strsql) ? "-1" : strsql.ToString();
                hdnClose.Value = "5";
            }
            else if (Request.QueryString["type"] == "ReportWriter")
            {
                FamsData objCat = (FamsData)GetInstance.GetClass("AssetFilter");
                if(strWhere=="0")
                {
                    strsql = "0";
                }
                else
                {
                    strsql = objCat.SelectObject(strWhere);
                }
                Session[Request.QueryString["Key"]] = Conversion.C.IsEmpty(strsql) ? "-1" : strsql.ToString();
                hdnClose.Value = "6";
            }
            else if (Request.QueryString["type"] == "query")
            {
                hdnFilter.Value = strWhere;
                hdnClose.Value = "1";
            }
            else
            {
                FamsData objCat = (FamsData)GetInstance.GetClass("AssetFilter");
                if (strWhere == "0")
                {
                    strsql = "0";
                }
                else
                {
                    strsql = objCat.SelectObject(strWhere);
                }
                // These report types get the result followed by the book value, amount value and
                // amount caption, joined by "|". The comparisons are case-sensitive, so "Expiry"
                // and "AssetNotVerified" must arrive with exactly this casing.
                if (Request.QueryString["reptype"] == "discard" || Request.QueryString["reptype"] == "sales" || Request.QueryString["reptype"] == "verification" || Request.QueryString["reptype"] == "writeoff" || Request.QueryString["reptype"] == "insurance" || Request.QueryString["reptype"] == "amc" || Request.QueryString["reptype"] == "warranty" || Request.QueryString["reptype"] == "Expiry" || Request.QueryString["reptype"] == "AssetNotVerified" || Request.QueryString["reptype"] == "split" || Request.QueryString["reptype"] == "impairment" || Request.QueryString["reptype"] == "AssetNotAmcInsurance" || Request.QueryString["reptype"] == "assetcard" || Request.QueryString["reptype"] == "AssetLabel")
                {
                    hdnFilter.Value = (Conversion.C.IsEmpty(strsql)) ? "-1" : strsql.ToString()+"|"+ddlBook.SelectedItem.Value+"|"+ddlAmountIn.SelectedItem.Value+"|"+ddlAmountIn.SelectedItem.Text;
                }
                else
                {
                    hdnFilter.Value = Conversion.C.IsEmpty(strsql) ? "-1" : strsql.ToString();
                }
                // Prefixed with "|", for example "|Category:Plant".
                hdnFilterText.Value = "|" + strFilterAllText;
                hdnClose.Value = "1";
            }
        }
        else if (btnSubmit.Text == "Print")
        {
            // For acquisition reports, the clause string is cut at "tbl_assets.company_fid", then
            // everything up to and including the first "and " (or "or " when chkOptimize is on and
            // " or " occurs) is dropped. Example: "... where tbl_assets.company_fid = 5 and
            // location_fid in (1,2)" leaves " location_fid in (1,2)". A string longer than one
            // character without "tbl_assets.company_fid" makes Substring(-1) throw.
            String selectQuery;
            if (Request.QueryString["reptype"] == "acquisitiondate" || Request.QueryString["reptype"] == "acquisitionvoucher" || Request.QueryString["reptype"].ToLower() == "acquisitiondategroup1" || Request.QueryString["reptype"].ToLower()=="acquisitiondategroup2")
            {
                if (strWhere.Length > 1)
                {
                    selectQuery = strWhere.Substring(strWhere.IndexOf("tbl_assets.company_fid")) ;
                    string filterCondition = "and";
                    intOffset = 4;
                    if (chkOptimize.Checked && selectQuery.Contains(" or "))
                    {
                        filterCondition = "or";
                        intOffset = 3;
                    }
                    selectQuery = selectQuery.Substring(selectQuery.IndexOf(filterCondition) + intOffset);

                }
                else
                {
                    selectQuery = strWhere;
                }
            }
            else
            {
                selectQuery = strWhere;
            }

            // Reuses an existing Session["Reports"] table, so keys not set here survive from
            // earlier runs. The acquisition dates are removed first, so a print without dates does
            // not inherit old ones. The book keys are set only in date or period mode, and
            // otherwise keep any earlier value.
            Hashtable hshTemp = new Hashtable();
            if (Session["Reports"] != null)
            {
                hshTemp = (Hashtable)Session["Reports"];
            }

            hshTemp["query"] = selectQuery;
            hshTemp["type"] = Request.QueryString["reptype"];
            hshTemp["subtype"] = Request.QueryString["subreptype"];
            hshTemp["repname"] = ddlReports.SelectedValue;
            hshTemp["amountinwords"] = ddlAmountIn.SelectedItem.Text;
            hshTemp["amount"] = ddlAmountIn.SelectedItem.Value;
            hshTemp.Remove("acquisitionfrom");
            hshTemp.Remove("acquisitionto");
            if (rdoDate.Checked)
            {
                if (txtAcquisitionDateFrom.Text != "")
                {
                    hshTemp["acquisitionfrom"] = txtAcquisitionDateFrom.Text;
                }

                if (txtAcquisitionDateTo.Text != "")
                {
                    hshTemp["acquisitionto"] = txtAcquisitionDateTo.Text;
                }

                hshTemp["book"] = ddlBook.SelectedItem.Value;
                hshTemp["bookname"] = ddlBook.SelectedItem.Text;
            }
            else if (rdoPeriod.Checked)
            {
                if (ddlPeriod.SelectedIndex > 0)
                {
                    // The same positional cut as in GetSetClauses: characters 0 to 9 give the from
                    // date and 14 to 23 the to date.
                    string period = ddlPeriod.SelectedItem.Text.ToString();
                    hshTemp["acquisitionfrom"] = period.Substring(0, 10);
                    hshTemp["acquisitionto"] = period.Substring(14, 10);
                }
                hshTemp["book"] = ddlBook.SelectedItem.Value;
                hshTemp["bookname"] = ddlBook.SelectedItem.Text;
            }

            Session["Reports"] = hshTemp;
            // The two grouped acquisition reports close with code "1"; every other print closes
            // with "2".
            if (Request.QueryString["reptype"].ToLower() == "acquisitiondategroup1" || Request.QueryString["reptype"].ToLower() == "acquisitiondategroup2")
            {
                hdnClose.Value = "1";
            }
            else
            {
                hdnClose.Value = "2";
            }
        }
    }

    protected void tvwCategory_TreeNodeCheckChanged(object sender, TreeNodeEventArgs e)
    {

    }
}
