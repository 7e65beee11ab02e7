/*
 * Reads, adds, removes and revalues the asset rows attached to an asset write-off, building MySQL
 * text and running it through one shared DataTier instance. SelectData takes a pipe-separated
 * request whose second segment picks one of three queries: candidate assets that can still be
 * added to a write-off, the rows already attached, or the same attached rows with display column
 * headings for export. InsertData, DeleteData and UpdateData each batch their statements into a
 * single UpdateDB call and report the outcome through DisplayMessage. Each method sets the uni
 * field first, so the code shown in an error message belongs to the operation that just ran.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Data access for the write-off detail rows, working through the FamsData overrides. Every
    /// query is limited to Users.CompanyId, and most are also limited to Users.Locations.
    /// </summary>
    public class AssetWriteOffDetails : FamsData
    {
        /// <summary>
        /// Shared by every method. Each call passes dtr.Err as the out argument, so after a call it
        /// holds that call's error text, which the messages then show.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// Set at the start of each operation and placed after the operation letter in error
        /// details, for example "M" + GPName + "I" + uni + Err.
        /// </summary>
        string uni = "";
        /// <summary>
        /// Expects o as "writeOffId|mode|assetIds|advancedFlag|searchText". Modes "use" and "inter"
        /// need segments up to index 4 and index 1, and a missing segment makes the array index
        /// throw. Every branch then gets the same ordering by assetdetaildescription.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string strSelectQry = "";
            // The string is split only on '|', so a write-off id or search text that contains '|'
            // moves every later segment.
            string strWriteOffType= o.ToString();

            string[] strArrWriteOffType = strWriteOffType.Split('|');
            
            if (strArrWriteOffType[1] == "use")
            {
                string strAssetCode = strArrWriteOffType[2];
                // "0" in the asset-id segment means no id filter. Any other value is read as a
                // comma-separated list of assetdetail_pid values and passed through ToIdList.
                if (strAssetCode == "0")
                {
                    uni = "0401";
                    // The cost column is the Book2 cost minus the 'W' write-off values plus the
                    // 'V' write-off values, counting the detail and its child details. For
                    // example, a cost of 1000 with a W total of 200 and a V total of 50 gives 850.
                    // The WHERE clause leaves out details already in this write-off and details
                    // discarded or sold on or before this write-off's date.
                    strSelectQry = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,"+
                                    "\r\n\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)"+
                                    "\r\n                            +\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)"+
                                    "\r\n                            +\r\n                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,"+
                                    "\r\n\r\n                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,"+
                                    "\r\n\r\n                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,"+
                                    "\r\n\r\n                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto," +
                        " assetcategoryname  from tbl_assets " +
                        " join tbl_assetdetails on asset_pid=asset_fid " +
                        " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2'"+
                        " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid"+
                        " where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetwriteoffdetails where assetwriteoff_fid = '" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "'))" +
                        "  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }
                else
                {
                    uni = "0402";
                    // Same columns and exclusions as the "0" branch, plus "assetdetail_pid in
                    // (...)" built from the sanitized id list. For example, "5, 9" becomes "5,9".
                    strSelectQry = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,"+ 
                                    "\r\n\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)"+
                                    "\r\n                            +\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)"+
                                    "\r\n                            +\r\n                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,"+
                                    "\r\n\r\n                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,"+
                                    "\r\n\r\n                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,"+
                                    "\r\n\r\n                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto," +
                        "assetcategoryname  from tbl_assets " +
                        " join tbl_assetdetails on asset_pid=asset_fid " +
                        " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2'" +
                        " left join tbl_assetcategory on assetcategory_pid=assetcategory_fid" +
                        " where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetwriteoffdetails where assetwriteoff_fid = '" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetwriteoffdate from tbl_assetwriteoff where assetwriteoff_pid='" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "')) and assetdetail_pid in (" + ToIdList(strArrWriteOffType[2]) + ")" + 
                        "  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }

                // Segments 3 and 4 are read only in the "use" branch, so "inter" and export
                // requests can omit them.
                bool Advancedsearch = Conversion.C.Bool(strArrWriteOffType[3]);
                string searchstring = strArrWriteOffType[4];

                string strSearchQuery = "";
                if (Advancedsearch)
                {
                    // Each ';'-separated term becomes a bracketed group that matches across
                    // description, code, serial number, cost and barcode columns. The groups are
                    // joined with OR, so a row matching any one term passes.
                    string[] splitstring = searchstring.Split(new char[] { ';' });
                    for (int i = 0; i < splitstring.GetLength(0); i++)
                    {
                        // Empty pieces come from doubled or trailing ';' separators and are
                        // skipped. For example, "pump;;valve;" yields only the groups for pump and
                        // valve.
                        if (splitstring[i] != "")
                        {
                            string term = ToLikePattern(splitstring[i]);
                            strSearchQuery += "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " + term
                                + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term
                                + " or tbl_assetdetails.serialno like  " + term + " or tbl_assetcost.cost like  " + term
                                + " or tbl_assetdetails.barcode like " + term + ") ";

                            // " or " is appended only when a later non-empty term exists, so the
                            // text never ends with a dangling OR. For "pump;;valve", after pump
                            // the remaining pieces are "" and "valve", so " or " is added. After
                            // valve nothing remains.
                            if (splitstring.Skip(i + 1).Any(s => s != ""))
                            {
                                strSearchQuery += " or ";
                            }
                        }
                    }
                }

                // Without advanced search, or with only empty terms, the base query runs
                // unfiltered.
                if (strSearchQuery != "")
                {
                    strSelectQry += " and (" + strSearchQuery + ")";
                }

            }
            else if(strArrWriteOffType[1] == "inter")
            {
                uni = "0403";
                // Lists the rows already on this write-off. The cost column is the detail's own
                // Book2 cost plus the Book2 cost of details whose parentid points to it, with each
                // part defaulting to 0.
                strSelectQry = "select assetwriteoffdetail_pid,assetwriteoffvalue,asset_pid,assetdetail_pid,assetdescription,assetwriteoffdetail_pid,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription,purchasedate,\r\n                        coalesce((select sum(cost) from tbl_assetcost where tbl_assetcost.assetdetail_fid=tbl_assetdetails.assetdetail_pid \r\n                        and tbl_assetcost.book_fid='Book2'),0) + \r\n                        coalesce((select sum(cost) from tbl_assetcost\r\n                        inner join tbl_assetdetails tad on tbl_assetcost.assetdetail_fid=tad.assetdetail_pid\r\n                         where tad.parentid=tbl_assetdetails.assetdetail_pid \r\n                        and tbl_assetcost.book_fid='Book2'),0) as cost" +
                                    "\r\n                        from tbl_assets,tbl_assetdetails,tbl_assetwriteoffdetails where asset_pid=asset_fid "+
                                    " and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetwriteoff_fid='" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "'"+
                                    "  and location_fid in (" + Users.Locations + ")";
            }

            else if (strArrWriteOffType[1] == "GetExportWriteOffDetailsData")
            {
                uni = "0403";
                // Same rows and cost rule as "inter", but the columns carry quoted display names.
                // This query filters by company and write-off only, not by location.
                strSelectQry = "select assetcode as 'Asset Code',assetdetaildescription as 'Asset Desc',purchasedate as 'Purchase Date' ,\r\n                        coalesce((select sum(cost) from tbl_assetcost where tbl_assetcost.assetdetail_fid=tbl_assetdetails.assetdetail_pid \r\n                        and tbl_assetcost.book_fid='Book2'),0) + \r\n                        coalesce((select sum(cost) from tbl_assetcost\r\n                        inner join tbl_assetdetails tad on tbl_assetcost.assetdetail_fid=tad.assetdetail_pid\r\n                         where tad.parentid=tbl_assetdetails.assetdetail_pid \r\n                        and tbl_assetcost.book_fid='Book2'),0) as 'Asset Cost', assetcode1 as 'Physical No',assetwriteoffvalue as 'Adjust Status'"+
                                    "\r\n                        from tbl_assets,tbl_assetdetails,tbl_assetwriteoffdetails where asset_pid=asset_fid "+
                                    " and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetwriteoff_fid='" + Conversion.C.StrDBSafe(strArrWriteOffType[0]) + "'";
            }
            
            // Appended after every branch, so any mode string ends up with this ORDER BY on
            // whatever query was built.
            strSelectQry += " order by assetdetaildescription";

            DataTable dt = dtr.ExecuteDataTable(strSelectQry, out dtr.Err);

            return dt;
        }

        /// <summary>
        /// Expects o as "writeOffId|detailId|detailId|...|". The final segment is never inserted,
        /// so callers end the list with '|'.
        /// </summary>
        public override int InsertData(object o)
        {
            string strInsertQry = "";
            string strinsstring = o.ToString();

            string[] insertstring = strinsstring.Split('|');
            int lengthinsertstring = insertstring.Length;

            // Convert.ToInt32 throws if the first segment is not an integer, so nothing is
            // inserted in that case.
            int writeoffpid = System.Convert.ToInt32(insertstring[0].ToString());

            uni = "0404+";
            // Runs from index 1 to length - 2. For "12|5|9|", the split gives ["12","5","9",""],
            // and rows are inserted for details 5 and 9 only.
            for (int i = 1; i < lengthinsertstring - 1; i++)
            {
                // Each detail id goes through Conversion.C.Int after trimming. All INSERT
                // statements are joined with ';' and sent in one UpdateDB call.
                strInsertQry = strInsertQry + "insert into tbl_assetwriteoffdetails(assetwriteoff_fid, assetdetail_fid, company_fid) values(" + writeoffpid + "," + Conversion.C.Int(insertstring[i].Trim()) + "," + Users.CompanyId + ");";
            }

            int retVal = dtr.UpdateDB(strInsertQry, out dtr.Err);

            // Only a positive return counts as success. A return of zero or less shows the generic
            // error with the "I" operation letter.
            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset write off details was successfully inserted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", ("M" + Users.GPName + "I" + uni + dtr.Err));
            }
            return retVal;
        }


        /// <summary>
        /// Expects a Hashtable whose "AssetWriteOffDetail_Pid" entry is a comma-separated list of
        /// assetwriteoffdetail_pid values. It checks location rights before deleting anything.
        /// </summary>
        public override int DeleteData(object o)
        {
            Hashtable ht = (Hashtable)o;

                // Finds every distinct location used by the detail rows to be deleted, so the
                // check below covers the whole batch.
                string sqlstr = "select distinct location_fid from tbl_assets,tbl_assetdetails,tbl_assetwriteoffdetails where asset_pid = asset_fid and assetdetail_fid = assetdetail_pid and assetwriteoffdetail_pid in (" + ToIdList(Conversion.C.Str(ht["AssetWriteOffDetail_Pid"])) + ")";
                DataTable dt = dtr.ExecuteDataTable(sqlstr, out dtr.Err);
                string loc = "";

                string locstring = Users.Locations;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    loc = dt.Rows[i]["location_fid"].ToString();
                    // A single unauthorized location stops the whole delete. Users.Locations equal
                    // to "0" also stops it, but this is tested only inside the loop, so it applies
                    // only when the lookup returns rows.
                    if (!Users.HasLocation(loc) || locstring == "0")
                    {
                        DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Write-off.", dtr.Err);
                        // Returns 0 before uni is set or any DELETE runs, with message type 2
                        // instead of the success or error types.
                        return 0;
                    }
                }

            uni = "0405"; 
            // Builds the id list again from the same Hashtable entry, so the deleted rows are the
            // ones whose locations were just checked.
            string strDeleteQry = "delete from tbl_assetwriteoffdetails where assetwriteoffdetail_pid in (" + ToIdList(Conversion.C.Str(ht["AssetWriteOffDetail_Pid"])) + ")";
            int retVal = dtr.UpdateDB(strDeleteQry, out dtr.Err);

            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset writeoff detail was successfully deleted.", dtr.Err);
            }
            else
            {
                // The "D" letter and uni mark this error detail as coming from the delete path.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", ("M" + Users.GPName + "D" + uni + dtr.Err));
            }
            return retVal;
        }

        /// <summary>
        /// Expects a Hashtable whose "AssetWriteOff" entry is an array of
        /// FieldNames.AssetWriteOffDetails. Each element sets the new assetwriteoffvalue for one
        /// assetwriteoffdetail_pid.
        /// </summary>
        public override int UpdateData(object o)
        {
            Hashtable htUpdateData = (Hashtable)o;

            FieldNames.AssetWriteOffDetails[] arrAssetWriteOff = (FieldNames.AssetWriteOffDetails[])htUpdateData["AssetWriteOff"];

            uni = "0406+";

            string strUpdateQry = "";
            // One UPDATE per array element, each ending in ';', so N elements produce N statements
            // sent in a single call.
            for (int i = 0; i < arrAssetWriteOff.Length; i++)
            {
                strUpdateQry = strUpdateQry + "update tbl_assetwriteoffdetails set assetwriteoffvalue = '" + arrAssetWriteOff[i].AssetWriteOffValue + "'" +
                             "  where assetwriteoffdetail_pid = " + arrAssetWriteOff[i].AssetWriteOffDetail_Pid + ";";
            }

            // Removes the last trailing ';'. An empty array leaves the string empty, and that
            // empty string is still passed to UpdateDB.
            if (strUpdateQry.Length > 1)
            {
                strUpdateQry = strUpdateQry.Substring(0, strUpdateQry.Length - 1);
            }

            int retVal = dtr.UpdateDB(strUpdateQry, out dtr.Err);

            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Assets were successfully updated from the chosen Write Off details.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", ("M" + Users.GPName + "U" + uni + dtr.Err));
            }
            // Returns UpdateDB's result unchanged, so callers see the same count that chose the
            // message.
            return retVal;
        }

        /// <summary>
        /// Turns comma-separated text into a comma-separated list of integers by trimming each
        /// piece and passing it through Conversion.C.Int. For example, " 3, 7" becomes "3,7". Null
        /// input is treated as an empty string, which still yields one piece.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", (ids ?? "").Split(',').Select(id => Conversion.C.Int(id.Trim()).ToString()).ToArray());
        }

        /// <summary>
        /// Wraps one search term as a quoted SQL literal for LIKE and adds no % wildcards itself.
        /// So "pump" matches only values equal to pump, unless the term holds its own wildcards.
        /// </summary>
        private static string ToLikePattern(string term)
        {
            string value = term.Trim();
            // The length check keeps a lone "'" from being stripped. For "'abc'", the outer quotes
            // are removed before StrDBSafe, giving 'abc' instead of a doubly quoted literal.
            if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
            {
                value = value.Substring(1, value.Length - 2);
            }
            return "'" + Conversion.C.StrDBSafe(value) + "'";
        }

    }
}
