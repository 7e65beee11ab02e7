/*
 * Runs a multi-step ASP.NET wizard that imports rows from an uploaded Excel sheet into one
 * category, chosen by radio buttons: masters, user-defined fields, assets, vouchers, asset
 * breakup, WIP or depreciation. On the first request the page fills the master and book combos.
 * The upload button saves the file under the temp folder and lists its sheets. Moving to the
 * map-fields step binds a grid of target fields built from pipe-delimited definitions that
 * SheetNames supplies, and each row gets a dropdown of sheet columns preselected by a normalized
 * name match. Moving to the finish step builds a column-select expression from that grid, reads
 * the sheet through SheetNames.getData, and places the grid, the data and the import options in a
 * Hashtable in session under "DataImportUtility".
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

/// <summary>
/// Implementing IRequiresSessionState gives the page read/write session access, which
/// GenerateMappingQuery needs when it stores the import payload.
/// </summary>
public class DataImportUtility : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected Label Label5;
    protected Label Label123;
    protected RadioButton rdoMasters;
    protected RadioButton rdoUdf;
    protected RadioButton rdoAssets;
    protected RadioButton rdoVoucher;
    protected RadioButton rdoAssetBreakup;
    protected RadioButton rdoWIP;
    protected RadioButton rdoDepreciation;
    protected Panel pnlFields;
    protected Label lblChoosetype;
    protected RadComboBox ddlMasters;
    protected Panel pnlMasters;
    protected Label lblMode;
    protected RadComboBox ddlMode;
    protected Panel pnlAsset;
    protected CheckBox chkDeleteBreakup;
    protected Panel pnlAssetBreak;
    protected CheckBox chkWIP;
    protected Panel pnlWIP;
    protected Label lblBook;
    protected RadComboBox ddlBook;
    protected Label lblDepreciationYear;
    protected RadComboBox ddlDepYear;
    protected Label lblSubPeriod;
    protected RadComboBox ddlSubPeriod;
    protected Panel pnlDepreciation;
    protected Panel pnlStep1;
    protected Label Label1;
    protected Label lblSelectFile;
    protected FileUpload FileUploadControl;
    protected Button btnUploadButton;
    protected UpdatePanel updatepanel3;
    protected Label lblUploadStatus;
    protected Label lblSheetNames;
    protected RadComboBox cboSheetNames;
    protected HtmlTableRow trSheetNames;
    protected Label lblErrorWiz0;
    protected UpdatePanel UpdatePanel2;
    protected WizardStep WizardStep_UploadSheet;
    protected Label Label3;
    protected CheckBox chkFirstRowIsHeader;
    protected CheckBox chkAutoGenerateCode;
    protected RadGrid dgMapFields;
    protected Panel pnlGrid;
    protected Label lblErrorWiz2;
    protected WizardStep WizardStep_MapFields;
    protected HtmlGenericControl Iframe1;
    protected WizardStep WizardStep2;
    protected Wizard ImportWizard;
    protected HiddenField hdnMode;
    protected UpdatePanel UpdatePanel1;

    private string mode = "";
    /// <summary>
    /// Each array holds pipe-delimited field definitions read with Part: index 0 is the display
    /// name, 2 the datatype, 3 the compulsory flag, 6 the master kind ("N" or "M") and 7 the master
    /// name. The arrays start empty on every request because page fields are not kept across
    /// postbacks, so the methods that need them refill them first.
    /// </summary>
    string[] masternames = new string[] { };
    string[] assetnames = new string[] { };
    string[] udfnames = new string[] { };
    string[] vouchernames = new string[] { };
    string[] assetbreakup = new string[] { };
    string[] wip = new string[] { };
    string[] depreciation = new string[] { };
    string[] detailnames = new string[] { };
    private SheetNames sn = new SheetNames();
    private DataSet dtset = new DataSet();
    /// <summary>
    /// Both flags start true and are cleared only in the depreciation branch of
    /// GenerateMappingQuery; they are then sent in the session payload as isOpeningBal and
    /// isClosingBal.
    /// </summary>
    private bool isOpeningBal = true;
    private bool isClosingBal = true;
    /// <summary>
    /// This field is not persisted, so it is null at the start of each request until
    /// GetSheetColumnsName fills it.
    /// </summary>
    public DataTable dtsheetcolname;
    /// <summary>
    /// The path is app-relative and is resolved to a physical folder with Server.MapPath at upload
    /// time.
    /// </summary>
    public static string TargetFolder = "~/temp";

    /// <summary>
    /// Holds the full physical path of the saved workbook in ViewState, so later postbacks (sheet
    /// selection, column mapping, finish) can reopen the same file.
    /// </summary>
    public string UploadedFileName
    {
        get { return Conversion.C.Str(ViewState["UploadedFileName"]); }
        set { ViewState["UploadedFileName"] = value; }
    }

    public DataTable DtSheetColumnNames
    {
        get { return dtsheetcolname; }
        set { dtsheetcolname = value; }
    }

    /// <summary>
    /// The combos are filled only on the first request; on later postbacks they keep their items
    /// and selections through control state.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadMasterDdl();
            LoadRestColnames();
            LoadDllBook();
        }
    }

    /// <summary>
    /// Lowercases the name and strips spaces, dots, underscores, slashes and hyphens, so
    /// "Asset_Code-No." and "asset code no" both become "assetcodeno".
    /// </summary>
    private static string NormalizeName(string name)
    {
        return name.ToLower().Replace(" ", "").Replace(".", "").Replace("_", "").Replace("/", "").Replace("\\", "").Replace("-", "");
    }

    /// <summary>
    /// For each data row, cell 2 holds the target field name, cell 3 holds the dropdown as its
    /// second control, and cell 4 holds the compulsory flag.
    /// </summary>
    protected void dgMapFields_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item.ItemType == GridItemType.AlternatingItem || e.Item.ItemType == GridItemType.Item)
        {
            string fieldName = e.Item.Cells[2].Text;
            string normalizedField = NormalizeName(fieldName);
            DropDownList ddlExcelFields = (DropDownList)e.Item.Cells[3].Controls[1];
            if (DtSheetColumnNames != null)
            {
                // The item selected is the one at the same position as the matching row in
                // DtSheetColumnNames, so the dropdown items must be in the same order as that
                // table's rows. The break means the first matching column wins.
                for (int index = 0; index < DtSheetColumnNames.Rows.Count; index++)
                {
                    // '#' is also removed so that column names containing '#' compare equal to
                    // field names that contain dots.
                    string columnName = NormalizeName(Conversion.C.Str(DtSheetColumnNames.Rows[index]["ColumnName"])).Replace("#", "");
                    if (columnName == normalizedField)
                    {
                        ddlExcelFields.Items[index].Selected = true;
                        break;
                    }
                }
            }
            // A "c" flag, in either case, appends a red asterisk to the name. getFieldQuery later
            // cuts this markup off by splitting the cell text at '<'.
            string compulsory = e.Item.Cells[4].Text;
            if (compulsory.ToLower() == "c")
            {
                e.Item.Cells[2].Text = fieldName + "<FONT color=red> *</FONT>";
                return;
            }
            e.Item.Cells[2].Text = fieldName;
        }
    }

    /// <summary>
    /// Telerik raises this event whenever the grid needs data, so the field list is rebuilt from
    /// the definitions each time.
    /// </summary>
    protected void dgMapFields_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        LoadGridCol();
    }

    /// <summary>
    /// Adds a placeholder row with value "0" at position 0. The selected-index handlers ignore
    /// value "0", so choosing the placeholder loads nothing.
    /// </summary>
    private static void InsertPleaseSelect(DataTable table, string valueColumn, string textColumn)
    {
        DataRow row = table.NewRow();
        row[valueColumn] = "0";
        row[textColumn] = "<-- Please Select -->";
        table.Rows.InsertAt(row, 0);
    }

    /// <summary>
    /// Fills the year combo with the periods of the chosen book. If no periods come back, the year
    /// combo is left exactly as it was.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        if (ddlBook.SelectedValue.ToString() != "0")
        {
            string bookId = ddlBook.SelectedValue.ToString();
            FamsData loader = (FamsData)GetInstanceImport.GetClass("LoadDdl");
            // The loader takes a pipe-separated command string, here a selector name followed by
            // the book id.
            DataTable periods = loader.SelectData("PeriodForCompanyBook|" + bookId);
            if (periods.Rows.Count > 0)
            {
                ddlDepYear.Enabled = true;
                InsertPleaseSelect(periods, "period_pid", "period");
                // Passing the DataColumn through Conversion.C.Str yields its column name, which
                // becomes the bound field name.
                ddlDepYear.DataTextField = Conversion.C.Str(periods.Columns["period"]);
                ddlDepYear.DataValueField = Conversion.C.Str(periods.Columns["period_pid"]);
                ddlDepYear.DataSource = periods;
                ddlDepYear.DataBind();
            }
        }
    }

    /// <summary>
    /// Works like the book handler, one level down: the chosen period id selects the sub-periods
    /// loaded into ddlSubPeriod.
    /// </summary>
    protected void ddlDepYear_SelectedIndexChanged(object o, RadComboBoxSelectedIndexChangedEventArgs e)
    {
        if (ddlDepYear.SelectedValue.ToString() != "0")
        {
            string periodId = ddlDepYear.SelectedValue.ToString();
            FamsData loader = (FamsData)GetInstanceImport.GetClass("LoadDdl");
            DataTable subPeriods = loader.SelectData("SubPeriod|" + periodId);
            if (subPeriods.Rows.Count > 0)
            {
                ddlSubPeriod.Enabled = true;
                InsertPleaseSelect(subPeriods, "subperiod_pid", "subperiod");
                ddlSubPeriod.DataTextField = Conversion.C.Str(subPeriods.Columns["subperiod"]);
                ddlSubPeriod.DataValueField = Conversion.C.Str(subPeriods.Columns["subperiod_pid"]);
                ddlSubPeriod.DataSource = subPeriods;
                ddlSubPeriod.DataBind();
            }
        }
    }

    /// <summary>
    /// Loads company books with the placeholder on top; the book handler above then cascades into
    /// years and sub-periods.
    /// </summary>
    private void LoadDllBook()
    {
        FamsData loader = (FamsData)GetInstanceImport.GetClass("LoadDdl");
        DataTable books = loader.SelectData("CompanyBook");
        InsertPleaseSelect(books, "book_pid", "book_name");
        ddlBook.DataSource = books;
        ddlBook.DataTextField = Conversion.C.Str(books.Columns["book_name"]);
        ddlBook.DataValueField = Conversion.C.Str(books.Columns["book_pid"]);
        ddlBook.DataBind();
    }

    /// <summary>
    /// Refills every definition array from SheetNames. GenerateMappingQuery and getTableStructure
    /// call it because these fields are empty on each new request.
    /// </summary>
    public void loadColumns()
    {
        masternames = sn.colnames(SheetNames.names.masters);
        assetnames = sn.colnames(SheetNames.names.assets);
        udfnames = sn.colnames(SheetNames.names.udf);
        vouchernames = sn.colnames(SheetNames.names.voucher);
        detailnames = sn.colnames(SheetNames.names.details);
        assetbreakup = sn.colnames(SheetNames.names.assetbreakup);
        wip = sn.colnames(SheetNames.names.wip);
        depreciation = sn.colnames(SheetNames.names.depreciation);
    }

    /// <summary>
    /// Does the same as loadColumns except for masternames, which LoadMasterDdl fills on its own.
    /// </summary>
    private void LoadRestColnames()
    {
        assetnames = sn.colnames(SheetNames.names.assets);
        udfnames = sn.colnames(SheetNames.names.udf);
        vouchernames = sn.colnames(SheetNames.names.voucher);
        detailnames = sn.colnames(SheetNames.names.details);
        assetbreakup = sn.colnames(SheetNames.names.assetbreakup);
        wip = sn.colnames(SheetNames.names.wip);
        depreciation = sn.colnames(SheetNames.names.depreciation);
    }

    /// <summary>
    /// Splits the entry on '|' and returns the element at the index; an index past the last part
    /// throws IndexOutOfRangeException from GetValue.
    /// </summary>
    private static string Part(string entry, int index)
    {
        return Conversion.C.Str(entry.Split('|').GetValue(index));
    }

    /// <summary>
    /// Builds the master list from field 7 of each definition, without duplicates. For example,
    /// three entries whose field 7 is "Location" produce one "Location" item, and the compulsory
    /// flag kept is the one from the first entry.
    /// </summary>
    private void LoadMasterDdl()
    {
        masternames = sn.colnames(SheetNames.names.masters);
        DataTable masters = new DataTable();
        masters.Columns.Add("Name");
        masters.Columns.Add("IsCompulsory");
        Hashtable seen = new Hashtable();
        for (int index = 0; index < masternames.Length; index++)
        {
            DataRow row = masters.NewRow();
            string masterName = Part(masternames[index], 7);
            if (!seen.ContainsKey(masterName))
            {
                seen[masterName] = "";
                row["Name"] = masterName;
                row["IsCompulsory"] = Part(masternames[index], 3);
                masters.Rows.Add(row);
            }
        }
        ddlMasters.DataSource = masters;
        ddlMasters.DataTextField = Conversion.C.Str(masters.Columns["Name"]);
        // The master name serves as both the text and the value, so later code reads
        // SelectedItem.Text to identify the master.
        ddlMasters.DataValueField = Conversion.C.Str(masters.Columns["Name"]);
        ddlMasters.DataBind();
    }

    /// <summary>
    /// Only .xls, .xlsx and .xlsm extensions are accepted; the comparison ignores case because the
    /// extension is lowercased first. Any exception during save or sheet reading hides the sheet
    /// row and shows a generic message.
    /// </summary>
    protected void btnUploadButton_Click(object sender, EventArgs e)
    {
        if (FileUploadControl.HasFile)
        {
            try
            {
                string folder = Server.MapPath(TargetFolder);
                string extension = System.IO.Path.GetExtension(FileUploadControl.FileName).ToLower();
                if (extension != ".xls" && extension != ".xlsx" && extension != ".xlsm")
                {
                    lblUploadStatus.Text = "Please select an Excel file (.xls, .xlsx or .xlsm).";
                    trSheetNames.Visible = false;
                    return;
                }
                // Prefixes the original name with the company name (slashes removed) and a
                // timestamp down to the second. The timestamp uses 12-hour "hh", so 09:00 and
                // 21:00 produce the same hour digits.
                string fileName = Users.CompanyName.Replace("\\", "").Replace("/", "") + "_" + DateTime.Now.ToString("ddMMyyyyhhmmss") + "_" + FileUploadControl.FileName;
                string fullPath = System.IO.Path.Combine(folder, fileName);
                // The path is stored before SaveAs, so it is already set even if the save then
                // fails.
                UploadedFileName = fullPath;
                FileUploadControl.SaveAs(fullPath);
                lblUploadStatus.Text = FileUploadControl.FileName + " uploaded successfully...";
                LoadSheetNames(fullPath);
                trSheetNames.Visible = true;
            }
            catch (Exception)
            {
                lblUploadStatus.Text = "The file could not be uploaded or read. Please check that it is a valid Excel file.";
                trSheetNames.Visible = false;
            }
        }
    }

    /// <summary>
    /// Clears the combo and adds one item per sheet, using the sheet name as both text and value.
    /// The first sheet is selected by default so the later steps always have a sheet when the
    /// workbook has any.
    /// </summary>
    private void LoadSheetNames(string filename)
    {
        cboSheetNames.Items.Clear();
        ListItem[] sheets = sn.ExcelSheetNames(filename);
        for (int index = 0; index < sheets.Length; index++)
        {
            RadComboBoxItem item = new RadComboBoxItem(Conversion.C.Str(sheets[index]));
            item.Text = Conversion.C.Str(sheets[index]);
            item.Value = Conversion.C.Str(sheets[index]);
            cboSheetNames.Items.Add(item);
        }
        if (cboSheetNames.Items.Count > 0)
        {
            cboSheetNames.SelectedIndex = 0;
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Runs before the wizard moves to the next step. Setting e.Cancel keeps the user on the
    /// current step.
    /// </summary>
    protected void ImportWizard_NextButtonClick(object sender, WizardNavigationEventArgs e)
    {
        int currentStep = e.CurrentStepIndex;
        int nextStep = e.NextStepIndex;
        if (currentStep == 0)
        {
            StatusUpdate(false);
        }
        // When leaving a regular step with assets chosen and auto code requested, the page queries
        // the "AutoAsset" setting and reads its first row. A value of "N" blocks navigation and
        // runs the client function AssetCodeValid.
        if (ImportWizard.WizardSteps[currentStep].StepType == WizardStepType.Step && rdoAssets.Checked && chkAutoGenerateCode.Checked)
        {
            FamsData asset = (FamsData)GetInstanceImport.GetClass("Asset");
            Hashtable parameters = new Hashtable();
            parameters["Type"] = "AutoAsset";
            DataTable result = asset.SelectData(parameters);
            if (Conversion.C.Str(result.Rows[0]["AutoAsset"]) == "N")
            {
                e.Cancel = true;
                ScriptManager.RegisterStartupScript(this, GetType(), "myScript", "AssetCodeValid();", true);
                return;
            }
        }
        // On entering a regular step, the auto-code checkbox appears only for assets. In "Add"
        // mode it defaults to the user's AutoCode setting; in any other mode it is disabled and
        // cleared.
        if (ImportWizard.WizardSteps[nextStep].StepType == WizardStepType.Step)
        {
            if (rdoAssets.Checked)
            {
                hdnMode.Value = ddlMode.SelectedItem.Text;
                chkAutoGenerateCode.Visible = true;
                if (ddlMode.SelectedItem.Text == "Add")
                {
                    chkAutoGenerateCode.Enabled = true;
                    chkAutoGenerateCode.Checked = Users.AutoCode;
                }
                else
                {
                    chkAutoGenerateCode.Enabled = false;
                    chkAutoGenerateCode.Checked = false;
                }
            }
            else
            {
                chkAutoGenerateCode.Visible = false;
            }
            // The mapping grid is bound only when the step being entered is the map-fields step.
            if (ImportWizard.WizardSteps[nextStep].ID == "WizardStep_MapFields")
            {
                LoadGridCol();
            }
        }
        // Entering the finish step builds the mapping and stores the session payload before that
        // step renders.
        if (ImportWizard.WizardSteps[nextStep].StepType == WizardStepType.Finish)
        {
            GenerateMappingQuery();
        }
    }

    /// <summary>
    /// Gathers the mapping for the chosen category and hands it, together with the sheet data, to
    /// the session payload.
    /// </summary>
    private void GenerateMappingQuery()
    {
        string selectedMaster = ddlMasters.SelectedItem.Text;
        string sheetName = Conversion.C.Str(cboSheetNames.SelectedItem.Text);
        sn.columnNames(UploadedFileName, sheetName);
        int columnCount = 0;
        string keyField = "";
        string nameField = "";
        string typeField = "";
        SheetNames.names sheetType = SheetNames.names.masters;
        string fieldQuery = getFieldQuery(dgMapFields);
        if (rdoMasters.Checked)
        {
            // For masters, the name column is the one mapped in the first grid row, and the type
            // comes from that row's cell 4.
            columnCount = dgMapFields.Items.Count > 0 ? 2 : 1;
            DropDownList ddlExcelFields = (DropDownList)dgMapFields.Items[0].Cells[2].FindControl("ddlExcelFields");
            nameField = Conversion.C.Str(ddlExcelFields.SelectedItem);
            typeField = Conversion.C.Str(dgMapFields.Items[0].Cells[4].Text);
            sheetType = SheetNames.names.masters;
        }
        else if (rdoAssets.Checked)
        {
            // For assets, the first grid row's field name in square brackets becomes the key
            // field, and the name field is taken from grid row 10.
            columnCount = assetnames.Length;
            keyField = "[" + Conversion.C.Str(dgMapFields.Items[0].Cells[2].Text) + "]";
            nameField = Conversion.C.Str(dgMapFields.Items[10].Cells[2].Text);
            sheetType = SheetNames.names.assets;
        }
        else if (rdoUdf.Checked)
        {
            columnCount = udfnames.Length;
            sheetType = SheetNames.names.udf;
        }
        else if (rdoVoucher.Checked)
        {
            columnCount = vouchernames.Length;
            sheetType = SheetNames.names.voucher;
        }
        else if (rdoAssetBreakup.Checked)
        {
            columnCount = assetbreakup.Length;
            sheetType = SheetNames.names.assetbreakup;
        }
        else if (rdoWIP.Checked)
        {
            columnCount = wip.Length;
            sheetType = SheetNames.names.wip;
        }
        else if (rdoDepreciation.Checked)
        {
            columnCount = depreciation.Length;
            // Depreciation treats the dropdowns in grid rows 2 and 12 as the opening and closing
            // balance mappings; the text "Please Select" clears the matching flag.
            DropDownList ddlOpening = (DropDownList)dgMapFields.Items[2].FindControl("ddlExcelFields");
            if (ddlOpening.SelectedItem.Text == "Please Select")
            {
                isOpeningBal = false;
            }
            DropDownList ddlClosing = (DropDownList)dgMapFields.Items[12].FindControl("ddlExcelFields");
            if (ddlClosing.SelectedItem.Text == "Please Select")
            {
                isClosingBal = false;
            }
            sheetType = SheetNames.names.depreciation;
        }
        // These calls refill the definition arrays, which are empty at the start of each request,
        // so the colNames assignments below get current data.
        loadColumns();
        LoadRestColnames();
        bool isChecked = false;
        string[] colNames = new string[columnCount];
        string insertType = "";
        string bookId = "";
        string periodId = "";
        string subPeriodId = "";
        string period = "";
        string subPeriod = "";
        // Each category sets an insertType tag. Masters and assets take Users.Mode from ddlMode;
        // every other category forces "Add".
        if (rdoMasters.Checked)
        {
            colNames = masternames;
            insertType = "master";
            Users.Mode = ddlMode.SelectedItem.Text;
        }
        else if (rdoAssets.Checked)
        {
            colNames = assetnames;
            insertType = "asset";
            Users.Mode = ddlMode.SelectedItem.Text;
            hdnMode.Value = ddlMode.SelectedItem.Text;
        }
        else if (rdoUdf.Checked)
        {
            colNames = udfnames;
            insertType = "udf";
        }
        else if (rdoVoucher.Checked)
        {
            colNames = vouchernames;
            insertType = "voucher";
            Users.Mode = "Add";
        }
        else if (rdoAssetBreakup.Checked)
        {
            colNames = assetbreakup;
            insertType = "assetbreakup";
            isChecked = chkDeleteBreakup.Checked;
            Users.Mode = "Add";
        }
        else if (rdoWIP.Checked)
        {
            colNames = wip;
            insertType = "wip";
            isChecked = chkWIP.Checked;
            Users.Mode = "Add";
        }
        else if (rdoDepreciation.Checked)
        {
            colNames = depreciation;
            insertType = "depreciation";
            Users.Mode = "Add";
            bookId = Conversion.C.Str(ddlBook.SelectedValue);
            periodId = Conversion.C.Str(ddlDepYear.SelectedValue);
            subPeriodId = Conversion.C.Str(ddlSubPeriod.SelectedValue);
            period = Conversion.C.Str(ddlDepYear.SelectedItem.Text);
            subPeriod = Conversion.C.Str(ddlSubPeriod.SelectedItem.Text);
        }
        // The payload is stored only when a dataset with at least one table comes back. Otherwise
        // any earlier "DataImportUtility" session entry is left as it was.
        dtset = sn.getData(UploadedFileName, sheetName, keyField, selectedMaster, nameField, fieldQuery, sheetType, typeField, true);
        if (dtset != null && dtset.Tables.Count > 0)
        {
            Hashtable importData = new Hashtable();
            importData["MapFieldsGrid"] = dgMapFields;
            importData["Data"] = dtset;
            importData["InsertType"] = insertType;
            importData["ddlMaster"] = ddlMasters.SelectedItem.Text;
            importData["colnames"] = colNames;
            importData["detailnames"] = detailnames;
            importData["isChecked"] = isChecked;
            importData["bookid"] = bookId;
            importData["periodid"] = periodId;
            importData["subperiodid"] = subPeriodId;
            importData["period"] = period;
            importData["subperiod"] = subPeriod;
            importData["isOpeningBal"] = isOpeningBal;
            importData["isClosingBal"] = isClosingBal;
            importData["isAutoAsset"] = chkAutoGenerateCode.Checked;
            HttpContext.Current.Session["DataImportUtility"] = importData;
        }
    }

    /// <summary>
    /// Builds a comma-separated select list in Jet/Access expression syntax, one entry per grid row
    /// in grid order.
    /// </summary>
    private string getFieldQuery(RadGrid dgMapFields)
    {
        string query = "";
        for (int index = 0; index < dgMapFields.Items.Count; index++)
        {
            DropDownList ddlExcelFields = (DropDownList)dgMapFields.Items[index].FindControl("ddlExcelFields");
            // Taking the text before '<' drops the red-asterisk markup. Dots in the alias become
            // '#', for example "Cost No." gives alias "Cost No#".
            string fieldName = Conversion.C.Str(dgMapFields.Items[index].Cells[2].Text.Split('<').GetValue(0));
            string alias = Conversion.C.Str(fieldName).Replace(".", "#");
            string column = "[" + ddlExcelFields.SelectedItem.Value + "]";
            string dataType = Conversion.C.Str(dgMapFields.Items[index].Cells[6].Text);
            bool isMapped = Conversion.C.Str(ddlExcelFields.SelectedItem.Value) != "Please Select";
            // A mapped datetime column X gives "(iif(IsDate([X]),iif( [X] is
            // NULL,'',Format([X],"dd/MM/yyyy ")),CSTR(iif([X] is NULL,'',[X])))) as [alias]". A
            // mapped column of any other type gives "CSTR(iif([X] is NULL,'',[X])) as [alias]".
            if (isMapped && dataType.ToLower() == "datetime")
            {
                query = query + "(iif(IsDate(" + column + "),iif( " + column + " is NULL,'',Format(" + column + ",\"dd/MM/yyyy \")),CSTR(iif(" + column + " is NULL,''," + column + ")))) as [" + alias + "],";
            }
            else if (isMapped)
            {
                query = query + "CSTR(iif(" + column + " is NULL,''," + column + ")) as [" + alias + "],";
            }
            else
            {
                // An unmapped field still gets an empty-string column, so the result always has
                // one column per grid row.
                query = query + "'' as [" + alias + "],";
            }
        }
        // Removes the trailing comma; an empty grid yields an empty string.
        return query.Trim(',');
    }

    /// <summary>
    /// Binds a freshly built field table and rebinds the grid, which raises ItemDataBound for each
    /// row to preselect columns and mark compulsory fields.
    /// </summary>
    public void LoadGridCol()
    {
        DataTable structure = getTableStructure();
        dgMapFields.DataSource = structure;
        dgMapFields.Rebind();
    }

    /// <summary>
    /// Adds one mapping row from a definition entry; Details is left unset.
    /// </summary>
    private static void AddFieldRow(DataTable table, string entry)
    {
        DataRow row = table.NewRow();
        row["DisplayName"] = Part(entry, 0);
        row["IsCompulsary"] = Part(entry, 3);
        row["Datatype"] = Part(entry, 2);
        table.Rows.Add(row);
    }

    /// <summary>
    /// Like AddFieldRow, but takes the display name explicitly and also copies the master kind from
    /// field 6 into Details.
    /// </summary>
    private static void AddMasterRow(DataTable table, string displayName, string entry)
    {
        DataRow row = table.NewRow();
        row["DisplayName"] = displayName;
        row["IsCompulsary"] = Part(entry, 3);
        row["Details"] = Part(entry, 6);
        row["Datatype"] = Part(entry, 2);
        table.Rows.Add(row);
    }

    /// <summary>
    /// Matches on a substring of field 7, so selecting "Location" also returns entries for a master
    /// named "Sub Location".
    /// </summary>
    private ArrayList GetSelectedMasterFields(string selectedMaster)
    {
        ArrayList fields = new ArrayList();
        for (int index = 0; index < masternames.Length; index++)
        {
            if (Part(masternames[index], 7).Contains(selectedMaster))
            {
                fields.Add(masternames[index]);
            }
        }
        return fields;
    }

    /// <summary>
    /// Returns the table behind the mapping grid, with one row per target field.
    /// </summary>
    private DataTable getTableStructure()
    {
        loadColumns();
        DataTable structure = new DataTable();
        structure.Columns.Add(new DataColumn("DisplayName", typeof(string)));
        structure.Columns.Add(new DataColumn("IsCompulsary", typeof(string)));
        structure.Columns.Add(new DataColumn("Details", typeof(string)));
        structure.Columns.Add(new DataColumn("Datatype", typeof(string)));
        structure.Clear();
        // For masters, the loop uses only the first entry whose field 6 is "N" or "M" and whose
        // display name contains the selected master; the break statements stop the scan after it.
        if (rdoMasters.Checked)
        {
            string selectedMaster = Conversion.C.Str(ddlMasters.SelectedItem.Text);
            for (int index = 0; index < masternames.Length; index++)
            {
                string entry = masternames[index];
                if (Part(entry, 6) == "N" && Part(entry, 0).Contains(selectedMaster))
                {
                    // Kind "N" lists every field of the master. "Asset Sub Category" and "Asset
                    // Block" each get one extra row, "Parent Category" or "Head Block", that
                    // copies its flags from the matched entry.
                    ArrayList fields = GetSelectedMasterFields(selectedMaster);
                    for (int k = 0; k < fields.Count; k++)
                    {
                        string field = fields[k].ToString();
                        AddMasterRow(structure, Part(field, 0), field);
                    }
                    if (selectedMaster == "Asset Sub Category")
                    {
                        AddMasterRow(structure, "Parent Category", entry);
                    }
                    else if (selectedMaster == "Asset Block")
                    {
                        AddMasterRow(structure, "Head Block", entry);
                    }
                    break;
                }
                if (Part(entry, 6) == "M" && Part(entry, 0).Contains(selectedMaster))
                {
                    // Kind "M" walks the detail definitions in order. A detail named "Name"
                    // expands in place into the master's own fields, and every other detail is
                    // added as a single row with empty Details.
                    for (int detail = 0; detail < detailnames.Length; detail++)
                    {
                        if (Part(detailnames[detail], 0) == "Name")
                        {
                            ArrayList fields = GetSelectedMasterFields(selectedMaster);
                            for (int k = 0; k < fields.Count; k++)
                            {
                                string field = fields[k].ToString();
                                AddMasterRow(structure, Part(field, 0), field);
                            }
                        }
                        else
                        {
                            DataRow row = structure.NewRow();
                            row["DisplayName"] = Part(detailnames[detail], 0);
                            row["IsCompulsary"] = Part(detailnames[detail], 3);
                            row["Details"] = "";
                            row["Datatype"] = Part(detailnames[detail], 2);
                            structure.Rows.Add(row);
                        }
                    }
                    break;
                }
            }
        }
        else if (rdoAssets.Checked)
        {
            foreach (string entry in assetnames)
            {
                AddFieldRow(structure, entry);
            }
        }
        else if (rdoUdf.Checked)
        {
            foreach (string entry in udfnames)
            {
                AddFieldRow(structure, entry);
            }
        }
        else if (rdoVoucher.Checked)
        {
            foreach (string entry in vouchernames)
            {
                AddFieldRow(structure, entry);
            }
        }
        else if (rdoAssetBreakup.Checked)
        {
            foreach (string entry in assetbreakup)
            {
                AddFieldRow(structure, entry);
            }
        }
        else if (rdoWIP.Checked)
        {
            foreach (string entry in wip)
            {
                AddFieldRow(structure, entry);
            }
        }
        else if (rdoDepreciation.Checked)
        {
            foreach (string entry in depreciation)
            {
                AddFieldRow(structure, entry);
            }
        }
        return structure;
    }

    /// <summary>
    /// Reads the column list of the selected sheet once per request and then reuses it. The field
    /// is not persisted, so the first call on each postback reopens the workbook.
    /// </summary>
    public DataTable GetSheetColumnsName()
    {
        if (DtSheetColumnNames == null)
        {
            DtSheetColumnNames = sn.columnNames(UploadedFileName, Conversion.C.Str(cboSheetNames.SelectedItem.Text));
        }
        return DtSheetColumnNames;
    }

    /// <summary>
    /// Returns the wizard to the first step so a new import can start.
    /// </summary>
    protected void btnFinishGotoFirstButton_Click(object sender, EventArgs e)
    {
        ImportWizard.ActiveStepIndex = 0;
    }

    /// <summary>
    /// Going back to step 0 clears the navigation labels that NextButtonClick filled when leaving
    /// that step.
    /// </summary>
    protected void ImportWizard_PreviousButtonClick(object sender, WizardNavigationEventArgs e)
    {
        int previousStep = e.CurrentStepIndex - 1;
        if (previousStep == 0)
        {
            StatusUpdate(true);
        }
    }

    /// <summary>
    /// Writes the same status into the label of the step navigation template and of the finish
    /// navigation template. For masters the text is " (Name) Master."; for other categories it is a
    /// single space, and an erase call leaves it empty.
    /// </summary>
    internal void StatusUpdate(bool erase)
    {
        string status = " ";
        if (rdoMasters.Checked)
        {
            status = status + "(" + ddlMasters.SelectedItem.Text + ") Master.";
        }
        if (erase)
        {
            status = "";
        }
        // The labels sit inside the wizard's navigation template containers, so they are found by
        // container ID first and then by label ID.
        Label lblNavigation = (Label)ImportWizard.FindControl("StepNavigationTemplateContainerID").FindControl("lblNavigation");
        lblNavigation.Text = status;
        Label lblNavigationFinish = (Label)ImportWizard.FindControl("FinishNavigationTemplateContainerID").FindControl("lblNavigationFinish");
        lblNavigationFinish.Text = status;
    }
}
