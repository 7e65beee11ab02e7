/*
 * Relocates assets listed for the relocation id given in the query string. The user checks rows in
 * dgData and either moves them to an existing asset picked by location (btnSubmit_Click) or
 * creates a new asset from the block, category, location, cost center, custodian and department
 * lists and moves them to it (btnSubmitAsset_Click). BindGrid fetches rows with a pipe-delimited
 * request built from the relocation id, the filter ids and the search text, and on first load it
 * binds an empty table instead. LoadDdls fills the lookup lists once, and changing
 * ddlLocationExist fills ddlAsset. Both submits build an AssetRelocationDetails array from grid
 * cells, insert it, then write a TrackChanges record, while the sort expression persists in
 * ViewState.
 */
using System;
using static DisplayMessage;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

using Conversion;
using System.Data.SqlClient;
using FAMS;
using System.Xml.Xsl;
using msg;
using RightsControl;
using ViewStateToFS;


using SuperGrid;


public partial class RelocationCommon : BasePageViewState
{

    /// <summary>
    /// Client-side handlers are attached on every request; binding and list loading happen only on
    /// the first load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Asset Relocation";
        rdoAddExist.Attributes.Add("onclick", "return hide();");
        rdoNewAsset.Attributes.Add("onclick", "return hide()");
        btnCancelN.Attributes.Add("onclick", "MDI.Close(); return false;");
        btnCancelO.Attributes.Add("onclick", "MDI.Close(); return false;");
        btnFilter.Attributes.Add("onclick", "return OpenFilter();");
        //Validations
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlLocationExist:New Location:list:1','ctl00_ContentPlaceHolder1_ddlAsset:New Asset:list:1','ctl00_ContentPlaceHolder1_ddlUsers:New Asset user:list:1');");
        btnSubmitAsset.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlBlockName:New Block:list:1','ctl00_ContentPlaceHolder1_ddlDataCategory:New Category:list:1','ctl00_ContentPlaceHolder1_ddlDataLocation:New Location:list:1','ctl00_ContentPlaceHolder1_ddlUser:New Asset user:list:1','ctl00_ContentPlaceHolder1_ddlDataCostCenter:New Cost center:list:1','ctl00_ContentPlaceHolder1_ddlCustodian:New Custodian:list:1','ctl00_ContentPlaceHolder1_ddlDepartment:New Depatment:list:1');");

        // On first load BindGrid takes the non-postback branch, so the grid shows an empty table
        // until a later postback.
        if (!IsPostBack)
        {
            BindGrid();
            LoadDdls();
            ViewState["sort"] = "";
        }

    }

    protected void dgData_ItemCommand(object source, DataGridCommandEventArgs e)
    {}

    protected void dgData_ItemDataBound(object sender, DataGridItemEventArgs e)
    { }

    /// <summary>
    /// Paging changes the page index and then rebinds so the new page is read from fresh data.
    /// </summary>
    protected void dgData_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
    {
        dgData.CurrentPageIndex = e.NewPageIndex;
        BindGrid();
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // Clearing hdnFilterIds makes BindGrid send "0" as the filter, so the search runs without
        // the earlier filter selection.
        hdnFilterIds.Value = "";
        BindGrid();
    }

    /// <summary>
    /// Builds a table with no rows whose columns match each BoundColumn's DataField, plus the
    /// grid's DataKeyField if it is not already present, so the grid can bind while nothing has
    /// been searched.
    /// </summary>
    private DataTable GetEmptyDT()
    {
        DataTable dt = new DataTable();
        for (int cnt1 = 0; cnt1 < dgData.Columns.Count; cnt1++)
        {
            if (dgData.Columns[cnt1] is BoundColumn)
            {
                dt.Columns.Add(((BoundColumn)dgData.Columns[cnt1]).DataField);
            }
        }
        if (!C.IsEmpty(dgData.DataKeyField))
            if (!dt.Columns.Contains(C.Str(dgData.DataKeyField)))
                dt.Columns.Add(C.Str(dgData.DataKeyField));
        return dt;

    }

    /// <summary>
    /// The filter button is added to the grid toolbar on every bind. On postback the rows come from
    /// the AssetRelocationDetails data object, and on first load from GetEmptyDT.
    /// </summary>
    public void BindGrid()
    {
        DataTable dt = null;
        GridExtender1.Grids["dgData"].AddToToolBar(btnFilter, GridProps.ControlPosition.Right);
        if (IsPostBack)
        {
            FamsData Fdal = (FamsData)GetInstance.GetClass("AssetRelocationDetails");
            object o = Request.QueryString[0];
            object p = "";
            bool ss = false;
            string search = "";
            if (txtSearch.Text != "")
            {
                ss = true;
                // Single quotes are doubled before the text is split on ';' into separate search
                // terms.
                search = txtSearch.Text.Replace("'", "''");
                string opt = ddlSearch.SelectedValue;
                string[] s1 = search.Split(';');
                search = "";
                for (int cnt = 0; cnt < s1.GetLength(0); cnt++)
                {
                    // Empty segments are skipped, so "ab;;" yields one term.
                    if (s1[cnt] != "")
                    {
                        // ddlSearch chooses the pattern: 0 exact, 1 starts with, 2 contains, 3
                        // ends with; for example "ab;cd" with option 1 builds "'ab%';'cd%';".
                        if (opt == "0") //exact match 
                        {
                            search = search + "'" + s1[cnt] + "';";
                        }
                        else if (opt == "1") //starts with
                        {
                            search = search + "'" + s1[cnt] + "%';";
                        }
                        else if (opt == "2") //contains
                        {
                            search = search + "'%" + s1[cnt] + "%';";
                        }
                        else if (opt == "3") //ends with
                        {
                            search = search + "'%" + s1[cnt] + "';";
                        }

                    }
                }
                // Drops the trailing ';', turning "'ab%';'cd%';" into "'ab%';'cd%'".
                if (search.Length > 0) { search = search.Substring(0, search.Length - 1); }

            }
            // The request has the form defaultquery|relocateid|filterIds|True-or-False|terms; for
            // example, relocateid 12 with no filter and the exact term x gives
            // "defaultquery|12|0|True|'x'".
            if (hdnFilterIds.Value == "" || hdnFilterIds.Value == "0")
            {
                p = "defaultquery|" + Request.QueryString["relocateid"] + "|0|" + ss + "|" + search;
            }
            else
            {
                p = "defaultquery|" + Request.QueryString["relocateid"] + "|" + hdnFilterIds.Value + "|" + ss + "|" + search;
            }

            dt = Fdal.SelectData(p);
        }
        else
        {
            dt = GetEmptyDT();
        }

        DataView dv = dt.DefaultView;
        // The sort expression is the one GridExtender1_SortColumn stored, and it is applied to the
        // DataView before binding.
        dv.Sort = ((C.Str(ViewState["sort"])));
        GridExtender1.Grids["dgData"].BindGrid(dv);
    }

    /// <summary>
    /// Each lookup name is passed to the LoadDdl data object. A non-empty result is bound and gets
    /// a "&lt;Please select&gt;" item with value 0 at the top; an empty result leaves only an
    /// explanatory item with value 0. Either way, an unchosen list posts "0".
    /// </summary>
    public void LoadDdls()
    {
        DataTable dt1 = new DataTable();
        string fstqrystring = "";

        FamsData Fdal = (FamsData)GetInstance.GetClass("LoadDdl");

        fstqrystring = "BlockName";
        object selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);

        if (dt1.Rows.Count > 0)
        {
            ddlBlockName.DataSource = dt1;
            ddlBlockName.DataTextField = dt1.Columns["blockname"].ToString();
            ddlBlockName.DataValueField = dt1.Columns["block_pid"].ToString();
            ddlBlockName.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlBlockName.Items.Insert(0, selectaction3);
        }
        else
        {
            ListItem selectaction3 = new ListItem("No blocks defined so far.", "0");
            ddlBlockName.Items.Insert(0, selectaction3);
        }
        fstqrystring = "Custodian";
        selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);
        if (dt1.Rows.Count > 0)
        {
            ddlCustodian.DataSource = dt1;
            ddlCustodian.DataTextField = dt1.Columns["custodianname"].ToString();
            ddlCustodian.DataValueField = dt1.Columns["custodian_pid"].ToString();
            ddlCustodian.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlCustodian.Items.Insert(0, selectaction3);
        }
        else
        {
            ListItem selectaction3 = new ListItem("No custodians defined so far.", "0");
            ddlCustodian.Items.Insert(0, selectaction3);
        }
        fstqrystring = "Department";
        selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);
        if (dt1.Rows.Count > 0)
        {
            ddlDepartment.DataSource = dt1;
            ddlDepartment.DataTextField = dt1.Columns["departmentname"].ToString();
            ddlDepartment.DataValueField = dt1.Columns["department_pid"].ToString();
            ddlDepartment.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlDepartment.Items.Insert(0, selectaction3);
        }
        else
        {
            ListItem selectaction3 = new ListItem("No departments defined so far.", "0");
            ddlDepartment.Items.Insert(0, selectaction3);
        }
        fstqrystring = "Category";
        selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);
        if (dt1.Rows.Count > 0)
        {
            ddlDataCategory.DataSource = dt1;
            ddlDataCategory.DataTextField = dt1.Columns["assetcategoryname"].ToString();
            ddlDataCategory.DataValueField = dt1.Columns["assetcategory_pid"].ToString();
            ddlDataCategory.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlDataCategory.Items.Insert(0, selectaction3);

        }
        else
        {
            ListItem selectaction3 = new ListItem("No asset categories defined so far.", "0");
            ddlDataCategory.Items.Insert(0, selectaction3);

        }

        fstqrystring = "Location";
        selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);
        if (dt1.Rows.Count > 0)
        {
            ddlDataLocation.DataSource = dt1;
            ddlDataLocation.DataTextField = dt1.Columns["locationname"].ToString();
            ddlDataLocation.DataValueField = dt1.Columns["location_pid"].ToString();
            ddlDataLocation.DataBind();
            // Locations feed both the new-asset location list and the existing-location list; the
            // same ListItem instance is inserted at the top of both.
            ddlLocationExist.DataSource = dt1;
            ddlLocationExist.DataTextField = dt1.Columns["locationname"].ToString();
            ddlLocationExist.DataValueField = dt1.Columns["location_pid"].ToString();
            ddlLocationExist.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlDataLocation.Items.Insert(0, selectaction3);
            ddlLocationExist.Items.Insert(0, selectaction3);
        }
        else
        {
            ListItem selectaction3 = new ListItem("No asset locations defined so far.", "0");
            ddlDataLocation.Items.Insert(0, selectaction3);
            ddlLocationExist.Items.Insert(0, selectaction3);

        }

        fstqrystring = "CostCenter";
        selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);
        if (dt1.Rows.Count > 0)
        {
            ddlDataCostCenter.DataSource = dt1;
            ddlDataCostCenter.DataTextField = dt1.Columns["costcentername"].ToString();
            ddlDataCostCenter.DataValueField = dt1.Columns["costcenter_pid"].ToString();
            ddlDataCostCenter.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlDataCostCenter.Items.Insert(0, selectaction3);

        }
        else
        {
            ListItem selectaction3 = new ListItem("No cost centers defined so far.", "0");
            ddlDataCostCenter.Items.Insert(0, selectaction3);

        }
        fstqrystring = "AssetUser";
        selectQuery = fstqrystring;
        dt1 = Fdal.SelectData(selectQuery);
        if (dt1.Rows.Count > 0)
        {
            ddlUser.DataSource = dt1;
            ddlUser.DataTextField = dt1.Columns["assetusername"].ToString();
            ddlUser.DataValueField = dt1.Columns["assetuser_pid"].ToString();
            ddlUser.DataBind();
            // Asset users feed ddlUser for the new-asset path and ddlUsers for the existing-asset
            // path.
            ddlUsers.DataSource = dt1;
            ddlUsers.DataTextField = dt1.Columns["assetusername"].ToString();
            ddlUsers.DataValueField = dt1.Columns["assetuser_pid"].ToString();
            ddlUsers.DataBind();
            ListItem selectaction3 = new ListItem("<Please select>", "0");
            ddlUser.Items.Insert(0, selectaction3);
            ddlUsers.Items.Insert(0, selectaction3);

        }
        else
        {
            ListItem selectaction3 = new ListItem("No asset users defined so far.", "0");
            ddlUser.Items.Insert(0, selectaction3);
            ddlUsers.Items.Insert(0, selectaction3);

        }
        
    }
    /// <summary>
    /// Relocates the checked rows to the asset chosen in ddlAsset. The new cost center, custodian,
    /// department and location are taken from that asset's own record, and the new user comes from
    /// ddlUsers.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData Fdal2 = (FamsData)GetInstance.GetClass("MstAsset");
        FieldNames.@Assets Assets = new FieldNames.@Assets();
        Assets.Asset_Pid = C.Int(ddlAsset.SelectedValue);
        // Rows[0] of this result is read inside the try block below, so an empty result is
        // reported through DisplayMessage and nothing is inserted.
        DataTable dAssetLoc = Fdal2.SelectData(Assets);
        Hashtable htblTrackChanges = new Hashtable();
        htblTrackChanges["parenttype"] = "Asset";
        htblTrackChanges["typem"] = "Relocation";
        htblTrackChanges["modnum"] = "04";
        htblTrackChanges["typeid"] = Request.QueryString["relocateid"];
        htblTrackChanges["typename"] = "RelocationDesc";
        string assmodtype = "";
        ViewState["locid"] = Request.QueryString["relocateid"];
        int uarcnt = 0;
        int uarcnt1 = 0;
        int selcnt1 = 0;
        // The first pass counts the checked rows to size the array and builds the log's modtype
        // text: the first checked row adds its cell 5, and each later row adds "," plus its cell
        // 3.
        for (int con = 0; con < dgData.Items.Count; con++)
        {
            CheckBox chk = (CheckBox)(dgData.Items[con].Cells[0].FindControl("chkAsset"));
            if (chk.Checked)
            {
                selcnt1++;
                if (uarcnt1 == 0)
                {
                    assmodtype += dgData.Items[con].Cells[5].Text;
                    uarcnt1++;
                }
                else
                    assmodtype += "," + dgData.Items[con].Cells[3].Text;
            }
        }
        htblTrackChanges["modtype"] = assmodtype;

        // The second pass fills the array in the same row order as the first pass, using uarcnt as
        // the next free slot.
        FieldNames.@AssetRelocationDetails[] AssetRelocation = new FieldNames.@AssetRelocationDetails[selcnt1];
        FamsData Fdal = (FamsData)GetInstance.GetClass("AssetRelocationDetails");
        for (int con = 0; con < dgData.Items.Count; con++)
        {
            CheckBox chk = (CheckBox)(dgData.Items[con].Cells[0].FindControl("chkAsset"));
            if (chk.Checked)
            {
                try
                {
                    AssetRelocation[uarcnt] = new FieldNames.@AssetRelocationDetails();
                    // Old values come from grid cells and are copied only when the cell text is
                    // neither empty nor the compared placeholder; otherwise the field keeps its
                    // default.
                    if (dgData.Items[con].Cells[8].Text != "&nbsp;" && dgData.Items[con].Cells[8].Text != "")
                        AssetRelocation[uarcnt].OldAssetUser_Fid = C.Int(dgData.Items[con].Cells[8].Text);
                    if (dgData.Items[con].Cells[7].Text != "&nbsp" && dgData.Items[con].Cells[7].Text != "")
                        AssetRelocation[uarcnt].OldCostCenter_Fid = C.Int(dgData.Items[con].Cells[7].Text);
                    if (dgData.Items[con].Cells[9].Text != "&nbsp" && dgData.Items[con].Cells[9].Text != "")
                        AssetRelocation[uarcnt].OldDepartment_Fid = C.Int(dgData.Items[con].Cells[9].Text);
                    if (dgData.Items[con].Cells[6].Text != "&nbsp" && dgData.Items[con].Cells[6].Text != "")
                        AssetRelocation[uarcnt].OldLocation_Fid = C.Int(dgData.Items[con].Cells[6].Text);
                    if (dgData.Items[con].Cells[10].Text != "&nbsp" && dgData.Items[con].Cells[10].Text != "")
                        AssetRelocation[uarcnt].OldCustodian_Fid = C.Int(dgData.Items[con].Cells[10].Text);
                    if (dgData.Items[con].Cells[11].Text != "&nbsp" && dgData.Items[con].Cells[11].Text != "")
                        AssetRelocation[uarcnt].Oldasset_fid = C.Int(dgData.Items[con].Cells[11].Text);
                    if (dgData.Items[con].Cells[1].Text != "&nbsp" && dgData.Items[con].Cells[1].Text != "")
                        AssetRelocation[uarcnt].AssetDetail_Fid = C.Int(dgData.Items[con].Cells[1].Text);
                    // ViewState["locid"] was set from the relocateid query value above.
                    AssetRelocation[uarcnt].AssetRelocation_Fid = C.Int(ViewState["locid"].ToString());
                    AssetRelocation[uarcnt].NewAssetUser_Fid = C.Int(ddlUsers.SelectedValue);
                    AssetRelocation[uarcnt].NewCostCenter_Fid = C.Int(dAssetLoc.Rows[0]["costcenter_fid"].ToString());
                    AssetRelocation[uarcnt].NewCustodian_Fid = C.Int(dAssetLoc.Rows[0]["custodian_fid"].ToString());
                    AssetRelocation[uarcnt].NewDepartment_Fid = C.Int(dAssetLoc.Rows[0]["department_fid"].ToString());
                    AssetRelocation[uarcnt].NewLocation_Fid = C.Int(dAssetLoc.Rows[0]["location_fid"].ToString());
                    AssetRelocation[uarcnt].Newasset_Fid = C.Int(ddlAsset.SelectedItem.Value);

                }
                catch (Exception ex)
                {
                    DisplayMessage.ShowMessage(MessageType.Error, "", ex.Message);
                    return;
                }
                uarcnt++;

            }
        }

        // InsertData receives the filled array and the chosen asset id; a positive result sets
        // hdnSuccess to "1", logs the change and reloads the grid.
        Hashtable importdata = new Hashtable();
        importdata["AssetRelocation"] = AssetRelocation;
        importdata["Assetid"] = ddlAsset.SelectedValue;
        int sumit = Fdal.InsertData(importdata);
        if (sumit > 0)
        {

            hdnSuccess.Value = "1";
            FamsData Frr = (FamsData)GetInstance.GetClass("TrackChanges");
            Frr.InsertData(htblTrackChanges);
            BindGrid();
        }
    }
    protected void btnSelectLocation_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Creates a new asset from the selected lookups and description first; InsertData returns its
    /// id, which is kept in ViewState["assetid"]. If the id is not positive, the method returns and
    /// no relocation rows are written.
    /// </summary>
    protected void btnSubmitAsset_Click(object sender, EventArgs e)
    {
        int uarcnt = 0;
        int uarcnt1 = 0;
        Hashtable htblTrackChanges = new Hashtable();
        htblTrackChanges["parenttype"] = "Asset";
        htblTrackChanges["typem"] = "Relocation";
        htblTrackChanges["modnum"] = "04";
        htblTrackChanges["typeid"] = Request.QueryString["relocateid"];
        htblTrackChanges["typename"] = "RelocationDesc";
        string assmodtype = "";
        FamsData Fdal1 = (FamsData)GetInstance.GetClass("MstAsset");
        FieldNames.Assets NewAssetID = new FieldNames.Assets();
        NewAssetID.Block_Fid = C.Int(ddlBlockName.SelectedValue);
        NewAssetID.AssetCategory_Fid = C.Int(ddlDataCategory.SelectedValue);
        NewAssetID.Location_Fid = C.Int(ddlDataLocation.SelectedValue);
        NewAssetID.CostCenter_Fid = C.Int(ddlDataCostCenter.SelectedValue);
        NewAssetID.Custodian_Fid = C.Int(ddlCustodian.SelectedValue);
        NewAssetID.Department_Fid = C.Int(ddlDepartment.SelectedValue);
        NewAssetID.AssetDescription = txtDescription.Text;
        NewAssetID.NewAsset = "1";
        int iNewAsset = 0;
        int selcnt = 0;
        iNewAsset = Fdal1.InsertData(NewAssetID);
        if (iNewAsset > 0)
        {
            ViewState["assetid"] = iNewAsset;
        }
        else
        {
            return;
        }
        ViewState["locid"] = Request.QueryString["relocateid"];
        for (int con = 0; con < dgData.Items.Count; con++)
        {
            CheckBox chk = (CheckBox)(dgData.Items[con].Cells[0].FindControl("chkAsset"));
            if (chk.Checked)
            {
                // selcnt counts the checked rows so the array below has exactly one slot per
                // checked row.
                selcnt++;
                if (uarcnt1 == 0)
                {
                    // The log text follows the same rule as btnSubmit_Click: the first checked row
                    // adds cell 5, and each later row adds "," plus cell 3.
                    assmodtype += dgData.Items[con].Cells[5].Text;
                    uarcnt1++;
                }
                else
                    assmodtype += "," + dgData.Items[con].Cells[3].Text;
            }
        }
        htblTrackChanges["modtype"] = assmodtype;
        FieldNames.@AssetRelocationDetails[] AssetRelocation = new FieldNames.@AssetRelocationDetails[selcnt];
        FamsData Fdal = (FamsData)GetInstance.GetClass("AssetRelocationDetails");
        for (int con = 0; con < dgData.Items.Count; con++)
        {
            CheckBox chk = (CheckBox)(dgData.Items[con].Cells[0].FindControl("chkAsset"));
            if (chk.Checked)
            {
                AssetRelocation[uarcnt] = new FieldNames.@AssetRelocationDetails();
                // In this path the old values are converted from the cells without blank checks,
                // except the old asset id in cell 11.
                AssetRelocation[uarcnt].OldAssetUser_Fid = C.Int(dgData.Items[con].Cells[8].Text);
                AssetRelocation[uarcnt].OldCostCenter_Fid = C.Int(dgData.Items[con].Cells[7].Text);
                AssetRelocation[uarcnt].OldDepartment_Fid = C.Int(dgData.Items[con].Cells[9].Text);
                AssetRelocation[uarcnt].OldLocation_Fid = C.Int(dgData.Items[con].Cells[6].Text);
                AssetRelocation[uarcnt].OldCustodian_Fid = C.Int(dgData.Items[con].Cells[10].Text);
                AssetRelocation[uarcnt].AssetDetail_Fid = C.Int(dgData.Items[con].Cells[1].Text);
                AssetRelocation[uarcnt].AssetRelocation_Fid = C.Int(ViewState["locid"].ToString());
                AssetRelocation[uarcnt].NewAssetUser_Fid = C.Int(ddlUser.SelectedValue);
                AssetRelocation[uarcnt].NewCostCenter_Fid = C.Int(ddlDataCostCenter.SelectedValue);
                AssetRelocation[uarcnt].NewCustodian_Fid = C.Int(ddlCustodian.SelectedValue);
                AssetRelocation[uarcnt].NewDepartment_Fid = C.Int(ddlDepartment.SelectedValue);
                // For a DropDownList, Text returns the selected value, so this is the chosen
                // location id.
                AssetRelocation[uarcnt].NewLocation_Fid = C.Int(ddlDataLocation.Text);
                // Every relocated row points at the asset id just created above.
                AssetRelocation[uarcnt].Newasset_Fid = C.Int(ViewState["assetid"]);
                if (dgData.Items[con].Cells[11].Text != "&nbsp" && dgData.Items[con].Cells[11].Text != "")
                    AssetRelocation[uarcnt].Oldasset_fid = C.Int(dgData.Items[con].Cells[11].Text);

                uarcnt++;

            }
        }

        Hashtable importdata = new Hashtable();
        importdata["AssetRelocation"] = AssetRelocation;
        importdata["Assetid"] = ViewState["assetid"].ToString();
        // The new asset's id goes with the array; only a positive result writes the change log and
        // sets hdnSuccess to "1".
        int sumit = Fdal.InsertData(importdata);
        if (sumit > 0)
        {
            FamsData Frr = (FamsData)GetInstance.GetClass("TrackChanges");
            Frr.InsertData(htblTrackChanges);
            hdnSuccess.Value = "1";
        }
    }

    /// <summary>
    /// Requests the assets at the chosen location with "loadddl|locationId". A non-empty result is
    /// bound with a "Please select asset" item of value 0 at the top. An empty result clears the
    /// list and leaves a single item with value 0.
    /// </summary>
    protected void ddlLocationExist_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataTable dtLocsss = new DataTable();
        FamsData Fdal2 = (FamsData)GetInstance.GetClass("AssetRelocationDetails");
        object Assetss = "loadddl|" + ddlLocationExist.SelectedValue;
        dtLocsss = Fdal2.SelectData(Assetss);
        if (dtLocsss.Rows.Count > 0)
        {
            ddlAsset.DataSource = dtLocsss;
            ddlAsset.DataTextField = dtLocsss.Columns["assetdescription"].ToString();
            ddlAsset.DataValueField = dtLocsss.Columns["asset_pid"].ToString();
            ddlAsset.DataBind();
            ListItem selectaction = new ListItem("Please select asset", "0");
            ddlAsset.Items.Insert(0, selectaction);
        }
        else
        {
            ddlAsset.Items.Clear();
            ListItem selectaction = new ListItem("There are no assets ", "0");
            ddlAsset.Items.Insert(0, selectaction);
        }

    }
    /// <summary>
    /// Reruns the location handler so ddlAsset is filled again for the currently selected location.
    /// </summary>
    protected void btnReload_Click(object sender, EventArgs e)
    {
        EventArgs s1 = new EventArgs();
        ddlLocationExist_SelectedIndexChanged(ddlLocationExist, s1);

    }
    /// <summary>
    /// GridExtender1 can serve several grids, so the page change applies only when the event names
    /// dgData.
    /// </summary>
    protected void GridExtender1_PageIndexChanged(GridProps sender, GridExtender.PageIndexChangedEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            dgData.CurrentPageIndex = e.NewPageIndex;
            BindGrid();
        }
    }
    protected void btnReloadGrid_Click(object sender, EventArgs e)
    {
        BindGrid();
    }
    /// <summary>
    /// The sort expression is stored in ViewState, so BindGrid applies it on this call and keeps
    /// applying it on later postbacks.
    /// </summary>
    protected void GridExtender1_SortColumn(GridProps sender, GridExtender.SortColumnEventArgs e)
    {
        if (e.GridId == "dgData")
        {
            ViewState["sort"] = e.SortExpression;
            BindGrid();
        }
    }
}
