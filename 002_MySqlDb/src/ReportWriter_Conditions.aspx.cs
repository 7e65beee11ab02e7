/*
 * Builds a parameter form for one report from the filter definition stored with its report master,
 * then runs the report and leaves the result tables in session. Page_Init reads the master's
 * Filters text into dtFilters and turns each usable row into a labelled input control, registered
 * in HshControls under "ControlType_ParamName". When no usable filter exists, the report runs at
 * once. Trigger lists post back, record their selection in HshValues and refill the controls whose
 * ParentTrigger names them. On submit, each filter row's control value is read, formatted and
 * passed to PrintReport as a report parameter.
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
using Conversion;

public partial class ReportWriter_Conditions : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Controls made by CreateControls, keyed by ID; rebuilt on every request, since each request
    /// gets a new page instance.
    /// </summary>
    Hashtable HshControls = new Hashtable();
    /// <summary>
    /// Trigger-list selections keyed by ParamName, filled only by the current postback's selection
    /// event and substituted into dependent PopulateInfo by ReplaceValues.
    /// </summary>
    Hashtable HshValues = new Hashtable();
    /// <summary>
    /// One row per filter parameter, with the columns defined in GetFilterInfo; carried between
    /// requests in Session["DtFilters"].
    /// </summary>
    DataTable dtFilters;
    Table tbl;

    public string Mode
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    /// <summary>
    /// A value in the query string is copied into ViewState on each read, so later reads still work
    /// when the query string lacks it.
    /// </summary>
    public int RptMainID
    {
        get
        {
            if (Request.QueryString["RptMainID"] != null)
                ViewState["RptMainID"] = Request.QueryString["RptMainID"];

            return C.Int(ViewState["RptMainID"]);
        }
        set
        {
            ViewState["RptMainID"] = value;
        }
    }

    public bool HasFilters
    {
        get
        {
            return C.Bool(ViewState["HasFilters"]);
        }
        set
        {
            ViewState["HasFilters"] = value;
        }
    }

    public string MasterID
    {
        get
        {
            return C.Str(Request.QueryString["MasterID"]);
        }
    }

    /// <summary>
    /// Controls are created here rather than in Page_Load so that on a postback they exist before
    /// ASP.NET restores view state and posted values into them and raises their change events.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // A first request clears report tables left in session by an earlier run and seeds
        // DtFilters with an empty table so that LoadQuery runs below.
        if (!IsPostBack)
        {
            Session["DtFilters"] = new DataTable();
            Session["dtReport"] = null;
            Session["dtFields"] = null;
            Session["dtOptions"] = null;
        }
        // LoadQuery sets this entry to null when the report has no filters, so later postbacks of
        // such a report skip building controls.
        if (Session["DtFilters"] is DataTable)
        {
            dtFilters = (DataTable)Session["DtFilters"];
            LoadQuery();
        }

        // An empty table means no filter produced a row: the buttons are hidden, the processing
        // label is shown, and on the first request the report runs with no parameters.
        if (tbl != null && tbl.Rows.Count > 0)
        {
            PnlContainer.Controls.Add(tbl);
        }
        else
        {
            btnSubmit.Visible = false;
            btnCancel.Visible = false;
            lblProc.Visible = true;

            if (!IsPostBack)
                PrintReport(null);
        }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Closes the window on the client; returning false keeps the click from posting back.
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
    }

    /// <summary>
    /// Rows with an empty ParamName or ControlType, or with PopulateType "Property", get no
    /// control; Property rows only re-read another filter's control at submit time.
    /// </summary>
    public void CreateControls()
    {
        if (dtFilters == null)
            return;

        tbl = new Table();

        for (int i = 0; i < dtFilters.Rows.Count; i++)
        {
            DataRow dr = dtFilters.Rows[i];
            string type = C.Str(dr["ControlType"]).Trim();

            if (C.IsEmpty(dr["ParamName"]) || C.Str(dr["PopulateType"]).Trim() == "Property" || type == "")
                continue;

            TableRow tr = new TableRow();
            TableCell tc = new TableCell();

            tc.Text = "<nobr>" + C.Str(dr["Description"]) + "</nobr>";
            tr.Cells.Add(tc);

            tc = new TableCell();
            WebControl wb = null;

            if (type == "TextBox")
            {
                TextBox txt = new TextBox();
                txt.Text = C.Str(dr["SampleValue"]);
                wb = txt;
            }
            else if (type == "CheckBox")
            {
                CheckBox chk = new CheckBox();
                chk.Checked = C.Bool(dr["SampleValue"]);
                wb = chk;
            }
            else if (type == "RadioButton")
            {
                RadioButton rdo = new RadioButton();
                rdo.Checked = C.Bool(dr["SampleValue"]);
                wb = rdo;
            }
            else if (type == "CheckBoxList")
            {
                CheckBoxList lst = new CheckBoxList();
                // A trigger list posts back on every selection change so its dependents can be
                // refilled on the server.
                if (C.Bool(dr["IsTrigger"]))
                {
                    lst.AutoPostBack = true;
                    lst.SelectedIndexChanged += new EventHandler(Lst_SelectedIndexChanged);
                }

                // A list with a ParentTrigger starts empty and is filled only by
                // LoadDependentControl after its parent's selection changes.
                if (C.IsEmpty(dr["ParentTrigger"]))
                    LoadListControl(lst, C.Str(dr["populateType"]), C.Str(dr["populateInfo"]));
                else
                    lst.Items.Clear();

                wb = lst;
            }
            else if (type == "RadioButtonList")
            {
                RadioButtonList lst = new RadioButtonList();
                if (C.Bool(dr["IsTrigger"]))
                {
                    lst.AutoPostBack = true;
                    lst.SelectedIndexChanged += new EventHandler(Lst_SelectedIndexChanged);
                }

                if (C.IsEmpty(dr["ParentTrigger"]))
                    LoadListControl(lst, C.Str(dr["populateType"]), C.Str(dr["populateInfo"]));
                else
                    lst.Items.Clear();

                wb = lst;
            }
            else if (type == "DropDownList")
            {
                DropDownList lst = new DropDownList();
                if (C.Bool(dr["IsTrigger"]))
                {
                    lst.AutoPostBack = true;
                    lst.SelectedIndexChanged += new EventHandler(Lst_SelectedIndexChanged);
                }

                if (C.IsEmpty(dr["ParentTrigger"]))
                    LoadListControl(lst, C.Str(dr["populateType"]), C.Str(dr["populateInfo"]));
                else
                    lst.Items.Clear();

                wb = lst;
            }
            else if (type == "ListBox")
            {
                ListBox lst = new ListBox();
                if (C.Bool(dr["IsTrigger"]))
                {
                    lst.AutoPostBack = true;
                    lst.SelectedIndexChanged += new EventHandler(Lst_SelectedIndexChanged);
                }

                if (C.IsEmpty(dr["ParentTrigger"]))
                    LoadListControl(lst, C.Str(dr["populateType"]), C.Str(dr["populateInfo"]));
                else
                    lst.Items.Clear();

                wb = lst;
            }
            else if (type == "Filter")
            {
                // A Filter entry is a "..." button that runs the PopulateInfo text as client
                // script; its value is later read from session in GetControlValue.
                Button lst = new Button();
                lst.Text = "...";
                lst.Attributes.Add("onclick", C.Str(dr["populateInfo"]));

                wb = lst;
            }

            // An unknown ControlType leaves wb null, so the row shows its label next to an empty
            // cell.
            if (wb != null)
            {
                wb.Enabled = !C.Bool(dr["Disabled"]);
                wb.Visible = !C.Bool(dr["Hidden"]);
                // Lst_SelectedIndexChanged, LoadDependentControl and btnSubmit_Click rebuild this
                // ID to find the control; for example, ControlType "DropDownList" with ParamName
                // "Loc" gives "DropDownList_Loc".
                wb.ID = type + "_" + C.Str(dr["ParamName"]);
                tc.Controls.Add(wb);
                HshControls[wb.ID] = wb;
            }

            tr.Cells.Add(tc);
            tbl.Rows.Add(tr);
        }
    }

    /// <summary>
    /// Fills a list after substituting parent selections and global values into PopulateInfo;
    /// PopulateType selects whether to run a query, call SelectData with parsed parameters, or add
    /// literal items.
    /// </summary>
    private void LoadListControl(ListControl lst, string populateType, string populateInfo)
    {
        FamsData fm = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable hshParams = new Hashtable();

        populateInfo = ReplaceValues(populateInfo);
        populateInfo = ReportWriterEngine.ReplaceGlobalValues(populateInfo);

        if (populateType == "Query")
        {
            hshParams["Type"] = "LoadControlData";
            hshParams["Query"] = populateInfo;
            DataTable dt = fm.SelectData(hshParams);
            // The first result column becomes the item text and the second the item value, so the
            // query must return at least two columns.
            if (dt != null)
            {
                lst.DataTextField = C.Str(dt.Columns[0].ColumnName);
                lst.DataValueField = C.Str(dt.Columns[1].ColumnName);
                lst.DataSource = dt;
                lst.DataBind();
            }
        }
        else if (populateType == "Code")
        {
            // PopulateInfo is read as "key%%%value" pairs joined by "$$$"; for example,
            // "Type%%%Loc$$$ID%%%5" gives the parameters Type=Loc and ID=5. Blank pairs, pairs
            // with an empty key and pairs lacking "%%%" are skipped, and any text after a second
            // "%%%" is ignored.
            string[] lstPair = populateInfo.Split(new string[] { "$$$" }, StringSplitOptions.None);
            for (int l = 0; l < lstPair.Length; l++)
            {
                if (lstPair[l].Trim() == "")
                    continue;
                string[] lstval = lstPair[l].Split(new string[] { "%%%" }, StringSplitOptions.None);
                if (lstval[0].Trim() == "" || lstval.Length <= 1)
                    continue;
                hshParams[lstval[0].Trim()] = lstval[1].Trim();
            }

            DataTable dt = fm.SelectData(hshParams);
            if (dt != null)
            {
                lst.DataTextField = C.Str(dt.Columns[0].ColumnName);
                lst.DataValueField = C.Str(dt.Columns[1].ColumnName);
                lst.DataSource = dt;
                lst.DataBind();
            }
        }
        else if (populateType == "KeyVal")
        {
            // Uses the same pair format as the Code branch, but each pair becomes a list item with
            // the key as its text and the value as its value.
            lst.Items.Clear();

            string[] lstPair = populateInfo.Split(new string[] { "$$$" }, StringSplitOptions.None);
            for (int l = 0; l < lstPair.Length; l++)
            {
                if (lstPair[l].Trim() == "")
                    continue;
                string[] lstval = lstPair[l].Split(new string[] { "%%%" }, StringSplitOptions.None);
                if (lstval[0].Trim() == "" || lstval.Length <= 1)
                    continue;
                lst.Items.Add(new ListItem(lstval[0].Trim(), lstval[1].Trim()));
            }
        }
    }

    /// <summary>
    /// Multi-select lists report their selected values as CSV; other lists report SelectedValue.
    /// The key is the ID text after the first underscore, which is the ParamName because the
    /// ControlType names contain none.
    /// </summary>
    private void Lst_SelectedIndexChanged(object sender, EventArgs e)
    {
        ListControl lst = (ListControl)sender;
        string value = lst.SelectedValue;
        if (lst is CheckBoxList || lst is ListBox)
            value = GetCSVData(lst, "");

        string key = lst.ID.Substring(lst.ID.IndexOf("_") + 1);
        HshValues[key] = value;

        LoadDependentControl(key);
    }

    /// <summary>
    /// Refills each control whose ParentTrigger equals the changed ParamName: list controls are
    /// repopulated with the new value substituted in, and text boxes receive the value itself.
    /// </summary>
    private void LoadDependentControl(string key)
    {
        if (dtFilters == null)
            return;

        for (int i = 0; i < dtFilters.Rows.Count; i++)
        {
            DataRow dr = dtFilters.Rows[i];
            string controlKey = C.Str(dr["ControlType"]) + "_" + C.Str(dr["ParamName"]);

            if (C.Str(dr["ParentTrigger"]) == key)
            {
                if (HshControls[controlKey] is ListControl)
                    LoadListControl((ListControl)HshControls[controlKey], C.Str(dr["populateType"]), C.Str(dr["populateInfo"]));
                else if (HshControls[controlKey] is TextBox)
                    ((TextBox)HshControls[controlKey]).Text = C.Str(HshValues[key]);
            }
        }
    }

    /// <summary>
    /// Joins the text (when property is "text", in any case) or the values of the selected items
    /// and trims the trailing comma; selecting items 2 and 5 gives "2,5", and no selection gives
    /// "".
    /// </summary>
    private string GetCSVData(ListControl lst, string property)
    {
        string strVals = "";
        for (int m = 0; m < lst.Items.Count; m++)
        {
            if (lst.Items[m].Selected)
            {
                if (property.ToLower() == "text")
                    strVals = strVals + lst.Items[m].Text + ",";
                else
                    strVals = strVals + lst.Items[m].Value + ",";
            }
        }
        strVals = strVals.Trim(new char[] { ',', ' ' });
        return strVals;
    }

    private string ReplaceValues(string info)
    {
        foreach (DictionaryEntry de in HshValues)
        {
            info = info.Replace(C.Str(de.Key), C.Str(de.Value));
        }

        return info;
    }

    /// <summary>
    /// Expects SelectData to return at least one master row for MasterID.
    /// </summary>
    public void LoadQuery()
    {
        FamsData fm = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable hshParams = new Hashtable();

        hshParams["Type"] = "ReportMasterDetails";
        hshParams["RptMasterID"] = MasterID;
        DataTable dt = fm.SelectData(hshParams);

        string filters = C.Str(dt.Rows[0]["Filters"]).Trim();
        // With no filter text, dtFilters keeps the table set by Page_Init, which is empty on a
        // first request, so the check below clears the session entry.
        if (filters == "")
            HasFilters = false;
        else
            dtFilters = GetFilterInfo(filters);

        if (dtFilters == null || dtFilters.Rows.Count <= 0)
            Session["DtFilters"] = null;
        else
            Session["DtFilters"] = dtFilters;

        CreateControls();
    }

    /// <summary>
    /// Extends the stored report query and field list with user-defined fields, limits the query to
    /// the user's locations, then calls GetReport with the submitted parameters, or with null when
    /// there is no form.
    /// </summary>
    public void PrintReport(Hashtable hshParams)
    {
        FamsData fm = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable hshQuery = new Hashtable();

        hshQuery["Type"] = "ReportData";
        hshQuery["RptMainID"] = RptMainID;
        hshQuery["RptMasterID"] = MasterID;
        DataSet ds = fm.SelectDataSet(hshQuery);

        if (ds == null)
            return;

        int rows = ds.Tables[0].Rows.Count;
        // Table 0 must hold at least one row; table 2 supplies the options and table 3 the
        // user-defined field names.
        string fldList = ds.Tables[0].Rows[0]["field_list"].ToString().Trim(new char[] { ' ', '\r', '\n' });
        string query = ds.Tables[0].Rows[0]["query"].ToString();

        // The user-defined subqueries are inserted at character 6 of the trimmed query, just after
        // a leading six-letter keyword such as "select"; each is followed by a comma so the
        // query's own column list still follows.
        string query2 = query.Trim(new char[] { ' ', '\r', '\n' }).Insert(6, GetUDFQuery(ds.Tables[3]));
        // The location condition is appended with "and", so the stored query must end in a WHERE
        // clause; Users.Locations goes into the IN list as it stands.
        query2 = query2 += " and location_fid in (" + Users.Locations + ")";

        ds.Tables[0].Rows[0]["field_list"] = fldList + GetUDFFiels(ds.Tables[3]);
        ds.Tables[0].Rows[0]["query"] = query2;
        ds.AcceptChanges();


        DataTable dtOptions = ds.Tables[2];
        DataTable dtFields = new DataTable();
        DataTable dtReport = ReportWriterEngine.GetReport(ds, hshParams, out dtFields);
        if (dtReport != null)
        {
            Session["dtReport"] = dtReport;
            Session["dtFields"] = dtFields;
            Session["dtOptions"] = dtOptions;
            // "1" signals the client that the report tables are in session; when GetReport returns
            // null, neither the session nor this flag changes.
            hdnStatus.Value = "1";
        }
    }

    /// <summary>
    /// Builds one correlated subquery per user-defined field, selecting its udfdata for the current
    /// asset detail row and aliased by the field name; single quotes in names are doubled. A table
    /// with no rows gives "".
    /// </summary>
    private string GetUDFQuery(DataTable dataTable)
    {
        string strField = "";
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string fld = C.Str(dataTable.Rows[i]["fieldname"]).Replace("'", "''");
            strField = strField + " (select udfdata from tbl_udfdetails join tbl_udfmaster on udf_fid = udf_pid where fieldname ='" + fld + "' and assetdetail_fid=assetdetail_pid) as '" + fld + "', ";
        }
        return strField = strField.Trim(',');
    }

    /// <summary>
    /// Builds one definition line per user-defined field, using the name as both FieldName and
    /// FriendlyName and marking it Udf:1; the leading newline separates these lines from the
    /// existing list.
    /// </summary>
    private string GetUDFFiels(DataTable dataTable)
    {
        string strField = "\r\n"; ;
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string fld = C.Str(dataTable.Rows[i]["fieldname"]);
            strField = strField + "{[FieldName:" + fld + "],[FriendlyName:" + fld + "],[WhereType:],[DataType:],[Udf:1]}\r\n";
        }
        return strField = strField.Trim(',');
    }

    /// <summary>
    /// Rows that got no control still produce a parameter: GetControlValue returns "" for them, and
    /// ApplyOutputFormat keeps it "".
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable hsh = new Hashtable();

        for (int i = 0; i < dtFilters.Rows.Count; i++)
        {
            DataRow dr = dtFilters.Rows[i];
            string key = C.Str(dr["ParamName"]).Trim();

            string controlKey = C.Str(dr["ControlType"]).Trim() + "_" + key;
            // A Property row reads the control of the filter named in PopulateInfo, so one control
            // can feed a second parameter, such as its item text instead of its value.
            if (C.Str(dr["PopulateType"]) == "Property")
                controlKey = C.Str(dr["ControlType"]).Trim() + "_" + C.Str(dr["PopulateInfo"]);

            object ctrl = HshControls[controlKey];
            hsh[key] = ApplyOutputFormat(key, GetControlValue(ctrl, C.Str(dr["Property"])), C.Str(dr["OutputString"]), C.Str(dr["OutputFormat"]));
        }

        PrintReport(hsh);
    }

    /// <summary>
    /// A property of "text" selects item text rather than value for lists; a null control gives "".
    /// </summary>
    private string GetControlValue(object control, string property)
    {
        string retVal = "";
        if (control == null)
            return "";

        if (control is TextBox)
        {
            return ((TextBox)control).Text;
        }
        else if (control is CheckBox)
        {
            int retval = C.Int(((CheckBox)control).Checked);
            return retval.ToString();
        }
        else if (control is RadioButton)
        {
            return C.Int(((RadioButton)control).Checked).ToString();
        }
        else if (control is DropDownList)
        {
            if (property.ToLower() == "text" && ((DropDownList)control).SelectedItem != null)
                return C.Str(((DropDownList)control).SelectedItem.Text);
            else
                return C.Str(((DropDownList)control).SelectedValue);
        }
        else if (control is ListBox || control is CheckBoxList)
        {
            return GetCSVData((ListControl)control, property);
        }
        else if (control is RadioButtonList)
        {
            if (property.ToLower() == "text" && ((RadioButtonList)control).SelectedItem != null)
                return C.Str(((RadioButtonList)control).SelectedItem.Text);
            else
                return C.Str(((RadioButtonList)control).SelectedValue);
        }
        else if (control is Button)
        {
            // The value is whatever session holds under the name in Property; it is read once, and
            // then the entry is cleared.
            retVal = C.Str(Session[property]);
            Session[property] = "";
            return retVal;
        }

        return retVal;
    }

    private string ApplyOutputFormat(string key, string value, string display, string format)
    {
        if (value.Trim() == "")
            return "";

        if (format == "DMY")
        {
            value = DAL.MSDataTier.yy_mm_dd(value);
        }

        if (display == "")
            return value;

        return display.Replace(key, value);
    }

    /// <summary>
    /// Records are split on "}\r\n{", and each column is filled by GetFieldValue using the column's
    /// name; records without a ParamName are dropped.
    /// </summary>
    private static DataTable GetFilterInfo(string filters)
    {
        DataTable dtFilters = new DataTable();

        dtFilters.Columns.Add("ParamName");
        dtFilters.Columns.Add("Description");
        dtFilters.Columns.Add("ControlType");
        dtFilters.Columns.Add("IsTrigger");
        dtFilters.Columns.Add("ParentTrigger");
        dtFilters.Columns.Add("PopulateType");
        dtFilters.Columns.Add("PopulateInfo");
        dtFilters.Columns.Add("Property");
        dtFilters.Columns.Add("Disabled");
        dtFilters.Columns.Add("Hidden");
        dtFilters.Columns.Add("SampleValue");
        dtFilters.Columns.Add("OutputString");
        dtFilters.Columns.Add("OutputFormat");

        string info = C.Str(filters);
        string[] lstfield = info.Split(new string[] { "}\r\n{" }, StringSplitOptions.None);
        for (int i = 0; i < lstfield.Length; i++)
        {
            if (lstfield[i].Trim() == "")
                continue;

            DataRow tmp = dtFilters.NewRow();
            for (int j = 0; j < dtFilters.Columns.Count; j++)
            {
                tmp[j] = ReportWriterEngine.GetFieldValue(lstfield[i], dtFilters.Columns[j].ColumnName);
            }
            if (C.Str(tmp["ParamName"]).Trim() != "")
                dtFilters.Rows.Add(tmp);
        }
        return dtFilters;
    }
}
