/*
 * Reads and writes asset shift records through an MSDataTier instance. SelectData looks at the
 * string form of its argument and picks one of two asset listings or a date-bounded list of shift
 * rows for one asset detail. InsertData turns an array of shift entries into one batch of delete,
 * update and insert statements, sends it in a single call and reports the outcome through
 * DisplayMessage. The uni field records which path ran last and goes into the error text, and
 * dtr.Err carries error text back from every data tier call.
 */
namespace MsSqlDb {
    using FieldNames;
    using DAL;
    using System;
    using System.Collections;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;


    public class AssetShiftDetails : FamsData {

        /// <summary>
        /// Shared by both methods; each call writes its error text into dtr.Err.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        string uni = "";



        #region FamsData Members

        public override DataTable SelectData(object o) {
            string ssql = "";
            // Arguments such as "Assets|0" take this branch; the text must contain a '|', or
            // reading filter[1] throws.
            if (o.ToString().Contains("Filter") || o.ToString().Contains("Assets"))
            {
                string[] filter = o.ToString().Split('|');
                // A second part of "0" lists every asset detail of the company that is in the
                // user's locations, with no extra condition.
                if (filter[1] == "0") {
                    uni = "0301";
                    ssql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,purchasedate  from tbl_assets " +
                                " join tbl_assetdetails on asset_pid=asset_fid " +
                                " where tbl_assets.company_fid='" + Users.CompanyId + "'  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))";
                }
                else {
                    uni = "0302";
                    ssql = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,purchasedate  from tbl_assets " +
                                " join tbl_assetdetails on asset_pid=asset_fid " +
                                " where tbl_assets.company_fid=" + Users.CompanyId + filter[1] +
                                " and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))" +
                                filter[1];
                }
                // Only the two asset listings get this ordering; the shift query sets its own
                // order.
                ssql += " order by assetdescription,assetdetaildescription";
            }
            else {
                uni="0303";
                // Here the argument is expected as "detailId|fromDate|toDate"; yymmdd converts
                // both dates before they go into the between clause.
                string f = o.ToString();
                string[] filter = f.Split('|');
                string fromdate =MSDataTier.yymmdd(filter[1].ToString());
                string todate = MSDataTier.yymmdd(filter[2].ToString());
                // Single quotes in the detail id are doubled, and style 105 makes userdate read as
                // dd-mm-yyyy.
                ssql = "select *,convert(varchar,tbl_assetshiftdetails.shiftdate,105) as userdate  from tbl_assetshiftdetails where assetdetail_fid='" + filter[0].ToString().Replace("'", "''") + "' and company_fid='" + Users.CompanyId + "' and shiftdate between '" + fromdate + "' and '" + todate + "' order by shiftdate";
            }

            return dtr.ExecuteDataTable(ssql, out dtr.Err);
        }

        public override int InsertData(object o) {
            // A missing "AssetShiftDetails" key yields null, and the loop then throws on Length.
            Hashtable ht_assetshift = (Hashtable)o;
            FieldNames.AssetShiftDetails[] assetshift = (FieldNames.AssetShiftDetails[])ht_assetshift["AssetShiftDetails"];

            string qinst = "";
            uni = "0304+";

            // A nonzero pid marks an existing row: ShiftUsed 9 deletes it, and any other value
            // updates it. A zero pid inserts a new row unless ShiftUsed is 9, so an entry with pid
            // 0 and ShiftUsed 9 adds nothing.
            for (int i = 0; i < assetshift.Length; i++) {
                string datesel = "";
                if ((assetshift[i].AssetShift_Pid != 0.00) || (assetshift[i].AssetShift_Pid != 0.00)) {
                    if (assetshift[i].ShiftUsed == 9) {
                        qinst = qinst + "delete from tbl_assetshiftdetails where assetshift_pid='" + assetshift[i].AssetShift_Pid + "';";
                    }
                    else {
                        datesel = MSDataTier.yymmdd(assetshift[i].ShiftDate.ToString());
                        qinst = qinst + "update tbl_assetshiftdetails set shiftdate='" + datesel + "',shiftused='" + assetshift[i].ShiftUsed + "',assetdetail_fid='" + assetshift[i].AssetDetail_Fid + "' where assetshift_pid='" + assetshift[i].AssetShift_Pid + "';";
                    }
                }
                else {
                    if (assetshift[i].ShiftUsed != 9) {
                        datesel = MSDataTier.yymmdd(assetshift[i].ShiftDate.ToString());
                        qinst = qinst + "insert into tbl_assetshiftdetails(assetdetail_fid,shiftdate,shiftused,company_fid) values('" + assetshift[i].AssetDetail_Fid + "','" + datesel + "','" + assetshift[i].ShiftUsed + "'," + Users.CompanyId + ");";
                    }
                }

            }
            int res=0;
            // When no entry produced a statement, the result is set to 1 and the error is cleared,
            // so the success message still shows.
            if(qinst.Length>0){
                res = dtr.UpdateDB(qinst, out dtr.Err);
            }
            else
            {
                res=1;
                dtr.Err = "";
            }
            if (res > 0) {
                DisplayMessage.ShowMessage(1, "Asset shift details was successfully inserted.", dtr.Err);
            }
            else {
                // The error text joins GPName, the uni code and the data tier error.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "UID" + uni + dtr.Err);
            }
            return res;
        }

        #endregion
    }
}
