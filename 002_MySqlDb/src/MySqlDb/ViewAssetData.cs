/*
 * Queries and deletes asset master records in MySQL. SelectData takes pipe-separated text and
 * returns one of two results. The first is one asset's change history with old and new names
 * resolved. The second is the current company's asset list limited to the user's locations,
 * optionally narrowed by an extra condition, a retro exclusion and a keyword search. DeleteData
 * removes an asset only when no asset detail refers to it.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Data;
using System.Xml.Xsl;
using Conversion;
using MsSqlDb;
using DAL;

namespace MySqlDb
{
    public class ViewAssetData : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";
        public ViewAssetData()
            : base()
        {
        }

        /// <summary>
        /// Turns one search word into a quoted SQL literal. If the word is already wrapped in
        /// quotes, it is trimmed, the outer quotes are stripped and inner doubled quotes are
        /// undone; then backslashes and quotes are escaped. For example, 'ab''c' and ab'c both
        /// become 'ab''c'. No % wildcards are added, so a partial match needs them in the word
        /// itself.
        /// </summary>
        private static string LikeLiteral(string word)
        {
            string v = word.Trim();
            if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
            {
                v = v.Substring(1, v.Length - 2).Replace("''", "'");
            }
            return "'" + v.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        public override DataTable SelectData(Object o)
        {
            string s = C.Str(o);
            string sqlCmd = "";

            if (s.Contains("History"))
            {
                // History requests take the form History|id. Only entries of type C with that
                // type_id in the current company are returned, ordered by key, with changedate
                // formatted as dd-mm-yyyy.
                string[] str = s.Split('|');
                sqlCmd = @"SELECT AssetHistory_pid,DATE_FORMAT(changedate,'%d-%m-%Y') as changedate,
                            (select locationname from tbl_location where location_pid=newlocation_fid)as newlocation,
                            (select locationname from tbl_location where location_pid=oldlocation_fid)as oldlococation,
                            (SELECT departmentname FROM tbl_department where department_pid=newdepartment_fid)as newdepartment,
                            (SELECT departmentname FROM tbl_department where department_pid=olddepartment_fid)as olddepartment,
                            (SELECT custodianname FROM tbl_custodian where custodian_pid=newcustodian_fid)as newcustodian,
                            (SELECT custodianname FROM tbl_custodian where custodian_pid=oldcustodian_fid)as oldcustodian,
                            (SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=newcostcenter_fid)as newcostcenter,
                            (SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=oldcostcenter_fid)as oldcostcenter,
                            (SELECT blockname FROM tbl_block WHERE block_pid=newblock_fid)as newblockname, 
                            (SELECT blockname FROM tbl_block WHERE block_pid=oldblock_fid)as oldblockname,
                            (SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=newassetcategory_fid)as newassetcategoryname, 
                            (SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=oldassetcategory_fid)as oldassetcategoryname,
                            (SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=newassetuser_fid)as newassetusername, 
                            (SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=oldassetuser_fid)as oldassetusername  
                            FROM tbl_assethistory  where type_id="
                    + C.Int(str[1]) + " and type = 'C' and company_fid='" + Users.CompanyId + "'  order by assethistory_pid ";
            }
            else
            {
                // Other requests need at least four parts: an extra condition or 0, a search flag,
                // semicolon-separated search words and a mode. A fifth part holding an rcm id is
                // required when the mode is Retro.
                string[] Param = s.Split('|');
                bool Type = C.Bool(Param[1]);
                string str = Param[2];
                uni = "1181";
                // Without an extra condition or search, the list uses inner joins only. Otherwise
                // the details, book2 cost and voucher tables are left-joined because the search
                // clause reads their columns, and these joins can repeat an asset once per
                // matching detail or voucher row.
                if (Param[0] == "0" && !Type)
                {
                    sqlCmd = @"select (SELECT COUNT(assetdetail_pid) AS assetdetailcount FROM tbl_assetdetails WHERE asset_fid=asset_pid) AS assetcount,

                            asset_pid,assetdescription,blockname,assetcategoryname,locationname,costcentername,custodianname,departmentname  from tbl_assets  join tbl_block on block_pid=block_fid  join tbl_assetcategory on assetcategory_pid=assetcategory_fid join  tbl_location on location_pid=location_fid  join tbl_costcenter on costcenter_pid =costcenter_fid join tbl_custodian on custodian_pid=custodian_fid join tbl_department on department_pid=department_fid     where   location_fid in (" + Users.Locations + ") and tbl_assets.company_fid=" + Users.CompanyId;
                }
                else
                {
                    sqlCmd = @"select (SELECT COUNT(assetdetail_pid) AS assetdetailcount FROM tbl_assetdetails WHERE asset_fid=asset_pid) AS assetcount,

                            asset_pid,assetdescription,blockname,assetcategoryname,locationname,costcentername,custodianname,departmentname  from tbl_assets left join tbl_assetdetails on asset_pid=asset_fid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' join tbl_block on block_pid=block_fid join tbl_assetcategory on assetcategory_pid=assetcategory_fid join  tbl_location on location_pid=location_fid  join tbl_costcenter on costcenter_pid =costcenter_fid join tbl_custodian on custodian_pid=custodian_fid join tbl_department on department_pid=department_fid  left join tbl_assetvouchers on tbl_assetvouchers.assetdetail_fid= assetdetail_pid   where   location_fid in (" + Users.Locations + ") and tbl_assets.company_fid=" + Users.CompanyId;
                }
                if (Param[0] != "0")
                {
                    // The extra condition is appended as given, so it must begin with its own
                    // connective, such as and.
                    sqlCmd = sqlCmd + Param[0];
                }
                if (Param[3] == "Retro")
                {
                    // Assets already listed in the retro change details for that rcm id are left
                    // out.
                    sqlCmd = sqlCmd + " and asset_pid not in (select entityid from tbl_retrochangedetails where rcm_fid=" +
                   C.Int(Param[4]) + ") ";
                }
                string clause = "";
                if (Type)
                {
                    string[] Words = str.Split(';');
                    for (int i = 0; i < Words.GetLength(0); i++)
                    {
                        if (Words[i] != "")
                        {
                            string word = LikeLiteral(Words[i]);
                            clause = clause + "  (tbl_assets.assetdescription like " + word + " or tbl_assetdetails.assetdetaildescription like " + word + " or tbl_assetdetails.assetcode like  " + word + " or tbl_assetdetails.assetcode1 like  " + word + " or tbl_assetcost.cost like  " + word + " or tbl_assetvouchers.voucherno like  " + word + " or tbl_assetdetails.barcode like " + word + ") ";

                            // or is added only when a later non-empty word exists. A text like
                            // pump;;motor therefore yields (... pump ...) or (... motor ...) with
                            // no dangling or.
                            if (Array.FindIndex(Words, i + 1, s => s != "") >= 0)
                            {
                                clause = clause + " or ";
                            }
                        }

                    }
                }
                if (clause != "")
                {
                    sqlCmd = sqlCmd + " and (" + clause + ")";
                }
                // Grouping by asset_pid is added exactly when the left-joined query was built,
                // collapsing its repeated rows to one per asset.
                if (Param[0] != "0" || Type)
                {
                    sqlCmd = sqlCmd + " group by asset_pid order by assetdescription";
                }
            }
            return dtr.ExecuteDataTable(sqlCmd, out dtr.Err);

        }
        public override int DeleteData(Object o)
        {
            FieldNames.Assets Asset = (FieldNames.Assets)o;
            uni = "1185";
            // An asset that still has detail rows is not deleted; message type 2 is shown and 0 is
            // returned.
            string s = "select asset_fid from tbl_assetdetails where asset_fid = " + Asset.Asset_Pid;
            if (dtr.checkloginexist(s, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete asset, it is in use.", dtr.Err);
                return 0;
            }
            uni = "1186";
            string sqlCmd = "delete from tbl_assets where asset_pid = " + Asset.Asset_Pid;
            int d = dtr.UpdateDB(sqlCmd, out dtr.Err);
            if (d > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return d;
        }

    }
}
