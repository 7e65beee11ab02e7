/*
 * Shows asset shift details in a Telerik grid. First load presets a one-month date range and the
 * filter ids to "0". BindGrid queries with "Filter|" plus the ids when hdnFilterIds holds a value
 * other than empty or "0", and with "Assets|0" otherwise. The paging button sets the page size and
 * rebinds.
 */
using System;
using System.Data;
using Conversion;
using ViewStateToFS;

public partial class ViewAssetUse : BasePageViewState
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        btnSubmit.Attributes.Add("onclick", "return OpenCommonFilter();");
        txtFrom.Attributes.Add("onpropertychange", "return FillDates();");

        if (!IsPostBack)
        {
            txtFrom.Text = System.DateTime.Now.ToString("dd-MM-yyyy");
            // The end date is one month on, less a day: starting on 15-03-2024 gives 14-04-2024.
            txtTo.Text = System.DateTime.Now.AddMonths(1).Subtract(new TimeSpan(1, 0, 0, 0)).ToString("dd-MM-yyyy");
            hdnFilterIds.Value = "0";
        }
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {

    }
    protected void btnPaging_Click(object sender, EventArgs e)
    {

        // Entries below 10, such as 5, are raised to a page size of 10.
        if (C.Int(txtPager.Text) < 10)
        { dgData.PageSize = 10; }
        else
        {
            dgData.PageSize = C.Int(txtPager.Text);
        }
        // Setting the page size alone does not reload rows, so the grid is rebound here.
        this.BindGrid();
        dgData.DataBind();
    }

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();

    }

    protected void BindGrid()
    {

        FamsData famsData = (FamsData)GetInstance.GetClass("AssetShiftDetails");
        DataTable dt;


        if (hdnFilterIds.Value != "" && hdnFilterIds.Value != "0")
        {
            dt = famsData.SelectData("Filter|" + hdnFilterIds.Value);
        }
        else
        {
            dt = famsData.SelectData("Assets|0");
        }

        dgData.DataSource = dt;
    }
}
