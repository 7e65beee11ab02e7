/*
 * Loads, edits and saves one report definition. LoadData asks FamsData (Type "ReportData") for a
 * DataSet. It fills hidden fields with the available field list, the detail columns, groups, sort
 * order and conditions, plus visible controls with titles, footers and formats. FormatClientArrays
 * then rewrites each hidden value from the stored brace and bracket text into JavaScript array
 * literal syntax. The submit and update-master handlers send the hidden arrays and form values
 * back through FamsData.InsertData. After each save, only the four detail arrays are passed
 * through FormatClientArrays again.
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
using DAL;
using FieldNames;
using Conversion;


public partial class ReportWriter : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Page_Load checks this query value against "A", "E" and "V". Any other value, or none, leaves
    /// the button texts as the markup set them.
    /// </summary>
    public string Mode
    {
        get { return Request.QueryString["type"]; }
    }
    public int RptMainID
    {
        get
        {
            // When the query string carries RptMainID it is copied into ViewState on every read,
            // so it wins over a value stored earlier through the setter. Without it, the ViewState
            // value is used, which lets the id survive postbacks.
            if (Request.QueryString["RptMainID"] != null)
            {
                ViewState["RptMainID"] = Request.QueryString["RptMainID"];
            }
            return C.Int(ViewState["RptMainID"]);
        }
        set { ViewState["RptMainID"] = value; }
    }
    public string MasterID
    {
        get { return C.Str(Request.QueryString["MasterID"]); }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The "A/E" permission result decides whether the save button is shown at all.
        bool isEnabled = SetPermissions("A/E");
        btnSubmit.Visible = isEnabled;
        btnCancel.Attributes.Add("onclick", "return CloseWin();");
        btnSubmit.Attributes.Add("onclick", "return SubmitData();");
        btnPrint.Attributes.Add("onclick", "return OpenPrint();");
        // After the user confirms, this button runs the same client-side SubmitData as the save
        // button.
        btnUpdateMaster.Attributes.Add("onclick", "if (confirm('Do you wish to copy settings from this report to master record?')) return SubmitData(); else return false;");

        // Button texts and loaded data are set only on the first request; postbacks rely on view
        // state and the posted hidden values.
        if (!IsPostBack)
        {
            if (Mode == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Mode == "E")
            {
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Mode == "V")
            {
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
            LoadData();
            hdnRptMainID.Value = RptMainID.ToString();
            // An id of zero or less means the report has not been saved yet, so advanced settings
            // and print stay disabled until a save returns an id.
            if (RptMainID > 0)
            {
                btnAdv.Enabled = true;
                btnPrint.Enabled = true;
            }
            else
            {
                btnAdv.Enabled = false;
                btnPrint.Enabled = false;
                btnUpdateMaster.Enabled = false;
            }
        }
    }
    public void LoadData()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("ReportWriter");
        Hashtable htPar = new Hashtable();
        htPar["Type"] = "ReportData";
        htPar["RptMainID"] = RptMainID;
        htPar["RptMasterID"] = MasterID;
        // This method reads tables 0, 1 and 3: table 0 holds the master field list and defaults,
        // table 1 the saved report row, and table 3 the UDF field names.
        DataSet ds = fd.SelectDataSet(htPar);
        if (ds != null)
        {
            // For a saved report the stored text columns are used directly. Records written as
            // "{a}\r\n{b}" are joined into "{a},{b}" so FormatClientArrays can split them on
            // "},{".
            if (RptMainID > 0)
            {
                int dt =  ds.Tables[1].Rows.Count;
                string myArrMaster = "";
                string myArrDetails = "";
                string myArrSort = "";
                string myArrGroup = "";
                string myArrCon = "";
                DataTable custData = ds.Tables[0];
                DataTable customData = ds.Tables[1];

                // Returning here skips the form fields, hdnUIPage and hdnUdfField below, as well
                // as the array formatting.
                if (custData.Rows.Count <= 0)
                    return;

                // Each UDF entry begins with a comma, so it joins the master list as one more
                // record.
                myArrMaster = C.Str(custData.Rows[0]["FIELD_LIST"]).Replace("}\r\n{", "},{") + GetUDFFiels(ds.Tables[3]);
                if (customData.Rows.Count > 0)
                {
                    myArrDetails = C.Str(customData.Rows[0]["columninfo"]).Replace("}\r\n{", "},{");
                    myArrGroup = C.Str(customData.Rows[0]["groupinfo"]).Replace("}\r\n{", "},{");
                    myArrSort = C.Str(customData.Rows[0]["orderby"]).Replace("}\r\n{", "},{");
                    myArrCon = C.Str(customData.Rows[0]["conditions"]).Replace("}\r\n{", "},{");
                }
                // Trim removes the trailing CRLF left by the last UDF entry, and any other
                // surrounding whitespace.
                hdnMaster.Value = myArrMaster.Trim();
                hdnDetails.Value = myArrDetails.Trim();
                hdnGroup.Value = myArrGroup.Trim();
                hdnSort.Value = myArrSort.Trim();
                hdnConditions.Value =myArrCon.Trim();
            }
            else
            {
                // For a new report the UDF entries are written into the field_list cell itself, so
                // GetJSArray builds the arrays from the combined list. Row 0 of table 0 is assumed
                // to exist.
                int dt = ds.Tables[0].Rows.Count;
                string FIELDLIST = ds.Tables[0].Rows[0]["field_list"].ToString();
                ds.Tables[0].Rows[0]["field_list"] = FIELDLIST + GetUDFFiels(ds.Tables[3]);

                ds.AcceptChanges();
                string myArrMaster = "";
                string myArrDetails = "";
                string myArrGroup = "";
                string myArrSort = "";
                string myArrCondition = "";
                ReportWriterEngine.GetJSArray(ds, out myArrMaster, out myArrDetails, out myArrGroup, out myArrSort, out myArrCondition);
                hdnMaster.Value = myArrMaster;
                hdnDetails.Value = myArrDetails;
                hdnGroup.Value = myArrGroup;
                hdnSort.Value = myArrSort;
                hdnConditions.Value = myArrCondition;
            }

            //---format table having field list in js array format--
            FormatClientArrays(true);

            // A row in table 1 means saved settings exist; otherwise title and formats come from
            // the DEFAULT_ columns of table 0.
            DataTable masterData = ds.Tables[1];
            if (masterData.Rows.Count > 0)
            {
                DataRow dr = masterData.Rows[0];
                txtName.Text = C.Str(dr["rptname"]);
                txtHeading.Text = C.Str(dr["rpttitle"]);
                chkSummary.Checked = C.Bool(dr["summaryreport"]);
                txtFooterLeft.Text = C.Str(dr["footerleft"]);
                txtFooterMiddle.Text = C.Str(dr["footermiddle"]);
                txtFooterRight.Text = C.Str(dr["footerright"]);
                ddlNumFormat.SelectedValue = C.Str(dr["defaultnumberformat"]);
                ddlDateFormat.SelectedValue = C.Str(dr["defaultdateformat"]);
                ddlAmountIn.SelectedValue = C.Str(dr["amountin"]);
            }
            else
            {
                DataRow dr = ds.Tables[0].Rows[0];
                txtHeading.Text = C.Str(dr["DEFAULT_TITLE"]);
                ddlNumFormat.SelectedValue = C.Str(dr["DEFAULT_NUMBERFORMAT"]);
                ddlDateFormat.SelectedValue = C.Str(dr["DEFAULT_DATEFORMAT"]);
                ddlAmountIn.SelectedValue = C.Str(dr["DEFAULT_AMOUNTIN"]);
            }

            // The conditions page name always comes from the master row, whether the report is new
            // or saved.
            hdnUIPage.Value = C.Str(ds.Tables[0].Rows[0]["ConditionsPage"]);
            // This is the raw, unformatted UDF text, kept apart from the formatted master array.
            hdnUdfField.Value = GetUDFFiels(ds.Tables[3]);

        }
    }
    /// <summary>
    /// Builds one record per row of the table. For fieldname X it yields
    /// ",{[FieldName:X],[FriendlyName:X],[WhereType:],[DataType:],[Udf:1]}\r\n". An empty table
    /// gives an empty string.
    /// </summary>
    private string GetUDFFiels(DataTable dataTable)
    {
        string s = "";
        for (int i = 0; i < dataTable.Rows.Count; i++)
        {
            string fld = C.Str(dataTable.Rows[i]["fieldname"]);
            s += ",{[FieldName:" + fld + "],[FriendlyName:" + fld + "],[WhereType:],[DataType:],[Udf:1]}\r\n";
        }

        return s;
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("ReportWriter");

        Hashtable htPar = new Hashtable();
        htPar["Type"] = "ReportSubmit";
        htPar["RptName"] = txtName.Text;
        htPar["RptTitle"] = txtHeading.Text;
        htPar["RptMainID"] = RptMainID;
        htPar["MasterID"] = MasterID;
        htPar["SummaryReport"] = chkSummary.Checked;
        htPar["AmountIn"] = ddlAmountIn.SelectedValue;
        htPar["DefaultDateFormat"] = ddlDateFormat.SelectedValue;
        htPar["DefaultNumberFormat"] = ddlNumFormat.SelectedValue;
        htPar["FooterLeft"] = txtFooterLeft.Text;
        htPar["FooterMiddle"] = txtFooterMiddle.Text;
        htPar["FooterRight"] = txtFooterRight.Text;
        htPar["DetailColumnArray"] = hdnDetails.Value;
        htPar["GroupColumnArray"] = hdnGroup.Value;
        htPar["OrderByArray"] = hdnSort.Value;
        htPar["ConditionsArray"] = hdnConditions.Value;

        // InsertData returns the report id; a value above zero is treated as a successful save and
        // enables the follow-up buttons.
        RptMainID = fd.InsertData(htPar);
        // Passing false leaves hdnMaster as it is and reformats only the four detail arrays.
        FormatClientArrays(false);
        hdnRptMainID.Value = RptMainID.ToString();
        if (RptMainID > 0)
        {
            btnAdv.Enabled = true;
            btnPrint.Enabled = true;
            btnUpdateMaster.Enabled = true;
            hdnUpdated.Value = "1";
            btnSubmit.Text = "Update";
            btnCancel.Text = "Close";
        }
        else
        {
            btnAdv.Enabled = false;
            btnPrint.Enabled = false;
        }
    }
    public void btnUpdateMaster_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("ReportWriter");
        
        Hashtable htPar = new Hashtable();
        htPar["Type"] = "ReportMasterUpdate";
        htPar["DetailColumnArray"] = hdnDetails.Value ;
        htPar["GroupColumnArray"] = hdnGroup.Value;
        htPar["OrderByArray"] = hdnSort.Value ;
        htPar["ConditionsArray"] = hdnConditions.Value ;
        htPar["RptMainID"] = RptMainID;
        htPar["MasterID"] = MasterID;
        htPar["RptTitle"] = txtHeading.Text;
        htPar["AmountIn"] = ddlAmountIn.SelectedValue;
        htPar["DefaultDateFormat"] = ddlDateFormat.SelectedValue;
        htPar["DefaultNumberFormat"] = ddlNumFormat.SelectedValue;


        // The returned value is discarded here, so RptMainID and the button states stay as they
        // were.
        fd.InsertData(htPar);
        
       FormatClientArrays(false);

    }
    /// <summary>
    /// The replacements run in order, each on the previous result.
    /// "{[FieldName:A],[Udf:1]},{[FieldName:B]}" becomes "{[FieldName:A','Udf:1]},{[FieldName:B]}",
    /// then "['FieldName:A','Udf:1]},['FieldName:B]}", then
    /// "['FieldName:A','Udf:1'],['FieldName:B']". Wrapping gives
    /// "[['FieldName:A','Udf:1'],['FieldName:B']]". An empty value becomes "[]".
    /// </summary>
    public void FormatClientArrays(bool formatAll)
    {
        if (formatAll)
        {
            hdnMaster.Value = "[" + hdnMaster.Value.Replace("],[", "','").Replace("{[", "['").Replace("]}", "']").Replace("},{", "],[") + "]";
        }
        hdnDetails.Value = "[" + hdnDetails.Value.Replace("],[", "','").Replace("{[", "['").Replace("]}", "']").Replace("},{", "],[") + "]";
        hdnGroup.Value = "[" + hdnGroup.Value.Replace("],[", "','").Replace("{[", "['").Replace("]}", "']").Replace("},{", "],[") + "]";
        hdnSort.Value = "[" + hdnSort.Value.Replace("],[", "','").Replace("{[", "['").Replace("]}", "']").Replace("},{", "],[") + "]";
        hdnConditions.Value = "[" + hdnConditions.Value.Replace("],[", "','").Replace("{[", "['").Replace("]}", "']").Replace("},{", "],[") + "]";

    }

    protected void btnPrint_Click(object sender, EventArgs e)
    {

    }
}
