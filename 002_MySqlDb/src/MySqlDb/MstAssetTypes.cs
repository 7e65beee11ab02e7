/*
 * Maps asset-type insert, update, delete and list requests, passed as FieldNames.AssetTypes
 * objects, to tbl_assettypes statements keyed by AssetType_Pid. Outcomes are reported through
 * DisplayMessage with the same M, Users.GPName, operation letter and uni code detail used by the
 * other master classes.
 */
using System.Data;
using Conversion;


namespace MySqlDb
{
	public class MstAssetTypes :FamsData
	{
		DAL.DataTier dtr = new DAL.DataTier();
		string uni = "";
		public MstAssetTypes()
		{
		}
		/// <summary>
		/// The object must be a FieldNames.AssetTypes; any other type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override int InsertData(object o)
		{
			FieldNames.AssetTypes ht = (FieldNames.AssetTypes)o;			
			uni = "0641";
			// The existence check matches on AssetType_Pid, not on the name, so two types may
			// share a name.
			string pcrit =  "select * from tbl_assettypes where assettype_pid = '"+ht.AssetType_Pid+"'";
			if (dtr.checkloginexist(pcrit,out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Asset type with same code already exists.",dtr.Err); 
				return 0;
			}

			uni = "0642";
			string sql = "insert into tbl_assettypes(assettype_pid,assettypename) values('"+ht.AssetType_Pid+"','"+ht.Assettypename+"')";
			int result = 0;
			if (result > 0)
			{
				DisplayMessage.ShowMessage(1,"Asset type was successfully created.",dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"I"+uni+dtr.Err);   
			}
			return result;
		}

		public override int UpdateData(object o)
		{
			FieldNames.AssetTypes ht = (FieldNames.AssetTypes)o;			

			uni = "0644";
			string sql = "update tbl_assettypes set assettypename = '"+ht.Assettypename+ "' where assettype_pid = '"+ht.AssetType_Pid+"'";
			int result = 0;
			if (result > 0)
			{
				DisplayMessage.ShowMessage(1,"Asset type was successfully updated.",dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"U"+uni+dtr.Err);   
			}
			return result;
		}

		public override int DeleteData(object o)
		{
			uni = "0645";						
			FieldNames.AssetTypes ht = (FieldNames.AssetTypes)o;			
			string sql = "delete from tbl_assettypes where assettype_pid = '"+ht.AssetType_Pid+"'";
			int result = 0;
			if (result > 0)
			{
				DisplayMessage.ShowMessage(1,"Asset type was successfully deleted.",dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"D"+uni+dtr.Err);  				
		
			}
			return result;
		}

		/// <summary>
		/// The argument is cast but not used for filtering. All asset types come back ordered by
		/// the sortorder column, with no company filter.
		/// </summary>
		public override DataTable SelectData(object o)
		{
			FieldNames.AssetTypes ht = (FieldNames.AssetTypes)o;			
			string sql = "";
			uni = "0646";
			sql = "select * from tbl_assettypes order by sortorder";
			return dtr.ExecuteDataTable(sql,out dtr.Err);
		}
	}
}
