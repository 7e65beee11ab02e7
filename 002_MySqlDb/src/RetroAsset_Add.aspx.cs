/*
 * Runs a page that saves a master record for a category change on a book (book, sub period, date
 * of change, remarks), attaches assets to it, stores a new category for each grid row and then
 * recomputes depreciation for each returned period. ViewState["upid"] holds the master id ("0"
 * until a save) and links the grid query, asset insert and calculation. The Telerik grid dgData
 * pulls its rows through NeedDataSource, so the handlers call Rebind instead of binding directly.
 * The toolbar commands "D", "PL" and "Calulation" delete selected rows, prepare a profit and loss
 * report in session, and save categories before calculating.
 */
using System;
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

public partial class RetroAsset_Add : ViewStateToFS.BasePageViewState
{
    public int QsId
    {
        get
        {
            return Conversion.C.Int(Request.QueryString["pid"]);
        }
    }
    public int Hiddenvalue
    {
        get
        {

            return Conversion.C.Int(hdnId.Value);
        }
    }


    public string Qstype
    {
        get
        {

            return Request.QueryString["type"];

        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The same "A/E" permission check guards the delete and calculate toolbar commands; here a
        // false result hides the submit button.
        bool ret = SetPermissions("A/E");
      
        btnSubmit.Visible = ret;
       
        // The field spec names txtDC by its rendered client id, so renaming the control breaks the
        // client-side date check.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDC:Date Of Change:date(dmy):1');");

        btnCancel.Attributes.Add("onclick", "return " + "CloseWindow();");
        if (IsPostBack == false)
        {
            // Books and their sub periods must be loaded first, because LoadData selects values
            // from these lists.
            LoadBook();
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
            }

            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                // Once a record exists, its update flag, book and date of change are locked at
                // their saved values.
                chkUpdate.Enabled = false;
                ddlBook.Enabled = false;
                txtDC.Enabled = false;

            }
            else
            {
                ViewState["upid"] = "0";
            }
            ViewState["sort"] = "";
        }
    }

    /// <summary>
    /// BindGridIntermediate only assigns DataSource; the grid does the binding itself after this
    /// event.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGridIntermediate();
    }

    #region Toolbar Events
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)(e.Item)).CommandName == "D")
        {
            if (!SetPermissions("A/E"))
            {
                return;
            }
            FamsData objFamsData = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable htInTypes = new Hashtable();
            htInTypes["Type"] = "DeleteAsset";
            string rcdids = "";
            // Cell 8 holds the detail row id, the same cell read as Rcd_pid when saving; the ids
            // are joined as "5,9," and trimmed to "5,9", or left empty when nothing is selected.
            for (int c = 0; c < dgData.SelectedItems.Count; c++)
            {
                GridItem dr = dgData.SelectedItems[c];
                rcdids += dr.Cells[8].Text + ",";

            }
            htInTypes["RID"] = rcdids.Trim(',');
            htInTypes["DateOfChange"] = txtDC.Text;
            htInTypes["SubPeriodID"] = ddlSubPeriods.SelectedValue;
            // The effect date is taken from the sub period's display text, not from its value.
            htInTypes["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
            htInTypes["BookID"] = ddlBook.SelectedValue;
            htInTypes["UpdateChanges"] = Conversion.C.Int(hdnUpdateOld.Value);
            int result = objFamsData.DeleteData(htInTypes);
            if (result > 0)
            {
                dgData.Rebind();
            }
            // The update flag is reset to "0" after every delete attempt, whether or not it
            // succeeded.
            hdnUpdateOld.Value = "0";
        }
        if (((RadToolBarButton)(e.Item)).CommandName == "PL")
        {

            // The report option list sits inside the grid's command item toolbar, so it is found
            // through the first CommandItem and the toolbar item whose value is "dropdown".
            GridTableView table = dgData.MasterTableView;
            GridCommandItem commandItem = (GridCommandItem)table.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0];
            RadToolBar objToolbar1 = (RadToolBar)commandItem.FindControl("RadToolBar1");
            RadToolBarButton comboButton = (RadToolBarButton)(objToolbar1.FindItemByValue("dropdown"));
            DropDownList ddlStatus = (DropDownList)comboButton.FindControl("ddlRep");

            System.Collections.Hashtable htReport = new System.Collections.Hashtable();
            // An existing session table is reused, so keys not set below keep their earlier
            // values.
            if (Session["Reports"] != null)
            {
                htReport = (System.Collections.Hashtable)Session["Reports"];
            }

            htReport["type"] = "ProfitLoss";
            htReport["repname"] = "PLMain.rpt";
            htReport["BookName"] = ddlBook.SelectedItem.Text;
            htReport["BookID"] = ddlBook.SelectedValue;
            // Both report bounds are the date of change, so the report covers that single date.
            htReport["DateFrom"] = txtDC.Text;
            htReport["DateTo"] = txtDC.Text;
            htReport["PLTypes"] = "ASSET";
            htReport["ShowDetails"] = Conversion.C.Bool(ddlStatus.SelectedValue);
            htReport["DepreciationInDetail"] = Conversion.C.Bool(ddlStatus.SelectedValue);
            htReport["amountinwords"] = "Actual";
            htReport["amount"] = "1";
            Session["Reports"] = htReport;
            // "2" is a different value from the "1" written after saves, so client script can tell
            // the two cases apart.
            hdnIsClose.Value = "2";

        }
        // The command name is matched literally with this spelling.
        if (((RadToolBarButton)(e.Item)).CommandName == "Calulation")
        {
            if (!SetPermissions("A/E"))
            {
                return;
            }
            FamsData acc = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable htInTypes = new Hashtable();
            htInTypes["Type"] = "SaveAssetGrid";
            htInTypes["DateOfChange"] = txtDC.Text;
            htInTypes["SubPeriodID"] = ddlSubPeriods.SelectedValue;
            htInTypes["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
            htInTypes["BookID"] = ddlBook.SelectedValue;
            htInTypes["UpdateChanges"] = Conversion.C.Int(chkUpdate.Checked);

            // The array has one slot per grid item; the data layer receives all slots, including
            // the null ones.
            FieldNames.RetroChangeDetails[] oDetails = new FieldNames.RetroChangeDetails[dgData.Items.Count];

            for (int j = 0; j < dgData.Items.Count; j++)
            {
                GridDataItem dr = dgData.Items[j];

                // Cell 7 holds the category list and cell 3 the entity id; changing the column
                // order breaks these indexes.
                DropDownList ddlCat = (DropDownList)dr.Cells[7].FindControl("ddlCat");
                // An array slot is filled only for plain, alternating or selected data rows; slots
                // for any other item type stay null in the array passed to the data layer.
                if (dgData.Items[j].ItemType == GridItemType.SelectedItem || dgData.Items[j].ItemType == GridItemType.Item || dgData.Items[j].ItemType == GridItemType.AlternatingItem)
                {
                    oDetails[j] = new FieldNames.RetroChangeDetails();
                    oDetails[j].Rcd_pid = Conversion.C.Int(dr.Cells[8].Text);
                    oDetails[j].NewCategory_fid = Conversion.C.Int(ddlCat.SelectedValue);
                    oDetails[j].EntityID = Conversion.C.Int(dr.Cells[3].Text);
                }
            }
            htInTypes["GridData"] = oDetails;
            // Depreciation is recalculated only when saving the grid reports a positive result.
            int result = acc.UpdateData(htInTypes);
            if (result > 0)
            {
                StartCalculation();
            }
        }
    }
    #endregion
    #region Functions declaration
    /// <summary>
    /// Returns the "Category" lookup table without binding it to any control.
    /// </summary>
    public DataTable LoadCategory()
    {
        FamsData objDAL = (FamsData)GetInstance.GetClass("LoadDdl");       
        return objDAL.SelectData("Category");
    }
    #endregion


    /// <summary>
    /// Sub periods load only when at least one book exists, and they follow the first book, which
    /// is selected by default after binding.
    /// </summary>
    public void LoadBook()
    {
        FamsData objDAL = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable objDatatable = objDAL.SelectData("NonITBook");
        ddlBook.DataSource = objDatatable;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
        if (ddlBook.Items.Count > 0)
        {
            LoadSubPeriod();
        }
    }
    /// <summary>
    /// Changing the book replaces the sub period list, which drops the earlier sub period choice.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadSubPeriod();

    }
    /// <summary>
    /// Rebinding replaces every item, so callers that need a specific sub period must select it
    /// again afterwards.
    /// </summary>
    public void LoadSubPeriod()
    {
        FamsData objDAL = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable htInTypes = new Hashtable();
        htInTypes["Type"] = "SubPeriodList";
        htInTypes["BookID"] = ddlBook.SelectedValue;
        DataTable objDatatable = objDAL.SelectData(htInTypes);
        ddlSubPeriods.DataSource = objDatatable;
        ddlSubPeriods.DataTextField = "subperiod";
        ddlSubPeriods.DataValueField = "subperiod_pid";
        ddlSubPeriods.DataBind();
    }
    #region EventHandlers

    /// <summary>
    /// A missing or non-positive sub period stops the save without any message; a date of change
    /// with no matching sub period shows a message.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        if (Conversion.C.Int(ddlSubPeriods.SelectedValue) <= 0)
        {
            return;
        }
        FamsData acc = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable htInTypes = new Hashtable();
        htInTypes["Type"] = "CheckSubperiodExist";
        htInTypes["DOC"] = txtDC.Text;
        DataTable dt = acc.SelectData(htInTypes);
        if(dt.Rows.Count<=0)
        {
            DisplayMessage.ShowMessage(2, "No subperiod defined for this date of Change.", "");
            return;
        }
        FieldNames.RetroChangeMaster oRetroChangeMaster = new FieldNames.RetroChangeMaster();
        oRetroChangeMaster.Description = txtRemarks.Text;
        oRetroChangeMaster.DateOfChange = txtDC.Text;
        // The sub period text is converted here with DAL.DataTier.yy_mm_dd; StartCalculation
        // converts the same text with DAL.MSDataTier.yy_mm_dd.
        oRetroChangeMaster.DateOfEffect = DAL.DataTier.yy_mm_dd(ddlSubPeriods.SelectedItem.Text);
        oRetroChangeMaster.SubPeriodId = Conversion.C.Int(ddlSubPeriods.SelectedValue);
        oRetroChangeMaster.BookID = ddlBook.SelectedValue;
        oRetroChangeMaster.UpdateChanges = Conversion.C.Int(chkUpdate.Checked);
        oRetroChangeMaster.RcmType = "ASSET";
        int result = 0;
        if (btnSubmit.Text == "Submit")
        {

            result = acc.InsertData(oRetroChangeMaster);
            // hdnId and ViewState["upid"] receive the insert result even when it is zero or less.
            hdnId.Value = Conversion.C.Str(result);
            ViewState["upid"] = result;
            if (result > 0)
            {
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                hdnIsClose.Value = "1";
                dgData.Rebind();
                hdnId.Value = result.ToString();
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            oRetroChangeMaster.Rcm_pid = Conversion.C.Int(ViewState["upid"]);
            result = acc.UpdateData(oRetroChangeMaster);
            if (result > 0)
            {
                hdnIsClose.Value = "1";
            }
        }
    }

    
    #endregion
  
    #region user defined functions
    /// <summary>
    /// With no matching row, Rows[0] throws and the catch shows the error; the book is set before
    /// LoadSubPeriod so the sub period id is looked up in that book's list.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData acc = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable htInTypes = new Hashtable();
            htInTypes["Type"] = "RetroMasterDetails";
            htInTypes["ID"] = id;
            DataTable dt = acc.SelectData(htInTypes);
            txtRemarks.Text = Conversion.C.Str(dt.Rows[0]["description"]);
            txtDC.Text = Conversion.C.IsEmpty(dt.Rows[0]["dateofchange"]) ? "" : Conversion.C.Date(dt.Rows[0]["dateofchange"]).ToString("dd-MM-yyyy");
            chkUpdate.Checked = Conversion.C.Bool(dt.Rows[0]["updatechanges"]);
            ddlBook.SelectedValue = Conversion.C.Str(dt.Rows[0]["book_fid"]);
            LoadSubPeriod();
            ddlSubPeriods.SelectedValue = Conversion.C.Int(dt.Rows[0]["subperiod_fid"]).ToString();
            
        }
        catch (Exception err)
        {
            DisplayMessage.ShowMessage(0, "", err.Message);
        }
    }

    #endregion

    /// <summary>
    /// hdnAssets carries comma-separated asset ids; a value like ", 12,15, " becomes "12,15", and a
    /// value of only commas and spaces does nothing.
    /// </summary>
    protected void btnSubmitAsset_Click(object sender, EventArgs e)
    {
        Hashtable htInTypes = new Hashtable();
        string orgText = hdnAssets.Value;
        string purtext = orgText.Trim(new char[] { ',', ' ' });
        if (purtext == "")
        {
            return;
        }
        htInTypes["Type"] = "AddAssets";
        htInTypes["AssetIDs"] = purtext;
        htInTypes["RID"] = Conversion.C.Int(ViewState["upid"]);
        htInTypes["SubPeriodID"] = ddlSubPeriods.SelectedValue;
        htInTypes["DOC"] = txtDC.Text;
        htInTypes["BID"] = ddlBook.SelectedValue;
        FamsData objLeave = (FamsData)GetInstance.GetClass("RetroChange");
        // The insert result is not checked; the grid is rebound and the hidden list cleared either
        // way, so the same ids are not sent again.
        objLeave.InsertData(htInTypes);
        dgData.Rebind();
        hdnAssets.Value = "";
        
    }
    /// <summary>
    /// Reads rows for the current master id; in add or edit mode every bind also sets the close
    /// flag to "1".
    /// </summary>
    public void BindGridIntermediate()
    {
        FamsData objDAL = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable htInTypes = new Hashtable();
        htInTypes["Type"] = "RetroAssetDetailsGrid";
        htInTypes["ID"] = Conversion.C.Int(ViewState["upid"]);
        DataTable objDatatable = objDAL.SelectData(htInTypes);
        dgData.DataSource = objDatatable;
        if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
        {
            hdnIsClose.Value = "1";
        }
    }
    /// <summary>
    /// The "RetroData" set holds periods in table 0 and category history in table 1; one hashtable
    /// is reused and its Type changed to "AssetFilter" and then "SaveDepreciation", so keys set
    /// earlier still travel with each later call.
    /// </summary>
    public void StartCalculation()
    {
        FamsData objDAL = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable htInTypes = new Hashtable();
        htInTypes["Type"] = "RetroData";
        htInTypes["RID"] = Conversion.C.Int(ViewState["upid"]);
        htInTypes["BookID"] = ddlBook.SelectedValue;
        htInTypes["DateOfChange"] = txtDC.Text;
        htInTypes["SubPeriodID"] = ddlSubPeriods.SelectedValue;
        htInTypes["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
        htInTypes["RetroType"] = "ASSET";
        DataSet dsRetro = objDAL.SelectDataSet(htInTypes);
        htInTypes["Type"] = "AssetFilter";
        string strAssetFilter = objDAL.GetStringData(htInTypes);
        // A null data set means no data was returned, and nothing is calculated or saved.
        if (dsRetro != null)
        {
            DataTable dtPeriods = dsRetro.Tables[0];
            if (dtPeriods.Rows.Count <= 0)
            {
                DisplayMessage.ShowMessage(2, "No subperiod defined for this date. Date of Change and Date of Effect should not be within the same sub period. Profit/Loss could not be calculated.", "");
                return;
            }
            DataTable dtCategoryHistory = dsRetro.Tables[1];

            for (int i = 0; i < dtPeriods.Rows.Count; i++)
            {


                string bookid = ddlBook.SelectedValue;
                string filterstring = strAssetFilter;
                DateTime sPSto = Conversion.C.Date(dtPeriods.Rows[i]["subperiodto"]);
                // The first flag is true only on the first period; the second is true when the
                // converted sub period text equals the first period's subperiodfrom, e.g. text
                // converting to the first period's start date.
                DataTable dtTmpCalc = DepCalc.CalculateDep(bookid, filterstring, sPSto.ToString("dd-MM-yyyy"), DepCalc.DepCalcType.RetroAsset, dtCategoryHistory, i == 0, Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(ddlSubPeriods.SelectedItem.Text)) == (DateTime)dtPeriods.Rows[0]["subperiodfrom"], ddlSubPeriods.SelectedItem.Text);
                htInTypes["Type"] = "SaveDepreciation";
                htInTypes["DT"] = dtTmpCalc;
                htInTypes["RcdType"] = "ASSET";
                htInTypes["BookId"] = ddlBook.SelectedValue;
                // Each saved batch is tagged with its own period and sub period ids, and FirstLoop
                // marks only the first batch.
                htInTypes["PeriodId"] = Conversion.C.Int(dtPeriods.Rows[i]["period_pid"]);
                htInTypes["SubPeriodId"] = Conversion.C.Int(dtPeriods.Rows[i]["subperiod_pid"]);
                htInTypes["FirstLoop"] = i == 0;                
                objDAL.InsertData(htInTypes);
            }
        }
        else
        {
            DisplayMessage.ShowMessage(0, "", "No Restrospective data found.");
        }
    }
}
