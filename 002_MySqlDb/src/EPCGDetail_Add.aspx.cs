/*
 * Add, edit and view form for one export detail: invoice number, date, amount and description. It
 * works through the "EPCG" data class. ExpID and AID are read from the query string on each access
 * and go into the Hashtable used by both the save and the load. Page_Load picks the mode from
 * "type" on first load only. The submit handler inserts or updates according to the caption set
 * then, reuses the same Hashtable for the change-tracking entry, and reports the outcome through
 * hdnSuccess.
 */
using System;
using Conversion;
using ViewStateToFS;

public partial class EPCGDetail_Add : BasePageViewState
{
    /// <summary>
    /// Converted with C.Int each time it is read, so every postback sees the value in the current
    /// URL.
    /// </summary>
    public int ExpID
    {
        get
        {
            return C.Int(Request.QueryString["ExpID"]);
        }
    }
    public int AID
    {
        get
        {
            return C.Int(Request.QueryString["AID"]);
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtInvNo:Invoice No.::1');");
        if (!IsPostBack)
        {
            if (Request.QueryString["type"]=="A")
            {
              
                btnSubmit.Text = "Submit"; 
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                LoadData();
                btnSubmit.Text = "Update"; 
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                LoadData();
                btnSubmit.Text = "Update"; 
                btnSubmit.Enabled=false;
                btnCancel.Text = "Close";
            }
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData Fd = (FamsData)GetInstance.GetClass("EPCG");
        int id = 0;

        System.Collections.Hashtable ht = new System.Collections.Hashtable();
        ht["Type"] = "SaveExportDetail";
        ht["ExpID"] = ExpID;
        ht["AID"] = AID;
        ht["invoiceno"] = txtInvNo.Text;
        ht["invoicedate"] = txtDate.Text;
        ht["amount"] = C.Dbl(txtAmount.Text);
        ht["description"] = txtDesc.Text;

        // The caption carried over from the first load selects insert or update; with neither, id
        // stays 0 and the failure path runs.
        if (btnSubmit.Text == "Submit")
        {
            id =  Fd.InsertData(ht);
            // modnum is added after the save call, so only the tracking entry below sees it.
            ht["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            id = Fd.UpdateData(ht);
            ht["modnum"] = "02";
        }
        
        if (id > 0)
        {
            // The same Hashtable, still holding the export fields, is passed on with the tracking
            // keys added.
            Fd = (FamsData)GetInstance.GetClass("TrackChanges");
            ht["parenttype"] = "Master";
            ht["typem"] = "Export Details";
            ht["typename"] = "'"+txtInvNo.Text.Replace("'", "''")+"'";
            Fd.InsertData(ht);
            // Disabling the button on success stops a second save from this rendering of the page.
            btnSubmit.Enabled = false;
            hdnSuccess.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            // On failure the button stays usable, and hdnSuccess carries "2" instead of "1".
            hdnSuccess.Value = "2";
        }
    }
    public void LoadData()
    {
        try
        {
            pnlDataEntry.Visible = true;
            FamsData Fd = (FamsData)GetInstance.GetClass("EPCG");

            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht["Type"] = "ExportDetailItem";
            // Looks up by ExpID alone and uses only the first row; an empty result throws into the
            // catch, which shows the message.
            ht["ExpID"] = ExpID;

            System.Data.DataTable dt = Fd.SelectData(ht);

            System.Data.DataRow dr = dt.Rows[0];
            txtInvNo.Text = C.Str(dr["invoiceno"]);
            // An empty date leaves the box empty rather than being formatted.
            if (!C.IsEmpty(dr["invoicedate"]))
            {
                txtDate.Text = C.Date(dr["invoicedate"]).ToString("dd-MM-yyyy");
            }
            txtDesc.Text = C.Str(dr["description"]);
            txtAmount.Text = C.Dbl(dr["amount"]).ToString();
        }
        catch (Exception e)
        {
            DisplayMessage.ShowMessage(0, "", e.Message);
        }
    }
}
