/*
 * Lists asset records in a paged Telerik grid and manages a toolbar whose buttons are shaped first
 * by the query-string type, then by the maker/checker workflow mode, and last by user permissions.
 * Grid data flows from NeedDataSource through createquery into BindAssets, which packs paging,
 * sort, table, mode, search and exclusion settings into a Hashtable for the "MstAssetDetails" data
 * layer. ViewState["TotalRecords"] carries the known row count between requests, and every handler
 * that changes filters, search, mode or data resets it to 0 so the next bind restarts at page 0.
 * The hidden field hdnMode holds the workflow mode picked through lbn_Click, and it decides both
 * the table read and the grid column layout. Toolbar commands delete selected rows and log each
 * deletion through "TrackChanges", or export the filtered list to CSV.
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
using Conversion;
using Telerik.Web.UI;

public partial class Asset : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region events
    /// <summary>
    /// Runs on every request, before the postback event handlers and before the grid's
    /// NeedDataSource bind later in the cycle.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // An event argument containing "filter" in any case, or both filter hidden fields being
        // filled, resets the count, so BindAssets moves the grid back to page 0.
        if (C.Str(Request.Form[postEventArgumentID]).ToLower().Contains("filter")) { this.ViewState["TotalRecords"] = 0; }
        else if (hdnFilterIds.Value != "" && hdnFilterIds2.Value != "") { this.ViewState["TotalRecords"] = 0; }
        // Hidden by default; only the final branch below shows it again, and only when workflow is
        // enabled.
        tdWf.Visible = false;

        lbnMK_Add.Attributes.Add("onclick", "return OpenWindow('MK_Add');");
        btnFilter.Attributes.Add("onclick", "return OpenFilter();");
        // With automatic coding the copy code box is locked and shows "Auto Generate", and
        // btnCopy_Click sends that text as AssetCode.
        if (Users.AutoCode)
        {
            txtCode.Enabled = false;
            txtCode.Text = "Auto Generate";
        }
        pnlChecker.Visible = Users.IsChecker;
        pnlMaker.Visible = Users.IsMaker;


        // Type "M" hides every toolbar button listed here except VH and MM. Type "WIP" hides all
        // of these except CHS. Any other type hides only MM and CHS.
        if (Request.QueryString["type"] == "M")
        {
            RadToolBar1.Items.FindItemByValue("A").Visible = false;
            RadToolBar1.Items.FindItemByValue("E").Visible = false;
            RadToolBar1.Items.FindItemByValue("V").Visible = false;
            RadToolBar1.Items.FindItemByValue("D").Visible = false;
            RadToolBar1.Items.FindItemByValue("MC").Visible = false;
            RadToolBar1.Items.FindItemByValue("AC").Visible = false;
            RadToolBar1.Items.FindItemByValue("AT").Visible = false;
            RadToolBar1.Items.FindItemByValue("AI").Visible = false;
            RadToolBar1.Items.FindItemByValue("CHS").Visible = false;
        }
        else if (Request.QueryString["type"] == "WIP")
        {
            RadToolBar1.Items.FindItemByValue("A").Visible = false;
            RadToolBar1.Items.FindItemByValue("E").Visible = false;
            RadToolBar1.Items.FindItemByValue("V").Visible = false;
            RadToolBar1.Items.FindItemByValue("D").Visible = false;
            RadToolBar1.Items.FindItemByValue("VH").Visible = false;
            RadToolBar1.Items.FindItemByValue("MC").Visible = false;
            RadToolBar1.Items.FindItemByValue("MM").Visible = false;
            RadToolBar1.Items.FindItemByValue("AC").Visible = false;
            RadToolBar1.Items.FindItemByValue("AT").Visible = false;
            RadToolBar1.Items.FindItemByValue("AI").Visible = false;
        }
        else
        {
            tdWf.Visible = Users.EnableWorkFlow;
            RadToolBar1.Items.FindItemByValue("MM").Visible = false;
            RadToolBar1.Items.FindItemByValue("CHS").Visible = false;
        }

        // On the first load of a workflow list of type "A", the initial mode is chosen by calling
        // lbn_Click directly. The checker link wins when the user is both checker and maker. That
        // call sets hdnMode, reshapes the toolbar through HideControls and rebinds.
        if (!IsPostBack && Users.EnableWorkFlow && Request.QueryString["type"] == "A")
        {
            if (pnlChecker.Visible)
                lbn_Click(lbnCK_NEW, new EventArgs());
            else if (pnlMaker.Visible)
                lbn_Click(lbnMK_New, new EventArgs());
        }
        // Runs on postbacks too, so the book column visibility is applied again on every request.
        loadBook();
    }
    #endregion

    /// <summary>
    /// Resetting the count makes BindAssets restart at page 0, so the rebind under the changed
    /// exclusion does not ask for a page that may no longer exist.
    /// </summary>
    protected void chkExcludeSalesDiscard_CheckedChanged(object sender, EventArgs e)
    {
        this.ViewState["TotalRecords"] = 0;
        this.dgData.Rebind();
    }

    /// <summary>
    /// Shows the three book3 or book4 columns only when the book list from the "LoadDdl" data layer
    /// has a row with that book_fid. If no row matches or the table is null, the columns keep the
    /// display set in markup.
    /// </summary>
    private void loadBook()
    {
        FamsData dal = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dtBooks = dal.SelectData("Book|");
        if (dtBooks != null)
        {
            DataRow[] drr = dtBooks.Select("book_fid='book3'");
            if (drr.Length > 0)
            {
                dgData.Columns.FindByUniqueName("book3cost").Display = true;
                dgData.Columns.FindByUniqueName("book3accdep").Display = true;
                dgData.Columns.FindByUniqueName("book3usedate").Display = true;
            }
            DataRow[] drr4 = dtBooks.Select("book_fid='book4'");
            if (drr4.Length > 0)
            {
                dgData.Columns.FindByUniqueName("book4cost").Display = true;
                dgData.Columns.FindByUniqueName("book4accdep").Display = true;
                dgData.Columns.FindByUniqueName("book4usedate").Display = true;
            }
        }
    }

    /// <summary>
    /// Runs after the click handlers, including HideControls, so the permission check comes last.
    /// Only buttons still visible are checked, which means a permission can hide a button here but
    /// never reveal one. MC is checked with "A", while MM, AT, AI and CHS use "A/E".
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        bool flag = false;
        if (C.Bool(RadToolBar1.Items.FindItemByValue("A").Visible))
        {
            flag = this.SetPermissions("A");
            RadToolBar1.Items.FindItemByValue("A").Visible = flag;
        }
        if (C.Bool(RadToolBar1.Items.FindItemByValue("E").Visible))
        {
            flag = this.SetPermissions("E");
            RadToolBar1.Items.FindItemByValue("E").Visible = flag;
        }
        if (C.Bool(RadToolBar1.Items.FindItemByValue("D").Visible))
        {
            flag = this.SetPermissions("D");
            RadToolBar1.Items.FindItemByValue("D").Visible = flag;
        }
        if (C.Bool(RadToolBar1.Items.FindItemByValue("MM").Visible))
        {
            flag = this.SetPermissions("A/E");
            RadToolBar1.Items.FindItemByValue("MM").Visible = flag;
        }
        if (C.Bool(RadToolBar1.Items.FindItemByValue("MC").Visible))
        {
            flag = this.SetPermissions("A");
            RadToolBar1.Items.FindItemByValue("MC").Visible = flag;
        }        
        if (C.Bool(RadToolBar1.Items.FindItemByValue("AT").Visible))
        {
            flag = this.SetPermissions("A/E");
            RadToolBar1.Items.FindItemByValue("AT").Visible = flag;
        }
        if (C.Bool(RadToolBar1.Items.FindItemByValue("AI").Visible))
        {
            flag = this.SetPermissions("A/E");
            RadToolBar1.Items.FindItemByValue("AI").Visible = flag;
        }
        if (C.Bool(RadToolBar1.Items.FindItemByValue("CHS").Visible))
        {
            flag = this.SetPermissions("A/E");
            RadToolBar1.Items.FindItemByValue("CHS").Visible = flag;
        }
    }

    #region grid control events
    public void dgData_PageIndexChanged(object source, GridPageChangedEventArgs e)
    {


    }

    /// <summary>
    /// Raised whenever the grid calls Rebind. The filter condition is stored in the query field
    /// first because BindAssets receives it as a parameter.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        query = createquery();
        BindAssets(query);
       

    }

    /// <summary>
    /// Turns the grid's FilterExpression into a plain condition by trimming every leading '(' and
    /// trailing ')' and removing all square brackets. For example, "([assetcode] = 'A1')" becomes
    /// "assetcode = 'A1'". An empty expression returns "".
    /// </summary>
    private string createquery()
    {
        string query = "";
        var q = dgData.MasterTableView.FilterExpression;
        if(q!="") 
        { 
           var query1 = q.TrimStart('(').TrimEnd(')');
           query1 = query1.Replace("[","");
            query = query1.Replace("]", "");
        }
        return query;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            string ids = "", s = "", snos = "";
            // For each selected row, cell 26 supplies the id sent to DeleteData, cell 27 the
            // typecode and cell 5 the name written to the change log. The three lists are appended
            // in the same selection order.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem gi = dgData.SelectedItems[i];
                ids += gi.Cells[26].Text + ",";
                snos += gi.Cells[27].Text.Trim() + ",";
                s += gi.Cells[5].Text + ",";
            }
            // Drops the trailing comma, so two selected rows give a list such as "12,15".
            ids = ids.Trim(',');
            FamsData dal = (FamsData)GetInstance.GetClass("MstAssetDetails");
            Hashtable ht = new Hashtable();
            ht["ids"] = ids;
            ht["TableName"] = this.getTableName();
            int count = dal.DeleteData(ht);
            // Rebinding and logging happen only when DeleteData reports affected rows. One
            // TrackChanges entry is then written per selected row, with the three arrays read in
            // parallel by index.
            if (count > 0)
            {
                this.ViewState["TotalRecords"] = 0;
                dgData.Rebind();
                string[] strin = ids.Trim(',').Split(',');
                string[] strs = s.Trim(',').Split(',');
                string[] snoLst = snos.Trim(',').Split(',');
                FamsData dal1 = (FamsData)GetInstance.GetClass("TrackChanges");
                for (int i = 0; i < strin.Length; i++)
                {
                    Hashtable htTc = new Hashtable();
                    htTc["parenttype"] = "Asset";
                    htTc["typem"] = "Asset Details";
                    htTc["modtype"] = "'Asset Details is deleted'";
                    htTc["modnum"] = "03";
                    // Doubles single quotes and wraps the name in quotes, so O'Neil becomes
                    // 'O''Neil'. modtype is passed already quoted.
                    htTc["typename"] = "'" + strs[i].Replace("'", "''") + "'";
                    htTc["entityid"] = C.Int(strin[i]);
                    htTc["typecode"] = snoLst[i];
                    dal1.InsertData(htTc);
                }
            }
        }
        else if (((RadToolBarButton)e.Item).CommandName == "ECSV")
        {
            try
            {
                // Uses the same filter, search and mode settings as the grid, writes them to a CSV
                // file, and registers a script that opens Download.aspx once the async postback
                // ends. Setting _download to null after the first call means the download opens
                // only once.
                DataTable dt = GetAssetDataTable();
                ExportToCSV objecCSV = new ExportToCSV();
                string fName = objecCSV.ExportToCSV1(dgData, dt,"AssetAquisition");
                string url = "window.open('Download.aspx?IsFile=1&FileName=" + fName + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                url = url.Replace("\\", "/");
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString, "function _download(){" + url + ";};var _ajx = Sys.WebForms.PageRequestManager.getInstance();"
                                               + "_ajx.add_endRequest(function(){"
                                               + "if(_download != null){_download();}_download=null;});", true);

            }
            catch (Exception) { }
        }

    }
    #endregion

    /// <summary>
    /// Builds the same parameters as BindAssets plus islimit=false. It does not touch grid columns
    /// or VirtualItemCount, but it does overwrite the query field.
    /// </summary>
    private DataTable GetAssetDataTable()
    {
        query = this.createquery();
        FamsData dal = (FamsData)GetInstance.GetClass("MstAssetDetails");
        Hashtable htSearch = new Hashtable();
        htSearch["Type"] = "AssetList";
        // A page index is sent only when a total from an earlier bind is known. Otherwise the grid
        // is moved to page 0; for example, after a search resets the count, page 3 becomes page 0.
        if (C.Int(this.ViewState["TotalRecords"]) > 0)
            htSearch["PageIndex"] = dgData.CurrentPageIndex;
        else
            dgData.CurrentPageIndex = 0;

        if (Request.QueryString["type"] == "WIP")
            htSearch["ProcessType"] = "WIP";
        htSearch["PageSize"] = dgData.PageSize;
        htSearch["TotalRecords"] = C.Int(this.ViewState["TotalRecords"]);
        htSearch["SortOrder"] = C.Str(this.ViewState["sort"]);
        htSearch["TableName"] = this.getTableName();
        htSearch["Mode"] = hdnMode.Value;
        htSearch["islimit"] = false;

        #region search
        // The text is made DB-safe with C.StrDBSafe, the U+200E mark is removed, and the text is
        // split on ';'. Each non-empty term is quoted with wildcards chosen by ddlSearch: "0"
        // exact, "1" starts-with, "2" contains, "3" ends-with. For example, "AB;CD" with "2" gives
        // "'%AB%';'%CD%'". Any other selection produces an empty filter.
        string search = "";
        if (this.txtSearch.Text != "")
        {
            search = C.StrDBSafe(this.txtSearch.Text).Replace("\u200E", "");
            string search1 = this.ddlSearch.SelectedValue;
            string[] serach = search.Split(';');
            search = "";
            for (int i = 0; i < serach.GetLength(0); i++)
            {
                if (serach[i] != "")
                {
                    if (search1 == "0")
                        search += "'" + serach[i] + "';";
                    else if (search1 == "1")
                        search += "'" + serach[i] + "%';";
                    else if (search1 == "2")
                        search += "'%" + serach[i] + "%';";
                    else if (search1 == "3")
                        search += "'%" + serach[i] + "';";
                }
            }
            // Removes the final ';' added after the last term.
            if (search.Length > 0) { search = search.Substring(0, search.Length - 1); }
        }
        #endregion
        htSearch["Filter"] = search;
        htSearch["FilterIds"] = this.hdnFilterIds.Value;
        htSearch["filtercondition"] = query;
        htSearch["Title"] = Request.QueryString["title"];
        htSearch["excludesale"] = chkExcludeSale.Checked;
        htSearch["exclusediscard"] = chkExcludeDiscard.Checked;
        return dal.SelectData(htSearch);
    }
    /// <summary>
    /// The link's CommandArgument, such as "ALL" or "CK_NEW", becomes the mode. Storing it in
    /// hdnMode makes getTableName and BindAssets use it on this request and on later postbacks.
    /// </summary>
    protected void lbn_Click(Object sender, EventArgs e)
    {
        LinkButton lbn = (LinkButton)sender;
        HideControls(lbn.CommandArgument);
        hdnMode.Value = lbn.CommandArgument;
        this.ViewState["TotalRecords"] = 0;
        dgData.Rebind();
    }
    /// <summary>
    /// Hides nine buttons, then shows those allowed for the mode. An unrecognised mode leaves all
    /// nine hidden. Delete appears in "ALL" only for checkers, and always in "MK_REJ". MC is never
    /// shown again here. Page_PreRender then applies permissions to whatever remains visible.
    /// </summary>
    public void HideControls(string type)
    {
        RadToolBar1.Items.FindItemByValue("A").Visible = false;
        RadToolBar1.Items.FindItemByValue("E").Visible = false;
        RadToolBar1.Items.FindItemByValue("V").Visible = false;
        RadToolBar1.Items.FindItemByValue("D").Visible = false;
        RadToolBar1.Items.FindItemByValue("VH").Visible = false;
        RadToolBar1.Items.FindItemByValue("AC").Visible = false;
        RadToolBar1.Items.FindItemByValue("AI").Visible = false;
        RadToolBar1.Items.FindItemByValue("AT").Visible = false;
        RadToolBar1.Items.FindItemByValue("MC").Visible = false;
        if (type == "ALL")
        {
            RadToolBar1.Items.FindItemByValue("AC").Visible = true;
            RadToolBar1.Items.FindItemByValue("AI").Visible = true;
            RadToolBar1.Items.FindItemByValue("AT").Visible = true;
            RadToolBar1.Items.FindItemByValue("VH").Visible = false;
            if (Users.IsChecker)
            {
                RadToolBar1.Items.FindItemByValue("D").Visible = true;
            }
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
            RadToolBar1.Items.FindItemByValue("E").Visible = true;

        }
        else if (type == "CK_NEW")
        {
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
            RadToolBar1.Items.FindItemByValue("AC").Visible = true;
            RadToolBar1.Items.FindItemByValue("AI").Visible = true;
            RadToolBar1.Items.FindItemByValue("AT").Visible = true;
        }
        else if (type == "CK_REJ")
        {
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
        }
        else if (type == "CK_ACC")
        {
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
        }
        else if (type == "MK_NEW")
        {
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
            RadToolBar1.Items.FindItemByValue("E").Visible = true;
            RadToolBar1.Items.FindItemByValue("AC").Visible = true;
            RadToolBar1.Items.FindItemByValue("AI").Visible = true;
            RadToolBar1.Items.FindItemByValue("AT").Visible = true;
        }
        else if (type == "MK_REJ")
        {
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
            RadToolBar1.Items.FindItemByValue("E").Visible = true;
            RadToolBar1.Items.FindItemByValue("D").Visible = true;
            RadToolBar1.Items.FindItemByValue("AC").Visible = true;
            RadToolBar1.Items.FindItemByValue("AI").Visible = true;
            RadToolBar1.Items.FindItemByValue("AT").Visible = true;
        }
        else if (type == "MK_ACC")
        {
            RadToolBar1.Items.FindItemByValue("V").Visible = true;
        }
    }
    /// <summary>
    /// Clears hdnFilterIds so only the text search and grid filter apply, and resets the count so
    /// results start at page 0.
    /// </summary>
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        this.ViewState["TotalRecords"] = 0;
        hdnFilterIds.Value = "";
        dgData.Rebind();
    }

    /// <summary>
    /// When workflow is on, modes "ALL", "CK_ACC" and "MK_ACC", or the "Asset Relocation" title,
    /// read tbl_assetdetails. Every other mode, including an empty one, reads tbl_assetdetailstemp;
    /// for example, "MK_NEW" reads the temp table. Without workflow, the main table is always used.
    /// </summary>
    private string getTableName()
    {
        if (Users.EnableWorkFlow)
        {
            string hdnValue = hdnMode.Value;
            if (hdnValue == "ALL" || hdnValue == "CK_ACC" || hdnValue == "MK_ACC")
            {
                return "tbl_assetdetails";
            }
            else if (Request.QueryString["title"] == "Asset Relocation")
            {
                return "tbl_assetdetails";
            }
            else
            {
                return "tbl_assetdetailstemp";
            }
        }
        else
        {
            return "tbl_assetdetails";
        }
    }

    /// <summary>
    /// Queries one page of assets, rearranges columns for the mode, sets the virtual count, and
    /// assigns DataSource without calling DataBind. The grid binds it itself during NeedDataSource,
    /// while btnPaging_Click calls DataBind explicitly.
    /// </summary>
    public void BindAssets(string query)
    {
        FamsData dal = (FamsData)GetInstance.GetClass("MstAssetDetails");
        Hashtable htSearch = new Hashtable();
        htSearch["Type"] = "AssetList";
        if (C.Int(this.ViewState["TotalRecords"]) > 0)
            htSearch["PageIndex"] = dgData.CurrentPageIndex;
        else
            dgData.CurrentPageIndex = 0;

        if (Request.QueryString["type"] == "WIP")
            htSearch["ProcessType"] = "WIP";
        htSearch["PageSize"] = dgData.PageSize;
        htSearch["TotalRecords"] = C.Int(this.ViewState["TotalRecords"]);
        htSearch["SortOrder"] = C.Str(this.ViewState["sort"]);
        htSearch["TableName"] = this.getTableName();
        htSearch["Mode"] = hdnMode.Value;
        string search = "";
        #region search
        // Builds the search terms exactly as GetAssetDataTable does, using the same wildcard
        // choices from ddlSearch.
        if (this.txtSearch.Text != "")
        {
             search = C.StrDBSafe(this.txtSearch.Text).Replace("\u200E", "");
            string search1 = this.ddlSearch.SelectedValue;
            string[] serach = search.Split(';');
            search = "";
            for (int i = 0; i < serach.GetLength(0); i++)
            {
                if (serach[i] != "")
                {
                    if (search1 == "0")
                        search += "'" + serach[i] + "';";
                    else if (search1 == "1")
                        search += "'" + serach[i] + "%';";
                    else if (search1 == "2")
                        search += "'%" + serach[i] + "%';";
                    else if (search1 == "3")
                        search += "'%" + serach[i] + "';";
                }
            }
            if (search.Length > 0) { search = search.Substring(0, search.Length - 1); }
        }
       
        #endregion
        htSearch["Filter"] = search;
        htSearch["FilterIds"] = this.hdnFilterIds.Value;
        htSearch["filtercondition"] = query;
        htSearch["Title"] = Request.QueryString["title"];
        htSearch["excludesale"] = chkExcludeSale.Checked;
        htSearch["exclusediscard"] = chkExcludeDiscard.Checked;
        DataTable dt11 = dal.SelectData(htSearch);
        // Workflow modes start with "CK_" or "MK_". For those, columns 14 to 19 are remapped to
        // maker and checker names, actions and dd/MM/yyyy dates. Other modes remap only columns 16
        // and 17, to custodian and department.
        if (hdnMode.Value.StartsWith("CK_") || hdnMode.Value.StartsWith("MK_"))
        {

            GridBoundColumn gdCol11 = (GridBoundColumn)dgData.Columns[14];
            gdCol11.HeaderText = "Maker";
            gdCol11.DataType = typeof(string);
            gdCol11.DataField = "AssetMaker";

            GridBoundColumn gdCol12 = (GridBoundColumn)dgData.Columns[15];
            gdCol12.HeaderText = "Maker Action";
            gdCol12.DataType = typeof(string);
            gdCol12.DataField = "MakerAction";

            GridBoundColumn gdCol13 = (GridBoundColumn)dgData.Columns[16];
            gdCol13.HeaderText = "  Maker Action date";
            gdCol13.DataType = typeof(DateTime);
            gdCol13.DataField = "MakerActionDate";
            gdCol13.DataFormatString = "{0:dd/MM/yyyy}";
            
            GridBoundColumn gdCol14 = (GridBoundColumn)dgData.Columns[17];
            gdCol14.HeaderText = "Checker";
            gdCol14.DataType = typeof(string);
            gdCol14.DataField = "AssetChecker";

            GridBoundColumn gdCol15 = (GridBoundColumn)dgData.Columns[18];
            gdCol15.HeaderText = "Checker Action";
            gdCol15.DataType = typeof(string);
            gdCol15.DataField = "CheckerAction";

            GridBoundColumn gdCol16 = (GridBoundColumn)dgData.Columns[19];
            gdCol16.HeaderText = "Ckecker Action date";
            gdCol16.DataType = typeof(DateTime);
            gdCol16.DataField = "CheckerActionDate";
            gdCol16.DataFormatString = "{0:dd/MM/yyyy}";
        }
        else
        {
            GridBoundColumn gdCol11 = (GridBoundColumn)dgData.Columns[16];
            gdCol11.HeaderText = "Custodian";
            gdCol11.DataType = typeof(string);
            gdCol11.DataField = "custodianname";

            GridBoundColumn gdCol12 = (GridBoundColumn)dgData.Columns[17];
            gdCol12.HeaderText = "Department";
            gdCol12.DataField = "departmentname";
            gdCol12.DataFormatString = "";
        }
      
        if (dt11 != null)
        {
            if (dt11.Rows.Count > 0)
            {
                // The full row count comes from the first row's "actualrecords" column, so the
                // pager covers the whole set while only one page is returned. Clearing
                // hdnFilterIds2 stops Page_Load's both-fields reset from firing on later requests.
                // A null result leaves VirtualItemCount unchanged.
                this.dgData.VirtualItemCount = C.Int(dt11.Rows[0]["actualrecords"]);
                this.ViewState["TotalRecords"] = this.dgData.VirtualItemCount;
                hdnFilterIds2.Value = "";
            }
            else
            {
                this.dgData.VirtualItemCount = 0;
            }
        }
        
        dgData.DataSource = dt11;
    }

    #region copy
    protected void btnCopy_Click(object sender, System.EventArgs e)
    {
        // The asset id comes from the data keys of the first selected row, looked up by the grid's
        // first client data key name. A non-positive id ends the copy with nothing inserted.
        id = C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

        if (id <= 0) { return; }
        FamsData dal = (FamsData)GetInstance.GetClass("MstAssetDetails");

        Hashtable ht = new Hashtable();
        ht["ID"] = id;
        ht["Type"] = "Duplicate";
        ht["Copies"] = C.Int(this.txtCount.Text);
        ht["CopyVoucher"] = chkCopyVoucher.Checked;
        ht["CopyAttachments"] = chkCopyAttachments.Checked;
        ht["CopyImages"] = chkCopyImages.Checked;
        ht["AssetCode"] = this.txtCode.Text;
        // "O" is sent when chkCode is checked and "N" otherwise. The copy count comes from C.Int
        // on txtCount.
        ht["CodeType"] = (chkCode.Checked) ? "O" : "N";
        ht["CopyUDF"] = chkCopyUDF.Checked;
        dal.InsertData(ht);
        this.ViewState["TotalRecords"] = 0;
        dgData.Rebind();
    }
    #endregion copy

    protected void btnPaging_Click(object sender, EventArgs e)
    {
        // Page sizes below 10 are raised to 10, so "5" becomes 10 while "25" stays 25.
        if(C.Int(txtPager.Text) < 10)
        {
            dgData.PageSize = 10;
        }
        else
        {
            dgData.PageSize = C.Int(txtPager.Text);
        }
        // The count is not reset here, so the current page index is sent again. DataBind is needed
        // because BindAssets only assigns DataSource.
        query = createquery();
        BindAssets(query);

        

        dgData.DataBind();
    }
    #region variables
    /// <summary>
    /// id holds the asset copied by btnCopy_Click. query holds the last grid filter condition and
    /// is rewritten before each bind or export.
    /// </summary>
    private int id;
    string query = "";
    #endregion
}
