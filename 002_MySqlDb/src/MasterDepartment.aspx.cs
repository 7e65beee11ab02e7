/*
 * Lists departments in a RadGrid and deletes every selected row from a toolbar button, logging the
 * deletion. BindGrid fills the grid from the "MstDepartment" FamsData object, using a
 * FieldNames.Department object as the query argument. On delete, each selected row's id (cell 3)
 * and name (cell 4) are collected into comma-separated lists. The ids go to DeleteData as one
 * Department_Pid value. Only if rows were deleted is a record written to the "TrackChanges" data
 * object and the grid rebound.
 */
using System;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;


using Telerik.Web;
using Telerik.Web.UI;

public partial class MasterDepartment : ViewStateToFS.BasePageViewState, System.Web.SessionState.IRequiresSessionState
{

    #region " Properties "
    protected new RadGrid dgData;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;

    protected new System.Web.UI.HtmlControls.HtmlInputHidden hdnId;

    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
    protected System.Web.UI.UpdatePanel upd1;
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected new
    ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion


    #region " Page Load "
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (IsPostBack)
        { 
        }
    }
    #endregion


    #region " Grid Events "
    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();    
    }

    public void BindGrid()
    {
        FamsData ds = (FamsData)GetInstance.GetClass("MstDepartment");
        FieldNames.Department fn = new FieldNames.Department();
        DataTable dt = ds.SelectData(fn);
            dgData.DataSource = dt;
    }


    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {

        switch (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName)
        {
            case "D": //Delete
                Hashtable ht = new Hashtable();
                string strid = "", strtypename = "";

                for (int i = 0; i < dgData.SelectedItems.Count; i++)
                {
                    GridItem item = dgData.SelectedItems[i];
                    // Cells are read by position, so moving grid columns changes which values are
                    // sent as ids and names.
                    strid = strid + item.Cells[3].Text + ",";
                    strtypename = strtypename + item.Cells[4].Text + ",";//type name
                }
                
                // The trailing comma is trimmed, so ids 5 and 7 give "5,7," and then "5,7". With
                // no selection, an empty string is sent.
                ht["Department_Pid"] = strid.ToString().Trim(new char[] { ',' });

                FamsData ds1 = (FamsData)GetInstance.GetClass("MstDepartment");
                int result= ds1.DeleteData(ht);
                // When DeleteData returns zero or less, no change record is written and the grid
                // is not rebound.
                if (result > 0)
                {
                    Hashtable htt = new Hashtable();
                    htt["parenttype"] = "Master";
                    htt["typem"] = "Department";

                    // This value is wrapped in its own single quotes, like typename below.
                    htt["modtype"] = "'Department is deleted'";
                    htt["modnum"] = "03";
                    // Quotes inside names are doubled before wrapping, so names O'Neil and HR go
                    // from "O'Neil,HR," to "'O''Neil,HR'".
                    htt["typename"] = "'" + strtypename.ToString().Trim(new char[] { ',' }).Replace("'", "''") + "'";
                    FamsData ds2 = (FamsData)GetInstance.GetClass("TrackChanges");
                    ds2.InsertData(htt);
                    dgData.Rebind();
                }
             
                break;

        }
    }
    #endregion


}
