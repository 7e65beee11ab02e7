/*
 * Builds SQL text for the asset lines attached to an AMC record and runs it through a shared data
 * tier. SelectData reads a pipe-delimited request and lists one of two sets: candidate asset lines
 * that could still be added, or the lines already on the AMC. InsertData adds a batch of lines in
 * one call, and DeleteData removes one line after checking its location. The helpers at the end
 * turn caller text into SQL literals or numeric id lists before it is concatenated into a query.
 * The uni field carries a short code into the failure text that InsertData and DeleteData show.
 */
using System;
using System.Data;
using System.Web;
using Conversion;

namespace MsSqlDb
{
    public class AssetAmcDetails : FamsData
    {
        /// <summary>
        /// One data-tier instance serves every method; its Err field receives the error text of
        /// each call and is passed on to DisplayMessage.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Set by each method before it runs its query; the write methods put it in the failure
        /// message, e.g. "M &lt;GPName&gt; I 0004 &lt;error&gt;".
        /// </summary>
        string uni = "";
        public override DataTable SelectData(object o)
        {
            // The request is "amcId|mode|ids|searchFlag|searchTerm": index 0 is the AMC key, 1
            // picks the query, 2 is "0" or a comma list of line ids, and 3 and 4 are read only in
            // "use" mode.
            string data = o.ToString();
            string[] amcdetail = data.Split('|');
            string bsql = "";
            // Candidate mode returns the current company's lines with their Book2 cost, leaving
            // out any line that is already on this AMC, was discarded or sold on or before the AMC
            // document date, or sits outside the user's locations.
            if (amcdetail[1] == "use")
            {
                // A value of "0" means no id filter; any other value narrows the candidates to the
                // listed ids after IdList normalises them.
                if (amcdetail[2] == "0")
                {
                    uni = "0001";
                    bsql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetamcdetails where  assetamc_fid = '" + SqlText(amcdetail[0].ToString()) + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + SqlText(amcdetail[0].ToString()) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + SqlText(amcdetail[0].ToString()) + "')) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }
                else
                {
                    uni = "0002";
                    bsql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetamcdetails where  assetamc_fid = '" + SqlText(amcdetail[0].ToString()) + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + SqlText(amcdetail[0].ToString()) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select amcdocdate from tbl_assetamc where assetamc_pid='" + SqlText(amcdetail[0].ToString()) + "')) and assetdetail_pid in (" + IdList(amcdetail[2]) + ")  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }

                // Both search segments are indexed even when searching is off, so a "use" request
                // needs at least five segments or the array access throws
                // IndexOutOfRangeException.
                bool isSearch = amcdetail[3].Bool();
                string searchTerm = LikeLiteral(amcdetail[4]);
                if (isSearch)
                {
                    // The same literal is matched against the asset description, line description,
                    // both codes and the barcode; LikeLiteral adds no wildcards, so any % must
                    // already be in the term.
                    bsql = bsql + " and (tbl_assets.assetdescription like " + searchTerm + " or tbl_assetdetails.assetdetaildescription like " + searchTerm + " or tbl_assetdetails.assetcode like  " + searchTerm + " or tbl_assetdetails.assetcode1 like  " + searchTerm + " or tbl_assetdetails.barcode like " + searchTerm + ") ";
                }

            }
            else if (amcdetail[1] == "inter")
            {
                // Assigned mode lists the rows already on this AMC, including the
                // assetAMCdetails_pid key that DeleteData needs.
                uni = "0003";
                bsql = "select assetAMCdetails_pid,asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription  from tbl_assets, tbl_assetdetails, tbl_assetamcdetails where tbl_assetamcdetails.company_fid='" + Users.CompanyId + "' and assetdetail_fid = assetdetail_pid and asset_pid=asset_fid and assetamc_fid ='" + SqlText(amcdetail[0].ToString()) + "'";
            }
            // This is appended after every branch, so the search clause above must be added before
            // it.
            bsql = bsql + " order by assetdescription,assetdetaildescription";
            return dtr.ExecuteDataTable(bsql, out(dtr.Err));
        }
        public override int InsertData(object o)
        {
            string qry = "";
            string data = o.ToString();
            string[] amcdetail = data.Split('|');
            int rowcount = amcdetail.Length;
            // The first segment is the AMC key and must parse as Int32, otherwise Convert throws
            // before anything is written.
            int amc_pid = System.Convert.ToInt32(amcdetail[0].ToString());

            // Segments 1 to Length-2 are line ids and the last segment is skipped, so "7|10|11|"
            // (four parts, the last empty) yields inserts for 10 and 11. With a single segment no
            // statement is built and qry stays empty.
            for (int i = 1; i <= rowcount - 2; i++)
            {
                // Each id goes through Int64 conversion, so non-numeric text throws
                // FormatException; all inserts are joined into one batch and sent in a single
                // UpdateDB call.
                qry=qry+"insert into tbl_assetamcdetails(assetamc_fid, assetdetail_fid,company_fid) values(" + amc_pid + ", " + System.Convert.ToInt64(amcdetail[i].ToString().Trim()) + ","+Users.CompanyId+");";
            }
            uni = "0004";
            int result1 = dtr.UpdateDB(qry, out(dtr.Err));
            // A result of zero or less is reported as a failure with the "I 0004" tag and is
            // returned unchanged.
            if (result1 <= 0)
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "I" + " " + uni + " " + dtr.Err);
                return result1;
            }
            DisplayMessage.ShowMessage(1, "Details for AMC were successfully added.", dtr.Err);
            return result1;
        }
        public override int DeleteData(object o)
        {
            FieldNames.AssetAmcDetails assetamcdetails = (FieldNames.AssetAmcDetails)o;
            // The location comes from the line named by AssetDetail_Fid, but the delete below uses
            // AssetAmcDetails_Pid, so the caller must fill both for the same row.
            string locq = "select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = "+assetamcdetails.AssetDetail_Fid+"";
            DataTable dtloc = dtr.ExecuteDataTable(locq, out(dtr.Err));
            // If no asset line matches, there is no row and Rows[0] throws
            // IndexOutOfRangeException.
            string locf=dtloc.Rows[0]["location_fid"].ToString();
            string loc = Users.Locations;
            // The method refuses when the line's location is not among the user's, or when the
            // user's location list is "0", and then returns 0 without writing.
            if (!Users.HasLocation(locf) || loc == "0")
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this AMC.", dtr.Err);
                return 0;
            }

            string sqlQ1 = "delete from tbl_assetamcdetails where assetAMCdetails_pid=" + assetamcdetails.AssetAmcDetails_Pid + "";
            uni = "0005";
            int result = dtr.UpdateDB(sqlQ1, out(dtr.Err));
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for AMC were successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "D" + " " + uni + " " + dtr.Err);
            }
            return result;
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a quoted literal; null stays null
            // and concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string IdList(string ids)
        {
            // Empty pieces are dropped, and each remaining piece is parsed as Int64 and written
            // back, so " 12, 5,,7" becomes "12,5,7". Non-numeric pieces throw FormatException, and
            // null or empty input gives an empty string.
            string[] parts = (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = System.Convert.ToInt64(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        private static string LikeLiteral(string term)
        {
            term = term ?? "";
            // An N prefix is kept so that a Unicode literal stays Unicode after requoting.
            string prefix = term.StartsWith("N'", StringComparison.Ordinal) ? "N" : "";
            string body = term.Substring(prefix.Length);
            if (body.Length >= 2 && body.StartsWith("'", StringComparison.Ordinal) && body.EndsWith("'", StringComparison.Ordinal))
            {
                body = body.Substring(1, body.Length - 2);
                // A term that is already a quoted literal with all its inner quotes doubled is
                // returned as is; for example "'it''s'" is unchanged.
                if (body.Replace("''", "").IndexOf('\'') < 0)
                {
                    return term;
                }
            }
            // Otherwise the body is wrapped in quotes with every quote doubled: "pump" becomes
            // "'pump'", and "'a'b'" loses its outer quotes and becomes "'a''b'".
            return prefix + "'" + body.Replace("'", "''") + "'";
        }
    }

}
