/*
 * Links asset detail rows to an insurance record in MySQL tables, and lists both the candidate
 * assets and the current members. Callers pass pipe-delimited strings to InsertData and
 * SelectData, and Hashtables to DeleteData and UpdateData. Each method builds SQL text, runs it
 * through one DataTier instance and reports the outcome through DisplayMessage. Insert and update
 * join many statements into one semicolon-separated batch for a single UpdateDB call. IdList and
 * LikeLiteral shape caller text before it enters the query: IdList keeps only numeric ids, and
 * LikeLiteral produces a quoted, escaped pattern.
 */
using System;
using System.Data;
using System.Collections;
using Telerik.Web.UI;
using Conversion;
using FieldNames;
using DAL;
namespace MySqlDb
{
	/// <summary>
	/// Summary description for AssetInsuranceDetails.
	/// </summary>
	public class AssetInsuranceDetails:FamsData
	{
		#region Private
		
		private DataTier dtr = new DataTier();
		/// <summary>
		/// Holds a step code that is set before each stage. When a write fails, it is appended to
		/// the error detail as M + GPName + operation letter + code + error text.
		/// </summary>
		private string uni = "";

		/// <summary>
		/// Splits the input on commas, trims spaces and single quotes from each piece, and keeps
		/// only pieces that parse as long, rejoined with commas. For example, " 12,'34',x" gives
		/// "12,34". If nothing survives, it returns NULL, so the IN (NULL) clause matches no rows
		/// instead of producing an empty list.
		/// </summary>
		private static string IdList(string ids)
		{
			string res = "";
			foreach (string part in ids.Split(','))
			{
				long v;
				if (long.TryParse(part.Trim().Trim('\''), out v))
					res += (res == "" ? "" : ",") + v;
			}
			return res == "" ? "NULL" : res;
		}

		/// <summary>
		/// Turns a search term into a single-quoted MySQL literal. A term already wrapped in single
		/// quotes is first unwrapped, and its doubled quotes and doubled backslashes are undone, so
		/// pre-quoted and raw input give the same result. Backslashes are then doubled, because
		/// MySQL reads them as escapes, and single quotes are doubled. Example: 'O''Brien' and
		/// O'Brien both give 'O''Brien'. Percent and underscore are left alone, so they still act
		/// as LIKE wildcards.
		/// </summary>
		private static string LikeLiteral(string term)
		{
			string t = term.Trim();
			if (t.Length >= 2 && t.StartsWith("'") && t.EndsWith("'"))
				t = t.Substring(1, t.Length - 2).Replace("''", "'").Replace("\\\\", "\\");
			return "'" + t.Replace("\\", "\\\\").Replace("'", "''") + "'";
		}
		#endregion
	
		#region Methods

		/// <summary>
		/// Expects insuranceId|detailId|detailId|...|, e.g. 5|10|11| adds details 10 and 11 to
		/// insurance 5. The first piece must be an integer, or Convert.ToInt32 throws.
		/// </summary>
		public override int InsertData(object o)
		{
			string sql = "";
			string str= o.ToString();
			string[] spl= str.Split('|');
			int len = spl.Length;
			int insid = Convert.ToInt32(spl[0].ToString());
			
			uni = "0161+";
			
			// The loop stops before the last piece, which the trailing pipe leaves empty. The
			// string must therefore end with a pipe for its final id to be added.
			for(int i=1;i<len-1;i++)
			{
				// Each id becomes its own insert tagged with the current company, and the whole
				// batch runs in one UpdateDB call.
				sql += "insert into tbl_assetinsurancedetails(assetinsurance_fid, assetdetail_fid, company_fid) values(" + insid + "," + spl[i].ToString() + "," + Users.CompanyId + ");";
			}
			
			int ins = dtr.UpdateDB(sql,out dtr.Err);
			if(ins > 0)
			{
				DisplayMessage.ShowMessage(1, "Details for insurance were successfully added.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
			}
			return ins;
		}
		
		/// <summary>
		/// Expects the keys AssetDetail_Fid and AssetInsuranceDetail_Pid, each holding a comma list
		/// of ids.
		/// </summary>
		public override int DeleteData(object deletedata)
		{
			Hashtable ht=(Hashtable)deletedata;
			string sql = "select distinct location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid in (" + C.Str(ht["AssetDetail_Fid"]) + ")";
			DataTable dt = dtr.ExecuteDataTable(sql,out dtr.Err);
			string pk = "";
			string auth = Users.Locations;
			// Every distinct location of the affected assets must pass Users.HasLocation, and a
			// Users.Locations value of "0" refuses them all. The first failure shows a warning and
			// returns 0 before anything is deleted.
			for(int j=0;j<dt.Rows.Count;j++)
			{
				pk = dt.Rows[j]["location_fid"].ToString();
				if(!Users.HasLocation(pk) || auth == "0")
				{
					DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Insurance.", dtr.Err);
					return 0;
				}
			}
			uni = "0162";
			
			sql="delete from  tbl_assetinsurancedetails where assetinsurancedetail_pid in (" + C.Str(ht["AssetInsuranceDetail_Pid"]) + ")";
			int del=dtr.UpdateDB(sql,out dtr.Err);	
			if(del > 0)
			{
				DisplayMessage.ShowMessage(1, "Details for insurance successfully deleted.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
			}		
			return del;
		}
		
		/// <summary>
		/// Expects insuranceId|mode|..., where mode is use or inter. For use, piece 2 is 0 or a
		/// comma list of detail ids, piece 3 is the wildcard flag, and piece 4 holds
		/// semicolon-separated search terms. The inter mode reads only the first two pieces.
		/// </summary>
		public override DataTable SelectData(object o)
		{
			string str = o.ToString();
			string[] spl = str.Split('|');
			string sql="";
			string usertype="";

			if(spl[1] == "use")
			{
				usertype=spl[2];
			
				// A value of 0 lists every eligible asset detail of the company. Any other value
				// narrows the list to the ids in piece 2, filtered through IdList.
				if(usertype=="0")
				{
					uni = "0163";

                    // The cost column subtracts the rounded type W write-off total and adds the
                    // rounded type V total to the Book2 cost. Each total counts the row itself and
                    // rows whose parentid points to it, and accdep adds up the same way.
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,";
                    sql+=@"
                             (
                             ROUND(IFNULL( 
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='W' AND assetdetail_fid=assetdetail_pid) +
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='W' AND assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid= assetdetail_pid )),0)/1,2)*-1
                             +
                             ROUND(IFNULL( 
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='V' AND assetdetail_fid=assetdetail_pid) +
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='V' AND assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid= assetdetail_pid )),0)/1,2)
                             +
                             
                              IFNULL((SELECT IFNULL(cost,0) FROM tbl_assetcost WHERE assetdetail_fid=assetdetail_pid AND tbl_assetcost.book_fid='Book2'  LIMIT 1) +
	                              (SELECT IFNULL(SUM(cost),0) FROM tbl_assetcost WHERE  tbl_assetcost.book_fid='Book2' AND assetdetail_fid IN (SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid=assetdetail_pid) 
	                              ),0)
                             
                             ) AS cost,
 
                            ROUND(((SELECT IFNULL(accdep,0) FROM tbl_assetcost WHERE tbl_assetcost.book_fid='Book2'  AND assetdetail_fid= assetdetail_pid)+
		            		(SELECT IFNULL(SUM(accdep),0) FROM tbl_assetcost  WHERE tbl_assetcost.book_fid='Book2'  AND assetdetail_fid= (SELECT innertbl.assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid=assetdetail_pid)))/1,2)  as accdep,";

                    sql += " (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid) as TotalDepreciation, ";
                    sql += " (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                    // Candidates belong to the current company, are not yet on this insurance,
                    // were not discarded or sold on or before the insurance's document date, and
                    // sit in one of the user's locations.
                    sql += @" assetcategoryname from tbl_assets " +
							" join tbl_assetdetails on asset_pid=asset_fid " +
                            " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid " +
							"where tbl_assets.company_fid = '" + Users.CompanyId + "'" +
							"and assetdetail_pid not in (select assetdetail_fid from tbl_assetinsurancedetails where assetinsurance_fid = '" + spl[0] + "')" +
							"and assetdetail_pid not in (select assetdetail_fid from tbl_assetinsurancedetails where  assetinsurance_fid = '" + spl[0] + "') " +
							"and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + spl[0] + "')) " +
                            "and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + spl[0] + "')) " +
							" and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
				}
				else
				{
					uni = "0164";

                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,";
                    sql += @"
                             (
                             ROUND(IFNULL( 
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='W' AND assetdetail_fid=assetdetail_pid) +
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='W' AND assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid= assetdetail_pid )),0)/1,2)*-1
                             +
                             ROUND(IFNULL( 
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='V' AND assetdetail_fid=assetdetail_pid) +
                             (SELECT IFNULL(sum(assetwriteoffvalue),0) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='V' AND assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid= assetdetail_pid )),0)/1,2)
                             +
                             
                              IFNULL((SELECT IFNULL(cost,0) FROM tbl_assetcost WHERE assetdetail_fid=assetdetail_pid AND tbl_assetcost.book_fid='Book2'  LIMIT 1) +
	                              (SELECT IFNULL(SUM(cost),0) FROM tbl_assetcost WHERE  tbl_assetcost.book_fid='Book2' AND assetdetail_fid IN (SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid=assetdetail_pid) 
	                              ),0)
                             
                             ) AS cost,
 
                            ROUND(((SELECT IFNULL(accdep,0) FROM tbl_assetcost WHERE tbl_assetcost.book_fid='Book2'  AND assetdetail_fid= assetdetail_pid)+
		            		(SELECT IFNULL(SUM(accdep),0) FROM tbl_assetcost  WHERE tbl_assetcost.book_fid='Book2'  AND assetdetail_fid= (SELECT innertbl.assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid=assetdetail_pid)))/1,2)  as accdep,";

                    sql += " (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid) as TotalDepreciation, ";
                    sql += " (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                    // Applies the same filters as the 0 branch plus the IdList restriction. For
                    // example, a piece 2 of 7,8 adds assetdetail_pid in (7,8).
                    sql += @" assetcategoryname   from tbl_assets " +
							" join tbl_assetdetails on asset_pid=asset_fid " +
                            " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid " +
							" where tbl_assets.company_fid = '" + Users.CompanyId + "'" +
							"and assetdetail_pid not in (select assetdetail_fid from tbl_assetinsurancedetails where assetinsurance_fid = '" + spl[0] + "') " +
							"and assetdetail_pid in (" + IdList(spl[2]) + ")" +
							"and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + spl[0] + "')) " +
                            "and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + spl[0] + "')) " +
							" and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
				}
				
				bool wildchars = C.Bool(spl[3]);
				string areanames = spl[4];
							
				string srchassets = "";
				// When the flag is off, the search terms are ignored.
				if(wildchars == true)
				{
					string[] areasrch = areanames.Split(';');
			
					for(int l=0;l<areasrch.GetLength(0);l++)
					{
						if(areasrch[l] != "")
						{
							string lit = LikeLiteral(areasrch[l]);
							// Each non-empty term forms one bracket that matches the term in any
							// of seven columns.
							srchassets += "  (tbl_assets.assetdescription like " + lit + " or tbl_assetdetails.assetdetaildescription like " + lit + " or tbl_assetdetails.assetcode like  " + lit + " or tbl_assetdetails.assetcode1 like  " + lit + " or tbl_assetdetails.serialno like  " + lit + " or tbl_assetcost.cost like  " + lit + " or tbl_assetdetails.barcode like " + lit + ") ";
							// An or is added only when a later non-empty term exists, so empty
							// pieces never leave a dangling or. For example, pump;;valve; yields
							// (pump match) or (valve match).
							if(Array.FindIndex(areasrch, l + 1, s => s != "") >= 0)
							{
								srchassets = srchassets + " or " ;
							}
						}
					}
				}
				if(srchassets != "")
				{
					// The term group is ANDed onto the base filters, so it only narrows the
					// candidate list.
					sql = sql + " and (" + srchassets + ")";
				}
			}
			else if(spl[1] == "inter")
			{
				uni = "165";
                // Lists the details already on this insurance, with their detail pid and insured
                // value.
                sql = " select asset_pid,assetinsurancedetail_pid,assetdetail_pid,assetinsurancevalue,assetcode1,assetinsurance_fid,assetremarks,assetcode,barcode,assetdetaildescription from tbl_assets,tbl_assetdetails,tbl_assetinsurancedetails where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetinsurance_fid='" + spl[0] + "'";
			}

			return dtr.ExecuteDataTable(sql,out dtr.Err);
		}
		/// <summary>
		/// Expects the key AssetInsurance holding a FieldNames.AssetInsuranceDetails array. Each
		/// element yields one update of its insured value by detail pid, and all updates are
		/// batched together.
		/// </summary>
		public override int UpdateData(object updatedata)
		{
				
			Hashtable ht=(Hashtable)updatedata;
			FieldNames.AssetInsuranceDetails[] dtl = (FieldNames.AssetInsuranceDetails[])ht["AssetInsurance"];
			string sql="";
			
			uni = "0286+";
			
			
			for(int m=0;m<dtl.Length;m++)
			{
                sql = sql + "update tbl_assetinsurancedetails " +
					  " set assetinsurancevalue='" + dtl[m].AssetInsuranceValue + "' where assetinsurancedetail_pid='" + dtl[m].AssetInsuranceDetail_Pid +"';";  
			}

			
			if(sql.Length > 0)
			{
				sql.Substring(0,sql.Length-1);
			}
		
			// Returns the count UpdateDB reports for the whole batch, and a value above 0 shows
			// the success message.
			int ins=dtr.UpdateDB(sql,out dtr.Err);

			if(ins > 0 )
			{
				DisplayMessage.ShowMessage(1, "Asset Insurance details was successfully updated.", dtr.Err);
			}
			else
			{
				DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
			}		
			return ins;			
		}

		#endregion
	}
}
