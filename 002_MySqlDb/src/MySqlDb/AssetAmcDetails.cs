/*
 * Lists, attaches, detaches and revalues the asset details linked to an AMC record in
 * tbl_assetamcdetails. SelectData takes a '|'-separated request. Its "use" mode lists company
 * assets not yet in the AMC, not discarded or sold by its document date and within the user's
 * locations, with book 'Book2' cost and depreciation figures. Its "inter" mode lists the assets
 * already in the AMC. The other three methods each build one SQL batch, run it through the shared
 * dtr and report through DisplayMessage. The code set in uni before each call becomes part of that
 * method's error detail.
 */
using System;
using System.Collections;
using System.Data;

namespace MySqlDb
{
    public class AssetAmcDetails : FamsData
    {


        /// <summary>
        /// Every call writes its error text into dtr.Err, and the messages below pass that text on.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Each method sets its own code here before it runs; only InsertData, DeleteData and
        /// UpdateData put it into an error detail.
        /// </summary>
        private string uni = "";
        public override DataTable SelectData(object o)
        {
            // Request layout: part 0 is the AMC id, part 1 is the mode, part 2 is "0" or a comma
            // list of asset detail ids, part 3 is a search flag and part 4 holds ';'-separated
            // search terms. For example "12|use|0|true|pump;motor". The "inter" mode reads only
            // parts 0 and 1; "use" reads all five.
            string dtval = o.ToString();
            char[] spearator = { '|' };
            string[] locsplit = dtval.Split(spearator);
            string SQLString = "";
            if (locsplit[1] == "use")
            {
                string selid = locsplit[2];
                // With "0", every eligible asset is listed. Otherwise only the ids in part 2 are
                // listed, and a wdv column is added.
                if (selid == "0")
                {
                    SQLString = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,";

                    // In the cost column, write-off totals of type 'W' are subtracted and those of
                    // type 'V' added to the 'Book2' cost terms, each write-off total rounded to
                    // two places. For example, W 150, V 50 and cost 1000 give 900.
                    SQLString += @"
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
                  


                    // Sums five depreciation parts per balance row in book 'Book2', each row
                    // rounded to two places before summing. A null part counts as 0, and an asset
                    // with no balance rows gets NULL.
                    SQLString += @" (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid) as TotalDepreciation, ";
                    // The latest sub-period end date that has a 'Book2' balance for the asset.
                    SQLString += @" (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                    // Keeps assets of the current company that are not yet in this AMC, were not
                    // discarded or sold on or before the AMC's document date, and sit in one of
                    // Users.Locations.
                    SQLString += @" assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid
                                  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2'
                                  left join tbl_assetcategory on assetcategory_pid=assetcategory_fid
                                  where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetamcdetails where " +
                                           " assetamc_fid = '" + locsplit[0].ToString() + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + locsplit[0].ToString() + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + locsplit[0].ToString() + "')) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations  + "))";
                    uni = "0001";
                }
                else
                {
                    SQLString = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,";

                    SQLString += @"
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
                   
                    SQLString += @" (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid) as TotalDepreciation, ";
                    SQLString += @" (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                    // wdv is cost minus the sum of opening accdep and total depreciation, where a
                    // missing accdep or depreciation counts as 0. For example, cost 1000, accdep
                    // 200 and depreciation 150 give 650. The cost term has a single COALESCE
                    // argument, so a missing cost makes wdv NULL.
                    SQLString = SQLString + "(COALESCE((select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')) -(COALESCE((select accdep from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "') ,0)+COALESCE((select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalancesview as tblBal where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid group by tblBal.assetdetail_fid ),0)) ) as wdv,";

                    SQLString += @" assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid
                                  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2'
                                  left join tbl_assetcategory on assetcategory_pid=assetcategory_fid
                                  where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetamcdetails where " +
                                           " assetamc_fid = '" + locsplit[0].ToString() + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + locsplit[0].ToString() + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + locsplit[0].ToString() + "')) and assetdetail_pid in (" + locsplit[2] + ") ";
                    SQLString += " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                    uni = "0002";
                }

                
                // The terms are applied only when part 3 converts to true.
                bool usesearch = Conversion.C.Bool(locsplit[3]); 

                string[] searchstr = locsplit[4].Split(new char[] { ';' });
                
                string searchcond = "";
                if (usesearch)
                {

                    for (int j = 0; j < searchstr.GetLength(0); j++)
                    {
                        // Empty terms, such as the gap in "pump;;motor", are skipped.
                        if (searchstr[j] != "")
                        {

                            // The value Conversion.C.LikeLiteral returns is placed straight after
                            // each like below.
                            string term = Conversion.C.LikeLiteral(searchstr[j]);
                            // A term matches if any one of seven columns matches it.
                            searchcond = searchcond + @"  (tbl_assets.assetdescription like " + term + @" 
                              or tbl_assetdetails.assetdetaildescription like " + term + @"
                              or tbl_assetdetails.assetcode like  " + term + @"
                              or tbl_assetdetails.assetcode1 like  " + term + @"
                              or tbl_assetdetails.serialno like  " + term + @"
                              or tbl_assetcost.cost like  " + term + @"
                              or tbl_assetdetails.barcode like " + term + @") ";
                            // An "or" is added only when a later non-empty term exists, so the
                            // condition never ends in "or". For example, "pump;;motor" gives two
                            // groups joined by one "or", and "pump;" gives one group.
                            if (Array.FindIndex(searchstr, j + 1, s => s != "") >= 0)
                            {
                                searchcond = searchcond + " or ";
                            }

                        }
                    }
                 }

                if (searchcond != "")
                {
                    // The brackets keep the or-joined terms from loosening the and-joined filters
                    // above.
                    SQLString = SQLString + " and (" + searchcond + ")";
                }
            }

            else if (locsplit[1] == "inter")
            {
                // Assets already in the AMC, with their AMC value and the assetAMCdetails_pid that
                // DeleteData and UpdateData use.
                SQLString = @"select assetAMCdetails_pid,asset_pid,assetdescription,assetamcvalue,assetdetail_pid,assetcode,
                              assetcode1,barcode,assetdetaildescription 
                              from tbl_assets, tbl_assetdetails, tbl_assetamcdetails where tbl_assetamcdetails.company_fid='" + Users.CompanyId +
                              "' and assetdetail_fid = " +
                              "assetdetail_pid and asset_pid=asset_fid and assetamc_fid ='" + locsplit[0].ToString() + "'";
                uni = "0003";
            }

            // Every mode gets the same ordering.
            SQLString = SQLString + " order by assetdetaildescription";


               // dtr.Err is not read here; the caller gets whatever table ExecuteDataTable
               // returns.
               DataTable dt = dtr.ExecuteDataTable(SQLString, out dtr.Err);

            return dt;
        }
             

        public override int InsertData(object o)
        {
            
            string sqlstr = "";
            string[] serarray;
            // The request is the AMC id followed by asset detail ids, all '|'-separated.
            string dt = o.ToString();

            serarray = dt.Split(new char[] { '|' });
            int totid = serarray.Length;
            // A first part that is not a number makes Convert.ToInt32 throw before anything is
            // inserted.
            int amcid = Convert.ToInt32(serarray[0].ToString());
            // The bound stops before the last part. With "5|11|12|" the parts are 5, 11, 12 and
            // "", so i runs 1 to 2 and inserts 11 and 12, while the trailing empty part is left
            // out.
            for (int i = 1; i <= totid-1-1; i++)
            {

                // All inserts go into one batch, so a single UpdateDB call runs them and its count
                // is the result.
                sqlstr = sqlstr + "insert into tbl_assetamcdetails(assetamc_fid, assetdetail_fid,company_fid) values(" + amcid + ", " + serarray[i].ToString() + "," + Users.CompanyId + ");";

            }
            uni = "0004";
            int i1 = dtr.UpdateDB(sqlstr, out dtr.Err);
            // Any positive count is reported as success. Otherwise the error detail carries "I",
            // the uni code and dtr.Err.
            if (i1 > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for AMC were successfully added.",dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|I|" + uni + "|" + dtr.Err);
            }

            return i1;

        }


        public override int DeleteData(object o)
        {
            // Expects "AssetDetail_Fid", a comma list of asset detail ids checked for location
            // rights, and "AssetAmcDetails_Pid", a comma list of the tbl_assetamcdetails rows to
            // delete.
            Hashtable ht = (Hashtable)o;
            //Check for location security

            string StrSql = "select distinct location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid in (" + Conversion.C.Str(ht["AssetDetail_Fid"]) + ")";
            DataTable dtl = dtr.ExecuteDataTable(StrSql, out dtr.Err);
            string loc = "";
            string loc1 = Users.Locations;
            // Each distinct location of the listed assets must pass Users.HasLocation, and
            // Users.Locations must not be "0". The first failure shows a message and returns 0
            // before anything is deleted. If the lookup returns no rows, neither check runs.
            for (int i = 0; i < dtl.Rows.Count; i++)
            {
                loc = dtl.Rows[i]["location_fid"].ToString();
                if (!Users.HasLocation(loc) || loc1 == "0")
                {
                    DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this AMC.", dtr.Err);
                    return 0;
                }
            }
            // The delete goes by row pid, not by the asset ids checked above, so both lists must
            // name the same rows.
            string sqlstr = "delete from tbl_assetamcdetails where assetAMCdetails_pid in (" + Conversion.C.Str(ht["AssetAmcDetails_Pid"]) + ")";

            uni = "0005";
            int i1 = dtr.UpdateDB(sqlstr, out dtr.Err);
            if (i1 > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for AMC were successfully deleted.", dtr.Err);
            }
            else
            {
                // The error detail has the same layout as InsertData's, with "D" in place of "I".
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|D|" + uni + "|" + dtr.Err);
            }

            return i1;
                
        }

        public override int UpdateData(object o)
        {

             Hashtable ht = (Hashtable)o;
            // Expects the rows under "AssetAMC". Each row adds one update that sets its AMC value
            // by its assetAMCdetails_pid.
            FieldNames.AssetAmcDetails[] assetamcdetailsarray = (FieldNames.AssetAmcDetails[])ht["AssetAMC"];
            
            string val = "";

            uni = "0286+";
            for (int i = 0; i < assetamcdetailsarray.Length; i++)
            {
                val = val + "update tbl_assetamcdetails set assetamcvalue='" + assetamcdetailsarray[i].AssetAmcValue + "' where assetAMCdetails_pid='" + assetamcdetailsarray[i].AssetAmcDetails_Pid + "';";
            }
            if (val.Length > 0)
            val.Substring(0, val.Length - 1);
            
              // All updates run as one batch. A positive count is reported as success; otherwise
              // the error detail carries "U", the uni code and dtr.Err.
              int i1 = dtr.UpdateDB(val, out dtr.Err);
              if (i1 > 0)
              {
                  DisplayMessage.ShowMessage(1, "Asset AMC details was successfully updated.", dtr.Err);
              }
              else
              {
                  DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|U|" + uni + "|" + dtr.Err);
              }

              return i1;
        }
        }
    }
