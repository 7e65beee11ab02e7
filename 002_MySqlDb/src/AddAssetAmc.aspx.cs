/*
 * Lets a user create, edit or view one asset AMC record together with its per-asset AMC value
 * rows. Page_Load reads the query string (type A, E or V, and record id pid). It fills the form
 * through LoadData and the service provider list through LoadDdl, and keeps the record id in
 * ViewState["upid"] and hdnId. The submit button's text doubles as the mode: "Submit" inserts the
 * master record, while "Update" updates it and then SaveData writes the grid's per-asset values.
 * BindGrid feeds dgData from ViewState["upid"], and each successful insert, update or delete adds
 * a TrackChanges entry.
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
using System.Data.SqlClient;
using Telerik.Web.UI;

public partial class AddAssetAmc : ViewStateToFS.BasePageViewState
{
    public int QsId
    {
        get { return Conversion.C.Int(Request.QueryString["pid"]); }
    }

    public int Hiddenvalue
    {
        get { return Conversion.C.Int(hdnId.Value); }
    }

    public String Qstype
    {
        get { return Request.QueryString["type"]; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        // The "A/E" permission decides whether saving is offered at all; without it the submit
        // button is hidden.
        bool bAddEdit = SetPermissions("A/E");

        btnSubmit.Visible = bAddEdit;

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        // Client-side check that runs before postback, and returning its result cancels the
        // postback. Each entry holds a control client ID, a label, an optional format (date(dmy)
        // or list) and a last part that is 1 for every field except Remarks.
        btnSubmit.Attributes.Add("onclick",
        "return checkForm('aspnetForm', " +
        "'ctl00_ContentPlaceHolder1_txtDocNo:Document Number::1', " +
        "'ctl00_ContentPlaceHolder1_txtDocDate:Document Date:date(dmy):1', " +
        "'ctl00_ContentPlaceHolder1_txtFrom:AMC from:date(dmy):1', " +
        "'ctl00_ContentPlaceHolder1_txtTo:AMC to:date(dmy):1', " +
         "'ctl00_ContentPlaceHolder1_txtRemarks:Remarks::', " +
        "'ctl00_ContentPlaceHolder1_txtAmount:AMC Amount::1'," +
        "'ctl00_ContentPlaceHolder1_ddlServiceProvider:Service Provider:list:1');");

        // Mode setup and loading run only on the first request; on postbacks the button text and
        // ViewState carry the state.
        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                // The "Update" text is what sends btnSubmit_Click down its update branch.
                btnSubmit.Text = "Update";
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode keeps the button text from the markup but disables saving.
                btnSubmit.Enabled = false;
            }

            // With a pid, the same id goes to ViewState (used for updates and grid binding) and to
            // hdnId (read by Hiddenvalue). Without one, "0" marks a record not yet saved.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"].ToString();
                hdnId.Value = Request.QueryString["pid"].ToString();
                LoadData(Request.QueryString["pid"]);
            }
            else
            {
                ViewState["upid"] = "0";
            }

            ViewState["sort"] = "";

            LoadDdl();
        }
    }

    /// <summary>
    /// dgData.Rebind() calls elsewhere on the page reach BindGrid through this handler.
    /// </summary>
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Only the "D" command is handled; it deletes every selected grid row in one DeleteData
        // call.
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            #region DELETE

            string sModTypesForTrackChanges = "";
            string sDocNo = "";
            string sPid = "";


            // Builds comma lists from fixed cell positions: cell 3 is the row id, cell 6 the doc
            // no and cell 7 the mod type. For example, rows with ids 4 and 9 give "4,9," which is
            // trimmed to "4,9". Reordering grid columns would break these indexes.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem item = dgData.SelectedItems[i];
                sPid = sPid + item.Cells[3].Text + ",";
                sModTypesForTrackChanges = sModTypesForTrackChanges + item.Cells[7].Text + ",";
                sDocNo = sDocNo + item.Cells[6].Text + ",";
            }

            FamsData ofds = (FamsData)GetInstance.GetClass("AssetAmcDetails");
            Hashtable hDel = new Hashtable();
            hDel["AssetAmcDetails_Pid"] = sPid.Trim(',');
            hDel["AssetDetail_Fid"] = sDocNo.Trim(',');
            int iDel = ofds.DeleteData(hDel);

            Hashtable htComValue = new Hashtable();
            htComValue["parenttype"] = "Asset";
            htComValue["typem"] = "AMC";
            // Apostrophes are doubled and the value is wrapped in quotes so it can sit inside SQL
            // text; a doc no of AB'1 becomes 'Doc No AB''1'.
            htComValue["typename"] = "'Doc No " + txtDocNo.Text.Replace("'", "''") + "'";
            htComValue["modnum"] = "05";
            htComValue["modtype"] = sModTypesForTrackChanges.Trim(',');
            // The change log is written and the grid refreshed only when DeleteData reports at
            // least one row.
            if (iDel > 0)
            {
                FamsData ofdTrackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
                ofdTrackChanges.InsertData(htComValue);
                dgData.Rebind();
            }
            #endregion
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData ofdMstAssetAmc = (FamsData)GetInstance.GetClass("MstAssetAmc");
        FieldNames.AssetAmc oFNAssetAmc = new FieldNames.AssetAmc();

        oFNAssetAmc.AmcDocNo = txtDocNo.Text;
        oFNAssetAmc.AmcDocDate = txtDocDate.Text;
        oFNAssetAmc.AmcFrom = txtFrom.Text;
        oFNAssetAmc.AmcRemarks = txtRemarks.Text;
        oFNAssetAmc.AmcUpto = txtTo.Text;
        oFNAssetAmc.AmcAmount = Conversion.C.Dbl(txtAmount.Text);
        oFNAssetAmc.ServiceProvide_Fid = Conversion.C.Int(ddlServiceProvider.SelectedValue);

        int iValue = 0;

        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Asset";
        htTrack["typem"] = "AMC";
        htTrack["typename"] = "'Doc No " + txtDocNo.Text.Replace("'", "''") + "'";

        // The mode comes from the button text set in Page_Load or after an earlier insert on this
        // page.
        if (btnSubmit.Text == "Submit")
        {
            htTrack["modnum"] = "01";
            iValue = ofdMstAssetAmc.InsertData(oFNAssetAmc);
            // A positive return is taken as the new record id. It becomes the current id, so later
            // clicks update this record and the grid binds to it.
            if (iValue > 0)
            {
                hdnId.Value = Conversion.C.Str(iValue);
                ViewState["upid"] = Conversion.C.Str(iValue);
                hdnIsClose.Value = "1";
                btnCancel.Text = "Close";
                btnSubmit.Text = "Update";

                dgData.Rebind();
            }
            else
            {
                btnSubmit.Enabled = true;
            }

        }
        else if (btnSubmit.Text == "Update")
        {
            htTrack["modnum"] = "02";
            // The update targets the id held in ViewState, not hdnId.
            oFNAssetAmc.AssetAmc_Pid = Conversion.C.Int(Conversion.C.Str(ViewState["upid"]));
            iValue = ofdMstAssetAmc.UpdateData(oFNAssetAmc);
            if (iValue > 0)
            {
                // Per-asset values are saved only after the master update succeeds, so they are
                // checked against the newly saved amount.
                SaveData();
                hdnIsClose.Value = "1";
            }
        }

        // Writes one log entry per successful insert or update, with modnum 01 or 02. It is
        // written even when SaveData rejects the grid values, because only the master result is
        // checked.
        if (iValue > 0)
        {
            FamsData ofd = (FamsData)GetInstance.GetClass("TrackChanges");
            ofd.InsertData(htTrack);
        }
    }

    /// <summary>
    /// Reads each grid row's id from cell 3 and the value typed in its txtamcvalue box, then saves
    /// all rows in a single UpdateData call.
    /// </summary>
    public void SaveData()
    {
        if (dgData.Items.Count <= 0)
        {
            return;
        }

        double dAmcValue = 0;

        FieldNames.AssetAmcDetails[] oFNAssetAmc = new FieldNames.AssetAmcDetails[dgData.Items.Count];

        FamsData ofdAssetAmcDetails = (FamsData)GetInstance.GetClass("AssetAmcDetails");
        for (int i = 0; i < (dgData.Items.Count); i++)
        {
            oFNAssetAmc[i] = new FieldNames.AssetAmcDetails();
            GridDataItem item = dgData.Items[i];
            RadNumericTextBox txt = (RadNumericTextBox)item.Cells[9].FindControl("txtamcvalue");

            oFNAssetAmc[i].AssetAmcDetails_Pid = Conversion.C.Int(item.Cells[3].Text);
            oFNAssetAmc[i].AssetAmcValue = Conversion.C.Dbl(txt.Text);

            dAmcValue = dAmcValue + Conversion.C.Dbl(txt.Text);
        }

        // Rejects the whole batch if the row values add up to more than the AMC amount. For
        // example, rows of 600 and 500 against an amount of 1000 total 1100, so nothing is saved.
        if (dAmcValue > Conversion.C.Dbl(txtAmount.Text))
        {
            DisplayMessage.ShowMessage(DisplayMessage.MsgType.Warning, "Sum of asset amc cannot be greater than total amc", "Sum of asset amc cannot be greater than total amc");
            return;
        }

        Hashtable htAssetAmc = new Hashtable();
        htAssetAmc["AssetAMC"] = oFNAssetAmc;
        int iVal = ofdAssetAmcDetails.UpdateData(htAssetAmc);


        if (iVal > 0)
        {
            dgData.Rebind();
        }
    }

    public void BindGrid()
    {
        FamsData ofdMstAssetAmc = (FamsData)GetInstance.GetClass("AssetAmcDetails");
        // For a record not yet saved, the select key is "0|inter".
        string strAssetAmc_Pid = Conversion.C.Str(ViewState["upid"]) + "|inter";
        dgData.DataSource = ofdMstAssetAmc.SelectData(strAssetAmc_Pid);
        // Every bind in add or edit mode sets hdnIsClose to "1".
        if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
            hdnIsClose.Value = "1";
    }


    public void LoadDdl()
    {
        FamsData ofdMstServiceProvider = (FamsData)GetInstance.GetClass("MstServiceProvider");
        FieldNames.ServiceProvider ofvServiceProvider = new FieldNames.ServiceProvider();

        DataTable dtMstServiceProvider = ofdMstServiceProvider.SelectData(ofvServiceProvider);
        if (dtMstServiceProvider.Rows.Count > 0)
        {
            ddlServiceProvider.DataSource = dtMstServiceProvider;
            ddlServiceProvider.DataTextField = Conversion.C.Str(dtMstServiceProvider.Columns["serviceprovidername"]);
            ddlServiceProvider.DataValueField = Conversion.C.Str(dtMstServiceProvider.Columns["serviceprovider_pid"]);
            ddlServiceProvider.DataBind();
            // The placeholder with value "0" is inserted after DataBind so the bind does not wipe
            // it.
            ListItem lstitem = new ListItem("Select Service Provider", "0");
            ddlServiceProvider.Items.Insert(0, lstitem);
        }
        else
        {
            ListItem lstLDU = new ListItem("No Service Provider defined so far.", "0");
            ddlServiceProvider.Items.Insert(0, lstLDU);
        }
    }

    /// <summary>
    /// Fills the form from the first row found for the "detailid|" + id key. Any exception is shown
    /// as an error message instead of propagating.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData ofdMstAssetAmc = (FamsData)GetInstance.GetClass("MstAssetAmc");
            FieldNames.AssetAmc oFNAssetAmc = new FieldNames.AssetAmc();

            oFNAssetAmc.AssetAmc_Pid = Conversion.C.Int(Conversion.C.Str(id));

            DataTable dtReplace = ofdMstAssetAmc.SelectData("detailid|" + id);
            if (dtReplace.Rows.Count > 0)
            {
                txtDocNo.Text = Conversion.C.Str(dtReplace.Rows[0]["amcdocno"]);
                txtAmount.Text = Conversion.C.Str(dtReplace.Rows[0]["amcamount"]);

                if (dtReplace.Rows[0]["amcdocdate"] == null)
                {
                    txtDocDate.Text = "";
                }
                else
                {
                    // Empty dates are shown blank; others use dd-MM-yyyy to match the date(dmy)
                    // client check.
                    txtDocDate.Text = Conversion.C.IsEmpty(dtReplace.Rows[0]["amcdocdate"]) ? "" : Conversion.C.Date(dtReplace.Rows[0]["amcdocdate"]).ToString("dd-MM-yyyy");
                }

                if (dtReplace.Rows[0]["amcfrom"] == null)
                {
                    txtFrom.Text = "";
                }
                else
                {
                    txtFrom.Text = Conversion.C.IsEmpty(dtReplace.Rows[0]["amcfrom"]) ? "" : Conversion.C.Date(dtReplace.Rows[0]["amcfrom"]).ToString("dd-MM-yyyy");
                }

                if (dtReplace.Rows[0]["amcupto"] == null)
                {
                    txtTo.Text = "";
                }
                else
                {
                    txtTo.Text = Conversion.C.IsEmpty(dtReplace.Rows[0]["amcupto"]) ? "" : Conversion.C.Date(dtReplace.Rows[0]["amcupto"]).ToString("dd-MM-yyyy");
                }

                txtRemarks.Text = Conversion.C.Str(dtReplace.Rows[0]["amcremarks"]);

                hdnId.Value = Conversion.C.Str(dtReplace.Rows[0]["assetamc_pid"]);
                ddlServiceProvider.SelectedValue=Conversion.C.Str(dtReplace.Rows[0]["serviceprovider_fid"]);
            }

        }
        catch (Exception ee)
        {
            DisplayMessage.ShowMessage(DisplayMessage.MsgType.Error, "", ee.Message);
        }
    }

    protected void btnAsset_Click(object sender, EventArgs e)
    {
        LoadDdl();
    }
}
