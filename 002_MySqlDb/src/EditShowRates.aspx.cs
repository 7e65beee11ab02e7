/*
 * Edits one set of rate overrides: shift rates, write-off limits, depreciation rate and method,
 * the 180-day settings and an additional rate, for the record named by assetrateid. On the first
 * request the query-string ids are kept in ViewState, the method list is bound and the saved row
 * is loaded. A flag of "1" there ticks the matching default checkbox; otherwise the custom fields
 * are filled. btnUpdate_Click reverses that mapping into a FieldNames.ShowRates object and passes
 * it to InsertData. View mode or a locked period disables the update button.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class EditShowRates : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // These checkboxes all call the client-side Enable() whenever they are clicked.
        cboDefaultShift.Attributes.Add("onclick", "return Enable();");
        cboDefaultWriteoff.Attributes.Add("onclick", "return Enable();");
        cboDefaultDepRate.Attributes.Add("onclick", "return Enable();");
        chkUsage.Attributes.Add("onclick", "return Enable();");
        btnClose.Attributes.Add("onclick", "return gotoroot();");
        chkcalc.Attributes.Add("onclick", "return Enable();");
        // The query-string ids are copied to ViewState on the first request only, because
        // btnUpdate_Click reads them on a later postback.
        if (!IsPostBack)
        {
            ViewState["assetrate"] = Conversion.C.Str(Request.QueryString["assetrateid"]);
            ViewState["book"] = Conversion.C.Str(Request.QueryString["book"]);
            ViewState["period"] = Conversion.C.Int(Request.QueryString["period"]);
            ViewState["assetdetail"] = Conversion.C.Int(Request.QueryString["assetdetailid"]);

            // Type "V" opens the page read-only by disabling the update button; the data is still
            // loaded below.
            if (Request.QueryString["type"] == "V")
            {
                btnUpdate.Enabled = false;
            }
            // The method list must be bound before LoadData, so that the stored depmethod_fid can
            // be selected from existing items.
            this.LoadDdl();
            this.LoadData();
        }
    }
    public void LoadData()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("RatesHistory");
        DataTable dtTable = famsData.SelectData("Data|" + ViewState["assetrate"]);
        // With no row for the id, every control keeps its markup default.
        if (dtTable.Rows.Count > 0)
        {
            // Only a value of "1" means the default applies; any other value, including empty,
            // ticks cboShiftApp and shows the stored double and triple shift rates.
            if (Conversion.C.Str(dtTable.Rows[0]["defaultshift"]) == "1")
            {
                cboDefaultShift.Checked = true;
            }
            else
            {
                cboShiftApp.Checked = true;
                txtDblShiftDepRate.Text = Conversion.C.Str(dtTable.Rows[0]["doubleshiftdeprate"]);
                txtTriShiftDepRate.Text = Conversion.C.Str(dtTable.Rows[0]["tripleshiftdeprate"]);
            }
            if (Conversion.C.Str(dtTable.Rows[0]["defaultwriteoff"]) == "1")
            {
                cboDefaultWriteoff.Checked = true;
            }
            else
            {
                txtWriteoffBelowLimit.Text = Conversion.C.Str(dtTable.Rows[0]["writeoffbelowlimit"]);
                txtWriteoffWdvPercent.Text = Conversion.C.Str(dtTable.Rows[0]["writeoffwdvpercent"]);
                cboWriteoffSlmOnly.Checked = true;
            }
            // A non-default rate also restores the method, which needs ddlDepMethod to hold that
            // id already.
            if (Conversion.C.Str(dtTable.Rows[0]["defaultdeprate"]) == "1")
            {
                cboDefaultDepRate.Checked = true;
            }
            else
            {
                txtDepRate.Text = Conversion.C.Str(dtTable.Rows[0]["deprate"]);
                ddlDepMethod.SelectedValue = Conversion.C.Str(dtTable.Rows[0]["depmethod_fid"]);
            }
            if (Conversion.C.Str(dtTable.Rows[0]["default180"]) == "1")
            {
                chkUsage.Checked = true;
            }
            else
            {
                chkUsage.Checked = false;
            }
            if (Conversion.C.Str(dtTable.Rows[0]["days180"]) == "1")
            {
                chkcalc.Checked = true;
            }
            else
            {
                chkcalc.Checked = false;
            }
            // The under-180-day rate and the additional rate are shown whatever the flags say.
            txtCalc.Text = Conversion.C.Str(dtTable.Rows[0]["lessthan180rate"]);
            txtAddlDepRate.Text = Conversion.C.Str(dtTable.Rows[0]["addldeprate"]);

            // The lock check uses period_fid from the loaded row, not the period id from the query
            // string.
            if (checkPeriodLocked(Conversion.C.Int(dtTable.Rows[0]["period_fid"])))
            {
                DisplayMessage.ShowMessage(2, "Period is locked", "");
                btnUpdate.Enabled = false;
            }

        }
    }
    private bool checkPeriodLocked(int periodId)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("RatesHistory");
        DataTable dt = famsData.SelectData("SelectLockedPeriod|" + periodId);
        // Any returned row counts as locked; an empty result means the period is open.
        if (dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("RatesHistory");
        FieldNames.ShowRates showRates = new FieldNames.ShowRates();
        // A ticked default stores 0 for both custom shift rates, so typed values are discarded.
        if (cboDefaultShift.Checked == true)
        {
            showRates.DefaultShift = 1;
            showRates.DoubleShiftDepRate = 0;
            showRates.TripleShiftDepRate = 0;
        }
        else
        {
            showRates.DefaultShift = 0;
            showRates.DoubleShiftDepRate = Conversion.C.Dbl(txtDblShiftDepRate.Text);
            showRates.TripleShiftDepRate = Conversion.C.Dbl(txtTriShiftDepRate.Text);
        }
        // cboShiftApp is read on its own and does not depend on the default-shift box.
        if (cboShiftApp.Checked == true)
        {
            showRates.ShiftApplicable = 1;
        }
        else
        {
            showRates.ShiftApplicable = 0;
        }
        if (cboDefaultWriteoff.Checked == true)
        {
            showRates.DefaultWriteoff = 1;
            showRates.WriteoffBelowLimit = 0;
            showRates.WriteoffWdvPercent = 0;
        }
        else
        {
            showRates.DefaultWriteoff = 0;
            showRates.WriteoffBelowLimit = Conversion.C.Dbl(txtWriteoffBelowLimit.Text);
            showRates.WriteoffWdvPercent = Conversion.C.Dbl(txtWriteoffWdvPercent.Text);
        }
        if (cboWriteoffSlmOnly.Checked == true)
        {
            showRates.WriteoffWdvPercentForSLMOnly = 1;
        }
        else
        {
            showRates.WriteoffWdvPercentForSLMOnly = 0;
        }
        // The default rate stores 0 for the rate and the string "0" for the method id.
        if (cboDefaultDepRate.Checked == true)
        {
            showRates.DefaultDepRate = 1;
            showRates.DepRate = 0;
            showRates.DepMethod_Fid = "0";
        }
        else
        {
            showRates.DefaultDepRate = 0;
            showRates.DepRate = Conversion.C.Dbl(txtDepRate.Text);
            showRates.DepMethod_Fid = ddlDepMethod.SelectedValue;
        }
        // The 180-day settings nest. A ticked chkUsage zeroes both Days180 and LessThan180Rate.
        // Otherwise chkcalc decides whether txtCalc's rate is kept. For example, chkUsage off,
        // chkcalc on and txtCalc "50" gives Default180 0, Days180 1 and LessThan180Rate 50.
        if (chkUsage.Checked == true)
        {
            showRates.Default180 = 1;
            showRates.Days180 = 0;
            showRates.LessThan180Rate = 0;
        }
        else
        {

            if (chkcalc.Checked == true)
            {
                showRates.Days180 = 1;
                showRates.LessThan180Rate = Conversion.C.Dbl(txtCalc.Text);
            }
            else
            {
                showRates.Days180 = 0;
                showRates.LessThan180Rate = 0;
            }
            showRates.Default180 = 0;
        }
        // The additional rate is always saved from its text box, whatever the flags say.
        showRates.AddlDeprate = Conversion.C.Dbl(txtAddlDepRate.Text);
        // The ids come from ViewState set on the first request, so a postback does not need the
        // query string again.
        showRates.AssetRate_Pid = Conversion.C.Int(ViewState["assetrate"]);
        showRates.Book_Pid = Conversion.C.Str(ViewState["book"]);
        showRates.Period_Pid = Conversion.C.Int(ViewState["period"]);
        showRates.AssetDetail = Conversion.C.Int(ViewState["assetdetail"]);
        int result = famsData.InsertData(showRates);
        // The hidden field carries "1" back to the browser only when InsertData reports a positive
        // result.
        if (result > 0)
        {
            hdnId.Value = "1";
        }
    }
    public void LoadDdl()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("RatesHistory");
        DataTable dtTable = famsData.SelectData("Ddl");
        ddlDepMethod.DataSource = dtTable;
        ddlDepMethod.DataTextField = Conversion.C.Str(dtTable.Columns["depmethodname"]);
        ddlDepMethod.DataValueField = Conversion.C.Str(dtTable.Columns["depmethod_fid"]);
        // No placeholder item is added, so the first method is selected until LoadData chooses
        // another.
        ddlDepMethod.DataBind();
    }

    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected CheckBox cboDefaultDepRate;
    protected DropDownList ddlDepMethod;
    protected TextBox txtDepRate;
    protected CheckBox chkUsage;
    protected CheckBox chkcalc;
    protected TextBox txtCalc;
    protected TextBox txtAddlDepRate;
    protected CheckBox cboDefaultShift;
    protected CheckBox cboShiftApp;
    protected TextBox txtDblShiftDepRate;
    protected TextBox txtTriShiftDepRate;
    protected CheckBox cboDefaultWriteoff;
    protected TextBox txtWriteoffBelowLimit;
    protected TextBox txtWriteoffWdvPercent;
    protected CheckBox cboWriteoffSlmOnly;
    protected Button btnUpdate;
    protected Button btnClose;
    protected HtmlInputHidden hdnId;
    protected UpdatePanel UpdatePanel1;

    protected System.Web.Profile.DefaultProfile Profile
    {

        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {

        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
