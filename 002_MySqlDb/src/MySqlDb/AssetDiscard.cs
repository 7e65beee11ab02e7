/*
 * Serves the asset discard screens from MySQL through DataTier: SelectData picks one of several
 * queries according to its argument, and insert, update and delete act on tbl_assetdiscard
 * headers. A string argument is split on '|' and one field chooses the mode: a single header, all
 * headers with per-discard counts and totals, a keyword search, a locked-period check or a period
 * or subperiod lookup for a date. A Hashtable argument instead filters headers by discard date.
 * Inserts obtain the new key through the sp_output procedure, and deletes first run two checks on
 * the discard's detail rows. Each failure message includes the step code last stored in uni.
 */
using System;
using System.Data;
using System.Collections;
using FieldNames;
using DAL;
using Conversion;

namespace MySqlDb
{
    public class AssetDiscard : FamsData
    {
        /// <summary>
        /// One data tier instance is shared by every query on this object; its Err field receives
        /// each call's error output.
        /// </summary>
        private DataTier dtr = new DataTier();
        private string uni = "";

        public AssetDiscard() { }

        /// <summary>
        /// Method Select Data
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string mstrsql = "";
            // The string form is pipe-separated, for example "15|detailid"; the text needs at
            // least one '|', otherwise reading fields[1] throws IndexOutOfRangeException.
            if (o is string)
            {
                string s = o.ToString();
                string[] fields = s.Split('|');
                string t = "";
                if (fields[1] == "detailid")
                {
                    uni = "0082";
                    mstrsql = "select * from tbl_assetdiscard where company_fid='" + Users.CompanyId + "' and assetdiscard_pid='" + fields[0] + "'";
                }
                else if (fields[1] == "all")
                {
                    // The derived table tbl1 counts detail rows and sums discardvalue per discard,
                    // using only assets at the user's locations; the left join keeps discards that
                    // have no such rows, with a null count.
                    uni = "0083";
                    mstrsql = " SELECT " +
                             "assetcount,"+
                             "totalsale,"+
                            "tbl_assetdiscard.*,"+
                            "tbl_assetdiscarddetails.*"+
                            " FROM"+
                            " tbl_assetdiscard"+
                            " LEFT JOIN"+
                            " tbl_assetdiscarddetails ON assetdiscard_pid = assetdiscard_fid"+
                            " left join (select  assetdiscard_fid,count(assetdiscarddetail_pid)  as assetcount,"+
						    "(sum(IFNULL(discardvalue,0))) as totalsale "+
                            "from tbl_assetdiscarddetails t1  " +
                            "join tbl_assetdetails t2 on t2.assetdetail_pid=t1.assetdetail_fid "+
						    "join tbl_assets t3 on t2.asset_fid=t3.asset_pid where t2.company_fid=" + Users.CompanyId + "  and t3.location_fid in (" + Users.Locations + ")"+
                            "group by assetdiscard_fid) tbl1 "+
                            "on tbl1.assetdiscard_fid=assetdiscard_pid"+
                            " WHERE"+
                            " tbl_assetdiscard.company_fid = " + Users.CompanyId +
                            " GROUP BY assetdiscard_pid"+
                            " ORDER BY assetdiscarddate";
                }
                else if (fields[1] == "codefilter")
                {
                    uni = "0263_1";
                    string keysrch = "";
                    // Cost is taken only from tbl_assetcost rows whose book_fid is 'book2', and
                    // the left join keeps assets that have no such row.
                    mstrsql = "SELECT count(assetdiscarddetail_pid) as assetcount,(sum(IFNULL(discardvalue,0))) as totalsale,tbl_assetdiscard.*,tbl_assetdiscarddetails.* FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid  left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetdiscard.company_fid=" + Users.CompanyId;
                    keysrch = fields[2];
                    t = "";
                    string[] str = keysrch.Split(';');
                    // fields[2] holds terms separated by ';'. Each non-empty term becomes a
                    // bracketed group matching any of seven columns, and the groups are joined by
                    // or. "pump;;motor" gives two groups joined by a single or, with the empty
                    // middle term skipped.
                    for (int i = 0; i < str.GetLength(0); i++)
                    {
                        if (str[i] != "")
                        {
                            string term = LikeLiteral(str[i]);
                            t += "" +
                                "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " +
                                term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term +
                                " or tbl_assetdetails.serialno like  " + term + " or tbl_assetcost.cost like  " + term +
                                " or tbl_assetdetails.barcode like " + term + ") ";
                            // " or " is appended only if a later non-empty term exists, so "pump;"
                            // leaves no dangling or.
                            if (Array.FindIndex(str, i + 1, x => x != "") >= 0)
                            {
                                t += " or ";
                            }
                        }
                    }
                    // If every term is empty, no search filter is added and every discard of the
                    // company matches.
                    if (t != "")
                    {
                        mstrsql = mstrsql + " and (" + t + ")";
                    }
                    mstrsql += "  group by assetdiscard_pid order by assetdiscarddate";
                }
                else if (fields[1] == "PeriodLocked")
                {
                    //--- fields[0] => Sourcedate
                    string whrperiod = "'" + DataTier.yymmdd(fields[0]) + "'";
                    // fields[0] holds the date. The union returns the keys of locked periods and
                    // locked subperiods whose range contains that date, so an empty result means
                    // neither is locked.
                    mstrsql = "select period_pid as period from tbl_periods where periodfrom<=" + whrperiod + " and periodto >=" + whrperiod +
                        " and  periodlocked=1 and tbl_periods.company_fid='" + Users.CompanyId + "'" +
                        " union select subperiod_pid as period from tbl_subperiods where subperiodfrom<=" + whrperiod +
                        " and subperiodto >=" + whrperiod +
                        " and  locked=1 and tbl_subperiods.company_fid='" + Users.CompanyId + "'";
                }
                else if (Conversion.C.Str(fields[0]).Trim() == "isPeriod")
                {
                    string from = fields[1];
                    if (from == null)
                        from = "null";
                    else
                        from = "'" + DataTier.yymmdd(from) + "'";

                    mstrsql = "select * from tbl_periods\r\n" +
                            "where book_fid='" + fields[2] + "' and (" + from + " between periodfrom and periodto)  and company_fid=" + Users.CompanyId + "";
                }
                else if (Conversion.C.Str(fields[0]).Trim() == "isSubPeriod")
                {
                    string from = fields[1];
                    if (from == null)
                        from = "null";
                    else
                        from = "'" + DataTier.yymmdd(from) + "'";

                    // The join to tbl_periods supplies book_fid, which tbl_subperiods is matched
                    // on here.
                    mstrsql = "select * from tbl_subperiods inner join tbl_periods on period_pid=period_fid\r\n" +
                            "where (" + from + " between subperiodfrom and subperiodto) and  book_fid='" + fields[2] + "' and tbl_subperiods.company_fid=" + Users.CompanyId + "";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0084";
                Hashtable list = (Hashtable)o;
                mstrsql = "SELECT count(assetdiscarddetail_pid) as assetcount,(sum(IFNULL(discardvalue,0))) as totalsale,tbl_assetdiscard.*,tbl_assetdiscarddetails.* FROM tbl_assetdiscard left join tbl_assetdiscarddetails on  assetdiscard_pid=assetdiscard_fid where tbl_assetdiscard.company_fid='" + Users.CompanyId + "' ";
                // Both bounds give a between range and a lone discardfrom gives an open-ended
                // range. A lone discardto adds no date filter, so every discard of the company is
                // returned.
                if (list.Contains("discardto") && list.Contains("discardfrom"))
                {
                    mstrsql = mstrsql + " and (assetdiscarddate between '" + DataTier.yymmdd(list["discardfrom"].ToString()) + "' and '" + DataTier.yymmdd(list["discardto"].ToString()) + "') ";
                }
                else if (list.Contains("discardfrom"))
                {
                    mstrsql = mstrsql + " and assetdiscarddate >= '" + DataTier.yymmdd(list["discardfrom"].ToString()) + "' ";
                }
                mstrsql += "  group by assetdiscard_pid order by assetdiscarddate";
            }

            // An argument that is neither a string nor a Hashtable, or a string matching no mode,
            // leaves mstrsql empty when it reaches ExecuteDataTable.
            return dtr.ExecuteDataTable(mstrsql, out dtr.Err);
        }

        /// <summary>
        /// Builds a quoted string literal for a search pattern, accepting it with or without surrounding quotes.
        /// </summary>
        private static string LikeLiteral(string term)
        {
            // Outer quotes are stripped and their doubled inner quotes undone, then backslashes
            // and quotes are escaped again. "'O''Neil'" and "O'Neil" both give 'O''Neil'. No % is
            // added, so a term without wildcards matches only whole values.
            string s = term.Trim();
            if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'"))
            {
                s = s.Substring(1, s.Length - 2).Replace("''", "'");
            }
            return "'" + s.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Method Insert Data
        /// </summary>
        public override int InsertData(object o)
        {
            // Written in full because this class shares the name AssetDiscard with the FieldNames
            // type.
            FieldNames.AssetDiscard assetdiscard = (FieldNames.AssetDiscard)o;

            string assetdiscarddate = assetdiscard.AssetDiscardDate;
            // A null date becomes an unquoted SQL null; an empty string is not tested and goes to
            // the converter.
            if (assetdiscarddate == null)
                assetdiscarddate = "null";
            else
                assetdiscarddate = "'" + DataTier.yymmdd(assetdiscarddate) + "'";

            uni = "0081";
            string mSqlcomm = "insert into tbl_assetdiscard(assetdiscarddate, assetdiscardremarks, company_fid) values (" +
                              assetdiscarddate + ", '" + C.EscapeBackslash(assetdiscard.AssetDiscardRemarks) + "', " + Users.CompanyId + ")";
            // sp_output receives the insert text in s_query and returns the new key in s_id. That
            // key, parsed as an int, is both the success test and the return value.
            Hashtable hlDb = new Hashtable();
            hlDb["s_query"] = mSqlcomm;
            Hashtable hlOut = new Hashtable();
            hlOut["s_id"] = "";
            hlOut = dtr.output(hlDb, hlOut, "sp_output", out dtr.Err);
            string sid = hlOut["s_id"].ToString();
            int intDbResult = 0;
            // If s_id does not parse, intDbResult stays 0 and the error path runs.
            int.TryParse(sid, out intDbResult);
            if (intDbResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Discard Data was successfully inserted.", dtr.Err);
            }
            else
			{
			DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "I" + uni + dtr.Err);
			}
            return intDbResult;
        }

        /// <summary>
        /// Method Update Data
        /// </summary>
        public override int UpdateData(object o)
        {
            FieldNames.AssetDiscard assetdiscard = (FieldNames.AssetDiscard)o;
            string sqlcommupdate = "";

            string assetdiscarddate = assetdiscard.AssetDiscardDate;
            if (assetdiscarddate == null)
                assetdiscarddate = "null";
            else
                assetdiscarddate = "'" + DataTier.yymmdd(assetdiscarddate) + "'";

            uni = "0085";
            // company_fid is reset to the current user's company on every update.
            sqlcommupdate = "update tbl_assetdiscard set assetdiscardremarks='" + C.EscapeBackslash(assetdiscard.AssetDiscardRemarks) +
                "',assetdiscarddate=" + assetdiscarddate + ",company_fid='" + Users.CompanyId + "' where assetdiscard_pid='" + assetdiscard.AssetDiscard_Pid + "'";
            int intDbResult = dtr.UpdateDB(sqlcommupdate, out dtr.Err);
            if (intDbResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Discard data was successfully updated.", dtr.Err);
            }
            else
			{
			DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "U" + uni + dtr.Err);
			}
            return intDbResult;
        }

        /// <summary>
        /// Method Delete Data
        /// </summary>
        public override int DeleteData(object o)
        {
            FieldNames.AssetDiscard assetdiscard = (FieldNames.AssetDiscard)o;
            string constr = Users.Locations;
            // The first check refuses the delete if any detail row of this discard belongs to an
            // asset outside the user's locations.
            string mstrsql = "select * from tbl_assetdiscarddetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetdiscard_fid = " + assetdiscard.AssetDiscard_Pid + " and location_fid not in (" + constr + ")";
            DataTable dt = dtr.ExecuteDataTable(mstrsql, out dtr.Err);
            if (dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Discard record.", dtr.Err);
                return 0;
            }

            //--- check whether the discard record has any details
            mstrsql = "select * from tbl_assetdiscarddetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetdiscard_fid = " + assetdiscard.AssetDiscard_Pid + ";";
            dt = dtr.ExecuteDataTable(mstrsql, out dtr.Err);
            if (dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You can not delete this Discard record.", dtr.Err);
                return 0;
            }

            // The key delete and the detail delete are sent together as one string joined by ';'.
            // After the check above, the detail delete can only reach rows that do not join to an
            // asset.
            uni = "0086+";
            string mSQL = "" + "delete from tbl_assetdiscard where assetdiscard_pid = " + assetdiscard.AssetDiscard_Pid + ";";
            mSQL = mSQL + "delete from tbl_assetdiscarddetails where assetdiscard_fid = " + assetdiscard.AssetDiscard_Pid;
            int intDbResult = dtr.UpdateDB(mSQL, out dtr.Err);
            if (intDbResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Discard data and its relative data was successfully deleted.", dtr.Err);
            }
            else
			{
			DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "D" + uni + dtr.Err);
			}
            return intDbResult;
        }
    }
}
