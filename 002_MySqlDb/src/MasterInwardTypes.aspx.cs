/*
 * Supplies the inward-types grid with its rows: the grid's NeedDataSource event calls BindGrid,
 * which fetches a table from the MstInwardTypes data class.
 */
#region " Namespaces"

using System;
using System.Data;
using FAMS;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FieldNames;

#endregion


public partial class MasterInwardTypes : ViewStateToFS.BasePageViewState
{
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
        }
    }
    public void BindGrid()
    {

        FamsData objFAMS = (FamsData)GetInstance.GetClass("MstInwardTypes");
        InwardTypes objField = new InwardTypes();
        objField.InwardTypeName = "InwardList";
        DataTable dt = objFAMS.SelectData(objField);
        // Only the data source is set; the Telerik grid binds it itself after NeedDataSource
        // returns, so no DataBind call is made here.
        dgData.DataSource = dt;
    }
}
