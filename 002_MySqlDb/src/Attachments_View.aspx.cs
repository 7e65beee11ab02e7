/*
 * Lists the attachments of one asset detail, taken from the adid query value, in a Telerik RadGrid
 * and deletes a selected attachment from a toolbar. Data comes from the AssetAttachments data
 * class through BindGrid on each NeedDataSource. After a delete that reports rows affected, the
 * grid is rebound and a change record is written through the TrackChanges data class.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;
using System.Web.SessionState;

using Telerik.Web.UI;

public partial class Attachments_View : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region Declarations

    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::Global Global1;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;

    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }

    #endregion

    private DAL.DataTier dtr = new DAL.DataTier();

    #region Events

    /// <summary>
    /// Returns true unless the type query value is exactly "V"; a missing value also gives true.
    /// </summary>
    public bool Enable()
    {
        return ((Request.QueryString["type"] != "V"));
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!(IsPostBack))
        {
            // The sort key starts empty on the first request and is then kept in view state across
            // postbacks.
            ViewState["sort"] = "";
        }
    }


    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {
        FamsData famsData = (FamsData)GetInstance.GetClass("AssetAttachments");
        MySqlDb.AssetAttachments eAttachments = new MySqlDb.AssetAttachments();
        eAttachments.AssetdetailID = Conversion.C.Int(Request.QueryString["adid"]);

        DataTable dtData = famsData.SelectData(eAttachments);

        dgData.DataSource = dtData;
    }
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D")
        {
            // These keys describe the change record written after a successful delete.
            Hashtable htParam = new Hashtable();
            htParam["parenttype"] = "Asset";
            htParam["typem"] = "Attachments";
            htParam["modnum"] = "03";
            // Requires a selected row; with none, the request is ignored.
            if (dgData.SelectedItems.Count == 0)
            {
                return;
            }
            GridItem dgItem =(GridItem) dgData.SelectedItems[0];
            // The name from the row's third cell is wrapped in single quotes with any inner quotes
            // doubled, so it's.pdf becomes 'it''s.pdf'.
            htParam["typename"] = "'" + dgItem.Cells[2].Text.Replace("'", "''") + "'";

            string did = Conversion.C.Str(((Hashtable)dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex])[dgData.MasterTableView.ClientDataKeyNames[0]]);

            // Only a key that converts to a positive number leads to a delete.
            if (Conversion.C.Int(did) > 0)
            {
                FamsData famsData = (FamsData)GetInstance.GetClass("AssetAttachments");
                MySqlDb.AssetAttachments eAttachments = new MySqlDb.AssetAttachments();
                eAttachments.AttachmentID = Conversion.C.Int(did);

                int iheader = famsData.DeleteData(eAttachments);

                if (iheader > 0)
                {
                    dgData.Rebind();
                    // The change record is written only after the delete reports rows affected,
                    // never after a delete that affected nothing.
                    FamsData trackChanges = (FamsData)GetInstance.GetClass("TrackChanges");
                    trackChanges.InsertData(htParam);
                }
            }
        }
    }

    #endregion
}
