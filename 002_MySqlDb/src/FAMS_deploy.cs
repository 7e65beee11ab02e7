/*
 * Three WebForms page classes built on ViewStateToFS.BasePageViewState. AssetCommon lists assets
 * in a Telerik RadGrid through a FamsData class chosen from the "type" and "name" query string
 * values, and keeps the bound table in Session["DtAssetCommon"]. On toolbar Submit it sends the
 * ids of the selected rows, or of every row, to that class's InsertData, and records a
 * TrackChanges entry when rows were written. SubFilterSales writes a sale date range and party
 * into the Session["Reports"] hashtable and sets hdnCriteria for the calling page. AutoReg sends a
 * new-user or existing-user request to a registration web service, reads the first three lines of
 * the reply, and takes the registered key found between ">" and "<!".
 */
using System.Collections;
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Text;
using Telerik.Web.UI;
using System.Web.UI;

using System.Web.UI.WebControls;

/// <summary>
/// Grid page whose data class, key column and Submit action all depend on the query string values
/// "type", "name", "SubType" and "id".
/// </summary>
public class AssetCommon : ViewStateToFS.BasePageViewState
{
    protected Label lblSearch;
    protected RadTextBox txtSearch;
    protected Label Label7;
    protected DropDownList ddlSearch;
    protected Button btnSearch;
    protected Button btnFilter;
    protected CheckBox chkSelectAll;
    protected Panel pnlSearch;
    /// <summary>
    /// Columns are read by position: Page_Load rebinds column 13, Submit reads cell 5, and
    /// ItemDataBound reads cells 9 and 11 and writes cell 12.
    /// </summary>
    protected RadGrid dgData;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    /// <summary>
    /// Holds filter ids posted back from the filter window; BindGrid sends them in place of 0 when
    /// this is not empty.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    /// <summary>
    /// Set to "1" only after InsertData reports more than zero rows.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected UpdatePanel UpdatePanel1;
    protected Panel pnlPanelContent;

    /// <summary>
    /// Filled during Submit with parenttype, typem, modtype, modnum, typeid and typename, then
    /// passed to TrackChanges only when the insert wrote rows.
    /// </summary>
    private Hashtable hsh = new Hashtable();

    /// <summary>
    /// Returns null when "type" is absent; Page_Load and BindGrid read the query string directly
    /// instead of using this property.
    /// </summary>
    public string Type
    {
        get { return Request.QueryString["type"]; }
    }

    public string Name
    {
        get { return Request.QueryString["name"]; }
    }

    #region Page_Load
    /// <summary>
    /// Event trigerred on Page_Load
    /// Checks if the PostBack event happens
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Response.CacheControl = "no-cache";
        // The client function OpenFilter's return value decides whether the button posts back.
        btnFilter.Attributes.Add("onclick", "return OpenFilter();");
        if (!Page.IsPostBack)
        {
            // A first request drops the table cached by an earlier visit, so select-all in Submit
            // only sees rows bound by this page's own postbacks.
            Session["DtAssetCommon"] = null;
            this.ViewState["sort"] = "";
            Title = Request.QueryString["name"];
        }
        // Retro and Impairment pages hide select-all, so Submit must use the selected rows. With
        // SubType "Asset", the key becomes asset_pid, which Submit reads through
        // ClientDataKeyNames[0].
        if (Request.QueryString["type"] == "Retro" || Request.QueryString["name"] == "Impairment")
        {
            chkSelectAll.Visible = false;
            if (Conversion.C.Str(Request.QueryString["SubType"]) == "Asset")
            {
                string[] masterkeyvalues = new string[1];
                masterkeyvalues[0] = "asset_pid";
                dgData.MasterTableView.ClientDataKeyNames = masterkeyvalues;
            }

        }
        else if (Request.QueryString["type"] == "Parent")
        {
            // Parent pages hide select-all, bind column 13 to "masters" and shrink the selection
            // column to zero width.
            chkSelectAll.Visible = false;
            ((GridBoundColumn)dgData.Columns[13]).DataField = "masters";
            dgData.Columns.FindByUniqueName("SelectColumn").HeaderStyle.Width = Unit.Percentage(0);
        }

    }
    #endregion

    #region dgData_NeedDataSource
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Fires whenever the grid needs rows, including after the Rebind calls in btnSearch_Click
        // and Submit.
        BindGrid();
    }
    #endregion

    #region RadToolBar1_ButtonClick
    ///	<summary>
    ///  This event is raised when any of the RadTool Bar button is clicked
    ///</summary>
    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {
        // Other toolbar commands are ignored.
        if (((RadToolBarButton)e.Item).CommandName == "Submit")
        {
            //retrieve the selected values
            string strAssetIds = Request.QueryString["id"].ToString();
            // The id string starts with the query string id and a '|', then each chosen key
            // followed by '|'. For example, id 7 with keys 12 and 15 gives "7|12|15|". The "id"
            // value must be present here.
            string strIds = strAssetIds + "|";
            string strAssetCode = "";
            hsh["parenttype"] = "Asset";
            // With select-all, assetdetail_pid and assetcode are taken from every row of the
            // cached table. Codes each end in a comma, so two rows give "A1,A2,".
            if (chkSelectAll.Checked == true)
            {
                // Rebind raises NeedDataSource, which runs BindGrid and stores a fresh table in
                // Session before the line below reads it.
                dgData.Rebind();
                StringBuilder strArrValues = new StringBuilder();
                StringBuilder strAssetCodes = new StringBuilder();
                DataTable dt = (DataTable)Session["DtAssetCommon"];
                for (int intCounter = 0; intCounter < dt.Rows.Count; intCounter++)
                {
                    strArrValues.Append(Conversion.C.Int(dt.Rows[intCounter]["assetdetail_pid"]) + "|");
                    strAssetCodes.Append(Conversion.C.Str(dt.Rows[intCounter]["assetcode"]) + ",");
                }
                strIds += strArrValues.ToString();
                strAssetCode = strAssetCodes.ToString();
            }
            else
            {
                // For each selected row, reads the key value stored under the first
                // ClientDataKeyNames entry at that row's ItemIndex.
                string[] Retrokeys = new string[dgData.SelectedItems.Count];
                for (int ic = 0; ic < dgData.SelectedItems.Count; ic++)
                {
                    Retrokeys[ic] = Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[ic].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                }

                // a marks the first code, so codes taken from cell 5 are joined without a trailing
                // comma, e.g. "A1,A2".
                int a = 0;
                for (int num = 0; num < Retrokeys.Length; num++)
                {
                    strIds = strIds + Retrokeys[num] + "|";
                    GridItem item = dgData.SelectedItems[num];
                    // A missing item ends Submit before anything is inserted.
                    if (item == null)
                        return;
                    if (a == 0)
                    {
                        strAssetCode += item.Cells[5].Text;
                        a += 1;
                    }
                    else
                    {
                        strAssetCode += "," + item.Cells[5].Text;
                    }
                }
            }
            // "name" picks the details class and the TrackChanges fields. Each branch sets modnum
            // "04" and typeid to the query string id, while typem and typename differ per
            // operation.
            FamsData fdata = new FamsData();
            if (Request.QueryString["name"] == "Discard")
            {
                hsh["typem"] = "Discard";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "DiscardDesc";
                fdata = (FamsData)GetInstance.GetClass("AssetDiscardDetails");
            }
            else if (Request.QueryString["name"] == "Insurance")
            {
                hsh["typem"] = "Insurance";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "InsuranceDesc";
                fdata = (FamsData)GetInstance.GetClass("AssetInsuranceDetails");
            }
            else if (Request.QueryString["name"] == "Verification")
            {
                hsh["typem"] = "Verification";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "VerificationDesc";
                fdata = (FamsData)GetInstance.GetClass("AssetVerificationDetails");
            }
            else if (Request.QueryString["name"] == "Amc")
            {
                fdata = (FamsData)GetInstance.GetClass("AssetAmcDetails");
                hsh["typem"] = "AMC";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "AmcDesc";
            }
            else if (Request.QueryString["name"] == "WriteOff")
            {

                hsh["typem"] = "Write Off";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "WriteOffDesc";
                fdata = (FamsData)GetInstance.GetClass("AssetWriteOffDetails");
            }
            else if (Request.QueryString["name"] == "Sale")
            {
                hsh["typem"] = "Sale";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "SaleDesc";
                fdata = (FamsData)GetInstance.GetClass("AssetSaleDetails");
            }
            else if (Request.QueryString["name"] == "MarketValuation")
            {
                hsh["typem"] = "Market Valuation";
                hsh["modtype"] = strAssetCode;
                hsh["modnum"] = "04";
                hsh["typeid"] = Request.QueryString["id"].ToString();
                hsh["typename"] = "MarketValuationDesc";
                fdata = (FamsData)GetInstance.GetClass("AssetMarketValuationDetails");
            }
            // On a positive row count the cached table is cleared, hdnSuccess tells the client the
            // save worked, and hsh is logged through TrackChanges.
            int rows = fdata.InsertData(strIds);
            if (rows > 0)
            {
                Session["DtAssetCommon"] = null;
                this.hdnSuccess.Value = "1";
                FamsData fdid = (FamsData)GetInstance.GetClass("TrackChanges");
                fdid.InsertData(hsh);
            }
        }
    }
    #endregion

    #region btnSearch_Click
    protected void btnSearch_Click(object sender, System.EventArgs e)
    {
        // A new search drops any filter ids, so BindGrid sends 0 as the filter part.
        this.hdnFilterIds.Value = "";
        dgData.Rebind();
    }
    #endregion

    #region GetEmptyDT
    //Get empty DataTable
    private DataTable GetEmptyDT()
    {
        // Builds a row-less table with one column per GridBoundColumn DataField plus each
        // non-empty client key name not already present. On a first request this lets the grid
        // bind with its columns but no data.
        DataTable dtAsset = new DataTable();
        GridColumnCollection gdCol = dgData.Columns;
        int icount = gdCol.Count;
        for (int i = 0; i < icount; i++)
        {

            //if normal Bound fields..
            if (gdCol[i] is GridBoundColumn)
            {
                dtAsset.Columns.Add(((GridBoundColumn)gdCol[i]).DataField);
            }
        }

        int Size = (dgData.MasterTableView.ClientDataKeyNames.Length);
        for (int intCounter = 0; intCounter < Size; intCounter++)
        {
            if (!Conversion.C.IsEmpty(dgData.MasterTableView.ClientDataKeyNames[intCounter]))
            {
                // The Contains check skips key names already added as bound columns, since
                // DataTable.Columns.Add rejects a duplicate column name.
                if (!dtAsset.Columns.Contains(Conversion.C.Str(dgData.MasterTableView.ClientDataKeyNames[intCounter])))
                    dtAsset.Columns.Add(Conversion.C.Str(dgData.MasterTableView.ClientDataKeyNames[intCounter]));
            }
        }
        return dtAsset;
    }
    #endregion

    #region BindGrid
    //To Bind Grid
    public void BindGrid()
    {
        // Data is fetched only on postback; the initial GET binds the empty table from GetEmptyDT.
        DataTable dt = null;
        if (Page.IsPostBack)
        {
            FamsData fdata = new FamsData();
            // "type" is tested before "name", so a Retro or Parent type wins whatever the name is.
            if (Request.QueryString["type"] == "Retro")
                fdata = (FamsData)GetInstance.GetClass("RetroChange");
            else if (Request.QueryString["type"] == "Parent")
                fdata = (FamsData)GetInstance.GetClass("MstAssetDetails");
            else if (Request.QueryString["name"] == "Discard")
                fdata = (FamsData)GetInstance.GetClass("AssetDiscardDetails");
            else if (Request.QueryString["name"] == "Insurance")
                fdata = (FamsData)GetInstance.GetClass("AssetInsuranceDetails");
            else if (Request.QueryString["name"] == "Verification")
                fdata = (FamsData)GetInstance.GetClass("AssetVerificationDetails");
            else if (Request.QueryString["name"] == "WriteOff")
                fdata = (FamsData)GetInstance.GetClass("AssetWriteOffDetails");
            else if (Request.QueryString["name"] == "Sale")
                fdata = (FamsData)GetInstance.GetClass("AssetSaleDetails");
            else if (Request.QueryString["name"] == "Amc")
                fdata = (FamsData)GetInstance.GetClass("AssetAmcDetails");
            else if (Request.QueryString["name"] == "MarketValuation")
                fdata = (FamsData)GetInstance.GetClass("AssetMarketValuationDetails");
            else if (Request.QueryString["name"] == "Impairment")
                fdata = (FamsData)GetInstance.GetClass("Impairment");
            bool blnSearch = false;
            string strSearch = "";
            // Search text is made DB-safe and split on ';'. Each non-empty term is quoted per
            // ddlSearch: 0 exact, 1 starts with, 2 contains, 3 ends with. For "ab;cd" with option
            // 1 this gives "'ab%';'cd%'" once the last ';' is cut.
            if (txtSearch.Text != "")
            {
                blnSearch = true;
                strSearch = Convert.ToString(Conversion.C.StrDBSafe(txtSearch.Text));
                string search = ddlSearch.SelectedValue;
                string[] arrSearch = strSearch.Split(';');
                strSearch = "";
                for (int i = 0; i < arrSearch.GetLength(0); i++)
                {
                    if (arrSearch[i] != "")
                    {
                        if (search == "0")
                            strSearch = strSearch + "'" + arrSearch[i] + "';";
                        else if (search == "1")
                            strSearch = strSearch + "'" + arrSearch[i] + "%';";
                        else if (search == "2")
                            strSearch = strSearch + "'%" + arrSearch[i] + "%';";
                        else if (search == "3")
                            strSearch = strSearch + "'%" + arrSearch[i] + "';";
                    }
                }
                if (strSearch.Length > 0)
                    strSearch = strSearch.Substring(0, strSearch.Length - 1);
            }

            // SelectData gets "id|use|filter|search flag|terms", with the bool written as True or
            // False, e.g. "7|use|0|True|'ab%'".
            if (this.hdnFilterIds.Value == "")
                dt = fdata.SelectData(Request.QueryString["id"] + "|use|0|" + blnSearch + "|" + strSearch);
            else
                dt = fdata.SelectData(Request.QueryString["id"] + "|use|" + this.hdnFilterIds.Value + "|" + blnSearch + "|" + strSearch);
        }
        else
        {
            dt = GetEmptyDT();
        }
        // The cached table is what select-all in Submit walks through.
        Session["DtAssetCommon"] = dt;
        dgData.DataSource = dt;
    }
    #endregion

    #region dgData_ItemDataBound

    /// <summary>
    /// For data rows, cell 12 shows cell 9 minus cell 11, with an empty or "&amp;nbsp;" cell 9
    /// counted as 0. For example, 1000 and 250 show 750.
    /// </summary>
    protected void dgData_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item.ItemType == GridItemType.Item || e.Item.ItemType == GridItemType.AlternatingItem)
        {
            int assetid = Conversion.C.Int(e.Item.Cells[9].Text);
            double residualValue = 0;
            double assetvalue = 0;
            if (e.Item.Cells[9].Text == "&nbsp;" || e.Item.Cells[9].Text == "")
            {
                assetvalue = 0;
            }
            else
            {
                assetvalue = Conversion.C.Dbl(e.Item.Cells[9].Text);
            }
            residualValue = assetvalue - Conversion.C.Dbl(e.Item.Cells[11].Text);

            e.Item.Cells[12].Text = Conversion.C.Str(residualValue);
        }
    }
    #endregion



}

/// <summary>
/// Popup filter page that stores sale criteria in session for the page that opened it.
/// </summary>
public class SubFilterSales : ViewStateToFS.BasePageViewState
{
    protected Label Label1;
    protected Label lblSale;
    protected TextBox txtFromDt;
    protected CheckBox chkDt;
    protected TextBox txtToDt;
    protected Label Label2;
    protected DropDownList ddlParty;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Panel pnlButton;
    protected Panel pnlFilter;
    /// <summary>
    /// Posted back to the client; the shown code never sets it.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    /// <summary>
    /// Set to "criteria" only when a from date was stored; choosing just a party leaves it
    /// unchanged.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnCriteria;
    protected UpdatePanel UpdatePanel1;

    #region Page_Load
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Requests with no referrer, or a referrer from another host, go to the error page;
        // passing true ends the response at once.
        if (HttpContext.Current.Request.UrlReferrer == null || HttpContext.Current.Request.Url.Host != HttpContext.Current.Request.UrlReferrer.Host)
        {
            HttpContext.Current.Response.Redirect("~/error.aspx", true);
        }
        chkDt.Attributes.Add("onclick", "return enable();");
        btnSubmit.Attributes.Add("onclick", "return CheckDate();");
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
        // The party list is loaded only on the first request and kept by view state across
        // postbacks.
        if (!Page.IsPostBack)
        {
            LoadDdl();
        }
    }

    #endregion

    #region btnSubmit_Click
    //to send filter criteria to the calling page
    protected void btnSubmit_Click(object sender, System.EventArgs e)
    {
       
        
        // Reuses the shared Reports hashtable and removes earlier sales keys first, so criteria
        // left out this time do not carry over.
        Hashtable hasReports=new Hashtable();
        if (Session["Reports"] != null)
        {
            hasReports = (Hashtable)Session["Reports"];
        }
        hasReports.Remove("salesfrom");
        hasReports.Remove("salesto");
        hasReports.Remove("salespartyname");
        hasReports.Remove("salespartyid");
        // Index 0 is the placeholder added by LoadDdl, so a party is stored only for a real
        // choice.
        if (ddlParty.SelectedIndex > 0)
        {
            hasReports["salespartyname"] = ddlParty.SelectedItem.Text;
            hasReports["salespartyid"] = ddlParty.SelectedValue;
        }
        // Both dates are stored only when the checkbox is ticked. Otherwise only the from date is
        // kept, even if a to date was typed.
        if (txtFromDt.Text != "" && txtToDt.Text != "" && chkDt.Checked == true)
        {
            hasReports["salesfrom"] = txtFromDt.Text;
            hasReports["salesto"]=txtToDt.Text;
            this.hdnCriteria.Value="criteria";
        }
        else if (txtFromDt.Text != "")
        {
            hasReports["salesfrom"] = txtFromDt.Text;
            this.hdnCriteria.Value = "criteria";
        }
        Session["Reports"] = hasReports;
    }
    #endregion

    #region LoadDdl

    //to load party into the drop down box
    public void LoadDdl()
    {
        // An empty party table still yields one item with value "0", so btnSubmit_Click's
        // SelectedIndex check never stores a party.
        FamsData fdata = (FamsData)GetInstance.GetClass("MstParty");
        FieldNames.Party party = new FieldNames.Party();
        DataTable dtParty = fdata.SelectData(party);
        if (dtParty.Rows.Count > 0)
        {
            ddlParty.DataSource = dtParty;
            // DataColumn.ToString returns the column name, so these set "partyname" and
            // "party_pid".
            ddlParty.DataTextField = dtParty.Columns["partyname"].ToString() ;
            ddlParty.DataValueField = dtParty.Columns["party_pid"].ToString() ;
            ddlParty.DataBind();
            ListItem li = new ListItem("Select Party", "0");
            ddlParty.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No Party defined so far.", "0");
            ddlParty.Items.Insert(0, li);
        }
    }

    #endregion

}

/// <summary>
/// Registration page that sends details to a remote service and shows the key it returns.
/// </summary>
public class AutoReg : ViewStateToFS.BasePageViewState
{
    protected RadioButton rdoNewUser;
    protected RadioButton rdoExistUser;
    protected Label Label1;
    protected Label Label2;
    protected TextBox txtCompanyName;
    protected Label lblCont;
    protected TextBox txtContactPerson;
    protected Label Label4;
    protected TextBox txtAddress;
    protected Label Label5;
    protected TextBox txtCity;
    protected Label Label6;
    protected TextBox txtState;
    protected Label Label7;
    protected TextBox txtPincode;
    protected Label Label8;
    protected TextBox txtSTDCode;
    protected Label Label9;
    protected TextBox txtPhone1;
    protected Label Label10;
    protected TextBox txtPhone2;
    protected Label Label11;
    protected TextBox txtMobile;
    protected Label Label12;
    protected TextBox txtFax;
    protected Label Label13;
    protected TextBox txtEmail;
    protected Label Label14;
    protected TextBox txtPurchaseFrom;
    protected Label Label15;
    protected TextBox txtInstallBy;
    protected Label Label16;
    protected Label Label17;
    protected TextBox txtUserName;
    protected Label Label18;
    protected TextBox txtPwd;
    protected Label Label19;
    protected TextBox txtConfirmPwd;
    protected Button btnOk;
    protected Button btnCancel;
    /// <summary>
    /// Shows the key parsed from a successful reply.
    /// </summary>
    protected Label lblKey;
    /// <summary>
    /// Carries "1" for a finished registration, or "Error:" plus a message, to client script.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region Page_Load

    /// <summary>
    /// Runs on every request, so the radio buttons are reset from the query string each time: new
    /// user by default, "old" winning if both are given.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        rdoNewUser.Attributes.Add("onclick", "return Hide();");
        rdoExistUser.Attributes.Add("onclick", "return Hide();");
        rdoNewUser.Checked = true;

        if (Request.QueryString["new"] != null)
        {
            rdoNewUser.Checked = true;
            rdoExistUser.Checked = false;
        }
        if (Request.QueryString["old"] != null)
        {
            rdoExistUser.Checked = true;
            rdoNewUser.Checked = false;
        }
        if (Request.QueryString["key"] != null)
        {
            txtUserName.Text = Request.QueryString["key"];
        }
        // The client-side checks match the mode: a new user must give company, contact, address,
        // phone 1, email, user name and a password that equals its confirmation. An existing user
        // needs only contact, user name and password.
        if (rdoNewUser.Checked)
        {
            btnOk.Attributes.Add("onclick", "return checkForm('form1','txtCompanyName:Company Name::1','txtContactPerson:Contact Person::1','txtAddress:Address::1','txtPhone1:Phone1::1','txtEmail:Email::1','txtUserName:User Name::1','txtPwd:Password::1','txtPwd::comp(txtConfirmPwd):1');");
        }
        else if (rdoExistUser.Checked)
        {
            btnOk.Attributes.Add("onclick", "return checkForm('form1','txtContactPerson:Contact Person::1','txtUserName:User Name::1','txtPwd:Password::1');");
        }

    }
    #endregion

    #region btnCancel_Click

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Passes the "home" value back so the register page can return to the same place.
        Response.Redirect("register.aspx?home=" + Request.QueryString["home"]);
    }

    #endregion

    #region btnOk_Click

    protected void btnOk_Click(object sender, EventArgs e)
    {
        string retstr = "";
        string registeredKey = "";
        if (rdoNewUser.Checked)
        {
            string username = txtUserName.Text;
            string password = txtPwd.Text;
            string company = txtCompanyName.Text;
            string contactperson = txtContactPerson.Text;
            string residence = txtAddress.Text;
            string city = txtCity.Text;
            string state = txtState.Text;
            string pin = txtPincode.Text;
            string country = "India";
            string std = txtSTDCode.Text;
            string phone1 = txtPhone1.Text;
            string phone2 = txtPhone2.Text;
            string mob = txtMobile.Text;
            string fax = txtFax.Text;
            string email = txtEmail.Text;
            string purchase = txtPurchaseFrom.Text;

            string version = "Asset Expert";

            // The "mackey" query string value is sent to the service as pckey.
            string pckey = Request.QueryString["mackey"];
            string str = "http://registration.example/regservice.aspx?username=" + username + "&password=" + password + "&company=" + company + "&contactperson=" + contactperson + "&residence=" + residence + "&city=" + city + "&state=" + state + "&pin=" + pin + "&country=" + country + "&std=" + std + "&phone1=" + phone1 + "&phone2=" + phone2 + "&mob=" + mob + "&fax=" + fax + "&mail=" + email + "&purchase=" + purchase + "&version=" + version + "&pckey=" + pckey + "&installedby=Auto:" + txtInstallBy.Text + "&regtype=new";
            try
            {
                System.Net.HttpWebRequest objRequest = System.Net.HttpWebRequest.Create(str) as System.Net.HttpWebRequest;
                // A proxy is used only when AppManager.Proxy is not empty, and local addresses
                // bypass it.
                string strProxy =AppManager.Proxy;
                if (strProxy != "")
                {
                    System.Net.WebProxy objProxyr = new System.Net.WebProxy();
                    objProxyr.Address = new Uri(strProxy);
                    objProxyr.BypassProxyOnLocal = true;
                    objRequest.Proxy = objProxyr;
                }
                System.Net.HttpWebResponse objResponse = (System.Net.HttpWebResponse)objRequest.GetResponse();
                System.IO.StreamReader stReader = new System.IO.StreamReader(objResponse.GetResponseStream());
                retstr = "";
                // Only the first three lines are read and joined without separators; a missing
                // line adds nothing, since ReadLine's null concatenates as empty.
                retstr = stReader.ReadLine();
                retstr = retstr + stReader.ReadLine();
                retstr = retstr + stReader.ReadLine();
                objResponse.Close();
                stReader.DiscardBufferedData();
                stReader.Close();
            }
            catch (Exception exp)
            {
                hdnClose.Value = "Error:" + exp.Message;
                return;
            }
        }
        else if (rdoExistUser.Checked)
        {
            // An existing user sends only user name, password, contact, pckey and regtype=old.
            string username = txtUserName.Text;
            string password = txtPwd.Text;
            string pckey = Request.QueryString["mackey"];
            string version = "Asset Expert";
            string contact = txtContactPerson.Text;
            string str = "http://registration.example/regservice.aspx?username=" + username + "&password=" + password + "&contactperson=" + contact + "&version=" + version + "&pckey=" + pckey + "&regtype=old";

            try
            {
                System.Net.HttpWebRequest objRequest = System.Net.HttpWebRequest.Create(str) as System.Net.HttpWebRequest;
                string strProxy = AppManager.Proxy;
                if (strProxy != "")
                {
                    System.Net.WebProxy objProxyr = new System.Net.WebProxy();
                    objProxyr.Address = new Uri(strProxy);
                    objProxyr.BypassProxyOnLocal = true;
                    objRequest.Proxy = objProxyr;
                }

                System.Net.HttpWebResponse objResponse = (System.Net.HttpWebResponse)objRequest.GetResponse();
                System.IO.StreamReader stReader = new System.IO.StreamReader(objResponse.GetResponseStream());

                retstr = "";
                retstr = "";
                retstr = stReader.ReadLine();
                retstr = retstr + stReader.ReadLine();
                retstr = retstr + stReader.ReadLine();
                objResponse.Close();
                stReader.DiscardBufferedData();
                stReader.Close();
            }
            catch (Exception exp)
            {
                hdnClose.Value = "Error:" + exp.Message;
                return;
            }
        }
        // Success needs the reply to start with "success" in any case. The key is the text between
        // the first ">" and the first "<!", so "success<br>ABC<!--" yields "ABC".
        if (retstr.ToLower().IndexOf("success") == 0)
        {
            int intSucess = retstr.IndexOf(">");
            int Hide = retstr.IndexOf("<!");
            int khide = retstr.IndexOf(">");
            registeredKey = retstr.Substring(retstr.IndexOf(">") + 1, retstr.IndexOf("<!") - retstr.IndexOf(">") - 1);
            lblKey.Text = registeredKey;
            RegisterSoft.SuccessfullyRegistered(txtUserName.Text, registeredKey);
            // With home=0 the user goes to the login page; otherwise hdnClose tells the client the
            // registration finished.
            if (Request.QueryString["home"] == "0")
            {
                Response.Redirect("login.aspx");
            }
            else
            {
                hdnClose.Value = "1";
            }
        }
        else
        {
            // The "unsuccess<br>" prefix is removed and the text up to the next "<" becomes the
            // message, so "unsuccess<br>Bad user<!--" shows "Bad user".
            retstr = retstr.Replace("unsuccess<br>", "");
            string strMessage = retstr;
            hdnClose.Value = "Error:" + strMessage.Substring(0, strMessage.IndexOf("<"));
            return;
        }

    }

    #endregion
}
