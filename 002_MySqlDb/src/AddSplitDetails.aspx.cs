/*
 * Form for recording the split of an asset detail into a number of pieces. Page_Load shows the
 * submit button only when SetPermissions("A/E") allows it and sets up edit ("E") or view ("V")
 * mode on every request. When a "pid" is given, it loads the stored split through LoadData. In add
 * mode, submit creates the split through SelectObject on the "AssetSplit" data class and passes
 * the returned number as the split id to splitSelectedAsset.aspx. In edit mode it updates the
 * record by its ViewState id. Both paths add a change-tracking entry on success.
 */
using System;
using System.Collections;
using Conversion;
using ViewStateToFS;

public partial class AddSplitDetails : BasePageViewState
{
    #region Page
    protected void Page_Load(object sender, EventArgs e)
    {
        bool blnEnable = SetPermissions("A/E");

        btnDetailSubmit.Visible = blnEnable;
   
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
       btnDetailSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtSplitDate:Split date :date(dmy):1','ctl00_ContentPlaceHolder1_txtCount:count:number:1');");

       // These mode settings also run on postbacks, so the "Update" caption that the click handler
       // branches on is set again on each request.
       if (Request.QueryString["type"] == "E")
       {
           btnDetailSubmit.Text = "Update";
           txtCount.Enabled = false;
           rdoNew.Enabled = false;
           rdoOld.Enabled = false;
       }

       if (Request.QueryString["type"] == "V")
       {
           btnDetailSubmit.Text = "Update";
           btnDetailSubmit.Enabled = false;
           rdoNew.Enabled = false;
           rdoOld.Enabled = false;
       }

        // The pid goes into ViewState because LoadData and the update both read it from there.
        if (!IsPostBack && Request.QueryString["pid"] != null)
        {
            ViewState["pid"] = Request.QueryString["pid"];
            LoadData();
        }
    }
    #endregion

    #region Methods
    public void LoadData()
    {
        FamsData FD = (FamsData)GetInstance.GetClass("AssetSplit");

        // Key "Load|<pid>". A null table leaves the fields untouched; otherwise only the first row
        // is read.
        System.Data.DataTable dt = FD.SelectData("Load|" + C.Str(ViewState["pid"]));
        if (dt != null)
        {
            txtCount.Text = C.Str(dt.Rows[0]["assetsplitcount"]);
            txtRemarks.Text = C.Str(dt.Rows[0] ["assetsplitremarks"]);
            txtSplitDate.Text = C.Date(dt.Rows[0]["assetsplitdate"]).ToString("dd-MM-yyyy");
        }
    }
    #endregion

    #region Events
    protected void btnDetailSubmit_Click(object sender, EventArgs e)
    {
        FieldNames.AssetSplit AD = new FieldNames.AssetSplit();
        FamsData FD = (FamsData )GetInstance.GetClass("AssetSplit");


        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Asset";
        ht["typem"] = "Split";
        // Builds a quoted text description of the change; a count of 4 ends it with "and no of
        // pieces 4".
        ht["typename"] = "'Split date "
            + txtSplitDate.Text + " and no of pieces " + txtCount.Text + "'";
        
        if (btnDetailSubmit.Text == "Submit")
        {
            ht["modnum"] = "01";
            AD.AssetDetail_Fid = C.Int(Request.QueryString["assetDtlId"]);
            AD.AssetSplitDate = txtSplitDate.Text;
            AD.AssetSplitCount = C.Int(txtCount.Text);
            AD.AssetSplitRemarks = txtRemarks.Text;
            // Description and codes come from the query string and are HTML-decoded before saving.
            AD.OldAssetDetailDescription = Server.HtmlDecode(C.Str(Request.QueryString["description"]));
            AD.OldAssetCode= Server.HtmlDecode(C.Str(Request.QueryString["assetCode"]));
            AD.OldAssetCode1= Server.HtmlDecode(C.Str(Request.QueryString["assetCode1"]));

            Hashtable objH = new Hashtable();
            objH["Fields"] = AD;
            objH["type"] = "assetSplit";
            // The result is both the success flag and the new split id; 0 or less skips tracking
            // and the redirect, leaving the user on this page.
            int intInsertedCount = C.Int(FD.SelectObject(objH));

            if (intInsertedCount > 0)
            {
                FD = (FamsData)GetInstance.GetClass("TrackChanges");
                // Written before Response.Redirect, which ends the current response.
                FD.InsertData(ht);

                // With count 4, a returned id of 12 and rdoNew checked, this gives
                // "splitSelectedAsset.aspx?count=4&sid=12&assetDtlId=...&CodeType=N". If rdoNew is
                // not checked, CodeType is "O".
                Response.Redirect("splitSelectedAsset.aspx?count=" + txtCount.Text + "&sid=" +
                    intInsertedCount + "&assetDtlId=" + Request.QueryString["assetDtlId"] + 
                    "&CodeType=" + (rdoNew.Checked ? "N" : "O"));
            }
        }
        else if (btnDetailSubmit.Text == "Update")
        {
            ht["modnum"] = "02";
            AD.AssetSplitDate = txtSplitDate.Text;
            AD.AssetSplitCount = C.Int(txtCount.Text);
            AD.AssetSplitRemarks = txtRemarks.Text;
            AD.AssetSplit_Pid = C.Int(ViewState["pid"]);
            
            // Only the date, count and remarks are updated, keyed by the stored pid; a result of 0
            // or less sets no close flag and writes no change record.
            int isUpdated = FD.UpdateData(AD);
           
            if (isUpdated > 0)
            {
                hdnIsClose.Value = "1";
                FD = (FamsData)GetInstance.GetClass("TrackChanges");
                FD.InsertData(ht);
            }
        }

    }
    #endregion
}
