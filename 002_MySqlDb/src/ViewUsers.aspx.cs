/*
 * Lists user records in a Telerik RadGrid and deletes the selected user from a toolbar.
 * NeedDataSource calls BindGrid, which fetches rows through the FamsData object registered as
 * "ViewUser". The "D" command deletes by the row's data key. Only when rows were affected does it
 * rebind and write a TrackChanges entry under "Options".
 */
using System;
using System.Collections;
using System.Security.Principal;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

public partial class ViewUsers : ViewStateToFS.BasePageViewState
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
        FamsData objFamsData;
        objFamsData = (FamsData)GetInstance.GetClass("ViewUser");
        FieldNames.UserMaster objfield = new FieldNames.UserMaster();
        DataTable dt = new DataTable();
        dt = objFamsData.SelectData(objfield);
        // RadGrid binds by itself after NeedDataSource, so only DataSource is set.
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        // The selection check is part of the condition, so with nothing selected the click does
        // nothing.
        if (((RadToolBarButton)e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable ht = new Hashtable();
            ht["parenttype"] = "Options";
            ht["typem"] = "User";
            ht["modnum"] = "03";
            GridItem dr = dgData.SelectedItems[0];
            ht["typename"] = "'" + dr.Cells[2].Text.Replace("'", "''") + "'";
            FamsData objData = (FamsData)GetInstance.GetClass("ViewUser");
            FieldNames.UserMaster objfield = new FieldNames.UserMaster();
            // The key value comes from DataKeyValues at the selected item's index, under the first
            // client data key name.
            objfield.User_Id_Pk = Conversion.C.Int(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);
            int success = objData.DeleteData(objfield);
            if (success > 0)
            {
                dgData.Rebind();
                objData = (FamsData)GetInstance.GetClass("TrackChanges");
                objData.InsertData(ht);
            }
        }
    }




}
