/*
 * Code-behind for a tabbed page that adds, edits or shows one asset detail record, chosen by the
 * "type" query value (A, E or V) and the "assetDetailId" query value. On the first request
 * Page_Load fills the lookup lists, loads any existing record and opens the details tab. Later
 * postbacks save one tab at a time through FamsData objects fetched by name from GetInstance, and
 * most saves also write an audit entry through the "TrackChanges" class. Saving the details tab
 * first creates the record and then seeds per-book cost and rate rows; only then are the rates,
 * other, voucher, miscellaneous and EPCG tabs enabled. State between postbacks lives in ViewState,
 * chiefly "assetDetailId", "assetid", "AssetCode", "AssetCatid", "AssetUser", "WfStatus" and
 * "pos". When workflow is on, the table read and written depends on the "Mode" query value, and
 * makers and checkers see different status controls.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using System.Text.RegularExpressions;
using Conversion;

/// <summary>
/// Page class whose designer fields below cover six View controls inside mviewMain, plus the
/// handlers that load and save each of those tabs. Tab positions are 0 details, 1 rates, 2 other, 3
/// voucher, 4 miscellaneous and 5 EPCG, and the same numbers are kept in ViewState["pos"].
/// </summary>
public class AddAsset : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region Controls
    protected Button btnAsset;
    protected LinkButton lbnWF_Action;
    protected DropDownList ddlWF_Action;
    protected Label lblWF_User;
    protected TextBox txtWF_Remark;
    protected HtmlInputHidden hdnWfAction;
    protected Button btnWF_Submit;
    protected Button btnWF_Cancel;
    protected msg.ActionMessage ActionMessage2;
    protected UpdatePanel UpdatePanel2;
    /// <summary>
    /// Receives the client id of the tab link that belongs to the active view;
    /// mviewMain_ActiveViewChanged sets it each time the view changes.
    /// </summary>
    protected HtmlInputHidden hdnCss;
    protected LinkButton imgAssetDetails;
    protected LinkButton imgAssetRates;
    protected LinkButton imgOther;
    protected LinkButton imgVoucher;
    protected LinkButton imgMiscellaneous;
    protected LinkButton imgEpcg;
    protected Panel pnlNavigate;
    protected Label Label8;
    protected DropDownList ddlDInwardType;
    protected Label Label10;
    protected DropDownList ddlDOwnershipType;
    protected CheckBox chkLease;
    protected Label Label9;
    protected DropDownList ddlDAssetType;
    protected CheckBox chkParentDate;
    protected HyperLink hplFind;
    protected HyperLink hplParent;
    protected HtmlInputHidden hdnParent;
    /// <summary>
    /// Holds the chosen parent as text; GenerateAssetcodeBasedonParent treats the part before the
    /// first ":" as the parent's asset code, and the details submit shows the whole value as the
    /// parent link text.
    /// </summary>
    protected HtmlInputHidden hdnParentName;
    protected LinkButton lblblock;
    protected DropDownList ddlBlockName;
    protected LinkButton lblCategory;
    protected DropDownList ddlAssetCat;
    protected LinkButton lbllocation;
    protected DropDownList ddlLocation;
    protected LinkButton lblcostcenter;
    protected DropDownList ddlCostCenter;
    protected LinkButton lbldepartment;
    protected DropDownList ddlDepartment;
    protected LinkButton lblcustodian;
    protected DropDownList ddlCustodian;
    protected LinkButton lblsubcategory;
    protected DropDownList ddlSub;
    protected LinkButton lblAssetGroup;
    protected DropDownList ddlAssetGroup;
    protected Label Label13;
    protected TextBox txtDDescription;
    protected Label Label11;
    protected TextBox txtDAssetCode;
    protected CheckBox chkAppend;
    protected CheckBox chkBlank;
    protected Label Label100;
    protected TextBox txtDAssetCode1;
    protected Label Label12;
    protected TextBox txtDBarCode;
    protected Label Label15;
    protected TextBox txtDPurchaseDate;
    protected Label Label2;
    protected TextBox txtAstCost;
    protected HtmlInputButton btnCostBreakup;
    protected HtmlInputButton btnWipBreakup;
    protected Label Label7;
    protected TextBox txtUse;
    protected Label Label18;
    protected TextBox txtDCenvat;
    protected Label Label17;
    protected TextBox txtDExpiryYears;
    protected Label Label19;
    protected HtmlTableCell tdForex1;
    protected TextBox txtDForexLoss;
    protected HtmlTableCell tdForex2;
    protected Label Label16;
    protected TextBox txtDExpiryDate;
    protected CheckBox chkCalculateDeprOnExpiry;
    protected Label Label20;
    protected TextBox txtDQuantity;
    protected DropDownList ddlDMeasurement;
    protected CheckBox chkQty;
    protected Label Label25;
    protected TextBox txtLeaseDate;
    protected Label Label21;
    protected DropDownList ddlOUser;
    protected CheckBox chkOld;
    protected Label Label14;
    protected TextBox txtDRemarks;
    protected Panel pnlAssetDetails;
    protected Button btnAssetDetailsSubmit;
    protected HtmlInputHidden hdnCatid;
    protected Panel pnlAssetDetailsButton;
    protected Panel pnlAssetDetailsMain;
    protected View viewAssetDetails;
    protected Label Label3;
    protected Label lblDate;
    protected Label Label123;
    protected TextBox txtItAccr;
    protected Panel pnlITAccr;
    protected Panel pnlITAccrOuter;
    protected Label lblB2;
    protected Label lblB3;
    protected Label lblB4;
    protected DropDownList ddlPB2;
    protected DropDownList ddlPB3;
    protected DropDownList ddlPB4;
    protected Label Label150;
    protected TextBox txtDtB2;
    protected TextBox txtDtB3;
    protected TextBox txtDtB4;
    protected Label Label412;
    protected TextBox txtACB2;
    protected TextBox txtACB3;
    protected TextBox txtACB4;
    protected Label Label61;
    protected TextBox txtDepB2;
    protected TextBox txtDepB3;
    protected TextBox txtDepB4;
    protected Label Label71;
    protected CheckBox chkB2;
    protected CheckBox chkB3;
    protected CheckBox chkB4;
    protected Label Label301;
    protected DropDownList ddlMB2;
    protected DropDownList ddlMB3;
    protected DropDownList ddlMB4;
    protected Label Label51;
    protected TextBox txtRateB2;
    protected TextBox txtRateB3;
    protected TextBox txtRateB4;
    protected Label Labepro;
    protected CheckBox chkPRB2;
    protected CheckBox chkPRB3;
    protected CheckBox chkPRB4;
    protected Label Labelrv;
    protected TextBox txtResidualValue2;
    protected DropDownList ddlResidualType2;
    protected TextBox txtResidualValue3;
    protected DropDownList ddlResidualType3;
    protected TextBox txtResidualValue4;
    protected DropDownList ddlResidualType4;
    /// <summary>
    /// Layout table for the book columns of the rates tab. Cells 1 to 3 hold books Book2 to Book4,
    /// whose controls end in 2 to 4. Row 0 holds book names, 1 the period list, 2 the use date, 3
    /// cost, 4 accumulated depreciation, 5 the default-rate check, 6 the method, 7 the rate, 8 the
    /// not-prorata check and 9 the residual type. LoadCRData and UpdateValues find controls through
    /// these row and cell numbers, so moving a row in the markup changes what they read.
    /// </summary>
    protected HtmlTable tblValues;
    protected LinkButton btnAdvOpt;
    protected LinkButton lbnHistory;
    /// <summary>
    /// Gate for ddlPB_SelectedIndexChanged: the rates grid reloads only while this holds "1", and
    /// the handler puts it back to "0" afterwards.
    /// </summary>
    protected HtmlInputHidden hdnPost;
    protected Button btnLoadCR;
    protected HtmlInputHidden hdnCR;
    protected RadGrid dgData;
    protected Panel pnlCR;
    protected Panel pnlAssetValues;
    protected Button btnSubmitRates;
    protected Panel Panel2;
    protected Panel pnlAssetRates;
    protected View viewAssetRates;
    protected LinkButton lblVendor;
    protected Label Label230;
    protected DropDownList ddlOVendor;
    protected LinkButton lblManufacturer;
    protected DropDownList ddlOManufacturer;
    protected Label Label31;
    protected TextBox txtOManufacturingDate;
    protected Label Label24;
    protected TextBox txtOSerialNo;
    protected Label Label5;
    protected TextBox txtOModelNo;
    protected Label Label26;
    protected TextBox txtOChassisNo;
    protected Label Label27;
    protected TextBox txtODocNo;
    protected Label Label28;
    protected TextBox txtODocDate;
    protected Label Label29;
    protected DropDownList ddlOWarranty;
    protected Label Label1;
    protected TextBox txtOColor;
    protected Label Label30;
    protected TextBox txtOWarrantyUpto;
    protected Label Label32;
    protected TextBox txtOShape;
    protected Label Label33;
    protected TextBox txtOSize;
    protected Label Label34;
    protected TextBox txtOMade;
    protected Label Label35;
    protected TextBox txtOBrand;
    protected Button btnImages;
    protected Button btnAttachments;
    protected Panel pnlOtherDetails;
    protected Button btnOtherDetailsSubmit;
    protected Panel pnlOtherDetailsButton;
    protected Panel pnlOther;
    protected View viewOtherDetails;
    protected RadGrid dgVoucher;
    protected Panel pnlVoucher;
    protected View viewVoucher;
    protected RadGrid dgUdf;
    protected Button btnMisellaneousSubmit;
    protected Panel pnlMiscellaneous;
    protected View viewMiscellaneous;
    protected Label Label36;
    protected DropDownList ddlIsEpcg;
    protected Label Label37;
    protected TextBox txtLicense;
    protected Label Label38;
    protected TextBox txtPurchasePrice;
    protected Label Label39;
    protected TextBox txtDutyPaid;
    protected Label Label40;
    protected TextBox txtDutySaved;
    protected Label Label42;
    protected TextBox txtFactor;
    protected Label Label43;
    protected Label Label444;
    protected TextBox txtTotalObl;
    protected Label Label144;
    protected TextBox txtPeriod;
    protected Label Label45;
    protected TextBox txtExportGoods;
    protected Label Label46;
    protected DropDownList ddlInstall;
    protected Label Label48;
    protected TextBox txtEpcgAddress;
    protected Label Label47;
    protected RadioButton rdoExciseYes;
    protected RadioButton rdoExciseNo;
    protected Button btnEpcg;
    protected Button btnExportDetail;
    protected Panel pnlEpcgButton;
    protected Panel pnlEpcg;
    protected View viewEpcg;
    protected MultiView mviewMain;
    protected Button btnPrev;
    protected Button btnNext;
    protected Button btnCancel;
    protected Panel Panel1;
    protected Panel pnlDataEntry;
    protected Global Global1;
    /// <summary>
    /// Set to "1" when details or rates are submitted and after a successful save of other details.
    /// </summary>
    protected HtmlInputHidden hdnIsUpdate;
    protected HtmlInputHidden hdnIdD;
    protected HtmlInputHidden hdnAssetDetailPid;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    /// <summary>
    /// When non-empty, its number replaces the ddlSub selection as the subcategory saved by the
    /// details submit.
    /// </summary>
    protected HiddenField hdnSubCat;
    /// <summary>
    /// When non-empty, its number replaces the ddlOUser selection as the asset user saved by the
    /// details submit.
    /// </summary>
    protected HiddenField hdnAssetUser;
    protected Button btnLoadAssetcode;
    /// <summary>
    /// Mirrors Users.EnableCurrency as "1" or "0"; it is written on the first request only.
    /// </summary>
    protected HiddenField hdnEnableCurrency;
    protected HiddenField hdnCurrencyID;
    protected HiddenField hdnAstValue;
    protected HiddenField hdnExRate;
    protected Label Label4;
    protected DropDownList ddlCurrency;
    protected Label Label6;
    protected TextBox txtCost;
    protected Label Label22;
    protected TextBox txtEx;
    protected Label lblCurr;
    protected TextBox txtVal;
    protected Button btnSubmit;
    protected Button Button5;
    protected Panel pnlButton;
    protected UpdatePanel UpdatePanel1;
    #endregion

    /// <summary>
    /// Asset detail id copied from ViewState["assetDetailId"] by AddValues, UpdateValues and the
    /// miscellaneous submit before they build their arrays; it is a shared field, so each of them
    /// overwrites it.
    /// </summary>
    private int id;
    /// <summary>
    /// Counts insert results of -99 within one details submit. The handler calls itself after
    /// regenerating the code, each call adds one, and at 10 it shows a message and resets the count
    /// to 0.
    /// </summary>
    private int retrials;

    #region Properties
    /// <summary>
    /// Typed access to the request's profile object.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return (DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    /// <summary>
    /// Returns false only when the "type" query value is "V"; any other value, including a missing
    /// one, gives true.
    /// </summary>
    public bool Visibility() { return Request.QueryString["type"] != "V"; }
    #endregion
    #region "EVENTS"
    protected void Page_Load(object sender, EventArgs e)
    {

        // Visibility of the details submit is set before the early return below, so the permission
        // check applies even when the rest of the page is hidden.
        btnAssetDetailsSubmit.Visible = SetPermissions("A/E");
        // Hides the whole update panel and stops loading when the type is not A, E or V, or when a
        // record is being added under workflow by a user who is not a maker.
        if (!ValidQS() || (Request.QueryString["type"] == "A" && Users.EnableWorkFlow && !Users.IsMaker))
        {
            UpdatePanel1.Visible = false; return;
        }

        // Client handlers are attached on every request; the ids passed into the scripts come from
        // ClientID, so they match the rendered names.
        btnAdvOpt.Attributes.Add("onclick", "return ShowAdvOpt(this);");
        btnCancel.Attributes.Add("onclick", "MDI.Close(); return false;");

        chkB2.Attributes.Add("onclick", "return enableDdl(this);");
        chkB3.Attributes.Add("onclick", "return enableDdl(this);");
        chkB4.Attributes.Add("onclick", "return enableDdl(this);");

        // Changing the life in years, the use date or the purchase date asks the client to
        // recalculate the expiry date.
        txtDExpiryYears.Attributes.Add("onchange", "return CalExpiryDate();");
        txtUse.Attributes.Add("onchange", "return CalExpiryDate();");
        txtDPurchaseDate.Attributes.Add("onchange", "return CalExpiryDate();");

        // Inward type, asset type and ownership type changes drive client-side toggles; chkAppend
        // passes both the code box and the parent link ids so the script can prefix the code with
        // the parent.
        ddlDInwardType.Attributes.Add("onchange", "SetCompType(this,'" + ddlDAssetType.ClientID + "')");
        ddlDAssetType.Attributes.Add("onchange", "return ShowParentList(this,'" + chkAppend.ClientID + "')");
        ddlDOwnershipType.Attributes.Add("onchange", "ShowLease(this)");
        chkAppend.Attributes.Add("onClick", "AppendCode(this,'" + txtDAssetCode.ClientID + "','" + hplParent.ClientID + "')");
        chkBlank.Attributes.Add("onClick", "ClearCode()");


        btnAssetDetailsSubmit.Attributes.Add("onclick", "return ValidateDetails();");
        // The client check receives hard-coded rendered ids that start with
        // "ctl00_ContentPlaceHolder1_", so renaming these controls or the content placeholder
        // changes which fields it can find.
        btnOtherDetailsSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlOUser:asset user:list:1','ctl00_ContentPlaceHolder1_ddlOManufacturer:Manufacture name:list:','ctl00_ContentPlaceHolder1_ddlOWarranty:Warranty type:list:','ctl00_ContentPlaceHolder1_txtODocDate:Doc Date:date(dmy):','ctl00_ContentPlaceHolder1_txtOWarrantyUpto:Warranty Upto:date(dmy):');");

     
        // The IT accrual panel follows Users.ItDeprDetails; LoadCRGrid and UpdateValues only read
        // or write txtItAccr under the same flag.
        pnlITAccr.Visible = Users.ItDeprDetails;
        // View mode disables all five submit buttons, while the tabs still load and show their
        // data.
        if (Request.QueryString["type"] == "V") {
            btnAssetDetailsSubmit.Enabled = false;
            btnMisellaneousSubmit.Enabled = false;
            btnOtherDetailsSubmit.Enabled = false;
            btnSubmitRates.Enabled = false;
            btnEpcg.Enabled = false;
        }

        // Checkers opening the record in a "CK_" mode see the workflow link and its user label.
        // Makers in an "MK_" mode see the link too, but with the action list hidden, the submit
        // removed and the remark read-only, so they can only read the status.
        if ((Request.QueryString["type"] == "V" || Request.QueryString["type"] == "E") &&
            (Users.EnableWorkFlow) && (Users.IsChecker) && (Request.QueryString["Mode"].Str().StartsWith("CK_"))) {
            lbnWF_Action.Visible = true;
            lblWF_User.Visible = true;
        } else if ((Request.QueryString["type"] == "V" || Request.QueryString["type"] == "E") &&
            (Users.EnableWorkFlow) && (Users.IsMaker) && (Request.QueryString["Mode"].Str().StartsWith("MK_"))) {
            lbnWF_Action.Visible = true;
            ddlWF_Action.Style.Add("display", "none");
            btnWF_Submit.Visible = false;
            txtWF_Remark.ReadOnly = true;
            lblWF_User.Visible = true;
        }

        if (!IsPostBack)
        {
            // The currency list is loaded only when currencies are enabled; LoadData and AddValues
            // read ddlCurrency under the same flag.
            hdnEnableCurrency.Value = Users.EnableCurrency ? "1" : "0";
            if (Users.EnableCurrency)
            {
                LoadCurrency();
            }

            // Cost breakup stays disabled until a record exists; it is enabled below when an asset
            // detail id is given or after a successful insert.
            btnCostBreakup.Disabled = true;
            btnWipBreakup.Visible = false;
            // An asset id of 0 means no header asset is known yet; the details insert sends it as
            // Asset_Fid, and LoadData or the insert replace it with the stored asset_fid.
            ViewState["assetid"] = 0;
            if (Request.QueryString["assetid"] != null)
            {
                // hdnCatid is filled from "catid" only when an "assetid" query value is present.
                hdnCatid.Value = Request.QueryString["catid"];
            }
            // The id is stored as a string of its Int() value; later code reads it back through
            // Int(), Str() or Convert.ToInt32.
            ViewState["assetDetailId"] = Request.QueryString["assetDetailId"].Int().ToString();
            DefaultLoadDdl();
            if (Request.QueryString["assetDetailId"] != null)
            {
                lbnHistory.Attributes.Add("onclick", "OpenHistory('" + HttpUtility.JavaScriptStringEncode(Request.QueryString["assetDetailId"]) + "');return false;");
                // Order matters here: loadCat binds categories, the first LoadData selects the
                // saved category, loadSubCat then binds that category's subcategories, and
                // LoadData runs again so the saved subcategory can be picked from the items just
                // bound.
                loadCat();
                LoadData(ViewState["assetDetailId"].Str());
                loadSubCat();
                LoadData(ViewState["assetDetailId"].Str());
                hdnAssetDetailPid.Value = ViewState["assetDetailId"].Str();
                btnCostBreakup.Disabled = false;
            }
            else {

                // Without an asset detail id the record is new, marked by an id of 0.
                ViewState["assetDetailId"] = 0;
            }
            if (Request.QueryString["type"] == "A")
            {
                // Add mode generates a code, locks every other tab and the Prev and Next buttons
                // until the first save, defaults the quantity to 1, hides the forex cells and
                // binds the category lists.
                LoadAssetCode();
                imgMiscellaneous.Enabled = false;
                imgVoucher.Enabled = false;
                imgOther.Enabled = false;
                imgAssetRates.Enabled = false;
                imgEpcg.Enabled = false;
                btnNext.Enabled = false;
                btnPrev.Enabled = false;
                txtDQuantity.Text = "1";
                tdForex1.Visible = false;
                tdForex2.Visible = false;
                loadCat();
                loadSubCat();
            }

            // Opens the details tab by calling its click handler directly with an empty event
            // argument.
            imgAssetDetails_Click(imgAssetDetails, new ImageClickEventArgs(0, 0));
            // The total label shows the user's currency, or "Total" when none is set.
            lblCurr.Text = Users.Currency.IsEmpty() ? "Total" : Users.Currency;
        }
    }

    /// <summary>
    /// Binds the currency master to ddlCurrency with a leading "Please select" item whose value is
    /// "0"; when the select returns null the list is left untouched.
    /// </summary>
    private void LoadCurrency() {
        FamsData fData = (FamsData)GetInstance.GetClass("MstCurrency");
        FieldNames.Currency objCurr = new FieldNames.Currency();
        DataTable tbl = fData.SelectData(objCurr);
        if (tbl != null)
        {
            ddlCurrency.DataSource = tbl;
            ddlCurrency.DataTextField = tbl.Columns["currency"].Str();
            ddlCurrency.DataValueField = tbl.Columns["currency_pid"].Str();
            ddlCurrency.DataBind();
            ListItem li = new ListItem("Please select", "0");
            ddlCurrency.Items.Insert(0, li);
        }
    }

    protected void btnLoadAssetcode_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Builds a child code from the parent's code by adding "-1", "-2" and so on until a value is
    /// not found among the codes the "GetAssetCode" query returns. For parent "A100" with "A100-1"
    /// and "A100-2" present, r runs 0, 1, 2 and the result is "A100-3". If the query returns no
    /// rows the code box keeps its current text.
    /// </summary>
    private void GenerateAssetcodeBasedonParent()
    {
        FamsData famsdal = (FamsData)GetInstance.GetClass("AssetCode");
        Hashtable ht = new Hashtable();
        string str1 = hdnParentName.Value;

        string assetcode = str1.Split(':').GetValue(0).ToString();
        ht["Type"] = "GetAssetCode";
        ht["assetcode"] = assetcode;
        DataTable AllCode = famsdal.SelectData(ht);
        string autocode = assetcode;
        string newAutoCode = assetcode;
        if (AllCode != null && AllCode.Rows.Count > 0)
        {
            // The loop has no upper bound; it ends only through the break once a free suffix is
            // found.
            for (int r = 0; r != -1; r++)
            {
                newAutoCode = autocode + "-" + (r + 1);
                DataRow[] SelRow = AllCode.Select("assetcode='" + newAutoCode + "'");
                if (SelRow.Length == 0) { break; }
            }
            txtDAssetCode.Text = newAutoCode;
        }

    }
    protected void ddlLocation_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The user list is reloaded only when the posted event source equals this list's unique
        // name, so other postbacks that reach this handler leave ddlOUser alone.
        if (Request.Form[postEventSourceID] == "ctl00$ContentPlaceHolder1$ddlLocation")
        {
            LoadAssetUser();
        }
    }

    protected void ddlDepartment_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (Request.Form[postEventSourceID] == "ctl00$ContentPlaceHolder1$ddlDepartment")
        {
            LoadAssetUser();
        }
    }


    /// <summary>
    /// Rebuilds ddlOUser from the user table that LoaddDdl cached in ViewState["AssetUser"],
    /// filtered by the selected location and department. With both chosen, say location 3 and
    /// department 7, the filter is "assetuserlocation_fid=3 and assetuserdepartment_fid=7"; with
    /// one chosen only that column is matched.
    /// </summary>
    private void LoadAssetUser()
    {
        ListItem li = null;
        try
        {
            DataTable assetuser = (DataTable)ViewState["AssetUser"];
            ddlOUser.Items.Clear();
            if (assetuser != null && assetuser.Rows.Count > 0)
            {

                if (ddlLocation.SelectedItem.Value != "0" && ddlDepartment.SelectedItem.Value != "0")
                {
                    assetuser.DefaultView.RowFilter = "assetuserlocation_fid=" + ddlLocation.SelectedItem.Value +
                      " and assetuserdepartment_fid=" + ddlDepartment.SelectedItem.Value;
                }
                else if (ddlLocation.SelectedItem.Value != "0")
                {
                    assetuser.DefaultView.RowFilter = "assetuserlocation_fid=" + ddlLocation.SelectedItem.Value;
                }
                else if (ddlDepartment.SelectedItem.Value != "0")
                {
                    assetuser.DefaultView.RowFilter = " assetuserdepartment_fid=" + ddlDepartment.SelectedItem.Value;
                }
                else {
                    // With neither a location nor a department chosen, the filter asks for both
                    // ids to be -1, so the list normally ends up showing the "No Users defined so
                    // far." item.
                    assetuser.DefaultView.RowFilter = "assetuserlocation_fid= -1 and assetuserdepartment_fid=-1";
                }


                if (assetuser.DefaultView.Count > 0)
                {
                    // ToTable copies just the rows the view filter lets through, and those are
                    // what the list binds to.
                    DataTable assetuserD = assetuser.DefaultView.ToTable();
                    ddlOUser.DataSource = assetuserD;
                    ddlOUser.DataTextField = assetuserD.Columns["assetusername"].ToString();
                    ddlOUser.DataValueField = assetuserD.Columns["assetuser_pid"].ToString();
                    ddlOUser.DataBind();
                    li = new ListItem("<Please select>", "0");
                    ddlOUser.Items.Insert(0, li);

                }
                else
                {
                    li = new ListItem("No Users defined so far.", "0");
                    ddlOUser.Items.Insert(0, li);
                }

            }
            else
            {
                li = new ListItem("No Users defined so far.", "0");
                ddlOUser.Items.Insert(0, li);
            }
        }
        catch (Exception)
        { 
            // Any failure while filtering or binding leaves ddlOUser with only the "<Please
            // select>" item, value "0".
            li = new ListItem("<Please select>", "0");
            ddlOUser.Items.Insert(0, li);
        }
    }


    /// <summary>
    /// Builds category items one by one so each carries a "usefullife" attribute from its row; the
    /// placeholder with value "0" is added only when rows exist. The selection is restored from
    /// ViewState["AssetCatid"], which loadSubCat writes.
    /// </summary>
    private void loadCat()
    {
        DataTable Catview = new DataTable();
        FamsData FMS = (FamsData)GetInstance.GetClass("LoadDdl");
        ListItem li = new ListItem();
        ddlAssetCat.Items.Clear();
        Catview = FMS.SelectData("AssetCategory");


        if (Catview.Rows.Count > 0)
        {
            for (int i = 0; i < Catview.Rows.Count; i++)
            {
                ListItem li1 = new ListItem();
                li1.Text = Catview.Rows[i]["assetcategoryname"].Str();
                li1.Value = Catview.Rows[i]["assetcategory_pid"].Str();
                li1.Attributes.Add("usefullife", Catview.Rows[i]["usefullife"].Str());
                ddlAssetCat.Items.Add(li1);
            }
            li = new ListItem("<Please select>", "0");
            ddlAssetCat.Items.Insert(0, li);
        }
        ddlAssetCat.SelectedValue = ViewState["AssetCatid"].Str();
    }
    protected void ddlAssetCat_SelectedIndexChanged(object sender, EventArgs e)
    {
        // loadSubCat runs first because it saves the newly chosen category into
        // ViewState["AssetCatid"]; loadCat then rebuilds the category list and selects that saved
        // value again.
        loadSubCat();
        loadCat();
    }

    /// <summary>
    /// Binds subcategories of the selected category, using an empty id when nothing is selected,
    /// and records that id in ViewState["AssetCatid"] for loadCat. Each item carries a "usefullife"
    /// attribute; when the query returns no rows the list holds only "No Sub Category defined."
    /// with value "0".
    /// </summary>
    private void loadSubCat()
    {
        string cat_id = "";
        if (ddlAssetCat.SelectedItem!=null) {
            cat_id    = ddlAssetCat.SelectedItem.Value;
        }

        ViewState["AssetCatid"] = cat_id;
        DataTable Catview = new DataTable();
        FamsData FMS = (FamsData)GetInstance.GetClass("LoadDdl");
        ListItem li = new ListItem();
        Catview = FMS.SelectData("SubAssetCategory|" + cat_id);
        ddlSub.Items.Clear();
        if (Catview.Rows.Count > 0)
        {
            for (int i = 0; i < Catview.Rows.Count; i++)
            {
                ListItem li1 = new ListItem();
                li1.Text = Catview.Rows[i]["assetcategoryname"].Str();
                li1.Value = Catview.Rows[i]["assetcategory_pid"].Str();
                li1.Attributes.Add("usefullife", Catview.Rows[i]["usefullife"].Str());

                ddlSub.Items.Add(li1);
            }
            li = new ListItem("<Please select>", "0");
            ddlSub.Items.Insert(0, li);
        }
        else
        {
            li = new ListItem("No Sub Category defined.", "0");
            ddlSub.Items.Insert(0, li);
        }
    }
    #endregion
    #region Grid Events

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
    }
    /// <summary>
    /// Runs for each data row of the rates grid. Cells 3 to 14 hold the row's check boxes and
    /// numeric inputs; when a "default" box is checked, the overrides it governs are disabled, such
    /// as double and triple shift rates under default shift. The row's ItemIndex is passed to each
    /// client handler so the script can work on that row only.
    /// </summary>
    protected void dgData_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item.ItemType == GridItemType.AlternatingItem || e.Item.ItemType == GridItemType.Item)
        {
            CheckBox chkDefShift = (CheckBox)e.Item.Cells[3].FindControl("chkDefShift");
            CheckBox chkShift = (CheckBox)e.Item.Cells[4].FindControl("chkShift");

            CheckBox chkDefWriteoff = (CheckBox)e.Item.Cells[7].FindControl("chkDefWriteoff");

            CheckBox chkDef180 = (CheckBox)e.Item.Cells[12].FindControl("chkDef180");
            CheckBox chkDays = (CheckBox)e.Item.Cells[13].FindControl("chkDays");


            RadNumericTextBox doubleshift = (RadNumericTextBox)e.Item.Cells[5].FindControl("txtdoubleshift");
            RadNumericTextBox tripleshift = (RadNumericTextBox)e.Item.Cells[6].FindControl("txttripleshift");

            RadNumericTextBox Writeoffbelowlimit = (RadNumericTextBox)e.Item.Cells[8].FindControl("txtwriteoffbelowlimit");
            RadNumericTextBox Writeoffwdvpercent = (RadNumericTextBox)e.Item.Cells[9].FindControl("txtwriteoffwdvpercent");


            RadNumericTextBox lessthan180rate = (RadNumericTextBox)e.Item.Cells[14].FindControl("txtlessthan180rate");

            if (chkDefShift.Checked == true)
            {
                doubleshift.Enabled = false;
                tripleshift.Enabled = false;
            }

            if (chkDefWriteoff.Checked == true)
            {
                Writeoffbelowlimit.Enabled = false;
                Writeoffwdvpercent.Enabled = false;
            }
            if (chkDef180.Checked == true)
            {
                lessthan180rate.Enabled = false;
            }

            int index = e.Item.ItemIndex;

            chkDefShift.Attributes.Add("onclick", "return CheckDef(this," + index + ")");
            chkShift.Attributes.Add("onclick", "return CheckShift(this," + index + ")");
            chkDefWriteoff.Attributes.Add("onclick", "return Enablethis(this," + index + ")");
            chkDef180.Attributes.Add("onclick", "return Checkdef180(this," + index + ")");
            chkDays.Attributes.Add("onclick", "return Checkday(this," + index + ")");

        }
    }
    #endregion

    /// <summary>
    /// Wraps the type in commas before searching the allowed list, so only the whole values A, E or
    /// V pass. "A" becomes ",A," and is found; "AE" becomes ",AE," and a missing value becomes
    /// ",,", and neither is found.
    /// </summary>
    private Boolean ValidQS()
    {
        string typeQS = "," + Request.QueryString["type"].Str() + ",";
        return ",A,E,V,".Contains(typeQS);
    }

    #region "Voucher"
    protected void dgVoucher_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // The voucher grid gets its rows from BindVoucher whenever Telerik asks for data, such as
        // on Rebind.
        BindVoucher();
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Command "D" deletes the selected voucher through "MstAssetVoucher"; the audit entry is
        // written only when DeleteData reports more than 0 rows.
        if ((e.Item as RadToolBarButton).CommandName == "D")
        {
            FamsData DFs = (FamsData)GetInstance.GetClass("MstAssetVoucher");
            FieldNames.AssetVouchers objRole = new FieldNames.AssetVouchers();

            // The record is identified by the first client data key of the first selected row; with
            // no row selected nothing is deleted.
            if (dgVoucher.SelectedItems.Count == 0)
                return;
            // DataKeyValues is indexed by the selected item's ItemIndex, and the key value is read
            // under the first client data key name.
            objRole.AssetVoucher_Pid = ((Hashtable)(dgVoucher.MasterTableView.DataKeyValues[dgVoucher.SelectedItems[0].ItemIndex]))[dgVoucher.MasterTableView.ClientDataKeyNames[0]].Int();
            GridItem item = dgVoucher.SelectedItems[0];

            Hashtable htTrack = new Hashtable();
            htTrack["parenttype"] = "Asset";
            htTrack["typem"] = "Asset Details";
            htTrack["modnum"] = "07";
            // The audit text takes the bill number and the voucher date from the selected row's
            // displayed cells; module number "07" marks asset sub-section changes.
            htTrack["modtype"] = " Voucher with details Bill No " + ((TableRow)item).Cells[3].Text + " Voucher Date " + ((TableRow)item).Cells[3].Text + " is deleted";
            htTrack["typeid"] = ViewState["assetDetailId"].Str();
            htTrack["typename"] = "'AssetCode'";
            int iRes = DFs.DeleteData(objRole);
            if (iRes > 0)
            {
                dgVoucher.Rebind();

                FamsData FMS = (FamsData)GetInstance.GetClass("TrackChanges");
                FMS.InsertData(htTrack);
            }
        }
    }
    /// <summary>
    /// Sets the voucher grid's data source to the vouchers of the current asset detail id; with no
    /// saved record that id is 0.
    /// </summary>
    public void BindVoucher()
    {
        FamsData FMS = (FamsData)GetInstance.GetClass("MstAssetVoucher");
        FieldNames.AssetVouchers objAssetVoucher = new FieldNames.AssetVouchers();
        objAssetVoucher.AssetDetail_fid = ViewState["assetDetailId"].Str().Int();
        DataTable tbl = FMS.SelectData(objAssetVoucher);
        dgVoucher.DataSource = tbl;
    }
    #endregion

    #region "Udf"
    protected void dgUdf_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        LoadUdfData();
    }
    protected void RadToolBar2_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Command "D" removes one user-defined field value, identified by the selected row's first
        // data key together with the current asset detail id; module number "03" marks the audit
        // entry.
        if ((e.Item as RadToolBarButton).CommandName == "D")
        {
                FamsData DFs = (FamsData)GetInstance.GetClass("Udfdetails");
                FieldNames.UdfDetails objRole = new FieldNames.UdfDetails();
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Asset";
                htTrack["typem"] = "Udf detail";
                htTrack["modnum"] = "03";

                if (dgUdf.SelectedItems.Count == 0)
                    return;
                GridItem item = dgUdf.SelectedItems[0];
                objRole.Udf_Fid = ((Hashtable)(dgUdf.MasterTableView.DataKeyValues[dgUdf.SelectedItems[0].ItemIndex]))[dgUdf.MasterTableView.ClientDataKeyNames[0]].Int();
                objRole.AssetDetail_Fid = ViewState["assetDetailId"].Int();
                int iRes = DFs.DeleteData(objRole);
                if (iRes > 0)
                {
                    dgUdf.Rebind();

                    FamsData FMS = (FamsData)GetInstance.GetClass("TrackChanges");
                    FMS.InsertData(htTrack);
                }
        }
    }

    /// <summary>
    /// Passes the raw ViewState id object to "MstAssetUdf" and hands the resulting table to the
    /// grid.
    /// </summary>
    public void LoadUdfData()
    {
        FamsData Famsbll = (FamsData)GetInstance.GetClass("MstAssetUdf");
        DataTable tbl = Famsbll.SelectData(ViewState["assetDetailId"]);
        dgUdf.DataSource = tbl;
    }
    #endregion

    #region "EPCG"
    /// <summary>
    /// Fills the EPCG tab from the "EPCGData" query for the current record; numbers pass through
    /// Int() or Dbl(), and the two radio buttons mirror "hascertificate". When no row comes back,
    /// every field keeps its current value.
    /// </summary>
    public void LoadEpcgData()
    {
        FamsData DFs = (FamsData)GetInstance.GetClass("MstAssetDetails");

        Hashtable htData = new Hashtable();
        htData["Type"] = "EPCGData";
        htData["ID"] = ViewState["assetDetailId"].Str().Int();
        DataTable dt = DFs.SelectData(htData);
        if (dt != null && dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            ddlIsEpcg.SelectedValue = dr["isepcg"].Int().ToString();
            txtLicense.Text = dr["licenseno"].Str();
            txtPurchasePrice.Text = dr["purchaseprice"].Dbl().ToString();
            txtDutySaved.Text = dr["dutysaved"].Dbl().ToString();
            txtDutyPaid.Text = dr["dutypaid"].Dbl().ToString();
            txtFactor.Text = dr["obligationfactor"].Dbl().ToString();
            txtPeriod.Text = dr["totalyears"].Int().ToString();
            txtExportGoods.Text = dr["exportproduct"].Str();
            ddlInstall.SelectedValue = dr["installedat"].Str();
            txtEpcgAddress.Text = dr["address"].Str().ToString();
            rdoExciseYes.Checked = dr["hascertificate"].Bool();
            rdoExciseNo.Checked = !dr["hascertificate"].Bool();
            txtTotalObl.Text = dr["totalobligation"].Dbl().ToString();
        }
    }
    #endregion
    #region "Other"
    /// <summary>
    /// Copies the other-details columns from row 0 of the table LoadData fetched. Dates are shown
    /// as "dd-MM-yyyy", and an empty manufacturer or warranty type selects "0". The vendor is
    /// selected only for ids above 0, so otherwise the list keeps its current selection. An empty
    /// table leaves everything untouched.
    /// </summary>
    public void LoadOtherData(DataTable dt)
    {
        if (dt.Rows.Count > 0)
        {
            btnOtherDetailsSubmit.Text = "Update";
            txtOBrand.Text = dt.Rows[0]["brandname"].Str();
            txtOChassisNo.Text = dt.Rows[0]["chassisno"].Str();
            txtOColor.Text = dt.Rows[0]["color"].Str();
            if (dt.Rows[0]["docdate"].Str() == "")
            { txtODocDate.Text = ""; }
            else
            { txtODocDate.Text = dt.Rows[0]["docdate"].IsEmpty() ? "" : dt.Rows[0]["docdate"].Date().ToString("dd-MM-yyyy"); }
            txtODocNo.Text = dt.Rows[0]["docno"].Str();
            txtOMade.Text = dt.Rows[0]["madeof"].Str();
            txtOModelNo.Text = dt.Rows[0]["modelno"].Str();
            txtOSerialNo.Text = dt.Rows[0]["serialno"].Str();
            txtOShape.Text = dt.Rows[0]["shape"].Str();
            txtOSize.Text = dt.Rows[0]["size"].Str();
            if (dt.Rows[0]["warrantyupto"].Str() == "")
            { txtOWarrantyUpto.Text = ""; }
            else
            { txtOWarrantyUpto.Text = dt.Rows[0]["warrantyupto"].IsEmpty() ? "" : dt.Rows[0]["warrantyupto"].Date().ToString("dd-MM-yyyy"); }

            if (dt.Rows[0]["manufacturer_fid"].Str() == "")
            {
                ddlOManufacturer.SelectedValue = "0";
            }
            else
            {
                ddlOManufacturer.SelectedValue = dt.Rows[0]["manufacturer_fid"].Str();

            }
            if (dt.Rows[0]["assetvendor_fid"].Int() > 0)
            {
                ddlOVendor.SelectedValue = dt.Rows[0]["assetvendor_fid"].Str();
            }
            if (dt.Rows[0]["manufacturingdate"].Str() == "")
            { txtOManufacturingDate.Text = ""; }
            else
            { txtOManufacturingDate.Text = dt.Rows[0]["manufacturingdate"].IsEmpty() ? "" : dt.Rows[0]["manufacturingdate"].Date().ToString("dd-MM-yyyy"); }

            if (dt.Rows[0]["warrantytype"].Str() == "")
            {
                ddlOWarranty.SelectedValue = "0";
            }
            else
            {
                ddlOWarranty.SelectedValue = dt.Rows[0]["warrantytype"].Str();
            }
        }
    }
    #endregion
    #region "Bookdetails"
    /// <summary>
    /// Reads the record whose id is in ViewState["assetDetailId"] from the table getTableName
    /// picks, then copies row 0 into the details, workflow and other-details controls.
    /// </summary>
    public void LoadData(string assetDetailId)
    {
        DataTable dt = new DataTable();
        FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");


        Hashtable htData = new Hashtable();
        htData["TableName"] = getTableName();

        htData["Type"] = "AssetItem";
        htData["ID"] = ViewState["assetDetailId"].Str().Int();
         dt = famsData.SelectData(htData);
        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            // Any exception inside this block is caught and dropped, so a missing column or an
            // unmatched list value stops the filling at that point without a message.
            try
            {
                // The saved code and description are kept in ViewState as "trackassetcode" and
                // "trackassetname".
                ViewState["trackassetcode"] = dr["assetcode"].Str();
                ViewState["trackassetname"] = dr["assetdetaildescription"].Str();
                btnAssetDetailsSubmit.Text = "Update";
                ViewState["assetid"] = dr["asset_fid"].Int();
                txtDAssetCode.Text = dr["assetcode"].Str();
                txtDAssetCode1.Text = dr["assetcode1"].Str();

                hplParent.Text = HttpUtility.HtmlEncode(dr["parentname"].Str());
                hdnParent.Value = dr["parentid"].Int().ToString();
                // The parent link becomes clickable only for "dependent" or "other" asset types or
                // "forex" inward types; the details submit applies the same rule before saving
                // ParentId.
                if (dr["AssetType_Fid"].Str().ToLower() == "dependent" || dr["AssetType_Fid"].Str().ToLower() == "other" || dr["InwardType_Fid"].Str() == "forex")
                {
                    hplParent.NavigateUrl = "javascript:void(0);OpenParent(" + dr["parentid"].Int() + ")";
                    if (hplParent.Text != "") { hplFind.Text = "Change Parent"; }
                }
                if (dr["AutoAsset"].Str() == "Y")
                {
                    txtDAssetCode.Enabled = false;
                }
                else if (dr["AutoAsset"].Str() == "N")
                {
                    txtDAssetCode.Enabled = true;
                }
                txtDBarCode.Text = dr["barcode"].Str();
                txtDCenvat.Text = dr["cenvat"].Str();
                txtDDescription.Text = dr["assetdetaildescription"].Str();
                if (dr["estimatedlifeexpirydate"].Str() == "")
                { txtDExpiryDate.Text = ""; }
                else
                { txtDExpiryDate.Text = dr["estimatedlifeexpirydate"].IsEmpty() ? "" : dr["estimatedlifeexpirydate"].Date().ToString("dd-MM-yyyy"); }
                txtDExpiryYears.Text = dr["estimatedlifeinyears"].Str();
                txtDForexLoss.Text = dr["forexloss"].Str();
                if (dr["purchasedate"].Str() == "")
                { txtDPurchaseDate.Text = ""; }
                else
                { txtDPurchaseDate.Text = dr["purchasedate"].IsEmpty() ? "" : dr["purchasedate"].Date().ToString("dd-MM-yyyy"); }
                txtDQuantity.Text = dr["quantity"].Str();
                txtDRemarks.Text = dr["assetremarks"].Str();
                ddlDAssetType.SelectedValue = dr["assettype_fid"].Str();
                if (dr["assettype_fid"].Str() == "wip")
                {
                    btnWipBreakup.Visible = true;
                }
                else
                {
                    btnWipBreakup.Visible = false;
                }

                ddlDInwardType.SelectedValue = dr["inwardtype_fid"].Str();
                ddlDMeasurement.SelectedValue = dr["measurementunit_fid"].Str();
                ddlDOwnershipType.SelectedValue = dr["ownershiptype_fid"].Str();
                ddlBlockName.SelectedValue = dr["block_fid"].Str();
                ddlAssetCat.SelectedValue = dr["assetcategory_fid"].Str();
                ddlCostCenter.SelectedValue = dr["costcenter_fid"].Str();
                ddlLocation.SelectedValue = dr["location_fid"].Str();
                ddlCustodian.SelectedValue = dr["custodian_fid"].Str();
                ddlDepartment.SelectedValue = dr["department_fid"].Str();
                ddlAssetGroup.SelectedValue = dr["assetgroup_fid"].Str();
           
                // The user list is rebuilt after location and department are selected, so it is
                // already filtered by them when the saved user is chosen.
                LoadAssetUser();
                if (dr["assetuser_fid"].Str() == "")
                {
                    ddlOUser.SelectedValue = "0";
                }
                else
                {
                    ddlOUser.SelectedValue = dr["assetuser_fid"].Str();
                }

                // "Old asset" is checked for any newasset value other than "1".
                chkOld.Checked = dr["newasset"].Str() == "1" ? false : true;
                // The stored acbrief becomes ViewState["AssetCode"], which the details submit
                // compares with the edited code to decide what AcBrief to save.
                ViewState["AssetCode"] = dr["acbrief"].Str();
                // lblDate carries the purchase date text into the rates grid queries built by
                // LoadCRTable.
                lblDate.Text = txtDPurchaseDate.Text;
                ddlSub.SelectedValue = dr["subcategory_fid"].Int().ToString();

                chkQty.Checked = dr["quantitywisedepr"].Int() == 1 ? true : false;
                chkParentDate.Checked = dr["useparentdate"].Int() == 1 ? true : false;
                chkLease.Checked = dr["overrideleasemethod"].Int() == 1 ? true : false;
                chkCalculateDeprOnExpiry.Checked = dr["CalculateDeprOnExpiry"].Int() == 1 ? true : false;

                if (dr["leasedate"].Str() == "")
                { txtLeaseDate.Text = ""; }
                else
                { txtLeaseDate.Text = dr["leasedate"].IsEmpty() ? "" : dr["leasedate"].Date().ToString("dd-MM-yyyy"); }
                txtAstCost.Text = dr["astcost"].Str();
                // A saved cost above 0 locks the cost box, and a locked box makes AddValues return
                // 1 without writing cost rows.
                if (dr["astcost"].Dbl() > 0) txtAstCost.Enabled = false;

                if (dr["usedate"].Str() == "")
                { txtUse.Text = ""; }
                else
                { txtUse.Text = dr["usedate"].IsEmpty() ? "" : dr["usedate"].Date().ToString("dd-MM-yyyy"); }

                // Currency fields sit in their own try so a failure here does not stop the rest of
                // the loading. The shown total is value times rate: 100 at 82.5 gives 8250.
                try
                {
                    if (Users.EnableCurrency)
                    {
                        ddlCurrency.SelectedValue = dr["currencyid"].Str();
                    }
                    txtCost.Text = dr["astvalue"].Str();
                    txtEx.Text = dr["astexrate"].Str();
                    txtVal.Text = (dr["astvalue"].Dbl() * dr["astexrate"].Dbl()).Str();

                    if (Users.EnableCurrency)
                    {
                        hdnCurrencyID.Value = dr["currencyid"].Str();
                    }
                    else
                    {
                        hdnCurrencyID.Value = "0";
                    }
                    hdnAstValue.Value = dr["astvalue"].Str();
                    hdnExRate.Value = dr["astexrate"].Str();

                }
                catch (Exception)
                {
                }
                // After a load the use date box is locked; the per-book use dates on the rates tab
                // are edited instead.
                txtUse.Enabled = false;

                if (dr["forexloss"].Dbl() <= 0)
                {
                    tdForex1.Visible = false;
                    tdForex2.Visible = false;
                }
                else
                {
                    tdForex1.Visible = true;
                    tdForex2.Visible = true;
                }
                // Discard or sale flags lock the matching book column: "isdiscardsale" locks
                // Book2, "isdiscardsale2" Book3 and "isdiscardsale3" Book4. If any flag is set,
                // asset type, lease date, use date and purchase date are locked too.
                if ((dr["isdiscardsale"].Int() == 1) || (dr["isdiscardsale2"].Int() == 1) || (dr["isdiscardsale3"].Int() == 1))
                {
                    if (dr["isdiscardsale"].Int() == 1)
                    {
                        txtACB2.Enabled = false;
                        txtDtB2.Enabled = false;
                        txtDepB2.Enabled = false;
                    }
                    if (dr["isdiscardsale2"].Int() == 1)
                    {
                        txtACB3.Enabled = false;
                        txtDtB3.Enabled = false;
                        txtDepB3.Enabled = false;
                    }
                    if (dr["isdiscardsale3"].Int() == 1)
                    {
                        txtACB4.Enabled = false;
                        txtDtB4.Enabled = false;
                        txtDepB4.Enabled = false;
                    }
                    ddlDAssetType.Enabled = false;
                    txtLeaseDate.Enabled = false;
                    txtUse.Enabled = false;
                    txtDPurchaseDate.Enabled = false;
                }


                // Workflow data is read only when workflow is enabled and the query returned a
                // "wfstatus" column; otherwise the status link is hidden.
                if (Users.EnableWorkFlow && dt.Columns.Contains("wfstatus"))
                {
                    txtWF_Remark.Text = dr["wfremarks"].Str();
                    ViewState["MakerID"] = dr["maker_user_fid"].Int();
                    ViewState["prevStatusID"] = dr["wfstatus_fid"].Int();
                    ViewState["WfStatus"] = dr["wfstatus"].Str().ToUpper();
                    // A status other than SUBMIT shows who submitted. ACCEPT hides the submit and
                    // locks the action list, REJECT leaves them usable, and makers see the
                    // checker's name for either. A record still in SUBMIT hides the link for
                    // makers in an "MK_" mode.
                    if (dr["wfstatus"].Str().ToUpper() != "SUBMIT")
                    {
                        lblWF_User.Text = "Submitted by " + dr["maker"].Str();
                        ddlWF_Action.SelectedValue = dr["wfstatus"].Str().ToUpper();
                        if (dr["wfstatus"].Str().ToUpper() == "ACCEPT")
                        {
                            lbnWF_Action.Text = "Accepted";
                            lbnWF_Action.CssClass = "lbnWFAction ACCEPT";
                            btnWF_Submit.Visible = false;
                            ddlWF_Action.Enabled = false;
                            if (Users.IsMaker)
                            {
                                lblWF_User.Text = "Accepted by " + dr["checker"].Str();
                            }
                        }
                        else if (dr["wfstatus"].Str().ToUpper() == "REJECT")
                        {
                            lbnWF_Action.Text = "Rejected";
                            lbnWF_Action.CssClass = "lbnWFAction REJECT";
                            if (Users.IsMaker)
                            {
                                lblWF_User.Text = "Rejected by " + dr["checker"].Str();
                            }
                        }
                    }
                    else
                    {
                        if (Request.QueryString["Mode"].Str().StartsWith("MK_"))
                        {
                            lbnWF_Action.Visible = false;
                        }
                    }
                }
                else
                {
                    lbnWF_Action.Visible = false;
                }
                LoadOtherData(dt);
            }
            catch (Exception)
            {
            }
        }
        if (dt.Rows.Count > 0)
        {
            btnMisellaneousSubmit.Text = "Update";
        }
    }


    /// <summary>
    /// Returns the "AssetCostRates" table for the given type string.
    /// </summary>
    public DataTable PopulateDdl(string type)
    {
        FamsData fData = (FamsData)GetInstance.GetClass("AssetCostRates");
        return fData.SelectData(type);


    }

    protected void ddlPB_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (hdnPost.Value == "1")
        {
            LoadCRGrid();
            hdnPost.Value = "0";
        }
    }
    protected void btnLoadCR_Click(object sender, EventArgs e)
    {
        LoadCRGrid();
    }


    /// <summary>
    /// Binds a book's periods from the "Period|book" query, then marks each item with an "opening"
    /// attribute of "1" or "0". The marking reads rows and items by the same index, so it relies on
    /// the binding creating one item per row in row order.
    /// </summary>
    private void LoadPeriods(DropDownList ddl, String book)
    {
        FamsData fData = (FamsData)GetInstance.GetClass("AssetCostRates");

        ddl.DataTextField = "period";
        ddl.DataValueField = "period_pid";
        DataTable dt = fData.SelectData("Period|" + book);

        ddl.DataSource = dt;
        ddl.DataBind();
        for (int o = 0; o < dt.Rows.Count; o++)
        {
            if (dt.Rows[o]["opening"].Int() == 1)
            {
                ddl.Items[o].Attributes.Add("opening", "1");
            }
            else
            {
                ddl.Items[o].Attributes.Add("opening", "0");

            }
        }
    }

    /// <summary>
    /// Prepares the rates tab: period lists are disabled, so the saved periods are shown but not
    /// changed here. Depreciation methods are bound to all three book columns with a "0"
    /// placeholder, and each period list is bound for its book. Errors in this part are swallowed
    /// and the grid is loaded in any case.
    /// </summary>
    public void LoadAssetCR(int id)
    {

        ddlPB2.Enabled = false;
        ddlPB3.Enabled = false;
        ddlPB4.Enabled = false;


        FamsData fData = (FamsData)GetInstance.GetClass("AssetCostRates");

        DataTable dt = fData.SelectData("Dep");
        try
        {
            ddlMB2.Items.Clear();
            ddlMB3.Items.Clear();
            ddlMB4.Items.Clear();

            if (dt.Rows.Count > 0)
            {
                ddlMB2.DataSource = dt;
                ddlMB2.DataTextField = dt.Columns["depmethodname"].ToString();
                ddlMB2.DataValueField = dt.Columns["depmethod_fid"].ToString();
                ddlMB2.DataBind();

                ddlMB3.DataSource = dt;
                ddlMB3.DataTextField = dt.Columns["depmethodname"].ToString();
                ddlMB3.DataValueField = dt.Columns["depmethod_fid"].ToString();
                ddlMB3.DataBind();

                ddlMB4.DataSource = dt;
                ddlMB4.DataTextField = dt.Columns["depmethodname"].ToString();
                ddlMB4.DataValueField = dt.Columns["depmethod_fid"].ToString();
                ddlMB4.DataBind();

                ListItem li = new ListItem("<Please select>", "0");
                ddlMB2.Items.Insert(0, li);
                li = new ListItem("<Please select>", "0");
                ddlMB3.Items.Insert(0, li);
                li = new ListItem("<Please select>", "0");
                ddlMB4.Items.Insert(0, li);
            }
            LoadPeriods(ddlPB2, "Book2");
            LoadPeriods(ddlPB3, "Book3");
            LoadPeriods(ddlPB4, "Book4");
        }
        catch { }

        LoadCRGrid();
    }

    public void LoadCRGrid()
    {
        // Loads the rates table for the current record, binds it to the grid, then copies the same
        // rows into the book columns of tblValues.
        int id = ViewState["assetDetailId"].Int();
        FamsData fData = (FamsData)GetInstance.GetClass("AssetCostRates");

   
        DataTable dt = LoadCRTable(id.Str());
        dgData.DataSource = dt;
        dgData.Rebind();
        LoadCRData(dt);
        if (Users.ItDeprDetails)
        {
            // The IT-book accumulated depreciation is fetched separately with the "Book1|id" query
            // and shown as a number.
            txtItAccr.Text = fData.SelectObject("Book1|" + id).Dbl().ToString();
        }
    }

    /// <summary>
    /// Builds one rates row per book returned by the "Book" query, choosing each book's period from
    /// the matching period list. For three books, o runs 0 to 2 and reads ddlPB2, ddlPB3 and
    /// ddlPB4, so books are matched to period lists by position.
    /// </summary>
    public DataTable LoadCRTable(string id)
    {
        FamsData fData = (FamsData)GetInstance.GetClass("AssetCostRates");

        DataTable dt = fData.SelectData("Book");
        Hashtable htparams = new Hashtable();
        htparams["ddl2"] = ddlPB2;
        htparams["ddl3"] = ddlPB3;
        htparams["ddl4"] = ddlPB4;
        // The first query, for Book2 with period 0 and id 0, supplies the column set; the rows
        // added below are created from this table.
        String strwh = "Grid|Book2|0|0|" + lblDate.Text;
        DataTable dsGridCR = fData.SelectData(strwh);
        if (dt.Rows.Count > 0)
        {

            for (int o = 0; o < dt.Rows.Count; o++)
            {
                int period_fid = ((DropDownList)htparams["ddl" + (o + 2)]).SelectedValue.Int();
                String tmpPeriod = period_fid.ToString();

                // Each book's query sends the book id, its chosen period, the asset detail id and
                // the purchase date text held in lblDate.
                strwh = "Grid|" + dt.Rows[o]["book_fid"].Str() + "|" + tmpPeriod + "|" + id + "|" + lblDate.Text;

                DataTable dsGridCR1 = fData.SelectData(strwh);
                DataRow newRow;
                if (dsGridCR1.Rows.Count > 0)
                {
                    newRow = dsGridCR.NewRow();

                    DataRow nameRow = dsGridCR1.Rows[0];
                    // Values are copied by column position, so the per-book result must have the
                    // template's columns in the same order.
                    for (int j = 0; j < dsGridCR.Columns.Count; j++)
                    {
                        newRow[j] = nameRow[j];
                    }
                    // Empty values get defaults: method "0", default rate, shift and write-off
                    // flags 1, and shift-applicable and WDV-for-SLM flags 0.
                    if (newRow["depmethod_fid"].IsEmpty())
                    {
                        newRow["depmethod_fid"] = "0";
                    }
                    if (newRow["defaultdeprate"].IsEmpty())
                    {
                        newRow["defaultdeprate"] = 1;
                    }
                    if (newRow["defaultshift"].IsEmpty())
                    {
                        newRow["defaultshift"] = 1;
                    }
                    if (newRow["shiftapplicable"].IsEmpty())
                    {
                        newRow["shiftapplicable"] = 0;
                    }
                    if (newRow["defaultwriteoff"].IsEmpty())
                    {
                        newRow["defaultwriteoff"] = 1;
                    }
                    if (newRow["writeoffwdvpercentForSLMOnly"].IsEmpty())
                    {
                        newRow["writeoffwdvpercentForSLMOnly"] = 0;
                    }
                }

                else
                {
                    // A book with no saved row gets a default row: method "0", default flags set,
                    // residual type "=" and residual value 0.
                    newRow = dsGridCR.NewRow();

                    newRow["book_fid"] = dt.Rows[o]["book_fid"];
                    newRow["depmethod_fid"] = "0";
                    newRow["defaultdeprate"] = 1;
                    newRow["defaultshift"] = 1;
                    newRow["shiftapplicable"] = 0;
                    newRow["defaultwriteoff"] = 1;
                    newRow["writeoffwdvpercentForSLMOnly"] = 0;
                    newRow["book_name"] = dt.Rows[o]["book_name"];

                    newRow["residualtype"] = "=";
                    newRow["residualvalue"] = 0;
                }
                dsGridCR.Rows.Add(newRow);
            }
        }

        // Rows whose assetdetail_fid is 0 are dropped before the table is returned.
        DataRow[] dra = dsGridCR.Select("assetdetail_fid=0");
        for (int k = 0; k < dra.Length; k++)
        {
            dsGridCR.Rows.Remove(dra[k]);
        }
        return dsGridCR;
    }

    /// <summary>
    /// Copies rates row j into column j + 1 of tblValues, filling controls with suffix j + 2: book
    /// name, use date as "dd-MM-yyyy", cost, accumulated depreciation, flags, method, rate, prorata
    /// flag and residual settings. An empty residual type shows as "=".
    /// </summary>
    public void LoadCRData(DataTable dt)
    {
        for (int j = 0; j < dt.Rows.Count; j++)
        {
            ((Label)tblValues.Rows[0].Cells[j + 1].FindControl("lblB" + (j + 2).Str())).Text
                = dt.Rows[j]["book_name"].Str();

           ((TextBox)tblValues.Rows[2].Cells[j + 1].FindControl("txtDtB" + (j + 2).Str())).Text
                = dt.Rows[j]["usedate"].IsEmpty() ? "" : dt.Rows[j]["usedate"].Date().ToString("dd-MM-yyyy");
        

           ((TextBox)tblValues.Rows[3].Cells[j + 1].FindControl("txtACB" + (j + 2).Str())).Text
                = dt.Rows[j]["cost"].Dbl().ToString();

            ((TextBox)tblValues.Rows[4].Cells[j + 1].FindControl("txtDepB" + (j + 2).Str())).Text
                = dt.Rows[j]["accdep"].Dbl().ToString();
        
            ((CheckBox)tblValues.Rows[5].Cells[j + 1].FindControl("chkB" + (j + 2).Str())).Checked
               = dt.Rows[j]["defaultdeprate"].Int() == 1 ? true : false;
      
           
            ((DropDownList)tblValues.Rows[6].Cells[j + 1].FindControl("ddlMB" + (j + 2).Str())).SelectedValue
                = dt.Rows[j]["depmethod_fid"].Str();
          
            ((TextBox)tblValues.Rows[7].Cells[j + 1].FindControl("txtRateB" + (j + 2).Str())).Text
                = dt.Rows[j]["deprate"].Dbl().ToString();

            ((CheckBox)tblValues.Rows[8].Cells[j + 1].FindControl("chkPRB" + (j + 2).Str())).Checked
                = dt.Rows[j]["isnotprorata"].Int() == 1 ? true : false;

           ((DropDownList)tblValues.Rows[9].Cells[j + 1].FindControl("ddlResidualType" + (j + 2).Str())).SelectedValue
                = dt.Rows[j]["residualtype"].Str() == "" ? "=" : dt.Rows[j]["residualtype"].Str();

            ((TextBox)tblValues.Rows[4].Cells[j + 1].FindControl("txtResidualValue" + (j + 2).Str())).Text
               = dt.Rows[j]["residualvalue"].Dbl().ToString();        
        }

       
        // Hides the columns that have no rows. With 2 books, i starts at 3 and only column 3 is
        // hidden in rows 0 to 9; with 0 rows, columns 3, 2 and 1 are hidden. UpdateValues later
        // skips hidden columns.
        for (int i = 3; i > dt.Rows.Count; i--)
        {
            for (int k = 0; k < 10; k++)
            {
                tblValues.Rows[k].Cells[i].Visible = false;
            }
        }
    }
    /// <summary>
    /// Returns true only when the value's string form is "1"; for example 1 and "1" give true,
    /// while "true" gives false.
    /// </summary>
    public bool check(Object val)
    {
        if (val.ToString() == "1")
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Binds every lookup list through LoaddDdl, then the manufacturer and vendor lists, each with
    /// a "0" placeholder or a "No ... defined so far." item when the master is empty.
    /// </summary>
    public void DefaultLoadDdl()
    {
        DataTable Mantable = new DataTable();
        FamsData FMS = (FamsData)GetInstance.GetClass("LoadDdl");
        LoaddDdl(FMS);
        Mantable = FMS.SelectData("Manufacture");
        ListItem li;


        if (Mantable.Rows.Count > 0)
        {
            ddlOManufacturer.DataSource = Mantable;
            ddlOManufacturer.DataTextField = Mantable.Columns["manufacturername"].ToString();
            ddlOManufacturer.DataValueField = Mantable.Columns["manufacturer_pid"].ToString();
            ddlOManufacturer.DataBind();
            li = new ListItem("<Please select>", "0");
            ddlOManufacturer.Items.Insert(0, li);
        }
        else
        {
            li = new ListItem("No Manufacturers defined so far.", "0");
            ddlOManufacturer.Items.Insert(0, li);
        }
        Mantable = FMS.SelectData("VoucherVendor");
        if (Mantable.Rows.Count > 0)
        {
            ddlOVendor.DataSource = Mantable;
            ddlOVendor.DataTextField = Mantable.Columns["assetvouchervendorname"].ToString();
            ddlOVendor.DataValueField = Mantable.Columns["assetvouchervendor_pid"].ToString();
            ddlOVendor.DataBind();
            li = new ListItem("<Please select>", "0");
            ddlOVendor.Items.Insert(0, li);
        }
        else
        {
            li = new ListItem("No Vendors defined so far.", "0");
            ddlOVendor.Items.Insert(0, li);
        }
    }
    /// <summary>
    /// Under workflow, modes "ALL", "CK_ACC" and "MK_ACC" read and write the main details table and
    /// every other mode, including a missing one, uses the temporary table; without workflow the
    /// main table is always used.
    /// </summary>
    private string getTableName() {
        if (Users.EnableWorkFlow)
        {
            string mode = Request.QueryString["Mode"];
            if (mode == "ALL" || mode == "CK_ACC" || mode == "MK_ACC")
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
    /// Saves the details tab. The button text picks the path: "Submit" inserts a new record and
    /// seeds its book rows, while "Update" changes the stored record and, where AddValues allows,
    /// reloads the rates.
    /// </summary>
    protected void btnAssetDetailsSubmit_Click(object sender, EventArgs e)
    {
        // A parent picked on the client is shown again as the parent link, since the hidden fields
        // survive the postback.
        if (hdnParentName.Value != "")
        {
            hplParent.Text = HttpUtility.HtmlEncode(hdnParentName.Value);
            hplParent.NavigateUrl = "javascript:void(0);OpenParent(" + hdnParent.Value.Int() + ")";
            hplFind.Text = "Change Parent";

        }
        hdnIsUpdate.Value = "1";

        FamsData FasBll = (FamsData)GetInstance.GetClass("MstAssetDetails");

        FieldNames.AssetDetails objAssetDeatils = new FieldNames.AssetDetails();

        objAssetDeatils.Asset_Fid = ViewState["assetid"].Int();
        objAssetDeatils.AssetCode = txtDAssetCode.Text;
        objAssetDeatils.AssetCode1 = txtDAssetCode1.Text;
        objAssetDeatils.AssetDescription = txtDDescription.Text;
        objAssetDeatils.AssetRemarks = txtDRemarks.Text;
        objAssetDeatils.AssetType_Fid = ddlDAssetType.SelectedValue;
        objAssetDeatils.Barcode = txtDBarCode.Text;
        objAssetDeatils.CenVat = txtDCenvat.Text.Dbl();
        objAssetDeatils.EstimatedLifeExpiryDate = txtDExpiryDate.Text;
        objAssetDeatils.EstimatedLifeInYears = txtDExpiryYears.Text.Dbl();
        objAssetDeatils.ForexLoss = txtDForexLoss.Text.Dbl();
        objAssetDeatils.InwardType_Fid = ddlDInwardType.SelectedValue;
        objAssetDeatils.MeasurementUnit_Fid = ddlDMeasurement.SelectedValue.Int();
        objAssetDeatils.OwnershipType_Fid = ddlDOwnershipType.SelectedValue;

        objAssetDeatils.Block_Fid = ddlBlockName.SelectedValue.Int();
        objAssetDeatils.AssetCategory_Fid = ddlAssetCat.SelectedValue.Int();
        objAssetDeatils.Location_Fid = ddlLocation.SelectedValue.Int();
        objAssetDeatils.CostCenter_Fid = ddlCostCenter.SelectedValue.Int();
        objAssetDeatils.Custodian_Fid = ddlCustodian.SelectedValue.Int();
        objAssetDeatils.Department_Fid = ddlDepartment.SelectedValue.Int();
        objAssetDeatils.AssetGroup_Fid = ddlAssetGroup.SelectedValue.Int();

        if (hdnAssetUser.Value != "")
        {
            objAssetDeatils.AssetUser_Fid = hdnAssetUser.Value.Int();
        }
        else
        {
            objAssetDeatils.AssetUser_Fid = ddlOUser.SelectedValue.Int();
        }
        objAssetDeatils.PurchaseDate = txtDPurchaseDate.Text;
        if (hdnSubCat.Value != "") {
            objAssetDeatils.SubCategory_fid = hdnSubCat.Value.Int();
        } else { objAssetDeatils.SubCategory_fid = ddlSub.SelectedValue.Int(); }


        objAssetDeatils.ParentId = hdnParent.Value.Int();

        objAssetDeatils.QuantitywiseDepr = chkQty.Checked ? 1 : 0;
        objAssetDeatils.UseParentDate = chkParentDate.Checked ? 1 : 0;
        objAssetDeatils.LeaseDate = txtLeaseDate.Text;
        objAssetDeatils.LeaseOverride = chkLease.Checked ? 1 : 0;
        objAssetDeatils.CalculateDeprOnExpiry = chkCalculateDeprOnExpiry.Checked ? 1 : 0;

        // The audit entry is built from the selected list texts before saving and is written only
        // after a successful insert or update.
        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Asset";
        htTrack["typem"] = "Asset Details";
        htTrack["typename"] = "'Asset Code  "+ txtDAssetCode.Text.Replace("'", "''") + "'";
        htTrack["typecode"] = txtDAssetCode.Text;

        htTrack["typedescription"] = "Asset Group:" + ddlAssetGroup.SelectedItem.Text + ", Inwardtype :" + ddlDInwardType.SelectedItem.Text + ", Asset Type:" + ddlDAssetType.SelectedItem.Text
            + ", Ownership Type:" + ddlDOwnershipType.SelectedItem.Text + ", Block :" + ddlBlockName.SelectedItem.Text + ", Category :" + ddlAssetCat.SelectedItem.Text + ", location :" + ddlLocation.SelectedItem.Text + ", Cost Center :" + ddlCostCenter.SelectedItem.Text + ", Department: "
            + ddlDepartment.SelectedItem.Text + ", Custodian:" + ddlCustodian.SelectedItem.Text + ", Sub Category: "+ddlSub.SelectedItem.Text+ ", Asset User :" + ddlOUser.SelectedItem.Text
            + ", Purchase Date "+ txtDPurchaseDate.Text + ", Use Date :" + txtUse.Text  + ", Expiry Date:" + txtDExpiryDate.Text + ", Cost :" + txtAstCost.Text + ", Quantity :" + txtDQuantity.Text;

        // ParentId is cleared unless the asset type is dependent or other, or the inward type is
        // forex, the same rule LoadData uses for the parent link.
        if (!(objAssetDeatils.AssetType_Fid.ToLower() == "dependent" || objAssetDeatils.AssetType_Fid.ToLower() == "other" || objAssetDeatils.InwardType_Fid == "forex"))
        {
            objAssetDeatils.ParentId = 0;
        }

        // With append on, the part up to and including the first "/" is dropped before comparing:
        // "P1/A005" becomes "A005". A code without "/" stays whole, because IndexOf gives -1 and
        // the substring starts at 0.
        string c = txtDAssetCode.Text;

        if (chkAppend.Checked)
        {
            c = c.Substring(c.IndexOf("/") + 1);
        }

        // The generated code in ViewState may contain "|"; it is kept as AcBrief only when it
        // matches the entered code without those characters, ignoring case. "AB|001" against
        // "ab001" keeps "AB|001"; anything else sends an empty AcBrief.
        if (ViewState["AssetCode"].Str().Replace("|", "").ToLower() == c.ToLower())
        {
            objAssetDeatils.AcBrief = ViewState["AssetCode"].Str();
        }
        else
        {
            objAssetDeatils.AcBrief = "";
        }

        if (chkOld.Checked)
        {
            objAssetDeatils.NewAsset = 0;
        }
        else
        {
            objAssetDeatils.NewAsset = 1;
        }
        // An empty quantity is saved as 0.
        if (txtDQuantity.Text == "")
        { objAssetDeatils.Qunatity = 0.0; }
        else
        { objAssetDeatils.Qunatity = Convert.ToDouble(txtDQuantity.Text); }

        int i = 0;
        if (btnAssetDetailsSubmit.Text == "Submit")
        {
            // The code is generated again from the current selections just before insert; when
            // auto-coding for dependents applies and a parent is set, the parent-based code
            // replaces it.
            LoadAssetCode();
            if (Users.AutoAssetCodeIfDependent && objAssetDeatils.ParentId != 0)
            {
                GenerateAssetcodeBasedonParent();
                objAssetDeatils.AssetCode = txtDAssetCode.Text;
                objAssetDeatils.AssetCodeNoDate = txtDAssetCode.Text;
            }
            else {
                    objAssetDeatils.AssetCode = txtDAssetCode.Text;
                    objAssetDeatils.AssetCodeNoDate = ViewState["AssetCode"].Str();
            }
            // A locked, generated code that still contains "?" is refused, since ReplaceParams and
            // ReplacePurchaseDates put "?" where a code part or purchase date is missing.
            if (!txtDAssetCode.Enabled && txtDAssetCode.Text.Contains("?"))
            {
                DisplayMessage.ShowMessage(2, "One or more values not specified in asset code.", "");
                return;
            }

            htTrack["modnum"] = "01";

            Hashtable hst = new Hashtable();
            hst["AssetDetails"] = objAssetDeatils;
            hst["TableName"] = getTableName();
            // When no date-free code is available, the full code is used as AssetCodeNoDate.
            if (objAssetDeatils.AssetCodeNoDate.Trim() == "")
            {
                objAssetDeatils.AssetCodeNoDate = objAssetDeatils.AssetCode;
            }
          
            i = FasBll.InsertData(hst);
            // An insert result of -99 with a generated code makes the handler regenerate the code
            // and call itself, counting tries in retrials up to 10.
            if (i == -99 && !txtDAssetCode.Enabled)
            {
                
                retrials++;
                if (retrials >= 10)
                {
                    DisplayMessage.ShowMessage(2, "Could not generate Asset Code " + objAssetDeatils.AssetCode, "");
                    retrials = 0;
                    return;
                }
                LoadAssetCode();
                btnAssetDetailsSubmit_Click(btnAssetDetailsSubmit, new EventArgs());
            }
            else if (i > 0)
            {
                retrials = 0;
                // On success the new id becomes the page's record id, and asset_fid is read back
                // from the stored row so later updates send the right header asset.
                ViewState["assetDetailId"] = Convert.ToInt32(i);
                ViewState["assetid"] = FasBll.SelectData(new Hashtable { { "TableName", getTableName() }, { "Type", "AssetItem" }, { "ID", i } }).Rows[0]["asset_fid"].Int();

                hdnAssetDetailPid.Value = i.Str();

                btnCostBreakup.Disabled = false;

                btnAssetDetailsSubmit.Text = "Update";

                FamsData FMS1 = (FamsData)GetInstance.GetClass("TrackChanges");
                FMS1.InsertData(htTrack);

                lblDate.Text = txtDPurchaseDate.Text;
                if (objAssetDeatils.AssetType_Fid == "wip")
                {
                    btnWipBreakup.Visible = true;
                }
                else
                {
                    btnWipBreakup.Visible = false;
                }
                // AddValues seeds cost and rate rows for every book; only when it returns more
                // than 0 are the other tabs and navigation enabled and the rates tab opened.
                if (AddValues() > 0)
                {
                    lbnHistory.Attributes.Add("onclick", "OpenHistory('" + i + "');return false;");
                    imgVoucher.Enabled = true;
                    imgAssetRates.Enabled = true;
                    imgOther.Enabled = true;
                    imgEpcg.Enabled = true;
                    imgMiscellaneous.Enabled = true;
                    imgAssetRates_Click(imgAssetRates, new ImageClickEventArgs(0, 0));
                    btnNext.Enabled = true;
                    btnPrev.Enabled = true;
                }
            }
        }
        else if (btnAssetDetailsSubmit.Text == "Update")
        {
            // Updates keep the record id and pass the current workflow status; module number "02"
            // marks updates, and "01" marks inserts.
            htTrack["modnum"] = "02";

            objAssetDeatils.AssetDetial_Pid = Convert.ToInt32(ViewState["assetDetailId"]);
            Hashtable hst = new Hashtable();
            hst["AssetDetails"] = objAssetDeatils;
            hst["TableName"] = getTableName();
            hst["Type"] = "AssetUpdate";
            hst["WfStatus"] = ViewState["WfStatus"].Str();
            i = FasBll.UpdateData(hst);
            if (i > 0)
            {

                if (objAssetDeatils.AssetType_Fid == "wip")
                {
                    btnWipBreakup.Visible = true;
                }
                else
                {
                    btnWipBreakup.Visible = false;
                }

                FamsData FMS1 = (FamsData)GetInstance.GetClass("TrackChanges");
                FMS1.InsertData(htTrack);
                if (AddValues() > 0)
                {
                    // After an update the rates tab controls are reloaded so they show the stored
                    // values.
                    LoadAssetCR(Convert.ToInt32(ViewState["assetDetailId"].ToString()));
                    imgVoucher.Enabled = true;
                    imgAssetRates.Enabled = true;
                    imgOther.Enabled = true;
                    imgEpcg.Enabled = true;
                    imgMiscellaneous.Enabled = true;
                    btnNext.Enabled = true;
                    btnPrev.Enabled = true;
                }
                lblDate.Text = txtDPurchaseDate.Text;
            }
        }
    }

    /// <summary>
    /// Checks each filled per-book use date against the purchase date and refuses the save if any
    /// is earlier; empty use dates are not checked. It then saves all book columns and the grid
    /// through UpdateValues and reloads the rates tab.
    /// </summary>
    protected void btnSubmitRates_Click(object sender, EventArgs e)
    {
        
        DateTime pdDate = Conversion.C.Date(Conversion.C.FormatDate(txtDPurchaseDate.Text));
        if (!Conversion.C.IsEmpty(txtDtB2.Text))
        {
            DateTime use = Conversion.C.Date(Conversion.C.FormatDate(txtDtB2.Text));
            if (use < pdDate)
            {
                DisplayMessage.ShowMessage(2, "Use date cannot be less than purchase date.", "");
                return;
            }
        }
        if (!Conversion.C.IsEmpty(txtDtB3.Text))
        {
            DateTime use = Conversion.C.Date(Conversion.C.FormatDate(txtDtB3.Text));
            if (use < pdDate)
            {
                DisplayMessage.ShowMessage(2, "Use date cannot be less than purchase date.", "");
                return;
            }
        }

        if (!Conversion.C.IsEmpty(txtDtB4.Text))
        {
            DateTime use = Conversion.C.Date(Conversion.C.FormatDate(txtDtB4.Text));
            if (use < pdDate)
            {
                DisplayMessage.ShowMessage(2, "Use date cannot be less than purchase date.", "");
                return;
            }
        }
        
        hdnIsUpdate.Value = "1";
        UpdateValues();
        LoadAssetCR(Conversion.C.Int(Conversion.C.Str(ViewState["assetDetailId"])));
    }
    /// <summary>
    /// Writes the first cost and default rate rows for each book. Returns 1 at once when the cost
    /// box is locked and 0 when there is no record id. With three books, the cost array gets 4
    /// slots and the rate array 3; every book gets the same cost, use date and currency values,
    /// accumulated depreciation 0 and default flags, and the extra cost slot is "Book1".
    /// </summary>
    public int AddValues()
    {
        if (txtAstCost.Enabled == false) return 1;

        id = ViewState["assetDetailId"].Int();
        if (id <= 0)
            return 0;

        FamsData FasBll = (FamsData)GetInstance.GetClass("AssetCostRates");
        DataTable dt = FasBll.SelectData("Book");
        FieldNames.AssetCost[] objAssetCost = new FieldNames.AssetCost[dt.Rows.Count + 1];

        FieldNames.AssetRates[] objAssetRates = new FieldNames.AssetRates[dt.Rows.Count];


        for (int i = 0; i < dt.Rows.Count; i++)
        {

            objAssetCost[i] = new FieldNames.AssetCost();
            objAssetRates[i] = new FieldNames.AssetRates();

            // Each book needs a period covering the purchase date; if any book has none, a message
            // is shown and nothing is written.
            if ((objAssetRates[i].Period_Fid = getPeriod(dt.Rows[i]["book_fid"].Str(), 0, txtDPurchaseDate.Text)) == 0)
            {
                DisplayMessage.ShowMessage(2, "No periods defined in period master for the purchase date.", "");

                return 0;
            }

            objAssetCost[i].Book_Fid = dt.Rows[i]["book_fid"].Str();
            objAssetRates[i].Book_Fid = dt.Rows[i]["book_fid"].Str();
            objAssetCost[i].Cost = txtAstCost.Text.Dbl();
            objAssetCost[i].UseDate = txtUse.Text;
            objAssetCost[i].AccDep = 0;
            objAssetCost[i].AssetDetail_Fid = id;
            objAssetCost[i].ResidualType = "=";

            objAssetCost[i].CurrencyID = 0;
            if (Users.EnableCurrency)
            {
                objAssetCost[i].CurrencyID = ddlCurrency.SelectedValue.Int();
            }
            objAssetCost[i].AstValue = txtCost.Text.Dbl();
            objAssetCost[i].AstExRate = txtEx.Text.Dbl();
            objAssetRates[i].AssetDetail_Fid = id;
            objAssetRates[i].DefaultDepRate = 1;
            objAssetRates[i].DepMethod_Fid = "0";
            objAssetRates[i].DepRate = 0;
            objAssetRates[i].AddlDepRate = 0;
            objAssetRates[i].DefaultShift = 1;
            objAssetRates[i].DefaultWriteOff = 1;
            objAssetRates[i].DoubleDepRate = 0;
            objAssetRates[i].ShiftApplicable = 0;
            objAssetRates[i].TripleDepRate = 0;
            objAssetRates[i].WriteOffBelowLimit = 0;
            objAssetRates[i].WriteOffWdvPercent = 0;
            objAssetRates[i].WriteOffWdvPercentForSlmOnly = 0;
            objAssetRates[i].Default180 = 1;
            objAssetRates[i].Days180 = 0;
            objAssetRates[i].LessThan180Rate = 0;
        }

        // When at least one book exists, the last cost slot copies the first book's values under
        // "Book1" and has no matching rate entry.
        if (objAssetCost[0] != null)
        {
            objAssetCost[dt.Rows.Count] = new FieldNames.AssetCost();
            objAssetCost[dt.Rows.Count].Cost = objAssetCost[0].Cost;
            objAssetCost[dt.Rows.Count].UseDate = objAssetCost[0].UseDate;
            objAssetCost[dt.Rows.Count].AccDep = 0;
            objAssetCost[dt.Rows.Count].Book_Fid = "Book1";
            objAssetCost[dt.Rows.Count].AssetDetail_Fid = id;
            objAssetCost[dt.Rows.Count].ResidualType = "=";
            objAssetCost[dt.Rows.Count].CurrencyID = objAssetCost[0].CurrencyID;
            objAssetCost[dt.Rows.Count].AstValue = objAssetCost[0].AstValue;
            objAssetCost[dt.Rows.Count].AstExRate = objAssetCost[0].AstExRate;
        }

        Hashtable ht = new Hashtable();

        ht["AssetCost"] = objAssetCost;
        ht["AssetRates"] = objAssetRates;
        // AddMode is "1" only when the page was opened to add a record.
        if (Request.QueryString["type"] == "A")
        {
            ht["AddMode"] = "1";
        }
        else
        {
            ht["AddMode"] = "0";
        }
        FamsData FMS = (FamsData)GetInstance.GetClass("AssetCostRates");
        return FMS.InsertData(ht);
    }

    /// <summary>
    /// Looks up the period id for a book and date, using the "new" query for dep of 0 or less and
    /// "old" otherwise; a null result gives 0, which callers treat as "no period".
    /// </summary>
    public int getPeriod(string bookid, double dep, string date)
    {
        FamsData fData = (FamsData)GetInstance.GetClass("MstPeriods");
        String strqry = "";
        if (dep <= 0)
        {
            strqry = "new|" + date + "|" + bookid;
        }
        else
        {
            strqry = "old|" + date + "|" + bookid;
        }
        Object obj = fData.SelectObject(strqry);
        if (obj == null)
            return 0;
        return Convert.ToInt32(obj);
    }


    /// <summary>
    /// Reads the rates tab back into four-slot cost and rate arrays. Slot x from 1 to 3 holds Book2
    /// to Book4 from tblValues column x, and grid row x fills rate slot x + 1. Cost slot 0 is
    /// Book1, copied from slot 1, with its accumulated depreciation taken from txtItAccr when IT
    /// details are on. Everything is sent with AddMode "0", and an audit entry lists the values
    /// written.
    /// </summary>
    public int UpdateValues()
    {
        var intresult = 0;

        id = ViewState["assetDetailId"].Int();
        if (id <= 0)
            return 0;

        FieldNames.AssetCost[] objAssetCost = new FieldNames.AssetCost[4];
        FieldNames.AssetRates[] objAssetRates = new FieldNames.AssetRates[4];

        FamsData FasBll = (FamsData)GetInstance.GetClass("AssetCostRates");
        string[] bookArr=new string[4];
         bookArr[0]="Book1";
         bookArr[1]="Book2";
         bookArr[2]="Book3";
         bookArr[3]="Book4";

          string etfDetails = "";

        etfDetails = etfDetails + "Cost Details \r\n";

            for (int x = 1; x < 4; x++)
            {
                // Hidden columns, hidden by LoadCRData for books that do not exist, are skipped
                // and their slots stay null.
                if (tblValues.Rows[1].Cells[x].Visible == true)
                {
                    objAssetCost[x] = new FieldNames.AssetCost();
                    objAssetRates[x] = new FieldNames.AssetRates();
                    
                    objAssetCost[x].Book_Fid = bookArr[x];
                    objAssetRates[x].Book_Fid = bookArr[x];

                    objAssetCost[x].AssetDetail_Fid = id;
                    objAssetRates[x].AssetDetail_Fid = id;

                    objAssetRates[x].Period_Fid = ((DropDownList)tblValues.Rows[1].Cells[x].FindControl("ddlPB" + (x + 1))).SelectedValue.Int();
                    objAssetCost[x].UseDate = ((TextBox)tblValues.Rows[2].Cells[x].FindControl("txtDtB" + (x + 1))).Text;
                    objAssetCost[x].Cost = ((TextBox)tblValues.Rows[3].Cells[x].FindControl("txtACB" + (x + 1))).Text.Dbl();
                    objAssetCost[x].AccDep = ((TextBox)tblValues.Rows[4].Cells[x].FindControl("txtDepB" + (x + 1))).Text.Dbl();
                    objAssetRates[x].DefaultDepRate = ((CheckBox)tblValues.Rows[5].Cells[x].FindControl("chkB" + (x + 1))).Checked ? 1 : 0;

                    objAssetRates[x].DepMethod_Fid = ((DropDownList)tblValues.Rows[6].Cells[x].FindControl("ddlMB" + (x + 1))).SelectedValue;
                    objAssetRates[x].DepRate = ((TextBox)tblValues.Rows[7].Cells[x].FindControl("txtRateB" + (x + 1))).Text.Dbl();

                    objAssetCost[x].IsnotProrata = ((CheckBox)tblValues.Rows[8].Cells[x].FindControl("chkPRB" + (x + 1))).Checked ? 1 : 0;
                    objAssetCost[x].ResidualValue = ((TextBox)tblValues.Rows[4].Cells[x].FindControl("txtResidualValue" + (x + 1))).Text.Dbl();
                    objAssetCost[x].ResidualType = ((DropDownList)tblValues.Rows[6].Cells[x].FindControl("ddlResidualType" + (x + 1))).SelectedValue;
                    etfDetails = etfDetails + " Book :" + bookArr[x];

                    etfDetails = etfDetails + ",Period  :" + ((DropDownList)tblValues.Rows[1].Cells[x].FindControl("ddlPB" + (x + 1))).SelectedItem.Text;
                    etfDetails = etfDetails + ",Use Date :" + ((TextBox)tblValues.Rows[2].Cells[x].FindControl("txtDtB" + (x + 1))).Text;
                    etfDetails = etfDetails + ",Cost Cenvet :" + ((TextBox)tblValues.Rows[3].Cells[x].FindControl("txtACB" + (x + 1))).Text;
                    etfDetails = etfDetails + ",Acc Dep :" + ((TextBox)tblValues.Rows[4].Cells[x].FindControl("txtDepB" + (x + 1))).Text;

                    etfDetails = etfDetails + ",Default Depreciation applicable :" + ((CheckBox)tblValues.Rows[5].Cells[x].FindControl("chkB" + (x + 1))).Checked;
                    etfDetails = etfDetails + ",Depr. method :" + ((DropDownList)tblValues.Rows[6].Cells[x].FindControl("ddlMB" + (x + 1))).SelectedItem.Text;
                    etfDetails = etfDetails + ",Depr. rate :" + ((TextBox)tblValues.Rows[7].Cells[x].FindControl("txtRateB" + (x + 1))).Text;

                    etfDetails = etfDetails + ",Is not on prorata basis :" + ((CheckBox)tblValues.Rows[8].Cells[x].FindControl("chkPRB" + (x + 1))).Checked;
                    etfDetails = etfDetails + ",Residual Value:" + ((TextBox)tblValues.Rows[7].Cells[x].FindControl("txtResidualValue" + (x + 1))).Text;
                    etfDetails = etfDetails + ",Residual Type:" + ((DropDownList)tblValues.Rows[6].Cells[x].FindControl("ddlResidualType" + (x + 1))).SelectedItem.Text;

                }

            }


            etfDetails = etfDetails + "\r\n Rates Details \r\n";
            // Grid rows are assumed to follow the book columns in order, since row 0 writes to
            // rate slot 1 (Book2).
            for (int x = 0; x < dgData.Items.Count; x++)
            {

                GridDataItem dItem = dgData.Items[x];
                CheckBox chkDefShift = (CheckBox)dItem.Cells[3].FindControl("chkDefShift");
                CheckBox chkShift = (CheckBox)dItem.Cells[4].FindControl("chkShift");
                RadNumericTextBox doubleshift = (RadNumericTextBox)dItem.Cells[5].FindControl("txtdoubleshift");
                RadNumericTextBox tripleshift = (RadNumericTextBox)dItem.Cells[6].FindControl("txttripleshift");

                CheckBox chkDefWriteoff = (CheckBox)dItem.Cells[7].FindControl("chkDefWriteoff");

                RadNumericTextBox Writeoffbelowlimit = (RadNumericTextBox)dItem.Cells[8].FindControl("txtwriteoffbelowlimit");
                RadNumericTextBox Writeoffwdvpercent = (RadNumericTextBox)dItem.Cells[9].FindControl("txtwriteoffwdvpercent");
                CheckBox WDvSlmOnly = (CheckBox)dItem.Cells[10].FindControl("chkWdv");

                RadNumericTextBox Addratefor180 = (RadNumericTextBox)dItem.Cells[11].FindControl("txtaddldeprate");

                CheckBox chkDef180 = (CheckBox)dItem.Cells[12].FindControl("chkDef180");

                CheckBox chkDays = (CheckBox)dItem.Cells[13].FindControl("chkDays");


                RadNumericTextBox lessthan180rate = (RadNumericTextBox)dItem.Cells[14].FindControl("txtlessthan180rate");


                objAssetRates[x + 1].AddlDepRate = Conversion.C.Dbl(Addratefor180.Text);

                objAssetRates[x + 1].DefaultShift = Conversion.C.Int((chkDefShift.Checked == true) ? (1) : (0));
                objAssetRates[x + 1].DefaultWriteOff = Conversion.C.Int((chkDefWriteoff.Checked == true) ? (1) : (0));
                objAssetRates[x + 1].DoubleDepRate = Conversion.C.Dbl(doubleshift.Text);

                objAssetRates[x + 1].ShiftApplicable = chkShift.Checked ? 1 : 0;

                objAssetRates[x + 1].TripleDepRate = Conversion.C.Dbl(tripleshift.Text);

                objAssetRates[x + 1].WriteOffBelowLimit = Conversion.C.Dbl(Writeoffbelowlimit.Text);

                objAssetRates[x + 1].WriteOffWdvPercent = Conversion.C.Dbl(Writeoffwdvpercent.Text);

                objAssetRates[x + 1].WriteOffWdvPercentForSlmOnly = WDvSlmOnly.Checked ? 1 : 0;
                objAssetRates[x + 1].Default180 = Conversion.C.Int((chkDef180.Checked == true) ? (1) : (0));
                objAssetRates[x + 1].Days180 = chkDays.Checked ? 1 : 0;

                objAssetRates[x + 1].LessThan180Rate = Conversion.C.Dbl(lessthan180rate.Text);


                etfDetails = etfDetails + " Book :" + dItem.Cells[2].Text;
                etfDetails = etfDetails + ", Default Shift :" + chkDefShift.Checked;
                etfDetails = etfDetails + ", Shift Applicable :" + chkShift.Checked;

                etfDetails = etfDetails + ", Double shift Dep. Rate :" + doubleshift.Text;

                etfDetails = etfDetails + ", Triple shift Dep. Rate :" + tripleshift.Text;
                etfDetails = etfDetails + ", Default Writeoff :" + chkDefWriteoff.Checked;
                etfDetails = etfDetails + ", Writeoff Below limit :" + Writeoffbelowlimit.Text;
                etfDetails = etfDetails + ", Writeoff WDV % :" + Writeoffwdvpercent.Text;
                etfDetails = etfDetails + ", writeoff wdv % For SLM Only :" + WDvSlmOnly.Checked;

                etfDetails = etfDetails + ", Additional Dep. Rate :" + Addratefor180.Text;
                etfDetails = etfDetails + ", Default 180:" + chkDef180.Checked;
                etfDetails = etfDetails + ", 180 Days :" + chkDays.Checked;
                etfDetails = etfDetails + ", Less than 180 rate :" + lessthan180rate.Text;

            }

            // Book1 cost copies Book2's cost, use date, residual settings and prorata flag.
            objAssetCost[0] = new FieldNames.AssetCost();
            objAssetCost[0].Cost = objAssetCost[1].Cost;
            objAssetCost[0].UseDate = objAssetCost[1].UseDate;
            if (Users.ItDeprDetails)
            {
                objAssetCost[0].AccDep = txtItAccr.Text.Dbl();
            }
            else
            {
                objAssetCost[0].AccDep = objAssetCost[1].AccDep;
            }
            objAssetCost[0].Book_Fid = bookArr[0];
            objAssetCost[0].AssetDetail_Fid = id;
            objAssetCost[0].ResidualType = objAssetCost[1].ResidualType;
            objAssetCost[0].ResidualValue = objAssetCost[1].ResidualValue;
            objAssetCost[0].IsnotProrata = objAssetCost[1].IsnotProrata;

            Hashtable ht = new Hashtable();

            ht["AssetCost"] = objAssetCost;
            ht["AssetRates"] = objAssetRates;
            ht["AddMode"] = "0";

            intresult = FasBll.InsertData(ht);

            if (intresult > 0)
            {
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Asset";
                htTrack["typem"] = "Asset Details";
                htTrack["modnum"] = "07";
                htTrack["modtype"] = "Updated";
                htTrack["typecode"] = txtDAssetCode.Text + "- Asset Rates";
                htTrack["typename"] = "'" + txtDAssetCode.Text.Replace("'", "''") + "- Asset Rates'";
                htTrack["typedescription"] = etfDetails;
                htTrack["entityid"] = id.Int();
                htTrack["tracktype"] = "update";

                FamsData FMS1 = (FamsData)GetInstance.GetClass("TrackChanges");
                FMS1.InsertData(htTrack);
            }
            return intresult;
    }
    #endregion
    /// <summary>
    /// Saves the other-details tab under the "OtherDetails" key to the table getTableName picks,
    /// passing the workflow status. On success it writes an audit entry and moves to the voucher
    /// tab.
    /// </summary>
    protected void btnOtherDetailsSubmit_Click(object sender, EventArgs e)
    {
        FamsData FasBll = (FamsData)GetInstance.GetClass("MstAssetDetails");

        FieldNames.AssetDetails objAssetDetail = new FieldNames.AssetDetails();

        objAssetDetail.AssetDetial_Pid = ViewState["assetDetailId"].Int();
        objAssetDetail.BrandName = txtOBrand.Text;
        objAssetDetail.DocDate = txtODocDate.Text;
        objAssetDetail.ChassisNo = txtOChassisNo.Text;
        objAssetDetail.Color = txtOColor.Text;
        objAssetDetail.DocNo = txtODocNo.Text;
        objAssetDetail.MadeOf = txtOMade.Text;
        objAssetDetail.ModelNo = txtOModelNo.Text;
        objAssetDetail.SerialNo = txtOSerialNo.Text;
        objAssetDetail.Shape = txtOShape.Text;
        objAssetDetail.Size = txtOSize.Text;
        objAssetDetail.WarrantyUpto = txtOWarrantyUpto.Text;
        objAssetDetail.AssetVendor_Fid = ddlOVendor.SelectedValue.Int();
        objAssetDetail.Manufacturer_Fid = Convert.ToInt32(ddlOManufacturer.SelectedValue);
        objAssetDetail.ManufacturingDate = txtOManufacturingDate.Text;
        objAssetDetail.WarrantyType = ddlOWarranty.SelectedValue;
        int i = 0;


        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Asset";
        htTrack["typem"] = "Asset Details";
        htTrack["modnum"] = "07";
        htTrack["modtype"] = "Updated";
        htTrack["typecode"] = txtDAssetCode.Text + "- Other details";
        htTrack["typename"] = "'" + txtDAssetCode.Text.Replace("'", "''") + "- Other details'";
        htTrack["typedescription"] = "Vendor Name :" + ddlOVendor.SelectedItem.Text + ", Manufacturer Name :" + ddlOManufacturer.SelectedItem.Text + ",Manufacturer date : " +
                   txtOManufacturingDate.Text + ", Serial No:" + txtOSerialNo.Text + ",  Model No:" + txtOModelNo.Text + ", Chassis No :" + txtOChassisNo.Text + ", Document No :" + txtODocNo.Text + 
                   ", Doc. Date :" + txtODocDate.Text + ", Type Of warranty :" + ddlOWarranty.SelectedItem.Text + ", Warranty upto: " + txtOWarrantyUpto.Text + ", Size:" + txtOSize.Text + ", Color: "
                   + txtOColor.Text + ", Shape :" + txtOShape.Text + ", Brand Name : " + txtOBrand.Text + ",Made Of :" + txtOMade.Text;


        htTrack["entityid"] = objAssetDetail.AssetDetial_Pid.Int();
        htTrack["tracktype"] = "update";

        Hashtable ht = new Hashtable();
        ht["OtherDetails"] = objAssetDetail;
        ht["TableName"] = getTableName();
        ht["WfStatus"] = ViewState["WfStatus"].Str();
        i = FasBll.InsertData(ht);
        if (i > 0)
        {
            hdnIsUpdate.Value = "1";
            FamsData FMS1 = (FamsData)GetInstance.GetClass("TrackChanges");
            FMS1.InsertData(htTrack);
            imgVoucher_Click(imgVoucher, new ImageClickEventArgs(0, 0));
        }
    }

    #region "MisellaneousDetails"
    /// <summary>
    /// Sends every user-defined field row of the grid three times: first with mode "I", then "U",
    /// then "D". With 2 rows the array holds 6 entries: slots 0 and 1 insert, 2 and 3 update, 4 and
    /// 5 delete.
    /// </summary>
    protected void btnMisellaneousSubmit_Click(object sender, EventArgs e)
    {

        id = Convert.ToInt32(ViewState["assetDetailId"].ToString());
        FieldNames.UdfDetails[] objudfdetails = new FieldNames.UdfDetails[dgUdf.Items.Count * 3];
        for (int i = 0; i < dgUdf.Items.Count; i++)
        {
            GridItem item = dgUdf.Items[i];
            String udfvalue = ((TableRow)item).Cells[4].Text;
            objudfdetails[i] = new FieldNames.UdfDetails();
            objudfdetails[i].AssetDetail_Fid = id;
            // The field id is the number after the first eight characters of the cell text in
            // column 4.
            objudfdetails[i].Udf_Fid = udfvalue.Substring(8).Int();
            objudfdetails[i].Data = ((TableRow)item).Cells[3].Text;
            objudfdetails[i].Field = ((TableRow)item).Cells[2].Text;
            objudfdetails[i].Mode = "I";
        }
        int l = dgUdf.Items.Count;
        for (int i = 0; i < dgUdf.Items.Count; i++)
        {

            GridItem item = dgUdf.Items[i];
            String udfvalue = ((TableRow)item).Cells[4].Text;
            objudfdetails[i + l] = new FieldNames.UdfDetails();
            objudfdetails[i + l].AssetDetail_Fid = id;
            objudfdetails[i + l].Udf_Fid = udfvalue.Substring(8).Int();
            objudfdetails[i + l].Data = ((TableRow)item).Cells[3].Text;
            objudfdetails[i + l].Field = ((TableRow)item).Cells[2].Text;
            objudfdetails[i + l].Mode = "U";
        }
        l = dgUdf.Items.Count * 2;
        for (int i = 0; i < dgUdf.Items.Count; i++)
        {

            GridItem item = dgUdf.Items[i];
            String udfvalue = ((TableRow)item).Cells[4].Text;
            objudfdetails[i + l] = new FieldNames.UdfDetails();
            objudfdetails[i + l].AssetDetail_Fid = id;
            objudfdetails[i + l].Udf_Fid = udfvalue.Substring(8).Int();
            objudfdetails[i + l].Data = ((TableRow)item).Cells[3].Text;
            objudfdetails[i + l].Field = ((TableRow)item).Cells[2].Text;
            objudfdetails[i + l].Mode = "D";
        }
        FamsData Famsbll = (FamsData)GetInstance.GetClass("MstAssetUdf");
        int l1 = Famsbll.InsertData(objudfdetails);
        if (l1 > 0)
        {
            dgUdf.Rebind();
        }
    }
    #endregion
    #region "Epcg"
    /// <summary>
    /// Saves the EPCG tab for the current record in one "SaveEPCG" call; the certificate flag is
    /// the Int() of the Yes radio button, and the save result is not checked.
    /// </summary>
    protected void btnEpcg_Click(object sender, EventArgs e)
    {
        Hashtable htparams = new Hashtable();
        htparams["Type"] = "SaveEPCG";
        htparams["isepcg"] = ddlIsEpcg.SelectedValue;
        htparams["licenseno"] = txtLicense.Text;
        htparams["purchaseprice"] = txtPurchasePrice.Text.Dbl();
        htparams["dutysaved"] = txtDutySaved.Text.Dbl();
        htparams["dutypaid"] = txtDutyPaid.Text.Dbl();
        htparams["obligationfactor"] = txtFactor.Text.Dbl();
        htparams["totalyears"] = txtPeriod.Text.Int();
        htparams["exportproduct"] = txtExportGoods.Text;
        htparams["installedat"] = ddlInstall.SelectedValue;
        htparams["address"] = txtEpcgAddress.Text;
        htparams["hascertificate"] = rdoExciseYes.Checked.Int();
        htparams["ID"] = ViewState["assetDetailId"].Int();
        htparams["totalobligation"] = txtTotalObl.Text.Dbl();
        FamsData FMS = (FamsData)GetInstance.GetClass("EPCG");
        FMS.InsertData(htparams);
    }
    #endregion
    #region "Button events"

    /// <summary>
    /// Sends the chosen workflow action, remark, checker id and the maker id and previous status
    /// that LoadData stored in ViewState; on success hdnWfAction is set to "1".
    /// </summary>
    protected void btnWF_Submit_Click(object sender, EventArgs e)
    {
        Hashtable htparams = new Hashtable();
        htparams["Type"] = "WFStatusUpdate";
        htparams["entityID"] = ViewState["assetDetailId"].Int();
        htparams["prevStatusID"] = ViewState["prevStatusID"].Int();
        htparams["wfStatus"] = ddlWF_Action.SelectedValue;
        htparams["remarks"] = txtWF_Remark.Text;
        htparams["checkerID"] = Users.UserId;
        htparams["makerID"] = ViewState["MakerID"].Int();
        htparams["entityType"] = "ASSET";

        FamsData famsObj = (FamsData)GetInstance.GetClass("MstAssetDetails");
        if (famsObj.UpdateData(htparams) > 0)
        {
            ActionMessage2.ShowSuccess("Status successfully set.");
            hdnWfAction.Value = "1";
        }
        else
        {
            ActionMessage2.ShowSuccess("There was an error while processing the request.");
        }
    }

    /// <summary>
    /// Rebinds the lookup lists and resets their default selections.
    /// </summary>
    protected void btnAsset_Click(object sender, EventArgs e)
    {
            FamsData DFs1 = (FamsData)GetInstance.GetClass("LoadDdl");
            LoaddDdl(DFs1);
            DefaultLoadDdl();

    }

    #endregion

    #region "tabclickevents"
    protected void imgAssetDetails_Click(object sender, EventArgs e)
    {
        ViewState["pos"] = 0;
        mviewMain.ActiveViewIndex = 0;
    }

    /// <summary>
    /// The rates tab blanks and locks the per-book use dates for "wip" assets and unlocks them for
    /// any other type.
    /// </summary>
    protected void imgAssetRates_Click(object sender, EventArgs e)
    {
        ViewState["pos"] = 1;
        mviewMain.ActiveViewIndex = 1;
        if (ddlDAssetType.SelectedItem.Value == "wip")
        {
            txtDtB2.Text = "";
            txtDtB3.Text = "";
            txtDtB4.Text = "";
            txtDtB2.Enabled = false;
            txtDtB3.Enabled = false;
            txtDtB4.Enabled = false;
        }
        else
        {
            txtDtB2.Enabled = true;
            txtDtB3.Enabled = true;
            txtDtB4.Enabled = true;
        }
    }
    protected void imgVoucher_Click(object sender, EventArgs e)
    {
        ViewState["pos"] = 3;
        mviewMain.ActiveViewIndex = 3;
    }

    protected void imgOther_Click(object sender, EventArgs e)
    {
        ViewState["pos"] = 2;
        mviewMain.ActiveViewIndex = 2;
    }

    protected void imgMiscellaneous_Click(object sender, EventArgs e)
    {
        ViewState["pos"] = 4;
        mviewMain.ActiveViewIndex = 4;
    }

    protected void imgEpcg_Click(object sender, EventArgs e)
    {
        ViewState["pos"] = 5;
        mviewMain.ActiveViewIndex = 5;
    }
    #endregion

    #region "Next/Previous clicks"
    protected void btnPrev_Click(object sender, EventArgs e)
    {
        // Moves one tab back unless already on the first tab at position 0.
        int pos = Conversion.C.Int(ViewState["pos"]);
        if (pos > 0)
        {
            ViewState["pos"] = pos - 1;
            mviewMain.ActiveViewIndex = pos - 1;
        }
    }
    protected void btnNext_Click(object sender, EventArgs e)
    {
        // Moves one tab forward unless already on the last tab at position 5.
        int pos = Conversion.C.Int(ViewState["pos"]);
        if (pos < 5)
        {
            ViewState["pos"] = pos + 1;
            mviewMain.ActiveViewIndex = pos + 1;
        }
    }
    #endregion

    /// <summary>
    /// Runs when the active view changes. Prev is disabled on position 0 and Next on position 5,
    /// and the tab link id goes into hdnCss. Each tab then loads its own data: rates through
    /// LoadAssetCR, vouchers and user fields through their grids, and EPCG through LoadEpcgData.
    /// The other-details tab gets image and attachment buttons that carry the record id and page
    /// type.
    /// </summary>
    protected void mviewMain_ActiveViewChanged(object sender, EventArgs e)
    {
        ViewState["sort"] = "";
        int pos = Conversion.C.Int(ViewState["pos"]);
        btnPrev.Enabled = true;
        btnNext.Enabled = true;
            if (pos == 0) btnPrev.Enabled = false; else if (pos == 5) btnNext.Enabled = false;
        if (mviewMain.ActiveViewIndex == 0)
        {
            hdnCss.Value = "ctl00_ContentPlaceHolder1_imgAssetDetails";
        }

        else if (mviewMain.ActiveViewIndex == 1)
        {
            hdnCss.Value = "ctl00_ContentPlaceHolder1_imgAssetRates";
            LoadAssetCR(Conversion.C.Int(Conversion.C.Str(ViewState["assetDetailId"])));

        }
        else if (mviewMain.ActiveViewIndex == 3)
        {
            hdnCss.Value = "ctl00_ContentPlaceHolder1_imgVoucher";
            dgVoucher.Rebind();
        }
        else if (mviewMain.ActiveViewIndex == 2)
        {


            hdnCss.Value = "ctl00_ContentPlaceHolder1_imgOther";
            btnImages.Attributes.Add("onclick","return ShowImages('"+ ViewState["assetDetailId"].ToString() +"','"+ Request.QueryString["type"] +"');");
            btnAttachments.Attributes.Add("onclick","return ShowAttachments('"+  ViewState["assetDetailId"].ToString() +"','"+ Request.QueryString["type"] +"');");

        }
        else if (mviewMain.ActiveViewIndex == 4)
        {

            hdnCss.Value = "ctl00_ContentPlaceHolder1_imgMiscellaneous";
            dgUdf.Rebind();
        }
        else if (mviewMain.ActiveViewIndex == 5)
        {
            hdnCss.Value = imgEpcg.ClientID;
            LoadEpcgData();
        }
    }

    /// <summary>
    /// Generates an automatic asset code from the numbering settings that match the selected block,
    /// location, cost centre, custodian, department, category, subcategory and group. Nothing
    /// happens when chkBlank is checked or no settings row comes back, and a manual code
    /// ("AutoAsset" not "Y") just unlocks the box.
    /// </summary>
    public void LoadAssetCode()
    {
            if (chkBlank.Checked == true)
            {
                return;
            }
            DAL.DataTier dotier = new DAL.DataTier();

            FamsData FasBll = (FamsData)GetInstance.GetClass("AssetCode");
            String s = "AssetCode|" + ViewState["assetid"];
            Hashtable htparams = new Hashtable();
            htparams["Type"] = "NewAssetCode";
            htparams["BlockID"] = Conversion.C.Int(ddlBlockName.SelectedValue);
            htparams["LocID"] = Conversion.C.Int(ddlLocation.SelectedValue);
            htparams["CostID"] = Conversion.C.Int(ddlCostCenter.SelectedValue);
            htparams["CustID"] = Conversion.C.Int(ddlCustodian.SelectedValue);
            htparams["DeptID"] = Conversion.C.Int(ddlDepartment.SelectedValue);
            htparams["CatID"] = Conversion.C.Int(ddlAssetCat.SelectedValue);
            htparams["SubCatID"] = Conversion.C.Int(ddlSub.SelectedValue);
            htparams["GroupID"] = Conversion.C.Int(ddlAssetGroup.SelectedValue);
            DataTable tbl1 = FasBll.SelectData(htparams);
            if (tbl1.Rows.Count > 0)
            {
                ViewState["autogenerate"] = Conversion.C.Str(tbl1.Rows[0]["AutoAsset"]);
                if (Conversion.C.Str(tbl1.Rows[0]["AutoAsset"]) == "Y")
                {
                    int width = Conversion.C.Int(Conversion.C.Str(tbl1.Rows[0]["width"]));
                    int startNumber = Conversion.C.Int(tbl1.Rows[0]["startnumberwith"]);
                    int catNumber = Conversion.C.Int(tbl1.Rows[0]["categorynumber"]);
                    string prefillwithzero = Conversion.C.Str(tbl1.Rows[0]["prefillwithzero"]);
                    string prefix = ReplaceParams("prefixmain", tbl1);
                    string suffix = ReplaceParams("suffixmain", tbl1);

                    // The last used number is fetched for the date-free prefix and suffix, and for
                    // the selected category when a category number is set.
                    s = "MainCode|" + prefillwithzero + "|" + ReplaceDates(prefix, "") + "|" + ReplaceDates(suffix, "") + "|" + (catNumber > 0 ? Conversion.C.Int(ddlAssetCat.SelectedValue) : 0);
                    DataTable Code1 = FasBll.SelectData(s);

                    // The next number is the last one plus 1, unless the start number or category
                    // number is larger. Last 41 with start 1 gives "42"; last 41 with start 100
                    // gives "100".
                    int str = Conversion.C.Int(Code1.Rows[0]["code"]);
                    string newCode = Convert.ToString(str + 1);
                    if (startNumber > str + 1)
                    {
                        newCode = startNumber.Str();

                    }
                    if (catNumber > 0 && catNumber > str + 1)
                    {

                        newCode = catNumber.Str();
                    }

                    int strLength = newCode.Length;
                    // The fill text is put in front until the code reaches the width: "42" with
                    // fill "0" and width 5 becomes "00042". The whole fill text is added each
                    // time, so a longer fill can pass the width.
                    if (Convert.ToString(tbl1.Rows[0]["prefillwithzero"]) != "")
                    {
                        for (int i = 0; i < width; i++)
                        {
                            if (strLength < width)
                            {
                                newCode = Convert.ToString(tbl1.Rows[0]["prefillwithzero"]) + newCode;
                                strLength = newCode.Length;
                            }
                        }
                    }
                    string strAssCode = "";
                    string strAssCode1 = "";

                    // A missing purchase date puts "?" in the code, which blocks the insert later.
                    // A missing use date instead leaves the AutoAssetCodeUseDate markers in place.
                    strAssCode = ReplacePurchaseDates(prefix, txtDPurchaseDate.Text == "" ? "?" : txtDPurchaseDate.Text);
                    strAssCode = ReplaceUseDates(strAssCode, txtUse.Text == "" ? AssetCodeGen.AutoAssetCodeUseDate : txtUse.Text);

                    strAssCode1 = ReplacePurchaseDates(suffix, txtDPurchaseDate.Text == "" ? "?" : txtDPurchaseDate.Text);
                    strAssCode1 = ReplaceUseDates(strAssCode1, txtUse.Text == "" ? AssetCodeGen.AutoAssetCodeUseDate : txtUse.Text);

                    txtDAssetCode.Text = strAssCode + newCode + strAssCode1;
                    // ViewState["AssetCode"] keeps the code with every date token removed; the
                    // details submit uses it as AssetCodeNoDate and compares it with the entered
                    // code for AcBrief.
                    ViewState["AssetCode"] = ReplaceDates(prefix, "") + newCode + ReplaceDates(suffix, "");
                    txtDAssetCode.Enabled = false;
                }
                else
                {
                    txtDAssetCode.Enabled = true;
                }
            }
            else {
                return;
            }
            if (chkAppend.Checked && hplParent.Text != "")
            {
                // With a parent chosen, the part of its link text before the first ":", trimmed, becomes
                // the prefix before "/".
                string pAssetcode = HttpUtility.HtmlDecode(hplParent.Text);
                pAssetcode = pAssetcode.Split(':')[0].Trim();
                txtDAssetCode.Text = pAssetcode + "/" + txtDAssetCode.Text;
            }
    }


    /// <summary>
    /// Replaces the bracketed code tokens in the named column of the first settings row with that
    /// row's code values, using "?" for any empty value. A prefix "[LOCATION_CODE]-" becomes "HQ-"
    /// for code "HQ", or "?-" when the location has no code.
    /// </summary>
    public string ReplaceParams(string column, DataTable dtCode)
    {
        DataRow drFilters = dtCode.Rows[0];

        return Conversion.C.Str(drFilters[column])
                .Replace("[BLOCK_CODE]", Conversion.C.IsEmpty(drFilters["BLOCK_CODE"]) ? "?" : Conversion.C.Str(drFilters["BLOCK_CODE"]))
                .Replace("[CATEGORY_CODE]", Conversion.C.IsEmpty(drFilters["CATEGORY_CODE"]) ? "?" : Conversion.C.Str(drFilters["CATEGORY_CODE"]))
                .Replace("[LOCATION_CODE]", Conversion.C.IsEmpty(drFilters["LOCATION_CODE"]) ? "?" : Conversion.C.Str(drFilters["LOCATION_CODE"]))
                .Replace("[COSTCENTER_CODE]", Conversion.C.IsEmpty(drFilters["COSTCENTER_CODE"]) ? "?" : Conversion.C.Str(drFilters["COSTCENTER_CODE"]))
                .Replace("[CUSTODIAN_CODE]", Conversion.C.IsEmpty(drFilters["CUSTODIAN_CODE"]) ? "?" : Conversion.C.Str(drFilters["CUSTODIAN_CODE"]))
                .Replace("[DEPARTMENT_CODE]", Conversion.C.IsEmpty(drFilters["DEPARTMENT_CODE"]) ? "?" : Conversion.C.Str(drFilters["DEPARTMENT_CODE"]))
                .Replace("[SUBCATEGORY_CODE]", Conversion.C.IsEmpty(drFilters["SUBCATEGORY_CODE"]) ? "?" : Conversion.C.Str(drFilters["SUBCATEGORY_CODE"]))
                .Replace("[GROUP_CODE]", Conversion.C.IsEmpty(drFilters["GROUP_CODE"]) ? "?" : Conversion.C.Str(drFilters["GROUP_CODE"]));
    }

    /// <summary>
    /// Replaces every purchase-date, financial-year and use-date token with the same text;
    /// LoadAssetCode passes "" to get a code without any dates.
    /// </summary>
    public string ReplaceDates(string code, string date)
    {
        code = code.Replace("[PURCHASEDATE_ddmmyyyy]", date)
            .Replace("[PURCHASEDATE_DAY]", date)
            .Replace("[PURCHASEDATE_ddMMMyyyy]", date)
            .Replace("[PURCHASEDATE_MONTH]", date)
            .Replace("[PURCHASEDATE_MONTHNAME]", date)
            .Replace("[PURCHASEDATE_YEAR]", date)
            .Replace("[PURCHASEDATE_YEAR2DIGIT]", date)
            .Replace("[PURCHASE_FY_YYYY]", date)
            .Replace("[PURCHASE_FY_YY]", date);

        code = code.Replace("[USEDATE_ddmmyyyy]", date)
            .Replace("[USEDATE_DAY]", date)
            .Replace("[USEDATE_ddMMMyyyy]", date)
            .Replace("[USEDATE_MONTH]", date)
            .Replace("[USEDATE_MONTHNAME]", date)
            .Replace("[USEDATE_YEAR]", date)
            .Replace("[USEDATE_YEAR2DIGIT]", date);

        return code;
    }


    /// <summary>
    /// An empty date or "?" puts that text in place of every purchase-date token. Otherwise the
    /// date is parsed through the data tier helper and tokens get day and month padded to two
    /// digits, month names, and four- or two-digit years. Brackets keep tokens distinct, so
    /// "[PURCHASEDATE_YEAR]" never matches inside "[PURCHASEDATE_YEAR2DIGIT]" and the order of the
    /// replacements does not matter. Financial-year tokens are filled by AssetCodeGen only when one
    /// is present.
    /// </summary>
    public string ReplacePurchaseDates(string code, string date)
    {
        if (date == "" || date == "?")
        {
            code = code.Replace("[PURCHASEDATE_ddmmyyyy]", date)
                .Replace("[PURCHASEDATE_DAY]", date)
                .Replace("[PURCHASEDATE_ddMMMyyyy]", date)
                .Replace("[PURCHASEDATE_MONTH]", date)
                .Replace("[PURCHASEDATE_MONTHNAME]", date)
                .Replace("[PURCHASEDATE_YEAR]", date)
                .Replace("[PURCHASEDATE_YEAR2DIGIT]", date)
                .Replace("[PURCHASE_FY_YYYY]", date)
                .Replace("[PURCHASE_FY_YY]", date);
            return code;
        }
        else
        {
            DateTime d = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date));
            code = code.Replace("[PURCHASEDATE_ddmmyyyy]", d.ToString("ddMMyyyy"))
                .Replace("[PURCHASEDATE_ddMMMyyyy]", d.ToString("ddMMMyyyy"))
                .Replace("[PURCHASEDATE_DAY]", d.Day.ToString().PadLeft(2, '0'))
                .Replace("[PURCHASEDATE_MONTH]", d.Month.ToString().PadLeft(2, '0'))
                .Replace("[PURCHASEDATE_MONTHNAME]", d.ToString("MMM")) 
                .Replace("[PURCHASEDATE_YEAR]", d.Year.ToString())
                .Replace("[PURCHASEDATE_YEAR2DIGIT]", d.ToString("yy"));
            if (code.Contains("[PURCHASE_FY_YYYY]") || code.Contains("[PURCHASE_FY_YY]"))
            {
                code = AssetCodeGen.ReplaceWithFinancialYear(code, date);
            }
            return code;
        }
    }

    /// <summary>
    /// Like ReplacePurchaseDates, but for use-date tokens. When the date equals
    /// AssetCodeGen.AutoAssetCodeUseDate, each token becomes a numbered "$UD1$" to "$UD7$" marker
    /// instead of a value.
    /// </summary>
    public string ReplaceUseDates(string code, string date)
    {
        if (date == "" || date == "?")
        {
            code = code.Replace("[USEDATE_ddmmyyyy]", date)
                .Replace("[USEDATE_DAY]", date)
                .Replace("[USEDATE_ddMMMyyyy]", date)
                .Replace("[USEDATE_MONTH]", date)
                .Replace("[USEDATE_MONTHNAME]", date)
                .Replace("[USEDATE_YEAR]", date)
                .Replace("[USEDATE_YEAR2DIGIT]", date);
            return code;
        }
        else if (date==AssetCodeGen.AutoAssetCodeUseDate)
        {
            code = code.Replace("[USEDATE_ddmmyyyy]", "$UD1$")
                .Replace("[USEDATE_DAY]", "$UD2$")
                .Replace("[USEDATE_ddMMMyyyy]", "$UD3$")
                .Replace("[USEDATE_MONTH]", "$UD4$")
                .Replace("[USEDATE_MONTHNAME]", "$UD5$")
                .Replace("[USEDATE_YEAR]", "$UD6$")
                .Replace("[USEDATE_YEAR2DIGIT]", "$UD7$");           
        }
        else
        {
            DateTime d = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date));
            code = code.Replace("[USEDATE_ddmmyyyy]", d.ToString("ddMMyyyy"))
                .Replace("[USEDATE_ddMMMyyyy]", d.ToString("ddMMMyyyy"))
                .Replace("[USEDATE_DAY]", d.Day.ToString().PadLeft(2, '0'))
                .Replace("[USEDATE_MONTH]", d.Month.ToString().PadLeft(2, '0'))
                .Replace("[USEDATE_MONTHNAME]", d.ToString("MMM"))
                .Replace("[USEDATE_YEAR]", d.Year.ToString())
                .Replace("[USEDATE_YEAR2DIGIT]", d.ToString("yy"));
        }
        return code;
    }

    protected void ddlDMeasurement_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Binds the asset type, inward type, ownership, unit, location, cost centre, block, custodian,
    /// department and group lists, always through a new "LoadDdl" instance rather than the one
    /// passed in. Defaults "head", "acq" and "own" are selected where those lists have rows. The
    /// asset user table is cached in ViewState for LoadAssetUser. The method always returns 1.
    /// </summary>
    public int LoaddDdl(FamsData FMS)
    {
        DataTable AssetTypeview = new DataTable();
        FMS = (FamsData)GetInstance.GetClass("LoadDdl");

        AssetTypeview = FMS.SelectData("AssetType");

        if (AssetTypeview.Rows.Count > 0)
        {
            ddlDAssetType.DataSource = AssetTypeview;
            ddlDAssetType.DataTextField = AssetTypeview.Columns["assettypename"].ToString();
            ddlDAssetType.DataValueField = AssetTypeview.Columns["assettype_pid"].ToString();
            ddlDAssetType.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlDAssetType.Items.Insert(0, li);
            ddlDAssetType.SelectedValue = "head";
        }

        AssetTypeview = FMS.SelectData("InwardTypes");

        if (AssetTypeview.Rows.Count > 0)
        {
            ddlDInwardType.DataSource = AssetTypeview;
            ddlDInwardType.DataTextField = AssetTypeview.Columns["inwardtypename"].ToString();
            ddlDInwardType.DataValueField = AssetTypeview.Columns["inwardtype_pid"].ToString();
            ddlDInwardType.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlDInwardType.Items.Insert(0, li);
            ddlDInwardType.SelectedValue = "acq";
        }
        else
        {
            ListItem li = new ListItem("No inward types defined so far.", "0");
            ddlDInwardType.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("OwnershipType");

        if (AssetTypeview.Rows.Count > 0)
        {
            ddlDOwnershipType.DataSource = AssetTypeview;
            ddlDOwnershipType.DataTextField = AssetTypeview.Columns["ownershiptypename"].ToString();
            ddlDOwnershipType.DataValueField = AssetTypeview.Columns["ownershiptype_pid"].ToString();
            ddlDOwnershipType.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlDOwnershipType.Items.Insert(0, li);
            ddlDOwnershipType.SelectedValue = "own";
        }
        else
        {
            ListItem li = new ListItem("No ownership types defined so far.", "0");
            ddlDOwnershipType.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("MeasurementUnit");
        if (AssetTypeview.Rows.Count > 0)
        {
            ddlDMeasurement.DataSource = AssetTypeview;
            ddlDMeasurement.DataTextField = AssetTypeview.Columns["measurementunitname"].ToString();
            ddlDMeasurement.DataValueField = AssetTypeview.Columns["measurementunit_pid"].ToString();
            ddlDMeasurement.DataBind();
            ListItem li = new ListItem("<None>", "0");
            ddlDMeasurement.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("<None>", "0");
            ddlDMeasurement.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("Location");
        if (AssetTypeview.Rows.Count > 0)
        {
            ddlLocation.DataSource = AssetTypeview;
            ddlLocation.DataTextField = AssetTypeview.Columns["locationname"].Str();
            ddlLocation.DataValueField = AssetTypeview.Columns["location_pid"].Str();
            ddlLocation.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlLocation.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("CostCenter");

        if (AssetTypeview.Rows.Count > 0)
        {
            ddlCostCenter.DataSource = AssetTypeview;
            ddlCostCenter.DataTextField = AssetTypeview.Columns["costcentername"].Str();
            ddlCostCenter.DataValueField = AssetTypeview.Columns["costcenter_pid"].Str();
            ddlCostCenter.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlCostCenter.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No cost centres defined so far.", "0");
            ddlCostCenter.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("BlockName");
        if (AssetTypeview.Rows.Count > 0)
        {
            ddlBlockName.DataSource = AssetTypeview;
            ddlBlockName.DataTextField = AssetTypeview.Columns["blockname"].Str();
            ddlBlockName.DataValueField = AssetTypeview.Columns["block_pid"].Str();

            ddlBlockName.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlBlockName.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No blocks defined so far.", "0");
            ddlBlockName.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("Custodian");
        if (AssetTypeview.Rows.Count > 0)
        {
            ddlCustodian.DataSource = AssetTypeview;
            ddlCustodian.DataTextField = AssetTypeview.Columns["custodianname"].Str();
            ddlCustodian.DataValueField = AssetTypeview.Columns["custodian_pid"].Str();
            ddlCustodian.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlCustodian.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No custodians defined so far.", "0");
            ddlCustodian.Items.Insert(0, li);
        }


        AssetTypeview = FMS.SelectData("Department");

        if (AssetTypeview.Rows.Count > 0)
        {
            ddlDepartment.DataSource = AssetTypeview;
            ddlDepartment.DataTextField = AssetTypeview.Columns["departmentname"].Str();
            ddlDepartment.DataValueField = AssetTypeview.Columns["department_pid"].Str();
            ddlDepartment.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlDepartment.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No departments defined so far.", "0");
            ddlDepartment.Items.Insert(0, li);
        }

        AssetTypeview = FMS.SelectData("AssetGroup");
        if (AssetTypeview.Rows.Count > 0)
        {
            ddlAssetGroup.DataSource = AssetTypeview;
            ddlAssetGroup.DataTextField = AssetTypeview.Columns["groupname"].Str();
            ddlAssetGroup.DataValueField = AssetTypeview.Columns["assetgroup_pid"].Str();
            ddlAssetGroup.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlAssetGroup.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No groups defined so far.", "0");
            ddlAssetGroup.Items.Insert(0, li);
        }
        // A group list with more than 1000 items is hidden together with its label.
        if (ddlAssetGroup.Items.Count > 1000)
        {
            ddlAssetGroup.Visible = false;
            lblAssetGroup.Visible = false;
        }

        AssetTypeview = FMS.SelectData("AssetUser");
        ViewState["AssetUser"] = AssetTypeview;

            LoadAssetUser();
        return 1;
    }
}
