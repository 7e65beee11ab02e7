/*
 * Inserts, updates, deletes and lists manufacturer rows through string-built SQL run by one
 * MSDataTier instance. Each write first runs a guard query: either a duplicate name within the
 * current company, or an asset detail still pointing at the manufacturer. If that query reports a
 * match, the method shows a warning and returns 0. Otherwise it runs the statement and shows a
 * success or error message. The write methods return the count that UpdateDB reports, and a value
 * above 0 is treated as success.
 */
using System.Data;
using FieldNames;
using DAL;
using Conversion;
namespace MsSqlDb
{
	/// <summary>
	/// Summary description for MstManufacturer.
	/// </summary>
	
	public class MstManufacturer:FamsData
	{       
		#region Private

		/// <summary>
		/// There is one data tier per object. Its Err field receives the error text of every call,
		/// so only the latest call's text is kept.
		/// </summary>
		DAL.MSDataTier dtr = new DAL.MSDataTier();
		/// <summary>
		/// Holds a step code that is set before each stage. When a write fails, the code is joined
		/// to M, the GPName value, an operation letter (I, D or U) and the error text, e.g. M +
		/// GPName + I + 0922 + Err for a failed insert.
		/// </summary>
		private string uni = "";
		#endregion

		#region Methods
		
		public override int InsertData(object manufacture)
		{
            Manufacturer ft = (Manufacturer)manufacture;

			uni = "0921";

            // The duplicate check is scoped to the current company, so two companies may each use
            // the same manufacturer name.
            string sql = "select * from tbl_manufacturer where manufacturername = '" + ft.ManufacturerName + "' and company_fid=" + Users.CompanyId;
			
			if(dtr.checkloginexist(sql,out dtr.Err))
			{
                DisplayMessage.ShowMessage(2, "Manufacturer with same name already exists.", dtr.Err);
				
				return 0;
			}
            uni = "0922";

            string strsql = "insert into tbl_manufacturer(manufacturername,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website)" +
                            "values('" + ft.ManufacturerName + "'," + Users.CompanyId + ",'" + ft.Address + "','" + ft.City + "','" + ft.Pincode + "','" +
                            ft.State + "','" + ft.Country + "','" + ft.Fax + "','" + ft.ContactNo1 + "','" + ft.ContactNo2 + "'," + "'" + ft.MobileNo + "','" + ft.Email + "'," +
                            "'" + ft.WebSite + "')";
			
			
			int ins = dtr.UpdateDB(strsql,out dtr.Err);

			if(ins > 0 )
			{
                DisplayMessage.ShowMessage(1, "Manufacturer was successfully created.", Users.GPName + dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }		
			return ins;
		}

        public override int DeleteData(object manufacture1)
		{
			uni = "0923";
            Manufacturer ft = (Manufacturer)manufacture1;
            string sqlselect = "SELECT manufacturer_fid FROM tbl_assetdetails where manufacturer_fid =" + ft.Manufacturer_Pid;
			
			// Any asset detail row that references this manufacturer blocks the delete, and
			// nothing is removed.
			if(dtr.checkloginexist(sqlselect,out dtr.Err))
			{
                DisplayMessage.ShowMessage(2, "Cannot delete manufacturer, it is in use.", dtr.Err);
				
				return 0;
			}

			uni = "0924";

            string strsql = "delete from tbl_manufacturer where manufacturer_pid=" + ft.Manufacturer_Pid;

			int ins=dtr.UpdateDB(strsql,out dtr.Err);	

			if(ins > 0 )
			{
				DisplayMessage.ShowMessage(1, "Manufacturer was successfully deleted.", dtr.Err);
			}	
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
			}		
			return ins;
		}
		
        public override int UpdateData(object manufacture2)
		{
            Manufacturer ft = (Manufacturer)manufacture2;

			uni = "0925";

            // Excludes the row being edited, so saving a manufacturer under its unchanged name
            // does not count as a duplicate.
            string str1 = "select * from tbl_manufacturer where manufacturername = '" + ft.ManufacturerName + "' and manufacturer_pid <>" + ft.Manufacturer_Pid + " and company_fid=" + Users.CompanyId;

			if(dtr.checkloginexist(str1,out dtr.Err))
			{
                DisplayMessage.ShowMessage(2, "Manufacturer with same name already exists.", dtr.Err);
				
				return 0;
			}

			uni = "0926";

            string strsql = "update tbl_manufacturer set manufacturername='" + ft.ManufacturerName + "',address = '" + ft.Address + "'," +
                            "contactno1 = '" + ft.ContactNo1 + "',contactno2 = '" + ft.ContactNo2 + "',mobileno = '" + ft.MobileNo + "'," +
                            "email = '" + ft.Email + "',website = '" + ft.WebSite + "',city = '" + ft.City + "',pincode = '" + ft.Pincode + "'," +
                            "state = '" + ft.State + "',country = '" + ft.Country + "',fax = '" + ft.Fax + "' where manufacturer_pid = " + ft.Manufacturer_Pid;


			int ins=dtr.UpdateDB(strsql,out dtr.Err);	
			
			if(ins > 0 )
			{
				DisplayMessage.ShowMessage(1, "Manufacturer was successfully updated.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
			}		
			return ins;
		}

        public override DataTable SelectData(object manufacture3)
		{
            Manufacturer ap = (Manufacturer)manufacture3;
			
			string sqlselect = "";
            // A Manufacturer_Pid of 0 lists every manufacturer of the current company, sorted by
            // name. Any other value fetches that single row.
            if (ap.Manufacturer_Pid == 0)
			{
				uni = "0927";
                sqlselect = "select * from tbl_manufacturer where company_fid=" + Users.CompanyId + " order by manufacturername";
			}	
			else
			{
				uni = "0928";
				sqlselect = "select * from tbl_manufacturer where manufacturer_pid = '"+ ap.Manufacturer_Pid +"'";
			}
			
			DataTable dt = dtr.ExecuteDataTable(sqlselect,out dtr.Err);			
			
			return dt;	
		}
		#endregion
	}
}
