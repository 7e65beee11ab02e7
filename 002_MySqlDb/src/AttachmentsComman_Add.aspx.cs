/*
 * Adds or edits an attachment record and manages the list of stored items under it, chosen by the
 * query-string "type" (A add, E edit, V view) and "pid". ViewState["upid"] holds the current
 * record id. It is set from "pid" on first load, or from the value returned by an insert, and both
 * the grid query and updates read it. The submit button's text, "Submit" or "Update", decides
 * whether a click inserts or updates, so an insert switches the page into update mode. hdnIsClose
 * is set to "1" after any successful change.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

public partial class AttachmentsComman_Add : ViewStateToFS.BasePageViewState
{

    public int QsId
    {
        get
        {
            return Conversion.C.Int(Request.QueryString["pid"]);
        }
    }

    public int Hiddenvalue
    {
        get
        {
            return Conversion.C.Int(hdnId.Value);
        }
    }

    public string Qstype
    {
        get
        {
            return Request.QueryString["type"];
        }
    }

    public string PageCall
    {
        get
        {
            return Conversion.C.Str(Request.QueryString["PageCall"]);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The client check receives the attachment-name field spec before the form posts.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtAttachement:Attachement Name::1');");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        if (!IsPostBack)
        {

            // Button captions and state are set only on the first load; the button text then
            // persists across postbacks and later drives btnSubmit_Click.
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

                    // Without a pid, "0" is stored as the record id.
                    if (Request.QueryString["pid"] != null)
                    {
                        ViewState["upid"] = Request.QueryString["pid"];
                        hdnId.Value = Request.QueryString["pid"];
                    }
                    else
                    {
                        ViewState["upid"] = "0";
                    }

            dgData.Rebind();
        }
        if (Request.QueryString["type"] == "E" || Request.QueryString["type"] == "V")
        {
                    // Existing values are loaded once, so that on a postback the user's edits are
                    // not overwritten.
                    if (!IsPostBack)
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
        if (e.Item.CommandName == "D")
        {
            if (dgData.SelectedItems.Count == 0)
            {
                return;
            }
            // Only the first selected row is used, and a key that does not convert to a positive
            // number is ignored.
            string selectedrecordid = Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

            if (Conversion.C.Int(selectedrecordid) > 0)
            {

                FamsData objFD = (FamsData)GetInstance.GetClass("AssetAttachments");
                Hashtable ht = new Hashtable();
                ht["Type"] = "DeleteCommanAttachmentStore";
                ht["commanattachmentstoreid"] = selectedrecordid;
                int rowsEffected;
                rowsEffected = objFD.DeleteData(ht);

                if (rowsEffected > 0)
                {
                    hdnIsClose.Value = "1";
                    dgData.Rebind();
                }
            }
        }

    }

    private void LoadData()
    {
        FamsData objFD = (FamsData)GetInstance.GetClass("AssetAttachments");
        Hashtable ht = new Hashtable();
        ht["Type"] = "GetCommanAttachmentItem";
        ht["commanattachmentid"] = Conversion.C.Int(Request.QueryString["pid"]);

        DataTable dt = objFD.SelectData(ht);

        // Leaves the text boxes untouched when no table is returned or the table has no rows.
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                txtAttachement.Text = Conversion.C.Str(dt.Rows[0]["attachmentname"]);
                txtDescription.Text = Conversion.C.Str(dt.Rows[0]["attachmentdescription"]);

            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData objFD = (FamsData)GetInstance.GetClass("AssetAttachments");
        Hashtable ht = new Hashtable();

        ht["AttachmentName"] = txtAttachement.Text;
        ht["AttachmentDesc"] = txtDescription.Text;
        // The owning component's id and type come from the query string on every save.
        ht["Assetcompid"] = Conversion.C.Int(Request.QueryString["Assetcompid"]);
        ht["Assetcomptype"] = Conversion.C.Str(Request.QueryString["PageCall"]);

        int rowsEffected = 0;

        if (btnSubmit.Text == "Submit")
        {
            ht["Type"] = "InsertAttachment";
            rowsEffected = objFD.InsertData(ht);

            // A positive insert result is treated as the new record's id and stored in both hdnId
            // and the view state, so the next click updates that record.
            if (rowsEffected > 0)
            {
                hdnId.Value = Conversion.C.Str(rowsEffected);
                ViewState["upid"] = Conversion.C.Str(rowsEffected);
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
            ht["Type"] = "UpdateAttachment";
            ht["attachmentcommanid"] = Conversion.C.Int(Conversion.C.Str(ViewState["upid"]));
            rowsEffected = objFD.UpdateData(ht);
            if (rowsEffected > 0)
            {
                hdnIsClose.Value = "1";
            }
        }

        // Rebinds even when the save changed nothing.
        dgData.Rebind();
    }

    public void BindGrid()
    {
        FamsData objFD = (FamsData)GetInstance.GetClass("AssetAttachments");
        Hashtable ht = new Hashtable();
        ht["Type"] = "GetCommanAttachmentStore";
        // Lists the stored items for the id in the view state, so newly inserted records show
        // their items at once.
        ht["commanattachmentid"] = Conversion.C.Int(ViewState["upid"]);
        DataTable dt = objFD.SelectData(ht);

        dgData.DataSource = dt;
    }
}
