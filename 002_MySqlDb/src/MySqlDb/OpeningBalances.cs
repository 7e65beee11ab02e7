/*
 * Builds MySQL text for the opening-balance screens and runs it through one DataTier instance,
 * whose Err field receives error text via the out argument. SelectData reads either a
 * pipe-delimited string or a Hashtable to choose among period and book dropdowns, the balance grid
 * and a sub-period list. UpdateData builds lock statements for two balance tables. Text values
 * pass through Esc and comma lists of ids through IdList before concatenation. The select queries
 * are each limited to Users.CompanyId, and the grid also to Users.Locations.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Conversion;
using DAL;


namespace MySqlDb
{
    public class OpeningBalances: FamsData
    {
        DataTier dtr = new DataTier();
        String uni = "";

        private static string Esc(string v)
        {
            if (v == null)
                return v;
            return v.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the parts that parse as whole numbers and rejoins them, so " 12, x,7 " gives
        /// "12,7". Parts too large for a long are dropped too. With nothing left it returns NULL,
        /// and "in (NULL)" matches no row.
        /// </summary>
        private static string IdList(string v)
        {
            System.Collections.Generic.List<string> ids = new System.Collections.Generic.List<string>();
            foreach (string part in (v ?? "").Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out id))
                    ids.Add(id.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return ids.Count > 0 ? string.Join(",", ids) : "NULL";
        }

        public override System.Data.DataTable SelectData(System.Object o)
        {
            String query = "";
            if (o is string)
            {

                string ipart = o.ToString();
                string[] parts = ipart.Split('|');
                // Expects "ddlPeriod|bookId"; each period shows as its from and to dates formatted
                // day-month-year.
                if (parts[0] == "ddlPeriod")
                {
                    uni = "1041";
                    query = "SELECT concat(date_format(periodfrom,'%d-%m-%Y'),' To ',date_format(periodto,'%d-%m-%Y'))as period,period_pid,opening FROM tbl_periods where tbl_periods.book_fid ='" + Esc(parts[1]) + "' and company_fid=" + Users.CompanyId;
                }
                else if (parts[0] == "ddlBook")
                {
                    uni = "1042";
                    query = "SELECT book_fid, book_name FROM tbl_bookcompanywise,tbl_books where book_fid=book_pid and inuse = 1 and itbook <> 1 and company_fid=" + Users.CompanyId;
                }
                else if (parts[0] == "grid")
                {
                    uni = "1043";
                    string depcondition="";
                    // A session DepFilter of "0" or empty means no filter; otherwise its ids
                    // restrict the grid.
                    if (C.Str(HttpContext.Current.Session["DepFilter"]) != "0" && C.Str(HttpContext.Current.Session["DepFilter"]) != "")
                    {
                        depcondition = " and tbl_assetdetailbalancesview.assetdetail_fid in (" + IdList(C.Str(HttpContext.Current.Session["DepFilter"])) + ")";
                    }
                    // Expects "grid|book|period|subperiod|flag", so five parts must be present.
                    // Flag 0 reads tbl_assetdetailbalancesview sorted by assetcode; any other
                    // value reads tbl_assetdetailbalances. totalDepreciation adds the five
                    // depreciation columns with nulls counted as 0.
                    if (C.Int(parts[4]) == 0)
                    {
                        query = @" select ifnull(parentid,0) as parentid,assetdetail_pid,assetdetailbalance_pid,locked,asset_pid,assetcode,assetcode1,barcode,assetdetaildescription,tbl_assetdetailbalancesview.assetdetail_fid,period_fid,tbl_assetdetailbalancesview.book_fid,costaddition,openingbal,costaddition,closingbal,daysinuse,monthsinuse,
                            writeoff,valueadj,IFNULL(depreciation,0)as Depreciation,depadj,depdouble,deptriple,depaddl,((IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0))) as totalDepreciation,salevalue,discardvalue,cost  
                        from tbl_assets 
                        join tbl_assetdetails on asset_pid=asset_fid 
                        join tbl_assetdetailbalancesview on assetdetail_pid=assetdetail_fid 
                        join tbl_assetcost on assetdetail_pid = tbl_assetcost.assetdetail_fid and  tbl_assetcost.book_fid = '" + Esc(parts[1]) + @"'
                        where tbl_assetdetailbalancesview.book_fid='" + Esc(parts[1]) + "' and period_fid=" + C.Int(parts[2]) + @" and subperiod_fid=" + C.Int(parts[3]) + @" and tbl_assetdetails.company_fid=" + Users.CompanyId + @" and tbl_assetdetailbalancesview.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) " + depcondition + @" order by assetcode";
                    }
                    else
                    {
                        // The sort key is the parent id, or the asset's own id when it has none,
                        // so children follow their parent. Parent 5 with child 9 and asset 7 gives
                        // keys 5, 5, 7 and order 5, 9, 7.
                        query = @" select ifnull(parentid,0) as parentid,assetdetail_pid,assetdetailbalance_pid,locked,asset_pid,assetcode,assetcode1,barcode,assetdetaildescription,tbl_assetdetailbalances.assetdetail_fid,period_fid,tbl_assetdetailbalances.book_fid,costaddition,openingbal,costaddition,closingbal,daysinuse,monthsinuse,
                            writeoff,valueadj,IFNULL(depreciation,0)as Depreciation,depadj,depdouble,deptriple,depaddl,((IFNULL(depreciation,0)+IFNULL(depadj,0)+IFNULL(depdouble,0)+IFNULL(deptriple,0)+IFNULL(depaddl,0))) as totalDepreciation,salevalue,discardvalue,cost 
                            from tbl_assets 
                            join tbl_assetdetails on asset_pid=asset_fid 
                            join tbl_assetdetailbalances on assetdetail_pid=assetdetail_fid 
                            join tbl_assetcost on assetdetail_pid = tbl_assetcost.assetdetail_fid and  tbl_assetcost.book_fid = '" + Esc(parts[1]) + @"'
                            where tbl_assetdetailbalances.book_fid='" + Esc(parts[1]) + "' and period_fid=" + C.Int(parts[2]) + @" and subperiod_fid=" + C.Int(parts[3]) + @" and tbl_assetdetails.company_fid=" + Users.CompanyId + @" and tbl_assetdetailbalances.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) " + depcondition + @" order by if(ifnull(parentid,0)=0,assetdetail_pid,parentid), assetdetail_pid";
                    }
                }
            }
            else if (o is System.Collections.Hashtable)
            {
                System.Collections.Hashtable merge = (System.Collections.Hashtable)o;
                if (merge["type"] == (object)"SubPeriodList")
                {
                    // Lists the asset's sub-periods ending on or after the end of the given
                    // sub-period, earliest first.
                    query = "select tbl_subperiods.* from tbl_subperiods join tbl_assetdetailbalances on subperiod_pid=subperiod_fid  where assetdetail_fid = "+C.Int(merge["AssetID"])+" and subperiodto >=(select subperiodto from tbl_subperiods as sub where sub.subperiod_pid="+C.Int(merge["SubPeriodID"])+") and tbl_subperiods.company_fid="+Users.CompanyId+" order by subperiodto asc";
                }
            }

            return dtr.ExecuteDataTable(query, out dtr.Err);
        }

        public override int UpdateData(System.Object o)
        {
            System.Collections.Hashtable hdata = (System.Collections.Hashtable)o;
            String query = "";
            int p = 0;
            if (hdata["type"] == (object)"LockAssets")
            {
                uni = "1009";
                // Sets locked to lockaction for every row of the book, period and sub-period. This
                // update carries no company condition.
                query = @" update tbl_assetdetailbalances set locked="+C.Int(hdata["lockaction"])+@""
                      +" where book_fid='" + Esc(C.Str(hdata["BookID"])) + @"' and period_fid=" + C.Int(hdata["PeriodID"]) + @" and subperiod_fid=" + C.Int(hdata["SubPeriodID"]) + @"";
                // The asset clause is skipped only when Filter is true and AssetID is empty or
                // "0". For example, Filter true with AssetID "0" updates every row in that
                // sub-period.
                if (!C.Bool(hdata["Filter"]) || ((C.Bool(hdata["Filter"]) && (!C.IsEmpty(hdata["AssetID"])) && C.Str(hdata["AssetID"]) != "0")))
                {
                    // Matches by parent group, so AssetID 5 also locks assets whose parentid is 5.
                    query = query + @" and assetdetail_fid in (SELECT assetdetail_pid  FROM tbl_assetdetails where if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in (" + IdList(C.Str(hdata["AssetID"])) + "))";
                }


                // The view table gets the same lock in a second statement. Its asset clause
                // matches only the listed ids themselves, not their children.
                query = query + @";" + "update tbl_assetdetailbalancesview set locked=" + C.Int(hdata["lockaction"]) + @""
                      +" where book_fid='" + Esc(C.Str(hdata["BookID"])) + @"' and period_fid=" + C.Int(hdata["PeriodID"]) + @" and subperiod_fid=" + C.Int(hdata["SubPeriodID"]) + @"";
                if (!C.Bool(hdata["Filter"]) || ((C.Bool(hdata["Filter"]) && (!C.IsEmpty(hdata["AssetID"])) && C.Str(hdata["AssetID"]) != "0")))
                {
                    query = query + @" and assetdetail_fid in (" + IdList(C.Str(hdata["AssetID"])) + ")";
                }

              
            }


            // Both statements go in one UpdateDB call, and its result is returned unchanged.
            p = dtr.UpdateDB(query, out dtr.Err);
            return p;
        }
    }
}
