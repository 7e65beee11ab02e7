/*
 * Maintains AMC headers for the current company through an MSDataTier instance; each header has a
 * document number, amount, three optional dates, remarks and a service provider. Insert and update
 * first reject a document number already held by another header of the company. They then turn
 * empty dates into SQL null and other dates into quoted yymmdd text. Delete runs a location check
 * before removing the header and its detail rows together. Select takes a "kind|value" string or a
 * Hashtable of filters and returns headers with a count of their detail rows.
 */
using System;
using System.Linq;
using System.Data;
using Conversion;
using DAL;


namespace MsSqlDb
{
    public class MstAssetAmc : FamsData
    {
        private MSDataTier dtr = new MSDataTier();
        private string uni = "";

        public override int InsertData(Object o)
        {
            FieldNames.AssetAmc value = (FieldNames.AssetAmc)o;

            // The duplicate check is scoped to the company; when checkloginexist reports a match,
            // the insert ends with 0 and a type 2 message.
            string qrychk = "select * from tbl_assetamc where amcdocno='" + value.AmcDocNo+"' and company_fid = '"+
                Users.CompanyId+"'";

            if (dtr.checkloginexist(qrychk, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset AMC  with same AMC document no already exists.", dtr.Err);
                return 0;
            }

            string amcdocdate = "";
            // Only an empty string maps to null, and all three dates follow the same rule: ""
            // gives null, and a filled date gives its yymmdd text in quotes.
            if (value.AmcDocDate == "") { amcdocdate = "null"; }
            else { amcdocdate = "'" + MSDataTier.yymmdd(value.AmcDocDate) + "'"; }

            string amcfrom = "";
            if (value.AmcFrom == "") { amcfrom = "null"; }
            else { amcfrom = "'" + MSDataTier.yymmdd(value.AmcFrom) + "'"; }

            string amcupto = "";
            if (value.AmcUpto == "") { amcupto = "null"; }
            else { amcupto = "'" + MSDataTier.yymmdd(value.AmcUpto) + "'"; }

            uni = "0561";
            // AmcAmount goes in without quotes, so its text must already be a numeric literal;
            // ServiceProvide_Fid and company_fid are quoted.
            string qry = "insert into tbl_assetamc(amcdocno,amcamount,amcdocdate,amcfrom,amcupto,amcremarks,serviceprovider_fid,company_fid) values ('" +
                value.AmcDocNo + "'," + value.AmcAmount + "," + amcdocdate + "," + amcfrom + "," + amcupto + ",'" + value.AmcRemarks +
                "','" + value.ServiceProvide_Fid + "','" + Users.CompanyId + "')";

            System.Collections.Hashtable hs_input = new System.Collections.Hashtable();
            hs_input["s_query"] = qry;

            System.Collections.Hashtable hs_output = new System.Collections.Hashtable();
            hs_output["s_id"] = "";
            hs_output = dtr.output(hs_input, hs_output, "sp_output", out dtr.Err);
            int res;
            // The preset empty s_id means no key came back. Otherwise Convert.ToInt32 parses it
            // and throws FormatException on non-numeric text, unlike the TryParse used in
            // AssetVerification.
            if (hs_output["s_id"] == (object)"") { res = 0; }
            else { res = System.Convert.ToInt32(hs_output["s_id"].ToString()); }
            
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Assest AMC was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            // Callers get the new key on success and 0 after a duplicate or a failed insert.
            return res;
        }

        public override int UpdateData(Object o)
        {
 
            FieldNames.AssetAmc value = (FieldNames.AssetAmc)o;
            // Excluding the header's own pid lets an unchanged document number pass, while a
            // number held by another header of the company still blocks the update.
            string qrychk = "select * from tbl_assetamc where amcdocno='" + value.AmcDocNo + "' and company_fid = " + Users.CompanyId +" and assetamc_pid <>'"+value.AssetAmc_Pid+"'";

            if (dtr.checkloginexist(qrychk, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset AMC  with same AMC document no already exists.", dtr.Err);
                return 0;
            }
            string amcdocdate = "";
            if (value.AmcDocDate == "") { amcdocdate = "null"; }
            else { amcdocdate = "'" + MSDataTier.yymmdd(value.AmcDocDate) + "'"; }

            string amcfrom = "";
            if (value.AmcFrom == "") { amcfrom = "null"; }
            else { amcfrom = "'" + MSDataTier.yymmdd(value.AmcFrom) + "'"; }

            string amcupto = "";
            if (value.AmcUpto == "") { amcupto = "null"; }
            else { amcupto = "'" + MSDataTier.yymmdd(value.AmcUpto) + "'"; }

            uni = "0562";
            // The update is keyed only by assetamc_pid and leaves company_fid as stored.
            string qry = "update tbl_assetamc set amcdocno='" + value.AmcDocNo + "',amcamount=" + value.AmcAmount + ",amcdocdate=" + amcdocdate +
                ",amcfrom=" + amcfrom + ",amcupto=" + amcupto + ",amcremarks='" + value.AmcRemarks + "',serviceprovider_fid='" + value.ServiceProvide_Fid +
                "' where assetamc_pid=" + value.AssetAmc_Pid;

            int res = dtr.UpdateDB(qry, out dtr.Err);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset AMC was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return res;
        }

        public override int DeleteData(Object o)
        {
           
            FieldNames.AssetAmc value = (FieldNames.AssetAmc)o;

            string loc = Users.Locations;

            // Users.Locations is spliced into the not-in list, so an AMC with any detail asset
            // outside the user's locations cannot be deleted.
            string chk_loc = "select * from tbl_assetamcdetails, tbl_assets,tbl_assetdetails where " +
                "assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetamc_fid = " + value.AssetAmc_Pid +
                " and location_fid not in (" + loc + ")";

            DataTable dt = dtr.ExecuteDataTable(chk_loc, out dtr.Err);
            if (dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this AMC record.", dtr.Err);
                return 0;
            }

            uni = "0563+";

            // Both deletes go to UpdateDB as one semicolon-separated batch, the header first and
            // then its detail rows.
            string qry = "delete from tbl_assetamc where assetamc_pid=" + value.AssetAmc_Pid + ";";
            qry = qry + "delete from tbl_assetamcdetails where assetamc_fid = " + value.AssetAmc_Pid + ";";

            int res = dtr.UpdateDB(qry, out dtr.Err);
            if (res > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset AMC was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return res;
        }

        public override DataTable SelectData(Object o)
        {

            string qry = "";
            if (o is string)
            {
                string val = o.ToString();
                // Here the kind comes first and the key second, e.g. "detailid|7" or "all", the
                // reverse of AssetVerification; "detailid" without a '|' makes pair[1] throw.
                string[] pair = val.Split('|');
                if (pair[0] == "detailid")
                {
                    uni = "0564";
                    qry = "select * from tbl_assetamc where company_fid='" + Users.CompanyId +
                                "' and assetamc_pid='" + pair[1].Replace("'", "''") + "'";
                }
                else if (pair[0] == "all")
                {
                    uni = "0565";
                    // count(assetAMCdetails_pid) over a left join gives 0 for headers with no
                    // detail rows, and every non-aggregated column is listed in the group by.
                    qry = "select assetamc_pid,count(assetAMCdetails_pid) as assetcount, amcdocno, amcdocdate, amcfrom, amcupto, amcremarks, serviceprovider_fid, amcamount from "+
                        "tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='" + Users.CompanyId + "' "+
                        "group by assetamc_pid, amcdocno, amcdocdate, amcfrom, amcupto, amcremarks, serviceprovider_fid,  amcamount "+
                        "order by amcdocdate";
                }

            }
            //-----------------
            // get records from filter
            //-----------------
            else if (o is System.Collections.Hashtable)
            {
                uni = "0566";
                System.Collections.Hashtable hs = (System.Collections.Hashtable)o;
                qry = "select assetamc_pid,count(assetAMCdetails_pid) as assetcount, amcdocno, amcdocdate, amcfrom, amcupto, amcremarks, serviceprovider_fid, amcamount from " +
                    "tbl_assetamc left join tbl_assetamcdetails on assetamc_pid=assetamc_fid where tbl_assetamc.company_fid='" + Users.CompanyId + "' " ;
                if (hs.Contains("amcdocno"))
                {
                    // The document number is a prefix match: "AMC1" becomes like 'AMC1%', with
                    // single quotes doubled first.
                    qry += " and amcdocno like '" + hs["amcdocno"].ToString().Replace("'", "''") + "%' ";
                }

                // For the document date, both bounds give an inclusive range, a from date alone
                // gives a lower bound, and amcdocto alone is ignored.
                if (hs.Contains("amcdocto") && hs.Contains("amcdocfrom"))
                {
                    qry += " and (amcdocdate between '" + MSDataTier.yymmdd(hs["amcdocfrom"].ToString()) + "' and '" + MSDataTier.yymmdd(hs["amcdocto"].ToString()) + "') ";
                }
                else if (hs.Contains("amcdocfrom"))
                {
                    qry += " and amcdocdate >= '" + MSDataTier.yymmdd(hs["amcdocfrom"].ToString()) + "' ";
                }

                // The amcfromdt and amctodt keys filter the amcupto column, not amcfrom, following
                // the same pattern: both bounds, from only, or a to date ignored.
                if (hs.Contains("amcfromdt") && hs.Contains("amctodt"))
                {
                    qry += " and (amcupto between '" + MSDataTier.yymmdd(hs["amcfromdt"].ToString()) + "' and '" + MSDataTier.yymmdd(hs["amctodt"].ToString()) + "') ";
                }
                else if (hs.Contains("amcfromdt"))
                {
                    qry += " and amcupto >= '" + MSDataTier.yymmdd(hs["amcfromdt"].ToString()) + "' ";
                }
                qry += " group by assetamc_pid, amcdocno, amcdocdate, amcfrom, amcupto, amcremarks, serviceprovider_fid,  amcamount "+
                        "order by amcdocdate";
            }
            // An unmatched string kind or another argument type leaves qry empty, and that empty
            // text is what ExecuteDataTable receives.
            return dtr.ExecuteDataTable(qry, out dtr.Err);
        }
    }
}
