/*
 * Adds, edits or views one reminder, made up of a date and a description, through the "Reminders"
 * data class. The record id is read from the "id" query string whenever it is needed. Inserts and
 * updates wrap the single reminder in a one-element array under the "Reminders" key. A successful
 * save sets hdnfld to "1" for client script and logs the change through TrackChanges.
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

public partial class Reminder : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    { 
        // Cancel runs the client function gotoroot() instead of posting back.
        btnCancel.Attributes.Add("onclick", "return gotoroot();");
        if (!Page.IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
            }
            else if (Request.QueryString["type"] == "E")
            {
                btnSubmit.Text = "Update";
                LoadData();
            }
            else if (Request.QueryString["type"] == "V")
            {
                // View mode hides the whole submit panel and only displays the loaded values.
                pnlSubmit.Visible = false;
                LoadData();
            }
        }
    }
    public void LoadData()
    {
        FamsData data = (FamsData)GetInstance.GetClass("Reminders");
        FieldNames.Reminders varFN = new FieldNames.Reminders();
        // Convert.ToInt32 turns a missing id into 0 and throws on non-numeric text. Rows[0] must
        // exist, because nothing here catches an empty result.
        DataTable DtOutput = data.SelectData("LoadData|"+Convert.ToInt32 (Request.QueryString["id"]));
        // A DBNull date converts to an empty string, which leaves the date box blank.
        if (DtOutput.Rows[0]["reminder_date"].ToString() == "")
        {
            txtDate.Text = "";
        }
        else
        {
            // Shown as dd-MM-yyyy, the same text format that is posted back on save.
            txtDate.Text = Convert.ToDateTime(DtOutput.Rows[0]["reminder_date"]).ToString("dd-MM-yyyy");
        }
        txtDescription.Text = DtOutput.Rows[0]["description"].ToString();
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData data = (FamsData)GetInstance.GetClass("Reminders");

        int i = 0;
        // The data class takes an array of reminders, so the single entry is wrapped in an array
        // of length one.
        FieldNames.Reminders[] rmrd = new FieldNames.Reminders[1];
        rmrd[0] = new FieldNames.Reminders();
        rmrd[0].Reminder_Date = txtDate.Text;
        rmrd[0].Description = txtDescription.Text;


        Hashtable ht = new Hashtable();
        ht["parenttype"] = "Options";
        ht["typem"] = "Reminders";
        ht["typename"] = "'Date " + txtDate.Text + " Desc "+ txtDescription.Text.Replace("'", "''")+"'";

        if (btnSubmit.Text == "Submit")
        {
            ht["modnum"] = "01";
            Hashtable htrmdr = new Hashtable();
            htrmdr["Reminders"] = rmrd;
            i = data.InsertData(htrmdr);
            if (i > 0)
            {
                hdnfld.Value = "1";
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            ht["modnum"] = "02";
            // The update targets the id from the query string, so the page must be opened with
            // "id" for edits.
            rmrd[0].Reminder_Pid = Convert.ToInt32(Request.QueryString["id"]);
            Hashtable htrmdr = new Hashtable();
            htrmdr["Reminders"] = rmrd;
            i = data.UpdateData(htrmdr);
            if (i > 0)
            {
                hdnfld.Value = "1";
            }
        }

        // modnum "01" marks an insert and "02" marks an update. The change is logged only when the
        // data call returned a positive value.
        if (i > 0)
        {
            FamsData trackdata = (FamsData)GetInstance.GetClass("TrackChanges");
            trackdata.InsertData(ht);
        }
    }
}
