/*
 * Builds and runs the SQL behind the market valuation detail screens for the current company,
 * reading company, locations and group name from Users. SelectData decodes a pipe-separated
 * request and does one of two things: it lists assets still eligible to add to a valuation, or it
 * lists the rows already in that valuation. InsertData adds chosen asset details, UpdateData
 * writes market values, and DeleteData removes one row after a location check. Each write method
 * reports its outcome through DisplayMessage. On failure the message carries a code made of "M",
 * the group name, a letter for the action, the uni value set by that method and the data tier
 * error.
 */
using System;
using System.Collections;
using System.Data;

namespace MsSqlDb
{
	public class AssetMarketValuationDetails : FamsData
	{
		/// <summary>
		/// Data tier shared by every method; its Err field receives the error text of the last call
		/// and is passed on to DisplayMessage.
		/// </summary>
		private DAL.MSDataTier dtr = new DAL.MSDataTier();
				
		/// <summary>
		/// Code naming the step last prepared; the write methods set it before building their
		/// command so that a failure message identifies the step.
		/// </summary>
		private string uni = "";
		
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL string, e.g. O'Neil
		/// becomes O''Neil; null stays null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns the value unchanged when it is already one quoted literal, optionally
		/// N-prefixed, whose inner quotes are all doubled, e.g. N'%pump%'. Anything else is escaped
		/// and wrapped, so Nail becomes 'Nail': after dropping the N, "ail" is not quoted.
		/// </summary>
		private static string SqlLiteral(string value)
		{
			string body = value != null && value.StartsWith("N", StringComparison.OrdinalIgnoreCase) ? value.Substring(1) : value;
			// The inner text, with doubled quotes removed, must have no quote left; a lone quote
			// there could close the literal early.
			if (body != null && body.Length >= 2 && body.StartsWith("'") && body.EndsWith("'")
				&& body.Substring(1, body.Length - 2).Replace("''", "").IndexOf('\'') < 0)
			{
				return value;
			}
			return "'" + SqlText(value) + "'";
		}

		/// <summary>
		/// Re-renders a comma-separated id list by parsing each item as a 64-bit integer, so " 12,
		/// 7" gives "12,7"; a non-numeric or empty item makes Convert.ToInt64 throw a
		/// FormatException.
		/// </summary>
		private static string SqlIdList(string value)
		{
			string[] ids = value.Split(',');
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = Convert.ToInt64(ids[i].Trim()).ToString();
			}
			return string.Join(",", ids);
		}
		
		/// <summary>
		/// The public implementation of the Select method.
		/// </summary>
		public override DataTable SelectData(object o)
		{	
			// Expects valuation pid|mode|asset ids|search flag|search text; mode "use" reads all
			// five parts, mode "inter" only the first two.
			string valuationpid=o.ToString();
			string[] splitdetails =valuationpid.Split('|') ;

			/* this part corresponds to Add new */
			string getAssetCmd="";
			string assetsForMarketValuation="";
			// In "use" mode the query lists asset details of the company in the user's locations
			// that are not yet in this valuation and were not discarded or sold on or before the
			// valuation date, each with its cost from book Book2.
			if(splitdetails[1] == "use")
			{
				assetsForMarketValuation = splitdetails[2];
				// "0" means no preselection, so every eligible asset detail is offered.
				if (assetsForMarketValuation == "0")
				{
					uni = "0201";
					getAssetCmd="select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='"+
						Users.CompanyId+"')as cost,assetcategoryname  " +
						" from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid " +
						" where tbl_assets.company_fid='" + Users.CompanyId +
						"' and assetdetail_pid not in (select assetdetail_fid from tbl_assetmarketvaluationdetails where "+
						"assetmarketvaluation_fid= '" + SqlText(splitdetails[0].ToString()) + "') " +
						"and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where " +
						"assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetmarketvaluationdate  from " +
						" tbl_assetmarketvaluation where assetmarketvaluation_pid='"+
						SqlText(splitdetails[0].ToString()) + "')) " +
						"and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where " +
						"assetsale_pid=assetsale_fid and assetsaledate <= (select assetmarketvaluationdate from " +
						" tbl_assetmarketvaluation where assetmarketvaluation_pid='" +
						SqlText(splitdetails[0].ToString()) + "')) "+
						" and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("+
						Users.Locations+"))" ;
				}
				else
				{
					uni = "0202";
					// Same query plus a filter to the ids passed in the third part, which
					// SqlIdList reduces to plain integers.
					getAssetCmd="select asset_pid,assetdescription,assetdetail_pid,assetcode,barcode,assetcode1,assetdetaildescription,"+
						"(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" +
						Users.CompanyId+"')as cost,assetcategoryname  " +
						"from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on "+
						"assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" +
						Users.CompanyId+ "' and assetdetail_pid not in " +
						"(select assetdetail_fid from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid= '" +
						SqlText(splitdetails[0].ToString()) + "') " +
						"and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where " +
						"assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetmarketvaluationdate from " +
						"tbl_assetmarketvaluation where assetmarketvaluation_pid='" +
						SqlText(splitdetails[0].ToString()) + "')) " +
						"and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where " +
						"assetsale_pid=assetsale_fid and assetsaledate <= (select assetmarketvaluationdate from "+
						" tbl_assetmarketvaluation where assetmarketvaluation_pid='" +
						SqlText(splitdetails[0].ToString()) + "')) "+
						" and assetdetail_pid in (" + SqlIdList(splitdetails[2]) + ") " +
						" and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("+
						Users.Locations+"))" ;
				}
				bool search=Conversion.C.Bool(splitdetails[3]);
				// The literal is built even when search is off. With search on it is matched with
				// LIKE against asset description, detail description, both asset codes and
				// barcode, so any wildcards must come with the text, e.g. '%pump%'.
				string searchtext=SqlLiteral(splitdetails[4]);
				if(search)
				{
					getAssetCmd=getAssetCmd+ " and (tbl_assets.assetdescription like "+searchtext+ " or tbl_assetdetails.assetdetaildescription like "+searchtext+ " or tbl_assetdetails.assetcode like  "+searchtext+ " or tbl_assetdetails.assetcode1 like  "+searchtext+ " or tbl_assetdetails.barcode like "+searchtext+ ") " ;	
				}
			}
			else if(splitdetails[1]=="inter")
			{
				uni = "0203";
				// "inter" mode returns the rows already saved in the valuation, with their market
				// values and remarks.
				getAssetCmd="select assetmarketvaluationdetails_pid,asset_pid,assetdetail_pid,assetdescription,marketvalue,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription from tbl_assets,"+
					"tbl_assetdetails,tbl_assetmarketvaluationdetails where asset_pid=asset_fid"+
					" and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" +
					Users.CompanyId + "' and assetmarketvaluation_fid='" +
					SqlText(splitdetails[0].ToString()) + "'";
			}

			// Both modes select assetdescription and assetdetaildescription, so the same ordering
			// clause fits either query.
			getAssetCmd=getAssetCmd+" order by assetdescription,assetdetaildescription";			
			return dtr.ExecuteDataTable(getAssetCmd, out dtr.Err);
		}

		/// <summary>
		/// The public implementation of the Insert method.
		/// </summary>
		public override int InsertData(Object o)
		{
			string insertqry = "";
			string pid=o.ToString();
			string[] getpidassets=pid.Split('|');
			int noofassets=getpidassets.Length;
			// Input is valuation pid|detail id|...|detail id| with a last part that the loop
			// skips, e.g. "5|10|11|" splits into four parts and inserts details 10 and 11.
			int amvpid=Convert.ToInt32(getpidassets[0].ToString());
			uni = "0204+";
			for(int i=1;i<noofassets-1;i++)
			{
				
				// All inserts are joined into one batch and sent in a single UpdateDB call; each
				// id is parsed as an integer before it goes into the text.
				insertqry=insertqry + "insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid, assetdetail_fid,company_fid) values(" + amvpid + "," + 
					Convert.ToInt64(getpidassets[i].ToString()) + "," + Users.CompanyId + ");" ;
			}

			// res comes from the data tier; a value above zero is treated as success.
			int res = dtr.UpdateDB(insertqry, out dtr.Err);

			if (res > 0)
			{
				DisplayMessage.ShowMessage(1, "Details for market valuation were successfully added.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,  "M" + Users.GPName + "I" + uni + dtr.Err);
			}
			return res;
		}

		/// <summary>
		/// The public implementation of the Delete method.
		/// </summary>
		public override int DeleteData(Object o)
		{
			FieldNames.AssetMarketValuationDetails amvd = (FieldNames.AssetMarketValuationDetails)o;

			// Looks up the location of the asset detail so the delete can be refused outside the
			// user's locations; the code reads Rows[0] and so expects the detail to exist.
			string locationcmd="select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = " + amvd.AssetDetail_Fid;
			DataTable dtlocation=dtr.ExecuteDataTable(locationcmd, out dtr.Err);
			string location=dtlocation.Rows[0]["location_fid"].ToString();
			string locations=Users.Locations;

			// A Locations value of "0" also refuses the delete, and the method then returns 0
			// without touching the table.
			if(!Users.HasLocation(location) || locations=="0")
			{
				DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Market Valuation." , dtr.Err);
				return 0;
			}
			uni = "0205";
			string deleteqry ="delete from tbl_assetmarketvaluationdetails where " +
				" assetmarketvaluationdetails_pid=" +
				amvd.AssetMarketValuationDetails_Pid ;

			int res = dtr.UpdateDB(deleteqry, out dtr.Err);

			if (res > 0)
			{
				DisplayMessage.ShowMessage(1, "Details for market valuation were successfully deleted.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,  "M" + Users.GPName + "D" + uni + dtr.Err);
			}

			return res;
		}

		/// <summary>
		/// The public implementation of the Update method.
		/// </summary>
		public override int UpdateData(Object o)
		{
			Hashtable h=(Hashtable)o;
			// The Hashtable must hold the detail array under the key "AssetMarketValuation"; each
			// element supplies a row pid and a new market value.
			FieldNames.AssetMarketValuationDetails[] amvdetails=(FieldNames.AssetMarketValuationDetails[])h["AssetMarketValuation"];
			string updateCmd="";
			uni ="0206+";
			for(int i=0;i < amvdetails.Length; i++)
			{
				// The market value goes in as an escaped quoted string, one update statement per
				// element, all sent in one UpdateDB call.
				updateCmd=updateCmd + "update tbl_assetmarketvaluationdetails set marketvalue = '" +
					SqlText(Convert.ToString(amvdetails[i].MarketValue)) + "'  where assetmarketvaluationdetails_pid = " +
					amvdetails[i].AssetMarketValuationDetails_Pid + ";" ;

			}
			//Remove the last semicolon
			if(updateCmd.Length > 1)
			{
				// E.g. "update ...;update ...;" loses only its final ';'; an empty array leaves
				// the command empty.
				updateCmd=updateCmd.Substring(0, updateCmd.Length -1);
			}
			int res = dtr.UpdateDB(updateCmd, out dtr.Err);
			if (res > 0)
			{
				DisplayMessage.ShowMessage(1, "Details for market valuation were successfully updated.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request." ,  "M" + Users.GPName + "U" + uni + dtr.Err);
			}

			return res;
		}

	}
}
