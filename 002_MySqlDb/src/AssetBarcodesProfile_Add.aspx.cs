/*
 * Edits one barcode or label print profile. On first load it fills the field and separator
 * drop-downs and the symbology list, then either sets add-mode defaults or loads a stored profile
 * chosen by the pid query value. The mode chosen then is kept in the submit button's text, which
 * btnSubmit_Click reads back on postback to pick insert or update, while the profile id is carried
 * in ViewState. On submit every control is copied into one Hashtable for the AssetBarcodes data
 * class; on success the same table goes to the TrackChanges data class and hdnIsClose records the
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using msg;
using System.Collections;
using System.Data;
using Telerik.Web.UI;
using Conversion;

public partial class AssetBarcodesProfile_Add : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Attaches the client handlers on every request, before the IsPostBack check. When those
    /// scripts return false, the browser does not post back. Everything else runs only on the first
    /// request; postbacks rely on the controls' own state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return CheckValidation();");
       
        if (!IsPostBack)
        {
            // Both list loaders must run before LoadData in the E and V branches, because LoadData
            // selects entries by SelectedValue and the lists need their items first.
            LoadDdl();
            LoadSymbology();
            // Label profiles hide the barcode row and panel, but btnSubmit_Click still reads those
            // hidden controls into the row.
            if(Request.QueryString["reptype"]=="LabelProfile")
            {
                trBarcode.Visible = false;
                pnlBarcodeInfo.Visible = false;
            }
            // Add mode seeds the width fields (min 1, max 2). A type other than A, E or V leaves
            // the buttons and fields as the markup sets them and loads no data.
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
                txtMinWidth.Text = "1";
                txtMaxWidth.Text = "2";
            }
            else if (Request.QueryString["type"] == "E")
            {
                string id = Request.QueryString["pid"];
                // The id is stored in ViewState because btnSubmit_Click reads it from there on the
                // postback, not from the query string.
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode loads the same data as edit mode, but disables the submit button so
                // the profile cannot be saved from this page.
                string id = Request.QueryString["pid"];
                ViewState["pid"] = id;
                LoadData(id);                
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }

    /// <summary>
    /// Builds a single Hashtable from every control and sends it to the AssetBarcodes data class.
    /// Its keys do not all match the column names LoadData reads back (ProfileName versus
    /// barcodeprofilename, IsZebra versus iszebraprinter), so renaming either side means checking
    /// what the data class expects.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetBarcodes");
        Hashtable htRow = new Hashtable();
        htRow["ProfileName"] = txtProfileName.Text;
        htRow["barcodeprofilesymbology"] = ddlSymbology.SelectedValue;
        htRow["minwidth"] = txtMinWidth.Text;
        htRow["height"] = txtHeight.Text;
        htRow["maxwidth"] = txtMaxWidth.Text;
        htRow["header_col1"] = ddlHeaderCol1.SelectedValue;
        htRow["header_col2"] = ddlHeaderCol2.SelectedValue;
        htRow["header_col3"] = ddlHeaderCol3.SelectedValue;
        htRow["header_col4"] = ddlHeaderCol4.SelectedValue;
        htRow["header_col5"] = ddlHeaderCol5.SelectedValue;
        htRow["header_col1_sep"] = ddlHeaderCol1Sep.SelectedValue;
        htRow["header_col2_sep"] = ddlHeaderCol2Sep.SelectedValue;
        htRow["header_col3_sep"] = ddlHeaderCol3Sep.SelectedValue;
        htRow["header_col4_sep"] = ddlHeaderCol4Sep.SelectedValue;
        htRow["barcode_col1"] = ddlBarcodeCol1.SelectedValue;
        htRow["barcode_col2"] = ddlBarcodeCol2.SelectedValue;
        htRow["barcode_col3"] = ddlBarCodeCol3.SelectedValue;
        htRow["barcode_col4"] = ddlBarcodeCol4.SelectedValue;
        htRow["barcode_col5"] = ddlBarcodeCol5.SelectedValue;
        htRow["barcode_col1_sep"] = ddlBarcodeCol1Sep.SelectedValue;
        htRow["barcode_col2_sep"] = ddlBarcodeCol2Sep.SelectedValue;
        htRow["barcode_col3_sep"] = ddlBarcodeCol3Sep.SelectedValue;
        htRow["barcode_col4_sep"] = ddlBarcodeCol4Sep.SelectedValue;
        htRow["footer_col1"] = ddlFooterCol1.SelectedValue;
        htRow["footer_col2"] = ddlFooterCol2.SelectedValue;
        htRow["footer_col3"] = ddlFooterCol3.SelectedValue;
        htRow["footer_col4"] = ddlFooterCol4.SelectedValue;
        htRow["footer_col5"] = ddlFooterCol5.SelectedValue;
        htRow["footer_col1_sep"] = ddlFooterCol1Sep.SelectedValue;
        htRow["footer_col2_sep"] = ddlFooterCol2Sep.SelectedValue;
        htRow["footer_col3_sep"] = ddlFooterCol3Sep.SelectedValue;
        htRow["footer_col4_sep"] = ddlFooterCol4Sep.SelectedValue;
        htRow["pagewidth"] = txtPageWidth.Text;
        htRow["pageheight"] = txtPageHeight.Text;
        htRow["pagecol"] = txtCols.Text;
        htRow["pagerow"] = txtRows.Text;
        htRow["pagemargintop"] = txtPageMarginTop.Text;
        htRow["pagemarginbottom"] = txtPageMarginBottom.Text;
        htRow["pagemarginleft"] = txtPageMarginLeft.Text;
        htRow["pagemarginright"] = txtPageMarginRight.Text;
        htRow["barheight"] = txtBarHeight.Text;
        htRow["scalewidth"] = txtScaleWidth.Text;
        htRow["scaleheight"] = txtScaleHeight.Text;
        htRow["rowspacing"] = txtRowSpacing.Text;
        htRow["colspacing"] = txtColSpacing.Text;
        // This is the only entry stored as a bool rather than as the raw text of a control.
        htRow["IsZebra"] = chkIsZebra.Checked;
        htRow["HeaderAppend"] = txtHeaderAppend.Text;
        htRow["HeaderLength"] = txtHeaderLength.Text;
        htRow["FooterAppend"] = txtFooterAppend.Text;
        // No control feeds this value, so every save writes "0" whatever the profile held before.
        htRow["BarcodeLength"] = "0";
        htRow["FooterLength"] = txtFooterLength.Text;
        htRow["BarcodeNarrow"] = txtBarcodeNarrow.Text;
        htRow["BarcodeWide"] = txtBarcodeWide.Text;
        htRow["HeaderLeft"] = txtHeaderLeft.Text;
        htRow["FooterLeft"] = txtFooterLeft.Text;
        htRow["BarcodeLeft"] = txtBarcodeLeft.Text;
        htRow["Gap"] = txtGap.Text;
        // The report type is read from the query string again on this postback, so the saved
        // Reptype follows the URL the page was opened with.
        if (Request.QueryString["reptype"] == "LabelProfile")
        {
            htRow["Reptype"] = "label";
        }
        else
        {
            htRow["Reptype"] = "barcode";
        }


        // The mode comes from the button text that Page_Load set on the first request. If the text
        // is neither Submit nor Update, nothing is saved and result stays 0, which takes the
        // failure branch below.
        int result = 0;
        if (btnSubmit.Text == "Submit")
        {
            result = fd.InsertData(htRow);
            // modnum is added only after InsertData returns, so the insert never sees it; only the
            // TrackChanges call below receives the "01" marker.
            htRow["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            htRow["modnum"] = "02";
            // Uses the id that Page_Load stored, converted with C.Int, so the update targets the
            // profile that was loaded.
            htRow["pid"] = Conversion.C.Int(ViewState["pid"]);
            result = fd.UpdateData(htRow);
        }
        // Any positive result counts as success. For example, an insert returning 1 logs the same
        // row through TrackChanges, disables the button against a second save and sets hdnIsClose
        // to "1". A result of 0 re-enables the button and sets "2".
        if (result > 0)
        {
            FamsData fd1 = (FamsData)GetInstance.GetClass("TrackChanges");
            fd1.InsertData(htRow);
            btnSubmit.Enabled = false;
            hdnIsClose.Value = "1";            
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }

    /// <summary>
    /// Fills every control from the first row that AssetBarcodes returns for a BarcodeProfileID
    /// lookup on the given id.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("AssetBarcodes");
            Hashtable htRow = new Hashtable();
            htRow["Type"] = "BarcodeProfileID";
            htRow["Id"] = id;
            DataTable dt = fd.SelectData(htRow);
            // Only row 0 is used. With no rows, every control keeps whatever Page_Load gave it, so
            // edit mode shows empty fields rather than the add-mode width defaults.
            if (dt.Rows.Count > 0)
            {
                txtProfileName.Text = C.Str(dt.Rows[0]["barcodeprofilename"]);
                // Drop-downs are set by value. A stored value with no matching item makes the
                // SelectedValue setter throw; the catch below then reports it, and the controls
                // after that point stay unfilled.
                ddlSymbology.SelectedValue = C.Str(dt.Rows[0]["barcodeprofilesymbology"]);
                txtMaxWidth.Text = C.Str(dt.Rows[0]["maxwidth"]);
                txtHeight.Text = C.Str(dt.Rows[0]["height"]);
                txtMinWidth.Text = C.Str(dt.Rows[0]["minwidth"]);
                ddlBarcodeCol1.SelectedValue = C.Str(dt.Rows[0]["barcode_col1"]);
                ddlBarcodeCol2.SelectedValue = C.Str(dt.Rows[0]["barcode_col2"]);
                ddlBarCodeCol3.SelectedValue = C.Str(dt.Rows[0]["barcode_col3"]);
                ddlBarcodeCol4.SelectedValue = C.Str(dt.Rows[0]["barcode_col4"]);
                ddlBarcodeCol5.SelectedValue = C.Str(dt.Rows[0]["barcode_col5"]);
                ddlBarcodeCol1Sep.SelectedValue = C.Str(dt.Rows[0]["barcode_col1_sep"]);
                ddlBarcodeCol2Sep.SelectedValue = C.Str(dt.Rows[0]["barcode_col2_sep"]);
                ddlBarcodeCol3Sep.SelectedValue = C.Str(dt.Rows[0]["barcode_col3_sep"]);
                ddlBarcodeCol4Sep.SelectedValue = C.Str(dt.Rows[0]["barcode_col4_sep"]);
                ddlHeaderCol1.SelectedValue = C.Str(dt.Rows[0]["header_col1"]);
                ddlHeaderCol2.SelectedValue = C.Str(dt.Rows[0]["header_col2"]);
                ddlHeaderCol3.SelectedValue = C.Str(dt.Rows[0]["header_col3"]);
                ddlHeaderCol4.SelectedValue = C.Str(dt.Rows[0]["header_col4"]);
                ddlHeaderCol5.SelectedValue = C.Str(dt.Rows[0]["header_col5"]);
                ddlHeaderCol1Sep.SelectedValue = C.Str(dt.Rows[0]["header_col1_sep"]);
                ddlHeaderCol2Sep.SelectedValue = C.Str(dt.Rows[0]["header_col2_sep"]);
                ddlHeaderCol3Sep.SelectedValue = C.Str(dt.Rows[0]["header_col3_sep"]);
                ddlHeaderCol4Sep.SelectedValue = C.Str(dt.Rows[0]["header_col4_sep"]);
                ddlFooterCol1.SelectedValue = C.Str(dt.Rows[0]["footer_col1"]);
                ddlFooterCol2.SelectedValue = C.Str(dt.Rows[0]["footer_col2"]);
                ddlFooterCol3.SelectedValue = C.Str(dt.Rows[0]["footer_col3"]);
                ddlFooterCol4.SelectedValue = C.Str(dt.Rows[0]["footer_col4"]);
                ddlFooterCol5.SelectedValue = C.Str(dt.Rows[0]["footer_col5"]);
                ddlFooterCol1Sep.SelectedValue = C.Str(dt.Rows[0]["footer_col1_sep"]);
                ddlFooterCol2Sep.SelectedValue = C.Str(dt.Rows[0]["footer_col2_sep"]);
                ddlFooterCol3Sep.SelectedValue = C.Str(dt.Rows[0]["footer_col3_sep"]);
                ddlFooterCol4Sep.SelectedValue = C.Str(dt.Rows[0]["footer_col4_sep"]);                
                txtPageWidth.Text = C.Str(dt.Rows[0]["pagewidth"]);
                txtPageHeight.Text = C.Str(dt.Rows[0]["pageheight"]);
                txtCols.Text = C.Str(dt.Rows[0]["pagecol"]);
                txtRows.Text = C.Str(dt.Rows[0]["pagerow"]);
                txtPageMarginTop.Text = C.Str(dt.Rows[0]["pagemargintop"]);
                txtPageMarginBottom.Text = C.Str(dt.Rows[0]["pagemarginbottom"]);
                txtPageMarginLeft.Text = C.Str(dt.Rows[0]["pagemarginleft"]);
                txtPageMarginRight.Text = C.Str(dt.Rows[0]["pagemarginright"]);
                txtBarHeight.Text = C.Str(dt.Rows[0]["barheight"]);
                txtScaleWidth.Text = C.Str(dt.Rows[0]["scalewidth"]);
                txtScaleHeight.Text = C.Str(dt.Rows[0]["scaleheight"]);
                txtRowSpacing.Text = C.Str(dt.Rows[0]["rowspacing"]);
                txtColSpacing.Text = C.Str(dt.Rows[0]["colspacing"]);
                // The Zebra flag is read from the iszebraprinter column, while btnSubmit_Click
                // saves it under the IsZebra key.
                chkIsZebra.Checked = C.Bool(dt.Rows[0]["iszebraprinter"]);
                txtHeaderAppend.Text = C.Str(dt.Rows[0]["HeaderAppend"]);
                txtHeaderLength.Text = C.Str(dt.Rows[0]["HeaderLength"]);
                txtFooterAppend.Text = C.Str(dt.Rows[0]["FooterAppend"]);
                txtFooterLength.Text = C.Str(dt.Rows[0]["FooterLength"]);
                txtBarcodeNarrow.Text = C.Str(dt.Rows[0]["BarcodeNarrow"]);
                txtBarcodeWide.Text = C.Str(dt.Rows[0]["BarcodeWide"]);
                txtGap.Text = C.Str(dt.Rows[0]["Gap"]);
                txtHeaderLeft.Text = C.Str(dt.Rows[0]["HeaderLeft"]);
                txtBarcodeLeft.Text = C.Str(dt.Rows[0]["BarcodeLeft"]);
                txtFooterLeft.Text = C.Str(dt.Rows[0]["FooterLeft"]);
            }
        }
        catch (Exception ex)
        {
            // Errors are only shown through DisplayMessage, not rethrown, so the page still
            // renders with whatever fields were filled before the failure.
            DisplayMessage.ShowMessage(0, "", ex.Message);            
        }
    }

    /// <summary>
    /// Fills the symbology list from a fixed set of names.
    /// </summary>
    public void LoadSymbology()
    {
        List<string> symbology = new List<string>();
        symbology.Add("Code39NC");
        symbology.Add("Code128");

        
        // Binding plain strings gives each item the same text and value. "Code128" is therefore
        // both what the user sees and what is saved in barcodeprofilesymbology, and LoadData
        // selects it by that same string.
        ddlSymbology.DataSource = symbology;
        ddlSymbology.DataBind();
        ddlSymbology.Items.Remove(ddlSymbology.Items.FindByText("Unknown")); 
    }

    /// <summary>
    /// Fills the fifteen field drop-downs (five each for barcode, header and footer) and the twelve
    /// separator drop-downs from two fixed name-value lists. Each entry's label is what the user
    /// sees, and its value is what gets saved.
    /// </summary>
    public void LoadDdl()
    {
        // NameValueCollection keeps insertion order, so index i below walks the entries in the
        // order they are listed. Each key is the label shown and its single value is the field
        // name saved in the header_col, barcode_col and footer_col settings.
        System.Collections.Specialized.NameValueCollection lst = new System.Collections.Specialized.NameValueCollection();

        // "none" is the first entry, so a fresh list shows None selected by default.
        lst["None"] = "none";
        lst["Asset Code"] = "assetcode";
        lst["Physical Code"] = "assetcode1";
        lst["Bar Code"] = "barcode";
        
        lst["Asset Group Name"] = "groupname";
        lst["Asset Group Code"] = "groupcode";
        lst["Block Name"] = "blockname";
        lst["Block Code"] = "blockcode";
        lst["Asset Category"] = "assetcategoryname";
        lst["Asset Category Code"] = "assetcategorycode";
        lst["Location"] = "locationname";
        lst["Location Code"] = "locationcode";
        lst["Cost Center"] = "costcentername";
        lst["Cost Center Code"] = "costcentercode";
        lst["Custodian"] = "custodianname";
        lst["Custodian Code"] = "custodiancode";
        lst["Department"] = "departmentname";
        lst["Department Code"] = "departmentcode";
        lst["Manufacturer"] = "manufacturername";
        lst["Manufacturer Code"] = "manufacturercode";
        lst["Description"] = "assetdetaildescription";
        lst["Ownership  Type"] = "ownershiptype_fid";
        lst["Component Type"] = "assettypename";
        lst["Sub Category"] = "assetsubcategoryname";        
        lst["Purchase Date"] = "purchasedate";
        lst["Estimated Life(in years)"] = "estimatedlifeinyears";
        lst["Expiry Date"] = "estimatedlifeexpirydate";
        lst["Unit"] = "measurementunitname";
        lst["Unit Code"] = "measurementunitcode";
        lst["User Name"] = "assetusername";
        lst["User Name Code"] = "assetusercode";
        lst["Serial Number"] = "serialno";
        lst["Model Number"] = "modelno";
        lst["Chassis Number"] = "chassisno";
        lst["Document Name"] = "docno";
        lst["Document Date"] = "docdate";
        

        for (int i = 0; i < lst.Count; i++)
        {
            // A new ListItem is made for each drop-down instead of sharing one. Selection is a
            // flag on the item itself, so a shared item selected in one list would also show as
            // selected in the others.
            ListItem li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlBarcodeCol1.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlBarcodeCol2.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlBarCodeCol3.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlBarcodeCol4.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlBarcodeCol5.Items.Add(li);

            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlHeaderCol1.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlHeaderCol2.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlHeaderCol3.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlHeaderCol4.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlHeaderCol5.Items.Add(li);

            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlFooterCol1.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlFooterCol2.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlFooterCol3.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlFooterCol4.Items.Add(li);
            li = new ListItem(lst.Keys[i], lst.GetValues(i)[0]);
            ddlFooterCol5.Items.Add(li);
        }


        // Separator choices go in a second list. Each key is the label shown and each value is the
        // text saved in the *_sep settings.
        System.Collections.Specialized.NameValueCollection lstSep = new System.Collections.Specialized.NameValueCollection();
        // NONE maps to an empty string, so choosing it saves a separator with no characters. Space
        // saves a single blank.
        lstSep["NONE"] = "";
        lstSep["-"] = "-";
        lstSep["."] = ".";
        lstSep["/"] = "/";
        lstSep["Space"] = " ";
        
        for (int i = 0; i < lstSep.Count; i++)
        {
            if (lstSep.GetValues(i)[0] != "NL")
            {
                ListItem li = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
                ddlBarcodeCol1Sep.Items.Add(li);
                li = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
                ddlBarcodeCol2Sep.Items.Add(li);
                li = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
                ddlBarcodeCol3Sep.Items.Add(li);
                li = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
                ddlBarcodeCol4Sep.Items.Add(li);
            }
            
            // Header and footer separator lists receive every entry, outside the condition that
            // guards the barcode separator lists.
            ListItem li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlHeaderCol1Sep.Items.Add(li1);
            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlHeaderCol2Sep.Items.Add(li1);
            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlHeaderCol3Sep.Items.Add(li1);
            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlHeaderCol4Sep.Items.Add(li1);

            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlFooterCol1Sep.Items.Add(li1);
            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlFooterCol2Sep.Items.Add(li1);
            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlFooterCol3Sep.Items.Add(li1);
            li1 = new ListItem(lstSep.Keys[i], lstSep.GetValues(i)[0]);
            ddlFooterCol4Sep.Items.Add(li1);
            
            
        }
    }

    


}
