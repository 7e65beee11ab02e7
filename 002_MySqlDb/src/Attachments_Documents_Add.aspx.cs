/*
 * Adds or edits a document attachment, choosing its mode from the type query value: A to add, E to
 * edit, V to view with submit disabled. The submit button's text doubles as the mode flag, so
 * btnSubmit_Click inserts when it reads Submit and updates when it reads Update. An update is
 * keyed by the pid saved in ViewState. The upload is required and is stored as raw bytes with its
 * bare file name, and hdnSuccess reports 1 on success and 2 otherwise.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Conversion;
using System.Collections;
using ViewStateToFS;

public partial class Attachments_Documents_Add : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        btnSubmit.Attributes.Add("onclick", "return Validate();");

        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";

            }
            else if (Request.QueryString["type"] == "E")
            {
                // The pid is kept in ViewState because btnSubmit_Click reads it on postback to
                // target the update.
                ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                ViewState["upid"] = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string sMessage = "";
        int i = 0;
        Hashtable htAttachments = new Hashtable();

        htAttachments["companyid"] = Users.CompanyId;
        htAttachments["attachmentid"] = Request.QueryString["attachemntid"];
        htAttachments["documentname"] = txtDocumentName.Text;
        htAttachments["username"] = Users.UserName;
        htAttachments["attachmentdate"] = DateTime.Now.ToString("yyyy-MM-dd");


        // Both the insert and update paths need a file; without one the user sees a message and
        // nothing is saved.
        if (iupload.PostedFile != null && iupload.PostedFile.ContentLength > 0)
        {
            byte[] data = new byte[iupload.PostedFile.ContentLength];
            iupload.PostedFile.InputStream.Read(data, 0, data.Length);

            // Keeps only the text after the last backslash, so C:\docs\a.pdf becomes a.pdf; with
            // no backslash, LastIndexOf returns -1, the start index is 0, and the whole name is
            // kept.
            htAttachments["attachmentfilepath"] = iupload.PostedFile.FileName.Substring(iupload.PostedFile.FileName.LastIndexOf('\\') + 1);
            htAttachments["Image"] = data;
        }
        else
        {
            DisplayMessage.ShowMessage(0, "Please insert the file name", sMessage);
            return;
        }

        FamsData famsData = (FamsData)GetInstance.GetClass("AssetAttachmentsStore");

        if (btnSubmit.Text == "Submit")
        {
            i = famsData.InsertData(htAttachments);
            htAttachments["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            htAttachments["upid"] = ViewState["upid"];
            i = famsData.UpdateData(htAttachments);
        }
        // If the button text matched neither branch, i stays 0 and the failure path runs.
        if (i > 0)
        {
            btnSubmit.Enabled = false;
            hdnSuccess.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnSuccess.Value = "2";
        }


    }
    public void LoadData(string id)
    {

    }


}
