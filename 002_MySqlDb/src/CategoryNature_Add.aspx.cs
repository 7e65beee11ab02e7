/*
 * Adds, edits or views one category nature: nature, sub-nature and useful life. Requests go to
 * MstCategoryNature as Hashtables whose "Type" key names the operation. The "type" query string
 * picks the mode on first load, and the submit button's caption then chooses insert or update. A
 * successful save writes a TrackChanges entry carrying the entity id and whether it was an insert
 * or an update.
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
 
public partial class CategoryNature_Add : ViewStateToFS.BasePageViewState
{    
    /// <summary>
    /// Both fields are assigned only during the first request. On the submit postback they are
    /// empty strings again, so the handler reads the id from the query string and ViewState
    /// instead.
    /// </summary>
    private string mode ="";
    private string id = "";
	protected void Page_Load(object sender, EventArgs e)
	{ 
        bool Permission = false;

		btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        if (!Page.IsPostBack)
        {
            mode = Request.QueryString["mode"];

            if (Request.QueryString["type"] == "A")
            {
                Permission = SetPermissions("A");
                btnSubmit.Visible = Permission;
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel"; 
            }
            else if (Request.QueryString["type"] == "E")
            {
                Permission = SetPermissions("E");
                btnSubmit.Visible = Permission;   

                id = Request.QueryString["pid"];
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                Permission = SetPermissions("A/E");
                btnSubmit.Visible = Permission;

                string pid = Request.QueryString["pid"];
                ViewState["pid"] = pid;
                LoadData(pid);
                btnSubmit.Text = "Update";
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
	}
	protected void btnSubmit_Click(object sender, EventArgs e)
	{
        Hashtable ht = new Hashtable();
        FamsData data = (FamsData)GetInstance.GetClass("MstCategoryNature");
        ht["Nature"] = txtNature.Text;
        ht["SubNature"] = txtSubNature.Text;
        ht["Usefullife"] = txtUsefullife.Text;
        // ID is read from the query string on every click. For an add request without a pid,
        // QueryString returns null here.
        ht["ID"] = Request.QueryString["pid"];

        Hashtable htHis = new Hashtable();
        htHis["parenttype"] = "Master";
        htHis["typem"] = "Category Nature";
        htHis["typename"] = "'" + txtNature.Text.Replace("'", "''") + "'";
        // The description lists all three entered values.
        htHis["typedescription"] = "Nature:" + txtNature.Text + ", Sub Nature:" + txtSubNature.Text + ", Useful Life:" + txtUsefullife.Text;

        int i = 0;
        if (btnSubmit.Text == "Submit")
        {
            ht["Type"] = "InsertCategoryNature";
            i = data.InsertData(ht);
            // The insert's return value becomes the logged entity id. hdnIsClose is set to "1"
            // whether or not the insert succeeded.
            htHis["modnum"] = "01"; htHis["entityid"] = i; htHis["tracktype"] = "insert"; hdnIsClose.Value = "1";
        }
        else if (btnSubmit.Text == "Update")
        {
            ht["Type"] = "UpdateCategoryNature";
            i = data.UpdateData(ht);
            // For updates, the logged entity id comes from the pid saved in ViewState on first
            // load.
            htHis["entityid"] = Conversion.C.Int(ViewState["pid"]);
            htHis["tracktype"] = "update"; htHis["modnum"] = "02"; hdnIsClose.Value = "1";
        }

        if (i > 0)
        {
            FamsData trackdata = (FamsData)GetInstance.GetClass("TrackChanges");
            trackdata.InsertData(htHis);
        }
	}
    /// <summary>
    /// Loads the three fields only when the "CategoryNatureItem" query returns at least one row.
    /// Exceptions are shown as a failure message.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            Hashtable ht = new Hashtable();
            FamsData data = (FamsData)GetInstance.GetClass("MstCategoryNature");
            ht["Type"] = "CategoryNatureItem";
            ht["ID"] = id;
            DataTable DtOutput = data.SelectData(ht);
            if (DtOutput != null && DtOutput.Rows.Count > 0)
            {
                txtNature.Text = Conversion.C.Str(DtOutput.Rows[0]["nature"]);
                txtSubNature.Text = Conversion.C.Str(DtOutput.Rows[0]["subnature"]);
                txtUsefullife.Text = Conversion.C.Str(DtOutput.Rows[0]["usefullife"]);
            }
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(msg.Msg.msgType.Failure, "", ex.Message);
        }
    }
}
