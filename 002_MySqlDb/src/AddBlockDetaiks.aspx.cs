/*
 * Adds, edits or views one block's depreciation rates for a single period. Page_Load reads the
 * mode from the query string and sets the button labels to match. It stores the block id and
 * detail id in ViewState, fills the period and method lists, and for an existing detail loads the
 * saved row with the period fixed. On submit it refuses a locked period, builds a BlockDetails
 * record from the form, and inserts or updates it depending on the button text. A successful write
 * adds a change-tracking entry, and hdnIsClose reports the outcome to the client: "1" on success,
 * "2" on failure or a locked period.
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

public partial class AddBlockDetaiks : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Scratch list item, reused by LoadDdl and LoadData for each item they build by hand.
    /// </summary>
    private ListItem li;
    /// <summary>
    /// Holds LoadDdl's most recent query result: first the periods, then the depreciation methods.
    /// </summary>
    private DataTable dt;

    protected Label Label1;
    protected Label lblBlock;
    protected Label Label6;
    protected DropDownList ddlPeriod;
    protected Label Label5;
    protected TextBox txtOpWdv;
    protected Label Label3;
    protected TextBox txtDepRate;
    protected Button btnDepRate;
    protected Label Label4;
    protected TextBox txtAddDepRate;
    protected Label Label8;
    protected CheckBox chkAcqtYear;
    protected Label lblDepMthod;
    protected DropDownList ddlDepMthod;
    protected Button btnDetailSubmit;
    protected Button btnCancel;
    protected HtmlInputHidden hdnIsClose;
    protected Panel pnlDetailSubmit;
    protected msg.ActionMessage ActionMessage1;

    protected Global Global1;
    protected Panel pnlDetailDataEntry;
    protected Button btnclose;
    protected UpdatePanel UpdatePanel1;
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Client-side validation gets the form name and one "controlId:label:type:flag" entry per
        // field. The control ids are hard-coded with the content placeholder prefix, so renaming a
        // control or the placeholder leaves the script pointing at ids that are not on the page.
        btnDetailSubmit.Attributes.Add("onclick", "return "
                                + "checkForm"
                                + "('aspnetForm',"
                                + "'ctl00_ContentPlaceHolder1_txtAddDepRate" + ":Additional Depreciation Rate"
                                + ":number" + ":',"
                                + "'ctl00_ContentPlaceHolder1_txtDepRate" + ":Depreciation Rate"
                                + ":number" + ":1',"
                                + "'ctl00_ContentPlaceHolder1_txtOpWdv" + ":Opening WDV" +
                                ":number" + ":',"
                                + "'ctl00_ContentPlaceHolder1_ddlDepMthod" + ":Depreciation Method:" + "list" +          ":1',"
                                + "'ctl00_ContentPlaceHolder1_ddlPeriod" + ":Period"
                                + ":list" + ":1');"
                                );

        // This runs on every request, postbacks included, because btnDetailSubmit_Click branches
        // on the button text set here. "Submit" and "Update" must stay in step with that handler.
        // Any other type leaves the markup defaults unchanged.
        if (Request.QueryString["type"] == "A")
        {
            btnDetailSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }
        else if (Request.QueryString["type"] == "E")
        {
            btnDetailSubmit.Text = "Update";
            btnCancel.Text = "Close";
        }
        else if (Request.QueryString["type"] == "V")
        {
            // View mode only disables submit; LoadData can also disable it when the period is
            // locked.
            btnDetailSubmit.Enabled = false;
            btnCancel.Text = "Close";
        }

        if (!IsPostBack)
        {
            // The name is HTML-encoded for display, and the submit handler decodes it again for
            // the tracking entry.
            lblBlock.Text = HttpUtility.HtmlEncode(Request.QueryString["bname"]);

            // The block id is parsed to an int and stored as a string, with "0" when absent.
            // LoadDdl reads it, so this must come first.
            if (Request.QueryString["blockid"] != null)
                ViewState["blockid"] = Conversion.C.Int(Request.QueryString["blockid"]).ToString();
            else
                ViewState["blockid"] = "0";

            // The lists must be bound before LoadData, which selects values in them and appends
            // the saved period.
            LoadDdl();

            // A pid means an existing detail row (edit or view). With no pid, "0" is stored and
            // only an insert makes sense.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["blockdetailid"] = Conversion.C.Int(Request.QueryString["pid"]).ToString();
                LoadData(Conversion.C.Str(ViewState["blockdetailid"]));
            }
            else
            {
                ViewState["blockdetailid"] = "0";
            }
        }
        // Every period item carries an "opening" attribute, set in LoadDdl and LoadData, alongside
        // this client handler.
        ddlPeriod.Attributes.Add("onchange", "return enableRow(this);");

    }

    protected void btnDetailSubmit_Click(object sender, EventArgs e)
    {
        // The locked check comes before any write, so a locked period saves nothing and the client
        // gets "2".
        if (checkPeriodLocked(Conversion.C.Int(ddlPeriod.SelectedValue)))
        {
            DisplayMessage.ShowMessage(2, "Record cannot be added for the locked period...");
            hdnIsClose.Value = "2";
            return;
        }
        FamsData fd = (FamsData)GetInstance.GetClass("BlockDetails");
        FieldNames.BlockDetails bd = new FieldNames.BlockDetails();

        // Rates are parsed as double and then converted to decimal, while the opening WDV stays a
        // double.
        bd.AddlDepRate = Conversion.C.Dec(Conversion.C.Dbl(txtAddDepRate.Text));
        bd.Block_Fid = Conversion.C.Int(Conversion.C.Str(ViewState["blockid"]));
        bd.DepMethod_Fid = ddlDepMthod.SelectedValue;
        bd.DepRate = Conversion.C.Dec(Conversion.C.Dbl(txtDepRate.Text));
        bd.Opwdv = Conversion.C.Dbl(txtOpWdv.Text);
        bd.Period_Fid = Conversion.C.Int(ddlPeriod.SelectedValue);
        // The checkbox is stored as a 1/0 flag, which LoadData reads back by comparing with "1".
        if (chkAcqtYear.Checked)
        {
            bd.Additionalrate_Acquisitionyear = 1;
        }
        else
        {
            bd.Additionalrate_Acquisitionyear = 0;
        }

        // Change-tracking entry. typename is pre-quoted with single quotes doubled. For example, a
        // label "Plant &amp; Machinery's" decodes and becomes 'Plant & Machinery''s'.
        Hashtable htrec = new Hashtable();
        htrec.Add("parenttype", "Master");
        htrec.Add("typem", "Block Rates");
        htrec.Add("typename", "'" + Conversion.C.Str(HttpUtility.HtmlDecode(lblBlock.Text)).Replace("'", "''") + "'");

        int i;
        // Branches on the label set in Page_Load. In view mode the label keeps its markup default
        // and the button is disabled.
        if (btnDetailSubmit.Text == "Submit")
        {
            // Only a result above zero counts as saved; only then is tracking written with modnum
            // "01".
            i = fd.InsertData(bd);
            if (i > 0)
            {
                hdnIsClose.Value = "1";
                htrec.Add("modnum", "01");

                FamsData obj = (FamsData)GetInstance.GetClass("TrackChanges");
                obj.InsertData(htrec);

            }
            else
            {
                hdnIsClose.Value = "2";
            }

        }
        else if (btnDetailSubmit.Text == "Update")
        {
            // The update targets the detail id kept in ViewState since the first load.
            bd.BlockDetails_Pid = Conversion.C.Int(Conversion.C.Str(ViewState["blockdetailid"]));
            i = fd.UpdateData(bd);
            if (i > 0)
            {
                hdnIsClose.Value = "1";

                // modnum "02" marks an update, as "01" marks an insert.
                htrec.Add("modnum", "02");

                FamsData obj = (FamsData)GetInstance.GetClass("TrackChanges");
                obj.InsertData(htrec);
            }
            else
            {
                hdnIsClose.Value = "2";
            }
        }
    }

    /// <summary>
    /// Asks BlockDetails with the key "periodId|PeriodLocked"; any returned row means the period is
    /// locked.
    /// </summary>
    private bool checkPeriodLocked(int periodID)
    {
        FamsData f = (FamsData)GetInstance.GetClass("BlockDetails");
        DataTable dt = f.SelectData(periodID + "|PeriodLocked");

        if (dt.Rows.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads the id from ViewState rather than its parameter and uses only the first row. An empty
    /// result throws on Rows[0], which the catch turns into a message.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("BlockDetails");
            string keys = (Conversion.C.Str(ViewState["blockdetailid"])) + "|ddentry";
            DataTable dts1 = fd.SelectData(keys);

            txtDepRate.Text = Conversion.C.Str(dts1.Rows[0]["deprate"]);
            txtAddDepRate.Text = Conversion.C.Str(dts1.Rows[0]["addldeprate"]);
            txtOpWdv.Text = Conversion.C.Str(dts1.Rows[0]["opwdv"]);

            // The saved period is appended as its own item so SelectedValue can find it, even if
            // LoadDdl's list lacks it.
            li = new ListItem(Conversion.C.Str(dts1.Rows[0]["period"]), Conversion.C.Str(dts1.Rows[0]["period_fid"]));
            // Mirrors LoadDdl's "opening" attribute on the appended item.
            if (Conversion.C.Int(dts1.Rows[0]["opening"]) == 1)
                li.Attributes.Add("opening", "1");
            else
                li.Attributes.Add("opening", "0");

            if (Conversion.C.Str(dts1.Rows[0]["additionalrate_acquisitionyear"]) == "1")
            {
                chkAcqtYear.Checked = true;
            }
            else
            {
                chkAcqtYear.Checked = false;
            }
            ddlPeriod.Items.Add(li);
            ddlPeriod.SelectedValue = Conversion.C.Str(dts1.Rows[0]["period_fid"]);
            ddlDepMthod.SelectedValue = Conversion.C.Str(dts1.Rows[0]["depmethod_fid"]);

            // The period cannot be changed once a detail exists.
            ddlPeriod.Enabled = false;

            // A locked period leaves the form readable but not submittable.
            if (checkPeriodLocked(Conversion.C.Int(ddlPeriod.SelectedValue)))
            {
                DisplayMessage.ShowMessage(2, "Period is locked ...");
                btnDetailSubmit.Enabled = false;
                return;
            }
        }
        catch (Exception E)
        {
            DisplayMessage.ShowMessage(0, "", E.Message);
        }
    }

    /// <summary>
    /// Periods come from the key "blockid|detail". Items[i] is matched to row i to copy the opening
    /// flag, so the placeholder is inserted only after the loop; inserting it earlier would shift
    /// every flag by one.
    /// </summary>
    public void LoadDdl()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("BlockDetails");
        string Keys;

        Keys = this.ViewState["blockid"].ToString() + "|detail";

        dt = fd.SelectData(Keys);

        ddlPeriod.DataSource = dt;
        ddlPeriod.DataTextField = Conversion.C.Str(dt.Columns["period"]);
        ddlPeriod.DataValueField = Conversion.C.Str(dt.Columns["period_pid"]);
        ddlPeriod.DataBind();

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            if (Conversion.C.Int(dt.Rows[i]["opening"]) == 1)
                ddlPeriod.Items[i].Attributes.Add("opening", "1");
            else
                ddlPeriod.Items[i].Attributes.Add("opening", "0");
        }
        // The placeholder has value "0" and opening "0", like a real item, for the client handler.
        li = new ListItem("Select Period", "0");
        li.Attributes.Add("opening", "0");
        ddlPeriod.Items.Insert(0, li);

        // Loads the methods and preselects "WDV" before a "0" placeholder is added at the top.
        // With no methods, the list holds only a notice item with value "0".
        FamsData f = (FamsData)GetInstance.GetClass("MstDepreciationMethods");
        FieldNames.DepMethodCompWise fields = new FieldNames.DepMethodCompWise();

        dt = f.SelectData(fields);

        if (dt.Rows.Count > 0)
        {
            ddlDepMthod.DataSource = dt;
            ddlDepMthod.DataTextField = "depmethodname";
            ddlDepMthod.DataValueField = "depmethod_fid";
            ddlDepMthod.DataBind();
            ddlDepMthod.SelectedValue = "WDV";
            li = new ListItem("Select Depreciation Method", "0");
            ddlDepMthod.Items.Insert(0, li);
        }
        else
        {
            li = new ListItem("No Depreciation method defined so far.", "0");
            ddlDepMthod.Items.Insert(0, li);
        }
    }
}
