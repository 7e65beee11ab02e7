/*
 * Drives a page that creates, edits or views one asset attachment record and lists its stored
 * files in a grid. The query's type value (A, E or V) picks the mode and pid picks the record.
 * Page_Load copies pid into ViewState["upid"], which BindGrid and the update path read back, and
 * the submit button's caption acts as the insert/update flag. Successful inserts, updates and file
 * deletions write a TrackChanges audit row and set hdnIsClose to "1".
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
using Telerik.Web.UI;
using DAL;
using FieldNames;
using Conversion;


public partial class Attachments_Add: ViewStateToFS.BasePageViewState
{
    public int QsId
    {
        get { return C.Int(Request.QueryString["pid"]); }
    }
    public int Hiddenvalue
    {
        get { return C.Int(hdnId.Value); }
    }

    public string Qstype
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Returning false from either client script cancels the postback; both scripts are
        // attached on every request, postbacks included.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtAttachement:Attachement Name::1');");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        if (!IsPostBack)
        {
            // btnSubmit_Click picks insert or update from exactly these captions, so type E's
            // Update caption routes saves to UpdateData.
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
            // Without pid, upid is "0" and the grid lists files for attachment 0 until an insert
            // supplies a real id.
            if (Request.QueryString["pid"] != null)
            {
                this.ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
            }
            else
            {
                this.ViewState["upid"] = "0";
            }
            
            dgData.Rebind();
             
        }

        // The text boxes are filled only on first load, so later postbacks keep the user's edits.
        if (Request.QueryString["type"] == "E" || Request.QueryString["type"] == "V")
        {
            if (!IsPostBack )
            {

                LoadData();
            }
        }
    }
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable htTrackChanges = new Hashtable();
            htTrackChanges["parenttype"] = "Asset";
            htTrackChanges["typem"] = "Attachemnts";
            htTrackChanges["modnum"] = "03";
            if (this.dgData.SelectedItems.Count == 0)
                return;
            GridItem item = this.dgData.SelectedItems[0];
            // Quotes are doubled and the name is wrapped in single quotes for the audit writer,
            // e.g. O'Neil becomes 'O''Neil'.
            htTrackChanges["typename"] = "'" + item.Cells[2].Text.Replace("'", "''") + "'" ;
            // A key that converts to 0 or less skips the delete.
            string myID = C.Str(
                ((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])
                [dgData.MasterTableView.ClientDataKeyNames[0]]);
            if (C.Int(myID) > 0)
            {
                FamsData fd = (FamsData)GetInstance.GetClass("AssetAttachmentsStore");
                AssetAttachemntStore asa = new AssetAttachemntStore();
                asa.AttachmentstoreID = C.Int(myID);
                int i = fd.DeleteData(asa);
                if (i > 0)
                {
                    dgData.Rebind();

                    FamsData fdTrackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
                    fdTrackChanges.InsertData(htTrackChanges);
                    hdnIsClose.Value = "1"; 
                 }
            }
        }
    }

    private void LoadData()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetAttachments");
        MySqlDb.AssetAttachments amc = new MySqlDb.AssetAttachments();
        amc.AttachmentID = C.Int(Request.QueryString["pid"]);
        DataTable ds = fd.SelectData(amc);
        if (ds != null && ds.Rows.Count > 0)
        {
            txtAttachement.Text = C.Str(ds.Rows[0]["attachmentname"]);
            txtDescription.Text = C.Str(ds.Rows[0]["attachmentdescription"]);

        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetAttachments");
        MySqlDb.AssetAttachments amc = new MySqlDb.AssetAttachments();
        
        Hashtable htTrackChanges = new Hashtable();
        amc.CompanyID = C.Int(Users.CompanyId);
        amc.AttachmentName = this.txtAttachement.Text;
        amc.AttachmentDescription = this.txtDescription.Text;
        amc.IsEmebededinDB = 1;
        amc.AssetdetailID = C.Int(Request.QueryString["ADID"]);
        int i = 0;
        htTrackChanges["parenttype"] = "Asset";
        htTrackChanges["typem"] = "Attachments";
        htTrackChanges["typename"] = "'" + this.txtAttachement.Text.Replace("'", "''") + "'";
        if (btnSubmit.Text == "Submit")
        {
            htTrackChanges["modtype"] = "Attachment is created"; 
            
            i = fd.InsertData(amc);
            // A positive insert result is taken as the new id. With 42, hdnId and upid become "42"
            // and the caption turns to Update, so the next click runs UpdateData with AttachmentID
            // 42 and the grid lists that record's files.
            if (i > 0)
            {
                htTrackChanges["modnum"] = "01";
                hdnId.Value = C.Str(i);
                this.ViewState["upid"] = C.Str(i);
                hdnIsClose.Value = "1";
                btnCancel.Text = "Close";
                btnSubmit.Text = "Update";
            }
            else
            {
                btnSubmit.Enabled = true;
            }
        }
        else if (btnSubmit.Text == "Update")
        {
            htTrackChanges["modnum"] = "02";
            htTrackChanges["modtype"] = "Attachment is updated"; 
            // The id comes from ViewState rather than the query, so it also covers a record just
            // inserted on this page.
            amc.AttachmentID = C.Int(C.Str(ViewState["upid"]));
            i = fd.UpdateData(amc);
            if (i > 0)
            {
                hdnIsClose.Value = "1";
            }
        }

   

        // The audit row is written only when the insert or update reported success; a caption
        // matching neither branch leaves i at 0.
        if (i > 0)
        {
            FamsData fdTrackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
            fdTrackChanges.InsertData(htTrackChanges);
        }

        dgData.Rebind();
    }

    public void BindGrid()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetAttachmentsStore");
        AssetAttachemntStore amc = new AssetAttachemntStore();
        // The attachment id from upid together with AttachmentstoreID 0 selects the grid's rows;
        // the table is handed to the grid as its data source.
        amc.AttachmentID = C.Int(ViewState["upid"]);
        amc.AttachmentstoreID = 0;
        DataTable dt = fd.SelectData(amc);
        dgData.DataSource = dt;
    }
}
