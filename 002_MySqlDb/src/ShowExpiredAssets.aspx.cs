/*
 * Lists assets for a chosen book and period and posts amounts against the general reserve, in one
 * of two modes chosen by the Pagecall query value. In writeoffvalue mode it shows expired assets
 * and how much of their opening balance lies above the residual value. In adjustvalue mode it
 * shows assets whose residual value exceeds their opening balance and the gap to be covered from
 * the reserve. BindGridIntermediate fetches the rows, derives the residual and transfer columns
 * and filters the rows, while the book, period and checkbox handlers only rebind.
 * RadToolBar1_ButtonClick sends the selected rows with the period start and reserve type, then
 * rebinds.
 */
using System;
using System.Collections;
using System.Data;
using FAMS;
using Conversion;
using Telerik.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
public partial class ShowExpiredAssets : ViewStateToFS.BasePageViewState
{
    public static string TestPath = @"C:\FAMSTestPage.txt";

    public int QsId
    {
        get
        {
            string str = Request.QueryString[("pid")];
            return C.Int(str);
        }
    }

    public string Qstype
    {
        get
        {

            return Request.QueryString[("type")];
        }
    }
        

    public int PeriodLock
        {
        get
        {

            return C.Int(periodlocked);
        }
        }
    
    public static void TestWorking(string Message)
    {
    }

    public bool periodlocked = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        SetPermissions("A/E");
        TestWorking("Page load start");
        // Books load before periods because LoadPeriod reads the selected book; the grid is then
        // bound for the initial selection.
        if (!IsPostBack)
        {
            TestWorking("Alert 2");
            LoadBook();
            LoadPeriod();
            dgData.Rebind();
        }
        // Runs on every request, including postbacks. In adjustvalue mode the two checkboxes are
        // hidden and the toolbar's first button is relabelled. If the command item or toolbar
        // cannot be found, the exception is ignored and the label stays as it is.
        if (Request.QueryString["Pagecall"] == "adjustvalue")
        {
            chkZeroResidual.Visible = false;
            chkAssetWDVGreaterthanResidualVal.Visible = false;
            try
            {
                GridTableView gtview = dgData.MasterTableView;
                RadToolBarButton toolbar = (RadToolBarButton)gtview.GetItems(GridItemType.CommandItem)[0].FindControl("RadToolBar1").Controls[0];
                if (toolbar != null)
                {
                    toolbar.Text = "Transfer from General Reserve";
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Both checkbox handlers only rebind; BindGridIntermediate reads the checkboxes while it
    /// builds the rows.
    /// </summary>
    protected void chkAssetWDVGreaterthanResidualVal_CheckedChanged(object sender, EventArgs e)
    {
        dgData.Rebind();   
    }

    protected void chkZeroResidual_CheckedChanged(object sender, EventArgs e)
    {
            dgData.Rebind();
        }
   
    private void LoadBook()
    {
        TestWorking("Book Start");
        FamsData cmd = (FamsData)GetInstance.GetClass("LoadDdl");
        DataTable dt1 = cmd.SelectData("NonITBook");
        ddlBook.DataSource = dt1;
        ddlBook.DataTextField = "book_name";
        ddlBook.DataValueField = "book_fid";
        ddlBook.DataBind();
        TestWorking("Book End");
    }

    private void LoadPeriod()
    {
        TestWorking("Period Start");
        FamsData cmd = (FamsData)GetInstance.GetClass("LoadDdl");
        // Periods are fetched for the selected book with the key "Period|<book id>". The list is
        // cleared first so that only this book's periods show.
        DataTable dt1 = cmd.SelectData("Period" + "|" + ddlBook.SelectedValue);
        ddlPeriod.Items.Clear();
        ddlPeriod.DataSource = dt1;
        ddlPeriod.DataTextField = "period";
        ddlPeriod.DataValueField = "period_pid";
        ddlPeriod.DataBind();
        TestWorking("Period End");
    }

    /// <summary>
    /// A new book needs its own periods loaded before the grid is rebound, because the rebind uses
    /// the selected period.
    /// </summary>
    protected void ddlBook_SelectedIndexChanged(object sender, EventArgs e)
    {
        TestWorking("Book changed");
        LoadPeriod();
        dgData.Rebind();
        TestWorking("Book changed 2");
    }

    protected void ddlPeriod_SelectedIndexChanged(object sender, EventArgs e)
    {
        TestWorking("period changed 1");
        dgData.Rebind();
        TestWorking("Book changed 2");
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        TestWorking("Data bind start");
        BindGridIntermediate();
    }

    public void BindGridGridAdjust()
    {
    }

    /// <summary>
    /// Builds the grid's source. It fetches rows for the book and period, adds assetresidualValue
    /// and transferclosingVal to each row, and then keeps only the rows that the mode and
    /// checkboxes ask for.
    /// </summary>
    public void BindGridIntermediate()
    {
        string periodFrom = "";
        string periodTo = "";
        string Period = "";
        FamsData cmd = (FamsData)GetInstance.GetClass("ExpiredAssets");
        Hashtable ht = new Hashtable();
        if (ddlPeriod.SelectedItem != null)
        {
            // A period text "A To B" becomes "A_B" and splits into periodFrom "A" and periodTo
            // "B"; with no period selected, both stay empty.
            Period = ddlPeriod.SelectedItem.Text.ToString().Replace(" To ", "_");
            periodFrom = C.Str(Period.Split('_').GetValue(0));
            periodTo = C.Str(Period.Split('_').GetValue(1));
        }
        if (Request.QueryString["Pagecall"] == "writeoffvalue")
        {
            ht["Type"] = "ShowExpiredAssets";
            // An empty user setting falls back to "W" here and to "V" for adjustvalue, matching
            // the toolbar save.
            ht["Transfertype"] = C.Str(Users.TransferToGeneralReserve) == "" ? "W" : Users.TransferToGeneralReserve;
        }
        else if (Request.QueryString["Pagecall"] == "adjustvalue")
        {
            ht["Type"] = "ShowAssetsWithOpeningBalLessThanResidualVal";
            ht["Transfertype"] = C.Str(Users.TransferFromGeneralReserve) == "" ? "V" : Users.TransferFromGeneralReserve;
        }
        ht["BookId"] = ddlBook.SelectedValue;
        ht["PeriodFrom"] = periodFrom;
        ht["PeriodTo"] = periodTo;
        DataTable dt1 = cmd.SelectData(ht);
        dt1.Columns.Add("assetresidualValue");
        dt1.Columns.Add("transferclosingVal");
        double transferAmount = 0.0;
        double resAmount = 0.0;
        if (dt1 != null && dt1.Rows.Count > 0)
        {
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DataRow dr = dt1.Rows[i];

                // With chkZeroResidual unticked, the residual comes from the asset's own setting
                // if that is above 0, else from its category's setting, else it is 0. Type "%"
                // means a percentage of assetcost and "=" a fixed amount; for example, 10 % of a
                // cost of 5000 gives 500. Users.ResidualValueRoundOff rounds the result to a whole
                // number, and any other type leaves the column empty.
                if (chkZeroResidual.Checked == false)
                {
                    resAmount = C.Flt(dr["assetcost"]);
                    if (C.Flt(dr["assetresidualval"]) > 0.0)
                    {
                        transferAmount = C.Flt(dr["assetresidualval"]);
                        if (C.Str(dr["assetresidualtype"]) == "%")
                        {

                            if (Users.ResidualValueRoundOff)
                            {
                                dr["assetresidualValue"] = System.Math.Round(((transferAmount / 100) * resAmount));

                            }
                            else
                            {
                                dr["assetresidualValue"] = ((transferAmount / 100) * resAmount);
                            }

                        }
                        else if (C.Str(dr["assetresidualtype"]) == "=")
                        {
                            if (Users.ResidualValueRoundOff)
                            {
                                dr["assetresidualValue"] = System.Math.Round(transferAmount);
                            }
                            else
                            {
                                dr["assetresidualValue"] = (transferAmount);
                            }
                        }
                    }
                    else if (C.Flt(dr["assetcatresidualval"]) > 0.0)
                    {
                        transferAmount = C.Flt(dr["assetcatresidualval"]);
                        if (C.Str(dr["assetcatresidualtype"]) == "%")
                        {

                            if (Users.ResidualValueRoundOff)
                            {
                                dr["assetresidualValue"] = System.Math.Round(((transferAmount / 100) * resAmount));
                            }
                            else
                            {
                                dr["assetresidualValue"] = ((transferAmount / 100) * resAmount);
                            }
                        }
                        else if (C.Str(dr["assetcatresidualtype"]) == "=")
                        {
                            if (Users.ResidualValueRoundOff)
                            {
                                dr["assetresidualValue"] = System.Math.Round(transferAmount);
                            }
                            else
                            {
                                dr["assetresidualValue"] = transferAmount;
                            }
                        }
                    }
                    else
                    {
                        dr["assetresidualValue"] = 0;
                    }
                    // In writeoffvalue mode the transfer is the opening balance above the residual
                    // value, never below 0: an opening balance of 1200 with a residual of 500
                    // gives 700, and a residual of 1500 gives 0. In adjustvalue mode the transfer
                    // is set only when the residual is larger: 1500 against 1200 gives 300.
                    if (Request.QueryString["Pagecall"] == "writeoffvalue")
                    {
                        if (C.Flt(dr["CalOpeningBal"]) - C.Flt(dr["assetresidualValue"]) >= 0.0)
                        {
                            dr["transferclosingVal"] = (C.Flt(dr["CalOpeningBal"]) - C.Flt(dr["assetresidualValue"]));


                        }
                        else
                        {
                            dr["transferclosingVal"] = 0.0;
                        }
                    }
                    else if (C.Flt(dr["assetresidualValue"]) > C.Flt(dr["CalOpeningBal"]))
                    {
                        dr["transferclosingVal"] = (C.Flt(dr["assetresidualValue"]) - C.Flt(dr["CalOpeningBal"]));
                    }
                }
                else
                {
                    // With chkZeroResidual ticked, no residual is kept and the whole opening
                    // balance is transferred.
                    dr["assetresidualValue"] = 0;
                    dr["transferclosingVal"] = (C.Flt(dr["CalOpeningBal"]));
                }


            }
        }
        if (Request.QueryString["Pagecall"] == "writeoffvalue")
        {
            // With the checkbox ticked, only assets whose opening balance exceeds the residual
            // value are shown. Clone copies the columns without any rows, and ImportRow copies
            // each row that is kept.
            if (chkAssetWDVGreaterthanResidualVal.Checked == true)
            {
                DataTable dtExAssets = dt1.Clone();
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    DataRow dr = dt1.Rows[i];

                    if (C.Dbl(dr["CalOpeningBal"]) > C.Dbl(dr["assetresidualValue"]))
                    {
                        dtExAssets.ImportRow(dr);
                    }
                }
                dgData.DataSource = dtExAssets;
            }
            else
            {
                dgData.DataSource = dt1;
            }
        }
        else
        {
            // In adjustvalue mode only assets whose residual value exceeds the opening balance are
            // shown, and the transfer column's header is renamed to match.
            DataTable dtBelowZeroAssets = dt1.Clone();
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                DataRow dr = dt1.Rows[i];

                if (C.Dbl(dr["assetresidualValue"]) > C.Dbl(dr["CalOpeningBal"]))
                {
                    dtBelowZeroAssets.ImportRow(dr);
                }
            }
            GridColumn header = dgData.Columns.FindByUniqueName("transferclosingVal");
            header.HeaderText = "To be Transfered from Reserve";
            dgData.DataSource = dtBelowZeroAssets;
        }
    }

    /// <summary>
    /// The WA button sends each selected row's cell 3 and cell 12 texts as a two-column array, so
    /// those indexes must match the grid's column order. Nothing happens when no row is selected.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "WA")
        {
            if (dgData.SelectedItems.Count > 0)
            {

                string[,] SelectedItems = new string[dgData.SelectedItems.Count, 2];

                for (int i = 0; i < dgData.SelectedItems.Count; i++)
                {
                    if (Request.QueryString["Pagecall"] == "writeoffvalue")
                    {
                        GridItem dataitem = dgData.SelectedItems[i];
                        SelectedItems[i, 0] = dataitem.Cells[3].Text;
                        SelectedItems[i, 1] = dataitem.Cells[12].Text;
                    }
                    else
                    {
                        GridItem dataitem = dgData.SelectedItems[i];
                        SelectedItems[i, 0] = dataitem.Cells[3].Text;
                        // In adjustvalue mode, a reserve type of D sends the amount with a leading
                        // minus sign.
                        if (Users.TransferFromGeneralReserve =="D")
                        {
                            SelectedItems[i, 1] = "-" + dataitem.Cells[12].Text;
                        }
                        else
                        {
                            SelectedItems[i, 1] = dataitem.Cells[12].Text;
                        }
                    }

                }
                FamsData cmd = (FamsData)GetInstance.GetClass("ExpiredAssets");
                Hashtable ht = new Hashtable();
                ht["Type"] = "AssignWriteOffToAsset";
                ht["Assetdetails"] = SelectedItems;
                string periodFrom = "";

                string Period = "";
                if (ddlPeriod.SelectedItem != null)
                {
                    // Here "To" is replaced without the surrounding spaces, so the start part
                    // keeps a trailing space, which Trim removes; only the period start is sent.
                    Period = ddlPeriod.SelectedItem.Text.ToString().Replace("To", "_");
                    periodFrom = C.Str(Period.Split('_').GetValue(0));
                }
                ht["PeriodFrom"] = periodFrom.Trim();
                if (Request.QueryString["Pagecall"] == "writeoffvalue")
                {
                    // The reserve type falls back to W or V, as in BindGridIntermediate.
                    ht["ReserveType"] = Users.TransferToGeneralReserve == "" ? "W" : Users.TransferToGeneralReserve;
                }
                else
                {
                    ht["ReserveType"] = Users.TransferFromGeneralReserve == "" ? "V" : Users.TransferFromGeneralReserve;
                }
                int retVal = cmd.InsertData(ht);
                // On success the grid is rebound so that the list reflects the posted values.
                if (retVal > 0)
                {
                    dgData.Rebind();
                }
            }
        }
    }
}
