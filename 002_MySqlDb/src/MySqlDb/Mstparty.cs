/*
 * Manages party records in tbl_party for the current company: insert, update, delete and select.
 * Each method builds a SQL string and runs it through the dtr DataTier instance. Insert and update
 * first run a name lookup and stop with a message and a 0 result when a match is found. Delete
 * first looks for the ids in tbl_assetsale. Before each step a code is stored in uni, so a failure
 * message carries that code together with Users.GPName and dtr.Err.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Windows.Forms;
using Conversion;
namespace MySqlDb
{
    public class MstParty : FamsData
    {
        /// <summary>
        /// Holds the code of the step in progress. Each method overwrites it, and it is read only
        /// when building error detail.
        /// </summary>
        string uni = "";
        public override int InsertData(object party)
        {
            FieldNames.Party Party = (FieldNames.Party)party;
            uni = "0981";
            // The duplicate check is scoped by company_fid, so the same name may exist under
            // another company.
            string sqlQ = "select * from tbl_party where partyname = '" + SqlText(Party.PartyName) + "' and company_fid=" + Users.CompanyId + "";
            bool isexists = dtr.checkloginexist(sqlQ,out(dtr.Err));
            if (isexists == true)
            {
                DisplayMessage.ShowMessage(2, "Party with same name already exists.", dtr.Err);
                return 0;
            }
            uni ="0982";
            string quaryParty = "insert into tbl_party(partyname,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website)" +
                           "values('" + SqlText(Party.PartyName) + "'," + Users.CompanyId + ",'" + SqlText(Party.Address) + "','" + SqlText(Party.City) + "','"+ SqlText(Party.Pincode) +"','"+SqlText(Party.State)+"','"+SqlText(Party.Country)+"','"+SqlText(Party.Fax)+"','"+SqlText(Party.ContactNo1)+"','"+SqlText(Party.ContactNo2)+"','" + SqlText(Party.MobileNo) + "','" + SqlText(Party.Email) + "','" + SqlText(Party.WebSite) + "')";
            int result = dtr.UpdateDB(quaryParty,out(dtr.Err));
            // A result above zero counts as success and is returned as is. A duplicate and a
            // failed insert both return 0 to the caller.
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Party was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "I" + " " + uni + " " + dtr.Err);
            }
            return result;
        }
        public override int UpdateData(object party1)
        {
            FieldNames.Party Party = (FieldNames.Party)party1;
            uni = "0983";
            // The party_pid <> clause leaves out the row being edited, so saving a party without
            // renaming it is not treated as a duplicate.
            string sqlQ = "select * from tbl_party where partyname = '" + SqlText(Party.PartyName) + "' and party_pid <> " + Party.Party_Pid + " and company_fid=" + Users.CompanyId + "";
            bool isexists = dtr.checkloginexist(sqlQ, out(dtr.Err));
            if (isexists == true)
            {
                DisplayMessage.ShowMessage(2, "Party with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0984";
            // Every column is overwritten, and a null field becomes an empty string in the SQL.
            // company_fid is not part of the SET list.
            string checkQ = " update tbl_party set partyname='" + SqlText(Party.PartyName) + "'," +
                            "address = '" + SqlText(Party.Address) + "',"+
                            "contactno1 = '" + SqlText(Party.ContactNo1) + "'," +
                             "contactno2 = '" + SqlText(Party.ContactNo2) + "'," +
                            "mobileno = '" + SqlText(Party.MobileNo) + "'," +
                            "email = '" + SqlText(Party.Email) + "'," +
                            "website = '" + SqlText(Party.WebSite) + "'," +
                            "city = '" + SqlText(Party.City) + "'," +
                            "pincode = '" + SqlText(Party.Pincode) + "'," +
                            "state = '" + SqlText(Party.State) + "'," +
                            "country = '" + SqlText(Party.Country) + "'," +
                            "fax = '" + SqlText(Party.Fax) + "' where party_pid=" + Party.Party_Pid + "";
            int result = dtr.UpdateDB(checkQ, out(dtr.Err));
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Party was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "U" + " " + uni + " " + dtr.Err);
            }
            return result;
                   }
        public override int DeleteData(object party1)
        {
            // Expects a Hashtable whose Party_Pid entry holds a comma-separated id list, so one
            // call can remove several parties.
            Hashtable Party = (Hashtable)party1;
            uni = "0985";

            // If any listed id appears in tbl_assetsale, the whole delete is refused, including
            // the ids that are not referenced.
            string checkQ = "SELECT t.party_fid FROM tbl_assetsale t where party_fid in (" + IdList(Party["Party_Pid"].Str()) + ")";
            bool isexists = dtr.checkloginexist(checkQ, out(dtr.Err));
            if (isexists == true)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete party, it is in use.", dtr.Err);
                return 0;
            }

            uni = "0986";
            string checkQ1 = "delete from tbl_party where party_pid in (" + IdList(Party["Party_Pid"].Str()) + ")";
            int result = dtr.UpdateDB(checkQ1, out(dtr.Err));
            if(result>0)
            {
                DisplayMessage.ShowMessage(1, "Party was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + " " + Users.GPName + " " + "D" + " " + uni + " " + dtr.Err);
            }
            return result;
        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Party Party = (FieldNames.Party)o;
            string checkQ = "";
            // A Party_Pid of 0 lists all parties of the current company, ordered by name. Any
            // other id returns that single row, with no company filter.
            if (Party.Party_Pid == 0)
            {
                uni = "0987";
                checkQ = "select * from tbl_party where company_fid=" + Users.CompanyId + " order by partyname";
            }
            else
            {
                uni = "0988";
                checkQ = "select * from tbl_party where party_pid = " + Party.Party_Pid + "";
            }
            // Unlike the write methods, this shows no message, and any error is left only in
            // dtr.Err.
            return dtr.ExecuteDataTable(checkQ, out (dtr.Err));
        }

        /// <summary>
        /// Doubles each backslash, so a\b becomes a\\b. Null stays null, and it joins into the
        /// query as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\");
        }

        private static string IdList(string ids)
        {
            // Splits on commas and drops empty entries. For example, " 12, 7,,3" gives "12,7,3",
            // and a null or empty input gives "".
            string[] parts = (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                // Convert.ToInt64 throws on a non-numeric or out-of-range part. Round-tripping
                // through long also normalises a value such as "007" to "7".
                parts[i] = System.Convert.ToInt64(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// There is one DataTier per MstParty. Its Err field is the out argument of every call, so
        /// it holds the error of the most recent query.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
    }
}
