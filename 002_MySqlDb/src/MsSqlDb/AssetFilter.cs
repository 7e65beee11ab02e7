//******************************* Module History ************************************
// Module Description: This module holds the Query for filtering Assets
//**********************************Changed History ********************************
// Sl No.        Date        Author          Description
//


using System;
using System.Data;
using System.Collections;
using DAL;
using Conversion;

namespace MsSqlDb
{
    /// <summary>
    /// This module holds the Query for filtering Assets
    /// </summary>

    public class AssetFilter : FamsData
    {
        /// <summary>
        /// Select data and returns string
        /// </summary>
        /// <param name="o">takes string containing query to execute</param>
        /// <returns>returns string containing output</returns>

        public override string GetStringData(object o)
        {
            uni = "0121";

            // The argument must be a Hashtable whose "Search" entry is a string array of at least
            // 20 elements. Slots 0 to 16 and 19 are filters, slot 17 is the connector and slot 18
            // is a mode flag. Any other argument type throws InvalidCastException.
            Hashtable h = (Hashtable)o;
            string[] val = (string[])h["Search"];
            string connector = C.Str(val[17]).Trim();
            // The connector is limited to "and" or "or", compared without regard to case. Anything
            // else, including an empty value, becomes "and". For example "OR" is kept as typed,
            // while "xor" is turned into "and".
            if (!connector.Equals("and", StringComparison.OrdinalIgnoreCase) && !connector.Equals("or", StringComparison.OrdinalIgnoreCase))
            {
                connector = "and";
            }
            string allow = " " + connector + " ";
            string strSql = "";
            // Unless slot 18 is exactly "query", the result starts with a full select scoped to
            // the current company. When it is "query", strSql starts empty, so the result begins
            // with the connector, as in " and assetcategory_fid in (3)", ready to be appended to
            // some other statement.
            if (val[18] != "query")
            {
                strSql = "select assetdetail_pid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and tbl_assets.company_fid = " + Users.CompanyId;

            }
            // A filter slot is active only when it contains '|', and its value is the text after
            // the last '|'. For example "Category|3,7" passes "3,7" to IdList and adds
            // "assetcategory_fid in (3,7)".
            if (val[0].Contains("|"))
            {
                strSql = strSql + allow + "assetcategory_fid in (" + IdList(val[0].Substring(val[0].LastIndexOf("|") + 1)) + ")";
            }
            if (val[1].Contains("|"))
            {
                strSql = strSql + allow + " location_fid in (" + IdList(val[1].Substring(val[1].LastIndexOf("|") + 1)) + ")";
            }
            if (val[2].Contains("|"))
            {
                strSql = strSql + allow + " costcenter_fid in (" + IdList(val[2].Substring(val[2].LastIndexOf("|") + 1)) + ")";
            }
            if (val[3].Contains("|"))
            {
                strSql = strSql + allow + " department_fid in (" + IdList(val[3].Substring(val[3].LastIndexOf("|") + 1)) + ")";
            }
            if (val[4].Contains("|"))
            {
                strSql = strSql + allow + " block_fid in (" + IdList(val[4].Substring(val[4].LastIndexOf("|") + 1)) + ")";
            }
            if (val[5].Contains("|"))
            {
                // Slot 5 is free text. LikeValue turns it into one quoted literal that is matched
                // against the detail code, the barcode and both the detail and asset descriptions.
                // No % is added, so the match is exact unless the text carries its own wildcards.
                string term = LikeValue(val[5].Substring(val[5].LastIndexOf("|") + 1));
                strSql = strSql + allow + " assetdetail_pid in (select assetdetail_pid from tbl_assetdetails where " + "(assetcode like " + term + " or barcode like " + term + " or assetdetaildescription like " + term + ")" + " union select assetdetail_pid from tbl_assets,tbl_assetdetails where asset_fid=asset_pid and assetdescription like " + term + ")";
            }
            if (val[6].Contains("|"))
            {

                String datepart = C.Str(val[6]);
                // The slot splits on '|'. With two parts, d1 alone gives purchasedate <= d1. With
                // exactly three parts, "x|d1|d2" gives an inclusive between d1 and d2. Both dates
                // pass through yymmdd before being quoted into the SQL.
                String[] dates = datepart.Split('|');
                String date1 = "";
                String date2 = "";

                String datecond = "";
                date1 = DAL.MSDataTier.yymmdd(dates[1]);
                datecond = " (purchasedate <= '" + date1 + "')";
                if (dates.Length == 3)
                {
                    date2 = DAL.MSDataTier.yymmdd(dates[2]);
                    datecond = " (purchasedate between '" + date1 + "' and '" + date2 + "')";
                }
                strSql = strSql + allow + datecond;
            }
            if (val[7].Contains("|"))
            {
                strSql = strSql + allow + " assettype_fid in (" + IdList(val[7].Substring(val[7].LastIndexOf("|") + 1)) + ")";
            }
            if (val[8].Contains("|"))
            {
                strSql = strSql + allow + " ownershiptype_fid in (" + IdList(val[8].Substring(val[8].LastIndexOf("|") + 1)) + ")";
            }
            if (val[9].Contains("|"))
            {
                strSql = strSql + allow + " inwardtype_fid in (" + IdList(val[9].Substring(val[9].LastIndexOf("|") + 1)) + ")";
            }
            if (val[10].Contains("|"))
            {
                strSql = strSql + allow + " assetuser_fid in (" + IdList(val[10].Substring(val[10].LastIndexOf("|") + 1)) + ")";
            }
            if (val[11].Contains("|"))
            {
                strSql = strSql + allow + " custodian_fid in (" + IdList(val[11].Substring(val[11].LastIndexOf("|") + 1)) + ")";
            }
            if (val[12].Contains("|"))
            {
                strSql = strSql + allow + " manufacturer_fid in (" + IdList(val[12].Substring(val[12].LastIndexOf("|") + 1)) + ")";
            }
            if (val[13].Contains("|"))
            {
                // The vendor, service provider, insurer and asset filters match through their own
                // tables and return assetdetail ids, so they combine with the outer select by id.
                strSql = strSql + allow + " assetdetail_pid in (select assetdetail_fid from tbl_assetvouchers where company_fid = '" + Users.CompanyId + "' and vouchervendor_fid in (" + IdList(val[13].Substring(val[13].LastIndexOf("|") + 1)) + "))";
            }
            if (val[14].Contains("|"))
            {
                strSql = strSql + allow + " assetdetail_pid in (select assetdetail_fid from tbl_assetamc,tbl_assetamcdetails where assetamc_pid = assetamc_fid and tbl_assetamcdetails.company_fid = '" + Users.CompanyId + "' and serviceprovider_fid in (" + IdList(val[14].Substring(val[14].LastIndexOf("|") + 1)) + "))";
            }
            if (val[15].Contains("|"))
            {
                strSql = strSql + allow + " assetdetail_pid in (select assetdetail_fid from tbl_assetinsurance,tbl_assetinsurancedetails where assetinsurance_pid = assetinsurance_fid and tbl_assetinsurancedetails.company_fid = '" + Users.CompanyId + "' and insuranceauthority_fid in (" + IdList(val[15].Substring(val[15].LastIndexOf("|") + 1)) + "))";
            }
            // Slot 19 is tested before slot 16, so the conditions appear in the order of this code
            // rather than index order. The same connector joins every condition.
            if (val[19].Contains("|"))
            {
                strSql = strSql + allow + " assetdetail_pid in (select assetdetail_pid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and tbl_assets.company_fid = '" + Users.CompanyId + "' and asset_pid in (" + IdList(val[19].Substring(val[19].LastIndexOf("|") + 1)) + "))";
            }
            if (val[16].Contains("|"))
            {
                String ds = C.Str(val[16]);
                // Here dates[1] picks discards ("D") or sales ("S"), dates[2] is the upper bound,
                // and an optional dates[3] turns it into a between range. For example "x|S|d1|d2"
                // selects assets sold between d1 and d2.
                String[] dates = ds.Split('|');
                String date1 = "";
                String date2 = "";
                String cond = "";

                date1 = DAL.MSDataTier.yymmdd(dates[2]);
                if (dates[1] == "D")
                {
                    cond = " assetdetail_pid in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid = assetdiscard_fid and tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "' and assetdiscarddate <= '" + date1 + "')";
                    if (dates.Length == 4)
                    {

                        date2 = DAL.MSDataTier.yymmdd(dates[3]);
                        cond = " assetdetail_pid in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid = assetdiscard_fid and tbl_assetdiscarddetails.company_fid = '" + Users.CompanyId + "' and (assetdiscarddate between '" + date1 + "' and '" + date2 + "'))";
                    }
                }
                else if (dates[1] == "S")
                {
                    cond = " assetdetail_pid in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid = assetsale_fid and tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "' and assetsaledate <= '" + date1 + "')";
                    if (dates.Length == 4)
                    {
                        date2 = DAL.MSDataTier.yymmdd(dates[3]);
                        cond = " assetdetail_pid in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid = assetsale_fid and tbl_assetsaledetails.company_fid = '" + Users.CompanyId + "' and (assetsaledate between '" + date1 + "' and '" + date2 + "'))";
                    }
                }
                strSql = strSql + allow + cond;
            }
            return strSql;
        }

        /// <summary>
        /// Select data and returns Object
        /// </summary>
        /// <param name="o">takes Object containing query to execute</param>
        /// <returns>returns Object containing output</returns>

        public override Object SelectObject(Object o)
        {
            string strSql = (string)o;
            // Runs whatever SQL string it is given, such as one built by GetStringData, and
            // returns the CSV result from the data tier. Any error text is written into dtr.Err
            // through the out parameter.
            return dtr.GetCsvResult(strSql, false, false, ",", out dtr.Err);
        }

        /// <summary>
        /// Select data and returns datatable
        /// </summary>
        /// <param name="o">takes string containing queryType</param>
        /// <returns>returns datatable containing output</returns>

        public override DataTable SelectData(Object o)
        {
            // "Book" is tested by exact equality before the "Period" substring test. A Period
            // request expects "Period|<bookId>", where the id after the first '|' is parsed by
            // C.Int. Style 105 formats each date as dd-mm-yyyy, giving "dd-mm-yyyy To dd-mm-yyyy".
            // Any other input returns an empty table.
            if (o.ToString() == "Book")
            {
                uni = "0122";
                return dtr.ExecuteDataTable("select * from tbl_books,tbl_bookcompanywise where inuse=1 and  book_pid=book_fid  and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " order by book_fid", out dtr.Err);
            }
            else if (o.ToString().Contains("Period"))
            {
                uni = "0123";
                return dtr.ExecuteDataTable("select convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_pid from tbl_periods where book_fid='" + C.Int(o.ToString().Substring(o.ToString().IndexOf("|") + 1)) + "' and  company_fid=" + Users.CompanyId, out dtr.Err);

            }

            return new DataTable();
        }

        private static string IdList(string list)
        {
            // Splits on commas, trims spaces and surrounding single quotes from each part,
            // converts it with C.Int and rejoins the results. For example " '4', 9 " becomes
            // "4,9", so only numbers produced by C.Int reach the IN list.
            string[] parts = list.Split(',');
            return string.Join(",", Array.ConvertAll(parts, p => C.Int(p.Trim().Trim('\'')).ToString()));
        }

        private static string LikeValue(string literal)
        {
            // If the text is already wrapped in quotes, the outer quotes are stripped and doubled
            // inner quotes are undone first, so the doubling below is not applied twice. Both
            // "'O''Neil'" and the bare O'Neil end up as 'O''Neil'.
            string s = literal.Trim();
            if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'"))
            {
                s = s.Substring(1, s.Length - 2).Replace("''", "'");
            }
            return "'" + s.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Each instance owns one data tier, and every query passes dtr.Err as out, so it holds the
        /// error from the most recent call.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";
    }
}
