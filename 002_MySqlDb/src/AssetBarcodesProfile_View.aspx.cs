/*
 * Lists barcode or label profiles in a Telerik RadGrid and deletes the selected one from a
 * toolbar. The grid asks for data through NeedDataSource, which calls BindGrid. After a successful
 * delete, Rebind makes the grid raise that event again, so the list is reloaded from the
 * AssetBarcodes data class.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ViewStateToFS;
using Telerik.Web.UI;

public partial class AssetBarcodesProfile_View : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
    #region Declarations

    protected global::Telerik.Web.UI.RadGrid dgData;
    protected global::msg.ActionMessage ActionMessage1;
    protected global::Global Global1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdnPrint;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::System.Web.UI.WebControls.Panel pnlPanelContent;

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

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
    }


    protected void dgData_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        BindGrid();
    }

    public void BindGrid()
    {

        FamsData famsData = (FamsData)GetInstance.GetClass("AssetBarcodes");
        Hashtable htParam = new Hashtable();

        htParam["Type"] = "BarcodeProfile";
        // Only the exact query value "LabelProfile" selects label profiles; any other value, or
        // none, lists barcode profiles.
        if (Conversion.C.Str(Request.QueryString["reptype"]) == "LabelProfile")
        {
            htParam["Reptype"] = "label";
        }
        else
        {
            htParam["Reptype"] = "barcode";
        }
        DataTable dtData = famsData.SelectData(htParam);

        // Only the data source is set here, because the grid binds it itself as part of handling
        // NeedDataSource.
        dgData.DataSource = dtData;
    }

    /// <summary>
    /// Deletes the selected profile by its first data key; with no row selected, nothing is done.
    /// </summary>
    protected void RadToolBar1_ButtonClick(object sender, RadToolBarEventArgs e)
    {
        if (((RadToolBarButton)e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
        {
            Hashtable htParam = new Hashtable();
            FamsData famsData = (FamsData)GetInstance.GetClass("AssetBarcodes");

            htParam["Type"] = "BarcodeProfileDelete";
            // The id is the first client data key of the first selected row, looked up by that
            // row's item index.
            htParam["pid"] = Conversion.C.Int(dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);

            int iheader = famsData.DeleteData(htParam);

            // A result of zero rows deleted leaves the grid unchanged.
            if (iheader > 0)
            {
                dgData.Rebind();
            }
        }
    }

    #endregion
}
