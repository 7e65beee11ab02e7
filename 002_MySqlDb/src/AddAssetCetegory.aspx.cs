/*
 * Drives a page that adds, edits or views one asset category record, as either a main category or
 * a sub category. Page_Load reads the query string: "type" sets submit visibility and captions,
 * "Mode" picks which rows are shown, and on first load "pid" pulls an existing record into the
 * form before LoadDdl fills the matching dropdown. btnSubmit_Click builds the record from the form
 * and inserts or updates it depending on the submit button's caption. On success it writes a
 * change-tracking entry, then sets hidden fields (hdnId, hdnIsClose, hdnasset) for the page's
 * client script to act on.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Conversion;

public partial class AddAssetCetegory : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Filled from the "mode1" query value on every load; btnSubmit_Click checks it for "Assetmode"
    /// to choose the tracking module number and which hidden flag to set.
    /// </summary>
    private string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        bool isPermission = false;
        btnOhb.Attributes.Add("onclick", "return openhead();");
        btnGetLocation.Attributes.Add("onclick", "return CallTree();");
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        cboOverride.Attributes.Add("onclick", "return Enable();");

        // "A" is add and "E" is edit, which renames submit to "Update"; btnSubmit_Click later uses
        // that caption to choose update over insert.
        if (Request.QueryString["type"] == "A")
        {
           isPermission = SetPermissions("A");
           btnSubmit.Visible = isPermission;
           btnCancel.Text = "Cancel";
        }
        else if (Request.QueryString["type"] == "E")
        {
            isPermission = SetPermissions("E");
            btnSubmit.Visible = isPermission;
            btnSubmit.Text = "Update";
            btnCancel.Text = "Close";
        }
        else if (Request.QueryString["type"] == "V")
        {
            // View mode checks the combined "A/E" permission and leaves submit visible but
            // disabled, so nothing can be saved from it.
            isPermission = SetPermissions("A/E");
            btnSubmit.Visible = isPermission;
            btnSubmit.Enabled = false;
            btnCancel.Text = "Close";
        }
        // "Main" hides the sub-category row; any other value hides the five main-only rows and
        // attaches SubmitCheck client validation to submit.
        if (Request.QueryString["Mode"] == "Main")
        {
            trSub1.Visible = false;
            mode = Request.QueryString["mode1"];
        }
        else
        {
            mode = Request.QueryString["mode1"];
            trMain1.Visible = false;
            trMain2.Visible = false;
            trMain3.Visible = false;
            trMain4.Visible = false;
            trMain5.Visible = false;
            btnSubmit.Attributes.Add("onclick", "return SubmitCheck();");
        }
        // Runs only on the first request; ViewState["upid"] then carries the record id across
        // postbacks for btnSubmit_Click, with 0 meaning a new record.
        if (!IsPostBack)
        {
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = C.Str(ViewState["upid"]);
                LoadData(C.Str(ViewState["upid"]));
            }
            else 
            {
                ViewState["upid"] = 0;
                hdnId.Value = "0";
            }
            LoadDdl();
        }
    }
    /// <summary>
    /// Returns true only when the value's string form is exactly "1", and false for anything else.
    /// </summary>
    public  bool  check(object  val)
    {
        if(C.Str(val )=="1")
        {
            return true;
        }
        return false ;
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        ViewState["index"] = 0;
        FieldNames.AssetCategory fAssetCategory = new FieldNames.AssetCategory();
        FamsData classData = (FamsData)GetInstance.GetClass("MstAssetCategory");
        fAssetCategory = new FieldNames.AssetCategory();
        fAssetCategory.AssetCategoryName = txtName.Text ;
        fAssetCategory.AssetCategoryCode = txtCode.Text;
        fAssetCategory.AssetCategoryCreditCode = txtCreditCode.Text;
        fAssetCategory.AssetCategoryDebitCode = txtDebitCode.Text;
        fAssetCategory.AssetCategory_ParentId = C.Int (ddlData.SelectedValue);
        // The checkbox is stored as the integer flag 1 or 0.
        if (cboOverride.Checked)
        {
            fAssetCategory.PsOverride = 1;
        }
        else
        {
            fAssetCategory.PsOverride = 0;
        }
        fAssetCategory.Prefix = txtPrefix.Text;
        fAssetCategory.Suffix = txtSuffix.Text;
        fAssetCategory.HeadCategoryId = C.Int(ddlHeadCategory.SelectedValue);
        // With chkNumber unchecked, CategoryNumber is never assigned and keeps whatever default
        // the new object holds.
        if (chkNumber.Checked) 
        {
            fAssetCategory.CategoryNumber = C.Int(txtNumber.Text);
        }
        // The nature id comes from the hidden field only while its visible text box is non-empty;
        // clearing the text sends 0 even if the hidden field still has an id.
        if (txtMapNature.Text != "")
        {
            fAssetCategory.CategoryNatureID = C.Int(hdnCategoryNature.Value);
        }
        else 
        {
            fAssetCategory.CategoryNatureID = 0;
        }
       
        int flag = 0;
        // Collects the fields of the change-tracking entry; the name is escaped with StrDBSafe and
        // wrapped in single quotes.
        Hashtable htab = new Hashtable();
        htab["parenttype"] = "Master";
        htab["typem"] = "Category";
        htab["typename"] = "'" + C.StrDBSafe(txtName.Text) + "'";
        htab["typecode"] = txtCode.Text ;
        // Overrides the "Category" default: a main category records head category, start number,
        // prefix and suffix, for example "Head Category:None,Start Numbering
        // From:,Prefix:,Suffix:" when left blank, while a sub category records its parent's name.
        if (Request.QueryString["Mode"] == "Main")
        {
            htab["typem"] = "Asset Category";
            htab["typedescription"] = "Head Category:" + ddlHeadCategory.SelectedItem.Text + ",Start Numbering From:" + txtNumber.Text + ",Prefix:" + txtPrefix.Text + ",Suffix:" + txtSuffix.Text ;
        }
        else 
        {
            htab["typem"] = "Asset Sub Category";
            htab["typedescription"] = "Parent Asset Category :" + ddlData.SelectedItem.Text ;
        }
        if (btnSubmit.Text == "Submit")
        {
           flag = classData.InsertData(fAssetCategory);

            // A positive result is kept as the new record id, and submit is disabled so the same
            // form cannot insert a second time.
            if (flag > 0)
            {
                hdnId.Value = C.Str(flag);
                ViewState["upid"] = C.Str(flag);
                btnSubmit.Enabled = false;
                htab["entityid"] = flag;
                htab["tracktype"] = "insert";
                // "Assetmode" signals the client through hdnasset "5" with module "05"; any other
                // mode sets hdnIsClose "1" with module "01".
                if (mode == "Assetmode")
                {
                    hdnasset.Value = "5";
                    htab["modnum"] = "05"; 
                }
                else
                {
                    hdnIsClose.Value = "1";
                    htab["modnum"] = "01";
                }
                // Tracking is written only after a successful insert, so failures leave no entry.
                FamsData classData2 = (FamsData)GetInstance.GetClass("TrackChanges");
                classData2.InsertData(htab);
            }
            else
            {
                // Failure re-enables submit and sets hdnIsClose to "2", the same value
                // btnReload_Click1 sets.
                btnSubmit.Enabled = true;
                hdnIsClose.Value = "2";
            }


        }
        else if (btnSubmit.Text == "Update")
        {
            // The id to update is the one Page_Load stored in ViewState from "pid".
            fAssetCategory.AssetCategory_Pid = Convert.ToInt32(ViewState["upid"]);

            flag = classData.UpdateData(fAssetCategory);
            if (flag > 0)
            {
                // The value returned by UpdateData replaces the stored id and hdnId.
                ViewState["upid"] = C.Str(flag);
                hdnId.Value = C.Str(flag);
                btnSubmit.Enabled = false;
                hdnIsClose.Value = "1";
                //modnum
                htab["modnum"] = "02";
                // Old code and name were saved in ViewState by LoadData, so the tracking entry
                // holds the values from before the edit.
                htab["oldcode"] = ViewState["assetcategorycode"];
                htab["oldname"] = ViewState["assetcategoryname"];
                htab["entityid"] = C.Int(fAssetCategory.AssetCategory_Pid);
                htab["tracktype"] = "update";
                FamsData classData1= (FamsData)GetInstance.GetClass("TrackChanges");
                classData1.InsertData(htab);
            }
            else
            {
                btnSubmit.Enabled = true;
                hdnIsClose.Value = "2";
            }
        }
    }
    
    /// <summary>
    /// Fetches by the key "CategoryData|" plus the id and reads only the first row; an empty result
    /// throws on Rows[0], and that or any other exception is shown through DisplayMessage and
    /// leaves the rest of the form unfilled.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            pnlDataEntry.Visible = true;
            FamsData classData = (FamsData)GetInstance.GetClass("MstAssetCategory");

            FieldNames.AssetCategory fAssetCategory = new FieldNames.AssetCategory();
            DataTable dt = classData.SelectData("CategoryData" + "|" + C.Str(id));
           txtName.Text = C.Str(dt.Rows[0]["assetcategoryname"]);
           txtCode.Text = C.Str(dt.Rows[0]["assetcategorycode"]);
           ViewState["assetcategoryname"] = C.Str(dt.Rows[0]["assetcategoryname"]);
           ViewState["assetcategorycode"] = C.Str(dt.Rows[0]["assetcategorycode"]);
           
            // A zero parent or head id leaves the dropdown's selection as it is.
            if (C.Int(dt.Rows[0]["assetcategory_ParentId"]) != 0)
            {
                ddlData.SelectedValue = C.Str(dt.Rows[0]["assetcategory_ParentId"]);
            }
            if (C.Int(dt.Rows[0]["headcategory_fid"]) != 0)
            {
                ddlHeadCategory.SelectedValue = C.Str(dt.Rows[0]["headcategory_fid"]);
            }
            // Prefix and suffix are loaded only when the override flag is "1".
            if (C.Str(dt.Rows[0]["psoverride"]) == "1")
            {
                cboOverride.Checked = true;
                txtPrefix.Text = C.Str(dt.Rows[0]["prefix"]);
                txtSuffix.Text = C.Str(dt.Rows[0]["suffix"]);
            }
            // A category number of 0 or less shows as blank, and chkNumber is then checked only
            // when the shown number is positive.
            txtNumber.Text = ( C.Int(dt.Rows[0]["categorynumber"]) > 0) ? C.Str(dt.Rows[0]["categorynumber"]):"";
            chkNumber.Checked = C.Int(txtNumber.Text) > 0;
            hdnCategoryNature.Value = C.Str(dt.Rows[0]["categorynature_fid"]);
            txtMapNature.Text = C.Str(dt.Rows[0]["subnature"]);
            txtusefullife.Text = C.Str(dt.Rows[0]["usefullife"]);
            txtCreditCode.Text = C.Str(dt.Rows[0]["creditcode"]);
            txtDebitCode.Text = C.Str(dt.Rows[0]["debitcode"]);

        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
    /// <summary>
    /// Fills ddlData from "CategoryDdl" for Mode "Sub", and ddlHeadCategory from "HeadCategory" for
    /// any other mode. Both lists get a leading item with value 0, so an empty table leaves only a
    /// placeholder and a submit sends 0.
    /// </summary>
    public void LoadDdl()
    {


        FamsData classData = (FamsData)GetInstance.GetClass("MstAssetCategory");

        FieldNames.AssetCategory fAssetCategory = new FieldNames.AssetCategory();
        if (Request.QueryString["Mode"] == "Sub")
        {
            DataTable dt;
            dt = classData.SelectData("CategoryDdl");
            if (dt.Rows.Count > 0)
            {
                ddlData.DataSource = dt;
                ddlData.DataTextField = C.Str(dt.Columns["assetcategoryname"]);
                ddlData.DataValueField = C.Str(dt.Columns["assetcategory_pid"]);
                ddlData.DataBind();
                ListItem item = new ListItem("None", "0");
                ddlData.Items.Insert(0, item);

            }
            else
            {
                ListItem item = new ListItem("No asset categories are defined so far.", "0");
                ddlData.Items.Insert(0, item);

            }
        }
        else 
        {
            DataTable dt;
            dt = classData.SelectData("HeadCategory");
            if (dt.Rows.Count > 0)
            {
                ddlHeadCategory.DataSource = dt;
                ddlHeadCategory.DataTextField = C.Str(dt.Columns["headcategoryname"]);
                ddlHeadCategory.DataValueField = C.Str(dt.Columns["headcategory_pid"]);
                ddlHeadCategory.DataBind();
                ListItem item = new ListItem("None", "0");
                ddlHeadCategory.Items.Insert(0, item);

            }
            else
            {
                ListItem item = new ListItem("No head categories are defined so far.", "0");
                ddlHeadCategory.Items.Insert(0, item);

            }
        
        }
      
    }
    /// <summary>
    /// Rebinds the dropdown for the current mode and sets hdnIsClose to "2" for the client script.
    /// </summary>
    protected void btnReload_Click1(object sender, EventArgs e)
    {
        LoadDdl();
        hdnIsClose.Value = "2";
    }
}
