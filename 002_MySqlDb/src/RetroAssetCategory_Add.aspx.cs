/*
 * Creates or edits a retrospective category change for one book and date of change, manages its
 * category rows in a Telerik grid, and runs the depreciation recalculation for it. The master
 * record id lives in ViewState["upid"]. When editing it comes from the pid query value; for a new
 * record it stays 0 until Submit inserts one, and grid binds, category adds and the calculation
 * all read it. The submit button's text ("Submit" or "Update") decides whether btnSubmit_Click
 * inserts or updates. The toolbar's calculation command first saves the edited grid rows and calls
 * StartCalculation only on success, while another command stores profit/loss report settings in
 * Session.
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

    public partial class RetroAssetCategory_Add : ViewStateToFS.BasePageViewState   
    {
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
        protected void Page_Load(object sender, EventArgs e)
        {
            // The "A/E" permission controls whether the submit button shows; the toolbar
            // delete and calculation commands check it again themselves.
            bool perAdd = SetPermissions("A/E");
            btnSubmit.Visible = perAdd;
            // The validation spec names txtDC by its rendered client id, so renaming the control
            // or its container changes the id this string must match.
            btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDC:Date Of Change:date(dmy):1');");
            btnCancel.Attributes.Add("onclick","return CloseWindow();");
            if (!IsPostBack)
            {
                LoadBook();
                // The button text set here is what btnSubmit_Click dispatches on. "A" starts in
                // insert mode, "E" in update mode, and "V" leaves the button disabled.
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
                
                // With a pid the existing record is loaded. Book, date of change and the update
                // flag are then locked, since they belong to the saved master.
                if (Request.QueryString["pid"] != null)
                {
                    this.ViewState["upid"] = Request.QueryString["pid"];
                    hdnId.Value = Request.QueryString["pid"];
                    LoadData(Request.QueryString["pid"]);
                    chkUpdate.Enabled = false;
                    ddlBook.Enabled = false;
                    txtDC.Enabled = false;
                }
                else
                {
                    this.ViewState["upid"] = "0";
                }

                // The bind comes after upid is set because BindGridIntermediate loads the rows for
                // that id; a new record binds with id 0.
                dgData.Rebind();

                
                this.ViewState["sort"] = "";
            }
        }


        protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            BindGridIntermediate();
        }
        protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
        {
            if (((RadToolBarButton)e.Item).CommandName == "D")
            {
                if (!SetPermissions("A/E"))
                {
                    return;
                }
                FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
                Hashtable hsData = new Hashtable();
                hsData["Type"] = "DeleteCategoryDetail";

                string strSelectedId = "";
                // Cell 9 of each selected row holds the detail id. Ids are joined with commas and
                // the trailing comma is trimmed, so rows 12 and 15 give "12,15", and no selection
                // gives an empty string.
                for (int i = 0; i < dgData.SelectedItems.Count; i++)
                {
                    GridItem item = dgData.SelectedItems[i];
                    strSelectedId = strSelectedId + item.Cells[9].Text + ",";
                }
                hsData["RID"] = strSelectedId.Trim(',');
                hsData["DateOfChange"] = txtDC.Text;
                hsData["SubPeriodID"] = ddlSubPeriods.SelectedValue;
                hsData["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
                hsData["BookID"] = ddlBook.SelectedValue;
                // hdnUpdateOld supplies the update flag for this delete and is reset to "0"
                // afterwards, whether or not anything was deleted.
                hsData["UpdateChanges"] = Conversion.C.Int(hdnUpdateOld.Value);
                int output;
                output = cobj.DeleteData(hsData);
                if (output > 0)
                {
                    dgData.Rebind();
                }
                hdnUpdateOld.Value = "0";
            }
            else if (((RadToolBarButton)e.Item).CommandName == "PL" )
            {
                GridTableView table = dgData.MasterTableView;
                // The report drop-down sits inside the toolbar in the grid's command item, so it
                // is reached through that item rather than as a page field.
                RadToolBar RadToolBar1 = (RadToolBar)((GridCommandItem)table.GetItems(GridItemType.CommandItem)[0]).FindControl("RadToolBar1");
                DropDownList ddlRep = (DropDownList)((RadToolBarButton)RadToolBar1.FindItemByValue("dropdown")).FindControl("ddlRep");
                Hashtable htReport = new Hashtable();
                // An existing Reports table in Session is reused, so any keys not set below keep
                // their earlier values.
                if (Session["Reports"] != null)
                {
                    htReport = (Hashtable)Session["Reports"];
                }
                htReport["type"] = "ProfitLoss";
                htReport["repname"] = "PLMain.rpt";
                htReport["BookName"] = ddlBook.SelectedItem.Text;
                htReport["BookID"] = ddlBook.SelectedValue;
                // Both ends of the report range are the date of change, so the report covers that
                // single date.
                htReport["DateFrom"] = this.txtDC.Text;
                htReport["DateTo"] = this.txtDC.Text;
                htReport["PLTypes"] = "CAT";
                // One drop-down value drives both the detail flag and the depreciation-detail
                // flag.
                htReport["ShowDetails"] = Conversion.C.Bool(ddlRep.SelectedValue);                
                htReport["DepreciationInDetail"] = Conversion.C.Bool(ddlRep.SelectedValue);
                htReport["amountinwords"] = "Actual";
                htReport["amount"] = "1";
                Session["Reports"] = htReport;
                hdnIsClose.Value = "2";
            }
            // The grid rows must save successfully before the calculation starts; an update result
            // of 0 or less skips StartCalculation.
            if (((RadToolBarButton)e.Item).CommandName == "Calulation")
            {
                if (!SetPermissions("A/E"))
                {
                    return;
                }
                FamsData cobj1 = (FamsData)GetInstance.GetClass("RetroChange");
                Hashtable hsData = new Hashtable();
                hsData["Type"] = "SaveCategoryGrid";
                hsData["DateOfChange"] = txtDC.Text;
                hsData["SubPeriodID"] = ddlSubPeriods.SelectedValue;
                hsData["DateOfEffect"] = ddlSubPeriods.SelectedItem.Text;
                hsData["BookID"] = ddlBook.SelectedValue;
                hsData["UpdateChanges"] = Conversion.C.Int(chkUpdate.Checked);

                // The array has one slot per grid item, but only Item and AlternatingItem rows are
                // filled, so slots for other item types stay null. Method and rate come from the
                // editable controls in cells 7 and 8, the detail id from cell 9, and the entity id
                // from cell 3.
                FieldNames.RetroChangeDetails[] arrData = new FieldNames.RetroChangeDetails[this.dgData.Items.Count];
                for (int i = 0; i < this.dgData.Items.Count; i++)
                {
                    GridDataItem item = this.dgData.Items[i];
                    DropDownList ddlDep = (DropDownList)item.Cells[7].FindControl("ddlDep");
                    RadNumericTextBox txtRate = (RadNumericTextBox)item.Cells[8].FindControl("txtRate");
                    if (this.dgData.Items[i].ItemType == GridItemType.Item || this.dgData.Items[i].ItemType == GridItemType.AlternatingItem)
                    {
                        arrData[i] = new FieldNames.RetroChangeDetails();
                        arrData[i].Rcd_pid = Conversion.C.Int(item.Cells[9].Text);
                        arrData[i].NewDepMethod = ddlDep.SelectedValue;
                        arrData[i].NewRate = Conversion.C.Dbl(txtRate.Text.Trim());
                        arrData[i].EntityID = Conversion.C.Int(item.Cells[3].Text);

                    }
                }
                hsData["GridData"] = arrData;
                
                int retVal = cobj1.UpdateData(hsData);
                if (retVal > 0)
                {
                    StartCalculation();
                }
            }
        }

        /// <summary>
        /// Returns the depreciation method list straight from the LoadDdl data class.
        /// </summary>
        public DataTable LoadDepMethod()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("LoadDdl");
            return cobj.SelectData("DepMethods");
        }

        public void LoadBook()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("LoadDdl");
            DataTable dtCond = cobj.SelectData("NonITBook");
            ddlBook.DataSource = dtCond;
            ddlBook.DataTextField = "book_name";
            ddlBook.DataValueField = "book_fid";
            ddlBook.DataBind();
            // Sub-periods depend on the selected book, so they load only when at least one book
            // was bound. With none, ddlSubPeriods stays unbound.
            if (ddlBook.Items.Count > 0)
            {
                LoadSubPeriod();
            }
        }

        protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSubPeriod();
        }

        /// <summary>
        /// Rebinds the sub-period list for the currently selected book. Any code that then selects
        /// a sub-period must call this first, or the wanted value may be missing from the list.
        /// </summary>
        public void LoadSubPeriod()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable hsData = new Hashtable();
            hsData["Type"] = "SubPeriodList";
            hsData["BookID"] = ddlBook.SelectedValue;
            DataTable dtCond = cobj.SelectData(hsData);
            ddlSubPeriods.DataSource = dtCond;
            ddlSubPeriods.DataTextField = "subperiod";
            ddlSubPeriods.DataValueField = "subperiod_pid";
            ddlSubPeriods.DataBind();
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Without a positive sub-period id nothing is saved and no message is shown.
            if (Conversion.C.Int(ddlSubPeriods.SelectedValue) <= 0)
            {
                return;
            }
            FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable hsCheck = new Hashtable();
            // The date of change must fall inside a defined sub-period; an empty result stops the
            // save with a message.
            hsCheck["Type"] = "CheckSubperiodExist";
            hsCheck["DOC"] = this.txtDC.Text;
            DataTable dtCheck = cobj.SelectData(hsCheck);
            if (dtCheck.Rows.Count <= 0)
            {
                DisplayMessage.ShowMessage(2, "No subperiod defined for this date of Change.", "");
                return;
            }
            FieldNames.RetroChangeMaster rchngMaster = new FieldNames.RetroChangeMaster();
            rchngMaster.Description = this.txtRemarks.Text;
            rchngMaster.DateOfChange = this.txtDC.Text;
            // The date of effect is not entered separately. It is the selected sub-period's
            // display text, reformatted by yy_mm_dd.
            rchngMaster.DateOfEffect = DAL.DataTier.yy_mm_dd(ddlSubPeriods.SelectedItem.Text);
            rchngMaster.SubPeriodId = Conversion.C.Int(ddlSubPeriods.SelectedValue);
            rchngMaster.BookID = ddlBook.SelectedValue;
            rchngMaster.UpdateChanges = Conversion.C.Int(chkUpdate.Checked);
            rchngMaster.RcmType = "CAT";

            int retVal = 0;
            // The mode is read from the button text set in Page_Load or after a successful insert.
            if (btnSubmit.Text == "Submit")
            {
                retVal = cobj.InsertData(rchngMaster);
                // The returned id is stored even when it is 0 or negative. Only a positive id
                // switches the page to update mode and rebinds the grid for the new record.
                hdnId.Value = Conversion.C.Str(retVal);
                this.ViewState["upid"] = retVal;
                if (retVal > 0)
                {
                    btnSubmit.Text = "Update";
                    btnCancel.Text = "Close";
                    hdnIsClose.Value = "1";
                    dgData.Rebind();
                    hdnId.Value = retVal.ToString();
                }
            }
            else if (btnSubmit.Text == "Update")
            {
                // The update targets the master id held in ViewState, not the query string.
                rchngMaster.Rcm_pid = Conversion.C.Int(this.ViewState["upid"]);
                retVal = cobj.UpdateData(rchngMaster);
                if (retVal > 0)
                {
                    hdnIsClose.Value = "1";
                }
            }
            
        }


        public void LoadData(string id)
        {
            // All fields come from the first row. If the lookup returns no rows or a value fails
            // to convert, the exception message is shown and the remaining fields keep their
            // values.
            try
            {
                FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
                Hashtable hsData = new Hashtable();
                hsData["Type"] = "RetroMasterDetails";  
                hsData["ID"] = id;
                DataTable dtMaster = cobj.SelectData(hsData);
                txtRemarks.Text = Conversion.C.Str(dtMaster.Rows[0]["description"]);
                // A stored date is shown as day, month and four-digit year joined by dashes, and
                // an empty value leaves the box blank.
                txtDC.Text = Conversion.C.IsEmpty(dtMaster.Rows[0]["dateofchange"])? "" :Conversion.C.Date(dtMaster.Rows[0]["dateofchange"]).ToString("dd-MM-yyyy");
                chkUpdate.Checked = Conversion.C.Bool(dtMaster.Rows[0]["updatechanges"]);
                ddlBook.SelectedValue = Conversion.C.Str(dtMaster.Rows[0]["book_fid"]);
                // The book must be selected and the sub-periods reloaded before the sub-period
                // selection, because that list depends on the book.
                LoadSubPeriod();
                ddlSubPeriods.SelectedValue = Conversion.C.Int(dtMaster.Rows[0]["subperiod_fid"]).ToString();
            }
            catch (Exception ex)
            {
                DisplayMessage.ShowMessage(0, "", ex.Message);
            }
        }

        

        protected void btnSubmitCat_Click(object sender, EventArgs e)
        {
            // hdnCat must convert to a positive category id; otherwise the click does nothing.
            if (Conversion.C.Int(this.hdnCat.Value) <= 0)
            {
                return;
            }
            Hashtable hsData = new Hashtable();
            hsData["Type"] = "AddCategory";
            hsData["CID"] = this.hdnCat.Value;
            // The category is attached to the current master id, which is 0 until the master has
            // been submitted.
            hsData["RID"] = Conversion.C.Int(this.ViewState["upid"]);
            hsData["SubPeriodID"] = ddlSubPeriods.SelectedValue;
            hsData["DOC"] = this.txtDC.Text;
            hsData["BID"] = ddlBook.SelectedValue;
            FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
            int output;
            output = cobj.InsertData(hsData);
            
            // The grid is rebound and hdnCat cleared whatever the insert returned.
            dgData.Rebind();
            this.hdnCat.Value = "";
        }

        public void BindGridIntermediate()
        {
            FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable hsData = new Hashtable();
            hsData["Type"] = "RetroCategoryDetailsGrid";
            hsData["ID"] = Conversion.C.Int(this.ViewState["upid"]);
            DataTable dtCond = cobj.SelectData(hsData);
            dgData.DataSource = dtCond;
            // In add or edit mode, every grid bind sets hdnIsClose to "1".
            if (Request.QueryString["type"] == "A" || Request.QueryString["type"] == "E")
            {
                hdnIsClose.Value = "1";
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
        }

        public void StartCalculation()
        {
            // Fetches the periods to process and the changed category rows, then calculates and
            // saves depreciation once per period in table order. One hashtable carries every
            // request: its Type changes for each call, while the RID, BookID, date and sub-period
            // keys set here stay in it.
            FamsData cobj = (FamsData)GetInstance.GetClass("RetroChange");
            Hashtable hsData = new Hashtable();
            hsData["Type"] = "RetroData";
            hsData["RID"] = Conversion.C.Int(this.ViewState["upid"]);
            hsData["BookID"] = this.ddlBook.SelectedValue;
            hsData["DateOfChange"] = this.txtDC.Text;
            hsData["SubPeriodID"] = this.ddlSubPeriods.SelectedValue;
            hsData["DateOfEffect"] = this.ddlSubPeriods.SelectedItem.Text;
            DataSet dsSub = cobj.SelectDataSet(hsData);
            hsData["Type"] = "CategoryFilter";
            // The category filter is requested before the data set is checked for null.
            string CategoryFilter = cobj.GetStringData(hsData);
            if (dsSub != null)
            {
                // Table 0 lists the periods to process, and table 1 holds the changed category
                // rows.
                DataTable dtPeriods = dsSub.Tables[0];
                if (dtPeriods.Rows.Count <= 0)
                {
                    DisplayMessage.ShowMessage(2, "No subperiod defined for this date. Date of Change and Date of Effect should not be within the same sub period. Profit/Loss could not be calculated.", "");
                    return;
                }
                DataTable dtRCD = dsSub.Tables[1];
                // Setting entityid as the primary key requires its values to be unique in this
                // table; a duplicate makes the assignment throw.
                dtRCD.PrimaryKey = new DataColumn[] { dtRCD.Columns["entityid"] };
                for (int i = 0; i < dtPeriods.Rows.Count; i++)
                {
                    string bookId = this.ddlBook.SelectedValue;
                    string catFilter = CategoryFilter;
                    string endDate = Conversion.C.Date(dtPeriods.Rows[i]["subperiodto"]).ToString("dd-MM-yyyy");
                    // The first flag is true only on the first pass. The second is true when the
                    // selected sub-period's date equals the first period's start date, so it is
                    // the same on every pass.
                    DataTable dtCalc = DepCalc.CalculateDep(bookId, catFilter, endDate, DepCalc.DepCalcType.RetroCategory, dtRCD, i == 0
                        , Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(this.ddlSubPeriods.SelectedItem.Text)) == (DateTime)dtPeriods.Rows[0]["subperiodfrom"], this.ddlSubPeriods.SelectedItem.Text );
                    //Save Data
                    hsData["Type"] = "SaveDepreciation";
                    hsData["DT"] = dtCalc;
                    hsData["RcdType"] = "CAT";
                    hsData["BookId"] = ddlBook.SelectedValue;
                    // Each period's result is saved with its own period and sub-period ids, and
                    // FirstLoop marks the first save.
                    hsData["PeriodId"] = Conversion.C.Int(dtPeriods.Rows[i]["period_pid"]);
                    hsData["SubPeriodId"] = Conversion.C.Int(dtPeriods.Rows[i]["subperiod_pid"]);
                    hsData["FirstLoop"] = (i == 0);
                    cobj.InsertData(hsData);
                    
                }

            }
            else
            {
                DisplayMessage.ShowMessage(0, "", "No Restrospective data found.");
                return;
            }
        }
    }
