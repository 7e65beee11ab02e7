/*
 * Imports bulk asset detail rows for one parent document. InsertData reads a Type and a string
 * array of pipe-separated entries from a Hashtable. For each entry it builds a delete followed by
 * an insert...select against the detail table that Type selects: verification, market valuation,
 * AMC, insurance, sale or discard. Assets are found by a caller-named column of tbl_assetdetails
 * and a value within the current company, and are linked to the parent id passed as
 * verificationid. All statements go to the database in one UpdateDB call. Only InsertData builds
 * statements; the other overrides return null or 0.
 */
using System;
using DAL;
using System.Data;
using System.Collections;
using System.Text.RegularExpressions;
using Conversion;

namespace MySqlDb
{
    public class AssetImportDetailData : FamsData
    {
        /// <summary>
        /// Runs the single batched UpdateDB call; its Err field receives the error text that
        /// InsertData checks afterwards.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        #region Constructor
        public AssetImportDetailData()
        {
        }
        #endregion

        /// <summary>
        /// Escapes a value for a MySQL single-quoted literal by doubling backslashes and then
        /// single quotes, so a\b'c becomes a\\b''c. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Column names go into the SQL unquoted, so every character outside A-Z, a-z, 0-9 and
        /// underscore is removed. For example, 'asset no;' becomes assetno, and a name with no
        /// allowed characters becomes empty.
        /// </summary>
        private static string SqlColumn(string value)
        {
            if (value == null)
                return value;
            return Regex.Replace(value, @"[^A-Za-z0-9_]", "");
        }
    
        public override DataTable SelectData(object o)
        {
            return null; 
        }
        public override int InsertData(object o)
        {
            Hashtable ht = (Hashtable)o;
            // Collects every delete and insert statement, each led by a space and ending in a
            // semicolon, so the whole import runs as one batch after the branches.
            string query="";
          
            // Type picks the branch. A value that matches none of them leaves query empty when it
            // reaches UpdateDB.
            if (C.Str(ht["Type"]) == "AssetVerification")
            {
                string AssetColumn = "";
                string AssetVal = "";
                                              
                string remarks = "";
                string notVerified = "";
               
                string[] Data = (string[])ht["Data"];
                // GetLength(0) is the array length, and null slots are skipped. Each entry here
                // needs at least four pipe-separated fields, in the order
                // column|value|remarks|flag.
                for (int i = 0; i < Data.GetLength(0); i++)
                {

                    if (Data[i] == null)
                        continue;
                    // Worked example: serialno|SN'7|checked|No gives column serialno, value SN''7
                    // and remarks checked. Because the flag lowercases to no, notverified is
                    // written as 1; any other flag writes 0.
                    AssetColumn = SqlColumn(Data[i].Split('|')[0]);
                    AssetVal = SqlText(Data[i].Split('|')[1]);
                    remarks = SqlText(Data[i].Split('|')[2]);
                    notVerified = Data[i].Split('|')[3];
                                       
                    // The delete first removes earlier rows for the same parent and assets, so
                    // importing an entry twice replaces its detail instead of duplicating it.
                    query = query + " delete FROM tbl_assetverificationdetail where assetverification_fid=" +
                                C.Int(ht["verificationid"]) + " and assetdetail_fid in (SELECT assetdetail_pid FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid="+Users.CompanyId+");";
                    // insert...select writes one row for every company asset whose column equals
                    // the value. If several assets share that value, each gets a row; if none
                    // match, nothing is inserted and no error is raised. The verifier name comes
                    // from VerificationDoneBy and is the same on every row.
                    query = query + " insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid,assetverificationremarks,assetverificationdoneby,company_fid,notverified) (select " +
                                C.Int(ht["verificationid"]) + ",assetdetail_pid" +
                                ",'" +  remarks + "','" + SqlText(C.Str(ht["VerificationDoneBy"])) + "',"+Users.CompanyId+"," + ((notVerified.ToLower() == "no") ? "1" : "0")  + " FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                    
                }
            }
            else if (C.Str(ht["Type"]) == "AssetMarketValuation")
            {
                string AssetColumn = "";
                string AssetVal = "";
                // Entries in this branch need three fields, column|value|amount. The amount is
                // converted with C.Dbl and written unquoted into the insert.
                double marketValue=0;
                string[] Data = (string[])ht["Data"];
                for (int i = 0; i < Data.GetLength(0); i++)
                {
                    if (Data[i] != null)
                    {
                        AssetColumn = SqlColumn(Data[i].Split('|')[0]);
                        AssetVal = SqlText(Data[i].Split('|')[1]);
                        marketValue = C.Dbl(Data[i].Split('|')[2]);
                        
                        query = query + " delete FROM tbl_assetmarketvaluationdetails where assetmarketvaluation_fid=" +
                                        C.Int(ht["verificationid"]) + " and assetdetail_fid in (SELECT assetdetail_pid FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                        query = query + " insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid, assetdetail_fid,marketvalue,company_fid) (select " +
                                    C.Int(ht["verificationid"]) + ",assetdetail_pid" +
                                    "," + marketValue + ","+Users.CompanyId+" FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                        
                    }
                }
            }
            else if (C.Str(ht["Type"]) == "AssetAMC")
            {
                string AssetColumn = "";
                string AssetVal = "";
                double amcvalue = 0;
                
                string[] Data = (string[])ht["Data"];
                for (int i = 0; i < Data.GetLength(0); i++)
                {
                    if (Data[i] != null)
                    {
                        AssetColumn = SqlColumn(Data[i].Split('|')[0]);
                        AssetVal = SqlText(Data[i].Split('|')[1]);
                        amcvalue = C.Dbl(Data[i].Split('|')[2]);

                        // Follows the same delete-then-insert pattern, keyed by assetamc_fid. This
                        // insert lists company_fid before the value, unlike the market valuation
                        // insert.
                        query = query + " delete FROM tbl_assetamcdetails where assetamc_fid=" +
                                        C.Int(ht["verificationid"]) + " and assetdetail_fid in (SELECT assetdetail_pid FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                        query = query + " insert into tbl_assetamcdetails(assetamc_fid, assetdetail_fid,company_fid,assetamcvalue) (select " +
                                    C.Int(ht["verificationid"]) + ",assetdetail_pid" +
                                    "," + Users.CompanyId + "," + amcvalue + " FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                    }
                }
            }
            else if (C.Str(ht["Type"]) == "AssetInsurance")
            {
                string AssetColumn = "";
                string AssetVal = "";
                double insurancevalue = 0;

                string[] Data = (string[])ht["Data"];
                for (int i = 0; i < Data.GetLength(0); i++)
                {
                    if (Data[i] != null)
                    {
                        AssetColumn = SqlColumn(Data[i].Split('|')[0]);
                        AssetVal = SqlText(Data[i].Split('|')[1]);
                        insurancevalue = C.Dbl(Data[i].Split('|')[2]);

                        query = query + " delete FROM tbl_assetinsurancedetails where assetinsurance_fid=" +
                                        C.Int(ht["verificationid"]) + " and assetdetail_fid in (SELECT assetdetail_pid FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                        // verificationid serves as the parent insurance id here too; every branch
                        // reuses that one key for its own parent column.
                        query = query + " insert into tbl_assetinsurancedetails(assetinsurance_fid, assetdetail_fid,company_fid,assetinsurancevalue) (select " +
                                    C.Int(ht["verificationid"]) + ",assetdetail_pid" +
                                    "," + Users.CompanyId + "," + insurancevalue + " FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                    }
                }
            }
            else if (C.Str(ht["Type"]) == "AssetSale")
            {
                string AssetColumn = "";
                string AssetVal = "";
                double salevalue = 0;

                string[] Data = (string[])ht["Data"];
                for (int i = 0; i < Data.GetLength(0); i++)
                {
                    if (Data[i] != null)
                    {
                        AssetColumn = SqlColumn(Data[i].Split('|')[0]);
                        AssetVal = SqlText(Data[i].Split('|')[1]);
                        salevalue = C.Dbl(Data[i].Split('|')[2]);

                        // Sale details store the converted amount in assetsalevalue, with the same
                        // matching rules as the branches above.
                        query = query + " delete FROM tbl_assetsaledetails where assetsale_fid=" +
                                        C.Int(ht["verificationid"]) + " and assetdetail_fid in (SELECT assetdetail_pid FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                        query = query + " insert into tbl_assetsaledetails(assetsale_fid, assetdetail_fid,assetsalevalue,company_fid) (select " +
                                    C.Int(ht["verificationid"]) + ",assetdetail_pid" +
                                    "," + salevalue + "," + Users.CompanyId + " FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal + "' and company_fid=" + Users.CompanyId + ");";
                    }
                }
            }
            else if (C.Str(ht["Type"]) == "AssetDiscard")
            {
                string AssetColumn = "";
                string AssetVal = "";
                double disValue = 0;

                string[] Data = (string[])ht["Data"];
                for (int i = 0; i < Data.GetLength(0); i++)
                {
                    if (Data[i] != null)
                    {
                        AssetColumn = SqlColumn(Data[i].Split('|')[0]);
                        AssetVal = SqlText(Data[i].Split('|')[1]);
                        disValue = C.Dbl(Data[i].Split('|')[2]);

                        // Only this branch trims the value, so an entry with stray leading or
                        // trailing spaces still matches the asset. The other branches compare the
                        // value exactly as given.
                        query = query + " delete FROM tbl_assetdiscarddetails where assetdiscard_fid=" +
                                        C.Int(ht["verificationid"]) + " and assetdetail_fid in (SELECT assetdetail_pid FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal.Trim() + "' and company_fid=" + Users.CompanyId + ");";
                        // Discard details have no amount column; only the parent, asset and
                        // company are inserted.
                        query = query + " insert into tbl_assetdiscarddetails(assetdiscard_fid, assetdetail_fid,company_fid) (select " +
                                    C.Int(ht["verificationid"]) + ",assetdetail_pid" +
                                    "," + Users.CompanyId + " FROM tbl_assetdetails where " + AssetColumn + "='" + AssetVal.Trim() + "' and company_fid=" + Users.CompanyId + ");";
                    }
                }
            }

            // Every built statement runs in this one call, and its return value is passed back to
            // the caller unchanged.
            int ret = dtr.UpdateDB(query,out dtr.Err);
            // Success is judged by an empty error text rather than the row count, so a batch that
            // runs without error reports success even when no asset matched.
            if (dtr.Err == "")
            {
                DisplayMessage.ShowMessage(1, "Details for verification were successfully added.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            
            return ret;
        }
        public override int DeleteData(object o)
        {
            return 0;
        }
        public override int UpdateData(object o)
        {
            return 0;
        }
    }
}
