/*
 * Fills the ownership-type grid. Whenever the Telerik grid needs data, BindGrid asks the
 * MstOwnershipType data class for the list, passing "OwnershipList" in the request object's name
 * field, and assigns the resulting table as the grid's source.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FAMS;
using Telerik.Web.UI;

public partial class MasterOwnershipType : ViewStateToFS.BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
      
        if (!IsPostBack)
        { 
        
        }
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData cmd;
        cmd = (FamsData)GetInstance.GetClass("MstOwnershipType");
        FieldNames.OwnershipType fn = new FieldNames.OwnershipType();
        fn.OwnershipTypeName = "OwnershipList";
        DataTable dt = cmd.SelectData(fn);
        dgData.DataSource = dt;
    }
   
}
