/*
 * Lets the user choose up to five asset fields for labels and a label profile, and passes those
 * choices on through the session. On first load LoadDdl fills all five field dropdowns with the
 * same display-name and value pairs, and LoadLabelProfile fills the profile list from the
 * AssetBarcodes data class. The submit button runs client script to open the common filter instead
 * of posting back. btnSetSession_Click then reads the filter results from hdnFilterIds, merges
 * them with the dropdown selections into the shared Session["Reports"] table and sets hdnClose.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;

public partial class AssetLabel : ViewStateToFS.BasePageViewState
{
    #region GUI code
    protected System.Web.UI.WebControls.Label lblLabel1;
    protected System.Web.UI.WebControls.DropDownList ddlLabel1;
    protected System.Web.UI.WebControls.Label lblLabel2;
    protected System.Web.UI.WebControls.DropDownList ddlLabel2;
    protected System.Web.UI.WebControls.Label lblLabel3;
    protected System.Web.UI.WebControls.DropDownList ddlLabel3;
    protected System.Web.UI.WebControls.Label lblLabel31;
    protected System.Web.UI.WebControls.DropDownList ddlLabel4;
    protected System.Web.UI.WebControls.Label lblLabel32;
    protected System.Web.UI.WebControls.DropDownList ddlLabel5;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ddlLabelProfiles;
    protected System.Web.UI.WebControls.Button btnAddNewProfile;
    protected System.Web.UI.WebControls.Panel pnlVerification;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnClose;
    protected System.Web.UI.WebControls.Panel pnlSubmit;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSubFilter;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnFilterIds;
    protected System.Web.UI.WebControls.Button btnSetSession;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Panel pnlPanelContent;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter()");
        btnClose.Attributes.Add("onclick", "MDI.Close();return false;");
        btnAddNewProfile.Attributes.Add("onclick", "return OpenAddNewLabelProfile()");

        // The lists are filled only on the first request, so view state keeps them and the
        // selections across postbacks; refilling would add every item again.
        if (!IsPostBack)
        {
            LoadDdl();
            LoadLabelProfile();
        }
    }
    protected void LoadLabelProfile()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetBarcodes");
        Hashtable htParam = new Hashtable();
        // Type and Reptype ask the data class for barcode profiles of the label kind.
        htParam["Type"] = "BarcodeProfile";
        htParam["Reptype"] = "label";
        DataTable dt = famsData.SelectData(htParam);
        ddlLabelProfiles.Items.Clear();
        if (dt.Rows.Count > 0)
        {
            ddlLabelProfiles.DataSource = dt;
            ddlLabelProfiles.DataTextField = Conversion.C.Str(dt.Columns["barcodeprofilename"]);
            ddlLabelProfiles.DataValueField = Conversion.C.Str(dt.Columns["barcodeprofile_pid"]);
            ddlLabelProfiles.DataBind();
        }
        else
        {
            // With no profiles, a single placeholder with value 0 is shown, so SelectedValue later
            // yields "0" rather than an empty string.
            ListItem item = new ListItem("No Label Profiles defined so far.", "0");
            ddlLabelProfiles.Items.Insert(0, item);
        }
    }
    public void LoadDdl()
    {
        System.Collections.Specialized.NameValueCollection coll = new System.Collections.Specialized.NameValueCollection();
        // None maps to 0 so a label slot can be left unused; each other key pairs a display name
        // with the value its dropdown item carries.
        coll["None"] = "0";
        coll["Asset Code"] = "assetcode";
        coll["Physical Code"] = "assetcode1";
        coll["Bar Code"] = "barcode";
        coll["Block Name"] = "blockname";
        coll["Asset Category"] = "assetcategoryname";
        coll["Location"] = "locationname";
        coll["Cost Center"] = "costcentername";
        coll["Custodian"] = "custodianname";
        coll["Department"] = "departmentname";
        coll["Description"] = "assetdetaildescription";
        coll["Ownership  Type"] = "ownershiptypename";
        coll["Component Type"] = "assettypename";
        // Sub Category and Asset Category share assetcategoryname, so both give the same value and
        // differ only in text.
        coll["Sub Category"] = "assetcategoryname";
        coll["Purchase Date"] = "purchasedate";
        coll["Estimated Life(in years)"] = "estimatedlifeinyears";
        coll["Expiry Date"] = "estimatedlifeexpirydate";
        coll["Unit"] = "measurementunitname";
        coll["User Name"] = "assetusername";
        coll["Serial Number"] = "serialno";
        coll["Model Number"] = "modelno";
        coll["Chassis Number"] = "chassisno";
        coll["Document Name"] = "docno";
        coll["Document Date"] = "docdate";
        coll["Vendor Name"] = "assetvouchervendorname";
        coll["Use Date"] = "usedate";

        for (int i = 0; i < coll.Count; i++)
        {
            // NameValueCollection keeps insertion order, so items appear as listed, and each key
            // is set once, so GetValues(i)[0] is its only value; one ListItem object is added to
            // all five lists.
            ListItem item = new ListItem(coll.Keys[i], coll.GetValues(i)[0]);
            ddlLabel1.Items.Add(item);
            ddlLabel2.Items.Add(item);
            ddlLabel3.Items.Add(item);
            ddlLabel4.Items.Add(item);
            ddlLabel5.Items.Add(item);
        }
    }
    protected void btnSetSession_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        // An existing Reports table is reused so keys set elsewhere stay, while the keys below
        // overwrite any earlier values of the same name.
        if (Session["Reports"] != null)
        {
            ht = (Hashtable)Session["Reports"];
        }
        // hdnFilterIds must hold at least five pipe-separated parts, in the order report name,
        // filter ids, book, amount and amount in words, e.g. Rep|3,7|B1|1|0; fewer parts make the
        // indexing below throw IndexOutOfRangeException.
        string temp = hdnFilterIds.Value;
        ht["type"] = "AssetLabel";
        ht["repname"] = temp.Split('|')[0];
        ht["commonfilterids"] = temp.Split('|')[1];
        ht["book"] = temp.Split('|')[2];
        ht["amount"] = temp.Split('|')[3];
        ht["amountinwords"] = temp.Split('|')[4];
        // Each label is stored as value,text, e.g. assetcode,Asset Code, or 0,None for an unused
        // slot.
        ht["Lable1"] = ddlLabel1.SelectedValue + "," + ddlLabel1.SelectedItem.Text;
        ht["Lable2"] = ddlLabel2.SelectedValue + "," + ddlLabel2.SelectedItem.Text;
        ht["Lable3"] = ddlLabel3.SelectedValue + "," + ddlLabel3.SelectedItem.Text;
        ht["Lable4"] = ddlLabel4.SelectedValue + "," + ddlLabel4.SelectedItem.Text;
        ht["Lable5"] = ddlLabel5.SelectedValue + "," + ddlLabel5.SelectedItem.Text;
        // Holds 0 when only the placeholder profile exists.
        ht["AssetBarcodeProfileID"] = ddlLabelProfiles.SelectedValue;
        Session["Reports"] = ht;
        // hdnClose is set only after the session is written, so a 1 means the choices are stored.
        hdnClose.Value = "1";
    }
}
