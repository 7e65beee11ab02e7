/*
 * Serves an add, edit or view form for one cost-breakup line of an asset detail, chosen by the
 * query-string type A, E or V. Page_Load sets the button captions and, for E and V, loads the
 * record through LoadData and keeps its pid in ViewState. btnSubmit_Click then inserts or updates
 * through the AssetCostBreakup data class and reports the outcome in hdnIsClose.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using msg;
using Telerik.Web.UI;
using ViewStateToFS;

public partial class AddAsset_CostBreakupDetails : BasePageViewState
{


    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow();");
        // The checkForm call names the description and amount boxes by their rendered client ids,
        // so renaming either control or its content placeholder changes the ids it must use.
        btnSubmit.Attributes.Add("onclick", "return checkForm('aspnetForm','ctl00_ContentPlaceHolder1_txtDesc:Detail::1','ctl00_ContentPlaceHolder1_txtAmount:Amount:number:0');");

        if (!IsPostBack)
        {
            if (Request.QueryString["type"] == "A")
            {
                
                btnSubmit.Text = "Submit";
                btnCancel.Text = "Cancel";
            }
            else if (Request.QueryString["type"] == "E")
            {
                string id = Request.QueryString["pid"];
                // btnSubmit_Click reads the record id from ViewState on postback, so it is stored
                // here.
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                btnCancel.Text = "Close";
            }
            else if (Request.QueryString["type"] == "V")
            {
                
                string id = Request.QueryString["pid"];
                ViewState["pid"] = id;
                LoadData(id);
                btnSubmit.Text = "Update";
                // View mode shows the same loaded values but leaves submit disabled.
                btnSubmit.Enabled = false;
                btnCancel.Text = "Close";
            }

        }
         

    }


    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData d = (FamsData)GetInstance.GetClass("AssetCostBreakup");


        FieldNames.CostBreakup C = new FieldNames.CostBreakup();
        C.Assetdetailid = Conversion.C.Int(Request.QueryString["AssetDetailId"]);
        C.Description = txtDesc.Text;
        C.Amount = Conversion.C.Dbl(txtAmount.Text);
        int iResult = 0;

            // Insert or update is chosen by the caption that Page_Load set, so changing those
            // captions changes which path runs; with any other caption iResult stays 0 and the
            // failure branch runs.
            if (btnSubmit.Text == "Update")
            {
                C.Costbreakupid = Conversion.C.Int(ViewState["pid"]);
                iResult = d.UpdateData(C);
            }
            else if (btnSubmit.Text == "Submit")
            {
                iResult = d.InsertData(C);

            }

            // hdnIsClose becomes 1 after a positive result and 2 otherwise, and submit stays
            // enabled only on failure so the user can try again.
            if (iResult > 0)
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

    public void LoadData(string id)
    {

        try
        {
            FamsData d = (FamsData)GetInstance.GetClass("AssetCostBreakup");
            DataTable dt = d.SelectData("BreakupDetail|" + Conversion.C.Int(id));
            // If the lookup returns no row, Rows[0] throws and the catch shows the exception
            // message instead of filling the boxes.
            txtDesc.Text = Conversion.C.Str(dt.Rows[0]["details"]);
            txtAmount.Text = Conversion.C.Str(dt.Rows[0]["amount"]);
            
        }
        catch (Exception ex)
        {
            DisplayMessage.ShowMessage(DisplayMessage.message.OnlyMessageBox, "", ex.Message);
        }


    }


    }
