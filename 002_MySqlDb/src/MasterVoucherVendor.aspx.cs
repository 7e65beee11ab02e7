/*
 * Lists asset voucher vendors in a RadGrid and deletes the selected rows from a toolbar command.
 * The grid requests its data through NeedDataSource, which calls BindGrid. After a delete that
 * removes rows, Rebind repeats that request, and a change-tracking entry records the text of the
 * deleted rows' fifth cells.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterVoucherVendor : ViewStateToFS.BasePageViewState
{
    protected Telerik.Web.UI.RadGrid dgData;
    protected Global Global1;
    protected msg.ActionMessage ActionMessage1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
    protected System.Web.UI.UpdatePanel upd1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
        }
    }
    /// <summary>
    /// Telerik raises this whenever the grid needs data, including after Rebind, so BindGrid only
    /// assigns DataSource and does not call DataBind.
    /// </summary>
    protected void dgData_NeedDataSource(object source, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }
    #region " user defined methods "
    public void BindGrid()
    {
       
        FamsData inw = (FamsData)GetInstance.GetClass("MstAssetVoucherVendor");
        FieldNames.AssetVoucherVendor inward = new FieldNames.AssetVoucherVendor();
        // Id 0 is passed to SelectData for the list query.
        inward.AssetVoucherVendor_Pid = 0;
        DataTable dt = inw.SelectData(inward);
        dgData.DataSource = dt;
        
    }

    #endregion

    protected void RadToolBar1_ButtonClick(object sender, Telerik.Web.UI.RadToolBarEventArgs e)
    {
        // Only the "D" command deletes; other toolbar buttons do nothing here.
        if (((Telerik.Web.UI.RadToolBarButton)e.Item).CommandName == "D")
        {
            Hashtable htdel = new Hashtable();
            string temp = "";
            string temp2 = "";
            // Cells 3 and 4 of each selected row are joined with commas. For example, two rows
            // with cell 3 text "5" and "7" give "5,7,", which Trim(',') turns into "5,7" for the
            // delete.
            for (int i = 0; i < dgData.SelectedItems.Count; i++)
            {
                Telerik.Web.UI.GridItem item = dgData.SelectedItems[i];
                temp = temp + item.Cells[3].Text + ",";
                temp2 = temp2 + item.Cells[4].Text + ",";
            }
            htdel["AssetVoucherVendor_Pid"] = temp.Trim(',');

            FamsData inwardDel = (FamsData)GetInstance.GetClass("MstAssetVoucherVendor");
            int del = inwardDel.DeleteData(htdel);
            // The grid is refreshed and tracking is written only when DeleteData reports removed
            // rows; modnum "03" marks a delete.
            if (del > 0)
            {
                dgData.Rebind();

                /************ track changes code *************/
                Hashtable htTrack = new Hashtable();
                htTrack["parenttype"] = "Master";
                htTrack["typem"] = "Vendor";
                htTrack["modnum"] = "03";
                htTrack["typename"] = "'" + temp2.Trim(',').Replace("'", "''") + "'";

                FamsData trackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
                trackChanges.InsertData(htTrack);
            }
        }
    }
}
