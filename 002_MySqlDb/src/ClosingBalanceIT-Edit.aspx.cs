/*
 * Edits the closing-balance figures of one asset block. The form is opened in add (A), edit (E) or
 * view (V) mode through the query string. In E and V mode LoadData fills the text boxes from the
 * "ITDetail" query of the ClosingBalance data class. Typing in the amount, depreciation and
 * additional-depreciation boxes runs the client-side GetClosing script. btnSubmit_Click collects
 * all the boxes into an assetblockbalances object and sends it as a "BlockSave" update, then
 * reports the result through hdnIsClose.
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
using FieldNames;

public partial class ClosingBalanceIT_Edit : ViewStateToFS.BasePageViewState
{
    #region Events

    /// <summary>
    /// Event raised on page load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every request, because attributes added in code are not kept in ViewState.
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");

        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                string strId = Request.QueryString["pid"];
                // The id is kept in ViewState, but LoadData and the submit handler read "pid" from
                // the query string again.
                ViewState["id"] = strId;
                LoadData();
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                string strId = Request.QueryString["pid"];
                ViewState["id"] = strId;
                LoadData();
                // View mode keeps the default submit caption and only disables it, so nothing can
                // be saved.
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }
        }
        // These handlers are added outside the IsPostBack check, so they are rendered again after
        // each postback.
        txtAmountFull.Attributes.Add("onkeyup", "return GetClosing();");
        txtAmountHalf.Attributes.Add("onkeyup", "return GetClosing();");
        txtDepFull.Attributes.Add("onkeyup", "return GetClosing();");
        txtDepHalf.Attributes.Add("onkeyup", "return GetClosing();");
        txtAddlFull.Attributes.Add("onkeyup", "return GetClosing();");
        txtAddlHalf.Attributes.Add("onkeyup", "return GetClosing();");
        
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("ClosingBalance");
        FieldNames.assetblockbalances block = new FieldNames.assetblockbalances();

        // The record key comes straight from the query string, so the page must be opened with a
        // pid for the update to target a row.
        block.AssetBlockBalance_Pid = Conversion.C.Int(Request.QueryString["pid"]);
        // Each box is converted with Conversion.C.Dbl. The boxes ending in an underscore map to
        // the "Less" fields and the plain ones map to the "More" fields.
        block.BlockCostAddition180More = Conversion.C.Dbl(txtAddition180.Text);
        block.BlockCostAddition180Less = Conversion.C.Dbl(txtAddition180_.Text);
        block.AddlDepreciationFullRate = Conversion.C.Dbl(txtAddlFull.Text);
        block.AddlDepreciationHalfRate = Conversion.C.Dbl(txtAddlHalf.Text);
        block.BlockForFullRate = Conversion.C.Dbl(txtAmountFull.Text);
        block.BlockForHalfRate = Conversion.C.Dbl(txtAmountHalf.Text);
        // The closing balance is sent as it appears in its box, whether the client script computed
        // it or the user typed it. It is not recalculated here.
        block.BlockClosingBal = Conversion.C.Dbl(txtClosing.Text);
        block.DepreciationFullRate = Conversion.C.Dbl(txtDepFull.Text);
        block.DepreciationHalfRate = Conversion.C.Dbl(txtDepHalf.Text);
        block.BlockOpeningBal = Conversion.C.Dbl(txtOpening.Text);
        block.BlockSaleOutOf180More = Conversion.C.Dbl(txtSale180.Text);
        block.BlockSaleOutOf180Less = Conversion.C.Dbl(txtSale180_.Text);
        Hashtable ht = new Hashtable();
        // The "Type" key tells the shared UpdateData entry point which operation to run, and
        // "BlockData" carries the object.
        ht["Type"] = "BlockSave";
        ht["BlockData"] = block;

        int res = 0;
        res = fd.UpdateData(ht);

        // A positive count means the row was saved. The button is then disabled and hdnIsClose is
        // set to "1". Otherwise the button stays usable and the flag is "2".
        if (res > 0)
        {
            btnSubmit.Enabled = false;
            hdnIsClose.Value = "1";
        }
        else
        {
            btnSubmit.Enabled = true;
            hdnIsClose.Value = "2";
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Function to Load data to edit.
    /// </summary>
    public void LoadData()
    {
        try
        {
            FamsData fd = (FamsData)GetInstance.GetClass("ClosingBalance");
            Hashtable ht = new Hashtable();
            // The "Type" and "ID" keys tell SelectData to return the stored detail row of this
            // block.
            ht["Type"] = "ITDetail";
            ht["ID"] = Request.QueryString["pid"];
            DataTable dt = fd.SelectData(ht);

            // Each box gets the matching column of the first row. The column names are the
            // lower-case forms of the fields saved in btnSubmit_Click.
            txtAddition180.Text= Conversion.C.Str(dt.Rows[0]["blockcostaddition180more"]);
            txtAddition180_.Text= Conversion.C.Str(dt.Rows[0]["blockcostaddition180less"]);
            txtAddlFull.Text= Conversion.C.Str(dt.Rows[0]["addldepreciationfullrate"]);
            txtAddlHalf.Text= Conversion.C.Str(dt.Rows[0]["addldepreciationhalfrate"]);
            txtAmountFull.Text = Conversion.C.Str(dt.Rows[0]["blockforfullrate"]);
            txtAmountHalf.Text= Conversion.C.Str(dt.Rows[0]["blockforhalfrate"]);
            txtClosing.Text = Conversion.C.Str(dt.Rows[0]["blockclosingbal"]);
            txtDepFull.Text = Conversion.C.Str(dt.Rows[0]["depreciationfullrate"]);
            txtDepHalf.Text = Conversion.C.Str(dt.Rows[0]["depreciationhalfrate"]);
            txtOpening.Text = Conversion.C.Str(dt.Rows[0]["blockopeningbal"]);
            txtSale180.Text= Conversion.C.Str(dt.Rows[0]["blocksaleoutof180more"]);
            txtSale180_.Text = Conversion.C.Str(dt.Rows[0]["blocksaleoutof180less"]);

        }
        catch (Exception)
        {
        }
    }
    #endregion
}
