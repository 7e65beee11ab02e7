/*
 * Shows a form for a depreciation sub-period's from and to dates and saves it through the
 * "Depreciation" data class. The query string drives it: FromMaster picks the master path, type
 * picks add ("A"), edit ("E") or view ("V"), id names the sub-period and PeriodId the parent
 * period. In master mode a non-add first load fills the form through LoadData, and submit inserts
 * or updates depending on type. Outside master mode submit always inserts, then runs a
 * retrospective update keyed by the new id. hdnClose is set to "1" after a save is done.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using Conversion;

public partial class DepreciationFilter : ViewStateToFS.BasePageViewState
{
    #region Previously automatic properties
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txtFromDt;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtToDt;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlButton;
    protected System.Web.UI.WebControls.Panel pnlFilter;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnClose;
    protected msg.ActionMessage ActionMessage1;
    protected Global Global1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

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
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Returning false stops the button from posting back, so cancel never reaches the server.
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        // The post-back happens only when both client checks return true; the && stops at the
        // first false.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtToDt:To Date:date(dmy):1') && validateDate();");
        if (Conversion.C.Bool(Request.QueryString["FromMaster"]))
        {
            string Type = Conversion.C.Str(Request.QueryString["type"]);
            // Stored values are loaded only on the first request, so dates typed before a postback
            // are not overwritten.
            if (!IsPostBack)
            {
                if (Type != "A")
                {
                    LoadData(Conversion.C.Int(Request.QueryString["id"]));
                }
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        ht["PeriodFrom"] = txtFromDt.Text;
        ht["PeriodTo"] = txtToDt.Text;
        // PeriodId is read the same way in both paths and goes to both insert and update calls.
        ht["PeriodId"] = Conversion.C.Int(Request.QueryString["PeriodId"]);

        FamsData fd = (FamsData)GetInstance.GetClass("Depreciation");
        string buttontext = Conversion.C.Str(Request.QueryString["type"]);
        int Result = 0;
        if (Conversion.C.Bool(Request.QueryString["FromMaster"]))
        {
            // A type with no matching permission falls through with nothing saved and no message
            // shown.
            if (buttontext == "A" && SetPermissions("A"))
            {
                ht["Type"] = "SubPeriodInsert";
                Result = fd.InsertData(ht);
                if (Result > 0)
                {
                    // Insert closes only when it reports a positive result, while the edit path
                    // below sets hdnClose whatever UpdateData returns.
                    hdnClose.Value = "1";
                }
            }
            else if (buttontext == "E" && SetPermissions("E"))
            {
                ht["SubPeriodId"] = Conversion.C.Int(Request.QueryString["id"]);
                ht["Type"] = "SubPeriodUpdate";
                Result = fd.UpdateData(ht);
                hdnClose.Value = "1";
            }
        }
        else
        {
            if (SetPermissions("A"))
            {
                ht["Type"] = "SubPeriod";
                Result = fd.InsertData(ht);
                // The insert's return value serves as the new sub-period id for the follow-up
                // update, which runs only when that id is positive.
                ht["SubPeriodId"] = Result;
                if (Result > 0)
                {
                    ht["Type"] = "UpdateRetrospectiveData";
                    fd.UpdateData(ht);
                    hdnClose.Value = "1";
                }
                else
                {
                    // On a failed insert the form stays open and the from date is locked.
                    txtFromDt.Enabled = false;
                }
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, string.Empty, "Do not have to access to add sub period.");
            }
        }
    }
    /// <summary>
    /// Reads one sub-period by id through the "MstPeriods" class and writes its dates as
    /// dd-MM-yyyy, a two-digit day and month with a four-digit year; an empty field gives an empty
    /// box.
    /// </summary>
    public void LoadData(int id)
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("MstPeriods");
            Hashtable ht = new Hashtable();
            ht["ID"] = id;
            ht["type"] = "SubperiodItem";

            DataTable dt = fd.SelectData(ht);
            if (dt != null && dt.Rows.Count > 0)
            {
                txtFromDt.Text = C.IsEmpty(dt.Rows[0]["subperiodfrom"]) ? "" : C.Date(dt.Rows[0]["subperiodfrom"]).ToString("dd-MM-yyyy");
                txtToDt.Text = C.IsEmpty(dt.Rows[0]["subperiodto"]) ? "" : C.Date(dt.Rows[0]["subperiodto"]).ToString("dd-MM-yyyy");
            }
            string buttontext = C.Str(Request.QueryString["type"]);
            // Edit keeps the button active and view shows it greyed out; other types leave the
            // button as it is.
            if (buttontext == "E")
            {
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = true;
            }
            else if (buttontext == "V")
            {
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
            }
        }
        catch (Exception ex)
        {
            // Any load failure is shown as an information message instead of ending the request.
            DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, string.Empty, ex.Message);
        }
    }
}
