/*
 * Manages tbl_assets rows in MySQL through a DAL.DataTier, building each statement as text with
 * Users.CompanyId. InsertData creates an asset and reads its id back through sp_output. UpdateData
 * either rewrites one asset from a FieldNames.Assets, or, given a Hashtable, moves many assets to
 * a new block, category, location, cost center, custodian or department and logs each change in
 * tbl_assethistory. DeleteData removes an asset by Asset_Pid, and SelectData lists all company
 * assets or one asset's details.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Data;

using MySql.Data.MySqlClient;

/// <summary>
/// Summary description for MstAsset
/// </summary>
/// 
namespace MySqlDb
{
    public class MstAsset : FamsData
    {
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Tag set by each single-row operation and put into its failure message after the
        /// operation letter.
        /// </summary>
        private string uni = "";

        public override int InsertData(Object o)
        {
            uni = "0541";
            FieldNames.Assets fld = (FieldNames.Assets)o;
            // Category, location and cost center ids are written unquoted and the other ids
            // quoted; the description passes through Conversion.C.EscapeBackslash before quoting.
            string query = "insert into tbl_assets(block_fid,assetcategory_fid,location_fid,costcenter_fid,custodian_fid,department_fid,assetdescription,company_fid,newAsset) values ('" + fld.Block_Fid
                + "'," + fld.AssetCategory_Fid + "," + fld.Location_Fid + "," + fld.CostCenter_Fid + ",'"
                + fld.Custodian_Fid + "','" + fld.Department_Fid + "','" + Conversion.C.EscapeBackslash(fld.AssetDescription) + "','" + Users.CompanyId + "','" + fld.NewAsset + "')";

            Hashtable inputs = new Hashtable();
            inputs["s_query"] = query;
            Hashtable parms = new Hashtable();
            parms["s_id"] = "";
            // The new row's id is expected in s_id; TryParse turns an empty or non-numeric reply
            // into 0, which reports failure.
            parms = this.dtr.output(inputs, parms, "sp_output", out dtr.Err);
            string output = parms["s_id"].ToString();
            int id = 0;
            Int32.TryParse(output, out id);

            if (id > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully created.", dtr.Err);
            }
            else
            {
               DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return id;
        }

        public override int UpdateData(Object o)
        {
            String query = "";
            int val = 0;
            if (o is Hashtable)
            {
                Hashtable htable = (Hashtable)o;

                // Bulk path: AstIds is a comma list of asset ids, Fields holds the new values with
                // 0 meaning keep the current one, and Cdate is the change date for the history
                // rows.
                string[] ids = Conversion.C.Str(htable["AstIds"]).Split(',');
                FieldNames.Assets fld = (FieldNames.Assets)htable["Fields"];
                string hdate = DAL.DataTier.yymmdd(Conversion.C.Str(htable["Cdate"]));

                for (int i = 0; i < ids.Length; i++)
                {
                    // Entries whose Conversion.C.Int value is not above 0 are skipped, and that
                    // value, not the raw text, is used as astId.
                    if (Conversion.C.Int(ids[i]) > 0)
                    {
                        string astId = Conversion.C.Int(ids[i]).ToString();
                        string updString = "";
                        // A 0 field turns into a subquery reading the asset's current value, so
                        // the history row records an unchanged new value for it.
                        String newBlkFid = (fld.Block_Fid == 0) ? "select block_fid from tbl_Assets where asset_pid=" + astId : fld.Block_Fid.ToString();
                        String newCatFid = (fld.AssetCategory_Fid == 0) ? "select AssetCategory_Fid from tbl_Assets where asset_pid=" + astId : fld.AssetCategory_Fid.ToString();
                        String newLocFid = (fld.Location_Fid == 0) ? "select Location_Fid from tbl_Assets where asset_pid=" + astId : fld.Location_Fid.ToString();
                        String newCCnFid = (fld.CostCenter_Fid == 0) ? "select CostCenter_Fid from tbl_Assets where asset_pid=" + astId : fld.CostCenter_Fid.ToString();
                        String newCusFid = (fld.Custodian_Fid == 0) ? "select Custodian_Fid from tbl_Assets where asset_pid=" + astId : fld.Custodian_Fid.ToString();
                        String newDepFid = (fld.Department_Fid == 0) ? "select Department_Fid from tbl_Assets where asset_pid=" + astId : fld.Department_Fid.ToString();

                        // Only fields above 0 enter the SET list, each followed by a comma. The
                        // fixed company_fid=company_fid term below closes the list, so the
                        // statement stays valid even when updString is empty.
                        if (fld.Block_Fid > 0)
                            updString += " block_fid='" + fld.Block_Fid + "',";

                        if (fld.AssetCategory_Fid > 0)
                            updString += " assetcategory_fid='" + fld.AssetCategory_Fid + "',";

                        if (fld.Location_Fid > 0)
                            updString += "location_fid='" + fld.Location_Fid + "',";

                        if (fld.CostCenter_Fid > 0)
                            updString += " costcenter_fid='" + fld.CostCenter_Fid + "',";

                        if (fld.Custodian_Fid > 0)
                            updString += "custodian_fid='" + fld.Custodian_Fid + "',";

                        if (fld.Department_Fid > 0)
                            updString += "department_fid='" + fld.Department_Fid + "',";

                        // The history insert precedes the update in the batch, so its old-value
                        // subqueries read the asset before the change.
                        query += "insert into tbl_assethistory(type, type_id,"
                                            + "oldblock_fid,oldassetcategory_fid, oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid,  "
                                            + "newblock_fid,newassetcategory_fid,newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid,"
                                            + " company_fid, changedate) ( select 'A','" + astId + "',(select block_fid from tbl_Assets where asset_pid=" + astId + ") as oldblock_fid,"
                                            + "(select assetcategory_fid from tbl_Assets where asset_pid=" + astId + ") as oldassetcategory_fid,"
                                            + "(select location_fid from tbl_Assets where asset_pid=" + astId + ") as oldlocation_fid,(select costcenter_fid from tbl_Assets where asset_pid=" + astId + ") as oldcostcenter_fid,"
                                            + "(select custodian_fid from tbl_Assets where asset_pid=" + astId + ") as oldcustodian_fid,(select department_fid from tbl_Assets where asset_pid=" + astId + ") as olddepartment_fid,"
                                            + "(" + newBlkFid + ") as newblock_fid,(" + newCatFid + ") as newassetcategory_fid,(" + newLocFid + ") as newlocation_fid,(" + newCCnFid + ") as newcostcenter_fid,"
                                            + "(" + newCusFid + ") as newcustodian_fid,(" + newDepFid + ") as newdepartment_fid,"
                                            + Users.CompanyId + ",'" + hdate + "');";

                        // Example: AstIds 5,7 with only Block_Fid 3 set gives, for each asset, a
                        // history row with new block 3 and every other new value equal to the old
                        // one. It then runs update tbl_assets set block_fid='3',
                        // company_fid=company_fid for that asset.
                        query += "update tbl_assets set  " + updString + " company_fid=company_fid where asset_pid='" + astId + "';";
                    }
                }
                // Drops the final semicolon before running the batch; with no usable ids the query
                // stays empty, nothing runs and 0 is returned without a message.
                if (query.Length > 2)
                {
                    query = query.Substring(0, query.Length - 1);
                    val = dtr.UpdateDB(query, out dtr.Err);
                }
            }
            else
            {
                uni = "0542";
                FieldNames.Assets fld = (FieldNames.Assets)o;
                // The single-row path writes every field as given, so a 0 in Fields is stored as 0
                // rather than kept.
                query = "update tbl_assets set block_fid='" + fld.Block_Fid + "',assetcategory_fid='" + fld.AssetCategory_Fid + "',location_fid='" + fld.Location_Fid + "',costcenter_fid='" + fld.CostCenter_Fid
                    + "',custodian_fid='" + fld.Custodian_Fid + "',department_fid='" + fld.Department_Fid + "',assetdescription='" + Conversion.C.EscapeBackslash(fld.AssetDescription)
                    + "',company_fid='" + Users.CompanyId + "' where asset_pid='" + fld.Asset_Pid + "'";
                val = dtr.UpdateDB(query, out dtr.Err);

                if (val > 0)
                {
                    DisplayMessage.ShowMessage(1, "Asset was successfully updated.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
            }
            return val;
        }

        public override int DeleteData(Object o)
        {
            FieldNames.Assets fld = (FieldNames.Assets)o;
            uni = "0543";
            // The row is chosen by Asset_Pid alone, and only tbl_assets is touched by this
            // statement.
            string query = "delete from tbl_assets where asset_pid=" + fld.Asset_Pid;

            int val = dtr.UpdateDB(query, out dtr.Err);
            if (val > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return val;
        }

        public override DataTable SelectData(Object o)
        {
            FieldNames.Assets fld = (FieldNames.Assets)o;
            string query;
            // Asset_Pid 0 returns every column of all the current company's assets; any other
            // value returns that asset's names and ids.
            if (fld.Asset_Pid == 0)
            {
                uni = "0544";
                query = "select * from tbl_assets where company_fid='" + Users.CompanyId + "'";
            }
            else
            {
                uni = "0545";
                // Category and cost center use left joins, so an asset with neither still appears.
                // The location is an inner join through the where clause, so an asset whose
                // location_fid matches no tbl_location row returns nothing.
                query = "select block_fid,assetcategoryname,assetcategory_fid,costcentername,costcenter_fid ,locationname,location_fid,custodian_fid,department_fid,assetdescription from tbl_assets left join tbl_assetcategory on assetcategory_fid=assetcategory_pid left join tbl_costcenter on costcenter_fid=costcenter_pid,"
                        + "tbl_location where location_fid=location_pid "
                        + "and asset_pid='" + fld.Asset_Pid + "' and tbl_assets.company_fid='" + Users.CompanyId + "'";
            }

            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
    }
}
