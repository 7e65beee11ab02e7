/*
 * Adds, lists, searches, updates and deletes insurance documents on SQL Server, one
 * tbl_assetinsurance row per document, with linked rows in tbl_assetinsurancedetails. Each write
 * first checks a rule with one query (no duplicate document number in the company, or no linked
 * asset outside the user's locations). It then runs the write and reports the outcome through
 * DisplayMessage. The shared dtr instance carries each call's error text in its Err field, and
 * failure messages add a code made of the group name, an operation letter and the uni value.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MsSqlDb
{
    public class AssetInsurance : FamsData
    {
        /// <summary>
        /// One data-tier instance serves every method of this object, so dtr.Err holds the error
        /// text from the most recent call.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        string uni = "";
        public AssetInsurance() { }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL Server string literal;
        /// backslashes are left alone, and null becomes an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns the new id from the stored procedure, or 0 when the document number is already
        /// used or the insert fails.
        /// </summary>
        public override int InsertData(object o)
        {

            string s_query = "";
            FieldNames.AssetInsurance fn = (FieldNames.AssetInsurance)o;
            // The document number must be unique within the company; a match stops the insert with
            // message type 2 before any write.
            string s_sql = "select * from tbl_assetinsurance where assetinsurancedocno='" + SqlText(fn.AssetInsuranceDocNo) + "' and company_fid = " + Users.CompanyId + "";
            if (dtr.checkloginexist(s_sql, out dtr.Err))
            {

                DisplayMessage.ShowMessage(2, "Asset Insurance  with same Document No. already exists.", dtr.Err);
                return 0;
            }

            string sdocdate = "";

            string sto = "";
            string sfromdt = "";
            // An empty date is written as SQL null without quotes; any other value is turned into
            // text by yymmdd and quoted.
            if (fn.AssetInsuranceDocDate.ToString() == "")
                sdocdate = "null";
            else
                sdocdate = "'" + DAL.MSDataTier.yymmdd(fn.AssetInsuranceDocDate.ToString()) + "'";
            if (fn.InsuranceFrom.ToString() == "")
                sfromdt = "null";
            else
                sfromdt = "'" + DAL.MSDataTier.yymmdd(fn.InsuranceFrom.ToString()) + "'";

            if (fn.InsuranceUpto.ToString() == "")
                sto = "null";
            else
                sto = "'" + DAL.MSDataTier.yymmdd(fn.InsuranceUpto.ToString()) + "'";
            uni = "0141";
            s_query = "insert into tbl_assetinsurance(assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insurancefrom,insuranceupto,insurancevalue,insurancepremium,policyno,insuranceremarks,company_fid)values('" + SqlText(fn.AssetInsuranceDocNo) + "'," + sdocdate + ",'" + SqlText(fn.Insuranceauthority_Fid) + "'," + sfromdt + "," + sto + ",'" + SqlText(fn.InsuranceValue) + "','" + SqlText(fn.InsurancePremium) + "','" + SqlText(fn.PolicyNo) + "','" + SqlText(fn.InsuranceRemarks) + "','" + Users.CompanyId + "')";
            Hashtable hsInput = new Hashtable();
            hsInput["s_query"] = s_query; //query for first insertion of Asset Insurance
            Hashtable hsOutput = new Hashtable();
            hsOutput["s_id"] = "";
            // The insert text is handed to the "sp_output" procedure, which is expected to fill
            // "s_id" in the output table.
            hsOutput = dtr.output(hsInput, hsOutput, "sp_output", out dtr.Err);

            string s_id = hsOutput["s_id"].ToString();
            int result = 0;
            // TryParse leaves result at 0 when s_id is empty or not a number, so that case is
            // reported as a failure.
            int.TryParse(s_id, out result);

            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance was successfully created.", dtr.Err);
            }
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            return result;

        }
        /// <summary>
        /// Takes either a FieldNames.AssetInsurance for a list or a single row, or a Hashtable of
        /// search filters.
        /// </summary>
        public override System.Data.DataTable SelectData(object o)
        {
            string s_query = "";
            if (!(o is Hashtable))
            {
                FieldNames.AssetInsurance fields = (FieldNames.AssetInsurance)o;
                // Id 0 means list every document of the company; any other id fetches that one row
                // with all its columns.
                if (fields.AssetInsurance_Pid == 0)
                {
                    uni = "0142";
                    // The left join keeps documents with no linked assets; count over the detail
                    // id gives them 0 because their null ids aren't counted.
                    s_query = "SELECT assetinsurance_pid,count(assetinsurancedetail_pid) as assetcount, assetinsurancedocno, assetinsurancedocdate, insuranceauthority_fid, insurancefrom, insuranceupto, insurancevalue, insurancepremium, policyno, insuranceremarks ";
                    s_query += "FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid  where tbl_assetinsurance.company_fid=" + Users.CompanyId + " group by assetinsurance_pid, assetinsurancedocno, assetinsurancedocdate, insuranceauthority_fid, insurancefrom, insuranceupto, insurancevalue, insurancepremium, policyno, insuranceremarks  order by assetinsurancedocdate";
                }
                else
                {
                    uni = "0143";
                    s_query = "select * from tbl_assetinsurance where company_fid='" + Users.CompanyId + "' and assetinsurance_pid='" + fields.AssetInsurance_Pid + "'";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0144";
                Hashtable ht = (Hashtable)o;
                s_query = "SELECT assetinsurance_pid,count(assetinsurancedetail_pid) as assetcount, assetinsurancedocno, assetinsurancedocdate, insuranceauthority_fid, insurancefrom, insuranceupto, insurancevalue, insurancepremium, policyno, insuranceremarks ";
                s_query += "FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid  where tbl_assetinsurance.company_fid='" + Users.CompanyId + "' ";

                // Each key is optional. The policy number matches as a prefix, so "PX" finds
                // "PX-1" and "PX22".
                if (ht.Contains("insurancepolicyno"))
                {
                    s_query += " and policyno like '" + SqlText(ht["insurancepolicyno"]) + "%' ";
                }
                // A document-date range needs both keys; "from" alone gives an open upper bound,
                // and "to" alone is ignored.
                if (ht.Contains("insurancedocto") && ht.Contains("insurancedocfrom"))
                {
                    s_query = s_query + " and (assetinsurancedocdate between '" + DAL.MSDataTier.yymmdd(ht["insurancedocfrom"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["insurancedocto"].ToString()) + "') ";
                }
                else if (ht.Contains("insurancedocfrom"))
                {
                    s_query = s_query + " and assetinsurancedocdate >= '" + DAL.MSDataTier.yymmdd(ht["insurancedocfrom"].ToString()) + "' ";
                }

                // The same rule applies to the expiry-date filter on insuranceupto, using the keys
                // insurancefromdt and insurancetodt.
                if (ht.Contains("insurancetodt") && ht.Contains("insurancefromdt"))
                {
                    s_query = s_query + " and (insuranceupto between '" + DAL.MSDataTier.yymmdd(ht["insurancefromdt"].ToString()) + "' and '" + DAL.MSDataTier.yymmdd(ht["insurancetodt"].ToString()) + "') ";
                }
                else if (ht.Contains("insurancefromdt"))
                {
                    s_query = s_query + " and insuranceupto >= '" + DAL.MSDataTier.yymmdd(ht["insurancefromdt"].ToString()) + "' ";
                }
                // GROUP BY is added only after all filters, since SQL needs every WHERE condition
                // before it.
                s_query += " group by assetinsurance_pid, assetinsurancedocno, assetinsurancedocdate, insuranceauthority_fid, insurancefrom, insuranceupto, insurancevalue, insurancepremium, policyno, insuranceremarks order by assetinsurancedocdate";
            }
            return dtr.ExecuteDataTable(s_query, out dtr.Err);
        }

        public override int UpdateData(object o)
        {
            uni = "0145";
            string s_query = "";
            FieldNames.AssetInsurance fields = (FieldNames.AssetInsurance)o;

            // Same duplicate check as InsertData but leaves out the row being edited, so saving a
            // document with its own number passes.
            string s_sql = "select * from tbl_assetinsurance where assetinsurancedocno='" + SqlText(fields.AssetInsuranceDocNo) + "' and company_fid = " + Users.CompanyId + " and " + "assetinsurance_pid <>'" + fields.AssetInsurance_Pid + "'";
            if (dtr.checkloginexist(s_sql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset Insurance  with same Document No. already exists.", dtr.Err);
                return 0;
            }

            string sdocdate = "";
            string sfromdt = "";
            string sto = "";
            if (fields.AssetInsuranceDocDate.ToString() == "")
                sdocdate = "null";
            else
                sdocdate = "'" + DAL.MSDataTier.yymmdd(fields.AssetInsuranceDocDate.ToString()) + "'";
            if (fields.InsuranceFrom.ToString() == "")
                sfromdt = "null";
            else
                sfromdt = "'" + DAL.MSDataTier.yymmdd(fields.InsuranceFrom.ToString()) + "'";

            if (fields.InsuranceUpto.ToString() == "")
                sto = "null";
            else
                sto = "'" + DAL.MSDataTier.yymmdd(fields.InsuranceUpto.ToString()) + "'";
            // The WHERE clause matches both the id and the company, so a row of another company is
            // never changed.
            s_query = "update tbl_assetinsurance set assetinsurancedocno='" + SqlText(fields.AssetInsuranceDocNo) + "',assetinsurancedocdate=" + sdocdate + ",insuranceauthority_fid='" + SqlText(fields.Insuranceauthority_Fid) + "',insurancefrom=" + sfromdt + ",insuranceupto=" + sto + ",insurancevalue='" + SqlText(fields.InsuranceValue) + "',insurancepremium='" + SqlText(fields.InsurancePremium) + "',policyno='" + SqlText(fields.PolicyNo) + "',insuranceremarks='" + SqlText(fields.InsuranceRemarks) + "',company_fid='" + Users.CompanyId + "' where assetinsurance_pid='" + fields.AssetInsurance_Pid + "' and company_fid='" + Users.CompanyId + "'";

            // A result of 0 or below, meaning no row matched or an error, is reported as a
            // failure.
            int result = dtr.UpdateDB(s_query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance was successfully updated.", dtr.Err);
            }
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            return result;

        }
        public override int DeleteData(object o)
        {
            // Deleting is refused when any asset linked to the document sits in a location outside
            // the user's list in Users.Locations.
            FieldNames.AssetInsurance fn = (FieldNames.AssetInsurance)o;
            string s_loc = Users.Locations;
            string s_sql = "select * from tbl_assetinsurancedetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetinsurance_fid = " + fn.AssetInsurance_Pid + " and location_fid not in (" + s_loc + ")";
            DataTable dt = dtr.ExecuteDataTable(s_sql, out dtr.Err);
            if (dt.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Insurance record.", dtr.Err);
                return 0;
            }
            uni = "0146+";
            // Deletes the document and then its detail rows in one batch, and result decides which
            // message is shown.
            string s_query = "delete from tbl_assetinsurance where assetinsurance_pid='" + fn.AssetInsurance_Pid + "' and company_fid='" + Users.CompanyId + "';delete from tbl_assetinsurancedetails where assetinsurance_fid=" + fn.AssetInsurance_Pid + ";";
            int result = dtr.UpdateDB(s_query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance was successfully deleted.", dtr.Err);
            }
            else
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            return result;
        }
    }
}
