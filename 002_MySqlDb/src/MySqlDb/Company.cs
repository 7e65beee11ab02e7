/*
 * Manages company records in MySQL through DAL.DataTier. Creating a company passes every setting
 * to the sp_company stored procedure as named inputs and reads three outputs. Updating builds one
 * UPDATE statement with escaped text fields and the logo as a hex literal, and refuses to turn off
 * workflow while assets await approval. Select returns one company or all of them by name, and
 * delete removes one by key. Each method sets uni and reports the outcome through DisplayMessage.
 */
using System;
using System.Data;
using System.Collections;
using DAL;
using Microsoft.Win32;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Data.OleDb;

namespace MySqlDb
{
    /// <summary>
    /// Summary description for Company
    /// </summary>
    public class Company : FamsData
    {
        /// <summary>
        /// Shared data tier whose Err field carries the error of the last call.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";
        int id = 0;

        /// <summary>
        /// MySQL treats backslash as an escape inside string literals, so backslashes are doubled
        /// as well as quotes; for example C:\x's becomes C:\\x''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("\\", "\\\\").Replace("'", "''");
        }

        public override int InsertData(object o)
        {
            // Each setting is stored under the stored procedure's parameter name, so these keys
            // must match the procedure's inputs.
            FieldNames.Company comp = (FieldNames.Company)o;
            Hashtable htinput = new Hashtable();
            htinput["companyname"] = comp.CompanyName;
            htinput["companycode"] = comp.CompanyCode;
            htinput["companyaddr"] = comp.Address;
            htinput["contactno"] = comp.ContactNo;
            // A new company gets a fixed initial admin account.
            htinput["username"] = "Admin";
            htinput["pass"] = "123";
            htinput["s_usertype"] = "admin";
            htinput["currency"] = comp.Currency;
            htinput["autoasset"] = comp.AutoAsset;
            htinput["calctype"] = comp.CalcType;
            htinput["excpurch"] = comp.ExcPurch;
            htinput["excsale"] = comp.ExcSale;
            htinput["roundoff"] = comp.RoundOff;
            htinput["prefix"] = comp.Prefix;
            htinput["suffix"] = comp.Suffix;
            htinput["width"] = comp.Width;
            htinput["startnumberwith"] = comp.StartNumberWith;
            htinput["prefillwithzero"] = comp.PrefillwithZero;
            htinput["reminderdays"] = comp.ReminderDaya;
            htinput["excdiscard"] = comp.ExcDiscard;
            htinput["excsplit"] = comp.ExcludeSplit;
            htinput["city"] = comp.City;
            htinput["pincode"] = comp.Pincode;
            htinput["state"] = comp.State;
            htinput["country"] = comp.Country;
            htinput["fax"] = comp.Fax;
            htinput["mobile"] = comp.Mobile;
            htinput["email"] = comp.Email;
            htinput["website"] = comp.Website;
            htinput["contactno2"] = comp.ContactNo2;
            htinput["exclease"] = comp.ExcLease;
            htinput["openingbalsp"] = comp.OpeningBalSP;
            htinput["nosalediscdepr"] = comp.NoSaleDiscDepr;
            htinput["ItDepDetails"] = comp.ItDepDetails;
            htinput["EnableWorkflow"] = comp.EnableWorkFlow;
            htinput["lessthan15days"] = comp.LessThan15Days;
            htinput["leap365"] = comp.Leap365;
            htinput["showDeprDays"] = comp.ShowDeprDays;
            htinput["recoverDepr"] = comp.RecoverDepr;
            htinput["isSeasonal"] = comp.ISSeasonal;
            htinput["carryforwardITDep"] = comp.CarryForwardITDep;
            htinput["transfertoGeneralReserve"] = comp.TransferToGeneralReserve;
            htinput["tranferfromGeneralReserve"] = comp.TransferFromGeneralReserve;
            htinput["slmExpiryRateConstant"] = comp.SlmExpiryRateConstant;
            htinput["slmResidualValueAfterDepr"] = comp.SLMResidualValueAfterDepr;
            htinput["wdvResidualValueBeforeDepr"] = comp.WDVResidualValueBeforeDepr;
            htinput["residualvalueroundoff"] = comp.ResidualValueRoundOff;
            htinput["amcexpiryreminder"] = comp.ReminderDaysForAMCExpiry;
            htinput["insuranceexpiryreminder"] = comp.ReminderDaysForInsuranceExpiry;
            htinput["considerAccDeponLease"] = comp.ConsiderAccDepOnLease;
            htinput["ddbmResidualValueAfterDepr"] = comp.DDBMResidualValueAfterDepr;
            htinput["devideBydaysIfAssetExpire"] = comp.DevideBydaysIfAssetExpire;
            htinput["autoassetcodeifdependent"] = comp.AutoAssetCodeIfDependent;
            htinput["matchcostbreakup"] = comp.MatchCostBreakup;
            htinput["EnableCurrency"] = comp.EnableCurrency;


            // The three output names rc1, rc2 and rc3 are declared here, and the table is replaced
            // by the one dtr.output returns.
            Hashtable htout = new Hashtable();
            htout["rc1"] = "";
            htout["rc2"] = "";
            htout["rc3"] = "";
            htout = dtr.output(htinput, htout, "sp_company", out dtr.Err);
            string returnResult = htout["rc1"].ToString();
            string returnResult1 = htout["rc2"].ToString();
            string eno = htout["rc3"].ToString();
            int returnresult;
            int SBreturnresult;
            int EBreturnresult;
            // TryParse leaves 0 for empty or non-numeric outputs instead of throwing.
            int.TryParse(returnResult, out returnresult);
            int.TryParse(returnResult1, out SBreturnresult);
            int.TryParse(eno, out EBreturnresult);
            uni = "0481";

            // Success is judged only by an empty dtr.Err, and the method returns 1 or 0 rather
            // than a row count.
            if (dtr.Err == "")
            {
                DisplayMessage.ShowMessage(1, "Details for company were successfully added.", dtr.Err);  // for success message.
                return 1;
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                return 0;
            }

        }

        public override DataTable SelectData(object o)
        {
            FieldNames.Company comp = (FieldNames.Company)o;
            string str = "";
            // A positive Company_Pid selects that company; 0 or less lists all companies ordered
            // by name.
            if (comp.Company_Pid > 0)
            {
                uni = "0482";
                str = "select * from tbl_company where company_pid = " + comp.Company_Pid;
            }
            else
            {
                uni = "0483";
                str = "select * from tbl_company order by companyname";
            }

            return dtr.ExecuteDataTable(str, out dtr.Err);


        }
        public override int UpdateData(object o)
        {
            FieldNames.Company comp = (FieldNames.Company)o;
            uni = "0484";
            string query = "select * from tbl_assetdetailstemp where company_fid=" + Users.CompanyId;
            // Disabling workflow is refused while tbl_assetdetailstemp still holds rows for the
            // current company.
            if (comp.EnableWorkFlow == 0 && dtr.checkloginexist(query, out dtr.Err))
            {
                DisplayMessage.ShowMessage(0, "", "There are some assets pending for approval.Please clear those records before disabling workflow.");
                return 0;
            }
            // BitConverter gives text such as "0A-FF"; removing the dashes leaves "0AFF", which is
            // written as the blob literal x'0AFF'. A null logo throws here.
            string cmplogo = System.BitConverter.ToString(comp.CompanyLogo);
            if (cmplogo != "")
            {
                cmplogo = cmplogo.Replace("-", ""); ;
            }
            // Text fields go through SqlText, while numeric and flag settings are concatenated as
            // they format.
            string q = "update tbl_company set companycode='" + SqlText(comp.CompanyCode) + "',companyname='" + SqlText(comp.CompanyName) + "',address='" + SqlText(comp.Address) + "',contactno='" + SqlText(comp.ContactNo) + "',";
            q += "currency='" + SqlText(comp.Currency) + "', AutoAsset ='" + comp.AutoAsset + "', CalcType ='" + comp.CalcType + "', ExcPurch='" + comp.ExcPurch + "', ExcSale ='" + comp.ExcSale + "',";
            q += "RoundOff='" + comp.RoundOff + "', prefix ='" + SqlText(comp.Prefix) + "', suffix ='" + SqlText(comp.Suffix) + "', width ='" + comp.Width + "', startnumberwith ='" + comp.StartNumberWith + "', ReminderDays ='" + comp.ReminderDaya + "', ExcDiscard ='" + comp.ExcDiscard + "',";
            q += " prefillwithzero ='" + comp.PrefillwithZero + "', ExcSplit ='" + comp.ExcludeSplit + "' , city='" + SqlText(comp.City) + "', pincode='" + SqlText(comp.Pincode) + "', state='" + SqlText(comp.State) + "', country='" + SqlText(comp.Country) + "', fax = '" + SqlText(comp.Fax) + "', mobile='" + SqlText(comp.Mobile) + "', email='" + SqlText(comp.Email) + "', website='" + SqlText(comp.Website) + "', contactno2 = '" + SqlText(comp.ContactNo2) + "' ";
            q += " , exclease=" + comp.ExcLease + "";
            q += " ,subperiodwisedepr=" + comp.OpeningBalSP + "";
            q += " ,nodiscardsaledepr=" + comp.NoSaleDiscDepr + " ";
            q += " ,itbookdetails=" + comp.ItDepDetails;
            q += ",enableworkflow=" + comp.EnableWorkFlow;
            q += ",lessthan15days=" + comp.LessThan15Days + " ";
            q += ",saveDeprDays=" + comp.ShowDeprDays;
            q += ",365days=" + comp.Leap365 + "";
            q += ",recoverDepr=" + comp.RecoverDepr + "";
            q += ",isseasonal=" + comp.ISSeasonal + "";
            q += ",loginMode='" + SqlText(comp.LoginMode) + "',activedirectory_fid=" + comp.ActiveDirectory_fid + "";
            q += ",carryforwardItDepr=" + comp.CarryForwardITDep + "";
            q += ",transfertoGeneralReserve='" + SqlText(comp.TransferToGeneralReserve) + "',tranferfromGeneralReserve='" + SqlText(comp.TransferFromGeneralReserve) + "'";
            q += ",SlmExpiryRateConstant=" + comp.SlmExpiryRateConstant + "";
            q += ",slmResidualValueAfterDepr=" + comp.SLMResidualValueAfterDepr + "";
            q += ",wdvResidualValueBeforeDepr=" + comp.WDVResidualValueBeforeDepr + "";
            q += ",residualvalueroundoff=" + comp.ResidualValueRoundOff + "";
            q += ",amcexpiryreminder=" + comp.ReminderDaysForAMCExpiry + "";
            q += ",insuranceexpiryreminder=" + comp.ReminderDaysForInsuranceExpiry + "";
            q += ",considerAccDeponLease=" + comp.ConsiderAccDepOnLease + "";
            q += ",ddbmResidualValueAfterDepr=" + comp.DDBMResidualValueAfterDepr + "";
            q += ",devideBydaysIfAssetExpire=" + comp.DevideBydaysIfAssetExpire + "";
            q += ",autoassetcodeifdependent=" + comp.AutoAssetCodeIfDependent + "";
            q += ",matchcostbreakup=" + comp.MatchCostBreakup + "";
            q += ",enablecurrency=" + comp.EnableCurrency + "";
            // An empty logo array gives an empty string, so the companylogo column keeps its
            // current value.
            if (cmplogo != "")
            {
                q += ",companylogo=x'" + cmplogo + "'";
            }
            // The key is compared as a quoted value.
            q += " where company_pid='" + comp.Company_Pid + "'";

            // i is the result of UpdateDB, and a positive value selects the success message.
            int i = dtr.UpdateDB(q, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for company were successfully updated.", dtr.Err);  // for success message.

            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return i;
        }

        /// <summary>
        /// this function is used to delete existing data of the comapny.
        /// </summary>
        /// <param name="o"> contain company primary key.</param>
        /// <returns>if greater than zero represnts data has been deleted.</returns>
        public override int DeleteData(object o)
        {
            FieldNames.Company comp = (FieldNames.Company)o;
            uni = "0485";
            // Removes only the tbl_company row with this key.
            string q = "delete from tbl_company where company_pid='" + comp.Company_Pid + "'";
            int i = dtr.UpdateDB(q, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for company were successfully deleted.", dtr.Err);  // for success message.

            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i;
        }


    }
}
