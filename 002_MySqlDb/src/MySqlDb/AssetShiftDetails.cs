/*
 * Reads and writes per-day shift usage for asset details in tbl_assetshiftdetails, and lists the
 * assets whose shifts can be edited. SelectData takes a pipe-separated string. It either lists
 * company assets in the user's locations or returns one asset detail's shift rows between two
 * dates. InsertData takes a Hashtable of shift entries and asset detail ids and sends all
 * resulting statements as one batch. Both use a shared DataTier whose Err field holds the last
 * error.
 */
using System;
using System.Linq;
using System.Text;
using DAL;
using FieldNames;
using System.Collections;
using Conversion;
using System.Data;
namespace MySqlDb
{
    public class AssetShiftDetails : FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";
        public override DataTable SelectData(Object o)
        {
            string sqlSelectAllString = "";
            // The argument is used only through ToString; text containing Filter or Assets selects
            // the asset list, and any other text is read as id|from|to.
            if (o.ToString().Contains("Filter") || o.ToString().Contains("Assets"))
            {
                string[] assetList = o.ToString().Split('|');
                // A 0 in the second part means no extra criteria. Otherwise that part is raw SQL
                // appended twice, after the company condition and after the location subquery, so
                // it must fit both places, for example a clause starting with and.
                if (assetList[1] == "0")
                {
                    uni = "0301";
                    sqlSelectAllString = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,purchasedate "
            + " from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid where tbl_assets.company_fid='" + Users.CompanyId + "' "
            + " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";

                }
                else
                {
                    uni = "0302";
                    // The book1 cost join lets the extra criteria refer to tbl_assetcost columns.
                    sqlSelectAllString = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,purchasedate "
            + " from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid "
            +"   left join tbl_assetcost on assetdetail_pid=assetdetail_fid and book_fid='book1'  "
            + "  where tbl_assets.company_fid=" + Users.CompanyId + assetList[1]
            + " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in ("
            + Users.Locations + "))" + assetList[1];

                }
                sqlSelectAllString += " order by assetdetaildescription";
            }
            else
            {
                uni = "0303";
                string assetfilter = o.ToString();
                string[] assetAndDate = assetfilter.Split('|');
                // Both dates pass through DataTier.yymmdd and bound an inclusive between range.
                string fromDate = DataTier.yymmdd(assetAndDate[1].ToString());
                string toDate = DataTier.yymmdd(assetAndDate[2].ToString());
                // userdate repeats the shift date as day-month-year text; the id has backslashes
                // and quotes doubled before being quoted.
                sqlSelectAllString = "select *,DATE_FORMAT(tbl_assetshiftdetails.shiftdate,'%d-%m-%Y') as userdate"
                + "  from tbl_assetshiftdetails where assetdetail_fid='" + assetAndDate[0].ToString().Replace("\\", "\\\\").Replace("'", "''") + "' and company_fid='" + Users.CompanyId + "' and shiftdate between '" + fromDate + "' and '" + toDate
            + "' order by shiftdate";

            }
            DataTable dt = dtr.ExecuteDataTable(sqlSelectAllString, out dtr.Err);

            return dt;
        }
        public override int InsertData(Object o)
        {
            //e_shiftused 1 for used ,0 for not used,9 for delete
            Hashtable HashTableOfAsset = (Hashtable)o;
            // ids is a comma-separated list of asset detail ids, and every shift entry is applied
            // to every id, so two ids and three entries give up to six statement groups.
            FieldNames.AssetShiftDetails[] assetShift = (FieldNames.AssetShiftDetails[])HashTableOfAsset["AssetShiftDetails"];

            string s_AssetID = Conversion.C.Str(HashTableOfAsset["ids"]);
            string[] assetID = s_AssetID.Split(',');
            StringBuilder queryString = new StringBuilder();
            uni = "0304+";
            for (int j = 0; j < assetID.Length; j++)
            {
                for (int i = 0; i < assetShift.Length; i++)
                {

                    string updateshiftDate = "";
                    // An entry with a non-zero pid already exists: ShiftUsed 9 deletes it by pid,
                    // and any other value updates its date and usage and points it at the current
                    // id.
                    if (assetShift[i].AssetShift_Pid != 0 || assetShift[i].AssetShift_Pid != 0)
                    {
                        if (assetShift[i].ShiftUsed == 9)
                        {
                            queryString.Append("delete from tbl_assetshiftdetails where assetshift_pid='" + assetShift[i].AssetShift_Pid + "';");
                        }
                        else
                        {
                            updateshiftDate = DataTier.yymmdd(assetShift[i].ShiftDate.ToString());
                            queryString.Append("update tbl_assetshiftdetails set shiftdate='" + updateshiftDate + "',shiftused='"
                            + assetShift[i].ShiftUsed + "',assetdetail_fid='" + assetID[j] + "' where assetshift_pid='"
                            + assetShift[i].AssetShift_Pid + "';");

                        }
                    }
                    else if (assetShift[i].ShiftUsed != 9)
                    {
                        // A new entry first removes any row for the same asset, date and company
                        // and then inserts one, so this path leaves one row per asset and date;
                        // new entries marked 9 produce nothing.
                        updateshiftDate = DataTier.yymmdd(assetShift[i].ShiftDate.ToString());
                        queryString.Append(" Delete from tbl_assetshiftdetails where assetdetail_fid=" + assetID[j] + " and shiftdate= '" + updateshiftDate
                        + "' and company_fid=" + Users.CompanyId + ";");
                        queryString.Append("insert into tbl_assetshiftdetails(assetdetail_fid,shiftdate,shiftused,company_fid) values('" + assetID[j] + "','"
                            + updateshiftDate + "','" + assetShift[i].ShiftUsed + "'," + Users.CompanyId + ");");

                    }
                }
            }
            int val = 0;
            // With no statements nothing is sent, and the call counts as a success with Err
            // cleared.
            if (queryString.Length > 0)
            {
                  // All statements go in one UpdateDB call, and success means a positive return.
                  val = dtr.UpdateDB(queryString.ToString(), out dtr.Err);
            }
            else
            {
                val = 1;
                dtr.Err = "";
            }
            if (val > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset shift details was successfully inserted.", dtr.Err);
            }
            else
            {
                int msgtype = 0;
                string msg = "There was an error while processing the request.";
                // The error detail uses the same layout as the other data classes: M, group name,
                // letters, code, then the database error.
                string msg2 = "M" + Users.GPName + "UID" + uni + dtr.Err;

                DisplayMessage.ShowMessage(msgtype, msg, msg2);
            }

            return val;
        }

    }
}
