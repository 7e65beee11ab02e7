/*
 * Loads asset-code data from MySQL for the current company (Users.CompanyId). SelectData picks one
 * of three queries from the shape of its argument: a Hashtable whose "Type" is "AssetCode" fetches
 * the parts used to build one asset's code, while a '|'-separated string starting with "MainCode"
 * or "AssetDetailCode" fetches the highest number already used or one asset-detail row.
 * SelectObject maps an asset code to its detail id. Each query runs through the shared DataTier,
 * which reports errors through its Err field.
 */
using System;
using System.Web;
using MySql.Data.MySqlClient;
using DAL;
using System.Data;
using System.Collections;
using FieldNames;

namespace MySqlDb
{
    public class AssetCode:FamsData
    {
        DataTier dtr = new DataTier();
         string uni = "";
        DataTable dt;
        /// <summary>
        /// The result goes into the dt field, so an argument that matches no branch returns the
        /// table from the previous call, or null on a new instance.
        /// </summary>
        public override DataTable  SelectData(object o)
        {
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                FieldNames.AssetDetails oAD = (FieldNames.AssetDetails)ht["Class"];
                // The Hashtable must carry an AssetDetails under "Class"; its subcategory and
                // group names are looked up by name, limited to one row, so duplicate names give
                // whichever row MySQL returns first.
                if (Conversion.C.Str(ht["Type"]) == "AssetCode")
                {
                    uni = "0021";
                    // prefixmain and suffixmain take the category's prefix and suffix when its
                    // psoverride flag is set, otherwise the company's. Left joins keep the asset
                    // row even when block, location or other links are missing, leaving those
                    // codes null.
                    String query = @"SELECT AutoAsset,width,prefillwithzero,startnumberwith,tbl_assetcategory.categorynumber,tbl_assetcategory.assetcategory_pid,
                        if(tbl_assetcategory.psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, 
                        if(tbl_assetcategory.psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain,
                        blockcode as BLOCK_CODE,tbl_assetcategory.assetcategorycode as CATEGORY_CODE,
                        (select assetcategorycode from tbl_assetcategory as subcat where subcat.assetcategoryname='" +MySqlHelper.EscapeString(oAD.SubcategoryName)+"' and subcat.company_fid="+Users.CompanyId+@" limit 1) as SUBCATEGORY_CODE,
                        (select groupcode from tbl_assetgroup as grptbl where grptbl.groupname='" + MySqlHelper.EscapeString(oAD.AssetGroupName) + "' and grptbl.company_fid=" + Users.CompanyId + @" limit 1) as GROUP_CODE,
                        locationcode as LOCATION_CODE, costcentercode as COSTCENTER_CODE,
                        custodiancode as CUSTODIAN_CODE,departmentcode as DEPARTMENT_CODE
                        FROM tbl_company join tbl_assets on company_pid=tbl_assets.company_fid 
                        left join tbl_block on block_pid=block_fid
                        left join tbl_assetcategory on tbl_assetcategory.assetcategory_pid=assetcategory_fid                      
                        left join tbl_location on location_pid=location_fid
                        left join tbl_costcenter on costcenter_pid=costcenter_fid
                        left join tbl_custodian on custodian_pid=custodian_fid
                        left join tbl_department on department_pid=department_fid
                        where  asset_pid ="+oAD.Asset_Fid+" and company_pid = "+Users.CompanyId+"";
                    dt = dtr.ExecuteDataTable(query, out dtr.Err);
                }
            }
            else
            {
                String mainparam = o.ToString();
                String []param = mainparam.Split('|');
                if (param[0] == "MainCode")
                {
                    String prefix = MySqlHelper.EscapeString(param[2]);
                    String suffix = MySqlHelper.EscapeString(param[3]);
                    // The string is read as MainCode|?|prefix|suffix|category. For prefix "AB" and
                    // suffix "Z", the code "AB0042Z" matches the LIKE pattern, loses both parts
                    // and casts to 42, and the query returns the largest such number.
                    String query = "select max(cast(replace(replace(assetcodenodate,'" + prefix +"',''),'"+suffix+"','')as unsigned)) as code from tbl_assetdetails join tbl_assets on asset_pid=asset_fid where tbl_assetdetails.company_fid = " + Users.CompanyId + " #CAT# and assetcodenodate like '"+prefix+"%"+suffix+"'";
                   
                    // A category id of zero or less drops the #CAT# filter, so codes in all
                    // categories are searched.
                    if (Conversion.C.Int(param[4]) > 0)
                    {
                        query = query.Replace("#CAT#", " and assetcategory_fid=" + Conversion.C.Int(param[4])+"");
                    }
                    else
                    {
                        query = query.Replace("#CAT#", "");
                    }
                    uni = "0022";

                    dt = dtr.ExecuteDataTable(query, out dtr.Err);
                }
                else if (param[0] == "AssetDetailCode")
                {
                    String query = @"SELECT *, if(psoverride, tbl_assetcategory.prefix, tbl_company.prefix) as prefixmain, if(psoverride, tbl_assetcategory.suffix, tbl_company.suffix) as suffixmain FROM tbl_assetcategory,tbl_company,tbl_assets,tbl_assetdetails where tbl_assetcategory.company_fid=company_pid and assetcategory_pid=assetcategory_fid and asset_pid = asset_fid and assetdetail_pid = '" + MySqlHelper.EscapeString(param[1]) + "' and tbl_assetcategory.company_fid = "+Users.CompanyId+"";
                    uni = "0023";

                    dt = dtr.ExecuteDataTable(query, out dtr.Err);

               }
            }
            return dt;
        }

        public override object SelectObject(object o)
        {
                String param = o.ToString();
                String[] pa = param.Split('|');
                    // Only the part before the first '|' is used as the code; the scalar is null
                    // when no detail row matches.
                    String query = "select assetdetail_pid from tbl_assetdetails where assetcode='" + MySqlHelper.EscapeString(pa[0]) + "' and company_fid='"+Users.CompanyId+"'";
                    return dtr.GetExecuteScalar(query, out dtr.Err);
                
        }
        public AssetCode()
        {
            
        }

    }
}
