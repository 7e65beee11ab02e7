/*
 * Lists and maintains the asset lines attached to one asset verification. SelectData parses a
 * pipe-delimited request and works in one of two modes. The "use" mode lists candidate asset
 * details with their Book2 cost and depreciation figures, leaving out details already in the
 * verification, details discarded or sold by its date, and details outside the user's locations.
 * The "inter" mode lists the rows already recorded, including codes that matched no asset.
 * InsertData, DeleteData and UpdateData write tbl_assetverificationdetail. Each builds one
 * semicolon-joined SQL batch, sends it through the shared DataTier, and reports the outcome
 * through DisplayMessage.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Data;
using System.Web.Configuration;
using Conversion;
using FieldNames;

namespace MySqlDb
{
    /// <summary>
    ///  Encapsulates the Data Functionalities for Asset Deatils Verification
    /// </summary>

    public class AssetVerificationDetails : FamsData
    {
        /// <summary>
        /// Shared by every method. Each call passes dtr.Err as an out argument, so it holds the
        /// error text of the most recent call, which the messages forward.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Operation code set at the start of each method and embedded in the error payload
        /// "M|group|op|code|error".
        /// </summary>
        string uni = "";
        /// <summary>
        /// This method selects the asset details. 
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
  

        public override DataTable SelectData(object o) //1
        {

            // The request is "verificationId|mode|...". The "use" mode also needs
            // "|selectedIds|searchFlag|searchText", so it needs at least five parts.
            string s = o.ToString();
            string[] ss = s.Split('|');
            string q = "";
            string selectedIds = "";
            // Parsing through Int64 rejects non-integer text with a FormatException before the id
            // is quoted into SQL.
            string verificationId = System.Convert.ToInt64(ss[0].Trim()).ToString();



            if (ss[1] == "use")
            {
                // "0" means every eligible detail. Anything else is a comma list handled by
                // ToIdList.
                selectedIds = ss[2];

                q = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,";
                // cost is the sum of three parts: type W write-offs subtracted, type V write-offs
                // added, and the Book2 cost. Each part also counts the child detail whose parentid
                // is this detail. For example, cost 1000, W 200 and V 50 give 850. The child
                // subqueries compared with "=" expect at most one child per parent, or MySQL
                // rejects the query.
                q += @" (
                             ROUND(IFNULL( 
                             IFNULL((SELECT sum(IFNULL(assetwriteoffvalue,0)) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='W' AND assetdetail_fid=assetdetail_pid),0) +
                             IFNULL((SELECT sum(IFNULL(assetwriteoffvalue,0)) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='W' AND assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid= assetdetail_pid )),0),0)/1,2)*-1
                             +
                             ROUND(IFNULL( 
                             IFNULL((SELECT sum(IFNULL(assetwriteoffvalue,0)) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='V' AND assetdetail_fid=assetdetail_pid),0) +
                             IFNULL((SELECT sum(IFNULL(assetwriteoffvalue,0)) FROM tbl_assetwriteoff INNER JOIN tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid WHERE TYPE='V' AND assetdetail_fid=(SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid= assetdetail_pid )),0),0)/1,2)
                             +
                             
                              IFNULL((SELECT IFNULL(cost,0) FROM tbl_assetcost WHERE assetdetail_fid=assetdetail_pid AND tbl_assetcost.book_fid='Book2'  LIMIT 1) +
	                              (SELECT IFNULL(SUM(cost),0) FROM tbl_assetcost WHERE  tbl_assetcost.book_fid='Book2' AND assetdetail_fid IN (SELECT assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid=assetdetail_pid) 
	                              ),0)
                             
                             ) AS cost,
 
                            ROUND(((SELECT IFNULL(accdep,0) FROM tbl_assetcost 
                              WHERE tbl_assetcost.book_fid='Book2'  AND assetdetail_fid= assetdetail_pid)+
		            		(SELECT IFNULL(SUM(accdep),0) FROM tbl_assetcost 
                              WHERE tbl_assetcost.book_fid='Book2'  AND assetdetail_fid= (SELECT innertbl.assetdetail_pid FROM tbl_assetdetails AS innertbl WHERE innertbl.parentid=assetdetail_pid)))/1,2)  as accdep,";

                // Each balance row's five depreciation components are added and rounded to 2
                // places, then summed per detail. A detail with no Book2 balances gets NULL.
                q += " (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid) as TotalDepreciation, ";
                // Latest subperiod end date for which the detail has a Book2 balance row.
                q += " (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                if (selectedIds == "0")
                {
                    // Filters for the whole company: not already in this verification, not
                    // discarded or sold on or before the verification date, and located in one of
                    // Users.Locations.
                    q = q + @" assetcategoryname  
                                  from tbl_assets 
                                  left join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' 
                                  left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='"
                                      + Users.CompanyId
                                      + @"' and assetdetail_pid not in   
                                   (select assetdetail_fid from tbl_assetverificationdetail where  assetverification_fid = '"
                                      + verificationId
                                      + @"') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetverificationdate from tbl_assetverification where assetverification_pid='"
                                      + verificationId
                                      + @"'))   and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetverificationdate from tbl_assetverification where assetverification_pid='"
                                      + verificationId
                                      + @"')) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("
                                      + Users.Locations
                                      + @"))";

                    uni = "0001"; //Code to fetch all the details to be verified.
                }
                else
                {
                    // wdv is cost minus (accdep plus total depreciation). For example, 1000 − (300
                    // + 150) gives 550. Only the selected-ids branch returns this column.
                    q = q + "(COALESCE((select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='"
                          + Users.CompanyId
                          + "')) -(COALESCE((select accdep from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='"
                          + Users.CompanyId
                          + "') ,0)+COALESCE((select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid ),0)) ) as wdv,";

                    // Same filters as the "0" branch, plus the restriction to the listed ids.
                    q = q + @" assetcategoryname  
                                  from tbl_assets 
                                  left join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' 
                                  left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='"
                                      + Users.CompanyId
                                      + @"' and assetdetail_pid not in   
                                   (select assetdetail_fid from tbl_assetverificationdetail where  assetverification_fid = '"
                                      + verificationId
                                      + @"') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetverificationdate from tbl_assetverification where assetverification_pid='"
                                      + verificationId
                                      + @"'))   and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetverificationdate from tbl_assetverification where assetverification_pid='"
                                      + verificationId
                                      + @"')) and assetdetail_pid in ("
                                      + ToIdList(selectedIds)
                                      + @")  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("
                                      + Users.Locations
                                      + @"))";

                    uni = "0002"; //Code to fetch the selected details to be verified.
                }

                bool search;
                string search_text;
                // Search flag and text are read only in "use" mode.
                search = Conversion.C.Bool(ss[3]);
                search_text = ss[4];

                string cond;
                cond = "";

                if (search)
                {
                    // Terms are separated by ';'. Empty terms are skipped.
                    string[] ss1 = search_text.Split(';');
                    for (int j = 0; j < ss1.GetLength(0); j++)
                    {
                        if (ss1[j] != "")
                        {
                            // Becomes a quoted, escaped literal with no wildcards added, so a term
                            // matches whole values unless it contains % or _ itself.
                            string term = LikeLiteral(ss1[j]);

                            // One term matches if any of the six columns matches it.
                            cond = cond + "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";

                            // " or " is added only when a later non-empty term exists. For
                            // example, "pump;;motor" gives two groups joined by one or, with no
                            // dangling or.
                            if (Array.FindIndex(ss1, j + 1, x => x != "") >= 0)
                            {
                                cond = cond + " or ";
                            }

                        }
                    }


                }
                // The OR groups are wrapped in parentheses, so they act as one extra AND condition
                // on the filters above.
                if (cond != "")
                { q = q + " and (" + cond + ")"; }

            }
            else if (ss[1] == "inter")
            {
                uni = "0363"; //Code to fetch the association to verify using its verification id .

                // Rows that link to an existing asset detail, tagged 'Assetcode found', limited to
                // the company and the user's locations.
                q = "select asset_pid,assetdetail_pid,assetdescription,assetcode1,assetverificationdetail_pid,assetremarks,assetcode,barcode,assetdetaildescription,assetverificationremarks,assetverificationdoneby,notverified, 'Assetcode found' as 'assetcodefound_notfound' from tbl_assets,tbl_assetdetails,tbl_assetverificationdetail where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='"
                    + Users.CompanyId
                    + @"' and assetverification_fid='"
                    + verificationId
                    + @"' and location_fid in ("
                    + Users.Locations
                    + @")";
                // Rows with no asset detail keep the scanned code in assetcode_notfound. They are
                // shown as assetcode with notverified forced to 1 and tagged 'Assetcode not
                // found'. Column order must match the first SELECT for the UNION.
                q = q + @" union select null as asset_pid, null as assetdetail_pid,null as assetdescription,null as assetcode1, assetverificationdetail_pid, assetverificationremarks as assetremarks,assetcode_notfound as assetcode, null as barcode, null as assetdetaildescription,assetverificationremarks,assetverificationdoneby, 1 as notverified, 'Assetcode not found' as 'assetcodefound_notfound'
                            from tbl_assetverification inner join tbl_assetverificationdetail  on assetverification_fid = assetverification_pid
                            where assetverification_pid = '" + verificationId + @"' and tbl_assetverificationdetail.assetdetail_fid is null ";

            }

            // After a UNION the ORDER BY sorts the combined result. MySQL puts the NULL
            // descriptions of not-found rows first.
            q = q + " order by assetdetaildescription";

            // Errors are not thrown here. They are left in dtr.Err, and whatever ExecuteDataTable
            // returns is passed on.
            DataTable dt = dtr.ExecuteDataTable(q, out dtr.Err);

            return dt;



        }

        /// <summary>
        /// Turns a comma list into validated integers. For example, " 12, ,7" gives "12,7". Null or
        /// blank input gives "". Non-numeric parts throw FormatException.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string list = "";
            foreach (string part in (ids ?? "").Split(','))
            {
                if (part.Trim() != "")
                    list += (list == "" ? "" : ",") + System.Convert.ToInt64(part.Trim()).ToString();
            }
            return list;
        }

        /// <summary>
        /// A term wrapped in single quotes is unwrapped and its doubled quotes are undone, so
        /// "'O''Neil'" becomes O'Neil. The result is then escaped by MySqlHelper and requoted.
        /// </summary>
        private static string LikeLiteral(string term)
        {
            string t = term.Trim();
            if (t.Length >= 2 && t[0] == '\'' && t[t.Length - 1] == '\'')
                t = t.Substring(1, t.Length - 2).Replace("''", "'");
            return "'" + MySqlHelper.EscapeString(t) + "'";
        }

        /// <summary>
        /// This method is used to InsertData .
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override int InsertData(object o) //2
        {
            uni = "0364+"; // Code to insert associations
            string s = "";
            string p = o.ToString();
            string[] ss = p.Split('|');
            int n = ss.Length;
            // Request is "verificationId|detailId|...|". The id is parsed as Int32 and each detail
            // as Int64.
            int id = System.Convert.ToInt32(ss[0].ToString());
            // Stops before the last part, which is expected to be the empty text after a trailing
            // '|'. For example, "5|11|12|" gives inserts for 11 and 12.
            for (int i = 1; i < n - 1; i++)
            {
                s = s + "insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid,company_fid) values(" + id + "," + System.Convert.ToInt64(ss[i].ToString().Trim()) + "," + Users.CompanyId + ");";
            }

            // All inserts go in one batch. A positive count is treated as success.
            int x = dtr.UpdateDB(s, out dtr.Err);


            if (x > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for verification were successfully added.", dtr.Err);
            }
            else
            {
                // The failure payload carries group, operation letter I, uni and the DataTier
                // error.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M"
                    + "|" +Users.GPName
                    + "|" + "I"
                    + "|" + uni
                    + "|" + dtr.Err);
            }
            return x;
        }

        /// <summary>
        /// This method is used to Delete Data.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override int DeleteData(object o) //3
        {
            // Expects keys AssetDetail_Fid and AssetVerificationDetail_Pid, both as comma lists of
            // ids.
            Hashtable ht = (Hashtable)o;

            // Finds every location holding the given asset details so that each can be checked
            // before anything is deleted.
            string sql = "select distinct location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid in ("
               + ToIdList(Conversion.C.Str(ht["AssetDetail_Fid"])) + ")";
            DataTable dtcheck = dtr.ExecuteDataTable(sql, out dtr.Err);

            string locationid = "";

            string existinglocations = Users.Locations;

            for (int i = 0; i < dtcheck.Rows.Count; i++)
            {
                locationid = dtcheck.Rows[i]["location_fid"].ToString();
                // A single location the user lacks, or a user location list equal to "0", stops
                // the whole delete with message type 2 and a return of 0.
                if (!Users.HasLocation(locationid) || existinglocations == "0")
                {
                    DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Verification.", dtr.Err);
                    return 0;
                }
            }

            uni = "0365"; //Code to delete verification details using verificationdetail_pid.
            // The delete is keyed only on verification-detail pids. The asset detail ids serve
            // only the location check.
            string q = "delete from tbl_assetverificationdetail where assetverificationdetail_pid in ("
                        + ToIdList(Conversion.C.Str(ht["AssetVerificationDetail_Pid"])) + ")";



            int n = dtr.UpdateDB(q, out dtr.Err);

            if (n > 0)
                DisplayMessage.ShowMessage(1, "Details for verification were successfully deleted.", dtr.Err);
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M"
                   + "|" + Users.GPName
                   + "|" + "D"
                   + "|" + uni
                   + "|" + dtr.Err);
            }
            return n;



        }


        /// <summary>
        /// This method is used to Update Data.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;

            // Each element updates one row by its pid. Remarks and done-by text are escaped, while
            // NotVerified and the pid are written as they are.
            AssetVerificationDetail[] t = (AssetVerificationDetail[])ht["AssetVerification"];
            uni = "0366+"; //Code to update association details.
            string q = "";
            for (int i = 0; i < t.Length; i++)
            {
                q = q + "update tbl_assetverificationdetail set notverified=" + t[i].NotVerified + ",assetverificationremarks = '" + MySqlHelper.EscapeString(Conversion.C.Str(t[i].AssetVerificationRemarks)) + "',assetverificationdoneby ='" + MySqlHelper.EscapeString(Conversion.C.Str(t[i].AssetVerificationDoneBy)) + "' where assetverificationdetail_pid = " + t[i].AssetVerificationDetail_Pid + ";";
            }
            // Drops the final ';' so the batch does not end with an empty statement.
            if (q.Length > 1)
                q = q.Substring(0, q.Length - 1);
            int n = dtr.UpdateDB(q, out dtr.Err);
            if (n > 0)
                DisplayMessage.ShowMessage(1, "Details for verification were successfully updated.", dtr.Err);

            else
            {

                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M"
                   + "|" + Users.GPName
                   + "|" + "U"
                   + "|" + uni
                   + "|" + dtr.Err);

            }
            return n;

        }
    }
}
