/*
 * Edits one period's depreciation balances for assets picked from a dropdown, driven by the type,
 * pid, bookid, periodid and optional subperiodid query values. For E and V, LoadDdl fills the
 * dropdown and triggers the selection handler. That handler hides the original-cost panel and lets
 * LoadData fill the amount boxes and, when a cost row exists, the panel. Submit gathers every box
 * into one hashtable and passes it, with all the dropdown ids, to UpdateData on the
 * EditDepreciation data object. That object is queried with pipe-delimited command strings.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using C = Conversion.C;

public partial class EditDepreciation : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        btnCancel.Attributes.Add("onclick", "return CloseWindow(); ");

        if (!IsPostBack)  
        {
            switch (Request.QueryString["type"])
            {
                // Add mode only sets captions and never fills the dropdown, so
                // ddlAsset.SelectedValue is empty on submit.
                case "A":
                    btnSubmit.Text = "Submit";
                    btnCancel.Text = "Cancel";
                    break;

                case "E":
                    ViewState["id"] = Request.QueryString["pid"];
                    btnSubmit.Text = "Update";
                    btnCancel.Text = "Close";
                    LoadDdl();
                    break;

                case "V":
                    ViewState["id"] = Request.QueryString["pid"];
                    LoadDdl();
                    btnSubmit.Enabled = false;
                    btnCancel.Text = "Close";
                    break;
            }
        }
        // This runs on every request and after the switch, so a locked period or asset overrides
        // the enabling done above.
        if ((Request.QueryString["isPeriodLocked"] == "1") || (Request.QueryString["isAssetLocked"] == "1"))
        {
            btnSubmit.Enabled = false;
        }
        // Each amount box calls GetClosing in the browser on every key press, and these attributes
        // are added again on each request.
        txtAddition.Attributes.Add("onkeyup", "return GetClosing();");
        txtDep.Attributes.Add("onkeyup", "return GetClosing();");
        txtDepAddl.Attributes.Add("onkeyup", "return GetClosing();");
        txtDepAdj.Attributes.Add("onkeyup", "return GetClosing();");
        txtDepDouble.Attributes.Add("onkeyup", "return GetClosing();");
        txtDepTriple.Attributes.Add("onkeyup", "return GetClosing();");
        txtDiscard.Attributes.Add("onkeyup", "return GetClosing();");
        txtOpening.Attributes.Add("onkeyup", "return GetClosing();");
        txtSale.Attributes.Add("onkeyup", "return GetClosing();");
        txtValueAdj.Attributes.Add("onkeyup", "return GetClosing();");
        txtWriteoff.Attributes.Add("onkeyup", "return GetClosing();");
        
    }


    private void LoadDdl()
    {

        FamsData famsData = (FamsData)GetInstance.GetClass("EditDepreciation");
        String detailBalance;
        // Without a subperiod the key ends in 0. For example, pid 12, book B1 and period 3 give
        // AssetList|12|B1|3|0.
        if (C.Str(Request.QueryString["subperiodid"]) != "")
        {
             detailBalance = "AssetList|" + Request.QueryString["pid"] + "|" + Request.QueryString["bookid"] + "|" + Request.QueryString["periodid"] + "|" + Request.QueryString["subperiodid"];
        }
        else
        {
            detailBalance = "AssetList|" + Request.QueryString["pid"] + "|" + Request.QueryString["bookid"] + "|" + Request.QueryString["periodid"] + "|0";
        }
        DataTable dt = famsData.SelectData(detailBalance);
        if (dt.Rows.Count > 0)
        {
            ddlAsset.DataSource = dt;
            ddlAsset.DataTextField = C.Str(dt.Columns["assetname"]);
            ddlAsset.DataValueField = C.Str(dt.Columns["assetdetailbalance_pid"]);
            ddlAsset.DataBind();
        }
        // Binding the list does not raise SelectedIndexChanged, so the handler is called directly
        // to load the first item's balances.
        if (ddlAsset.Items.Count > 0)
        {
            ddlAsset_SelectedIndexChanged(ddlAsset, new EventArgs());
        }
        // With only one row there is nothing to choose, so the list is disabled.
        if (ddlAsset.Items.Count == 1)
        {
            ddlAsset.Enabled = false;
        }
    }


    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("EditDepreciation");
        FieldNames.AssetDetailBalances objCols1 = new FieldNames.AssetDetailBalances();
        famsData.SelectData(objCols1);
        
            objCols1.Book_Fid = Request.QueryString["bookid"];
            objCols1.AssetDetail_Fid = C.Int(Request.QueryString["pid"]);
            objCols1.SubPeriod_Pid = C.Int(Request.QueryString["subperiodid"]);
            objCols1.OpeningBal = C.Dbl(txtOpening.Text);
            objCols1.CostAddition = C.Dbl(txtAddition.Text);
            objCols1.SaleValue = C.Dbl(txtSale.Text);
            objCols1.DiscardValue = C.Dbl(txtDiscard.Text);
            objCols1.WriteOfff = C.Dbl(txtWriteoff.Text);
            objCols1.ValueAdj = C.Dbl(txtValueAdj.Text);
            objCols1.Depreciation = C.Dbl(txtDep.Text);
            objCols1.DepDouble = C.Dbl(txtDepDouble.Text);
            objCols1.DepTriple = C.Dbl(txtDepTriple.Text);
            objCols1.DepAddl = C.Dbl(txtDepAddl.Text);
            objCols1.ClosingBal = C.Dbl(txtClosing.Text);
            objCols1.DaysInUse = C.Dbl(txtDays.Text);
            objCols1.DepAdj = C.Dbl(txtDepAdj.Text);
            objCols1.ProgCost = C.Dbl(txtProgCost.Text);
            objCols1.ProgDep = C.Dbl(txtProgDep.Text);
            objCols1.ParentID = 0;
            int locked = 0;
            // A checked box maps to 1 and an unchecked box to 0.
            if (chkLocked.Checked)
            {
                locked = 1;
            }
            objCols1.Locked = locked;

      int i = 0;

          // The selected dropdown value is the primary key of the balance row being saved.
          objCols1.AsetDetailBalance_Pid = C.Int(ddlAsset.SelectedValue);
          System.Collections.Hashtable htData = new System.Collections.Hashtable();
          htData["DetailBalance"] = objCols1;
          // Tells UpdateData whether the original-cost fields were shown. Those fields are filled
          // only when LoadData found an OriginalAssetCost row.
          htData["ModifyAsset"] = pnlAsset.Visible;
          htData["AssetCost"] = C.Dbl(txtAssetCost.Text);
          htData["AccDep"] = C.Dbl(txtAccDep.Text);
          htData["BookID"] = hdnBookID.Value;
          htData["AssetID"] = C.Int(hdnAssetID.Value);
          String strIds = "";
          // Lists every dropdown id, not just the selected one. For example, values 4, 7 and 9
          // give 4,7,9 once the trailing comma is trimmed.
          for (int j = 0; j < ddlAsset.Items.Count; j++)
          {
              strIds = strIds + C.Int(ddlAsset.Items[j].Value) + ",";
          }
          strIds = strIds.Trim(',');
          htData["ids"] = strIds;
          i = famsData.UpdateData(htData);
          if (i > 0)
          {
              // Code 1 is returned when at most one row was listed and 3 when several were, so the
              // browser gets a different value for each case.
              if (ddlAsset.Items.Count <= 1)
              {
                  hdnIsClose.Value = "1";
              }
              else
              {
                  hdnIsClose.Value = "3";
              }
              DisplayMessage.ShowMessage(1, "Record successfully updated", "");
              return;
          }

        btnSubmit.Enabled = true;
        hdnIsClose.Value = "2";
        DisplayMessage.ShowMessage(0, "", "Record could not be updated");
    }

    /// <summary>
    /// Fills the amount boxes from the Details row of the selected balance id, then looks up the
    /// original asset cost for the same id. An exception, such as Rows[0] on an empty result, stops
    /// the filling at that point and shows no message.
    /// </summary>
    public void LoadData()
    {
        
        try
        {
            FamsData famsData = (FamsData)GetInstance.GetClass("EditDepreciation");
            DataTable Dt = famsData.SelectData("Details|" + ddlAsset.SelectedValue);
            txtOpening.Text = C.Str(Dt.Rows[0]["openingbal"]);
            txtAddition.Text = C.Str(Dt.Rows[0]["costaddition"]);
            txtSale.Text =  C.Str(Dt.Rows[0]["salevalue"]);
            txtDiscard.Text = C.Str(Dt.Rows[0]["discardvalue"]);
            txtWriteoff.Text = C.Str(Dt.Rows[0]["writeoff"]);
            txtValueAdj.Text =  C.Str(Dt.Rows[0]["valueadj"]);
            txtDep.Text =  C.Str(Dt.Rows[0]["depreciation"]);
            txtDepDouble.Text =  C.Str(Dt.Rows[0]["depdouble"]);
            txtDepTriple.Text =  C.Str(Dt.Rows[0]["deptriple"]);
            txtDepAddl.Text =  C.Str(Dt.Rows[0]["depaddl"]);
            txtClosing.Text =  C.Str(Dt.Rows[0]["closingbal"]); 
            txtDays.Text =  C.Str(Dt.Rows[0]["daysinuse"]);
            txtDepAdj.Text =  C.Str(Dt.Rows[0]["depadj"]);
            txtProgCost.Text =  C.Str(Dt.Rows[0]["progcost"]);
            txtProgDep.Text =  C.Str(Dt.Rows[0]["progdep"]);
            // A locked row disables submit, while an unlocked row leaves the button as Page_Load
            // set it.
            if (C.Int(Dt.Rows[0]["locked"]) == 1)
            {
                chkLocked.Checked = true;
                btnSubmit.Enabled = false; 
            }
            else
            {
                chkLocked.Checked = false;
            }
            DataTable dtAssetCost = famsData.SelectData("OriginalAssetCost|" + ddlAsset.SelectedValue );
            // The selection handler hides the panel before this call, so the panel shows only when
            // this lookup returns a row. Its hidden fields then carry the book and asset ids to
            // btnSubmit_Click.
            if (dtAssetCost.Rows.Count > 0)
            {
                pnlAsset.Visible = true;
                pnlAsset.GroupingText = "Original Asset Cost/Depr for " + C.Str(dtAssetCost.Rows[0]["book_name"]);
                txtAssetCost.Text = (C.Dbl(dtAssetCost.Rows[0]["cost"])).ToString();
                txtAccDep.Text = (C.Dbl(dtAssetCost.Rows[0]["accdep"])).ToString();
                hdnBookID.Value = C.Str(dtAssetCost.Rows[0]["book_fid"]);
                hdnAssetID.Value = C.Int(dtAssetCost.Rows[0]["assetdetail_pid"]).ToString();
            }
        }
        catch (Exception)
        {
            
        }
    }


    /// <summary>
    /// Hiding the panel first stops the previous asset's panel from staying visible when the new
    /// asset has no cost row.
    /// </summary>
    protected void ddlAsset_SelectedIndexChanged(object sender, EventArgs e)
    {
        pnlAsset.Visible = false;
        LoadData();
    }
}
