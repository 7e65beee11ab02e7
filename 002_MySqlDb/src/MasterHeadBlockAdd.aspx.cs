/*
 * Adds, edits or views one head-block name, with the mode taken from the "type" query-string
 * value. For edit and view, the record id from the query string is kept in view state and the name
 * is loaded by LoadData. btnSubmit_Click inserts or updates according to the button caption. On
 * success it writes a change-tracking entry and sets hdnIsClose to "1".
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


public partial class AddHeadBlock : ViewStateToFS.BasePageViewState
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox txtHeadBlock;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnCancel;
    protected System.Web.UI.WebControls.Panel pnlSubmit;
    protected System.Web.UI.WebControls.Panel pnlDataEntry;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnIsClose;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected RightsControl.RightsManager RightsManager1;
    protected System.Web.UI.UpdatePanel UpdatePanel1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Client validation checks only the head-block name box; cancel runs the page's
        // CloseWindow script.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtHeadBlock:Head Block Name::1');");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                this.pnlSubmit.Visible = true;
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                string id = Request.QueryString["pid"];
                // The id is kept in view state so the Update postback can read it in
                // btnSubmit_Click.
                this.ViewState["id"] = id;
                pnlSubmit.Visible = true;
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
                LoadData(id);
            }
            else if (Request.QueryString["type"] == "V")
            {
                string id = Request.QueryString["pid"];
                this.ViewState["id"] = id;
                // View mode loads the record but disables submit.
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
                LoadData(id);
            }
        }

    }
    #region " save data "
    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        FamsData mhb = (FamsData)GetInstance.GetClass("MstHeadBlock");
        FieldNames.HeadBlock headBlock = new FieldNames.HeadBlock();
         headBlock.HeadBlockName = txtHeadBlock.Text;


        int temp = 0;
        /************ track changes code *************/
        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Master";
        htTrack["typem"] = "Head Block";
        htTrack["typename"] = "'" + txtHeadBlock.Text.Replace("'", "''") + "'";
        // The caption set in Page_Load decides between insert ("Submit") and update ("Update"),
        // and modnum "01" or "02" records which one ran; typename is quoted with embedded single
        // quotes doubled.
        if (btnSubmit.Text == "Submit")
        {
            temp = mhb.InsertData(headBlock);
            htTrack["modnum"] = "01";
        }
        else if (btnSubmit.Text == "Update")
        {
            // Convert.ToInt32 throws if the stored id is not numeric; the view-state value is set
            // only in edit and view mode.
            headBlock.HeadBlock_Pid = Convert.ToInt32(this.ViewState["id"].ToString());
            temp = mhb.UpdateData(headBlock);
            htTrack["modnum"] = "02";
        }

        /*************** Track Changes ****************/
        if (temp > 0)
        {
            // A zero result writes no tracking entry and leaves hdnIsClose unchanged.
            FamsData trackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
            trackChanges.InsertData(htTrack);
            hdnIsClose.Value = "1";
        }
    }
   #endregion
    #region " Load record for update/view "
    public void LoadData(string id)
    {
        try
        {
            FamsData mdep = (FamsData)GetInstance.GetClass("MstHeadBlock");
            FieldNames.HeadBlock headBlock = new FieldNames.HeadBlock();
            headBlock.HeadBlock_Pid = Convert.ToInt32(id.ToString());
            // A non-numeric id, or an empty result reaching Rows[0], throws; the catch reports it
            // through DisplayMessage and leaves the box unfilled.
            DataTable dt = mdep.SelectData(headBlock);
            txtHeadBlock.Text = dt.Rows[0]["headblockname"].ToString();
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(0, "", ex.Message);
        }
    }
     #endregion

    protected void ActionMessage1_ValueChanged(object sender, EventArgs e)
    {

    }
}
