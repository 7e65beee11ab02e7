/*
 * Adds, edits or views a letter template: PageType (A, E or V) picks the mode and ID names the
 * record. On the first request it registers a client script array from LetterConstants, fills the
 * letter type combo, shows the submit button according to SetPermissions, and in E or V mode loads
 * the record into the controls. btnSubmit_Click picks insert or update by the button's caption,
 * which Page_Load sets, so the captions also act as mode flags, and changing them stops saving.
 * After a save, hdnIsClose is set to 1.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;


public partial class LetterDesigner_Add : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        bool CreateAccess = false;
        // Both client handlers cancel the postback when they return false; Cancel always returns
        // false, so it never posts back.
        btnCancel.Attributes.Add("onclick", "MDI.Close();return false;");
        btnInsert.Attributes.Add("onclick", "return InsertData();");
        if (!IsPostBack)
        {
            if (!IsPostBack)
            {
                LetterConstants lConstants = new LetterConstants();
                WriteCodeBlock(lConstants.GetJSArray());
                // The combo is filled before LoadData so that the stored letter type can be
                // selected from its items.
                LoadDdl();
            }
            if (PageType == "A")
            {
                CreateAccess = SetPermissions("A");
                btnSubmit.Visible = CreateAccess;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (PageType == "E")
            {
                CreateAccess = SetPermissions("E");
                btnSubmit.Visible = CreateAccess;
                LoadData(ItemID);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (PageType == "V")
            {
                // View mode checks the A/E permission, but submit stays disabled even when it is
                // visible.
                CreateAccess = SetPermissions("A/E");
                btnSubmit.Visible = CreateAccess;
                LoadData(ItemID);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
    }
    /// <summary>
    /// Binds letter types only when the query returns rows, then inserts "please select" with value
    /// 0 at the top after DataBind so that binding does not drop it.
    /// </summary>
    private void LoadDdl()
    {
        Hashtable ht = new Hashtable();
        FamsData oFams = (FamsData)GetInstance.GetClass("LetterDesigner");
        ht["Mode"] = "D";
        ht["Type"] = "LetterType";      
        DataTable dtable = oFams.SelectData(ht);
        if (dtable != null && dtable.Rows.Count > 0)
        {
            ddlLetterType.DataSource = dtable;
            ddlLetterType.DataTextField = Conversion.C.Str(dtable.Columns["lettertypename"]);
            ddlLetterType.DataValueField = Conversion.C.Str(dtable.Columns["lettertype_pid"]);
            ddlLetterType.DataBind();
            RadComboBoxItem rcItem = new RadComboBoxItem("please select", "0");
            ddlLetterType.Items.Insert(0, rcItem);
        }
    }   

    # region WriteCodeBlock
    private void WriteCodeBlock(string strScript)
    {
        // Passing true makes ScriptManager wrap the script in script tags.
        ScriptManager.RegisterClientScriptBlock(this, this.GetType(), AppManager.UniqueString, strScript, true);
    }
    # endregion WriteCodeBlock

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Hashtable ht = new Hashtable();
        FamsData oFams = (FamsData)GetInstance.GetClass("LetterDesigner");
        ht["Lettername"] = txtLetterName.Text;
        ht["Lettercode"] = txtLetterCode.Text;
        ht["LetterSubject"] = txtLetterSubject.Text;
        ht["LetterPid"] = ItemID;
        // Turns the entities &lt;, &gt; and &amp; back into characters. Because &amp; is replaced
        // last, "&amp;lt;" becomes "&lt;" and not "<", so only one level is decoded.
        ht["Letterdesigntext"] = edDesign.Content.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
        ht["LetterTypeFid"] = ddlLetterType.SelectedValue;
        ht["IssuedOnce"] = chkIssuedOnce.Checked;
        ht["isactive"] = chkActive.Checked;
        // Captions are set only on the first request and carried over on postback, so "Submit"
        // means insert and "Update" means update; any other caption saves nothing.
        if (btnSubmit.Text == "Submit")
        {
            ht["Type"] = "InsertletterDesigner";
            oFams.InsertData(ht);
            hdnIsClose.Value = "1";          
        }
        else if (btnSubmit.Text == "Update")
        {
            ht["Type"] = "UpdateletterDesigner";
            oFams.UpdateData(ht);
            hdnIsClose.Value = "1";
        }
    }

    /// <summary>
    /// Fills the controls from the first returned row, leaves them unchanged when there is no row,
    /// and shows any exception as a message instead of throwing it.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            Hashtable ht = new Hashtable();
            FamsData oFams = (FamsData)GetInstance.GetClass("LetterDesigner");
            ht["Type"] = "LetterDesignerItem";
            ht["LetterPid"] = id;
            DataTable dtable = oFams.SelectData(ht);
            if (dtable != null && dtable.Rows.Count > 0)
            {
                txtLetterCode.Text = Conversion.C.Str(dtable.Rows[0]["lettercode"]);
                txtLetterName.Text = Conversion.C.Str(dtable.Rows[0]["lettername"]);
                txtLetterSubject.Text = Conversion.C.Str(dtable.Rows[0]["lettersubject"]);
                ddlLetterType.SelectedValue = Conversion.C.Str(dtable.Rows[0]["lettertype_fid"]);
                edDesign.Content = Conversion.C.Str(dtable.Rows[0]["letterdesigntext"]);                
                chkIssuedOnce.Checked = Conversion.C.Bool(dtable.Rows[0]["issuedonce"]);
                chkActive.Checked = Conversion.C.Bool(dtable.Rows[0]["isactive"]);
            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }       
    }

    /// <summary>
    /// Read from the query string on each access; when ID or PageType is missing the result is
    /// null, and no mode branch in Page_Load runs.
    /// </summary>
    public string ItemID
    {
        get
        {
            return (Request.QueryString["ID"]);
        }
    }
    public string PageType
    {
        get
        {
            return(Request.QueryString["PageType"]);
        }
    }
}
