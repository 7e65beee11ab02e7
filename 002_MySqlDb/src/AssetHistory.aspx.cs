/*
 * Shows the change history of one asset, named by the asset and assetid query values, in a Telerik
 * RadGrid and lets the user remove a selected history entry. Removing first reads the entry's
 * details. It then sends the entry's old block, category, location, cost center, custodian,
 * department and user ids, with the asset detail id, to the MstAssetDetails data class. The grid
 * is reloaded only when that call reports rows affected.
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

public partial class AssetHistory : BasePageViewState, System.Web.SessionState.IRequiresSessionState
{
	#region Declarations

	protected global::System.Web.UI.WebControls.Label lblAsset;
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

	#region Events

	protected void Page_Load (object sender, EventArgs e)
	{
		// The asset name comes from the query string, so it is HTML-encoded before it goes into
		// the label.
		lblAsset.Text = "Details for " + HttpUtility.HtmlEncode (Request.QueryString["asset"]) + " :";
	}

	protected void dgData_NeedDataSource (object source, GridNeedDataSourceEventArgs e)
	{
		BindGrid ();
	}

	public void BindGrid ()
	{
		FamsData famsData = (FamsData) GetInstance.GetClass ("ViewAssetData");
		// The history query is a single string: "History|" followed by the raw assetid value.
		DataTable dtData = famsData.SelectData ("History|" + Request.QueryString["assetid"]);

		dgData.DataSource = dtData;
	}

	protected void RadToolBar1_ButtonClick (object sender, RadToolBarEventArgs e)
	{
		if (((RadToolBarButton) e.Item).CommandName == "D" && dgData.SelectedItems.Count > 0)
		{
			FamsData famsData = (FamsData) GetInstance.GetClass ("MstAssetDetails");
			Hashtable htParam = new Hashtable ();
			DataTable dtData = new DataTable ();

			htParam["Type"] = "AssetHistoryItemDetail";
			// Needs one selected row; with none, nothing is done.
			htParam["AssetHistoryPID"] = Conversion.C.Int (dgData.MasterTableView.DataKeyValues[dgData.SelectedItems[0].ItemIndex][dgData.MasterTableView.ClientDataKeyNames[0]]);

			dtData = famsData.SelectData (htParam);

			// If the entry's details are not found, nothing is sent and the grid stays unchanged.
			if (dtData.Rows.Count > 0)
			{
				DataRow drow = dtData.Rows[0];
				htParam["Block_Fid"] = Conversion.C.Int (drow["oldblock_fid"]);
				htParam["AssetCategory_Fid"] = Conversion.C.Int (drow["oldassetcategory_fid"]);
				htParam["Location_Fid"] = Conversion.C.Int (drow["oldlocation_fid"]);
				htParam["CostCenter_Fid"] = Conversion.C.Int (drow["oldcostcenter_fid"]);
				htParam["Custodian_Fid"] = Conversion.C.Int (drow["oldcustodian_fid"]);
				htParam["Department_Fid"] = Conversion.C.Int (drow["olddepartment_fid"]);
				htParam["AssetUser_Fid"] = Conversion.C.Int (drow["oldassetuser_fid"]);
				htParam["assetdetail_pid"] = Conversion.C.Int (drow["type_id"]);

				// The same hashtable is reused, so the request still carries AssetHistoryPID
				// alongside the old ids; only its Type changes.
				htParam["Type"] = "DeleteAssetHistory";

				int iheader = famsData.InsertData (htParam);

				if (iheader > 0)
					dgData.Rebind ();
			}
		}
	}

	#endregion
}
