/*
 * Links asset details to an insurance record in tbl_assetinsurancedetails, unlinks them, and lists
 * the asset details that can be linked or are already linked, always within the company from
 * Users.CompanyId. Each method builds SQL text and runs it through the shared dtr instance, which
 * writes its error text into dtr.Err. The result is reported through DisplayMessage. Before each
 * query the uni field is set, and its value goes into the failure detail string. Insert and select
 * take pipe-delimited strings; delete takes a FieldNames.AssetInsuranceDetails object.
 */
#region NameSpace

using System;
using System.Data;
using FieldNames;

#endregion

namespace MsSqlDb
{
    #region AssetInsuranceDetails
    /// <summary>
    /// Summary description for AssetInsuranceDetails
    /// </summary>
    public class AssetInsuranceDetails : FamsData
    {

        #region "Insert Data"
        /// <summary>
        /// Parses "insuranceId|detailId|...|" and joins one insert statement per detail id into a
        /// single batch for one UpdateDB call. The loop runs from 1 to count-2, so the segment
        /// after the last pipe is never read: "7|101|102|" splits into four parts and yields two
        /// inserts for details 101 and 102. A first segment that is not numeric makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        public override int InsertData(object o)
        {
            string sql = "";
            string Fkey = o.ToString();
            string[] ids = Fkey.Split('|');
            int count = ids.Length;
            int mfid = System.Convert.ToInt32(ids[0].ToString());
            uni = "0161+";

            for (int i = 1; i < count - 1; i++)
            {
                sql += "insert into tbl_assetinsurancedetails(assetinsurance_fid, assetdetail_fid, company_fid) values(" + mfid + "," + System.Convert.ToInt64(ids[i].ToString()) + "," + Users.CompanyId + ");";
            }
            // t is the value UpdateDB returns for the whole batch; any value above zero is
            // reported and returned as success.
            int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for insurance were successfully added.", dtr.Err);
            }
            else
            {
                // On failure the detail text is "M", then Users.GPName, then "I" for insert, then
                // uni and dtr.Err.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return t;
        }
        #endregion

        #region "Delete Data"
        /// <summary>
        /// Deletes a link only when the current user may act at the location of the detail's parent
        /// asset.
        /// </summary>
        public override int DeleteData(object o)
        {
            FieldNames.AssetInsuranceDetails ai_details = (FieldNames.AssetInsuranceDetails)o;

            // Finds the location through the parent asset row, because the location is read from
            // tbl_assets via asset_fid.
            string locationSql = "select location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid = " + ai_details.AssetDetail_Fid;
            DataTable dt = dtr.ExecuteDataTable(locationSql, out dtr.Err);
            // If the detail id matches no row, Rows[0] throws IndexOutOfRangeException before any
            // permission message is shown.
            string ret_val = dt.Rows[0]["location_fid"].ToString();
            string ab = Users.Locations;
            // The delete is refused, with message kind 2 and a return of 0, when the user lacks
            // this location or when Users.Locations is "0".
            if (!Users.HasLocation(ret_val) || ab == "0")
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Insurance.", dtr.Err);
                return 0;
            }
            else
            {
                uni = "0162";
                // The primary key is converted to text, has its quotes doubled by SqlText, and is
                // compared as a quoted value.
                string sql = "delete from  tbl_assetinsurancedetails where assetinsurancedetail_pid='" + SqlText(System.Convert.ToString(ai_details.AssetInsuranceDetail_Pid)) + "'";
                int delt = dtr.UpdateDB(sql, out dtr.Err);
                if (delt > 0)
                {
                    DisplayMessage.ShowMessage(1, "Details for insurance successfully deleted.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                }
                return delt;
            }
        }
        #endregion

        #region "Select Data"
        /// <summary>
        /// Reads "insuranceId|mode|ids|searchFlag|searchText". Mode "use" lists candidate details;
        /// mode "inter" lists details already linked. For any other mode sql stays empty and is
        /// passed on unchanged. Mode "use" reads all five segments, while "inter" reads only the
        /// first.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string param = o.ToString();
            string[] b = param.Split('|');
            // b[0] is escaped once here, so every subquery below can reuse it inside quotes.
            b[0] = SqlText(b[0]);
            string sql = "";
            string Locations = "";
            if (b[1] == "use")
            {
                Locations = b[2];
                // With "0" the candidate list is not narrowed to chosen ids; otherwise b[2] is
                // treated as a comma list of detail ids.
                if (Locations == "0")
                {
                    uni = "0163";
                    // The candidate list leaves out details already on this insurance and details
                    // discarded or sold on or before the insurance document date. It keeps details
                    // whose asset is in Users.Locations, and takes cost from tbl_assetcost with
                    // book_fid 'Book2'.
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,assetcategoryname from tbl_assets "
                        + " join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid = '" + Users.CompanyId + "'"
                        + "and assetdetail_pid not in (select assetdetail_fid from tbl_assetinsurancedetails where assetinsurance_fid = '" + b[0].ToString() + "')"
                        + "and assetdetail_pid not in (select assetdetail_fid from tbl_assetinsurancedetails where "
                        + " assetinsurance_fid = '" + b[0].ToString() + "') and assetdetail_pid not in "
                        + "(select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= "
                        + "(select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + b[0].ToString() + "')) and assetdetail_pid not in "
                        + "(select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= "
                        + "(select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + b[0].ToString() + "')) "
                        + " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid"
                        + " and location_fid in (" + Users.Locations + "))";
                }
                else
                {
                    uni = "0164";
                    sql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,(select cost from tbl_assetcost where book_fid='Book2' and assetdetail_fid=assetdetail_pid and company_fid='" + Users.CompanyId + "')as cost,"
                        + "assetcategoryname   from tbl_assets "
                        + " join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcategory on assetcategory_pid=assetcategory_fid "
                        + " where tbl_assets.company_fid = '" + Users.CompanyId + "'"
                        + "and assetdetail_pid not in (select assetdetail_fid from tbl_assetinsurancedetails where assetinsurance_fid = '" + b[0].ToString() + "')"
                        + " and assetdetail_pid in (" + IdList(b[2]) + ")"
                        + "and assetdetail_pid not in "
                        + "(select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= "
                        + "(select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + b[0].ToString() + "')) and assetdetail_pid not in "
                        + "(select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= "
                        + "(select assetinsurancedocdate from tbl_assetinsurance where assetinsurance_pid='" + b[0].ToString() + "'))  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid"
                        + " and location_fid in (" + Users.Locations + "))";
                }
                // The search filter is added only when b[3] parses as true; b[4] is used as the
                // LIKE pattern as given, so any wildcards must already be in it.
                bool searchd = Conversion.C.Bool(b[3]);
                string sr = SqlLiteral(b[4]);
                if (searchd)
                {

                    sql = sql + " and (tbl_assets.assetdescription like " + sr + " or tbl_assetdetails.assetdetaildescription like " + sr + " or tbl_assetdetails.assetcode like "
                    + " " + sr + " or tbl_assetdetails.assetcode1 like "
                    + " " + sr + " or tbl_assetdetails.barcode like " + sr + ") ";
                }
            }
            else if (b[1] == "inter")
            {
                uni = "165";
                // Returns the link rows for this insurance, including assetinsurancedetail_pid,
                // which DeleteData needs as its key.
                sql = " select asset_pid,assetinsurancedetail_pid,assetdetail_pid,assetcode1,assetdescription,assetinsurance_fid,assetremarks,assetcode,barcode,assetdetaildescription from tbl_assets,tbl_assetdetails,tbl_assetinsurancedetails where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetinsurance_fid='" + b[0].ToString() + "'";
            }
            DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);

            return dt;
        }
        #endregion

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns value unchanged when it is already a single-quoted literal, optionally prefixed
        /// by N, with no unpaired quote inside; otherwise it wraps value in quotes after escaping
        /// it. Examples: "'abc'" is returned as is; "N'a''b'" has inner text "a''b", which is clean
        /// once "''" pairs are removed, so it is kept; "ab'c" becomes "'ab''c'"; null becomes "''".
        /// </summary>
        private static string SqlLiteral(string value)
        {
            if (value != null)
            {
                int start = value.StartsWith("N'") ? 1 : 0;
                if (value.Length - start >= 2 && value[start] == '\'' && value[value.Length - 1] == '\''
                    && value.Substring(start + 1, value.Length - start - 2).Replace("''", "").IndexOf('\'') < 0)
                {
                    return value;
                }
            }
            return "'" + SqlText(value) + "'";
        }

        private static string IdList(string value)
        {
            string[] parts = value.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // Each part is trimmed and round-tripped through Int64. Empty or non-numeric
                // parts, including those from a trailing comma, throw FormatException.
                parts[i] = System.Convert.ToInt64(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// One data tier instance per object; dtr.Err is overwritten by each call.
        /// </summary>
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
    }
    #endregion
}
