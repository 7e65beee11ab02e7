/*
 * Stores, lists, edits and removes market valuation headers for the current company by building
 * SQL text and running it through an MSDataTier instance, with each statement scoped by
 * Users.CompanyId. Each write method reports its outcome through DisplayMessage.ShowMessage,
 * passing 1 on success and 0 on failure. The failure detail joins Users.GPName, a letter for the
 * operation, the uni step value and dtr.Err. Deleting first checks the header's detail rows
 * against Users.Locations and refuses with code 2 when any asset lies outside them.
 */
using System;
using System.Web;
using FieldNames;
using System.Data;
using DAL;
using System.Collections;

namespace MsSqlDb
{
    /// <summary>
    /// Summary description for AssetMarketValuation
    /// </summary>
    public class AssetMarketValuation : FamsData
    {
        /// <summary>
        /// Every call below writes its error text into dtr.Err through an out argument, so the
        /// value shown in a message is that of the last call made.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Set at the start of each step and copied into the failure detail string, so a failure
        /// message identifies which statement was running.
        /// </summary>
        string uni = "";

        /// <summary>
        /// Doubles each apostrophe so the value stays inside a single-quoted SQL literal, for
        /// example ab'c becomes ab''c; null is returned unchanged.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? s : s.Replace("'", "''");
        }

        public override int InsertData(object o)
        {
            // Throws InvalidCastException when o is not a FieldNames.AssetMarketValuation.
            FieldNames.AssetMarketValuation asset = (FieldNames.AssetMarketValuation)o;
            string ds = asset.AssetMarketValuationDate;
            // An empty date is written as an unquoted SQL null, and any other value is reformatted
            // by MSDataTier.yymmdd and quoted. Only the empty string is tested here, so a null
            // date goes on to yymmdd.
            if (ds == "")
            { ds = "null"; }
            else
            { ds = "'" + DAL.MSDataTier.yymmdd(ds) + "'"; }
            uni = "0181";
            string query = "insert into tbl_assetmarketvaluation(assetmarketvaluationdate, assetmarketvaluationremarks,assetmarketvaluationdoneby, company_fid) values (" + ds + ", '" + asset.AssetMarketValuationRemarks + "','" + asset.AssetMarketValuationDoneBy + "', " + Users.CompanyId + ")";
            Hashtable htt = new Hashtable();
            // The insert text travels as s_query to sp_output, and the new key is read back from
            // the s_id entry.
            htt["s_query"] = query;
            Hashtable htt_out = new Hashtable();
            htt_out["s_id"] = "";
            htt_out = dtr.output(htt, htt_out, "sp_output", out dtr.Err);
            string id = htt_out["s_id"].ToString();
            int rt = 0;
            // TryParse leaves rt at 0 for an empty or non-numeric id, so such a result takes the
            // failure branch and the method returns 0.
            int.TryParse(id, out rt);
            if (rt > 0)
            { DisplayMessage.ShowMessage(1, "Market valuation was successfully created.", dtr.Err); }
            else
            { DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|I|" + uni + "|" + dtr.Err); }
            return rt;
        }

        public override DataTable SelectData(object o)
        {

            string rs = "";
            // A FieldNames.AssetMarketValuation selects by key, while a Hashtable carries search
            // filters.
            if (!(o is Hashtable))
            {
                FieldNames.AssetMarketValuation asset = (FieldNames.AssetMarketValuation)o;
                // A key of 0 lists every valuation of the company with assetcount, the number of
                // joined detail rows; the left join keeps valuations that have no details, and
                // their count is 0.
                if (asset.AssetMarketValuation_Pid == 0)
                {
                    uni = "0182";
                    rs = "SELECT assetmarketvaluation_pid,count(assetmarketvaluationdetails_pid) as assetcount, assetmarketvaluationdate, assetmarketvaluationremarks, assetmarketvaluationdoneby  FROM tbl_assetmarketvaluation left join tbl_assetmarketvaluationdetails on assetmarketvaluation_pid=assetmarketvaluation_fid where tbl_assetmarketvaluation.company_fid=" + Users.CompanyId  + " group by assetmarketvaluation_pid, assetmarketvaluationdate, assetmarketvaluationremarks, assetmarketvaluationdoneby order by assetmarketvaluationdate";
                }
                else
                {
                    uni = "0183";
                    rs = "select * from tbl_assetmarketvaluation where company_fid='" + Users.CompanyId + "' and assetmarketvaluation_pid='" + asset.AssetMarketValuation_Pid + "'";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0184";
                Hashtable htt = (Hashtable)o;
                rs = "SELECT assetmarketvaluation_pid,count(assetmarketvaluationdetails_pid) as assetcount, assetmarketvaluationdate, assetmarketvaluationremarks, assetmarketvaluationdoneby  FROM tbl_assetmarketvaluation left join tbl_assetmarketvaluationdetails on assetmarketvaluation_pid=assetmarketvaluation_fid where tbl_assetmarketvaluation.company_fid='" + Users.CompanyId  + "' ";
                if (htt.Contains("DoneBy"))
                {
                    // Prefix match through SqlText: a DoneBy of ab'c yields
                    // assetmarketvaluationdoneby like 'ab''c%'.
                    rs = rs + " and assetmarketvaluationdoneby like '" + SqlText(htt["DoneBy"].ToString()) + "%' ";
                }
                // Both bounds give an inclusive between range, a from date alone gives an
                // open-ended lower bound, and a to date without a from date adds no filter.
                if (htt.Contains("marketvaluationto") && htt.Contains("marketvaluationfrom"))
                {
                    rs = rs + " and (assetmarketvaluationdate between '" + DAL.MSDataTier.yymmdd(htt["marketvaluationfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(htt["marketvaluationto"].ToString()) + "') ";
                }
                else if (htt.Contains("marketvaluationfrom"))
                {
                    rs = rs + " and assetmarketvaluationdate >= '" + DAL.MSDataTier.yymmdd(htt["marketvaluationfrom"].ToString()) + "' ";
                }
                // Appended only after all where filters, since group by and order by must follow
                // them.
                rs = rs + " group by assetmarketvaluation_pid, assetmarketvaluationdate, assetmarketvaluationremarks, assetmarketvaluationdoneby order by assetmarketvaluationdate";
            }
            return dtr.ExecuteDataTable(rs, out dtr.Err);
        }
        public override int DeleteData(object o)
        {
            FieldNames.AssetMarketValuation asset = (FieldNames.AssetMarketValuation)o;
            string pLocation = Users.Locations;
            // Finds detail rows of this valuation whose asset sits at a location outside
            // Users.Locations, which is placed as it stands inside not in (...) and so must be a
            // comma-separated list.
            string strSql = "select * from tbl_assetmarketvaluationdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetmarketvaluation_fid = " + asset.AssetMarketValuation_Pid + " and location_fid not in (" + pLocation + ")";
            System.Data.DataTable dtLocationAsset = dtr.ExecuteDataTable(strSql, out dtr.Err);
            if (dtLocationAsset.Rows.Count > 0) { DisplayMessage.ShowMessage(2, "You are not authorized to delete this Market Valuation record.", dtr.Err); return 0; }

            // Header and details are removed by one command text holding two statements, with the
            // header first.
            uni = "0185+";
            string rs = "delete from tbl_assetmarketvaluation where assetmarketvaluation_pid = " + asset.AssetMarketValuation_Pid + ";";
            rs = rs + "delete from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid = " + asset.AssetMarketValuation_Pid;

            int rt = dtr.UpdateDB(rs, out dtr.Err);

            if (rt > 0)
            {
                DisplayMessage.ShowMessage(1, "Market valutation was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|D|" + uni + "|" + dtr.Err);
            }

            return rt;
        }

        public override int UpdateData(object o)
        {
            uni = "0186";
            FieldNames.AssetMarketValuation asset = (FieldNames.AssetMarketValuation)o;

            string dat = asset.AssetMarketValuationDate;
            string dod;
            // Unlike InsertData, a null date also becomes SQL null here.
            if (string.IsNullOrEmpty(dat))
            {
                dod = "null";
            }
            else
            {
                dod = "'" + DAL.MSDataTier.yymmdd(dat) + "'";
            }

            // company_fid is rewritten with the current company, and the row is matched on
            // AssetMarketValuation_Pid alone.
            string rs = "update tbl_assetmarketvaluation set assetmarketvaluationdate=" + dod + ", assetmarketvaluationremarks='" + asset.AssetMarketValuationRemarks + "',assetmarketvaluationdoneby='" + asset.AssetMarketValuationDoneBy + "', company_fid='" + Users.CompanyId + "'  where assetmarketvaluation_pid='" + asset.AssetMarketValuation_Pid + "'";

            int rt = dtr.UpdateDB(rs, out dtr.Err);
            if (rt > 0)
            {
                DisplayMessage.ShowMessage(1, "Market Valuation was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|U|" + uni + "|" + dtr.Err);
            }

            return rt;
        }
    }
}
