/*
 * Stores and reads asset relocation rows in tbl_assetrelocation for the current company by
 * overriding FamsData's insert, delete, update and select methods. Each write method casts its
 * argument to FieldNames.AssetRelocation, builds a SQL string with text values passed through Esc,
 * runs it on the shared MSDataTier instance, and reports the result through DisplayMessage.
 * Failure details join Users.GPName, an operation letter, the code currently in uni and the tier's
 * Err text. The insert stamps Users.CompanyId on the new row, and the delete, update and select
 * statements filter by it.
 */
using System;
using System.Linq;
using DAL;
using System.Data;
using FieldNames;
using System.Collections;

namespace MsSqlDb
{
    public class AssetRelocation : FamsData
    {
        /// <summary>
        /// Shared across calls: each method overwrites it with its own code before building an
        /// error detail, so the value only describes the most recent operation.
        /// </summary>
        string uni = "";
        /// <summary>
        /// One data tier per instance; its Err field receives each call's out error and is read
        /// right after that call.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();

        private static string Esc(string value)
        {
            // Doubles single quotes so a value like O'Neil becomes O''Neil inside a quoted SQL
            // literal; null passes through and concatenates as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        public override int InsertData(object o)
        {
            uni = "0221";
            FieldNames.AssetRelocation ra = (FieldNames.AssetRelocation)o;
            string tempdt=ra.AssetRelocationDate;
            string AssetRelocationDate = "";
            // An empty date is written as an unquoted SQL null; any other value is reformatted by
            // MSDataTier.yymmdd and quoted.
            if (tempdt == "")
                AssetRelocationDate = "null";
            else
                AssetRelocationDate = "'" + Esc(MSDataTier.yymmdd(tempdt)) + "'";

            string SQL = "insert into tbl_assetrelocation(assetrelocationdate, assetrelocationchallanno, assetrelocationtransport, assetrelocationremarks, company_fid) values (" + AssetRelocationDate + ", '" + Esc(ra.AssetRelocationChallanNo) + "', '" + Esc(ra.AssetRelocationTransport) + "', '" + Esc(ra.AssetRelocationRemarks) + "', " + Users.CompanyId+ ")";

            Hashtable htb = new Hashtable();
            htb["s_query"] = SQL;

            Hashtable htroutPut = new Hashtable();
            htroutPut["s_id"] = "";
            // The insert text goes to the sp_output procedure under s_query, and the new key is
            // expected back in the s_id output slot.
            htroutPut = dtr.output(htb, htroutPut, "sp_output", out dtr.Err);

            string id = htroutPut["s_id"].ToString();
            int no = 0;
            // TryParse leaves no at 0 for an empty or non-numeric id, so only a positive id counts
            // as success and is returned.
            int.TryParse(id, out no);
            if (no > 0)
            {
                DisplayMessage.ShowMessage(1, "Relocation  was successfully created.", dtr.Err);

            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return no;
        }

        public override int DeleteData(object o)
        {

            FieldNames.AssetRelocation ra = (FieldNames.AssetRelocation)o;
            uni = "0222";
            string Sql = "select assetrelocation_fid from tbl_assetrelocationdetails where assetrelocation_fid=" + ra.AssetRelocation_Pid + "";
            // If the tier reports true for the lookup on tbl_assetrelocationdetails, the header is
            // kept and 0 is returned before any delete runs.
            if (dtr.checkloginexist(Sql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete relocation, it contains details.", "M" + Users.GPName + "S" + uni + dtr.Err);
                return 0;
            }
            uni = "0223";
            string SQL1 = "delete from tbl_assetrelocation where assetrelocation_pid=" + ra.AssetRelocation_Pid + " and company_fid='" + Users.CompanyId + "'";

            // UpdateDB's result is treated as an affected-row count; 0 means nothing matched this
            // id within the company.
            int result = dtr.UpdateDB(SQL1, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Relocation was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return result;
        }

        public override int UpdateData(object o)
        {
            uni = "0224";
            FieldNames.AssetRelocation ra = (FieldNames.AssetRelocation)o;
            string tempdt=ra.AssetRelocationDate;
            string AssetRelocationDate = "";
            if (tempdt == "")
                AssetRelocationDate = "null";
            else
                AssetRelocationDate = "'" + Esc(MSDataTier.yymmdd(tempdt)) + "'";

            // Rewrites company_fid with the same value it filters on, so a row never moves between
            // companies.
            string SQL1 = "update tbl_assetrelocation set assetrelocationdate=" + AssetRelocationDate + ", assetrelocationchallanno='" + Esc(ra.AssetRelocationChallanNo) + "', assetrelocationtransport='" + Esc(ra.AssetRelocationTransport) + "', assetrelocationremarks='" + Esc(ra.AssetRelocationRemarks) + "', company_fid='" + Users.CompanyId + "'  where assetrelocation_pid='" + ra.AssetRelocation_Pid + "' and company_fid='" + Users.CompanyId + "'";

            int result = dtr.UpdateDB(SQL1, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Relocation was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return result;
        }

        public override DataTable SelectData(object o)
        {
            string sql = "";
            // Any argument that is not a Hashtable is cast to FieldNames.AssetRelocation; an id of
            // 0 lists every company row by date, otherwise one row is fetched.
            if (!(o is Hashtable))
            {
                FieldNames.AssetRelocation ra = (FieldNames.AssetRelocation)o;
                if (ra.AssetRelocation_Pid == 0)
                {
                    uni = "0225";
                    sql = "select * from tbl_assetrelocation where company_fid='" + Users.CompanyId + "' order by assetrelocationdate";
                }
                else
                {
                    uni = "0226";
                    sql = "select * from tbl_assetrelocation where assetrelocation_pid=" + ra.AssetRelocation_Pid + " and company_fid='" + Users.CompanyId + "'";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0227";
                Hashtable htb = (Hashtable)o;
                sql = "select * from tbl_assetrelocation where company_fid='" + Users.CompanyId + "' ";
                // Text filters are prefix matches: challan "AB" adds like 'AB%', matching AB12 but
                // not XAB.
                if (htb.Contains("challan"))
                {
                    sql = sql + " and assetrelocationchallanno like '" + Esc(htb["challan"].ToString()) + "%' ";
                }
                if (htb.Contains("transport"))
                {
                    sql = sql + " and assetrelocationtransport like '" + Esc(htb["transport"].ToString()) + "%' ";
                }
                // Both dates give an inclusive between range; only relocationfrom gives an
                // open-ended lower bound; relocationto alone adds no date filter.
                if (htb.Contains("relocationto") && htb.Contains("relocationfrom"))
                {
                    sql = sql + " and (assetrelocationdate between '" + Esc(MSDataTier.yymmdd(htb["relocationfrom"].ToString())) + "' and '" + Esc(MSDataTier.yymmdd(htb["relocationto"].ToString())) + "') ";
                }
                else if (htb.Contains("relocationfrom"))
                {
                    sql = sql + " and assetrelocationdate >= '" + Esc(MSDataTier.yymmdd(htb["relocationfrom"].ToString())) + "' ";
                }
                sql = sql + " order by assetrelocationdate";
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }
    }
}
