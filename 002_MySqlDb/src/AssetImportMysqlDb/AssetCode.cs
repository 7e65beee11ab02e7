/*
 * Builds MySQL queries that return the settings and code parts used to compose asset codes, and
 * looks up an asset detail id by its code. SelectData chooses its query from its argument: a
 * Hashtable with a "Type" key, or a '|' separated string whose first field names the query. Each
 * matched branch sets the shared fields uni and dt and runs the query through the DataTier
 * instance, whose Err receives the error text of that call. A request matching no branch returns
 * the dt left by the last matched call, or null if none has matched yet.
 */
using System;
using System.Collections;
using System.Linq;
using FAMS;
using System.Data;

namespace AssetImportMysqlDb
{
    public class AssetCode : FamsData
    {
        /// <summary>
        /// One DataTier per instance; every query passes its Err field as the out argument, so
        /// after a call Err holds that call's error text.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        DataTable dt;
        string uni="";

        public override DataTable SelectData(object o)
        {
            // Hashtable callers put the query name under "Type"; the other keys read depend on the
            // branch.
            if (o is System.Collections.Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                // For an asset not yet saved: every id comes from the Hashtable and goes through
                // Conversion.C.Int, so it is embedded as a number. Each subselect turns one chosen
                // id into that record's code. The category is left joined, so an unknown CatID
                // still returns the company row; psoverride is then NULL and IF picks the company
                // prefix and suffix, exactly as when psoverride is 0.
                if ((Conversion.C.Str(ht["Type"])) == "NewAssetCode")
                {
                    string strsql = "SELECT AutoAsset,width,prefillwithzero,startnumberwith,categorynumber,\r\n                        if(psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, \r\n                        if(psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,\r\n                        (select blockcode from tbl_block where block_pid=" + Conversion.C.Int(ht["BlockID"]) + ") as BLOCK_CODE,\r\n                        assetcategorycode as CATEGORY_CODE,\r\n                        (select locationcode from tbl_location where location_pid=" + Conversion.C.Int(ht["LocID"]) + ") as LOCATION_CODE,\r\n                        (select costcentercode from tbl_costcenter where costcenter_pid=" + Conversion.C.Int(ht["CostID"]) + ") as COSTCENTER_CODE,\r\n                        (select custodiancode from tbl_custodian where custodian_pid=" + Conversion.C.Int(ht["CustID"]) + ") as CUSTODIAN_CODE,\r\n                        (select departmentcode from tbl_department where department_pid=" + Conversion.C.Int(ht["DeptID"]) + ") as DEPARTMENT_CODE,\r\n                        (select subcat.assetcategorycode from tbl_assetcategory subcat where subcat.assetcategory_pid=" + Conversion.C.Int(ht["SubCatID"]) + ") as SUBCATEGORY_CODE,\r\n                        (select tbl_assetgroup.groupcode from tbl_assetgroup where assetgroup_pid=" + Conversion.C.Int(ht["GroupID"]) + ") as GROUP_CODE\r\n                        FROM tbl_company left join tbl_assetcategory on company_pid=company_fid and assetcategory_pid = " + Conversion.C.Int(ht["CatID"]) + " where   company_pid = " + Users.CompanyId;                    
                    uni = "0021";
                    dt = dtr.ExecuteDataTable(strsql, out dtr.Err);
                }
                else if ((Conversion.C.Str(ht["Type"])) == "AssetCode")
                {
                    // code settings of a newly imported asset: its row in tbl_assets exists, its details not yet
                    FieldNames.AssetDetails oAD = (FieldNames.AssetDetails)ht["Class"];
                    // Subcategory and group are found by name within the company, and limit 1
                    // keeps the first match. The other codes come from the foreign keys on the
                    // tbl_assets row, so an asset_pid outside the current company returns no rows.
                    string strsql = @"SELECT AutoAsset,width,prefillwithzero,startnumberwith,tbl_assetcategory.categorynumber,tbl_assetcategory.assetcategory_pid,
                        if(tbl_assetcategory.psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain,
                        if(tbl_assetcategory.psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,
                        blockcode as BLOCK_CODE,tbl_assetcategory.assetcategorycode as CATEGORY_CODE,
                        (select subcat.assetcategorycode from tbl_assetcategory subcat where subcat.assetcategoryname=@subcategory and subcat.company_fid=@company limit 1) as SUBCATEGORY_CODE,
                        (select groupcode from tbl_assetgroup where groupname=@group and tbl_assetgroup.company_fid=@company limit 1) as GROUP_CODE,
                        locationcode as LOCATION_CODE, costcentercode as COSTCENTER_CODE,
                        custodiancode as CUSTODIAN_CODE,departmentcode as DEPARTMENT_CODE
                        FROM tbl_company join tbl_assets on company_pid=tbl_assets.company_fid
                        left join tbl_block on block_pid=block_fid
                        left join tbl_assetcategory on tbl_assetcategory.assetcategory_pid=assetcategory_fid
                        left join tbl_location on location_pid=location_fid
                        left join tbl_costcenter on costcenter_pid=costcenter_fid
                        left join tbl_custodian on custodian_pid=custodian_fid
                        left join tbl_department on department_pid=department_fid
                        where asset_pid=@asset and company_pid=@company";
                    uni = "0021";
                    // Parameters follow the SQL as alternating name and value arguments.
                    dt = dtr.ParamaterizedGetTable(strsql, out dtr.Err, "@subcategory", oAD.SubcategoryName, "@group", oAD.AssetGroupName, "@asset", oAD.Asset_Fid, "@company", Users.CompanyId);
                }

            }
            else
            {
                // String form is split on '|'; wts[0] picks the query, and a string with fewer
                // fields than a branch reads throws when indexed.
                string wt = o.ToString();
                string[] wts = wt.Split('|');

                if (wts[0] == "AssetCode")
                {
                    // Same columns as the Hashtable "AssetCode" query but taken from a saved
                    // detail row, e.g. "AssetCode|15" reads assetdetail_pid 15; subcategory and
                    // group are joined by their ids here. The inner join to tbl_assetdetails means
                    // a detail with no asset row returns nothing.
                    string strsql = "SELECT AutoAsset,width,prefillwithzero,startnumberwith,tbl_assetcategory.categorynumber,assetcategory_fid,\r\n                        if(tbl_assetcategory.psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, \r\n                        if(tbl_assetcategory.psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,\r\n                        blockcode as BLOCK_CODE,tbl_assetcategory.assetcategorycode as CATEGORY_CODE,subcat.assetcategorycode as SUBCATEGORY_CODE,\r\n                        groupcode as GROUP_CODE, locationcode as LOCATION_CODE, costcentercode as COSTCENTER_CODE,\r\n                        custodiancode as CUSTODIAN_CODE,departmentcode as DEPARTMENT_CODE\r\n                        FROM tbl_company join tbl_assets on company_pid=tbl_assets.company_fid \r\n                        join tbl_assetdetails on asset_pid=tbl_assetdetails.asset_fid\r\n                        left join tbl_block on block_pid=block_fid\r\n                        left join tbl_assetcategory on tbl_assetcategory.assetcategory_pid=assetcategory_fid\r\n                        left join tbl_assetcategory subcat on subcat.assetcategory_pid=subcategory_fid\r\n                        left join tbl_assetgroup  on tbl_assetgroup.assetgroup_pid=assetgroup_fid\r\n                        left join tbl_location on location_pid=location_fid\r\n                        left join tbl_costcenter on costcenter_pid=costcenter_fid\r\n                        left join tbl_custodian on custodian_pid=custodian_fid\r\n                        left join tbl_department on department_pid=department_fid\r\n                        where  assetdetail_pid = " + Conversion.C.Int(wts[1]) + " and company_pid = " + Users.CompanyId;
                    uni = "0021";
                    dt = dtr.ExecuteDataTable(strsql, out dtr.Err);
                }
                else if (wts[0] == "MainCode")
                {
                    string strsql;
                    // Expected form is "MainCode|x|prefix|suffix|categoryId"; this branch does not
                    // read wts[1]. Prefix and suffix are escaped because they sit inside quoted
                    // literals.
                    string prefix = MySql.Data.MySqlClient.MySqlHelper.EscapeString(wts[2]);
                    string suffix = MySql.Data.MySqlClient.MySqlHelper.EscapeString(wts[3]);
                    if (Users.EnableWorkFlow)
                    {
                        // With workflow enabled, codes in tbl_assetdetailstemp are counted as
                        // well, so the maximum covers both tables. Each code matching
                        // prefix%suffix has every prefix and suffix occurrence removed and is cast
                        // to unsigned: prefix "AB", suffix "-Z", code "AB0042-Z" gives 42. With no
                        // match, code comes back NULL.
                        strsql = "select max(cast(replace(replace(assetcodenodate,'" + prefix + "',''),'" + suffix + "','')as unsigned)) as code from (select assetcodenodate from tbl_assetdetails join tbl_Assets on tbl_assetdetails.asset_fid=asset_pid where tbl_assetdetails.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '" + prefix + "%" + suffix + "' union  select assetcodenodate from tbl_assetdetailstemp join tbl_Assets on tbl_assetdetailstemp.asset_fid=asset_pid where tbl_assetdetailstemp.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '" + prefix + "%" + suffix + "') as tbl";
                    }
                    else
                    {
                        strsql = "select max(cast(replace(replace(assetcodenodate,'" + prefix + "',''),'" + suffix + "','')as unsigned)) as code from tbl_assetdetails join tbl_Assets on tbl_assetdetails.asset_fid=asset_pid where tbl_assetdetails.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '" + prefix + "%" + suffix + "'";
                    }
                    uni = "0022";
                    // #CAT# appears once per subquery, and Replace changes every occurrence:
                    // wts[4]="7" adds " and assetcategory_fid=7", while 0 or a non-number removes
                    // the placeholder so all categories count.
                    if (Conversion.C.Int(wts[4]) > 0)
                    {
                        strsql = strsql.Replace("#CAT#", " and assetcategory_fid=" + Conversion.C.Int(wts[4]));
                    }
                    else { strsql = strsql.Replace("#CAT#", ""); }
                    dt = dtr.ExecuteDataTable(strsql, out dtr.Err);
                }
                else if (wts[0] == "AssetDetailCode")
                {
                    // Returns every column of the four joined tables plus prefixmain and
                    // suffixmain. The comma joins are inner joins, so a detail whose asset or
                    // category is missing returns no row. wts[1] is escaped and quoted, not
                    // converted to a number.
                    string strsql = "SELECT *, if(psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, if(psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain FROM tbl_assetcategory,tbl_company,tbl_assets,tbl_assetdetails where tbl_assetcategory.company_fid=company_pid and assetcategory_pid=assetcategory_fid and asset_pid = asset_fid and assetdetail_pid = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(wts[1]) + "' and tbl_assetcategory.company_fid = " + Users.CompanyId;
                    uni = "0023";
                    dt = dtr.ExecuteDataTable(strsql, out dtr.Err);
                }
            }
            return dt;
        }

        /// <summary>
        /// Only the first '|' field is used as the code, so any text after a '|' is dropped before
        /// the lookup in the current company.
        /// </summary>
        public override object SelectObject(object o)
        {
            string wt = o.ToString();
            string[] wts = wt.Split('|');
            object ob = "";
            string strsql = "select assetdetail_pid from tbl_assetdetails where assetcode='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(wts[0]) + "' and company_fid='" + Users.CompanyId + "'";
            ob = dtr.GetExecuteScalar(strsql, out dtr.Err);
            return ob;
        }
       
    }
}
