/*
 * Adds, edits or shows one block record in a popup form and writes a change-tracking entry after
 * each successful save. Page_Load reads type, mode and pid from the query string and sets button
 * captions and visibility from SetPermissions. On the first request it binds the head-block list
 * and then fills the form from the record. btnSubmit_Click uses the button caption to choose
 * insert or update, and the upid view-state entry carries the record key between requests. Results
 * go back to the page through the hdnIsClose and hdnasset hidden fields.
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


using FAMS;


public partial class AddBlock : ViewStateToFS.BasePageViewState
{
    /// <summary>
    /// Starts empty on every request and is set again in Page_Load, which runs before the click
    /// handler, so btnSubmit_Click sees Assetmode only while the query string still carries it.
    /// </summary>
    private string mode = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        Boolean SetVisible = false;

        btnOhb.Attributes.Add("onclick", "return openhead();");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // Each quoted argument names a client control id followed by a label and further
        // colon-separated fields; the check runs in page script, and returning false from onclick
        // stops the postback.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm'," +
                                                "'ctl00_ContentPlaceHolder1_txtBlockName:Block Name::1'," +
                                                "'ctl00_ContentPlaceHolder1_ddlHeadBlockName:Head Block Name:list:1');");
 
        

        if (Request.QueryString["type"] == "A" && Request.QueryString["mode"] == "Assetmode")
        {
            mode = Request.QueryString["mode"];
            btnSubmit.Text = "Submit";
            btnCancel.Text = "Cancel";
        }
                
                // Runs on every request whatever the type, so the add caption and visibility are
                // the starting point that the E and V branches below then override.
                SetVisible = SetPermissions("A");
                btnSubmit.Visible = SetVisible;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";

            if (Request.QueryString["type"] == "E")
            {
                SetVisible = SetPermissions("E");
                btnSubmit.Visible = SetVisible;
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            // View keeps the Submit caption but disables the button, so the record is shown
            // without being saved.
            if (Request.QueryString["type"] == "V")
            {
                SetVisible = SetPermissions("A/E");
                btnSubmit.Visible = SetVisible;
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
         
         
        if (!IsPostBack)
        {
            // LoadDdl runs before LoadData so the head-block list already holds its items when
            // LoadData sets SelectedValue.
            LoadDdl();

            if (Request.QueryString["pid"] != null)
            {
                // Kept in view state for the update path; a request without pid stores 0 instead.
                ViewState["upid"] = Request.QueryString["pid"];
                hdnBlockId.Value = Request.QueryString["pid"];
                LoadData();

            }
            else
                ViewState["upid"] = "0";
        }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData mstsecurity = (FamsData)GetInstance.GetClass("Block");
        FieldNames.Block field = new FieldNames.Block();
        field.BlockName = txtBlockName.Text;
        field.BlockCode = txtBlockCode.Text;
        field.HeadBlock_Fid = Conversion.C.Int(ddlHeadBlockName.SelectedValue);
        Hashtable htrack = new Hashtable();

        htrack["parenttype"] = "Master";
        htrack["typem"] = "Block";
        // Quotes the name and doubles embedded apostrophes, so Main's becomes 'Main''s'.
        htrack["typename"] = "'" + txtBlockName.Text.Replace("'", "''") + "'";


        int retrows;
        // The caption set in Page_Load decides between insert and update, so changing the button
        // text changes what a save does.
        if (btnSubmit.Text.Equals("Submit"))
        {
            retrows = mstsecurity.InsertData(field);
            
            if (retrows > 0)
            {
                // The insert's return value replaces upid, and the button is disabled to block a
                // second insert from this form.
                ViewState["upid"] = retrows;   
                btnSubmit.Enabled = false;

                // Asset mode records modnum 05 and signals through hdnasset with 5; otherwise
                // modnum 01 is recorded and hdnIsClose is set to 1.
                if (mode.Equals("Assetmode"))
                {                    
                    hdnasset.Value = "5";
                    htrack["modnum"] = "05";
                }
                else
                {
                    hdnIsClose.Value = "1";
                    htrack["modnum"] = "01";
                }

                // The tracking entry is written only after a positive result, so a failed save
                // leaves no tracking entry.
                FamsData tc = (FamsData)GetInstance.GetClass("TrackChanges");
                tc.InsertData(htrack);
            }
            else
            {
                // 2 marks a failed save, and the button stays enabled for another try.
                hdnIsClose.Value = "2";
                btnSubmit.Enabled = true;
            }
        }
        else if (btnSubmit.Text.Equals("Update"))
        {
            // upid holds the pid taken from the query string on the first request.
            field.Block_Pid = Conversion.C.Int(ViewState["upid"].ToString());
            retrows = mstsecurity.UpdateData(field);
            if (retrows > 0)
            {
                htrack["modnum"] = "02";
                btnSubmit.Enabled = false;
                hdnIsClose.Value = "1";
                FamsData tc = (FamsData)GetInstance.GetClass("TrackChanges");
                tc.InsertData(htrack);
            }
            else
            {
                hdnIsClose.Value = "2";
                btnSubmit.Enabled = false;
            }
        }
    }
    public void LoadData()
    {

        try
        {
            FamsData mstsecurity = (FamsData)GetInstance.GetClass("Block");
            FieldNames.Block field = new FieldNames.Block();
            field.Block_Pid = Conversion.C.Int(Request.QueryString["pid"]);
            DataTable retDT = mstsecurity.SelectData(field);
            // An empty result makes Rows[0] throw; the catch shows the message through
            // DisplayMessage instead of letting the page fail.
            txtBlockName.Text = Conversion.C.Str(retDT.Rows[0]["blockname"]);
            txtBlockCode.Text = Conversion.C.Str(retDT.Rows[0]["blockcode"]);
            ddlHeadBlockName.SelectedValue = Conversion.C.Str(retDT.Rows[0]["headblock_fid"]); ;
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }

    }
    public void LoadDdl()
    {
        FamsData mstsecurity = (FamsData)GetInstance.GetClass("MstHeadBlock");
        FieldNames.HeadBlock field = new FieldNames.HeadBlock();
        DataTable retDT = mstsecurity.SelectData(field);
        if (retDT.Rows.Count > 0)
        {
            this.ddlHeadBlockName.DataSource = retDT;
            this.ddlHeadBlockName.DataTextField = "headblockname";
            this.ddlHeadBlockName.DataValueField = "headblock_pid";
            this.ddlHeadBlockName.DataBind();
            // Both branches put a value-0 item at index 0: a prompt above the bound rows, or the
            // only item when no head block exists.
            ListItem s = new ListItem("Select Head Block", "0");
            ddlHeadBlockName.Items.Insert(0, s);
        }
        else
        {
            ListItem s = new ListItem("No Head Block defined so far.", "0");
            ddlHeadBlockName.Items.Insert(0, s);
        }
     
   }
    protected void btnReload_Click(object sender, EventArgs e)
    {
        LoadDdl();
        // Rebinds the list and sets hdnIsClose to 2, the same value the failure paths use.
        hdnIsClose.Value = "2";
    }
}
