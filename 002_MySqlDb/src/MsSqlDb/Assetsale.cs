/*
 * Reads and writes asset sale header rows in tbl_assetsale on SQL Server by concatenating SQL text
 * and running it through an MSDataTier instance. Every query is scoped to Users.CompanyId. Insert,
 * update and delete each show a DisplayMessage outcome and return either the new id or the count
 * from UpdateDB. SelectData takes either a pipe-separated string or a Hashtable of filters and
 * returns the resulting DataTable.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Collections;
using DAL;

/// <summary>
/// Summary description for Assetsale
/// </summary>
namespace MsSqlDb
{
    public class AssetSale : FamsData
    {

        /// <summary>
        /// Short tag set by each operation before it runs; on failure it goes into the error text
        /// after the operation letter.
        /// </summary>
        String uni = "";
        /// <summary>
        /// One tier object per instance; dtr.Err is passed as an out argument on every call, so it
        /// holds the last call's error text.
        /// </summary>
        MSDataTier dtr = new MSDataTier();

        public override int InsertData(Object o)
        {
            FieldNames.AssetSale fld = (FieldNames.AssetSale)o;
            string saledate = fld.AssetSaleDate;
            string sa;
            // A missing date becomes the unquoted SQL null; otherwise yymmdd's result is wrapped
            // in quotes.
            if (saledate == null)
            { sa = "null"; }
            else
            {
                sa = "'" + MSDataTier.yymmdd(saledate) + "'";
            }
            uni = "0261";
            string query = "insert into tbl_assetsale("
                         + "assetsaledate,party_fid, assetsaleremarks, company_fid) values " +
                         "(" + sa + ", '" + fld.Party_Fid + "','" + fld.AssetSaleRemarks + "', " + Users.CompanyId + ")";

            Hashtable inputs = new Hashtable();
            // The insert text goes to sp_output as s_query, and the new id is expected back in the
            // s_id entry.
            inputs["s_query"] = query;
            Hashtable parms = new Hashtable();
            parms["s_id"] = "";
            parms = dtr.output(inputs, parms, "sp_output", out dtr.Err);

            string output = parms["s_id"].ToString();

            int id = 0;
            // TryParse leaves 0 when s_id is empty or not a number, so only a positive id counts
            // as success: "42" returns 42, while "" shows the error and returns 0.
            Int32.TryParse(output, out id);
            if (id > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale was successfully inserted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return id;
        }

        public override DataTable SelectData(Object o)
        {
            string query = "";
            if (o is string)
            {
                string ids1 = o.ToString();

                // Expects id|kind, for example 15|detailid. A string without a pipe makes ids[1]
                // throw, and a kind other than detailid or all leaves the query empty.
                string[] ids = ids1.Split('|');
                if (ids[1] == "detailid")
                {
                    uni = "0262";
                    query = "select * from tbl_assetsale,tbl_party where party_pid=party_fid and tbl_assetsale.company_fid='" + Users.CompanyId + "' and assetsale_pid='" + ids[0].Replace("'", "''") + "'";
                }
                else if (ids[1] == "all")
                {
                    uni = "0263";
                    // Left joins keep sales with no detail rows, which come back with assetcount 0
                    // and a null totalsale.
                    query = "SELECT assetsale_pid,count(assetsaledetail_pid) as assetcount,sum(assetsalevalue) as totalsale, assetsaledate, party_fid, assetsaleremarks,partyname FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid"
                               + " where tbl_assetsale.company_fid=" + Users.CompanyId + " group by assetsale_pid,assetsaledate, party_fid, assetsaleremarks,partyname order by assetsaledate";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0264";
                Hashtable htable = (Hashtable)o;
                query = "SELECT assetsale_pid,count(assetsaledetail_pid) as assetcount,sum(assetsalevalue) as totalsale, assetsaledate, party_fid, assetsaleremarks,partyname FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid"
                          + " where tbl_assetsale.company_fid='" + Users.CompanyId + "' ";

                if (htable.Contains("salespartyid"))
                {
                    query += " and party_fid = '" + htable["salespartyid"].ToString().Replace("'", "''") + "' ";
                }

                // Both dates give an inclusive between range, salesfrom alone gives an open-ended
                // lower bound, and salesto alone adds no date filter.
                if (htable.Contains("salesfrom") && htable.Contains("salesto"))
                {
                    query += " and (assetsaledate between '" + MSDataTier.yymmdd(htable["salesfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(htable["salesto"].ToString()) + "') ";
                }
                else if (htable.Contains("salesfrom"))
                {
                    query += " and assetsaledate >= '" + MSDataTier.yymmdd(htable["salesfrom"].ToString()) + "' ";
                }
                // Appended after the optional filters because GROUP BY must follow the WHERE
                // clause.
                query += " group by assetsale_pid,assetsaledate, party_fid, assetsaleremarks,partyname order by assetsaledate";
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);

        }

        public override int DeleteData(Object o)
        {
            FieldNames.AssetSale fld = (FieldNames.AssetSale)o;
            string loc = Users.Locations;

            // Finds detail rows of this sale whose asset sits at a location outside the comma list
            // in Users.Locations.
            string queryone = "select * from tbl_assetsaledetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid"
                              + " and assetsale_fid = " + fld.AssetSale_Pid + " and location_fid not in (" + loc + ")";

            DataTable dtone = dtr.ExecuteDataTable(queryone, out dtr.Err);

            // One such row is enough to refuse the whole delete, which returns 0 with message type
            // 2 and removes nothing.
            if (dtone.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Sale record.", dtr.Err);
                return 0;
            }
            uni = "0265+";
            // The header and detail deletes run as one batch, so a sale with no details still has
            // its header removed.
            string query = "delete from tbl_assetsale where assetsale_pid = " + fld.AssetSale_Pid + ";";
            query += "delete from tbl_assetsaledetails where assetsale_fid = " + fld.AssetSale_Pid;

            int val = dtr.UpdateDB(query, out dtr.Err);

            if (val > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale and its relative data was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return val;
        }

        public override int UpdateData(Object o)
        {
            uni = "0266";
            FieldNames.AssetSale fld = (FieldNames.AssetSale)o;
            string saledate = fld.AssetSaleDate;
            string sa;
            if (saledate == null)
            { sa = "null"; }
            else
            {
                sa = "'" + MSDataTier.yymmdd(saledate) + "'";
            }

            // company_fid is rewritten to the current Users.CompanyId on every update, and the row
            // is chosen by AssetSale_Pid alone.
            string query = "update tbl_assetsale set "
                         + "assetsaledate=" + sa + ",party_fid='" + fld.Party_Fid + "', assetsaleremarks='" + fld.AssetSaleRemarks
                         + "', company_fid='" + Users.CompanyId + "' where assetsale_pid='" + fld.AssetSale_Pid + "'";
            int val = dtr.UpdateDB(query, out dtr.Err);

            if (val > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return val;
        }
    }
}
