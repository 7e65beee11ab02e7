/*
 * Backs asset relocation. SelectData builds queries that find assets that can still be added to a
 * relocation, list assets at a location, or list a relocation's existing lines with old and new
 * names resolved. InsertData writes the relocation lines, and only if that succeeds moves each
 * asset detail and its child rows to the new asset and user. DeleteData reverses one line: it
 * restores the stored old asset and user, then deletes the line. The three methods share one
 * DataTier, whose Err field carries the last error. They also share the uni step code, which goes
 * into the error detail passed to DisplayMessage.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections;
using DAL;
using System.Web.UI.WebControls;

namespace MySqlDb
{
    public class AssetRelocationDetails:FamsData
    {
        /// <summary>
        /// Shared by all methods of the instance, so Err holds the error of whichever call ran
        /// last.
        /// </summary>
        DataTier dtr = new DataTier();
        string uni = "";
        public AssetRelocationDetails()
        {

        }

        public override DataTable SelectData(object o)
        {
            DataTable dt = new DataTable();
            string query = "";
            // If the argument is an empty string, this two-element array of nulls is kept, no
            // branch matches, and query stays empty.
            string[] update = new string[2];
            if (o.ToString() != "")
            {
                update = o.ToString().Split('|');
            }


            if (update[0] == "defaultquery")
            {
                uni = "0241";
                // update[1] is the relocation id. An asset detail is offered only if all of these
                // hold: it is not already on this relocation; it was not discarded or sold on or
                // before this relocation's date; it is not on any relocation dated on or after
                // that date; it sits in one of Users.Locations; and its type is not 'dependent' or
                // 'other'. It must also have no outstanding EPCG obligation. For example, an
                // obligation of 100 with 60 exported leaves 40, so the asset is excluded, while
                // 100 exported leaves 0 and passes. Cost comes from book 'book2'.
                query = "select *  from tbl_assets "
                        + " join tbl_assetdetails on asset_pid=asset_fid "
                        + " join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and book_fid='book2' "
                        + " left join tbl_epcg on assetdetail_pid=tbl_epcg.assetdetail_fid "
                        + "  left join tbl_location on location_pid = location_fid"
                        + "  where tbl_assets.company_fid = "+ Users.CompanyId +" and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocationdetails where assetrelocation_fid = '" + MySqlHelper.EscapeString(update[1]) + "') "
                        + " and  assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and  "
                        + " assetdiscarddate <= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + MySqlHelper.EscapeString(update[1]) + "')) "
                        + " and  assetdetail_pid not in (select assetdetail_fid from tbl_assetsale   "
                        + " ,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetrelocationdate "
                        + " from tbl_assetrelocation where assetrelocation_pid='" + MySqlHelper.EscapeString(update[1]) + "')) "
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocation "
                        + "  ,tbl_assetrelocationdetails where assetrelocation_fid = assetrelocation_pid "
                        + " and assetrelocationdate >= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + MySqlHelper.EscapeString(update[1]) + "'))  "
                        + " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) "
                        + " and assettype_fid not in('dependent','other') "
                        + " and 0 >=ifnull((select ifnull(totalobligation,0)-ifnull(sum(amount),0) from tbl_epcgexportdetails where tbl_epcgexportdetails.assetdetail_fid=assetdetail_pid),0) ";

                // update[3] turns keyword search on, and update[4] holds the keywords separated by
                // ';'.
                bool search = Conversion.C.Bool(update[3]);
                string keywords = update[4];
                string condition = "";
                if (search)
                {
                    string[] words = keywords.Split(';');
                    // Each non-empty keyword becomes one bracketed group that tests six columns,
                    // and the groups are joined with "or". The keyword text is placed straight
                    // after "like", so it must already be an SQL literal such as '%pump%'. Two
                    // keywords, for example, give "(... like '%pump%' ...) or (... like '%A12%'
                    // ...)".
                    for (int i = 0; i < words.GetLength(0); i++)
                    {
                        if (words[i] != "")
                        {
                            if (condition != "")
                                condition += " or ";
                            condition = condition + "  (tbl_assets.assetdescription like " + words[i]
                                + " or tbl_assetdetails.assetdetaildescription like " + words[i]
                                + " or tbl_assetdetails.assetcode like  " + words[i]
                                + " or tbl_assetdetails.assetcode1 like  " + words[i]
                                + " or tbl_assetcost.cost like  " + words[i]
                                + " or tbl_assetdetails.barcode like " + words[i] + ") ";
                        }
                    }
                }
                if (condition != "")
                    query = query + " and (" + condition + ")";
                // "0" means no restriction. Any other value is placed inside IN( ) as written, so
                // it must be a comma-separated list of asset detail ids.
                if (update[2] != "0")
                    query = query + " and assetdetail_pid in (" + update[2] + ")";
                query += " order by assetdescription,assetdetaildescription";
            }
            else if (update[0] == "filter")
            {
                uni = "0242";
                // Uses the same eligibility rules as defaultquery. update[2] is inserted as raw
                // SQL between the conditions, so it must be empty or a fragment that begins with a
                // conjunction, such as " and assetcode like 'X%'".
                query = "select *  from tbl_assets "
                        + " join tbl_assetdetails on asset_pid=asset_fid join tbl_assetcost on assetdetail_pid=tbl_assetcost.assetdetail_fid and book_fid='book2' "
                        + " left join tbl_epcg on assetdetail_pid=tbl_epcg.assetdetail_fid "
                        + " left join tbl_location on location_pid = location_fid "
                        + " where tbl_assets.company_fid = '" + Users.CompanyId + "'"
                        + "and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocationdetails where assetrelocation_fid = '" + MySqlHelper.EscapeString(update[1]) + "') "
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and  "
                        + " assetdiscarddate <= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + MySqlHelper.EscapeString(update[1]) + "')) "
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale   "
                        + " ,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetrelocationdate "
                        + " from tbl_assetrelocation where assetrelocation_pid='" + MySqlHelper.EscapeString(update[1]) + "')) "
                        + " and assetdetail_pid not in (select assetdetail_fid from tbl_assetrelocation ,tbl_assetrelocationdetails "
                        + " where assetrelocation_fid = assetrelocation_pid "
                        + " and assetrelocationdate >= (select assetrelocationdate from tbl_assetrelocation where assetrelocation_pid='" + MySqlHelper.EscapeString(update[1]) + "'))  "
                        + update[2].ToString()
                        + "   and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) "
                        + " and assettype_fid not in('dependent','other') "
                        + "and 0 >=ifnull((select ifnull(totalobligation,0)-ifnull(sum(amount),0) from tbl_epcgexportdetails where tbl_epcgexportdetails.assetdetail_fid=assetdetail_pid),0) order by assetdescription,assetdetaildescription";
            }
            else if (update[0] == "loadddl")
            {
                uni = "0243";
                // update[1] is a location id. The query returns that location's assets within the
                // company.
                query = "select * from tbl_assets where location_fid='" + MySqlHelper.EscapeString(update[1]) + "' and company_fid='" + Users.CompanyId + "'";
            }
            else if (update[0] == "bindinter")
            {
                uni = "0244";
                // Lists the lines of relocation update[1]. Correlated subqueries turn each old and
                // new location, cost center, custodian, department and user id into its name, and
                // a NULL id gives a NULL name.
                query = "SELECT assetrelocationdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,oldlocation_fid,"
                      + " oldcostcenter_fid, oldcustodian_fid, olddepartment_fid, oldassetuser_fid, newlocation_fid, newcostcenter_fid,"
                      + " newcustodian_fid, newdepartment_fid, newassetuser_fid,(select locationname from tbl_location where location_pid=newlocation_fid)as newlocation,(select locationname from tbl_location where location_pid=oldlocation_fid)as oldlococation," 
                      + "(SELECT departmentname FROM tbl_department where department_pid=newdepartment_fid)as newdepartment,(SELECT departmentname FROM tbl_department where department_pid=olddepartment_fid)as olddepartment,(SELECT custodianname FROM tbl_custodian where custodian_pid=newcustodian_fid)as newcustodian,(SELECT custodianname FROM tbl_custodian where custodian_pid=oldcustodian_fid)as oldcustodian,(SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=newcostcenter_fid)as newcostcenter,(SELECT costcentername FROM tbl_costcenter WHERE costcenter_pid=oldcostcenter_fid)as oldcostcenter,(SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=newassetuser_fid)as newassetuser, "
                      + "(SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=oldassetuser_fid)as oldassetuser " 
                     + " FROM tbl_assetrelocationdetails,tbl_assetdetails where assetdetail_fid=assetdetail_pid and tbl_assetrelocationdetails.company_fid='" + Users.CompanyId + "' and assetrelocation_fid='" + MySqlHelper.EscapeString(update[1]) + "' "
                     + " order by assetdetaildescription;";
            }
            // Every branch shares this single execution, and any error text lands in dtr.Err.
            dt = dtr.ExecuteDataTable(query, out dtr.Err);
            return dt;
        }
        public override int InsertData(object o)
        {
            // Expects two keys: "AssetRelocation", holding an array of relocation lines, and
            // "Assetid", holding the asset that the details move to.
            Hashtable hashTable = (Hashtable)o;

            FieldNames.AssetRelocationDetails[] arel = (FieldNames.AssetRelocationDetails[])hashTable["AssetRelocation"];

            string assetid = (string)hashTable["Assetid"];

            string query = "";
            string reptQuery = "";
            uni = "0245+";
            // Builds two batches of statements, each ending in ';'. The first has one insert per
            // line and the second has one update per line. Each update moves the detail, and every
            // row whose parentid is that detail, to assetid and the line's new user.
            for (int i = 0; i < arel.Length; i++)
            {
                query = query + "insert into tbl_assetrelocationdetails(assetrelocation_fid,assetdetail_fid,oldlocation_fid,oldcostcenter_fid,oldcustodian_fid,olddepartment_fid,oldassetuser_fid,newlocation_fid,newcostcenter_fid "
                     + " ,newcustodian_fid,newdepartment_fid,newassetuser_fid,oldasset_fid,newasset_fid,company_fid) values("
                    + arel[i].AssetRelocation_Fid + "," + arel[i].AssetDetail_Fid + "," + arel[i].OldLocation_Fid + "," + arel[i].OldCostCenter_Fid
                    + "," + arel[i].OldCustodian_Fid + "," + arel[i].OldDepartment_Fid + "," + arel[i].OldAssetUser_Fid + "," + arel[i].NewLocation_Fid + ","
                    + arel[i].NewCostCenter_Fid + "," + arel[i].NewCustodian_Fid + "," + arel[i].NewDepartment_Fid + "," + arel[i].NewAssetUser_Fid + "," + arel[i].Oldasset_fid
                    + "," + arel[i].Newasset_Fid + "," + Users.CompanyId + ");";

                reptQuery = reptQuery + "update tbl_assetdetails  set asset_fid='" + assetid + "',assetuser_fid='" + arel[i].NewAssetUser_Fid + "' where assetdetail_pid=" + arel[i].AssetDetail_Fid + " or parentid=" + arel[i].AssetDetail_Fid + ";";

            }

            // Trims the trailing ';'. With two lines, for example, the batch becomes
            // "insert...;insert...". With no lines the text stays empty and nothing is trimmed.
            if (query.Length > 1)
                query = query.Substring(0, query.Length - 1);
            if (reptQuery.Length > 1)
                reptQuery = reptQuery.Substring(0, reptQuery.Length - 1);

            // The updates run only when the inserts report affected rows, so assets are not moved
            // without a stored record of where they came from. The returned count comes from the
            // inserts alone; the outcome of the updates is not checked.
            int result = dtr.UpdateDB(query, out dtr.Err);
            if (result > 0)
                dtr.UpdateDB(reptQuery, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset were successfully relocated.", dtr.Err);
            }
            else
            {
                // The error detail has the form "M|<GPName>|IU|<uni>|<Err>".
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|IU|" + uni + "|" + dtr.Err);
            }

            return result;
        }
        public override int DeleteData(object o)
        {
            uni = "0246";
            FieldNames.AssetRelocationDetails arel = new FieldNames.AssetRelocationDetails();
            // The argument must be a single FieldNames.AssetRelocationDetails carrying the id of
            // the line to undo.
            arel = (FieldNames.AssetRelocationDetails)o;

            string chk = "SELECT * FROM tbl_assetrelocationdetails where assetrelocationdetail_pid=" + arel.AssetRelocationDetail_pid;
            // The stored line supplies the old asset and user to restore. Rows[0] throws if no
            // line matches the id.
            DataTable dtchk = dtr.ExecuteDataTable(chk, out dtr.Err);
            uni = "0247";
            // Restores the detail, and every row whose parentid is that detail, to the old asset
            // and old user saved when the line was inserted.
            string query = "update tbl_assetdetails  set asset_fid=" + Conversion.C.Str(dtchk.Rows[0]["oldasset_fid"]) + ",assetuser_fid=" + Conversion.C.Str(dtchk.Rows[0]["oldassetuser_fid"]) + " where assetdetail_pid=" + Conversion.C.Int(dtchk.Rows[0]["assetdetail_fid"]) + " or parentid=" + Conversion.C.Int(dtchk.Rows[0]["assetdetail_fid"]) + " ;";


            int result = dtr.UpdateDB(query, out dtr.Err);
            int result2 = 0;

            // The line is deleted only after the restore changed rows, so a failed restore keeps
            // the record needed to try again.
            if (result > 0)
            {
                uni = "0248";
                string query2 = "delete from tbl_assetrelocationdetails where assetrelocationdetail_pid=" + arel.AssetRelocationDetail_pid;
                result2 = dtr.UpdateDB(query2, out dtr.Err);
            }


            // Because uni is updated before each step, the error code names the last step reached:
            // 0247 if the restore changed no rows, 0248 if the delete changed none. The return
            // value is the restore's row count, not the delete's.
            if (result > 0 && result2 > 0)
            {
                DisplayMessage.ShowMessage(1, "Relocated assets were successfully restored.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|SUD|" + uni + "|" + dtr.Err);
            }

            return result;
        }
    }
    

   
}
