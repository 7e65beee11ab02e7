/*
 * Inserts, updates, deletes and selects insurance authority rows in tbl_insuranceauthority through
 * one shared DAL.DataTier, building each SQL statement as a string. Before writing, insert and
 * update run a duplicate-name query scoped to the current company and stop with a warning if it
 * matches. Delete first refuses when any asset insurance row still references one of the ids. Each
 * write reports its outcome through DisplayMessage and returns the affected row count, or 0 when
 * the request is blocked or fails. The uni field carries a step code that is appended to error
 * details.
 */
using System.Data;
using System.Web.UI.WebControls;
using Conversion;
using System.Collections;


namespace MySqlDb
{
    public class MstInsuranceAuthority : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Step code, reassigned before each query. Failure messages append it after an operation
        /// letter (I, U or D), so a failed insert reports 0862 and a rejected delete id list
        /// reports 0865.
        /// </summary>
        string uni = "";
        public MstInsuranceAuthority()
        {
        }

        /// <summary>
        /// Normalises a comma-separated id list: each part is trimmed and must parse as a long, and
        /// the parsed values are rejoined, so " 12, 7" becomes "12,7". Any part that fails to parse
        /// makes the whole result null. That includes "3,,4", and a null or empty input, which
        /// splits into one empty part.
        /// </summary>
        private static string IdList(string s)
        {
            string[] parts = (s ?? "").Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                long v;
                if (!long.TryParse(parts[i].Trim(), out v)) return null;
                parts[i] = v.ToString();
            }
            return string.Join(",", parts);
        }

        public override int InsertData(object o)
        {

            #region "Insurance Authority - (0861 - 0868)"

            FieldNames.InsuranceAuthority objInsuranceAuthority = (FieldNames.InsuranceAuthority)o;
            uni = "0861";
            // If this company already uses the name, the insert is blocked and 0 is returned
            // before anything is written.
            string qry = "select * from tbl_insuranceauthority where insuranceauthorityname = '" + objInsuranceAuthority.InsuranceAuthorityName + "' and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(qry, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Insurance authority with same name already exists.",dtr.Err);
                return 0;
            }
            uni = "0862";
            string sql = "insert into tbl_insuranceauthority(insuranceauthorityname,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website) values('" + objInsuranceAuthority.InsuranceAuthorityName + "'," + Users.CompanyId + ",'" + objInsuranceAuthority.Address + "','" + objInsuranceAuthority.City + "','" + objInsuranceAuthority.Pincode + "','" + objInsuranceAuthority.State + "','" + objInsuranceAuthority.Country + "','" + objInsuranceAuthority.Fax + "','" + objInsuranceAuthority.ContactNo1 + "','" + objInsuranceAuthority.ContactNo2 + "','" + objInsuranceAuthority.MobileNo + "','" + objInsuranceAuthority.Email + "','" + objInsuranceAuthority.WebSite + "')";
            int n = dtr.UpdateDB(sql, out dtr.Err);
            // UpdateDB's count alone decides which message is shown. A count of zero or less is
            // reported as an error and returned unchanged.
            if (n > 0)
            {
               
                DisplayMessage.ShowMessage(1, "Insurance authority was successfully created.",Users.GPName+ dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return n;

        #endregion
        }
        public override int UpdateData(object o)
        {

            #region "Insurance Authority - (0863 - 0864)"

            FieldNames.InsuranceAuthority objInsuranceAuthority = (FieldNames.InsuranceAuthority)o;
            uni = "0863";
            // Excluding the record's own pid lets an authority be saved under its unchanged name
            // without being reported as a duplicate.
            string qry = "select * from tbl_insuranceauthority where insuranceauthorityname = '" + objInsuranceAuthority.InsuranceAuthorityName + "' and insuranceauthority_pid <>" + objInsuranceAuthority.InsuranceAuthority_Pid + " and company_fid=" + Users.CompanyId + "";
            if (dtr.checkloginexist(qry, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Insurance authority with same name already exists.",dtr.Err);
                return 0;
            }
            uni = "0864";
            // The where clause matches on pid alone, and company_fid is not among the columns set.
            string sql = "update tbl_insuranceauthority set insuranceauthorityname = '" + objInsuranceAuthority.InsuranceAuthorityName + "',address = '" + objInsuranceAuthority.Address + "',contactno1 = '" + objInsuranceAuthority.ContactNo1 + "',contactno2 = '" + objInsuranceAuthority.ContactNo2 + "'," +
                        "mobileno = '" + objInsuranceAuthority.MobileNo + "',email = '" + objInsuranceAuthority.Email + "',website = '" + objInsuranceAuthority.WebSite + "',city = '" + objInsuranceAuthority.City + "',pincode = '" + objInsuranceAuthority.Pincode + "'" +
                        ",state = '" + objInsuranceAuthority.State + "',country = '" + objInsuranceAuthority.Country + "',fax = '" + objInsuranceAuthority.Fax + "' where insuranceauthority_pid = " + objInsuranceAuthority.InsuranceAuthority_Pid + "";
            int n = dtr.UpdateDB(sql, out dtr.Err);
            if (n > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance authority was successfully updated.",dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return n;

        #endregion
        }
        public override int DeleteData(object o)
        {

            #region "Insurance Authority - (0865 - 0866)"
            uni = "0865";
            Hashtable q = (Hashtable)o;


            // The normalised list feeds both the in-use check and the delete, so a malformed list
            // aborts before either query runs.
            string ids = IdList(C.Str(q["InsuranceAuthority_Pid"]));
            if (ids == null)
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni);
                return 0;
            }
            // If any listed authority is referenced in tbl_assetinsurance, the whole batch is
            // refused and no id from the list is deleted.
            string qryCheck = "SELECT insuranceauthority_fid FROM tbl_assetinsurance where insuranceauthority_fid in (" + ids + ")";

            if (dtr.checkloginexist(qryCheck, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete insurance authority, it is in use.", dtr.Err);

                return 0;
            }

            uni = "0866";
            // The delete is limited to the current company, so listed ids belonging to another
            // company are left in place and lower the returned count.
            string sql = "delete from tbl_insuranceauthority where insuranceauthority_pid in (" + ids + ") and company_fid=" + Users.CompanyId + "";
            int n = dtr.UpdateDB(sql, out dtr.Err);
            if (n > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance authority was successfully deleted.",dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return n;

        #endregion
        }
        public override DataTable SelectData(object o)
        {
            #region "Insurance Authority - (0867 - )"
            FieldNames.InsuranceAuthority objInsuranceAuthority = (FieldNames.InsuranceAuthority)o;
            string sql = "";
            // A pid of 0 selects all of this company's authorities, sorted by name. Any other pid
            // selects the row with that pid.
            if (objInsuranceAuthority.InsuranceAuthority_Pid == 0)
            {
                uni = "0867";
                sql = "select * from tbl_insuranceauthority  where company_fid=" + Users.CompanyId + " order by insuranceauthorityname";
            }
            else
            {
                uni = "0868";
                sql = "select * from tbl_insuranceauthority where insuranceauthority_pid = '" + objInsuranceAuthority.InsuranceAuthority_Pid + "'";
            }
            // The table comes straight from ExecuteDataTable. Errors land in dtr.Err, and this
            // method shows no message.
            return dtr.ExecuteDataTable(sql, out dtr.Err);
            #endregion
        }
    }
}
