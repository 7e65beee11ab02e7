/*
 * Manages service provider records for the current company by building SQL text and running it
 * through the data tier. Insert and update first check that no other provider of the company has
 * the same name. Delete first checks that no asset AMC row refers to the provider. A failed check
 * shows a warning and returns 0 without writing. Select returns every provider of the company
 * sorted by name when the pid is 0, otherwise the single provider with that pid.
 */
using System;

using System.Data;

namespace MsSqlDb
{
	public class MstServiceProvider : FamsData
	{
		/// <summary>
		/// Data tier shared by every method; its Err field carries the last error text into
		/// DisplayMessage.
		/// </summary>
		private DAL.MSDataTier dtr = new DAL.MSDataTier();
			
		private string uni = "";

		/// <summary>
		/// Doubles single quotes so text fields can sit inside quoted SQL strings, e.g. A'B becomes
		/// A''B; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		public override int InsertData(Object servicepro)
		{
			FieldNames.ServiceProvider servpro = (FieldNames.ServiceProvider)servicepro;

			uni = "1021";

			// The name clash is checked only within the current company; a true result from
			// checkloginexist is taken as an existing duplicate.
			string cmd = "select * from tbl_serviceprovider where serviceprovidername = '" + SqlText(servpro.ServiceProviderName) + "' and company_fid="+Users.CompanyId;

			if (dtr.checkloginexist(cmd, out dtr.Err))
			{
				DisplayMessage.ShowMessage(2, "Service provider with same name already exists.", dtr.Err);
				return 0;
			}

			uni = "1022";

			// Escaped text fields are quoted and the company id is not; values follow the column
			// order listed.
			string insertSql = "insert into tbl_serviceprovider(serviceprovidername," +
				"company_fid,address,city,pincode,state,country,fax,contactno1,contactno2," +
				"mobileno,email,website)" +
				"values('"	+ SqlText(servpro.ServiceProviderName) + "'," + Users.CompanyId 
				+ ",'" + SqlText(servpro.Address) + "','" + SqlText(servpro.City) + "','" + SqlText(servpro.Pincode) 
				+ "','" + SqlText(servpro.State) + "','" + SqlText(servpro.Country) + "','"
				+ SqlText(servpro.Fax) + "','" + SqlText(servpro.ContactNo1) + "','" + SqlText(servpro.ContactNo2) + "','"
				+ SqlText(servpro.MobileNo) + "','" + SqlText(servpro.Email) + "','" + SqlText(servpro.WebSite) + "')";

			int res = dtr.UpdateDB(insertSql, out dtr.Err);

			if (res > 0)
			{
				DisplayMessage.ShowMessage(1, "Service provider was successfully created.", dtr.Err);
			}
			else
			{
				// The failure code joins "M", the group name, "I" for insert, uni (1022 here) and
				// the data tier error.
				DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,  "M" + Users.GPName + "I" + uni + dtr.Err);
			}

			return res;
		}

		public override int UpdateData(Object servicepro1)
		{
			FieldNames.ServiceProvider servpro = (FieldNames.ServiceProvider)servicepro1;

			uni = "1023";

			// Excludes the provider's own pid, so saving it under its unchanged name is not
			// reported as a duplicate.
			string cmdd = "select * from tbl_serviceprovider where serviceprovidername = '" + SqlText(servpro.ServiceProviderName) + "' and serviceprovider_pid <> " + servpro.ServiceProvider_Pid + " and company_fid="+Users.CompanyId;


			if (dtr.checkloginexist(cmdd, out dtr.Err))
			{
				DisplayMessage.ShowMessage(2, "Service provider with same name already exists.", dtr.Err);
				return 0;
			}
			uni = "1024";

			// Every column except company_fid is overwritten, so empty fields in the object clear
			// the stored values.
			string updateqry = "update tbl_serviceprovider set serviceprovidername='" + SqlText(servpro.ServiceProviderName) 
				+ "',"+ "address = '"+ SqlText(servpro.Address) + "'," + "contactno1 = '"+ SqlText(servpro.ContactNo1) + "'"
				+ "," + "contactno2 = '"+ SqlText(servpro.ContactNo2) + "'" 
				+ "," + "mobileno = '" + SqlText(servpro.MobileNo) + "'"
				+ "," + "email = '"+ SqlText(servpro.Email) + "'" + "," + "website = '"+ SqlText(servpro.WebSite) + "'" 
				+ "," + "city = '"+ SqlText(servpro.City) + "'" + "," + "pincode = '"+ SqlText(servpro.Pincode) + "'" 
				+ "," + "state = '"+ SqlText(servpro.State) + "'" + "," + "country = '"+ SqlText(servpro.Country) + "'" 
				+ "," + "fax = '"+ SqlText(servpro.Fax) + "'" 
				+ " where serviceprovider_pid=" + servpro.ServiceProvider_Pid ;

			int res = dtr.UpdateDB(updateqry, out dtr.Err);
			
			if (res > 0)
			{
				DisplayMessage.ShowMessage(1, "Service provider was successfully updated.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,  "M" + Users.GPName + "U" + uni + dtr.Err);
			}

			return res;
		}

		public override int DeleteData(Object servicepro2)
		{
			FieldNames.ServiceProvider servpro = (FieldNames.ServiceProvider)servicepro2;

			uni = "1025";

			// Any row in tbl_assetamc pointing at this provider blocks the delete.
			string chkcmd = "SELECT serviceprovider_fid FROM tbl_assetamc where serviceprovider_fid =" + servpro.ServiceProvider_Pid;

			if (dtr.checkloginexist(chkcmd, out dtr.Err))
			{
				DisplayMessage.ShowMessage(2, "Cannot delete service provider, it is in use.", dtr.Err);
				return 0;
			}

			uni = "1026";

			string qry = "delete from tbl_serviceprovider where serviceprovider_pid=" + servpro.ServiceProvider_Pid;
			int res = dtr.UpdateDB(qry, out dtr.Err);

			if (res > 0)
			{
				DisplayMessage.ShowMessage(1, "Service provider was successfully deleted.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,  "M" + Users.GPName + "D" + uni + dtr.Err);
			}

			return res;
		}

		public override DataTable SelectData(Object o)
		{
			FieldNames.ServiceProvider servpro = (FieldNames.ServiceProvider)o;

			string selectqry = "";

			// A pid of 0 selects the company's list; any other pid returns that one row without a
			// company filter.
			if (servpro.ServiceProvider_Pid == 0)
			{
				uni = "1027";
				selectqry = "select * from tbl_serviceprovider where company_fid=" + Users.CompanyId + " order by serviceprovidername";
			}
			else
			{
				uni = "1028";
				selectqry = "select * from tbl_serviceprovider where serviceprovider_pid = " + servpro.ServiceProvider_Pid;
			}

			return dtr.ExecuteDataTable(selectqry, out dtr.Err);
		}
	}
}
