/*
 * Saves, changes, deletes and reads asset records for the current company by building SQL text and
 * sending it to DAL.MSDataTier, then reporting the outcome through DisplayMessage. InsertData
 * passes its insert to the sp_output procedure and reads the new key back from the s_id output.
 * UpdateData either rewrites one asset or, when given a Hashtable, moves many assets at once and
 * writes a tbl_assethistory row holding the old and new keys of each. Most branches set the uni
 * code before doing their work, and that code goes into the failure text, so uni only reflects the
 * latest call on this instance.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using FieldNames;
namespace MsSqlDb
{
    /// <summary>
    /// Summary description for MstAsset
    /// </summary>
    public class MstAsset : FamsData
    {
        /// <summary>
        /// Shared by all methods; each call passes dtr.Err as an out argument, so the latest error
        /// text is stored there and then appended to the failure message.
        /// </summary>
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Operation code joined into the error detail as "M" + Users.GPName + letter + uni +
        /// error; an insert failure, for example, gives "M" + GPName + "I0541" + error text.
        /// </summary>
        private string uni = "";
        public MstAsset()
        { }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal; null stays
        /// null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public override int InsertData(object o)
        {
            uni = "0541";
            Assets obj = (Assets)o;
            // Keys are joined in as written, some quoted and some not; only the description goes
            // through EscapeText, and the company comes from Users.CompanyId rather than from the
            // asset.
            string strSql = "insert into tbl_assets(block_fid,assetcategory_fid,location_fid,costcenter_fid,custodian_fid,department_fid,assetdescription,company_fid,newAsset) values ('" +
                obj.Block_Fid + "'," + obj.AssetCategory_Fid + "," + obj.Location_Fid + ","
                + obj.CostCenter_Fid + ",'" + obj.Custodian_Fid + "','" + obj.Department_Fid + "','" + EscapeText(obj.AssetDescription) + "','" + Users.CompanyId + "','" + obj.NewAsset + "')";
            Hashtable htInp = new Hashtable();
            htInp["s_query"] = strSql;
            Hashtable htOut = new Hashtable();
            htOut["s_id"] = "";
            // sp_output runs the statement passed under s_query and hands back the generated key
            // under s_id; htOut is replaced by the table the call returns.
            htOut = dtr.output(htInp, htOut, "sp_output", out dtr.Err);
            string strID = htOut["s_id"].ToString();
            int Id = 0;
            // A blank or non-numeric s_id leaves Id at 0, which is reported as a failure and
            // returned to the caller.
            int.TryParse(strID, out Id);
            if (Id > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }


            return Id;
        }

        public override int UpdateData(object o)
        {
            string q = "";

            int rowsAffected = 0;
            // A Hashtable means a bulk transfer: AstIds holds a comma-separated list of asset ids,
            // Fields holds an Assets whose nonzero keys are the new values, and Cdate holds the
            // change date.
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                string PIDs = Conversion.C.Str(ht["AstIds"]);
                string[] cids = PIDs.Split(',');
                Assets obj = (Assets)ht["Fields"];
                // The date goes through DataTier.yymmdd before it is stored as the history
                // changedate.
                string date = DAL.DataTier.yymmdd(Conversion.C.Str(ht["Cdate"]));
                for (int j = 0; j < cids.Length; j++)
                {
                    var astId = Conversion.C.Int(cids[j]);
                    // Only ids that convert to a positive number add statements to the batch.
                    if (astId > 0)
                    {
                        string blk = "";
                        // For each key, a nonzero new value is used as-is; a zero becomes a
                        // subquery that reads the asset's current value, so the history row
                        // records an unchanged key as both old and new.
                        string blk_fid = obj.Block_Fid != 0 ? obj.Block_Fid.ToString() : "select block_fid from tbl_Assets where asset_pid=" + astId;
                        string acat = obj.AssetCategory_Fid != 0 ? obj.AssetCategory_Fid.ToString() : "select AssetCategory_Fid from tbl_Assets where asset_pid=" + astId;
                        string lfid = obj.Location_Fid != 0 ? obj.Location_Fid.ToString() : "select Location_Fid from tbl_Assets where asset_pid=" + astId;
                        string cfid = obj.CostCenter_Fid != 0 ? obj.CostCenter_Fid.ToString() : "select CostCenter_Fid from tbl_Assets where asset_pid=" + astId;
                        string ctfid = obj.Custodian_Fid != 0 ? obj.Custodian_Fid.ToString() : "select Custodian_Fid from tbl_Assets where asset_pid=" + astId;
                        string dfid = obj.Department_Fid != 0 ? obj.Department_Fid.ToString() : "select Department_Fid from tbl_Assets where asset_pid=" + astId;
                        // blk collects only the columns with a positive new value, each one
                        // followed by a comma; Block_Fid 3 and Location_Fid 7 give "
                        // block_fid='3',location_fid='7',".
                        if (obj.Block_Fid > 0) blk = blk + " block_fid='" + obj.Block_Fid + "',";
                        if (obj.AssetCategory_Fid > 0) blk = blk + " assetcategory_fid='" + obj.AssetCategory_Fid + "',";
                        if (obj.Location_Fid > 0) blk = blk + "location_fid='" + obj.Location_Fid + "',";
                        if (obj.CostCenter_Fid > 0) blk = blk + " costcenter_fid='" + obj.CostCenter_Fid + "',";
                        if (obj.Custodian_Fid > 0) blk = blk + "custodian_fid='" + obj.Custodian_Fid + "',";
                        if (obj.Department_Fid > 0) blk = blk + "department_fid='" + obj.Department_Fid + "',";
                        // The history insert comes before the update in the same batch, so its
                        // old-value subqueries still read the values as they were before the
                        // change.
                        q = q + "insert into tbl_assethistory(type, type_id,oldblock_fid,oldassetcategory_fid, oldlocation_fid, oldcostcenter_fid, oldcustodian_fid, olddepartment_fid,  newblock_fid,newassetcategory_fid,newlocation_fid, newcostcenter_fid, newcustodian_fid, newdepartment_fid, company_fid, changedate) ( select 'A','" + astId + "',(select block_fid from tbl_Assets where asset_pid=" + astId + ") as oldblock_fid,(select assetcategory_fid from tbl_Assets where asset_pid=" + astId + ") as oldassetcategory_fid,(select location_fid from tbl_Assets where asset_pid=" + astId + ") as oldlocation_fid,(select costcenter_fid from tbl_Assets where asset_pid=" + astId + ") as oldcostcenter_fid,(select custodian_fid from tbl_Assets where asset_pid=" + astId + ") as oldcustodian_fid,(select department_fid from tbl_Assets where asset_pid=" + astId + ") as olddepartment_fid,(" + blk_fid + ") as newblock_fid,(" + acat + ") as newassetcategory_fid,(" + lfid + ") as newlocation_fid,(" + cfid + ") as newcostcenter_fid,(" + ctfid + ") as newcustodian_fid,(" + dfid + ") as newdepartment_fid," + Users.CompanyId + ",'" + EscapeText(date) + "');";
                        // company_fid=company_fid changes nothing; it takes up blk's trailing
                        // comma and keeps the SET list valid when blk is empty.
                        q = q + "update tbl_assets set  " + blk + " company_fid=company_fid where asset_pid='" + astId + "';";
                    }
                }
                // The batch runs only when some id produced statements. The final semicolon is
                // trimmed, every statement goes to UpdateDB in one call, and its count is
                // returned. No message is shown on this path.
                if (q.Length > 2)
                {
                    q = q.Substring(0, q.Length - 1);
                    rowsAffected = dtr.UpdateDB(q, out dtr.Err);
                }
            }
            else
            {
                uni = "0542";
                Assets obj = (Assets)o;

                // Every key column and the description are overwritten from obj, so the caller
                // must fill all fields, not only the changed ones; zero values are written as they
                // are.
                string strSql = "update tbl_assets set block_fid='" + obj.Block_Fid + "'," +
                    "assetcategory_fid='" + obj.AssetCategory_Fid + "'," +
                    "location_fid='" + obj.Location_Fid + "'," +
                    "costcenter_fid='" + obj.CostCenter_Fid + "'," +
                    "custodian_fid='" + obj.Custodian_Fid + "'," +
                    "department_fid='" + obj.Department_Fid + "'," +
                    "assetdescription='" + EscapeText(obj.AssetDescription) + "'," +
                    "company_fid='" + Users.CompanyId + "' " +
                    "where asset_pid='" + obj.Asset_Pid + "'";


                rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);
                if (rowsAffected > 0)
                {
                    DisplayMessage.ShowMessage(1, "Asset was successfully updated.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                }
            }
            return rowsAffected;
        }

        public override int DeleteData(object o)
        {
            Assets obj = (Assets)o;
            uni = "0543";
            string strSql = "delete from tbl_assets where asset_pid=" + obj.Asset_Pid;
            int rowsAffected = dtr.UpdateDB(strSql, out dtr.Err);
            if (rowsAffected > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return rowsAffected;
        }

        public override DataTable SelectData(object o)
        {
            Assets obj = (Assets)o;
            string strSql = "";
            // An Asset_Pid of 0 lists all of the company's assets. Otherwise one asset is
            // inner-joined to its category, cost center and location, so an asset without a match
            // in any of these returns no rows.
            if (obj.Asset_Pid == 0)
            {
                uni = "0544";

                strSql = "select * from tbl_assets where company_fid='" + Users.CompanyId+"'";
            }


            else
            {
                uni = "0545";


                strSql = "select block_fid,assetcategoryname,assetcategory_fid,costcentername,costcenter_fid ,locationname,location_fid,custodian_fid,department_fid,assetdescription from tbl_assets,tbl_assetcategory,tbl_costcenter,tbl_location where assetcategory_fid=assetcategory_pid and costcenter_fid=costcenter_pid and location_fid=location_pid and asset_pid='" + obj.Asset_Pid + "' and tbl_assets.company_fid='" + Users.CompanyId+"'";
            }
            return dtr.ExecuteDataTable(strSql, out dtr.Err);
        }
    }
}
