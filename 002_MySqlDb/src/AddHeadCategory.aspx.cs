/*
 * Adds, edits or shows one head category name. The type query value picks the mode: "A" starts
 * empty, while "E" and "V" keep the pid in ViewState["id"] and fill the text box through LoadData,
 * with "V" disabling submit. btnSubmit_Click inserts or updates according to the button text, and
 * each successful write adds a TrackChanges row.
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


public partial class AddHeadCategory  : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Client check that the head block name is filled in before posting.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtHeadBlock:Head Block Name::1');");
        btnCancel.Attributes.Add("onclick", "return CloseWindow();"); 
           if (!IsPostBack)
           {
               if (Request.QueryString["type"] == "A")
               {
                  
                   pnlSubmit.Visible = true;
                   btnCancel.Text = "Cancel";

               }

               else if (Request.QueryString["type"] == "E")
               {
                   string headcatid = Request.QueryString["pid"]; 

                   ViewState["id"] = headcatid;
                   pnlSubmit.Visible = true;
                   btnSubmit.Text = "Update";
              
                   btnCancel.Text = "Close";

                   LoadData(headcatid);

               }
               else if (Request.QueryString["type"] == "V")
               {
                   string headcatid = Request.QueryString["pid"];
                   ViewState["id"] = headcatid;
                   btnSubmit.Enabled = false;
                   btnCancel.Text = "Close";
                   LoadData(headcatid);

               }
           }
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData instType = (FamsData)GetInstance.GetClass("MstHeadCategory");
        FieldNames.HeadBlock objType = new FieldNames.HeadBlock();
        objType.HeadBlockName = txtHeadBlock.Text;
        int ret = 0;
		 
        System.Collections.Hashtable hshIn = new System.Collections.Hashtable();

        hshIn["parenttype"] = "Master";
        hshIn["typem"] = "Head Category";
        // The name is wrapped in single quotes, with any quotes inside it doubled.
        hshIn["typename"] = "'" + txtHeadBlock.Text.Replace("'", "''") + "'";

        // The button text is the mode flag: "Submit" inserts, "Update" updates the row whose id
        // Page_Load stored in ViewState["id"]; any other text leaves ret at 0, so nothing is
        // tracked.
        if (btnSubmit.Text == "Submit")
        {
            ret = instType.InsertData(objType);
            hshIn["modnum"] = "01";

        }
        else if (btnSubmit.Text == "Update")
        {
            objType.HeadBlock_Pid = Convert.ToInt32(ViewState["id"].ToString());
            ret = instType.UpdateData(objType);
            hshIn["modnum"] = "02";

        }
        // Tracking runs only after a write that reported success; modnum is "01" on insert and
        // "02" on update.
        if (ret > 0)
        {
            // Adding records to TrackChanges Table

            FamsData instinsert = (FamsData)GetInstance.GetClass("TrackChanges");
            instinsert.InsertData(hshIn);
            hdnIsClose.Value = "1";
        }
        
    }

    public void LoadData(string id)
    {
        try
        {
            FamsData objInst = (FamsData)GetInstance.GetClass("MstHeadCategory");
            FieldNames.HeadBlock objFields = new FieldNames.HeadBlock();

            // Only row 0 is read; an empty result or a non-numeric id throws and is shown as a
            // message by the catch.
            objFields.HeadBlock_Pid = Convert.ToInt32(id.ToString());
            DataTable dsTable = objInst.SelectData(objFields);
            txtHeadBlock.Text = dsTable.Rows[0]["headcategoryname"].ToString(); 
         
        }
        catch (Exception ex)
        {
           DisplayMessage.ShowMessage(0, "", ex.Message);

        }
    }
    protected void ActionMessage1_ValueChanged(object sender, EventArgs e)
    {

    }
}
