/*
 * Reads and writes asset verification headers for the current company through an MSDataTier
 * instance, reporting each outcome through DisplayMessage. Insert and update turn the verification
 * date into a quoted yymmdd literal or SQL null. Select takes either a "value|kind" string for one
 * header or all headers, or a Hashtable of date filters. Delete refuses when any linked asset sits
 * outside the user's locations, then removes the header and its detail rows in one batch.
 */
using System;
using System.Linq;
using System.Data;
using Conversion;
using DAL;

namespace MsSqlDb
{
    public class AssetVerification : FamsData
    {
        private MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Set by each method before its query, so a failure message can carry a code for the
        /// statement that failed; it is overwritten per call, not reset.
        /// </summary>
        private string uni = "";

        //---------------
        // Insert Records
        //---------------

        public override int InsertData(Object o)
        {
            uni = "0341";
            FieldNames.AssetVerification value = (FieldNames.AssetVerification)o;
            string val = value.AssetVerificationDate;
            string s = null;

            // A null date becomes the unquoted word null; any other value is reformatted by yymmdd
            // and wrapped in single quotes.
            if (val == null) { s = "null"; } else { s = "'" + MSDataTier.yymmdd(val) + "'"; }

            string qry = "insert into tbl_assetverification(assetverificationdate, company_fid) values (" + s + ", " + Users.CompanyId + ")";

            System.Collections.Hashtable hs_input = new System.Collections.Hashtable();
            hs_input["s_query"] = qry;

            System.Collections.Hashtable hs_output = new System.Collections.Hashtable();
            hs_output["s_id"] = "";
            // s_id starts as an empty string and is read back from the table returned for the
            // sp_output call.
            hs_output = dtr.output(hs_input, hs_output, "sp_output", out dtr.Err);
            string id = hs_output["s_id"].ToString();

            int res = 0;
            // TryParse leaves res at 0 when s_id is empty or non-numeric, which routes to the
            // error message below.
            int.TryParse(id, out res);

            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Verification was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return res;
        }

        //--------------
        // Select Records
        //--------------

        public override DataTable SelectData(Object o)
        {
            string qry = "";
            if (o is string)
            {

                //-----------------
                // get record based on pid, or all records 
                //-----------------

                string val = o.ToString();
                // The string must contain a '|', or pair[1] throws. The key comes first and the
                // kind second, e.g. "12|detailid" or "|all"; any other kind leaves qry empty.
                string[] pair = val.Split('|');
                if (pair[1] == "detailid")
                {
                    uni = "0342";
                    qry = "select * from tbl_assetverification where company_fid='" + Users.CompanyId +
                                "' and assetverification_pid='" + pair[0].Replace("'", "''") + "'";
                }
                else if (pair[1] == "all")
                {
                    uni = "0343";
                    // The left join keeps headers with no detail rows, and
                    // count(assetverificationdetail_pid) yields 0 for them.
                    qry = "SELECT assetverification_pid,count(assetverificationdetail_pid) as assetcount, assetverificationdate FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid "
                       + " where  tbl_assetverification.company_fid=" + Users.CompanyId + " group by assetverification_pid,assetverificationdate order by assetverificationdate";
                }

            }
            //-----------------
            // get records from filter
            //-----------------
            else if (o is System.Collections.Hashtable)
            {
                uni = "0344";
                System.Collections.Hashtable hs = (System.Collections.Hashtable)o;
                qry = "SELECT assetverification_pid,count(assetverificationdetail_pid) as assetcount,assetverificationdate FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid "
                       + " where  tbl_assetverification.company_fid='" + Users.CompanyId + "' ";

                // Both dates give an inclusive between range, a from date alone gives an
                // open-ended lower bound, and a to date alone adds no filter.
                if (hs.Contains("verificationto") && hs.Contains("verificationfrom"))
                {
                    qry += " and (assetverificationdate between '" + MSDataTier.yymmdd(hs["verificationfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(hs["verificationto"].ToString()) + "') ";
                }
                else if (hs.Contains("verificationfrom"))
                {
                    qry += " and assetverificationdate >= '" + MSDataTier.yymmdd(hs["verificationfrom"].ToString()) + "' ";
                }

                qry += " group by assetverification_pid,assetverificationdate order by assetverificationdate";
            }
            return dtr.ExecuteDataTable(qry, out dtr.Err);
        }

        //---------------
        // Update Records
        //---------------

        public override int UpdateData(Object o)
        {
            FieldNames.AssetVerification value = (FieldNames.AssetVerification)o;
            string qry = "";

            string val = value.AssetVerificationDate;
            string s = null;
            if (val == null) { s = "null"; } else { s = "'" + MSDataTier.yymmdd(val) + "'"; }

            uni = "0345";
            // The update matches on both the key and the current company, so for a header of
            // another company the statement changes no row.
            qry = "update tbl_assetverification set assetverificationdate=" + s +",company_fid='" + Users.CompanyId +
                   "' where assetverification_pid='" + value.AssetVerification_Pid + "' and company_fid='" + Users.CompanyId + "'";

            int res = dtr.UpdateDB(qry, out dtr.Err);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Verification was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return res;
        }
        //--------------
        // Delete
        //--------------
        public override int DeleteData(Object o)
        {
            FieldNames.AssetVerification value = (FieldNames.AssetVerification)o;

            string loc = Users.Locations;
            // Users.Locations is spliced into a not-in list, so it must be SQL list text such as
            // 3,5. Any detail row whose asset location is outside it blocks the delete.
            string chk_loc = "select * from tbl_assetverificationdetail, tbl_assets,tbl_assetdetails where " +
                "assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetverification_fid = " + value.AssetVerification_Pid +
                " and location_fid not in (" + loc + ")";

            DataTable dt = dtr.ExecuteDataTable(chk_loc, out dtr.Err);
            if (dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Verification record.", dtr.Err);
                // Returning 0 here skips both deletes, and the message uses type 2 rather than the
                // 0 used for errors.
                return 0;
            }

            uni = "0346+";

            // Header and detail deletes are sent as one semicolon-joined batch through a single
            // UpdateDB call.
            string qry = "delete from tbl_assetverification where assetverification_pid = " + value.AssetVerification_Pid + ";";
            qry = qry + "delete from tbl_assetverificationdetail where assetverification_fid = " + value.AssetVerification_Pid;

            int res = dtr.UpdateDB(qry, out dtr.Err);

            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Verification was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return res;
        }
    }
}
