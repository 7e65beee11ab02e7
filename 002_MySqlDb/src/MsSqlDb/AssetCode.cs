/*
 * Runs one of three asset-code lookups, chosen by the first '|'-separated field of the request.
 * Each query is limited to the current Users.CompanyId and runs through a single DAL.MSDataTier
 * instance. The result is kept in the instance field dt and returned. An unrecognised kind returns
 * whatever dt last held, which is null on a fresh instance.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace MsSqlDb
{
    public class AssetCode : FamsData 
    {
        readonly DAL.MSDataTier dtr = new DAL.MSDataTier();
        DataTable dt;
        string uni = "";
        public override DataTable SelectData(object o)
        {
            string s1, s = o.ToString();

            string[] ss = s.Split('|');
            // Starts at 1 so the kind selector at index 0 is compared unescaped, while every data
            // field has its single quotes doubled. "AssetCode" and "AssetDetailCode" need at least
            // 2 fields, "MainCode" at least 4, or indexing throws.
            for (int k = 1; k < ss.Length; k++)
            {
                ss[k] = ss[k].Replace("'", "''");
            }
            if (ss[0] == "AssetCode")
            {
                // prefixmain and suffixmain use the category's prefix and suffix when psoverride
                // is 1, otherwise the company's.
                s1 = "SELECT *" +
                    ",(case when(psoverride=1) then tbl_assetcategory.prefix else tbl_company.prefix end ) as prefixmain" +
                    ",(case when(psoverride=1) then tbl_assetcategory.suffix else tbl_company.suffix end ) as suffixmain" +
                    " FROM tbl_assetcategory,tbl_company,tbl_assets where tbl_assetcategory.company_fid=company_pid and assetcategory_pid=assetcategory_fid and asset_pid = '" + ss[1] + "' and tbl_assetcategory.company_fid = " + Users.CompanyId;
                uni = "0021";
                dt = dtr.ExecuteDataTable(s1, out dtr.Err);
            }
            else if (ss[0] == "MainCode")
            {
                // Request "MainCode|AB|PRE|SUF" matches acbrief values starting "PRE|" and ending
                // "|SUF". "PRE|AB12|SUF" loses PRE, SUF, AB and the bars, leaving 12. The query
                // returns the highest such number, or NULL if no row matches.
                s1 = "select max(cast(replace(replace(replace((replace(acbrief,'" + ss[2] + "','')),'" + ss[3] + "',''),'" + ss[1] + "',''),'|','')as int)) as code from tbl_assetdetails where company_fid = " + Users.CompanyId + " and acbrief like '" + ss[2] + "|%' and acbrief like '%|" + ss[3] + "'";
                uni = "0022";
                dt = dtr.ExecuteDataTable(s1, out dtr.Err);
            }
            else if (ss[0] == "AssetDetailCode")
            {
                s1 = "SELECT *" +
                  ",(case when(psoverride=1) then tbl_assetcategory.prefix else tbl_company.prefix end ) as prefixmain" +
                  ", (case when(psoverride=1) then tbl_assetcategory.suffix else tbl_company.suffix end ) as suffixmain" +
                  " FROM tbl_assetcategory,tbl_company,tbl_assets,tbl_assetdetails where tbl_assetcategory.company_fid=company_pid and assetcategory_pid=assetcategory_fid and asset_pid = asset_fid and assetdetail_pid = '" + ss[1] + "' and tbl_assetcategory.company_fid = " + Users.CompanyId;
                uni = "0023";
                dt = dtr.ExecuteDataTable(s1, out dtr.Err);
  
            }
            return dt;
        }
      
    }
}
