/*
 * Creates, updates, deletes and lists custodian records in tbl_custodian for the current company
 * by building SQL text and running it through a DAL.DataTier instance. Insert and update first run
 * a duplicate-name query, and delete first checks whether tbl_assets still refers to the
 * custodians. If that check matches, a message is shown and 0 is returned. Otherwise the write
 * result is returned and a success or error message is shown. Before each statement the shared uni
 * field is set to a code, and error messages include that code.
 */
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using MsSqlDb;
using Conversion;

namespace MySqlDb
{
	#region Master Classes

	/// <summary>
	/// Custodian 
	/// </summary>
	public class MstCustodian : FamsData
	{
		private DAL.DataTier dtr = new DAL.DataTier();
		/// <summary>
		/// Holds the code of the statement most recently prepared, so the error detail string
		/// ("M|GPName|op|uni|Err") identifies which query failed; each method overwrites it.
		/// </summary>
		string uni ="";
		public MstCustodian() {}		
		public override int InsertData(object o) 
		{
			FieldNames.Custodian dt = (FieldNames.Custodian)o;
			uni="0781";
			string dcl = "select * from tbl_custodian where custodianname = '"+C.EscapeBackslash(dt.CustodianName)+"' and company_fid="+Users.CompanyId;	
			// A true result means a custodian with this name already exists in the company, so
			// nothing is inserted and 0 is returned.
			if(dtr.checkloginexist(dcl, out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Custodian with same name already exists.",dtr.Err);
				return 0;
			}
			else
			{
				uni="0782";
				string dc = "insert into tbl_custodian(custodianname,custodiancode,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website) values('"+C.EscapeBackslash(dt.CustodianName)+"','"+C.EscapeBackslash(dt.CustodianCode)+"',"+Users.CompanyId+",'"+C.EscapeBackslash(dt.Address)+"','"+C.EscapeBackslash(dt.City)+"','"+C.EscapeBackslash(dt.Pincode)+"','"+C.EscapeBackslash(dt.State)+"','"+C.EscapeBackslash(dt.Country)+"','"+C.EscapeBackslash(dt.Fax)+"','"+C.EscapeBackslash(dt.ContactNo1)+"','"+C.EscapeBackslash(dt.ContactNo2)+"','"+C.EscapeBackslash(dt.MobileNo)+"','"+C.EscapeBackslash(dt.Email)+"','"+C.EscapeBackslash(dt.WebSite)+"')";

				// The value from UpdateDB is returned unchanged, so callers see the same number
				// that decides between the success and error messages.
				int ibpid = this.dtr.UpdateDB(dc, out dtr.Err);
				if(ibpid > 0)
				{
					DisplayMessage.ShowMessage(1,"Custodian was successfully created.",dtr.Err);
				}
				else
				{
					DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|I|"+uni+"|"+dtr.Err);
				}
				return ibpid;
			}
		}
		public override int DeleteData(object o) 
		{
			Hashtable ht = (Hashtable)o;
			uni="0783";
			// The whole Custodian_Pid list is checked at once, so one referenced custodian blocks
			// deletion of every id in the request.
			string U_Name = "SELECT custodian_fid FROM tbl_assets where custodian_fid in( "+IdList(ht["Custodian_Pid"])+")";

			if(dtr.checkloginexist(U_Name, out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Cannot delete custodian, it is in use",dtr.Err);
				return 0;
			}
			else
			{
				uni="0784";
				string UserDB = "delete from tbl_custodian where custodian_pid in( "+IdList(ht["Custodian_Pid"])+")";					

				int res = dtr.UpdateDB(UserDB, out dtr.Err);
				if(res > 0)
				{
					DisplayMessage.ShowMessage(1,"Custodian was successfully deleted.",dtr.Err);
				}
				else
				{
					DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|D|"+uni+"|"+dtr.Err);
				}
				return res;
			}
		}
		public override int UpdateData(object o) 
		{
			FieldNames.Custodian dt = (FieldNames.Custodian)o;
			uni="0785";
			// Excluding the record's own pid lets a custodian keep its current name: updating pid
			// 7 named "A" to "A" finds no other row.
			string dcl = "select * from tbl_custodian where custodianname = '" + C.EscapeBackslash(dt.CustodianName)+ "' and custodian_pid <> " +dt.Custodian_Pid+ " and company_fid="+Users.CompanyId;	
			if(dtr.checkloginexist(dcl, out dtr.Err))
			{
				DisplayMessage.ShowMessage(2,"Custodian with same name already exists.",dtr.Err);
				return 0;
			}
			else
			{
				uni="0786";
				string dc="update tbl_custodian set custodianname = '"+C.EscapeBackslash(dt.CustodianName)+"',custodiancode = '"+C.EscapeBackslash(dt.CustodianCode)+"',address = '"+C.EscapeBackslash(dt.Address)+"',contactno1 = '"+C.EscapeBackslash(dt.ContactNo1)+"',contactno2 = '"+C.EscapeBackslash(dt.ContactNo2)+"',mobileno = '"+C.EscapeBackslash(dt.MobileNo)+"',email = '"+C.EscapeBackslash(dt.Email)+"',website = '"+C.EscapeBackslash(dt.WebSite)+"',city = '"+C.EscapeBackslash(dt.City)+"',pincode = '"+C.EscapeBackslash(dt.Pincode)+"',state = '"+C.EscapeBackslash(dt.State)+"',country = '"+C.EscapeBackslash(dt.Country)+"',fax = '"+C.EscapeBackslash(dt.Fax)+"' where custodian_pid = "+dt.Custodian_Pid;

				int res = this.dtr.UpdateDB(dc, out dtr.Err);
				if(res > 0)
				{
					DisplayMessage.ShowMessage(1,"Custodian was successfully updated.",dtr.Err);
				}
				else
				{
					DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M|"+Users.GPName+"|U|"+uni+"|"+dtr.Err);
				}
				return res;
			}
		}
		public override DataTable SelectData(object o) 
		{
			FieldNames.Custodian dt = (FieldNames.Custodian)o;
			string dely = "";
			// A Custodian_Pid of 0 lists all custodians of the company sorted by name; any other
			// value fetches that one record.
			if(dt.Custodian_Pid == 0)
			{
				uni="0787";
				dely = "select * from tbl_custodian where company_fid="+Users.CompanyId+" order by custodianname";
			}
			else
			{
				uni="0788";
				dely="select * from tbl_custodian where custodian_pid = '"+dt.Custodian_Pid+"'";
			}
			return this.dtr.ExecuteDataTable(dely, out dtr.Err);
		}

		/// <summary>
		/// Splits a comma-separated id value, trims each piece, passes it through C.Int and joins
		/// the results with commas. For example, " 3, 5" becomes "3,5".
		/// </summary>
		internal static string IdList(object value)
		{
			string[] parts = Conversion.C.Str(value).Split(',');
			for (int i = 0; i < parts.Length; i++)
				parts[i] = Conversion.C.Int(parts[i].Trim()).ToString();
			return string.Join(",", parts);
		}
	}	
		#endregion

}
