/*
 * Looks up data for building asset codes. It picks one of three queries by the first '|'-separated
 * token of the argument: code settings with block, category, location, cost centre, custodian and
 * department codes for an asset; the highest number already used between a prefix and suffix; or
 * full detail rows for one asset detail. All three are limited to Users.CompanyId.
 */
using System;
using System.Data.SqlTypes;
using System.Data;
using DAL;

namespace MsSqlDb
{
    public class AssetCode : FamsData
    {
        DataTable dt;
        MSDataTier dtr = new MSDataTier();
        String uni = "";
        public AssetCode()
        { }
        public override DataTable SelectData(object o)
        {
            string query;
            String data = o.ToString();
            // Expected forms are AssetCode|assetPid, MainCode|x|prefix|suffix and
            // AssetDetailCode|detailPid. Having fewer parts than the chosen branch reads throws
            // IndexOutOfRangeException.
            String[] query1 = data.Split('|');
            if (query1[0] == "AssetCode")
            {
                // psoverride decides the prefix and suffix: when true the asset category's are
                // used, otherwise the company's. Left joins keep the row when the asset has no
                // block, location or other link, leaving that code null.
                query = "SELECT AutoAsset,width,prefillwithzero,\r\n                        if(psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, \r\n                        if(psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,\r\n                        blockcode as BLOCK_CODE,assetcategorycode as CATEGORY_CODE,locationcode as LOCATION_CODE,\r\n                        costcentercode as COSTCENTER_CODE,custodiancode as CUSTODIAN_CODE,departmentcode as DEPARTMENT_CODE\r\n                        FROM tbl_company join tbl_assets on company_pid=tbl_assets.company_fid \r\n                        left join tbl_block on block_pid=block_fid\r\n                        left join tbl_assetcategory on assetcategory_pid=assetcategory_fid\r\n                        left join tbl_location on location_pid=location_fid\r\n                        left join tbl_costcenter on costcenter_pid=costcenter_fid\r\n                        left join tbl_custodian on custodian_pid=custodian_fid\r\n                        left join tbl_department on department_pid=department_fid\r\n                        where  asset_pid = " + Conversion.C.Int(query1[1]) + " and company_pid = " + Users.CompanyId;
                uni = "0021";
                dt = dtr.ExecuteDataTable(query, out dtr.Err);
            }
            else if (query1[0] == "MainCode")
            {
                // Strips every occurrence of the prefix and suffix from each code matching
                // prefix%suffix, casts the rest to unsigned and takes the maximum. With prefix AB
                // and suffix X, the codes AB12X and AB7X give 12 and 7, so code is 12. The second
                // part of the argument is not read.
                query = "select max(cast(replace(replace(assetcodenodate,'" + query1[2].Replace("'", "''") + "',''),'" + query1[3].Replace("'", "''") + "','')as unsigned)) as code from tbl_assetdetails where company_fid = " + Users.CompanyId + " and assetcodenodate like '" + query1[2].Replace("'", "''") + "%" + query1[3].Replace("'", "''") + "'";
				uni = "0022";
                dt = dtr.ExecuteDataTable(query, out dtr.Err);
            }
            else if (query1[0] == "AssetDetailCode")
            {
                query = "SELECT *,(case when(psoverride=1) then tbl_assetcategory.prefix else tbl_company.prefix end ) as prefixmain, (case when(psoverride=1) then tbl_assetcategory.suffix else tbl_company.suffix end ) as suffixmain FROM tbl_assetcategory,tbl_company,tbl_assets,tbl_assetdetails where tbl_assetcategory.company_fid=company_pid and assetcategory_pid=assetcategory_fid and asset_pid = asset_fid and assetdetail_pid = '" + query1[1].Replace("'", "''") + "' and tbl_assetcategory.company_fid = "+Users.CompanyId;
                uni = "0023";
                dt = dtr.ExecuteDataTable(query, out dtr.Err);
            }

            // dt is a field, so an unmatched first token returns the table from this instance's
            // previous call, or null if there was none.
            return dt;

        }
    }
}
