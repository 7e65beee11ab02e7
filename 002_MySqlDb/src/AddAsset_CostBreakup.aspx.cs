/*
 * Shows, adds, edits and deletes the cost breakup lines of one asset detail, chosen by the
 * assetdetailid and IsWip query values. BindGrid loads the lines into dgData whenever the grid
 * asks for data. dgData_ItemDataBound sums the row amounts into totalamount and writes the sum to
 * the footer. Every change goes through the same "AssetCostBreakup" data class and then rebinds
 * the grid, so the list and the total are rebuilt. Opening the page with type "V" turns off the
 * add button.
 */
using System;
using System.Data;
using System.Collections;
using Telerik.Web.UI;
using System.Web.Profile;
using ViewStateToFS;
public partial class AddAsset_CostBreakup : BasePageViewState
{
    #region Profile Properties

    protected DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as DefaultProfile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }

    #endregion Profile Properties
    /// <summary>
    /// Running footer total. It starts at 0 on each request because the page object is new each
    /// time, and it only ever grows as data rows are bound.
    /// </summary>
    double totalamount = 0;
    /// <summary>
    /// Returns false only when the type query value is exactly "V"; a missing or different type
    /// returns true.
    /// </summary>
    public bool visiblity()
    {
        if (Request.QueryString["type"] == "V")
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The first GET binds the grid directly. Later rebinds go through
            // dgData_NeedDataSource.
            BindGrid();
            ViewState["sort"] = "";
        }

        // Applied on every load, postbacks included, so view mode keeps the add button disabled.
        if (Request.QueryString["type"] == "V")
        {
            btnAddBreakCost.Enabled = false;
        }
    }

    protected void dgData_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem item = (GridDataItem)e.Item;

            RadNumericTextBox txt = (RadNumericTextBox)item.FindControl("txtRadAmount");
            // Amounts are added with their decimal part, so fractional lines count fully in the
            // footer total.
            totalamount = totalamount + Conversion.C.Dbl(txt.Text);
        }
        // The footer shows whatever has been added by then, so the total is only complete if the
        // data rows are bound before the footer.
        if (e.Item is GridFooterItem)
        {
            GridFooterItem footer = e.Item as GridFooterItem;
            footer["Amount"].Text = "Total: " + totalamount.ToString();
        }
    }

    protected void btnAddBreakCost_Click(object sender, EventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetCostBreakup");
        FieldNames.CostBreakup cb = new FieldNames.CostBreakup();

        cb.Assetdetailid = Conversion.C.Int(Request.QueryString["assetdetailid"]);
        cb.Description = txtDetails.Text;
        cb.Amount = Conversion.C.Dbl(txtamount.Text);
        cb.IsWip = Conversion.C.Bool(Request.QueryString["IsWip"]);

        // The cap against the asset's cost is enforced only when Users.MatchCostBreakup is set;
        // otherwise any amount is inserted.
        if (Users.MatchCostBreakup)
        {
            string ft = "TotalBreakup|" + Conversion.C.Int(Request.QueryString["assetdetailid"]);
            DataTable dt = fd.SelectData(ft);
            if (dt.Rows.Count > 0)
            {                                         
                // Example: existing lines total 800, new amount 300, Assetcost 1000 gives 1100 >
                // 1000, so the insert is refused. A sum of exactly 1000 passes because the test is
                // strict. If the query returns no row, no check is made.
                double y = Conversion.C.Dbl(dt.Rows[0]["amount"]);                
                if(y + Conversion.C.Dbl(txtamount.Text) > Conversion.C.Dbl(Request.QueryString["Assetcost"]))
                {                    
                    DisplayMessage.ShowMessage(2, "Asset cost break cannot be greater than total cost of asset.", "");
                    return;
                }                                
            }    
        }

        // The grid is refreshed only when InsertData reports a positive count. The inputs are
        // cleared and hdnSuccess is set even when that count is 0.
        int res = fd.InsertData(cb);
        if (res > 0)
        {
            dgData.Rebind();
        }
        txtDetails.Text = "";
        txtamount.Text = "";
        hdnSuccess.Value = "1";
    }
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetCostBreakup");
        // QueryString lookups ignore case, so "AssetDetailId" reads the same value as
        // "assetdetailid". IsWip is passed as its raw text, giving a key such as
        // "BreakupList|42|true".
        DataTable dt = fd.SelectData("BreakupList|" + Conversion.C.Int(Request.QueryString["AssetDetailId"]) + "|" + Request.QueryString["IsWip"]);
        dgData.DataSource = dt;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        FamsData fd = (FamsData)GetInstance.GetClass("AssetCostBreakup");
        // Only the first selected row is deleted. Its id is the first client data key stored for
        // that row's item index.
        if (((RadToolBarButton)e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            FieldNames.CostBreakup cb = new FieldNames.CostBreakup();
            cb.Costbreakupid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            cb.Assetdetailid = Conversion.C.Int(Request.QueryString["assetdetailid"]);
            cb.IsWip = Conversion.C.Bool(Request.QueryString["IsWip"]);

            int res = fd.DeleteData(cb);
            if (res > 0)
            {
                dgData.Rebind();
            }
        }

        // Sized to every grid row but filled only for the "S" command.
        FieldNames.CostBreakup[] cb1 = new FieldNames.CostBreakup[dgData.Items.Count];
        if (((RadToolBarButton)e.Item).CommandName == "S")
        {
            // Each row's current text box values are read back, so edits made in the grid are
            // saved together in one UpdateData call.
            for (int i = 0; i < dgData.Items.Count; i++)
            {
                GridItem dataItem = dgData.Items[i];

                RadTextBox txt = (RadTextBox)dataItem.FindControl("txtRadDetails");
                RadNumericTextBox txt1 = (RadNumericTextBox)dataItem.FindControl("txtRadAmount");
                cb1[i] = new FieldNames.CostBreakup();
                cb1[i].Assetdetailid = Conversion.C.Int(Request.QueryString["assetdetailid"]);
                cb1[i].Description = txt.Text;
                cb1[i].Amount = Conversion.C.Dbl(txt1.Text);
                cb1[i].Costbreakupid = Conversion.C.Int(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.Items[i].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
                cb1[i].IsWip = Conversion.C.Bool(Request.QueryString["IsWip"]);
            }
            Hashtable ht = new Hashtable();
            ht["Save"] = cb1;
            int res = fd.UpdateData(ht);
            if (res > 0)
            {
                dgData.Rebind();
            }
        }
        // Set after any toolbar command, whether or not a delete or save happened.
        hdnSuccess.Value = "1";
    }
}
