/*
 * Reads and deletes asset records through an MSDataTier instance, limited to the company in
 * Users.CompanyId. SelectData reads a pipe-separated search string. A string containing History
 * lists the change history for one asset id. Any other string lists assets with their detail
 * counts within the user's locations, optionally filtered by a text match. DeleteData refuses to
 * remove an asset that still has detail rows. The field uni holds a code that goes into the error
 * detail passed to DisplayMessage.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using DAL;
using MsSqlDb;
using C = Conversion.C;

namespace MsSqlDb
{
    public class ViewAssetData : FamsData
    {
        MSDataTier dtr = new MSDataTier();
        string uni = "";
        public ViewAssetData()
        {
        }
        public override DataTable SelectData(object o)
        {
            string searchitem = C.Str(o);
            string sql = "";
            // grid clicked history
            if (searchitem.Contains("History")) {
                // The second pipe-separated part becomes the type_id. For "History|42", the query
                // returns tbl_assethistory rows with type_id 42, type 'A' and the user's company,
                // ordered by change date, with each old and new id replaced by its name.
                string[] searchstr = searchitem.Split('|');
                sql = "SELECT convert(varchar,changedate,105) as changedate ,(select locationname from tbl_location where location_pid=newlocation_fid)as newlocation,(select locationname from tbl_location where location_pid=oldlocation_fid)as oldlococation,(SELECT departmentname FROM tbl_department where department_pid=newdepartment_fid)as newdepartment,(SELECT departmentname FROM tbl_department where department_pid=olddepartment_fid)as olddepartment,(SELECT custodianname FROM tbl_custodian where custodian_pid=newcustodian_fid)as newcustodian,(SELECT custodianname FROM tbl_custodian where custodian_pid=oldcustodian_fid)as oldcustodian,(SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=newcostcenter_fid)as newcostcenter,(SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=oldcostcenter_fid)as oldcostcenter,(SELECT blockname FROM tbl_block WHERE block_pid=newblock_fid)as newblockname, (SELECT blockname FROM tbl_block WHERE block_pid=oldblock_fid)as oldblockname,(SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=newassetcategory_fid)as newassetcategoryname, (SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=oldassetcategory_fid)as oldassetcategoryname  FROM tbl_assethistory  where type_id=" + searchstr[1] + " and type = 'A' and company_fid='" + Users.CompanyId + "'  order by changedate";
            }
            else {
                // search
                string[] searchstr = searchitem.Split('|');
                uni = "1181";
                // Each asset row counts its tbl_assetdetails rows through a correlated subquery.
                // The left join keeps assets that have no details, and the group by added later
                // folds the joined detail rows back into one row per asset.
                sql = "select (select Count(assetdetail_pid) as assetdetailcount from tbl_assetdetails where asset_fid=asset_pid) as assetcount,assetdescription,blockname,assetcategoryname,locationname,costcentername,custodianname,asset_pid,departmentname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid  join tbl_block on block_pid=block_fid join tbl_assetcategory on assetcategory_pid=assetcategory_fid join  tbl_location on location_pid=location_fid   join tbl_costcenter on costcenter_pid =costcenter_fid join tbl_custodian on custodian_pid=custodian_fid join tbl_department on department_pid=department_fid    where  location_fid in  (" + Users.Locations + ") and  tbl_assets.company_fid=" + Users.CompanyId;
                if (searchitem != "0")
                    sql = sql + searchitem;
                // This branch needs at least three pipe-separated parts, or indexing throws. The
                // second part goes through C.Bool as the text-mode flag, and the third part is the
                // search term.
                bool isTextViewMode = C.Bool(searchstr[1]);
                string searchBy = searchstr[2];
                if (isTextViewMode) // Search By Text
                {
                    // searchBy is placed straight after like with no quotes added, so it must
                    // already be a complete SQL literal such as '%pump%'. It is matched against
                    // the asset description, the detail description, both asset codes and the
                    // barcode.
                    sql = sql + " and (tbl_assets.assetdescription like " + searchBy + " or tbl_assetdetails.assetdetaildescription like " + searchBy + " or tbl_assetdetails.assetcode like  " + searchBy + " or tbl_assetdetails.assetcode1 like  " + searchBy + " or tbl_assetdetails.barcode like " + searchBy + ") ";
                }
                sql = sql + " group by asset_pid,assetdescription,blockname,assetcategoryname,locationname,costcentername,custodianname,departmentname order by assetdescription";
                
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }

        /// <summary>
        /// o must be a FieldNames.Assets. When dtr.checkloginexist returns true for the detail
        /// query, a message is shown and 0 is returned without deleting anything.
        /// </summary>
        public override int DeleteData(object o)
        {
            FieldNames.Assets asset = (FieldNames.Assets)o;
            uni = "1185";
            string sql = "select asset_fid from tbl_assetdetails where asset_fid = " + asset.Asset_Pid;
            if (dtr.checkloginexist(sql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete asset, it is in use.", dtr.Err);
                return 0;
            }
            uni = "1186";
            sql = "delete from tbl_assets where asset_pid = " + asset.Asset_Pid;
            // The count from UpdateDB decides the message. Above zero shows the success text with
            // 1. Otherwise 0 is passed with a detail built as M, Users.GPName, D, uni and dtr.Err,
            // so the code part reads D1186.
            int retVal = dtr.UpdateDB(sql, out dtr.Err);
            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);                
            }
            return retVal;
        }
    }
}
