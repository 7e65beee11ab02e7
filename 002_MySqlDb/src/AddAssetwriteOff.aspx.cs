/*
 * Edits one asset write-off header and its per-asset detail rows. Page_Load reads the pid and type
 * query values, loads the header through LoadData and rebinds the grid, which raises
 * dgData_NeedDataSource and so BindGridIntermediate. btnSubmit_Click inserts or updates the
 * header, then SaveData writes the grid's edited values, and each successful change adds a
 * TrackChanges row. ViewState["upid"] is the shared record id: it starts as the pid or "0" and is
 * replaced by the new id after an insert, so later binds, exports and updates use that record.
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

using Telerik.Web.UI;


public partial class AddAssetwriteOff : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Set by LoadData from the period lookup; being an instance field, it holds its value only for
    /// the request that set it.
    /// </summary>
    public bool periodlocked = false;

    public int QsId
    {
        get { return Conversion.C.Int(Request.QueryString["pid"]); }
    }

    public int Hiddenvalue
    {
        get { return Conversion.C.Int(hdnId.Value); }
    }

    public string Qstype
    {
        get { return Request.QueryString["type"]; }
    }

    public int PeriodLock
    {
          get{return Conversion.C.Int(periodlocked);}
    }

    /// <summary>
    /// Reads the reservation flag that LoadData stores in ViewState, so it still holds on
    /// postbacks.
    /// </summary>
    public int IsReserved
    {
        get { return Conversion.C.Int(ViewState["IsReserved"]); }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // SetPermissions decides whether the submit button is shown at all; this runs on every
        // request, postbacks included.
        bool ret = SetPermissions("A/E");

        if(ret)btnSubmit.Visible  = true ;
        else btnSubmit.Visible = false;

        ddlCommon.Attributes.Add("onchange", "return ChangeLabel(this);");

        btnSave.Visible = false;

        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Client-side check before posting: the type list and a dmy write-off date are passed to
        // checkForm as control id, label and rule strings.
        btnSubmit.Attributes.Add("onclick", "if(checkForm('aspnetForm', 'ctl00_ContentPlaceHolder1_ddlCommon:Type:list:1','ctl00_ContentPlaceHolder1_txtDate:Write off Date:date(dmy):1'))return true;else return false;");

        if (!IsPostBack)
        {

            // With a pid the page edits or views that record; without one upid is "0" and the page
            // starts a new write-off.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
            }
            else
            {
                ViewState["upid"] = "0";
                btnSave.Enabled = false ;
            }
            // The button text set here is what btnSubmit_Click later tests to choose insert or
            // update, so "Submit" and "Update" must stay in step with that method.
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
                
            }
            else if (Request.QueryString["type"] == "V")
            {
                btnSubmit.Enabled = false;
                btnSave.Enabled = false;
            }
            
            // Rebind raises NeedDataSource, which binds rows for the upid stored above, so upid
            // must be set before this call.
            dgData.Rebind();
            ViewState["sort"] = "";
           
        }
    }

   
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGridIntermediate();
    }

    // Delete and export events on the toolbar
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Builds comma-separated lists from the selected rows: cell 3 gives the detail ids, cell 5
        // the write-off values, cell 10 the asset detail ids; for ids 12 and 15 the loop gives
        // "12,15," and Trim strips the trailing comma to "12,15". With no selection each list is
        // empty.
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            string writeoff = "";
            string assetcode = "";
            string assetid = "";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem dataItem = (GridItem)dgData.SelectedItems[i];
                assetid += dataItem.Cells[3].Text + ",";
                writeoff += dataItem.Cells[5].Text + ",";
                assetcode += dataItem.Cells[10].Text + ",";
            }

            System.Collections.Hashtable hshOut = new System.Collections.Hashtable();
            hshOut["AssetWriteOffDetail_Pid"] = assetid.Trim(',');
            hshOut["AssetDetail_id"] = assetcode.Trim(',');



            FamsData instDelete1 = (FamsData)GetInstance.GetClass("AssetWriteOffDetails");
            int ret = instDelete1.DeleteData(hshOut);
            // A change is tracked only when the delete reports affected rows; the cell 5 list goes
            // in as modtype, and quotes in the date and remarks are doubled because typename is
            // itself wrapped in single quotes.
            if (ret > 0)
            {
                // Adding records to TrackChanges Table
                System.Collections.Hashtable hshIn = new System.Collections.Hashtable();
                hshIn["parenttype"] = "Asset";
                hshIn["typem"] = "Write off";
                hshIn["typename"] = "'Write off date " + txtDate.Text.Replace("'", "''") + " and Remarks " + txtRemarks.Text.Replace("'", "''") + "'";
                 hshIn["modnum"] = "05";
                hshIn["modtype"] = writeoff;

                FamsData instinsert1 = (FamsData)GetInstance.GetClass("TrackChanges");
                instinsert1.InsertData(hshIn);
                dgData.Rebind();

            }
        }

        // Export fetches the detail rows for the current upid, keeps the table in Session under
        // "AssetWriteOffDetails" and opens Download.aspx in a 1x1 window with that same string as
        // FileName; nothing opens when no rows come back.
        if (((RadToolBarButton)e.Item).CommandName == "ExportData")
        {
            FamsData instInterGrid = (FamsData)GetInstance.GetClass("AssetWriteOffDetails");
            string strKey1 = Conversion.C.Str(ViewState["upid"]) + "|" + "GetExportWriteOffDetailsData";
            DataTable dtResults1 = instInterGrid.SelectData(strKey1);
            if (dtResults1 != null && dtResults1.Rows.Count > 0)
            {
                string strKey = "AssetWriteOffDetails";
                Session[strKey] = dtResults1;
                string _script = "window.open('Download.aspx?IsFile=0&Type=Excel&FileName=" + strKey + "', '', 'height=1,width=1,resizable=no,status=no,toolbar=no,menubar=no,location=no,scroll=no');";
                _script = _script.Replace("\\", "/");
                // The script is wrapped in a function that calls itself, and the final true makes
                // ASP.NET add the script tags.
                ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString,
                _script = "function _download(){" + _script + ";}  _download();", true);

            }
        }
    }
    public void LoadData(string id)
    {
        try
        {
            FamsData instWriteOff = (FamsData)GetInstance.GetClass("AssetWriteOff");
            FieldNames.AssetWriteOff objWriteOff = new FieldNames.AssetWriteOff();

            objWriteOff.AssetWriteOff_Pid = Conversion.C.Int(id);

            // Only row 0 is read; an empty result makes the row access throw, which the catch
            // below turns into an on-screen message.
            DataTable dtl = instWriteOff.SelectData(id + "|" + "detailid");
            txtRemarks.Text = Conversion.C.Str(dtl.Rows[0]["assetwriteoffremarks"]);
            // The date is shown as dd-MM-yyyy, and that text is what checkPeriodLocked receives
            // here and in btnSubmit_Click.
            if (dtl.Rows[0]["assetwriteoffdate"] == null)
                txtDate.Text = "";
            else
                txtDate.Text = Conversion.C.IsEmpty(dtl.Rows[0]["assetwriteoffdate"]) ? "" : Conversion.C.Date(dtl.Rows[0]["assetwriteoffdate"]).ToString("dd-MM-yyyy");
            // The type cannot be changed on an existing record; BindGridIntermediate picks the
            // grid header from this selection.
            ddlCommon.SelectedValue = Conversion.C.Str(dtl.Rows[0]["type"]);
            ddlCommon.Enabled = false;

            // A reserved record (isReserved "1") is read-only: remarks and submit are disabled,
            // and the flag is kept in ViewState for IsReserved.
            if (Conversion.C.Str(dtl.Rows[0]["isReserved"]) == "1")
            {
                txtRemarks.Enabled = false;
                btnSubmit.Enabled = false;
                ViewState["IsReserved"] = 1;
            }
            else
                ViewState["IsReserved"] = 0;
            // A locked period disables submit with a warning; otherwise submit is enabled unless
            // the record is reserved, so a reserved record stays disabled in both branches.
            if (checkPeriodLocked(txtDate.Text))
            {
                btnSubmit.Enabled = false;
                periodlocked=true;
                DisplayMessage.ShowMessage(2, "Period Is locked...", "");
            }
            else
            {
                btnSubmit.Enabled = IsReserved != 1;
                periodlocked = false;

            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);

        }
    }

    //This method call the data to bind in the Grid
    public void BindGridIntermediate()
    {
        // Loads the grid rows with the key "<upid>|inter"; for a new record upid is "0". The
        // header of column 7 follows the type list: index 1 gives "Write off Value", 2 "Adjust
        // Value", 3 "Adjust status", and index 0 leaves it unchanged.
        FamsData instInterGrid = (FamsData)GetInstance.GetClass("AssetWriteOffDetails");
        string strKey1 = Conversion.C.Str(ViewState["upid"]) + "|" + "inter";
        DataTable dtResults1 = instInterGrid.SelectData(strKey1);
      

        dgData.DataSource = dtResults1;

        // to change the header text
        if (ddlCommon.SelectedIndex == 1)
            dgData.Columns[7].HeaderText = "Write off Value";
        else if (ddlCommon.SelectedIndex == 2)
            dgData.Columns[7].HeaderText = "Adjust Value";
        else if (ddlCommon.SelectedIndex == 3)
            dgData.Columns[7].HeaderText = "Adjust status";
        
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The lock is checked again on the server, since the date text can be changed after the
        // page was loaded.
        if (checkPeriodLocked(txtDate.Text))
        {
            DisplayMessage.ShowMessage(2, "Record cannot be added for locked period...", "");
            return;
        }

        FamsData instType = (FamsData)GetInstance.GetClass("AssetWriteOff");
        FieldNames.AssetWriteOff objType = new FieldNames.AssetWriteOff();

        // The type list index maps to the stored code: 1 to 'W', 2 to 'V', 3 to 'D'; index 0
        // assigns nothing.
        if (ddlCommon.SelectedIndex == 1)
            objType.Type = 'W';
        else if (ddlCommon.SelectedIndex == 2)
            objType.Type = 'V';
        else if (ddlCommon.SelectedIndex == 3)
            objType.Type = 'D';
        
        objType.AssetWriteOffRemarks = txtRemarks.Text;
        objType.AssetWriteOffDate = txtDate.Text;
        
        int ret = 0;


        System.Collections.Hashtable hshIn = new System.Collections.Hashtable();

        hshIn["parenttype"] = "Asset";
        hshIn["typem"] = "Write off";
        hshIn["typename"] = "'Write off date " + txtDate.Text.Replace("'", "''") + " and Remarks " + txtRemarks.Text.Replace("'", "''") +"'";

        // On insert the returned id becomes both hdnId and upid, and the button switches to
        // "Update", so the next click updates this record instead of inserting another; the type
        // list is then locked and the grid rebinds for the new id.
        if (btnSubmit.Text == "Submit")
        {
            hshIn["modnum"] = "01";
            ret = instType.InsertData(objType);
            hdnId.Value = ret.ToString();
            ViewState["upid"] = ret;

            if (ret > 0)
            {
                btnSave.Enabled = true;
                btnCancel.Text = "Close";
                btnSubmit.Text = "Update";
                hdnIsClose.Value = "1";
                ddlCommon.Enabled = false;//to avoid to update the type dropdownlist
                dgData.Rebind();
            }

        }
        else if (btnSubmit.Text == "Update")
        {
            // Update uses the id held in upid, taken from the pid on first load or from the
            // earlier insert.
            hshIn["modnum"] = "02";
            objType.AssetWriteOff_Pid = Conversion.C.Int(ViewState["upid"]);
            ret = instType.UpdateData(objType);
            if (ret > 0)
            {
                hdnIsClose.Value = "1";
            }
        }
        // Grid values are saved and the change tracked only after the header write reported
        // success; modnum is "01" for insert and "02" for update.
        if (ret > 0)
        {
            SaveData();
            // Adding records to TrackChanges Table
            FamsData instinsert = (FamsData)GetInstance.GetClass("TrackChanges");
            instinsert.InsertData(hshIn);
        }
    }

    /// <summary>
    /// A period counts as locked when the lookup "&lt;date&gt;|PeriodLocked" returns any row; an
    /// empty date still runs the lookup with an empty leading part.
    /// </summary>
    private bool checkPeriodLocked(string period)
    {
        FamsData inst_Asset= (FamsData)GetInstance.GetClass("AssetWriteOff");
        DataTable dt = inst_Asset.SelectData(period + "|" + "PeriodLocked");
        if (dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }

    private void SaveData()
    {
        // Sends every grid row in one batch: each detail id comes from cell 3 and its value from
        // the numeric text box in cell 9, packed as an array under "AssetWriteOff"; an empty grid
        // writes nothing.
        if (dgData.Items.Count > 0)
        {

            FieldNames.AssetWriteOffDetails[] objval = new FieldNames.AssetWriteOffDetails[dgData.Items.Count];
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetWriteOffDetails");
            for (int i = 0; i < dgData.Items.Count; i++)
            {
                objval[i] = new FieldNames.AssetWriteOffDetails();
                GridDataItem item = dgData.Items[i];

                RadNumericTextBox writeoffvalue = (RadNumericTextBox)item.Cells[9].FindControl("txtAssetWriteOffvalue");


                objval[i].AssetWriteOffDetail_Pid = Conversion.C.Int(item.Cells[3].Text);
                objval[i].AssetWriteOffValue = Conversion.C.Dbl(writeoffvalue.Text);
            }
            System.Collections.Hashtable  htin = new System.Collections.Hashtable();
            htin["AssetWriteOff"] = objval;

            // The grid rebinds only when the update reports changed rows, so otherwise the entered
            // values stay on screen.
            int ret = famsData.UpdateData(htin);
            if (ret > 0)
            {
                dgData.Rebind();
              
            }

        }
    }

    /// <summary>
    /// Saves the grid values alone, leaving the header untouched.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        SaveData();
    }

}
