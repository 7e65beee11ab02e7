/*
 * Lists depreciation methods in a Telerik grid: each time the grid needs data, BindGrid queries
 * the MstDepreciationMethods class with a freshly built DepMethodCompWise object and sets the
 * returned DataTable as the grid source.
 */
using System;
using System.Data;
using ViewStateToFS;

public partial class MasterDepreciationMethods : BasePageViewState
{

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }

    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    public void BindGrid()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("MstDepreciationMethods");
        FieldNames.DepMethodCompWise depMethodUsedComp = new FieldNames.DepMethodCompWise(); ;       
        DataTable dt = famsData.SelectData(depMethodUsedComp);
        dgData.DataSource = dt;
    }
}
