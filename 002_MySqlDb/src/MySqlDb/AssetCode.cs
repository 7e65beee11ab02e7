//******************************* Module History ************************************
// Date of Creation:  2009/12/09
// Module Description: This module holds the field details for AssetCodes.This module is used to get data from and in to the database.
//**********************************Changed History ********************************
// Sl No.        Date        Author          Description
//


using System;
using System.Data;
using System.Collections;
using DAL;
using Conversion;

namespace MySqlDb
{
    /// <summary>
    /// This module holds the field details for AssetCodes.This module is used to get data from and in to the database.
    /// </summary>

    public class AssetCode : FamsData
    {

        /// <summary>
        /// A Hashtable argument is routed by its "Type" entry. Any other argument is turned into a
        /// string, split on '|', and routed by its first part. Input that matches no case returns
        /// the dt field, which is null before any query on this instance and the last result
        /// afterwards.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            string strSql;
            if (o is Hashtable)
            {
                Hashtable hashVal = new Hashtable();
                hashVal = (Hashtable)o;
                if (C.Str(hashVal["Type"]) == "NewAssetCode")
                {
                    // The prefix and suffix come from the category when psoverride is set, and
                    // from the company otherwise. Each related code is fetched by a scalar
                    // subquery from an id parsed by C.Int. The left join keeps the company row
                    // even when CatID matches no category, leaving the category columns null.
                    strSql = "SELECT AutoAsset,width,prefillwithzero,startnumberwith,categorynumber,\r\n                        if(psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, \r\n                        if(psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,\r\n                        (select blockcode from tbl_block where block_pid=" + C.Int(hashVal["BlockID"]) + ") as BLOCK_CODE,\r\n                        assetcategorycode as CATEGORY_CODE,\r\n                        (select locationcode from tbl_location where location_pid=" + C.Int(hashVal["LocID"]) + ") as LOCATION_CODE,\r\n                        (select costcentercode from tbl_costcenter where costcenter_pid=" + C.Int(hashVal["CostID"]) + ") as COSTCENTER_CODE,\r\n                        (select custodiancode from tbl_custodian where custodian_pid=" + C.Int(hashVal["CustID"]) + ") as CUSTODIAN_CODE,\r\n                        (select departmentcode from tbl_department where department_pid=" + C.Int(hashVal["DeptID"]) + ") as DEPARTMENT_CODE,\r\n                        (select subcat.assetcategorycode from tbl_assetcategory subcat where subcat.assetcategory_pid=" + C.Int(hashVal["SubCatID"]) + ") as SUBCATEGORY_CODE,\r\n                        (select tbl_assetgroup.groupcode from tbl_assetgroup where assetgroup_pid=" + C.Int(hashVal["GroupID"]) + ") as GROUP_CODE\r\n                        FROM tbl_company left join tbl_assetcategory on company_pid=company_fid and assetcategory_pid = " + C.Int(hashVal["CatID"]) + " where   company_pid = " + Users.CompanyId;
                    uni = "0021";
                    dt = dtr.ExecuteDataTable(strSql, out dtr.Err);
                    return dt;
                }
                else if (C.Str(hashVal["Type"]) == "GetAssetCode")
                {
                    // This is a prefix search: a value of "AB" matches "AB001" and "AB7". No
                    // company condition is applied to this search.
                    strSql = "select assetcode from tbl_assetdetails where assetcode like '" + C.StrDBSafe(hashVal["assetcode"]) + "%'";
                    dt = dtr.ExecuteDataTable(strSql, out dtr.Err);
                    return dt;
                }
            }

            else
            {
                string val = o.ToString();
                string val2 = val;

                // The string form is "Command|arg1|…", for example "AssetCode|42" for asset detail
                // 42.
                string[] retval = val2.Split('|');
                if (retval[0] == "AssetCode")
                {
                    uni = "0021";
                    // Returns the same code columns as NewAssetCode, but read from the masters
                    // linked to an existing asset detail row. The left joins keep the row when a
                    // master is missing, leaving that code null.
                    strSql = "SELECT AutoAsset,width,prefillwithzero,startnumberwith,tbl_assetcategory.categorynumber,assetcategory_fid,\r\n                        if(tbl_assetcategory.psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, \r\n                        if(tbl_assetcategory.psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,\r\n                        blockcode as BLOCK_CODE,tbl_assetcategory.assetcategorycode as CATEGORY_CODE,subcat.assetcategorycode as SUBCATEGORY_CODE,\r\n                        groupcode as GROUP_CODE, locationcode as LOCATION_CODE, costcentercode as COSTCENTER_CODE,\r\n                        custodiancode as CUSTODIAN_CODE,departmentcode as DEPARTMENT_CODE\r\n                        FROM tbl_company join tbl_assets on company_pid=tbl_assets.company_fid \r\n                        join tbl_assetdetails on asset_pid=tbl_assetdetails.asset_fid\r\n                        left join tbl_block on block_pid=block_fid\r\n                        left join tbl_assetcategory on tbl_assetcategory.assetcategory_pid=assetcategory_fid\r\n                        left join tbl_assetcategory subcat on subcat.assetcategory_pid=subcategory_fid\r\n                        left join tbl_assetgroup  on tbl_assetgroup.assetgroup_pid=assetgroup_fid\r\n                        left join tbl_location on location_pid=location_fid\r\n                        left join tbl_costcenter on costcenter_pid=costcenter_fid\r\n                        left join tbl_custodian on custodian_pid=custodian_fid\r\n                        left join tbl_department on department_pid=department_fid\r\n                        where  assetdetail_pid = " + C.Int(retval[1]) + " and company_pid = " + Users.CompanyId;
                    return dt = dtr.ExecuteDataTable(strSql, out dtr.Err);

                }
                else if (retval[0] == "MainCode")
                {
                    // Expects "MainCode|x|prefix|suffix|categoryId", and retval[1] is not read.
                    // Codes that start with the prefix and end with the suffix have every
                    // occurrence of both removed, are cast to unsigned, and the maximum is
                    // returned. For example, with prefix AC and suffix X, AC7X and AC12X give code
                    // 12. With workflow enabled, temp details are unioned in, so pending codes
                    // count too.
                    if(Users.EnableWorkFlow)
                    {
                        strSql = "select max(cast(replace(replace(assetcodenodate,'" + C.StrDBSafe(retval[2]) + "',''),'" + C.StrDBSafe(retval[3]) + "','')as unsigned)) as code from (select assetcodenodate from tbl_assetdetails join tbl_Assets on tbl_assetdetails.asset_fid=asset_pid where tbl_assetdetails.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '" + C.StrDBSafe(retval[2]) + "%" + C.StrDBSafe(retval[3]) + "' union  select assetcodenodate from tbl_assetdetailstemp join tbl_Assets on tbl_assetdetailstemp.asset_fid=asset_pid where tbl_assetdetailstemp.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '" + C.StrDBSafe(retval[2]) + "%" + C.StrDBSafe(retval[3]) + "') as tbl";
                   


                    }
                    else
                    {
                        strSql = "select max(cast(replace(replace(assetcodenodate,'" + C.StrDBSafe(retval[2]) + "',''),'" + C.StrDBSafe(retval[3]) + "','')as unsigned)) as code from tbl_assetdetails join tbl_Assets on tbl_assetdetails.asset_fid=asset_pid where tbl_assetdetails.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '" + C.StrDBSafe(retval[2]) + "%" + C.StrDBSafe(retval[3]) + "'";
                    }
                    uni = "0022";

                    // String.Replace substitutes every #CAT#, including both of those in the
                    // workflow query. A category id above zero restricts the search to that
                    // category, and zero or less simply removes the placeholder.
                    if (C.Int(retval[4]) > 0)
                    {
                        strSql = strSql.Replace("#CAT#", " and assetcategory_fid=" + C.Int(retval[4]));
                    }
                    else
                    {
                        strSql = strSql.Replace("#CAT#", "");
                    }
                    return dt = dtr.ExecuteDataTable(strSql, out dtr.Err);
                }
                else if (retval[0] == "AssetDetailCode")
                {
                    
                    // Inner joins are used here, so a detail whose category or asset link is
                    // missing returns no row. The detail id is quoted as text rather than parsed
                    // as an int.
                    strSql = "SELECT *, if(psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, if(psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain FROM tbl_assetcategory,tbl_company,tbl_assets,tbl_assetdetails where tbl_assetcategory.company_fid=company_pid and assetcategory_pid=assetcategory_fid and asset_pid = asset_fid and assetdetail_pid = '" + C.StrDBSafe(retval[1]) + "' and tbl_assetcategory.company_fid = " + Users.CompanyId;
                    uni = "0023";
                    return dt = dtr.ExecuteDataTable(strSql, out dtr.Err);
                }
            }

            return this.dt;
        }

        


        /// <summary>
        /// dt is shared across calls and is also the fallback return value.
        /// </summary>
        private DataTable dt;
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";


    }
}
