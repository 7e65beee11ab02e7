/*
 * Edits the depreciation settings of one asset category for one book and period, in add, edit or
 * view mode chosen by the "type" query-string value (A, E or V). Page_Load fills the book and
 * depreciation-method lists through LoadDdl, and in edit or view mode LoadData copies the stored
 * row into the controls. Choosing a book, whether by the user or from code, rebuilds the period
 * list through ddlBook_SelectedIndexChanged. btnSubmit_Click rejects locked periods via
 * checkPeriodLocked, copies the controls into a FieldNames.AssetCategoryDetails, and inserts or
 * updates it depending on the button caption. On success it writes a change-tracking entry, and it
 * reports the outcome in hdnSuccess; every data call goes through a FamsData object obtained from
 * GetInstance.GetClass by a key string.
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

public partial class MasterAssetCategoryDetails : ViewStateToFS.BasePageViewState
{
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label lblCatName;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList ddlBook;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.WebControls.DropDownList ddlPeriod;
    protected System.Web.UI.WebControls.Label Label5;
    protected System.Web.UI.WebControls.DropDownList ddlDepMethod;
    protected System.Web.UI.WebControls.Label Label6;
    protected System.Web.UI.WebControls.TextBox txtDepRate;
    protected System.Web.UI.WebControls.Label Label8;
    protected System.Web.UI.WebControls.CheckBox chkUsage;
    protected System.Web.UI.WebControls.CheckBox chkNoProBlock;
    protected System.Web.UI.WebControls.Label Label9;
    protected System.Web.UI.WebControls.CheckBox chkcalc;
    protected System.Web.UI.WebControls.Label Labe20;
    protected System.Web.UI.WebControls.TextBox txtCalc;
    protected System.Web.UI.WebControls.Label Labelrv;
    protected System.Web.UI.WebControls.TextBox txtResidualValue;
    protected System.Web.UI.WebControls.DropDownList ddlResidualType;
    protected System.Web.UI.WebControls.Label Labe23;
    protected System.Web.UI.WebControls.CheckBox chkCalculateDeprOnExpiry;
    protected System.Web.UI.WebControls.Label Label7;
    protected System.Web.UI.WebControls.CheckBox chkShift;
    protected System.Web.UI.WebControls.Label Label21;
    protected System.Web.UI.WebControls.TextBox txtDouble;
    protected System.Web.UI.WebControls.Label Label10;
    protected System.Web.UI.WebControls.TextBox txtTripple;
    protected System.Web.UI.WebControls.Label Label11;
    protected System.Web.UI.WebControls.TextBox txtWriteOffLimit;
    protected System.Web.UI.WebControls.Label Label12;
    protected System.Web.UI.WebControls.TextBox txtWriteOffWdv;
    protected System.Web.UI.WebControls.Label Label14;
    protected System.Web.UI.WebControls.CheckBox chkSLM;
    protected System.Web.UI.WebControls.Label Label15;
    protected System.Web.UI.WebControls.CheckBox chkResWrite;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlSubmit;
    protected System.Web.UI.WebControls.Panel pnlDetailsData;
    protected msg.ActionMessage ActionMessage1;
    protected Global Global1;
    protected RightsControl.RightsManager RightsManager1;
    /// <summary>
    /// Outcome flag sent back to the browser: btnSubmit_Click sets "1" after a save that changed
    /// rows, and "2" for a locked period or a save that changed none.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnSuccess;
    protected System.Web.UI.WebControls.Panel pnlPanelContent;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    /// <summary>
    /// Hides the base member and returns the context's profile cast to DefaultProfile; the cast
    /// throws if the context holds another profile type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Hides the base member and returns the context's application instance cast to the generated
    /// global_asax type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The client-side validation list depends on chkShift as it stands at this point of the
        // request. When the box is checked, the double and triple rate boxes are also validated as
        // numbers. On the first request this runs before LoadData can check the box.
        if (chkShift.Checked == true)
        {
            btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlBook:book:list:1','ctl00_ContentPlaceHolder1_ddlPeriod:period:list:1','ctl00_ContentPlaceHolder1_ddlDepMethod:depreciation method:list:1','ctl00_ContentPlaceHolder1_txtDepRate:depreciation rate:number:','ctl00_ContentPlaceHolder1_txtDouble:double depreciation rate:number:','ctl00_ContentPlaceHolder1_txtTripple:tripple depreciation rate:number:','ctl00_ContentPlaceHolder1_txtWriteOffLimit:write-off limit:number:','ctl00_ContentPlaceHolder1_txtWriteOffWdv:write-off WDV:number:');");
        }
        else
        {
            btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_ddlBook:book:list:1','ctl00_ContentPlaceHolder1_ddlPeriod:period:list:1','ctl00_ContentPlaceHolder1_ddlDepMethod:depreciation method:list:1','ctl00_ContentPlaceHolder1_txtDepRate:depreciation rate:number:','ctl00_ContentPlaceHolder1_txtWriteOffLimit:write-off limit:number:','ctl00_ContentPlaceHolder1_txtWriteOffWdv:write-off WDV:number:');");
        }
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        // Lists and initial values are set only on the first request; postbacks keep them from
        // view state.
        if (!IsPostBack)
        {
            LoadDdl();
            // The category name comes from the query string and is HTML-encoded for display;
            // btnSubmit_Click decodes it again for the change-tracking entry.
            lblCatName.Text = Server.HtmlEncode(Request.QueryString["catname"]);

            // The caption set here later selects insert or update in btnSubmit_Click, so the
            // strings "Submit" and "Update" must match the ones compared there.
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
                chkShift.Checked = false;
                chkSLM.Checked = false;
            }
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                LoadData(Request.QueryString["pid"]);
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode keeps the default caption but disables the button, so no save can be
                // posted.
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
                LoadData(Request.QueryString["pid"]);
            }


            // A bookId in the query string preselects the book, and the change handler is called
            // directly so the period list is filled for that book.
            if (Conversion.C.IsEmpty(Request.QueryString["bookId"]) == false)
            {
                ddlBook.SelectedValue = Conversion.C.Str(Request.QueryString["bookId"]);
                ddlBook_SelectedIndexChanged(ddlBook, new EventArgs());
            }

        }

        // These client handlers are attached on every request, outside the first-load branch.
        chkShift.Attributes.Add("onclick", "return disable();");

        chkcalc.Attributes.Add("onclick", "return chkdisable();");

    }
    #region "user defined methods"
    /// <summary>
    /// Loads the detail row whose id is the pid query-string value into the controls. It then locks
    /// the book and period lists and disables saving if the period is locked. If no row is found,
    /// the controls stay as they were. Any exception is shown through DisplayMessage rather than
    /// rethrown.
    /// </summary>
    public void LoadData(string detailid)
    {
        try
        {
            FamsData mcd = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
            DataTable dt = mcd.SelectData("DetailData|" + Conversion.C.Int(detailid));
            if (dt.Rows.Count > 0)
            {
                // The book must be selected and the period list rebuilt before the period value is
                // set, because the period items depend on the chosen book.
                ddlBook.SelectedValue = Conversion.C.Str(dt.Rows[0]["book_fid"]);
                ddlBook_SelectedIndexChanged(ddlBook, new EventArgs());
                ddlPeriod.SelectedValue = Conversion.C.Str(dt.Rows[0]["period_fid"]);
                ddlDepMethod.SelectedValue = Conversion.C.Str(dt.Rows[0]["depmethod_fid"]);
                ddlResidualType.SelectedValue = Conversion.C.Str(dt.Rows[0]["residualtype"]);
                txtDepRate.Text = Conversion.C.Str(dt.Rows[0]["deprate"]);
                txtResidualValue.Text = Conversion.C.Str(dt.Rows[0]["residualvalue"]);

                // Flags arrive as strings compared with "0" or "1". Here any value other than "0"
                // counts as shift applicable, and when shift is off the rate boxes show 0.
                if (Conversion.C.Str(dt.Rows[0]["shiftapplicable"]) == "0")
                {
                    txtDouble.Text = "0";
                    txtTripple.Text = "0";
                }
                else
                {
                    chkShift.Checked = true;
                    txtDouble.Text = Conversion.C.Str(dt.Rows[0]["doubledeprate"]);
                    txtTripple.Text = Conversion.C.Str(dt.Rows[0]["tripledeprate"]);
                }

                if (Conversion.C.Str(dt.Rows[0]["nousageperiod"]) == "1")
                {
                    chkUsage.Checked = true;
                }
                else
                {
                    chkUsage.Checked = false;
                }

                chkNoProBlock.Checked = Conversion.C.Bool(dt.Rows[0]["noprorataBlock"]);

                // When days180 is "1", the box is checked and the less-than-180-days rate is
                // shown. Otherwise the rate box shows 0 and the check box keeps its current state.
                if (Conversion.C.Str(dt.Rows[0]["days180"]) == "1")
                {
                    chkcalc.Checked = true;
                    txtCalc.Text = Conversion.C.Str(dt.Rows[0]["lessthan180rate"]);
                }
                else
                {
                    txtCalc.Text = "0";
                }

                if (Conversion.C.Str(dt.Rows[0]["CalculateDeprOnExpiry_Category"]) == "1")
                {
                    chkCalculateDeprOnExpiry.Checked = true;
                }
                else
                {
                    chkCalculateDeprOnExpiry.Checked = false;
                }

                chkResWrite.Checked = Conversion.C.Bool(dt.Rows[0]["considerresidualwriteoff"]);
                txtWriteOffLimit.Text = Conversion.C.Str(dt.Rows[0]["writeoffbelowlimit"]);
                txtWriteOffWdv.Text = Conversion.C.Str(dt.Rows[0]["writeoffwdvpercent"]);

                // chkSLM is only ever set to true here; a stored value other than "1" leaves it as
                // it was.
                if (Conversion.C.Str(dt.Rows[0]["writeoffwdvpercentForSLMOnly"]) == "1")
                {
                    chkSLM.Checked = true;
                }

                // Book and period identify the record, so they are fixed in edit and view mode;
                // btnSubmit_Click sends them only on insert.
                ddlBook.Enabled = false;
                ddlPeriod.Enabled = false;

                // A locked period blocks edits: the message is shown and the submit button is
                // disabled.
                if (checkPeriodLocked(Conversion.C.Int(ddlPeriod.SelectedValue)) == true)
                {
                    DisplayMessage.ShowMessage(2, "Period is locked...", "");
                    btnSubmit.Enabled = false;
                    return;

                }
            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
    /// <summary>
    /// Binds the book and depreciation-method lists and puts an entry with value "0" at index 0 of
    /// each. That entry is a "Please select" prompt when rows exist, or a notice when none do.
    /// ddlBook_SelectedIndexChanged relies on that entry sitting at index 0.
    /// </summary>
    public void LoadDdl()
    {
        FamsData mcd = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
        DataTable dt = mcd.SelectData("Book");
        if (dt.Rows.Count > 0)
        {
            ddlBook.DataSource = dt;
            ddlBook.DataTextField = Conversion.C.Str(dt.Columns["book_name"]);
            ddlBook.DataValueField = Conversion.C.Str(dt.Columns["book_pid"]);
            ddlBook.DataBind();
            ListItem li = new ListItem("<Please select>", "0");
            ddlBook.Items.Insert(0, li);
        }
        else
        {
            ListItem li = new ListItem("No books defined so far.", "0");
            ddlBook.Items.Insert(0, li);
        }

        dt = mcd.SelectData("Dep");
        if (dt.Rows.Count > 0)
        {
            ddlDepMethod.DataSource = dt;
            ddlDepMethod.DataTextField = Conversion.C.Str(dt.Columns["depmethodname"]);
            ddlDepMethod.DataValueField = Conversion.C.Str(dt.Columns["depmethod_fid"]);
            ddlDepMethod.DataBind();
            ListItem dep = new ListItem("<Please select>", "0");
            ddlDepMethod.Items.Insert(0, dep);
        }
        else
        {
            ListItem dep = new ListItem("No depreciation methods defined so far.", "0");
            ddlDepMethod.Items.Insert(0, dep);
        }
    }
    #endregion
    #region " save data "
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The lock check is repeated at save time, so a period locked after the page was loaded is
        // still refused. In that case hdnSuccess becomes "2" and nothing is saved.
        if (checkPeriodLocked(Conversion.C.Int(ddlPeriod.SelectedValue)) == true)
        {
            DisplayMessage.ShowMessage(2, "Record cannot be added for locked period...", "");
            hdnSuccess.Value = "2";
            return;

        }

        FamsData mcd = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
        FieldNames.AssetCategoryDetails assetCatDetails = new FieldNames.AssetCategoryDetails();

        // The category id comes from the catid query-string value, not from a control.
        assetCatDetails.AssetCategory_Fid = Conversion.C.Int(Request.QueryString["catid"]);
        assetCatDetails.DepMethod_Fid = ddlDepMethod.SelectedValue;
        // Numeric boxes go through GetAmt, so empty or unparsable text is saved as 0: "abc" gives
        // 0, and "12.5" gives 12.5.
        assetCatDetails.DepRate = GetAmt(txtDepRate.Text);
        assetCatDetails.DoubleDepRate = GetAmt(txtDouble.Text);
        assetCatDetails.TripleDepRate = GetAmt(txtTripple.Text);
        assetCatDetails.DoubleDaysRate = GetAmt(txtCalc.Text);
        assetCatDetails.WriteOffBelowLimit = GetAmt(txtWriteOffLimit.Text);
        assetCatDetails.WriteOffWdvPercent = GetAmt(txtWriteOffWdv.Text);
        assetCatDetails.ResidualValue = GetAmt(txtResidualValue.Text);
        assetCatDetails.ResidualType = ddlResidualType.SelectedValue;

        int temp = 0;
        if (chkSLM.Checked == true)
        {
            temp = 1;
        }
        assetCatDetails.WriteOffWdvPercentForSlmOnly = temp;

        temp = 0;

        // When shift does not apply, the double and triple rates are forced to 0 whatever the text
        // boxes hold, matching how LoadData displays them.
        if (chkShift.Checked == true)
        {
            temp = 1;
        }
        else
        {
            assetCatDetails.DoubleDepRate = 0;
            assetCatDetails.TripleDepRate = 0;
        }
        assetCatDetails.ShiftApplicable = temp;

        temp = 0;
        if (chkUsage.Checked == true)
        {
            temp = 1;
        }
        assetCatDetails.UsageApplicable = temp;

        assetCatDetails.NoProrataBlock = Conversion.C.Int(chkNoProBlock.Checked);
        // The no-prorata block month is fixed at 6; no control on this page sets it.
        assetCatDetails.NoProrataBlock_Month = 6;

        temp = 0;
        // DoubleDaysRate, filled from txtCalc above, is cleared unless chkcalc is checked.
        if (chkcalc.Checked == true)
        {
            temp = 1;
        }
        else
        {
            assetCatDetails.DoubleDaysRate = 0;
        }
        assetCatDetails.DaysCalculationApplicable = temp;

        temp = 0;
        if (chkCalculateDeprOnExpiry.Checked == true)
        {
            temp = 1;
        }
        else
        {
            temp = 0;
        }
        assetCatDetails.CalculateDeprOnExpiry_Category = temp;

        assetCatDetails.ConsiderResidualWriteoff = Conversion.C.Int(chkResWrite.Checked);

        temp = 0;
        // In the change-tracking entry, typename is wrapped in single quotes with embedded quotes
        // doubled, so A'B becomes 'A''B'.
        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Master";
        htTrack["typem"] = "Asset Rates";
        htTrack["typename"] = "'" + Server.HtmlDecode(lblCatName.Text).Replace("'", "''") + "'";
        // Insert sends book and period from the lists. Update sends the pid query-string id
        // instead, since those lists are disabled in edit mode. The modnum values "01" and "02"
        // mark insert and update in the tracking entry.
        if (btnSubmit.Text == "Submit")
        {
            assetCatDetails.Book_Fid = ddlBook.SelectedValue;
            assetCatDetails.Period_Fid = Conversion.C.Int(ddlPeriod.SelectedValue);
            temp = mcd.InsertData(assetCatDetails);
            htTrack["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            assetCatDetails.AssetCategoryDetail_Pid = Conversion.C.Int(Request.QueryString["pid"]);
            temp = mcd.UpdateData(assetCatDetails);
            htTrack["modnum"] = "02";
        }
        ///*************** Track Changes ****************/
        if (temp > 0)
        {
            // Only a positive row count writes the tracking entry and sets hdnSuccess to "1". A
            // caption other than Submit or Update leaves temp at 0 and yields "2".
            FamsData trackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
            trackChanges.InsertData(htTrack);
            hdnSuccess.Value = "1";

        }
        else
        {
            hdnSuccess.Value = "2";
        }
    }

    /// <summary>
    /// Asks the data layer for locked-period rows matching the given id, and treats any returned
    /// row as locked; an empty table means unlocked. When no period is chosen, it is called with
    /// the placeholder id 0.
    /// </summary>
    private bool checkPeriodLocked(int periodId)
    {
        FamsData mcd = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
        Hashtable htparam = new Hashtable();
        htparam["Type"] = "SelectLockedPeriod";
        htparam["PeriodId"] = periodId;
        DataTable dt = mcd.SelectData(htparam);
        if (dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region " Methods "
    /// <summary>
    /// Converts text to a double, returning 0 for null, for empty text, or for text that
    /// double.TryParse rejects, since TryParse sets its output to 0 on failure. Parsing follows the
    /// current culture, so "1,5" may read differently by locale.
    /// </summary>
    public double GetAmt(string s)
    {
        double compareVal = 0;
        if (s == null)
        {
            compareVal = 0;
        }
        else if (s == "")
        {
            compareVal = 0;
        }
        else
        {
            double.TryParse(s, out compareVal);
        }
        return compareVal;
    }
    #endregion

    #region " Events "
    /// <summary>
    /// Rebuilds the period list for the selected book and the catid category; because index 0 is
    /// the placeholder, nothing happens until a real book is chosen. Add mode queries with the
    /// "InsertPeriod" key, and edit or view mode with "Period". Any other type leaves the new empty
    /// table, which yields only the "No periods defined so far." entry.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlBook.SelectedIndex > 0)
        {
            // Old items are cleared first, so periods of a previously chosen book do not remain
            // alongside the new ones.
            ddlPeriod.Items.Clear();
            FamsData mcd = (FamsData)GetInstance.GetClass("MstAssetCategoryDetails");
            FieldNames.AssetCategoryDetails assetCatDetails = new FieldNames.AssetCategoryDetails();
            DataTable dt = new DataTable();
            if (Request.QueryString["type"] == "A")
            {
                dt = mcd.SelectData("InsertPeriod|" + ddlBook.SelectedValue + "|" + Conversion.C.Int(Request.QueryString["catid"]));
            }
            else if (Request.QueryString["type"] == "E" || Request.QueryString["type"] == "V")
            {
                dt = mcd.SelectData("Period|" + ddlBook.SelectedValue + "|" + Conversion.C.Int(Request.QueryString["catid"]));
            }

            if (dt.Rows.Count > 0)
            {
                ddlPeriod.DataSource = dt;
                ddlPeriod.DataTextField = Conversion.C.Str(dt.Columns["period"]);
                ddlPeriod.DataValueField = Conversion.C.Str(dt.Columns["period_pid"]);
                ddlPeriod.DataBind();
                ListItem li = new ListItem("<Please select>", "0");
                ddlPeriod.Items.Insert(0, li);
            }
            else
            {
                ListItem li = new ListItem("No periods defined so far.", "0");
                ddlPeriod.Items.Insert(0, li);
            }
        }
    }
    #endregion

}
