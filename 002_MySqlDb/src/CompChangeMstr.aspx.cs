/*
 * Applies one set of changes to the components listed in the astId query value. Each of five
 * dropdowns either keeps "No Change" or names a new asset type, inward type, ownership type, sub
 * category or user. DefaultLoadDdl fills all five on the first request and always puts "No
 * Change", with value "0", at index 0; btnSubmitAsset_Click relies on that to tell whether
 * anything changed. The chosen values, the date text and the component ids go to the
 * MstAssetDetails data class in one InsertData call marked Modify = 1.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;
using System.Web.SessionState;

public partial class CompChangeMstr : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region Declarations

    protected global::System.Web.UI.WebControls.Label Label7;
    protected global::System.Web.UI.WebControls.TextBox txtDate;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.DropDownList ddlDAssetType;
    protected global::System.Web.UI.WebControls.Label Label2;
    protected global::System.Web.UI.WebControls.DropDownList ddlDInwardType;
    protected global::System.Web.UI.WebControls.Label Label3;
    protected global::System.Web.UI.WebControls.DropDownList ddlDOwnershipType;
    protected global::System.Web.UI.WebControls.Label Label4;
    protected global::System.Web.UI.WebControls.DropDownList ddlSub;
    protected global::System.Web.UI.WebControls.Label Label5;
    protected global::System.Web.UI.WebControls.DropDownList ddlOUser;
    protected global::System.Web.UI.WebControls.Button btnSubmit;
    protected global::System.Web.UI.WebControls.Button btnCancel;
    protected global::System.Web.UI.WebControls.Panel pnlFinalAsset;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Panel pnlPanelContent;

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        // The client check finds the date box by its rendered id,
        // ctl00_ContentPlaceHolder1_txtDate, with the label Modification Date and a day-month-year
        // format. If the control's id or container changes, this string must change too. A false
        // result stops the postback.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDate:Modification Date:date(dmy):1');");
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        
        if (!IsPostBack)
        {
            DefaultLoadDdl();
        }
    }

    protected void btnSubmitAsset_Click(object sender, EventArgs e)
    {
        // Nothing is saved while every dropdown is still at index 0, the "No Change" entry.
        if ((ddlDAssetType.SelectedIndex > 0) || (ddlDInwardType.SelectedIndex > 0) || (ddlDOwnershipType.SelectedIndex > 0) || (ddlOUser.SelectedIndex > 0) || (ddlSub.SelectedIndex > 0))
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("MstAssetDetails");
            FieldNames.AssetDetails adetails = new FieldNames.AssetDetails();
            // The three type fields get the selected text values, while user and sub category are
            // converted to integers. A dropdown left unchanged passes "0" or 0.
            adetails.AssetType_Fid = ddlDAssetType.SelectedValue;
            adetails.InwardType_Fid = ddlDInwardType.SelectedValue;
            adetails.OwnershipType_Fid = ddlDOwnershipType.SelectedValue;
            adetails.AssetUser_Fid = Conversion.C.Int(ddlOUser.SelectedValue);
            adetails.SubCategory_fid = Conversion.C.Int(ddlSub.SelectedValue);

            Hashtable htParam = new Hashtable();
            // The component ids and the date text are passed on as received, with no parsing here.
            htParam["CompIds"] = Request.QueryString["astId"];
            htParam["Fields"] = adetails;
            htParam["Cdate"] = txtDate.Text;
            htParam["Modify"] = 1;
            famsData.InsertData(htParam);
        }
    }
    #endregion

    #region User Defined

    /// <summary>
    /// All five lists follow the same steps. Rows are fetched from the LoadDdl data class by list
    /// name, and the name and pid columns are bound when rows exist. "No Change" is then inserted
    /// at index 0 whether or not any rows were bound.
    /// </summary>
    public void DefaultLoadDdl()
    {
        System.Data.DataTable DataTable = new System.Data.DataTable();
        FamsData fDdl = (FamsData)GetInstance.GetClass("LoadDdl");

        DataTable = fDdl.SelectData("AssetType");
        if (DataTable.Rows.Count > 0)
        {
            ddlDAssetType.DataSource = DataTable;
            // DataColumn.ToString returns the column name, so these lines set the field names used
            // for binding.
            ddlDAssetType.DataTextField = DataTable.Columns["assettypename"].ToString();
            ddlDAssetType.DataValueField = DataTable.Columns["assettype_pid"].ToString();
            ddlDAssetType.DataBind();
        }
        ListItem li = new ListItem("No Change", "0");

        ddlDAssetType.Items.Insert(0, li);

        DataTable = fDdl.SelectData("InwardTypes");
        if (DataTable.Rows.Count > 0)
        {
            ddlDInwardType.DataSource = DataTable;
            ddlDInwardType.DataTextField = DataTable.Columns["inwardtypename"].ToString();
            ddlDInwardType.DataValueField = DataTable.Columns["inwardtype_pid"].ToString();
            ddlDInwardType.DataBind();
        }
        li = new ListItem("No Change", "0");

        ddlDInwardType.Items.Insert(0, li);

        DataTable = fDdl.SelectData("OwnershipType");
        if (DataTable.Rows.Count > 0)
        {
            ddlDOwnershipType.DataSource = DataTable;
            ddlDOwnershipType.DataTextField = DataTable.Columns["ownershiptypename"].ToString();
            ddlDOwnershipType.DataValueField = DataTable.Columns["ownershiptype_pid"].ToString();
            ddlDOwnershipType.DataBind();
        }
        li = new ListItem("No Change", "0");

        ddlDOwnershipType.Items.Insert(0, li);

        // The sub category list is filled from the asset category columns of the SubAssetCategory
        // result.
        DataTable = fDdl.SelectData("SubAssetCategory");
        if (DataTable.Rows.Count > 0)
        {
            ddlSub.DataSource = DataTable;
            ddlSub.DataTextField = DataTable.Columns["assetcategoryname"].ToString();
            ddlSub.DataValueField = DataTable.Columns["assetcategory_pid"].ToString();
            ddlSub.DataBind();
        }
        li = new ListItem("No Change", "0");

        ddlSub.Items.Insert(0, li);

        DataTable = fDdl.SelectData("AssetUser");
        if (DataTable.Rows.Count > 0)
        {
            ddlOUser.DataSource = DataTable;
            ddlOUser.DataTextField = DataTable.Columns["assetusername"].ToString();
            ddlOUser.DataValueField = DataTable.Columns["assetuser_pid"].ToString();
            ddlOUser.DataBind();
        }
        li = new ListItem("No Change", "0");

        ddlOUser.Items.Insert(0, li);
    }

    #endregion
}
