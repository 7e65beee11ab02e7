/*
 * Creates, updates, deletes and searches AMC records in tbl_assetamc for the signed-in company,
 * which tbl_assetamcdetails links to assets. Insert and update first refuse a document number
 * already used by another record of the company, turn blank dates into SQL null, then write and
 * report the outcome through DisplayMessage, returning 0 on refusal. Delete proceeds only when no
 * asset detail rows are linked. SelectData takes either a '|' key string or a Hashtable of filters
 * and returns the query result from the shared DataTier.
 */
using System;
using System.Data;
using System.Collections;
using DAL;
namespace MySqlDb
{
    public class MstAssetAmc : FamsData
    {
        /// <summary>
        /// One DataTier serves every call on this instance; its Err field is overwritten by each
        /// call and is what the messages below report.
        /// </summary>
        DataTier dtr = new DataTier();
        string uni = "";
        public MstAssetAmc()
        {
        }

        /// <summary>
        /// Doubles backslashes and single quotes for a single-quoted literal; null stays null.
        /// </summary>
        private static string SqlText(string v)
        {
            return v == null ? v : v.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Trims, strips one pair of enclosing single quotes, escapes and re-quotes, so " 'pump' "
        /// and "pump" both give 'pump'. No % is added, so LIKE matches the whole value unless the
        /// text itself holds % or _. A lone "'" is kept because stripping needs a length of at
        /// least 2.
        /// </summary>
        private static string LikeText(string v)
        {
            string t = v.Trim();
            if (t.Length >= 2 && t[0] == '\'' && t[t.Length - 1] == '\'')
                t = t.Substring(1, t.Length - 2);
            return "'" + SqlText(t) + "'";
        }

        public override int InsertData(object o)
        {
            FieldNames.AssetAmc ia = (FieldNames.AssetAmc)o;
            // The duplicate check covers the whole company on amcdocno; when checkloginexist
            // reports a match the insert stops and 0 is returned.
            string sWhere = "select * from tbl_assetamc where amcdocno='" + ia.AmcDocNo.Replace("\\", "\\\\") + "' and company_fid = '" + Users.CompanyId + "'";
            if (dtr.checkloginexist(sWhere, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset AMC  with same AMC document no already exists.", dtr.Err);
                return 0;
            }
            // A blank date becomes the bare SQL keyword null; any other text goes through
            // DataTier.yymmdd and is quoted. AmcFrom and AmcUpto follow the same rule.
            string sAmcDocDate = ""; if (ia.AmcDocDate == "")
                sAmcDocDate = "null";
            else
                sAmcDocDate = "'" + DAL.DataTier.yymmdd(ia.AmcDocDate) + "'";

            string sAmcFrom = ""; if (ia.AmcFrom == "")
                sAmcFrom = "null";
            else
                sAmcFrom = "'" + DAL.DataTier.yymmdd(ia.AmcFrom) + "'";

            string sAmcUpto = ""; if (ia.AmcUpto == "")
                sAmcUpto = "null";
            else
                sAmcUpto = "'" + DAL.DataTier.yymmdd(ia.AmcUpto) + "'";
            uni = "0561";
            // AmcAmount is concatenated unquoted, so its ToString text lands in the statement as a
            // number literal.
            string s = "insert into tbl_assetamc(amcdocno,amcamount,amcdocdate,amcfrom,amcupto,amcremarks,serviceprovider_fid,company_fid) values (" +
           "'" + ia.AmcDocNo.Replace("\\", "\\\\") + "'" +
           "," + ia.AmcAmount +
           "," + sAmcDocDate +
           "," + sAmcFrom +
           "," + sAmcUpto +
           ",'" + ia.AmcRemarks.Replace("\\", "\\\\") + "'" +
           ",'" + ia.ServiceProvide_Fid + "'" +
          ",'" + Users.CompanyId + "'" +
          ")";
            // The insert text is passed to sp_output under s_query; s_id starts as empty text and
            // is read back from the returned table.
            Hashtable iht = new Hashtable();
            iht["s_query"] = s;

            Hashtable oht = new Hashtable();
            oht["s_id"] = "";

            oht = dtr.output(iht, oht, "sp_output", out dtr.Err);

            int ioid;
            // An empty s_id gives 0; any other value goes through Convert.ToInt32, which throws on
            // non-numeric text.
            if (Convert.ToString(oht["s_id"]) == "")
                ioid = 0;
            else
                ioid = Convert.ToInt32(oht["s_id"].ToString());



            if (ioid > 0)
                DisplayMessage.ShowMessage(1, "Assest AMC was successfully created.", dtr.Err);
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);

            return ioid;
        }
        /// <summary>
        /// The duplicate check skips the record being edited through assetamc_pid &lt;&gt;, so
        /// saving with an unchanged document number passes, while any other record of the company
        /// with that number blocks the update.
        /// </summary>
        public override int UpdateData(object o)
        {
            FieldNames.AssetAmc ia = (FieldNames.AssetAmc)o;
            string sWhere = "select * from tbl_assetamc where amcdocno='" + ia.AmcDocNo.Replace("\\", "\\\\") + "' and company_fid = " + Users.CompanyId + " and assetamc_pid <>'" + ia.AssetAmc_Pid + "'";
            if (dtr.checkloginexist(sWhere, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset AMC  with same AMC document no already exists.", dtr.Err);
                return 0;
            }
            string sAmcDocDate = ""; if (ia.AmcDocDate == "")
                sAmcDocDate = "null";
            else
                sAmcDocDate = "'" + DAL.DataTier.yymmdd(ia.AmcDocDate) + "'";

            string sAmcFrom = ""; if (ia.AmcFrom == "")
                sAmcFrom = "null";
            else
                sAmcFrom = "'" + DAL.DataTier.yymmdd(ia.AmcFrom) + "'";

            string sAmcUpto = ""; if (ia.AmcUpto == "")
                sAmcUpto = "null";
            else
                sAmcUpto = "'" + DAL.DataTier.yymmdd(ia.AmcUpto) + "'";
            uni = "0562";
            string s = "update tbl_assetamc set amcdocno='" + ia.AmcDocNo.Replace("\\", "\\\\") + "'," +
            "amcamount=" + ia.AmcAmount + "," +
            "amcdocdate=" + sAmcDocDate + "," +
            "amcfrom=" + sAmcFrom + "," +
            "amcupto=" + sAmcUpto + "," +
            "amcremarks='" + ia.AmcRemarks.Replace("\\", "\\\\") + "'," +
            "serviceprovider_fid='" + ia.ServiceProvide_Fid + "'" +
            " where assetamc_pid=" + ia.AssetAmc_Pid + "";

            // UpdateDB's result picks the message and is returned; 0 or less is reported as an
            // error.
            int ioid = dtr.UpdateDB(s, out dtr.Err);
            if (ioid > 0)
                DisplayMessage.ShowMessage(1, "Asset AMC was successfully updated.", dtr.Err);
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);

            return ioid;
        }
        /// <summary>
        /// Two checks run before the delete. Rows linking this AMC to assets outside
        /// Users.Locations give the not-authorized message; otherwise any linked asset rows at all
        /// give the cannot-delete message. So the delete runs only when no linked asset rows exist,
        /// and the first check only chooses which message is shown.
        /// </summary>
        public override int DeleteData(object o)
        {
            FieldNames.AssetAmc ia = (FieldNames.AssetAmc)o;

            string sLocationList = Users.Locations;

            string s1 = "select * from tbl_assetamcdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetamc_fid = " + ia.AssetAmc_Pid + " and location_fid not in (" + sLocationList + ")";
            DataTable dt1 = dtr.ExecuteDataTable(s1, out dtr.Err);
            if (dt1.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this AMC record.", dtr.Err);
                return 0;
            }


            string s2 = "select * from tbl_assetamcdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetamc_fid = " + ia.AssetAmc_Pid + ";";
            DataTable dt2 = dtr.ExecuteDataTable(s2, out dtr.Err);
            if (dt2.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You can not delete this AMC record.", dtr.Err);
                return 0;
            }
            uni = "0563+";
            // Both statements go through one UpdateDB call. The checks above join details to
            // assets, so detail rows with no matching asset row are not counted, and the second
            // DELETE removes those.
            string s = "delete from tbl_assetamc where assetamc_pid=" + ia.AssetAmc_Pid + ";";
            s += "delete from tbl_assetamcdetails where assetamc_fid = " + ia.AssetAmc_Pid + ";";

            int ioid = dtr.UpdateDB(s, out dtr.Err);
            if (ioid > 0)
                DisplayMessage.ShowMessage(1, "Asset AMC was successfully deleted.", dtr.Err);
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);

            return ioid;
        }
        /// <summary>
        /// Takes a string key ("detailid|id", "all" or "codefilter|terms") or a Hashtable of
        /// filters. Any other type, or an unknown key, leaves ss1 empty, and that empty text is
        /// still passed to ExecuteDataTable.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            string ss1 = "";
            if (o is string)
            {
                string s = o.ToString();
                string[] ds = s.Split('|');
                if (ds[0] == "detailid")
                {
                    uni = "0564";
                    // One AMC by id, within the company.
                    ss1 = "select * from tbl_assetamc where company_fid='" + Users.CompanyId + "' and assetamc_pid='" + SqlText(ds[1]) + "'";

                }
                else if (ds[0] == "all")
                {
                    uni = "0565";
                    // One row per AMC through GROUP BY assetamc_pid; assetcount counts linked
                    // detail rows, and an AMC with none still appears with assetcount 0 because
                    // the LEFT JOIN leaves assetAMCdetails_pid null and COUNT skips nulls.
                    ss1 = "select count(assetAMCdetails_pid) as assetcount,tbl_assetamc.*,tbl_assetamcdetails.* from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='" + Users.CompanyId + "' group by assetamc_pid order by amcdocdate";
                }
                else if (ds[0] == "codefilter")
                {
                    uni = "0565";
                    // Joins down to asset details, assets and their book2 cost so search terms can
                    // match any of those columns; the filter applies before grouping, so
                    // assetcount counts only the matching detail rows.
                    ss1 = "select count(assetAMCdetails_pid) as assetcount,tbl_assetamc.*,tbl_assetamcdetails.* from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetamc.company_fid='" + Users.CompanyId + "'";
                    string sw = ds[1];
                    string swhere = "";
                    string[] sws = sw.Split(';');
                    // Terms are split on ';'. Each non-empty term makes one bracketed OR group
                    // over seven columns, and " or " is added only when a later non-empty term
                    // exists, so "pump;;A12;" gives two groups joined by one or, with nothing left
                    // dangling.
                    for (int i = 0; i < sws.GetLength(0); i++)
                    {
                        if (sws[i] != "")
                        {
                            string term = LikeText(sws[i]);
                            swhere += "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term + " or tbl_assetdetails.serialno like  " + term + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";
                            if (Array.FindIndex(sws, i + 1, s => s != "") >= 0)
                                swhere += " or ";
                        }
                    }
                    // When every term is empty no filter is added, and every AMC of the company is
                    // returned.
                    if (swhere != "")
                    {
                        ss1 += " and (" + swhere + ")";
                    }
                    ss1 += " group by assetamc_pid order by amcdocdate";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0566";
                Hashtable iht = (Hashtable)o;
                ss1 = "select count(assetAMCdetails_pid) as assetcount,tbl_assetamc.*,tbl_assetamcdetails.* from tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='" + Users.CompanyId + "' ";
                if (iht.Contains("amcdocno"))
                {
                    // A prefix match: amcdocno "AMC1" becomes LIKE 'AMC1%'.
                    ss1 += " and amcdocno like '" + SqlText(iht["amcdocno"].ToString()) + "%' ";
                }
                // Both keys give a BETWEEN range on amcdocdate and amcdocfrom alone gives a lower
                // bound; amcdocto alone is ignored.
                if ((iht.Contains("amcdocto")) && (iht.Contains("amcdocfrom")))
                {
                    ss1 += " and (amcdocdate between '" + DAL.DataTier.yymmdd(iht["amcdocfrom"].ToString()) + "' and '" + DAL.DataTier.yymmdd(iht["amcdocto"].ToString()) + "') ";
                }
                else if (iht.Contains("amcdocfrom"))
                {
                    ss1 += " and amcdocdate >= '" + DAL.DataTier.yymmdd(iht["amcdocfrom"].ToString()) + "' ";
                }
                // Filters amcupto: both keys give a BETWEEN range from amcfromdt to amctodt,
                // amcfromdt alone becomes an upper bound (amcupto <= that date), and amctodt alone
                // is ignored.
                if ((iht.Contains("amcfromdt")) && (iht.Contains("amctodt")))
                {
                    ss1 += " and (amcupto between '" + DAL.DataTier.yymmdd(iht["amcfromdt"].ToString()) + "' and '" + DAL.DataTier.yymmdd(iht["amctodt"].ToString()) + "') ";
                }
                else if (iht.Contains("amcfromdt"))
                {
                    ss1 += " and amcupto <= '" + DAL.DataTier.yymmdd(iht["amcfromdt"].ToString()) + "' ";
                }
                ss1 += " group by assetamc_pid order by amcdocdate";

            }
            // Every path ends here, so the string and Hashtable branches share one execution and
            // the same Err handling.
            return dtr.ExecuteDataTable(ss1, out dtr.Err);
        }
    }
}
