/*
 * Runs create, delete, update and list operations for asset groups against tbl_assetgroup through
 * DAL.DataTier, building each query as SQL text. Each operation sets uni to a step code before its
 * query. A failure reports a detail string made of M, Users.GPName, an operation letter (I, D or
 * U), that code and dtr.Err. Messages use level 1 for success, 2 for a duplicate or in-use
 * refusal, and 0 for errors.
 */
using System.Data;
using System.Collections;
using Conversion;


namespace MySqlDb
{
	public class MstAssetGroup: FamsData
	{
		DAL.DataTier dtr = new DAL.DataTier();
		string uni="";

		public MstAssetGroup()
		{
		}

		/// <summary>
		/// Expects a Hashtable with GroupName and GroupCode. Refuses a name already used within the
		/// same company; otherwise returns the row count from the insert, or 0 on refusal.
		/// </summary>
		public override int InsertData(object o)
		{
			Hashtable ht = (Hashtable)o;

			uni = "0781";
			string pcrit =  "select * from tbl_assetgroup where groupname = '"+C.StrDBSafe(ht["GroupName"])+"' and company_fid="+Users.CompanyId;
			if (dtr.checkloginexist(pcrit,out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Group with same name already exists.",dtr.Err); 
				return 0;
			}

			uni = "0782";
			string sql = "insert into tbl_assetgroup(groupcode, groupname, company_fid) values('"+C.StrDBSafe(ht["GroupCode"])+"','"+C.StrDBSafe(ht["GroupName"])+"',"+Users.CompanyId+")";
			int result = dtr.UpdateDB(sql,out dtr.Err);
			if (result > 0)
			{
				DisplayMessage.ShowMessage(1,"Group was successfully created.",dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"I"+uni+dtr.Err);  
			}
			return result;
		}

		public override int DeleteData(object o)
		{
			Hashtable ht = (Hashtable)o;


			uni = "0783";
			// IdList returns null for an empty or non-numeric id list, and that is reported as an
			// error before any SQL runs.
			string ids = IdList(ht["Id"]);
			if (ids == null)
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"D"+uni+dtr.Err);  
				return 0;
			}
			// If any row in tbl_assetdetails still references one of the listed groups, the whole
			// delete is refused.
			string pcrit =  "SELECT assetgroup_fid FROM tbl_assetdetails where assetgroup_fid in ( "+ids+")";
			if (dtr.checkloginexist(pcrit,out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Cannot delete group, it is in use",dtr.Err); 
				return 0;
			}


			uni = "0784";
			string sql = "delete from tbl_assetgroup where assetgroup_pid in ( "+ids+")";
			int result = dtr.UpdateDB(sql,out dtr.Err);
			if (result > 0)
			{
				DisplayMessage.ShowMessage(1,"Group was successfully deleted.",dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"D"+uni+dtr.Err);  
			}
			return result;
		}

		public override int UpdateData(object o)
		{
			Hashtable ht = (Hashtable)o;

			uni = "0785";
			
			
			// The duplicate check excludes the row being edited, so a group can be saved under its
			// own name.
			string pcrit =  "select * from tbl_assetgroup where groupname = '"+C.StrDBSafe(ht["GroupName"])+"' and assetgroup_pid <> "+C.Int(ht["Id"])+" and company_fid="+Users.CompanyId;
			if (dtr.checkloginexist(pcrit,out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Group with same name already exists.",dtr.Err); 
				return 0;
			}
			uni = "0786";
			string sql = "update tbl_assetgroup set groupname = '"+C.StrDBSafe(ht["GroupName"])+"',"+"groupcode = '"+C.StrDBSafe(ht["GroupCode"])+ "' where assetgroup_pid = "+C.Int(ht["Id"]);
			int result = dtr.UpdateDB(sql,out dtr.Err);
			if (result > 0)
			{
				DisplayMessage.ShowMessage(1,"Group was successfully updated.",dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M"+Users.GPName+"U"+uni+dtr.Err);  
			}
			return result;
		}

		public override DataTable SelectData(object o)
		{
			Hashtable ht = (Hashtable)o;
			string sql = "";
			// An Id of 0 lists all groups of the company sorted by name; any other Id fetches that
			// single group by pid.
			if (C.Int(ht["Id"]) == 0)
			{
				uni = "0787";
				sql = "select * from tbl_assetgroup where company_fid="+Users.CompanyId+" order by groupname";
			}
			else
			{
				uni = "0788";
				sql = "select * from tbl_assetgroup where assetgroup_pid = '"+C.Int(ht["Id"])+"'";
			}	

			return dtr.ExecuteDataTable(sql,out dtr.Err);
		}

		/// <summary>
		/// Rebuilds a comma-separated id list from parsed integers, so only digits and commas reach
		/// the IN clause. "3, 7" becomes "3,7", while "3,x" or an empty value returns null.
		/// </summary>
		private static string IdList(object value)
		{
			string[] parts = C.Str(value).Split(',');
			for (int i = 0; i < parts.Length; i++)
			{
				int id;
				if (!int.TryParse(parts[i], out id))
				{
					return null;
				}
				parts[i] = id.ToString();
			}
			return string.Join(",", parts);
		}

	}
}
