/*
 * Adds or edits a document attachment. Page_Load sets up the buttons from the type query value.
 * btnSubmit_Click reads the uploaded file into memory and sends it to the attachment data class,
 * together with the document name, company, user and today's date. The submit button's text, set
 * in Page_Load, decides whether the data is inserted or updated, and hdnSuccess reports whether
 * saving worked.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FAMS;

public partial class AttachmentsComman_Documents_Add : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        btnSubmit.Attributes.Add("onclick", "return Validate();");

        if (!IsPostBack)
        {
            // Type A is a new record. Types E and V keep pid in view state and load that record,
            // and V also disables saving.
            if (Request.QueryString["type"] == "A")
            {

                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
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

        string msg = "";
        int ret = 0;
        Hashtable ht = new Hashtable();

        ht["companyid"] = Users.CompanyId;

        ht["commanattachmentid"] = Request.QueryString["Commanattachmentid"];
        ht["documentname"] = txtDocumentName.Text;
        ht["username"] = Users.UserName;
        ht["attachmentdate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
        byte[] imgs;

        // A file must be uploaded on every submit, including updates; without one a message is
        // shown and nothing is saved.
        if (iupload.PostedFile != null && iupload.PostedFile.ContentLength > 0)
        {
            imgs = new byte[iupload.PostedFile.ContentLength];
            iupload.PostedFile.InputStream.Read(imgs, 0, imgs.Length);
            // Only the part after the last backslash is kept, so a client path such as
            // C:\docs\a.pdf is stored as a.pdf.
            ht["attachmentfilepath"] = iupload.PostedFile.FileName.Substring(iupload.PostedFile.FileName.LastIndexOf('\\') + 1);
            ht["Image"] = imgs;
        }
        else 
        {
            DisplayMessage.ShowMessage(0, "Please insert the file name", msg);
            return;
        }
        FamsData cmd = (FamsData)GetInstance.GetClass("AssetAttachments");
        // The button text persists across postbacks, so "Submit" leads to an insert and "Update"
        // to an update.
        if (btnSubmit.Text ==  "Submit")
        {
            ht["Type"] = "InsertCommanAttachmentDocument";
            ret = cmd.InsertData(ht);

        }
        else if (btnSubmit.Text == "Update")
        {
            ret = cmd.UpdateData(ht);
        }

        if (ret > 0)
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
