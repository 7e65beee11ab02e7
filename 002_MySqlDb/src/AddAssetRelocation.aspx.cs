/*
 * Runs a page that creates or edits one relocation record (challan number, date, transport,
 * remarks) and lists its detail rows in the dgIntermediate grid. On first load the query string
 * "type" sets the button captions or disables editing, and "pid" puts the record id into
 * ViewState["upid"] and hdnId and fills the form through LoadData. btnSubmit_Click inserts or
 * updates, logs a TrackChanges entry and rebinds the grid. The bind, paging, sorting and delete
 * handlers all read ViewState["upid"] and ViewState["sort"], so these must be set before any of
 * them runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class AddAssetRelocation : ViewStateToFS.BasePageViewState
{
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // The field spec names txtDate by its rendered client id, so renaming the control or its
        // placeholder stops the client-side date check from finding it.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDate:Date of relocation:date(dmy):1');");
        btnAdd.Attributes.Add("onclick", "return OpenCommon()");
        btnCancel.Attributes.Add("onclick", "return " + "CloseWindow();");
        // Captions, ids and enabled states are set only on the first request; later postbacks rely
        // on view state to keep them.
        if (!IsPostBack)
        {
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
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }

            // Without a pid the parent id is "0" and adding details stays disabled until a save
            // returns a real id.
            if (Request.QueryString["pid"] != null)
            {
                ViewState["upid"] = Request.QueryString["pid"];
                hdnId.Value = Request.QueryString["pid"];
                LoadData(Request.QueryString["pid"]);
            }
            else
            {
                ViewState["upid"] = "0";
                btnAdd.Enabled = false;
            }
            BindGridIntermediate();
            ViewState["sort"] = "";
        }
    }

    /// <summary>
    /// Loads the detail rows with the "bindinter|&lt;upid&gt;" key, sets the delete button's client
    /// behaviour, applies the stored sort and binds; every change on the page calls this to
    /// refresh.
    /// </summary>
    public void BindGridIntermediate()
    {

        GridExtender1.Grids["dgIntermediate"].AddToToolBar(btnDelete);
        GridExtender1.Grids["dgIntermediate"].AddToToolBar(btnAdd);
        FamsData acc = (FamsData)GetInstance.GetClass("AssetRelocationDetails");
        DataTable dt = acc.SelectData("bindinter|" + Conversion.C.Str(ViewState["upid"]));
        DataView dw = dt.DefaultView;
        // With no rows the delete click returns false in the browser, so no postback or server
        // delete happens.
        if (dw.Count > 0)
        {
            btnDelete.Attributes.Add("onclick", "if(confirm('Are you sure to restore asset to original location?')) return true; else return false;");
        }
        else
        {
            btnDelete.Attributes.Add("onclick", "return false;");
        }
        dw.Sort = Conversion.C.Str(ViewState["sort"]);
        GridExtender1.Grids["dgIntermediate"].BindGrid(dw);
    }

    #region user defined functions
    /// <summary>
    /// An id with no matching row returns early and leaves the fields as they were; any exception
    /// is shown as a message instead of failing the page.
    /// </summary>
    public void LoadData(string id)
    {
        try
        {
            FieldNames.AssetRelocation oAssetRelocation = new FieldNames.AssetRelocation();
            FamsData acc = (FamsData)GetInstance.GetClass("AssetRelocation");
            oAssetRelocation.AssetRelocation_Pid = Conversion.C.Int(id);
            DataTable dt = acc.SelectData(oAssetRelocation);
            if (dt.Rows.Count <= 0)
            {
                return;
            }
            txtChallanNo.Text = Conversion.C.Str(dt.Rows[0]["assetrelocationchallanno"]);
            // The dd-MM-yyyy format matches the date(dmy) rule that checkForm applies to this box.
            txtDate.Text = Conversion.C.IsEmpty(dt.Rows[0]["assetrelocationdate"]) ? "" : Conversion.C.Date(dt.Rows[0]["assetrelocationdate"]).ToString("dd-MM-yyyy");
            txtTransport.Text = Conversion.C.Str(dt.Rows[0]["assetrelocationtransport"]);
            txtRemarks.Text = Conversion.C.Str(dt.Rows[0]["assetrelocationremarks"]);
            hdnId.Value = Conversion.C.Str(ViewState["upid"]);
        }
        catch (Exception err)
        {
            DisplayMessage.ShowMessage(0, "", err.Message);
        }
    }

    #endregion

    #region EventHandlers

    /// <summary>
    /// The mode comes from the button caption, not the query string, so after a successful insert
    /// the caption "Update" makes the next click update the same record.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData acc = (FamsData)GetInstance.GetClass("AssetRelocation");
        FieldNames.AssetRelocation oAssetRelocation = new FieldNames.AssetRelocation();
        oAssetRelocation.AssetRelocationChallanNo = txtChallanNo.Text;
        oAssetRelocation.AssetRelocationDate = txtDate.Text;
        oAssetRelocation.AssetRelocationRemarks = txtRemarks.Text;
        oAssetRelocation.AssetRelocationTransport = txtTransport.Text;

        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Asset";
        htTrack["typem"] = "Relocation";
        // The text is wrapped in single quotes and apostrophes in the challan number are doubled
        // before it goes to TrackChanges.
        htTrack["typename"] = "'Relocation date " + txtDate.Text + " and Challan no. " + txtChallanNo.Text.Replace("'", "''") + "'";
        int result = 0;
        if (btnSubmit.Text == "Submit")
        {
            result = acc.InsertData(oAssetRelocation);
            // Tracking codes used here: "01" insert, "02" update, "05" delete.
            htTrack["modnum"] = "01";
            hdnId.Value = Conversion.C.Str(result);
            ViewState["upid"] = result;
                        
        }
        else if (btnSubmit.Text == "Update")
        {
            htTrack["modnum"] = "02";
            oAssetRelocation.AssetRelocation_Pid = Conversion.C.Int(ViewState["upid"]);
            result = acc.UpdateData(oAssetRelocation);          

        }
        // A positive result counts as success; for an insert it is also the new id, already stored
        // in hdnId and ViewState["upid"].
        if (result > 0)
        {
            btnCancel.Text = "Close";
            btnSubmit.Text = "Update";
            btnAdd.Enabled = true;
            hdnIsClose.Value = "1";
            FamsData objTrack = (FamsData)GetInstance.GetClass("TrackChanges");
            objTrack.InsertData(htTrack);
            BindGridIntermediate();
        }
    }
    #endregion
    protected void btnReload_Click(object sender, EventArgs e)
    {
        BindGridIntermediate();
    }
    #region Grid Extender
    protected void GridExtender1_PageIndexChanged(SuperGrid.GridProps sender, SuperGrid.GridExtender.PageIndexChangedEventArgs e)
    {
        if (e.GridId == "dgIntermediate")
        {
            dgIntermediate.CurrentPageIndex = e.NewPageIndex;
            BindGridIntermediate();
        }
    }
    /// <summary>
    /// Storing the expression in view state keeps the sort for later rebinds after paging, deleting
    /// or saving.
    /// </summary>
    protected void GridExtender1_SortColumn(SuperGrid.GridProps sender, SuperGrid.GridExtender.SortColumnEventArgs e)
    {
        if (e.GridId == "dgIntermediate")
        {
            ViewState["sort"] = e.SortExpression;
            BindGridIntermediate();
        }

    }

    #endregion
    /// <summary>
    /// A key that converts to zero or less means no row is active, and nothing is deleted or
    /// tracked.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (Conversion.C.Int(GridExtender1.Grids["dgIntermediate"].ActiveDataKey) <= 0)
        {
            return;
        }
        FamsData acc = (FamsData)GetInstance.GetClass("AssetRelocationDetails");
        FieldNames.AssetRelocationDetails oAssetRelocationDetails = new FieldNames.AssetRelocationDetails();
        oAssetRelocationDetails.AssetRelocationDetail_pid = Conversion.C.Int(GridExtender1.Grids["dgIntermediate"].ActiveDataKey);
        GridExtender1.Grids["dgIntermediate"].GetActiveRow(GridExtender1.Grids["dgIntermediate"].ActiveDataKey);
        Hashtable htTrack = new Hashtable();
        htTrack["parenttype"] = "Asset";
        htTrack["typem"] = "Relocation";
        htTrack["modnum"] = "05";
        htTrack["typeid"] = oAssetRelocationDetails.AssetRelocationDetail_pid;
        htTrack["typename"] = "Challan";
        int result = acc.DeleteData(oAssetRelocationDetails);
        // Tracking is written only after a delete reports at least one affected row.
        if (result > 0)
        {
            BindGridIntermediate();
            FamsData objTrack = (FamsData)GetInstance.GetClass("TrackChanges");
            objTrack.InsertData(htTrack);
        }
    }
}
