/*
 * Creates, renames, deletes and lists asset types in tbl_assettypes through the shared dtr data
 * tier, keyed by assettype_pid. Insert first checks with checkloginexist whether the code is taken
 * and stops early if so. Update and delete act directly on the key. Each write reports success or
 * failure with DisplayMessage and returns the row count from UpdateDB. Select ignores its
 * argument's values and returns every type ordered by sortorder.
 */
#region NameSpace

using System;
using System.Data;
using FieldNames;

#endregion

namespace MsSqlDb
{
	#region MstAssetTypes
	/// <summary>
	/// Summary description for MstAssetTypes
	/// </summary>
	public class MstAssetTypes : FamsData
	{

		#region "Insert Data"
		public override int InsertData(object o)
		{
			FieldNames.AssetTypes asset_types = (FieldNames.AssetTypes)o;

            uni = "0641";
            // Runs before the insert so that a duplicate code returns 0 with message kind 2
            // instead of reaching UpdateDB.
            string checkSql = "select * from tbl_assettypes where assettype_pid = '" + asset_types.AssetType_Pid + "'" ;
            if (dtr.checkloginexist(checkSql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset type with same code already exists.", dtr.Err);
                return 0;
            }

			uni = "0642";
			string sql = "insert into tbl_assettypes(assettype_pid,assettypename) values('"+ asset_types.AssetType_Pid+"','"+asset_types.Assettypename+"')" ;
            int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset type was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return t;
		}
		#endregion

		#region "Update Data"
		public override int UpdateData(object o)
		{
			FieldNames.AssetTypes asset_types = (FieldNames.AssetTypes)o;

			uni = "0644";
            // Only the name changes; the code in assettype_pid is the key and stays fixed.
            string sql = "update tbl_assettypes set assettypename = '" + asset_types.Assettypename + "' where assettype_pid = '" + asset_types.AssetType_Pid + "'";
            int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset type was successfully updated.", dtr.Err);
            }
            else
            {
                // The detail string uses "U" for update after Users.GPName, then uni and dtr.Err.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return t;
		}
		#endregion

		#region "Delete Data"
		public override int DeleteData(object o)
		{
			uni = "0645";
			FieldNames.AssetTypes asset_types = (FieldNames.AssetTypes)o;
			string sql = "delete from tbl_assettypes where assettype_pid = '" + asset_types.AssetType_Pid + "'";

			int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset type was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return t;
		}
		#endregion

		#region "Select Data"
		public override DataTable SelectData(object o)
		{
			// The cast still runs although no field is read, so a non-AssetTypes argument throws
			// InvalidCastException.
			FieldNames.AssetTypes asset_types = (FieldNames.AssetTypes)o;
			string sql = "";


			uni = "0646";
            sql = "select * from tbl_assettypes order by sortorder";
			return dtr.ExecuteDataTable(sql, out dtr.Err);
		}
		#endregion

        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
	}
	#endregion
}
