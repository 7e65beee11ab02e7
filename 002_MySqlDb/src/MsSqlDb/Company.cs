/*
 * Adds, reads, changes and deletes rows of the company table through the FamsData overrides, each
 * of which casts its argument to FieldNames.Company and works through the private MSDataTier dtr.
 * An insert goes to the stored procedure sp_company as a table of named values, while update and
 * delete build SQL text and pass it to UpdateDB. Each write reports through DisplayMessage with
 * code 1 on success and 0 on failure. On failure it passes a ~-joined detail carrying uni and
 * dtr.Err.
 */
using System.Linq;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using FieldNames;
namespace MsSqlDb
{
    public class Company : FamsData
    {
        private int id;
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
        public override int InsertData(object o)
        {
            FieldNames.Company c = (FieldNames.Company)o;

            // The keys of ht1 are the parameter names that sp_company receives. Besides the
            // company's own values, fixed values for username, pass and s_usertype are sent with
            // every insert.
            Hashtable ht1 = new Hashtable();
            ht1["companyname"] = c.CompanyName;
            ht1["companyaddr"] = c.Address;
            ht1["contactno"] = c.ContactNo;
            ht1["username"] = "Admin";
            ht1["pass"] = "123";
            ht1["s_usertype"] = "admin";
            ht1["currency"] = c.Currency;
            ht1["autoasset"] = c.AutoAsset;
            ht1["calctype"] = c.CalcType;
            ht1["excpurch"] = c.ExcPurch;
            ht1["excsale"] = c.ExcSale;
            ht1["roundoff"] = c.RoundOff;
            ht1["prefix"] = c.Prefix;
            ht1["suffix"] = c.Suffix;
            ht1["width"] = c.Width;
            ht1["startnumberwith"] = c.StartNumberWith;
            ht1["prefillwithzero"] = c.PrefillwithZero;
            ht1["reminderdays"] = c.ReminderDaya;


            ht1["excdiscard"] = c.ExcDiscard;
            ht1["excsplit"] = c.ExcludeSplit;
            ht1["city"] = c.City;
            ht1["pincode"] = c.Pincode;
            ht1["state"] = c.State;
            ht1["country"] = c.Country;
            ht1["fax"] = c.Fax;
            ht1["mobile"] = c.Mobile;
            ht1["email"] = c.Email;
            ht1["website"] = c.Website;
            ht1["contactno2"] = c.ContactNo2;
            ht1["exclease"] = c.ExcLease;
            ht1["openingbalsp"] = c.OpeningBalSP;


            // ht2 names the three outputs rc1, rc2 and rc3 that the procedure hands back; each
            // starts as an empty string.
            Hashtable ht2 = new Hashtable();

            ht2["rc1"] = "";
            ht2["rc2"] = "";
            ht2["rc3"] = "";

            ht2 = dtr.output(ht1, ht2, "sp_company", out dtr.Err);

            string msg = ht2["rc1"].ToString();
            string b_result1 = ht2["rc2"].ToString();
            string i_company_pid1 = ht2["rc3"].ToString();
            int result = 0;
            int i_company_pid = 0;
            int b_result = 0;
            int.TryParse(msg, out result);
            int.TryParse(b_result1, out i_company_pid);
            int.TryParse(i_company_pid1, out b_result);
            uni = "0481";
            // Success is decided only by dtr.Err being empty after the call. The method returns 1
            // on success and 0 otherwise, not a row count or an id.
            if (dtr.Err == "")
            {
                DisplayMessage.ShowMessage(1, "Details for company were successfully added.", dtr.Err);
                return (1);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "I" + "~" + uni + "~" + dtr.Err);
                return (0);
            }

        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Company c = (FieldNames.Company)o;


            string query = "";
            // A positive Company_Pid fetches that one company. A value of 0 or below lists all
            // companies by name, with no filter on Users.CompanyId.
            if (c.Company_Pid > 0)
            {
                uni = "0482";
                query = "select * from tbl_company where company_pid = " + c.Company_Pid;
            }
            else
            {
                uni = "0483";
                query = "select * from tbl_company order by companyname";
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }
        public override int UpdateData(object o)
        {
            FieldNames.Company c = (FieldNames.Company)o;
            uni = "0484";
            // Every column is set from the object, most of them as quoted text even when the value
            // is numeric. exclease and subperiodwisedepr go in unquoted, and OpeningBalSP is
            // written to the subperiodwisedepr column. The key is also compared as quoted text.
            string query = "update tbl_company set companyname='" + c.CompanyName + "',address='" + c.Address +
                            "',contactno='" + c.ContactNo + "', currency='" + c.Currency + "', AutoAsset ='" + c.AutoAsset + "', CalcType ='" + c.CalcType + "', ExcPurch='" + c.ExcPurch +
                            "', ExcSale ='" + c.ExcSale + "', RoundOff='" + c.RoundOff + "', prefix ='" + c.Prefix + "', suffix ='" + c.Suffix + "', width ='" + c.Width +
                            "', startnumberwith ='" + c.StartNumberWith + "', ReminderDays ='" + c.ReminderDaya + "', ExcDiscard ='" + c.ExcDiscard + "', prefillwithzero ='" + c.PrefillwithZero +
                            "', ExcSplit ='" + c.ExcludeSplit + "', city='" + c.City +
                            "', pincode='" + c.Pincode + "', state='" + c.State + "', country='" + c.Country + "', fax = '" + c.Fax +
                            "', mobile='" + c.Mobile + "', email='" + c.Email + "', website='" + c.Website + "', contactno2 = '" + c.ContactNo2 +
                            "',exclease=" + c.ExcLease  + ",subperiodwisedepr=" + c.OpeningBalSP +
                            " where company_pid='" + c.Company_Pid + "'";
            // Any value above 0 from UpdateDB counts as success, and that same value is returned
            // to the caller.
            int result = dtr.UpdateDB(query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for company were successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "U" + "~" + uni + "~" + dtr.Err);
            }
            return result;
        }
        public override int DeleteData(object o)
        {
            FieldNames.Company c = (FieldNames.Company)o;
            uni = "0485";
            // Removes the company row by id, with no lookup for rows in other tables that still
            // refer to it.
            string query = "delete from tbl_company where company_pid='" + c.Company_Pid + "'";
            int result = dtr.UpdateDB(query, out dtr.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for company were successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + "~" + Users.GPName + "~" + "D" + "~" + uni + "~" + dtr.Err);
            }
            return result;
        }
    }
}
