/*
 * Supplies report tables for asset residual values and asset useful life. SelectData reads a
 * Hashtable whose Type entry picks one of two MySQL queries. Each query is built by concatenating
 * escaped request values with Users.CompanyId and Users.Locations, then run through a DataTier
 * whose Err field receives any error text. The write overrides return 0.
 */
using System;
using System.Linq;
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
    public class GetReport:FamsData
    {
        DataTier dtr = new DataTier();
        String uni = "";
        public override int InsertData(System.Object o)
        {
            return 0;
        }

        public override int DeleteData(System.Object o)
        {
            return 0;
        }

        public override int UpdateData(System.Object o)
        {
            return 0;
        }

        /// <summary>
        /// Prepares a value for a single-quoted MySQL literal by doubling backslashes and quotes,
        /// e.g. a'b\c becomes a''b\\c; null stays null, which concatenation renders as empty.
        /// </summary>
        private static string Esc(string v)
        {
            if (v == null)
                return v;
            return v.Replace("\\", "\\\\").Replace("'", "''");
        }

        public override System.Data.DataTable SelectData(System.Object o)
        {
            string query="";
            System.Collections.Hashtable p = (System.Collections.Hashtable)o;
            if (C.Str(p["Type"]) == "GetAssetCalulatedResidualValue")
            {
            // The category row comes from the latest period (periodfrom desc limit 1) inside
            // PeriodFrom..PeriodTo for the book. The left join keeps assets lacking category
            // detail, with null category columns. PeriodFrom and PeriodTo must be present, since
            // ToString is called on them directly.
            query=@"select tbl_assetdetails.*,tblcost.cost as assetcost,tblcost.residualvalue as assetresidualval,tblcost.residualtype as assetresidualtype,tblascat.residualvalue as assetcatresidualval ,tblascat.residualtype as assetcatresidualtype
                    from tbl_assetdetails join  tbl_assets on asset_pid=asset_fid 
                    join  tbl_assetcost as  tblcost  on tblcost.assetdetail_fid = assetdetail_pid and tblcost.book_fid='" + Esc(C.Str(p["BookId"])) + @"'
                    left join tbl_assetcategorydetails tblascat on tblascat.assetcategory_fid = tbl_assets.assetcategory_fid and tblascat.book_fid='" + Esc(C.Str(p["BookId"])) + "'and tblascat.period_fid=(select period_pid from tbl_periods where book_fid='" + Esc(C.Str(p["BookId"])) + "' and periodfrom>='" + Esc(DAL.DataTier.yymmdd(p["PeriodFrom"].ToString())) + "' and  periodto<='" + Esc(DAL.DataTier.yymmdd(p["PeriodTo"].ToString())) + @"' and tbl_periods.company_fid=" + Users.CompanyId + @"  order by periodfrom desc limit 1)
                    where
                    tbl_assetdetails.company_fid=" + Users.CompanyId + " and location_fid in(" + Users.Locations + ");";
            }
            else if (C.Str(p["Type"]) == "GetAssetUsefulLife")
            {
                // diffdays and diffmonth count from selecteddate to the expiry date, so they are
                // negative once an asset has expired.
                query = @" select assetdetail_pid, assetcode,assetdetaildescription , estimatedlifeexpirydate,TIMESTAMPDIFF(Day,'" + Esc(C.Str(p["selecteddate"])) + "',estimatedlifeexpirydate) as diffdays,TIMESTAMPDIFF(month,'" + Esc(C.Str(p["selecteddate"])) + @"',estimatedlifeexpirydate) as diffmonth 
                         from tbl_assetdetails 
                         join tbl_assets on asset_pid = asset_fid
                         where  tbl_assetdetails.company_fid=" + Users.CompanyId + " and location_fid in (" + Users.Locations + ")";
                // Without showexpiredasset, only expiry dates strictly after selecteddate remain,
                // so an asset expiring on that day is dropped.
                if (!C.Bool(p["showexpiredasset"]))
                {
                    query += " and estimatedlifeexpirydate>'" + Esc(C.Str(p["selecteddate"])) + "'";
                }
              
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }

        
    }
}
