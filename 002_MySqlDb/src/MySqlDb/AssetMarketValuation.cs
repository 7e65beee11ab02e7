/*
 * Stores asset market valuations for the current company through a DataTier instance, including
 * remarks, the person who did the valuation and a book key. Insert and update double backslashes
 * in the two free-text fields and turn the date into yymmdd text or SQL null. Select covers one
 * record by pid, all records, a codefilter search that ORs LIKE tests over asset, detail, cost and
 * barcode columns, and a DoneBy/date filter. Delete passes two checks on linked detail rows before
 * removing the header and its details in one batch.
 */
using System;
using System.Linq;
using System.Data;
using Conversion;
using DAL;
namespace MySqlDb
{
    public class AssetMarketValuation : FamsData
    {
        private DataTier dtr = new DataTier();
        private string uni = "";

        /// <summary>
        /// Builds a quoted SQL string from a search term: it trims the term, strips one pair of
        /// enclosing single quotes, doubles backslashes and single quotes, and adds no % wildcards.
        /// E.g. " 'a\b' " gives 'a\\b' with the outer quotes, and "x'y" gives 'x''y'.
        /// </summary>
        private static string LikeLiteral(string term)
        {
            string t = term.Trim();
            // A lone "'" has length 1 and is not stripped, so it becomes '''', an escaped quote.
            if (t.Length >= 2 && t.StartsWith("'") && t.EndsWith("'"))
            {
                t = t.Substring(1, t.Length - 2);
            }
            // Backslashes are doubled because MySQL by default treats a backslash inside a string
            // literal as an escape character.
            return "'" + t.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        public override int InsertData(Object o)
        {

            FieldNames.AssetMarketValuation value = (FieldNames.AssetMarketValuation)o;
            string val = value.AssetMarketValuationDate;
            string s = null;
            // Only an empty string becomes null here, so a null date goes on to yymmdd; UpdateData
            // also maps null to SQL null.
            if (val == "") { s = "null"; }
            else { s = "'" + DataTier.yymmdd(val) + "'"; }

            uni = "0181";
            // Remarks and DoneBy have their backslashes doubled and must be non-null, or Replace
            // throws; Book_Fid is quoted and the company id is not.
            string qry = "insert into tbl_assetmarketvaluation(assetmarketvaluationdate, assetmarketvaluationremarks,"+
            "assetmarketvaluationdoneby, book_fid,company_fid) values (" + s + ", '" +
            value.AssetMarketValuationRemarks.Replace("\\", "\\\\") + "','" +
            value.AssetMarketValuationDoneBy.Replace("\\", "\\\\") + "','" + value.Book_Fid + "', " + Users.CompanyId + ")";

            System.Collections.Hashtable hs_input = new System.Collections.Hashtable();
            hs_input["s_query"] = qry;

            System.Collections.Hashtable hs_output = new System.Collections.Hashtable();
            hs_output["s_id"] = "";
            hs_output = dtr.output(hs_input, hs_output, "sp_output", out dtr.Err);
            string id = hs_output["s_id"].ToString();
            int res = 0;
            // A missing or non-numeric s_id leaves res at 0, so the error message is shown and 0
            // is returned.
            int.TryParse(id, out res);

            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Market valuation was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return res;
        }

        public override DataTable SelectData(Object o)
        {
            string qry = "";
            // Any argument that is not a Hashtable is cast to the valuation class, so other types
            // throw InvalidCastException; a pid of 0 means all records.
            if (!(o is System.Collections.Hashtable))
            {

                //-----------------
                // get all records 
                //-----------------

                FieldNames.AssetMarketValuation value = (FieldNames.AssetMarketValuation)o;
                if (value.AssetMarketValuation_Pid == 0)
                {
                    uni = "0182";
                    // The left join keeps valuations with no detail rows, and they report an
                    // assetcount of 0.
                    qry = "SELECT count(assetmarketvaluationdetails_pid) as assetcount,tbl_assetmarketvaluation.*,tbl_assetmarketvaluationdetails.*  FROM tbl_assetmarketvaluation left join tbl_assetmarketvaluationdetails on assetmarketvaluation_pid=assetmarketvaluation_fid "
                   + " where tbl_assetmarketvaluation.company_fid=" + Users.CompanyId + " group by assetmarketvaluation_pid order by assetmarketvaluationdate";
                }
                //-----------------
                // get record based on pid 
                //-----------------
                else
                {
                    uni = "0183";
                    qry = "select * from tbl_assetmarketvaluation where company_fid='" + Users.CompanyId + "' and assetmarketvaluation_pid='" +
                                value.AssetMarketValuation_Pid + "'";
                }
            }
            else if (o is System.Collections.Hashtable)
            {
                // uni is set to 0184 first and then overwritten by the filter branches; the
                // DoneBy/date branch keeps 0184.
                uni = "0184";
                System.Collections.Hashtable hs = (System.Collections.Hashtable)o;

                //--------------------
                // get record from filter
                //--------------------
                if (C.Str(hs["type"]) == "AssetMarketValuationFilter")
                {
                    string filter = C.Str(hs["filter"]);
                    // filter must look like "all" or "codefilter|terms". In codefilter a missing
                    // '|' makes pair[1] throw, and any other first part leaves qry empty.
                    string[] pair = filter.Split('|');
                    if (pair[0] == "all")
                    {
                        uni = "0263";
                        qry = "SELECT count(assetmarketvaluationdetails_pid) as assetcount,tbl_assetmarketvaluation.*,tbl_assetmarketvaluationdetails.*  FROM tbl_assetmarketvaluation left join tbl_assetmarketvaluationdetails on assetmarketvaluation_pid=assetmarketvaluation_fid "
                       + " where tbl_assetmarketvaluation.company_fid=" + Users.CompanyId + " group by assetmarketvaluation_pid order by assetmarketvaluationdate";
                    }
                    else if (pair[0] == "codefilter")
                    {
                        uni = "0263_1";
                        // The extra left joins reach asset, asset detail and cost rows; cost rows
                        // join only where book_fid is 'book2'.
                        qry = "SELECT count(assetmarketvaluationdetails_pid) as assetcount,tbl_assetmarketvaluation.*,tbl_assetmarketvaluationdetails.*  FROM tbl_assetmarketvaluation left join tbl_assetmarketvaluationdetails on assetmarketvaluation_pid=assetmarketvaluation_fid "+
                        " left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid='book2'"+
                        " where tbl_assetmarketvaluation.company_fid=" + Users.CompanyId;
                        string search = pair[1];
                        string filtering = "";
                        // Terms are split on ';', and each non-empty one adds a group of six LIKE
                        // tests. E.g. "a;;b;" gives groups for a and b joined by one or: after a,
                        // FindIndex from index 1 finds b at 2; after b, nothing non-empty follows,
                        // so no trailing or is added.
                        string[] arr = search.Split(';');
                        for (int i = 0; i < arr.GetLength(0); i++)
                        {
                            if (arr[i] != "")
                            {
                                string term = LikeLiteral(arr[i]);
                                filtering = filtering + "  (tbl_assets.assetdescription like "+
                                    term+
                                    " or tbl_assetdetails.assetdetaildescription like " +
                                    term+
                                    " or tbl_assetdetails.assetcode like  "+term+
                                    " or tbl_assetdetails.assetcode1 like  "+term+
                                    " or tbl_assetcost.cost like  "+term+
                                    " or tbl_assetdetails.barcode like "+ term+
                                    ") ";
                               
                                if (Array.FindIndex(arr, i + 1, s => s != "") >= 0)
                                {
                                    filtering = filtering + " or ";
                                }
                            }
                        }
                        // An all-empty search adds no condition, so every valuation of the company
                        // is returned.
                        if (filtering != "")
                        {
                            qry = qry + " and (" + filtering + ")";
                        }
                        // The group by is needed because the joins to details, assets and cost can
                        // yield several rows per valuation.
                        qry += " group by assetmarketvaluation_pid order by assetmarketvaluationdate";
                    }
                }
                //---------------
                // get all records
                //---------------

                else
                {
                    qry = "SELECT count(assetmarketvaluationdetails_pid) as assetcount,tbl_assetmarketvaluation.*,tbl_assetmarketvaluationdetails.*  FROM tbl_assetmarketvaluation left join tbl_assetmarketvaluationdetails on assetmarketvaluation_pid=assetmarketvaluation_fid "
                       + " where tbl_assetmarketvaluation.company_fid='" + Users.CompanyId + "' ";

                    // DoneBy is a prefix match with single quotes doubled, e.g. "Ra" becomes like
                    // 'Ra%'.
                    if (hs.Contains("DoneBy"))
                    {
                        qry += " and assetmarketvaluationdoneby like '" + hs["DoneBy"].ToString().Replace("'", "''") + "%' ";
                    }
                    // Both dates give an inclusive range, a from date alone gives a lower bound,
                    // and a to date alone is ignored.
                    if (hs.Contains("marketvaluationto") && hs.Contains("marketvaluationfrom"))
                    {
                        qry += " and (assetmarketvaluationdate between '" + DataTier.yymmdd(hs["marketvaluationfrom"].ToString()) + "' and '" + DataTier.yymmdd(hs["marketvaluationto"].ToString()) + "') ";
                    }
                    else if (hs.Contains("marketvaluationfrom"))
                    {
                        qry += " and assetmarketvaluationdate >= '" + DataTier.yymmdd(hs["marketvaluationfrom"].ToString()) + "' ";
                    }

                    qry += " group by assetmarketvaluation_pid order by assetmarketvaluationdate";
                }
            }
            return dtr.ExecuteDataTable(qry, out dtr.Err);
        }

        public override int DeleteData(Object o)
        {
            FieldNames.AssetMarketValuation value = (FieldNames.AssetMarketValuation)o;

            string loc = Users.Locations;

            // Users.Locations is spliced into the not-in list; a detail row whose asset lies
            // outside the user's locations stops the delete with an authorization message.
            string chk_loc = "select * from tbl_assetmarketvaluationdetails, tbl_assets,tbl_assetdetails where "+
                "assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetmarketvaluation_fid = "+ value.AssetMarketValuation_Pid+
                " and location_fid not in ("+loc+")";

            DataTable dt = dtr.ExecuteDataTable(chk_loc, out dtr.Err);
            if (dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Market Valuation record.", dtr.Err);
                return 0;
            }

            // This second check has no location filter, so any detail row that joins to an asset
            // and asset detail stops the delete. Only valuations without such rows reach the
            // delete statements.
            string chk = "select * from tbl_assetmarketvaluationdetails, tbl_assets,tbl_assetdetails where " +
                "assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetmarketvaluation_fid = " + value.AssetMarketValuation_Pid + ";";

            DataTable dtchk = dtr.ExecuteDataTable(chk, out dtr.Err);
            if (dtchk.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You can not delete this Market Valuation record.", dtr.Err);
                return 0;
            }
            
            uni = "0185+";

            // Header and detail deletes go as one batch through UpdateDB, and a res above 0 counts
            // as success.
            string qry = "delete from tbl_assetmarketvaluation where assetmarketvaluation_pid = " + value.AssetMarketValuation_Pid + ";";
            qry = qry + "delete from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid = " + value.AssetMarketValuation_Pid;

            int res = dtr.UpdateDB(qry, out dtr.Err);

            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Market valutation was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return res;
        }

        public override int UpdateData(Object o)
        {
            uni = "0186";
            FieldNames.AssetMarketValuation value = (FieldNames.AssetMarketValuation)o;
            string val = value.AssetMarketValuationDate;
            string s = null;
            // Unlike InsertData, both null and empty dates become SQL null here.
            if (val == null || val == "") { s = "null"; } else { s = "'" + DataTier.yymmdd(val) + "'"; }

            // The update is keyed only on the pid and rewrites company_fid to the current company;
            // book_fid is not changed.
            string qry = "update tbl_assetmarketvaluation set assetmarketvaluationdate=" + s + ", assetmarketvaluationremarks='" +
                value.AssetMarketValuationRemarks.Replace("\\", "\\\\") + "',assetmarketvaluationdoneby='" +
                value.AssetMarketValuationDoneBy.Replace("\\", "\\\\") + "', company_fid='" + Users.CompanyId +
                "'  where assetmarketvaluation_pid='" + value.AssetMarketValuation_Pid + "'";

            int res = dtr.UpdateDB(qry, out dtr.Err);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Market Valuation was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return res;
        }
    }


}
