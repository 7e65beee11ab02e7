/*
 * Adds, edits or views a retrospective component change and recalculates its depreciation. Saving
 * the master fields (book, sub-period, date of change, remarks, update flag) through the
 * RetroChange data class returns an id. That id is kept in ViewState["upid"] and hdnId, and it
 * scopes the component grid. Components can be attached, deleted or re-rated only against that id,
 * so the master must be saved first. The toolbar deletes rows, stores ProfitLoss report settings
 * in Session, or saves grid edits and then runs StartCalculation for each period. hdnIsClose
 * carries a state value ("1" or "2") to the page's client script.
 */
#region USING DIRECTIVES

using System;
using System.Linq;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using DAL;
using Conversion;
using FieldNames;
using msg;

#endregion

public partial class RetroAssetComponent_Add : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Parses the pid query value with C.Int.
    /// </summary>
    public int QsId
    {
        get
        {
            return C.Int(Request.QueryString["pid"]);
        }
    }

    /// <summary>
    /// hdnId holds the saved master id. It is set from pid on first load and from the insert result
    /// in btnSubmit_Click.
    /// </summary>
    public int Hiddenvalue
    {
        get
        {
            return C.Int(hdnId.Value);
        }
    }

    /// <summary>
    /// The type query value: "A" for add, "E" for edit, "V" for view.
    /// </summary>
    public string Qstype
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Users without "A/E" rights never see Submit, and the toolbar delete and calculation
        // commands check the same right again.
        bool AddNew = SetPermissions("A/E");
        btnSubmit.Visible = AddNew;
        // The client-side checkForm call returns false to cancel the postback when the
        // date-of-change box fails its check.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDC:Date Of Change:date(dmy):1');");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Runs on first load only. Postbacks keep the lists, mode and upid from view state.
        if (!IsPostBack)
        {
            // Books must be bound before LoadData, which selects the saved book in ddlBook.
            LoadBook();

            // Button text sets the mode that btnSubmit_Click branches on: "Submit" inserts,
            // "Update" updates. In view mode the button is disabled.
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";                
            }
            else if (Request.QueryString["type"] == "E")
                btnSubmit.Text = "Update";
            else if (Request.QueryString["type"] == "V")
                btnSubmit.Enabled = false;
            // With an existing record, book, date of change and the update flag cannot be changed.
            // Its detail rows were created for those values.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                chkUpdate.Enabled = false;
                ddlBook.Enabled = false;
                txtDC.Enabled = false;
            }
            else
                ViewState["upid"] = "0";
            ViewState["sort"] = "";
        }

    }


    /// <summary>
    /// Telerik raises this on first bind and on every Rebind. BindGridIntermediate only sets
    /// DataSource, and the grid binds it.
    /// </summary>
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGridIntermediate();
    }



    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // Delete joins cell 10 of each selected row into a list. For example, rows with 12 and 15
        // give "12,15," which is trimmed to "12,15".
        if (((Telerik.Web.UI.RadToolBarButton)(e.Item)).CommandName == "D")
        {
            if (!SetPermissions("A/E"))
            {
                return;
            }
            FamsData FD = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable parameters = new Hashtable();
            parameters["Type"] = "DeleteComponent";
            string rcd_pids = "";
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                GridItem gridItem = dgData.SelectedItems[i] as GridItem;
                // Cell indexes follow the grid column order. Moving a column changes what is read
                // here and in the calculation branch.
                rcd_pids = rcd_pids + gridItem.Cells[10].Text + ",";
            }
            parameters["RID"] = rcd_pids.Trim(','); ;
            parameters["DateOfChange"] = txtDC.Text;
            parameters["SubPeriodID"] = ddlSubPeriods.SelectedValue;
            parameters["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
            parameters["BookID"] = ddlBook.SelectedValue;
            parameters["UpdateChanges"] = C.Int(hdnUpdateOld.Value);

            int status = FD.DeleteData(parameters);
            if (status > 0)
            {
                this.dgData.Rebind();
            }
            // hdnUpdateOld is cleared after each delete call, whatever the result.
            hdnUpdateOld.Value = "0";
        }
        else if (((Telerik.Web.UI.RadToolBarButton)(e.Item)).CommandName == "PL")
        {
            GridTableView tv = dgData.MasterTableView as Telerik.Web.UI.GridTableView;
            // The first command item holds the toolbar template that contains the ddlRep list.
            GridCommandItem cmdItem = (GridCommandItem)tv.GetItems(GridItemType.CommandItem)[0];
            RadToolBar toolbar = cmdItem.FindControl("RadToolBar1") as RadToolBar;
            RadToolBarButton ddl = toolbar.FindItemByValue("dropdown") as RadToolBarButton;
            DropDownList ddlRep = ddl.FindControl("ddlRep") as DropDownList;
            Hashtable htbl = new Hashtable();
            // An existing Session["Reports"] table is reused, so keys it already has that are not
            // set below keep their values.
            if (Session["Reports"] != null)
            {
                htbl = (Hashtable)Session["Reports"];
            }
            htbl["type"] = "ProfitLoss";
            htbl["repname"] = "PLMain.rpt";
            htbl["BookName"] = ddlBook.SelectedItem.Text;
            htbl["BookID"] = ddlBook.SelectedValue;
            // Both report dates are the date of change, so the report covers that single day.
            htbl["DateFrom"] = txtDC.Text;
            htbl["DateTo"] = txtDC.Text;
            htbl["PLTypes"] = "COMP";
            htbl["ShowDetails"] = C.Bool(ddlRep.SelectedValue);
            htbl["DepreciationInDetail"] = C.Bool(ddlRep.SelectedValue);
            htbl["amountinwords"] = "Actual";
            htbl["amount"] = "1";
            Session["Reports"] = htbl;
            hdnIsClose.Value = "2";
        }
        else if (((Telerik.Web.UI.RadToolBarButton)(e.Item)).CommandName == "Calulation")
        {
            if (!SetPermissions("A/E"))
            {
                return;
            }
            FamsData FD = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable parameters = new Hashtable();
            parameters["Type"] = "SaveComponentGrid";
            parameters["DateOfChange"] = txtDC.Text;
            parameters["SubPeriodID"] = ddlSubPeriods.SelectedValue;
            parameters["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
            parameters["BookID"] = ddlBook.SelectedValue;
            parameters["UpdateChanges"] = C.Int(chkUpdate.Checked);

            // The array has one slot per grid item. Slots for items that are neither Item nor
            // AlternatingItem stay null.
            RetroChangeDetails[] gridArray = new RetroChangeDetails[dgData.Items.Count];
            for (int i = 0; i < dgData.Items.Count; i++)
            {
                GridDataItem row = dgData.Items[i];
                // Each row gives its method from ddlDep in cell 8, its rate from txtRate in cell
                // 9, its entity id from cell 3 and its detail id from cell 10.
                DropDownList ddlDepMethod = (DropDownList)row.Cells[8].FindControl("ddlDep");
                RadNumericTextBox txtRate = (RadNumericTextBox)row.Cells[9].FindControl("txtRate");

                if (dgData.Items[i].ItemType == GridItemType.AlternatingItem || dgData.Items[i].ItemType == GridItemType.Item)
                {
                    gridArray[i] = new RetroChangeDetails();
                    gridArray[i].Rcd_pid = C.Int(row.Cells[10].Text);
                    gridArray[i].NewDepMethod = ddlDepMethod.SelectedValue;
                    gridArray[i].NewRate = C.Dbl(txtRate.Text.Trim());
                    gridArray[i].EntityID = C.Int(row.Cells[3].Text);
                }
            }
            parameters["GridData"] = gridArray;
            if (FD.UpdateData(parameters) > 0)
            {
                StartCalculation();
            }
        }
    }

    public DataTable LoadDepMethod()
    {
        FamsData fdd = (FamsData)GetInstance.GetClass("LoadDdl");
        return fdd.SelectData("DepMethods");
    }

    #region "Common Methods"
    public void LoadBook()
    {
        FamsData fdd = (FamsData)GetInstance.GetClass("LoadDdl");

        DataTable dt = fdd.SelectData("NonITBook");
        ddlBook.DataSource = dt;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();

        // LoadSubPeriod reads ddlBook.SelectedValue, so it runs only when at least one book is
        // bound.
        if (ddlBook.Items.Count > 0)
            LoadSubPeriod();
    }

    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadSubPeriod();
    }

    /// <summary>
    /// Rebinding replaces the sub-period items. Callers that need a selection, such as LoadData,
    /// must set it afterwards.
    /// </summary>
    public void LoadSubPeriod()
    {
        FamsData fdd = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable parameters = new Hashtable();
        parameters["Type"] = "SubPeriodList";
        parameters["BookID"] = ddlBook.SelectedValue;
        DataTable dt = fdd.SelectData(parameters);

        ddlSubPeriods.DataSource = dt;
        ddlSubPeriods.DataTextField = "subperiod";
        ddlSubPeriods.DataValueField = "subperiod_pid";
        ddlSubPeriods.DataBind();
    }

    #endregion

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // Nothing is saved unless a sub-period with a positive id is selected.
        if (C.Int(ddlSubPeriods.SelectedValue) <= 0)
        {
            return;
        }

        FamsData fdd = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable parameters = new Hashtable();
        parameters["Type"] = "CheckSubperiodExist";
        parameters["DOC"] = txtDC.Text;
        DataTable dtSubPeriodExists = fdd.SelectData(parameters);
        // An empty result means the date of change falls in no sub-period. A message is shown and
        // nothing is saved.
        if (dtSubPeriodExists.Rows.Count <= 0)
        {
            DisplayMessage.ShowMessage(2, "No subperiod defined for this date of Change.", "");
            return;
        }

        RetroChangeMaster RCM = new RetroChangeMaster();
        RCM.Description = txtRemarks.Text;
        RCM.DateOfChange = txtDC.Text;
        // The date of effect is the selected sub-period's text, converted by DataTier.yy_mm_dd.
        RCM.DateOfEffect = DataTier.yy_mm_dd(ddlSubPeriods.SelectedItem.Text);
        RCM.SubPeriodId = C.Int(ddlSubPeriods.SelectedValue);
        RCM.BookID = ddlBook.SelectedValue;
        RCM.UpdateChanges = C.Int(chkUpdate.Checked);
        RCM.RcmType = "COMP";
        int i = 0;
        if (btnSubmit.Text == "Submit")  // Add  mode
        {
            i = fdd.InsertData(RCM);
            // The insert result is stored before the success check, so upid and hdnId take the
            // returned value even when it is not positive.
            hdnId.Value = C.Str(i);
            ViewState["upid"] = i;
         
            // On success the page switches to update mode and rebinds the grid for the new id.
            // Components can be added from then on.
            if (i > 0)
            {
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                hdnIsClose.Value = "1";
                this.dgData.Rebind();
                hdnId.Value = i.ToString();

            }

        }
        else if (btnSubmit.Text == "Update")  // Update Mode
        {
            // Update mode writes to the record held in upid rather than inserting a new one.
            RCM.Rcm_pid = C.Int(ViewState["upid"]);
            i = fdd.UpdateData(RCM);
            if (i > 0)
            {
                hdnIsClose.Value = "1";
            }
        }
    }

    #region "Load Data"
    /// <summary>
    /// Reads the first master row. If no row comes back, the exception is caught and its message
    /// shown, and the fields stay as they were.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData fdd = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable parameters = new Hashtable();
            parameters["Type"] = "RetroMasterDetails";
            parameters["ID"] = id;
            DataTable dtMaster = fdd.SelectData(parameters);
            txtRemarks.Text = C.Str(dtMaster.Rows[0]["description"]);
            // An empty date gives an empty box; any other date is shown as dd-MM-yyyy.
            txtDC.Text = C.IsEmpty(dtMaster.Rows[0]["dateofchange"]) ? "" : C.Date(dtMaster.Rows[0]["dateofchange"]).ToString("dd-MM-yyyy");
            chkUpdate.Checked = C.Bool(dtMaster.Rows[0]["updatechanges"]);
            ddlBook.SelectedValue = C.Str(dtMaster.Rows[0]["book_fid"]);

            // Sub-periods are reloaded for the saved book before the saved sub-period is selected.
            // Selecting it first would be lost on rebind.
            LoadSubPeriod();
            ddlSubPeriods.SelectedValue = C.Int(dtMaster.Rows[0]["subperiod_fid"]).ToString();
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
    #endregion

    #region "Load Grid"

    protected void btnSubmitComp_Click(object sender, EventArgs e)
    {
        Hashtable parameters = new Hashtable();
        string Cids = hdnComps.Value;
        char[] delimit = { ',', ' ' };
        // Commas and spaces are trimmed from both ends. For example, " ,4,7, " becomes "4,7", and
        // a value that is only delimiters ends the handler.
        string compIds = Cids.Trim(delimit);
        if (compIds == "")
            return;
        parameters["Type"] = "AddComponents";
        parameters["CompIDs"] = compIds;
        // Components attach to the master in upid, which is 0 until the master has been saved.
        parameters["RID"] = C.Int(ViewState["upid"]);
        parameters["SubPeriodID"] = ddlSubPeriods.SelectedValue;
        parameters["DOC"] = txtDC.Text;
        parameters["BID"] = ddlBook.SelectedValue;
        FamsData obj = (FamsData)GetInstance.GetClass("RetroChange");
        obj.InsertData(parameters);
        this.dgData.Rebind();
        // hdnComps is cleared after each add, so the same ids are not sent again on the next
        // click.
        hdnComps.Value = "";
    }

    public void BindGridIntermediate()
    {
        FamsData obj = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable parameters = new Hashtable();
        parameters["Type"] = "RetroComponentDetailsGrid";
        parameters["ID"] = C.Int(ViewState["upid"]);
        DataTable dt = obj.SelectData(parameters);
        dgData.DataSource = dt;
        // Each bind in add or edit mode sets hdnIsClose to "1".
        if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
            hdnIsClose.Value = "1";
       
    }
    #endregion

    #region "Start Calculation"

    /// <summary>
    /// Table 0 of the dataset holds the periods to recalculate, and table 1 holds the asset
    /// details. The same parameters table is reused for the filter call and the saves, so keys set
    /// earlier, such as RID and DateOfChange, are still present.
    /// </summary>
    public void StartCalculation()
    {
        FamsData fdd = (FamsData)GetInstance.GetClass("RetroChange");
        Hashtable parameters = new Hashtable();
        parameters["Type"] = "RetroData";
        parameters["RID"] = C.Int(ViewState["upid"]);
        parameters["BookID"] = ddlBook.SelectedValue;
        parameters["DateOfChange"] = txtDC.Text;
        parameters["SubPeriodID"] = ddlSubPeriods.SelectedValue;
        parameters["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
        DataSet dsCalculation = fdd.SelectDataSet(parameters);
       
        parameters["Type"] = "ComponentFilter";
        // Only Type is changed, so this call gets the same RID, book and dates as the dataset
        // query.
        string entityIDs = fdd.GetStringData(parameters);
        if (dsCalculation != null)
        {
            DataTable dtPeriods = dsCalculation.Tables[0];
            if (dtPeriods.Rows.Count <= 0)
            {
                DisplayMessage.ShowMessage(2, "No subperiod defined for this date. Date of Change and Date of Effect should not be within the same sub period. Profit/Loss could not be calculated.", "");
                return;
            }

            DataTable dtAssetDetails = dsCalculation.Tables[1];
            // Keys asset details by entityid. A duplicate entity id makes setting the key throw.
            dtAssetDetails.PrimaryKey = new DataColumn[] { dtAssetDetails.Columns["entityid"] };

            // Periods are handled in row order. The first pass is flagged through CalculateDep's
            // argument and FirstLoop.
            for (int i = 0; i < dtPeriods.Rows.Count; i++)
            {
                // The last flag is the same for every period: it compares the selected
                // sub-period's start with the first period's subperiodfrom, read with a direct
                // DateTime cast.
                DataTable dtProfitLossdep = DepCalc.CalculateDep(ddlBook.SelectedValue, entityIDs, C.Date(dtPeriods.Rows[i]["subperiodto"]).ToString("dd-MM-yyyy"),
                    DepCalc.DepCalcType.RetroComponent, dtAssetDetails, i == 0, (C.Date(MSDataTier.yy_mm_dd(ddlSubPeriods.SelectedItem.Text)) == (DateTime)dtPeriods.Rows[0]["subperiodfrom"]), ddlSubPeriods.SelectedItem.Text);
                parameters["Type"] = "SaveDepreciation";
                parameters["DT"] = dtProfitLossdep;
                parameters["RcdType"] = "COMP";
                parameters["BookId"] = ddlBook.SelectedValue;
                parameters["PeriodId"] = C.Int(dtPeriods.Rows[i]["period_pid"]);
                parameters["SubPeriodId"] = C.Int(dtPeriods.Rows[i]["subperiod_pid"]);
                parameters["FirstLoop"] = (i == 0);
                // Saves each period's result table as soon as it is calculated, before the next
                // period runs.
                fdd.InsertData(parameters);
            }
        }
        else
            DisplayMessage.ShowMessage(0, "", "No Restrospective data found.");
    }
    #endregion
}
