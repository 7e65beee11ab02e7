/*
 * Lists letter designs in a Telerik grid and deletes the selected one from a toolbar button. The
 * grid asks for its data through NeedDataSource, which calls BindGrid; after a delete, Rebind
 * makes the grid raise that event again so the list reloads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Conversion;
using System.Collections;
using System.Data;
using ViewStateToFS;

public partial class LetterDesigner_View : BasePageViewState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {      
        FamsData vFa = (FamsData)GetInstance.GetClass("LetterDesigner");
        Hashtable htCondition = new Hashtable();
        htCondition["Type"] = "LetterDesignerlist";
        DataTable dt = vFa.SelectData(htCondition);
        // Only DataSource is set here; the grid does the binding itself after NeedDataSource
        // returns.
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {        
        if (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable hashValue = new Hashtable();
            hashValue["Type"] = "DeleteLetterDesigner";
            // Takes the key of the first selected row, using the first client data key name to
            // look it up in that row's key values.
            hashValue["ID"] = ((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]];
            FamsData vfimLetterDesigner = (FamsData)GetInstance.GetClass("LetterDesigner");
            vfimLetterDesigner.DeleteData(hashValue);
            dgData.Rebind();
        }
    }
   
}
