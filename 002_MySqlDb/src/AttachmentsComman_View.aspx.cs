/*
 * Lists the attachments linked to an AMC, insurance, sale or discard record in a Telerik grid and
 * lets the user delete one. The grid's NeedDataSource event calls BindGrid, which reads PageCall
 * and Assetcompid from the query string and asks the "AssetAttachments" data object for matching
 * rows. The toolbar's "D" command deletes the selected row by its data key, then rebinds so the
 * grid reloads through BindGrid.
 */
using System;
using System.Collections;
using DAL;
using Telerik.Web.UI;
using Conversion;
using System.Data;
using FieldNames;

public partial class AttachmentsComman_View : ViewStateToFS.BasePageViewState
{
    DataTier dtr = new DataTier();
    public bool Enable()
    {
        // Returns false only when the query string type is exactly "V"; a missing type yields
        // true.
        return Request.QueryString["type"] != "V";
    }

    public string PageCall
    {
        get
        {
            return Conversion.C.Str(Request.QueryString["PageCall"]);

        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ViewState["sort"] = "";
        }
    }

    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }


    public void BindGrid()
    {
        FamsData tbl = (FamsData)GetInstance.GetClass("AssetAttachments");
        DataTable dt = new DataTable();

        // Any other PageCall, including an empty one, leaves dt as a new empty table, so the grid
        // binds with no rows.
        if (PageCall == "AMC" || PageCall == "INSURANCE" || PageCall == "SALE" || PageCall=="DISCARD")
        {
            Hashtable htf = new Hashtable();
            htf["Type"] = "GetAttachment";
            htf["comptype"] = PageCall;
            htf["Assetcomptypeid"] = Conversion.C.Int(Request.QueryString["Assetcompid"]); ;
            dt = tbl.SelectData(htf);
        }
        dgData.DataSource = dt;
    }

    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            // Only the first selected item is used; its key comes from DataKeyValues under the
            // first ClientDataKeyNames entry.
            string attId = C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);
            // A key that does not convert to a positive number is never sent for deletion.
            if (Conversion.C.Int(attId) > 0)
            {
                FamsData tbl = (FamsData)GetInstance.GetClass("AssetAttachments");
                Hashtable htf = new Hashtable();
                htf["Type"] = "DeleteCommanAttachment";
                htf["commanattachmentid"] = attId;
                tbl.DeleteData(htf);
                // Rebind raises NeedDataSource again, so BindGrid reloads the rows without the
                // deleted one.
                dgData.Rebind();
            }
        }
    }
}
