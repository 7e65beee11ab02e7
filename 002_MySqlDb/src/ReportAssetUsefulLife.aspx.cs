/*
 * Builds a paged grid report of asset useful life as of a chosen date. The submit button shows the
 * grid area and calls Rebind, which raises NeedDataSource, and that in turn calls BindGrid.
 * BindGrid loads the rows from the GetReport data object and splits each day count into years,
 * months and days.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using C = Conversion.C;

public partial class ReportAssetUsefulLife : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        divGriddata.Visible = true;
        dgData.CurrentPageIndex = 0;
        dgData.Rebind();
    }

    public void BindGrid()
    {
        Hashtable htTab = new Hashtable();
        FamsData famsData = (FamsData)GetInstance.GetClass("GetReport");
        htTab["Type"] = "GetAssetUsefulLife";
        // SelectedDate is nullable, so .Value throws when no date has been picked.
        htTab["selecteddate"] = txtdate.SelectedDate.Value.ToString("yyyy-MM-dd");
        htTab["showexpiredasset"] = chkExpiredAsset.Checked;
        DataTable dt = famsData.SelectData(htTab);
        if (dt.Rows.Count > 0)
        {
            dt.Columns.Add("Years");
            dt.Columns.Add("Months");
            dt.Columns.Add("Days");

            for (int a = 0; a < dt.Rows.Count; a++)
            {
                DataRow dr = dt.Rows[a];
                // Uses 365-day years and 30-day months. For example, 800 days gives 2 years, and
                // the 70 days left give 2 months and 10 days.
                int years = C.Int(dr["diffdays"]) / 365;
                int days = C.Int(dr["diffdays"]) % 365;
                int months = days / 30;
                days = days % 30;

                dr["Years"] = years;
                dr["Months"] = months;
                dr["Days"] = days;
            }
        }
        dgData.DataSource = dt;
    }

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        if (divGriddata.Visible)
        {
            BindGrid();
        }
    }
}
