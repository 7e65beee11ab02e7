/*
 * Loads dropdown and grid data for the opening balances screen on SQL Server. SelectData takes a
 * pipe-separated string whose first part picks the query. "ddlPeriod|book" lists the book's
 * periods, "ddlBook" lists the books in use, and "grid|book|period|subperiod" lists asset
 * balances. Any other first part leaves the query empty, and it is still run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace MsSqlDb 
{
	public class OpeningBalances : FamsData
	{
		DAL.MSDataTier dtr = new DAL.MSDataTier();
		string uni ="";
		public OpeningBalances() {}

		public override DataTable SelectData(object o) 
		{
			string q="";
			string ud = o.ToString();
			string[] inp = ud.Split('|');
			if(inp[0]=="ddlPeriod")
			{
				this.uni = "1041";
				// Style 105 formats dates as dd-mm-yyyy, so the label reads like "dd-mm-yyyy To
				// dd-mm-yyyy".
				q="SELECT convert(varchar,periodfrom,105)+' To ' + convert(varchar,periodto,105) as period,period_pid,opening FROM tbl_periods where tbl_periods.book_fid ='"+inp[1].Replace("'", "''")+"' and company_fid="+Users.CompanyId;
			}
			else if(inp[0]=="ddlBook")
			{
				this.uni = "1042";
				q = "SELECT book_fid, book_name FROM tbl_bookcompanywise,tbl_books where book_fid=book_pid and inuse = 1 and itbook <> 1 and company_fid="+Users.CompanyId;
			}
			else if(inp[0]=="grid")
			{
				this.uni = "1043";

				string depfilter = "";

				// A session DepFilter of "0" or empty means no filter. Otherwise its text is put
				// as-is into an IN list of asset detail ids.
				if (Conversion.C.Str(System.Web.HttpContext.Current.Session["DepFilter"]) != "0" && Conversion.C.Str(System.Web.HttpContext.Current.Session["DepFilter"]) != "")
				{
					depfilter = " and tbl_assetdetailbalancesview.assetdetail_fid in (" + Conversion.C.Str(System.Web.HttpContext.Current.Session["DepFilter"]) + ")";
				}

				// Depreciation adds five parts, with each null counted as 0. For example, 100,
				// null, 20, null and null give 120. Rows are limited to assets at the user's
				// locations (Users.Locations).
				q=" select asset_pid,assetcode,assetcode1,barcode,assetdetaildescription,assetdetail_fid,period_fid,book_fid,costaddition,openingbal,costaddition,closingbal,daysinuse,monthsinuse,(case when(depreciation is null) then 0 else depreciation end +case when(depadj is null) then 0 else depadj end+case when(depdouble is null) then 0 else depdouble end+case when(deptriple is null) then 0 else deptriple end+case when(depaddl is null) then 0 else depaddl end) as Depreciation  from tbl_assets join tbl_assetdetails on asset_pid=asset_fid join tbl_assetdetailbalancesview on assetdetail_pid=assetdetail_fid where book_fid='"+inp[1].Replace("'", "''")+"' and period_fid="+Conversion.C.Int(inp[2])+" and subperiod_fid="+Conversion.C.Int(inp[3])+" and tbl_assetdetails.company_fid="+Users.CompanyId+" and assetdetail_fid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("+Users.Locations+")) "+depfilter;
			}
			return dtr.ExecuteDataTable(q, out dtr.Err);
		}
	}
}
