/*
 * Data access for asset images and asset sales on SQL Server, through DAL.MSDataTier. Each outcome
 * is reported with DisplayMessage. UpdateData stores an image by running the stored procedure
 * named in the hashtable. DeleteData sets one image column to null, and SelectObject reads one
 * column for an asset detail id. InsertData writes an asset sale row through sp_output and returns
 * the new id.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;

namespace MsSqlDb
{
	public class AddImages : FamsData
	{
		string uni ="";

		DAL.MSDataTier dtr = new DAL.MSDataTier();
		public AddImages() {}

		public override int InsertData(object o) 
		{
			FieldNames.AssetSale dt = (FieldNames.AssetSale)o;

			string assetsaledate = dt.AssetSaleDate;
			// A null date is written as SQL null; any other date is reformatted by yymmdd and
			// quoted.
			string assetsaledatestr = (assetsaledate==null) ? "null" : "'"+DAL.MSDataTier.yymmdd(assetsaledate)+"'";

			uni="0261";

			string dc = "insert into tbl_assetsale(assetsaledate,party_fid, assetsaleremarks, company_fid) values ("+assetsaledatestr+", '"+dt.Party_Fid+"','"+dt.AssetSaleRemarks+"', "+Users.CompanyId+")";
			
            Hashtable inp = new Hashtable();
            inp["s_query"] = dc;

            Hashtable op = new Hashtable();
            op["s_id"] = "";

            // sp_output runs the query and fills the "s_id" output. If the text is not a positive
            // number, iid stays 0 and the error message is shown.
            op = this.dtr.output(inp,op, "sp_output", out dtr.Err);

            string id = op["s_id"].ToString();

            int iid = 0;
            int.TryParse(id, out iid);

            if (iid > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale was successfully inserted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|I|" + uni + "|" + dtr.Err);
            }
            return iid;

		}

		public override DataTable SelectData(object o) 
		{
			return base.SelectData (o);
		}
		
        public override object SelectObject(object o)
        {
            // The key is "id,column". For "12, Photo1" the query reads column [Photo1] of row 12.
            // Without a comma, keys[1] throws IndexOutOfRangeException.
            string[] keys = Conversion.C.Str(o).Split(',');

            string sql = "select " + QuoteName(keys[1].Trim()) + " from tbl_assetdetails where assetdetail_pid = " + Conversion.C.Int(keys[0].Trim());

            return dtr.GetExecuteScalar(sql, out dtr.Err);
        }

		public override int DeleteData(object o) 
		{
			Hashtable ht = (Hashtable)o;
			// "Field" names the column to clear, and "AssetId" selects the row.
			string dlt = "update tbl_assetdetails set "+QuoteName(Conversion.C.Str(ht["Field"]).Trim())+" = null where assetdetail_pid="+Conversion.C.Int(ht["AssetId"]);

			int res = dtr.UpdateDB(dlt, out dtr.Err);						
			if(res > 0)
			{
                DisplayMessage.ShowMessage(1, "Image deleted", dtr.Err); 
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There is some problem while processing deletion", dtr.Err); 
			}
			return res;
		}

		public override int UpdateData(object o) 
		{
			uni="0266";
			Hashtable ht = (Hashtable)o;
			Hashtable dty = new Hashtable();
			// Gives the SQL types of the parameters passed to the procedure, so the image is sent
			// as binary.
			dty["assetid"]=SqlDbType.VarChar;
			dty["Image"]=SqlDbType.Image;

			string sp=Conversion.C.Str(ht["sp"]);
			// "sp" is removed so that only the procedure's parameters are left in the table passed
			// to UpdateDB.
			ht.Remove("sp");

			int res=dtr.UpdateDB(ht,dty,sp,out dtr.Err);
			if(res > 0)
			{
				DisplayMessage.ShowMessage(1,"Image successfuly added", dtr.Err); 
			}
			else
			{
				DisplayMessage.ShowMessage(0,"There was a problem while inserting image", dtr.Err); 
			}
			return res;

		}

		private static string QuoteName(string name)
		{
			// Brackets the column name and doubles any "]" inside it, so "a]b" becomes "[a]]b]".
			return "[" + name.Replace("]", "]]") + "]";
		}
	}
}
