/*
 * Reads and edits the rows of tbl_assetverificationdetail, which link asset details to one asset
 * verification within the current company. SelectData takes a '|'-separated request and builds SQL
 * that either lists the details still eligible to be added or lists the details already in the
 * verification. InsertData, DeleteData and UpdateData each build their statements, run them
 * through the shared dtr, and report the outcome through DisplayMessage. Each method first sets
 * uni, and that value goes into its failure message.
 */
using System;
using System.Collections;
using System.Web;
using DAL;
using System.Data.SqlClient;
using System.Data;
using Conversion;
using FieldNames;
namespace MsSqlDb
{
    public class AssetVerificationDetails : FamsData
    {
        MSDataTier dtr = new MSDataTier();//connection string instance
        /// <summary>
        /// The code that the most recent method appends to its failure message; InsertData and
        /// UpdateData set it with a trailing '+'.
        /// </summary>
        string uni = "";
        
        public override DataTable SelectData(object o)
        {
            // The request fields are the verification id, the mode ("use" or "inter"), the id
            // filter, the search flag and the search terms. For example, "12|use|0|true|t1;t2"
            // lists every eligible detail for verification 12 and filters it by two terms.
            string s = o.ToString();
            char[] d = { '|' };
            string[] rd1 = s.Split(d);
            // The verification id is spliced into string literals below, so its single quotes are
            // doubled to keep it inside them.
            rd1[0] = rd1[0].Replace("'", "''");
            string sql = "", id = ""; ;
            System.Collections.Generic.List<object> pars = new System.Collections.Generic.List<object>();
            if (rd1[1] == "use")
            {
                id = rd1[2];
              
                // The "use" mode lists details that are not yet in the verification and were not
                // discarded or sold on or before the verification date. They must also sit in one
                // of the user's locations. An id of "0" means no id filter; any other value limits
                // the rows to the ids in the list.
                if (id == "0")
                {
                    uni = "0361";
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname " +
                            "from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid  where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetverificationdetail where " +
                            "assetverification_fid = '" + rd1[0].ToString() + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetverificationdate  from tbl_assetverification where assetverification_pid='" + rd1[0].ToString() + "')) and assetdetail_pid not in (select " +
                            "assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetverificationdate from tbl_assetverification where assetverification_pid='" + rd1[0].ToString() + "'))  and assetdetail_pid in" +
                            " (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("+Users.Locations+"))";
                }
                else
                {
                    uni = "0362";
                    // This is the same query as above with an extra "assetdetail_pid in (...)"
                    // clause. IdList normalises the list, so only numbers reach the SQL.
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,barcode,assetcode1,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname" +
                    " from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetverificationdetail where assetverification_fid = '" + rd1[0].ToString() + "') and" +
                    " assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetverificationdate  from tbl_assetverification where assetverification_pid='" + rd1[0].ToString() + "'))" +
                    " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetverificationdate from tbl_assetverification where assetverification_pid='" + rd1[0].ToString() + "')) and assetdetail_pid in (" + IdList(rd1[2]) + ") " +
                    " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }
                

                // The search terms are used only when the flag is true. Their values travel as
                // parameters in pars, not as SQL text.
                bool b = C.Bool(rd1[3]); String s1 = rd1[4];
                if (b == true)
                {
                    string s2 = SearchCondition(s1, pars);
                    if (s2 != "")
                        sql = sql + " and (" + s2 + ") ";
                }

            }
            else if (rd1[1] == "inter")
            {
                // The "inter" mode returns the details already in the verification, with the
                // remarks and "done by" values that UpdateData writes.
                uni = "0363";
                sql = "select asset_pid,assetdetail_pid,assetdescription,assetcode1,assetverificationdetail_pid,assetremarks,assetcode,barcode,assetdetaildescription,assetverificationremarks,assetverificationdoneby" +
                    " from tbl_assets,tbl_assetdetails,tbl_assetverificationdetail where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetverification_fid='" + rd1[0].ToString() + "'";
            }
            sql = sql + " order by assetdescription,assetdetaildescription";
            return dtr.ExecuteDataTable(sql, out dtr.Err, pars.ToArray());
        }
        //insert method
        public override int InsertData(object o)
        {
            string sql = "";
            string id = o.ToString();
            char[] d = { '|' };
            string[] rd = id.Split(d);
            int len = rd.Length;
            // The input is the verification id followed by one detail id per '|' field, and it
            // ends with a trailing separator. The loop stops before the last element, so
            // "7|101|102|" splits into four parts and inserts 101 and 102.
            int i = System.Convert.ToInt32(rd[0].ToString());
            uni = "0364+";
            for (int j = 1; j < len - 1; j++)
            {

                // Every detail id goes through Convert.ToInt64, so a non-numeric part throws a
                // FormatException before any SQL runs.
                sql = sql + "insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid,company_fid) values(" + i + "," + System.Convert.ToInt64(rd[j].ToString().Trim()) + "," + Users.CompanyId + ");";
            }
            // All the inserts go to UpdateDB as one batch of ';'-joined statements.
            int res = dtr.UpdateDB(sql, out dtr.Err);//execute query

            if (res > 0)
            {
               
                DisplayMessage.ShowMessage(1, "Details for verification were successfully added.",dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return res;
        }
        ///delete method
        public override int DeleteData(object o)
        {
            FieldNames.AssetVerificationDetail ass = (FieldNames.AssetVerificationDetail)o;
            // The detail's location decides whether the user may remove it. The lookup expects the
            // detail to exist, because Rows[0] is read without a count check.
            string sql = "select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = " + ass.AssetDetail_Fid;
            DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);
            string loc = dt.Rows[0]["location_fid"].ToString();
            string uloc = Users.Locations;
            // The method refuses the delete and returns 0 when the user lacks that location or
            // when Users.Locations is "0". Nothing is deleted in that case.
            if( !Users.HasLocation(loc) || uloc == "0")
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Verification.", dtr.Err);
                return 0;
            }
            uni = "0365";
            sql = "delete from tbl_assetverificationdetail" +
                      " where assetverificationdetail_pid=" + ass.AssetVerificationDetail_Pid;//query

            int res = dtr.UpdateDB(sql, out dtr.Err);//delete

            if (res > 0)
                DisplayMessage.ShowMessage(1, "Details for verification were successfully deleted.", dtr.Err);
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            return res;
        }
        /// <summary>
        /// The asset pickers' search condition: the page's search terms, each quoted and joined by ';', go in as
        /// parameters (name/value pairs added to pars), the terms ORed; "" where there is none.
        /// </summary>
        internal static string SearchCondition(string terms, System.Collections.Generic.List<object> pars)
        {
            string cond = "";
            string[] parts = terms.Split(';');
            for (int j = 0; j < parts.Length; j++)
            {
                if (parts[j] == "") continue;
                // Parameter names use the index of the split part, so empty parts leave gaps:
                // "a;;b" gives @search0 and @search2. pars alternates each name with its value.
                string p = "@search" + j;
                pars.Add(p);
                pars.Add(C.Unquote(parts[j]));
                // Each term is matched with "like" against the description, detail description,
                // both asset codes and the barcode. The terms are then ORed together.
                cond += (cond == "" ? "" : " or ") + "(tbl_assets.assetdescription like " + p + " or tbl_assetdetails.assetdetaildescription like " + p +
                            " or tbl_assetdetails.assetcode like  " + p + " or tbl_assetdetails.assetcode1 like  " + p +
                            " or tbl_assetdetails.barcode like " + p + ")";
            }
            return cond;
        }
        internal static string IdList(string s)
        {
            // Each comma-separated part is parsed as an Int64 and written back, so "3, 5" becomes
            // "3,5". An empty or non-numeric part throws a FormatException.
            string[] parts = s.Split(',');
            for (int k = 0; k < parts.Length; k++)
                parts[k] = System.Convert.ToInt64(parts[k].Trim()).ToString();
            return string.Join(",", parts);
        }
        public override int UpdateData(object o)
        {
            // The caller passes a Hashtable whose "AssetVerification" key holds the array of
            // detail rows to update.
            Hashtable ht = (Hashtable)o;
            FieldNames.AssetVerificationDetail[] av=(FieldNames.AssetVerificationDetail[])ht["AssetVerification"];
   
            uni = "0366+";
            string sql = "";
            for (int i = 0; i < av.Length; i++)
            {
                // Each detail gets one update of its remarks and "done by" values, keyed by its
                // detail pid. Single quotes in the text are doubled so it stays inside the
                // literals.
                sql = sql + "update tbl_assetverificationdetail set assetverificationremarks = '" + System.Convert.ToString(av[i].AssetVerificationRemarks).Replace("'", "''") + "',assetverificationdoneby ='" + System.Convert.ToString(av[i].AssetVerificationDoneBy).Replace("'", "''") + "' where assetverificationdetail_pid = " + av[i].AssetVerificationDetail_Pid + ";";

            }
            // Only the final ';' is dropped; the separators between the statements stay.
            if (sql.Length > 1)
                sql = sql.Substring(0, sql.Length - 1);

            int res = dtr.UpdateDB(sql, out dtr.Err);//update

            // A positive result from UpdateDB counts as success. Any other result shows the
            // failure message, which carries the "U" code and dtr.Err.
            if (res > 0)
                DisplayMessage.ShowMessage(1, "Details for verification were successfully updated.", dtr.Err);
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            return res;
        }
    }
}
