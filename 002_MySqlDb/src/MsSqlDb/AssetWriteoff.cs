/*
 * Keeps asset write-off headers for the current company by building SQL text for an MSDataTier
 * instance, with company_fid taken from Users.CompanyId. Inserts return the new key read back
 * through sp_output, while updates and deletes return what UpdateDB reports. Each write method
 * reports through DisplayMessage.ShowMessage with 1 for success and 0 for failure. Lists turn the
 * one-letter type code into a label and count the detail rows per header. Deletion refuses with
 * code 2 when any detail asset lies outside Users.Locations.
 */
using System;
using System.Web;
using FieldNames;
using DAL;
using System.Data;
using System.Collections;

namespace MsSqlDb
{
    /// <summary>
    /// Summary description for AssetWrteoff
    /// </summary>
    public class AssetWriteOff : FamsData
    {
        /// <summary>
        /// Each call writes dtr.Err through an out argument, so a shown message carries the error
        /// text of the last call made.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Set per step and placed in the failure detail string, so a failure message shows which
        /// statement was running.
        /// </summary>
        string uni = "";

        public override int InsertData(object o)
        {
            FieldNames.AssetWriteOff asswo = (FieldNames.AssetWriteOff)o;
            uni = "0381";
            string writeoffdt = "";

            // An empty date becomes an unquoted SQL null, and any other is reformatted by
            // MSDataTier.yymmdd and quoted. Only the empty string is tested, so a null date goes
            // on to yymmdd.
            if (asswo.AssetWriteOffDate == "")
            {
                writeoffdt = "null";
            }
            else
            {
                writeoffdt = "'" + DAL.MSDataTier.yymmdd(asswo.AssetWriteOffDate) + "'";
               
            }
            string query = "insert into tbl_assetwriteoff(assetwriteoffdate,assetwriteoffremarks,company_fid,type) values(" +
                          writeoffdt + ",'" + asswo.AssetWriteOffRemarks + "','" + Users.CompanyId + "','" + asswo.Type + "')";

            Hashtable htt = new Hashtable();
            htt["s_query"] = query;
            Hashtable htt_out = new Hashtable();
            htt_out["s_id"] = "";
            htt_out = dtr.output(htt, htt_out, "sp_output", out dtr.Err);
            string id = htt_out["s_id"].ToString();
            int rt = 0;
            // TryParse leaves rt at 0 when s_id is empty or non-numeric, which takes the failure
            // branch and returns 0.
            int.TryParse(id, out rt);
            if (rt > 0)
            { DisplayMessage.ShowMessage(1, "asset Write Off was successfully inserted.", dtr.Err); }
            else
            { DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|I|" + uni + "|" + dtr.Err); }
            return rt;
        }

        public override int UpdateData(object o)
        {
            FieldNames.AssetWriteOff asswo = (FieldNames.AssetWriteOff)o;
            
            string writeoffdt = "";
            // Same date rule as InsertData: only the empty string becomes SQL null.
            if (asswo.AssetWriteOffDate == "")
            {
                writeoffdt = "null";
            }
            else
            {
                writeoffdt = "'" + DAL.MSDataTier.yymmdd(asswo.AssetWriteOffDate) + "'";             
            }
            uni = "0382";

            string rs = "update tbl_assetwriteoff set assetwriteoffdate=" + writeoffdt +
                ",assetwriteoffremarks='" + asswo.AssetWriteOffRemarks + "',company_fid='" + Users.CompanyId  + "',type='" + asswo.Type + "' where assetwriteoff_pid='" + asswo.AssetWriteOff_Pid + "'";

            int rt = dtr.UpdateDB(rs, out dtr.Err);
            if (rt > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Write Off was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|U|" + uni + "|" + dtr.Err);
            }

            return rt;
        }

        public override DataTable SelectData(object o)
        {
            string rs = "";
            // A string key has the form value|mode: 15|detailid returns the header whose key is
            // 15, and any value with |all lists every header. A key without a '|' throws
            // IndexOutOfRangeException at s_selectkey[1].
            if (o is string)
            {
                string s_key = o.ToString();
                string[] s_selectkey = s_key.Split('|');
                if (s_selectkey[1] == "detailid")
                {
                    uni = "0383";
                    rs = "select * from tbl_assetwriteoff where company_fid='" + Users.CompanyId + "' and assetwriteoff_pid='" + s_selectkey[0] + "'";
                }
                else if (s_selectkey[1] == "all")
                {
                    uni = "0384";
                    // The left join keeps headers without details, whose assetcount is 0; type
                    // serves as a grouping column and is replaced by its label in the output.
                    rs = "SELECT assetwriteoff_pid,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as type,count(assetwriteoffdetail_pid) as assetcount, assetwriteoffdate, assetwriteoffremarks FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid where tbl_assetwriteoff.company_fid=" + Users.CompanyId  + " group by assetwriteoff_pid, assetwriteoffdate, assetwriteoffremarks,type order by assetwriteoffdate";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0385";
                Hashtable ht = (Hashtable)o;

                rs = "SELECT assetwriteoff_pid,(select case WHEN type = 'W' THEN 'Write Off' WHEN type = 'V' THEN 'Value adjustment' ELSE 'Depreciation adjustment' END ) as type,count(assetwriteoffdetail_pid) as assetcount, assetwriteoffdate, assetwriteoffremarks FROM tbl_assetwriteoff left join tbl_assetwriteoffdetails on assetwriteoff_pid=assetwriteoff_fid where tbl_assetwriteoff.company_fid='" + Users.CompanyId  + "' ";

                if (ht.Contains("writeofftype"))
                {
                    // Compared with the raw type code, such as W or V, not with the label shown in
                    // the list.
                    rs = rs + " and type = '" + ht["writeofftype"].ToString() + "' ";
                }
                // Both bounds give an inclusive between range and a from date alone gives a lower
                // bound; a to date alone adds no filter.
                if (ht.Contains("writeofffrom") && ht.Contains("writeoffto"))
                {
                    rs = rs + " and (assetwriteoffdate between '" + DAL.MSDataTier.yymmdd(ht["writeofffrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["writeoffto"].ToString()) + "') ";
                }
                else if (ht.Contains("writeofffrom"))
                {
                    rs = rs + " and assetwriteoffdate >= '" + DAL.MSDataTier.yymmdd(ht["writeofffrom"].ToString()) + "' ";
                }
                // Appended last because group by and order by must follow every where filter.
                rs = rs + " group by assetwriteoff_pid, assetwriteoffdate, assetwriteoffremarks,type order by assetwriteoffdate";
            }

            return dtr.ExecuteDataTable(rs, out dtr.Err);
        }

        public override int DeleteData(object o)
        {
            FieldNames.AssetWriteOff asswo = (FieldNames.AssetWriteOff)o;

            string pLocation = Users.Locations;
            // Counts detail assets of this write-off at locations outside Users.Locations, which
            // is inserted as it stands into not in (...) and so must be a comma-separated list.
            string strSql = "select * from tbl_assetwriteoffdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetwriteoff_fid = " + asswo.AssetWriteOff_Pid + " and location_fid not in (" + pLocation + ")";
            System.Data.DataTable dtLocationAsset = dtr.ExecuteDataTable(strSql, out dtr.Err);
            if (dtLocationAsset.Rows.Count > 0) { DisplayMessage.ShowMessage(2, "You are not authorized to delete this Write-off record.", dtr.Err); return 0; }

            uni = "0386+";
            // Header and details go in one command text of two statements, with the header first.
            string rs = "delete from tbl_assetwriteoff where assetwriteoff_pid = " + asswo.AssetWriteOff_Pid + ";";
            rs = rs + "delete from tbl_assetwriteoffdetails where assetwriteoff_fid = " + asswo.AssetWriteOff_Pid;

            int rt = dtr.UpdateDB(rs, out dtr.Err);
            // rt is whatever UpdateDB returns for the combined text, and any value above 0 counts
            // as success.
            if (rt > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Write Off and its relative data was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M|" + Users.GPName + "|D|" + uni + "|" + dtr.Err);
            }

            return rt;
        }
    }
}
