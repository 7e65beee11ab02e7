/*
 * Stores, lists, edits and removes asset insurance records in tbl_assetinsurance by building SQL
 * text and running it through a DataTier instance. Each method reads a FieldNames.AssetInsurance
 * or a Hashtable of search values and scopes the SQL to Users.CompanyId. After a write, it reports
 * the outcome through DisplayMessage. The uni field and dtr.Err are overwritten by each operation,
 * so the error details always reflect only the most recent call on this object.
 */
using System;
using System.Linq;
using DAL;
using FieldNames;
using System.Collections;
using Conversion;
using System.Data;

namespace MySqlDb
{
    public class AssetInsurance : FamsData
    {
        /// <summary>
        /// One DataTier is shared by all calls on this object; each query overwrites its Err field.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// Set per operation and read only when building error details, in the form M + group name
        /// + operation letter (I, U or D) + this code + the database error.
        /// </summary>
        string uni = "";
        public override int InsertData(Object o)
        {
            int val = 0;
            FieldNames.AssetInsurance assetinsurance = (FieldNames.AssetInsurance)o;
            string Ins = "";
            // A document number already used within the current company blocks the insert before
            // any write.
            string queryString = "select * from tbl_assetinsurance where assetinsurancedocno='" + assetinsurance.AssetInsuranceDocNo + "' and company_fid = " + Users.CompanyId;

            if (dtr.checkloginexist(queryString, out dtr.Err))
            {
                // In this class, message type 2 goes with refusals like this one, 1 with success
                // text and 0 with the generic error text.
                DisplayMessage.ShowMessage(2, "Asset Insurance  with same Document No. already exists.", dtr.Err);
                return 0;
            }
            string s = "insert into tbl_assetinsurance(assetinsurancedocno,assetinsurancedocdate,insuranceauthority_fid,insurancefrom,insuranceupto,insurancevalue,insurancepremium,policyno,insuranceremarks,company_fid)";
            Ins = "";
            string insuranceDate ="";
            string insuranceUpto ="";
            string insuranceFrom = "";

            // Each date whose text is empty is written as an unquoted SQL null; any other value
            // passes through DataTier.yymmdd and is quoted, so each of the three dates can be left
            // out on its own.
            if (assetinsurance.AssetInsuranceDocDate.ToString() == "")
            {
                insuranceDate = "null";
            }
            else
            {
                insuranceDate = "'" + DataTier.yymmdd(assetinsurance.AssetInsuranceDocDate.ToString()) +"'";
            }

            if (assetinsurance.InsuranceFrom.ToString() == "")
            {
                insuranceFrom = "null";
            }
            else
            {
                insuranceFrom = "'" + DataTier.yymmdd(assetinsurance.InsuranceFrom.ToString()) + "'";
            }

            if (assetinsurance.InsuranceUpto.ToString() == "")
            {
                insuranceUpto = "null";
            }
            else
            {
                insuranceUpto = "'" + DataTier.yymmdd(assetinsurance.InsuranceUpto.ToString()) +"'";
            }
            uni = "0141";
            // Values follow the same order as the column list in s; the authority id, amounts and
            // company id are all sent as quoted text.
            Ins = "values('" + assetinsurance.AssetInsuranceDocNo + "'," + insuranceDate + ",'" + assetinsurance.Insuranceauthority_Fid + "'," + insuranceFrom + "," + insuranceUpto +",'" + assetinsurance.InsuranceValue + "','" + assetinsurance.InsurancePremium + "','" + assetinsurance.PolicyNo + "','" + assetinsurance.InsuranceRemarks + "','" + Users.CompanyId + "')";
            Hashtable SqlInsHashTable = new Hashtable();
            // The full insert goes to the stored procedure sp_output under s_query; s_id is preset
            // so dtr.output has an output slot, and it comes back holding the value the procedure
            // reports.
            SqlInsHashTable["s_query"] = s + Ins;
        
       
            Hashtable HashOutput = new Hashtable();
            HashOutput["s_id"] = "";
            HashOutput = dtr.output(SqlInsHashTable, HashOutput, "sp_output", out dtr.Err);
            string outindent = HashOutput["s_id"].ToString();

            // A missing or non-numeric s_id leaves val at 0, which counts as failure and is
            // returned to the caller.
            int.TryParse(outindent, out val);
            if (val > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance was successfully created.", dtr.Err);
                                  
            }
            else
            {
                int msgtype = 0;
                string msg = "There was an error while processing the request.";
                string msg2 = "M" + Users.GPName + "I" + uni + dtr.Err;

                DisplayMessage.ShowMessage(msgtype, msg, msg2);
            }
            return val;
        }

        public override DataTable SelectData(Object o)
        {
            string sqlSelectAllString = "";
            // Any argument other than a Hashtable is cast to FieldNames.AssetInsurance, so other
            // types throw here.
            if (!(o is Hashtable))
            {
                FieldNames.AssetInsurance assetinsurance = (FieldNames.AssetInsurance)o;
                // Pid 0 lists every insurance of the company, one row per insurance because of the
                // group by, with assetcount holding how many detail rows joined to it.
                if (assetinsurance.AssetInsurance_Pid == 0)
                {
                    uni = "0142";
                    sqlSelectAllString = "SELECT count(assetinsurancedetail_pid) as assetcount,tbl_assetinsurance.*,tbl_assetinsurancedetails.* FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid  where tbl_assetinsurance.company_fid=" + Users.CompanyId + " group by assetinsurance_pid order by assetinsurancedocdate";
                }
                else
                {
                    uni = "0143";
                    // A non-zero pid returns just that record, still limited to the current
                    // company.
                    sqlSelectAllString = "select * from tbl_assetinsurance where company_fid='" + Users.CompanyId + "' and assetinsurance_pid='" + assetinsurance.AssetInsurance_Pid + "'";
                }
            }
            else if (o is Hashtable)
            {
                uni = "0144";
                Hashtable Hash = (Hashtable)o;
                if (Conversion.C.Str(Hash["type"]) == "InsuranceFilter")
                {
                    string filter = Conversion.C.Str(Hash["filter"]);
                    // The filter text is split on |. The second part selects the mode, and for
                    // codefilter the third part holds the search terms, so text with too few parts
                    // makes the indexing throw.
                    string[] filters = filter.Split('|');

                    // all repeats the unfiltered company list; any mode other than all or
                    // codefilter leaves the query empty.
                    if (filters[1] == "all")
                    {
                        uni = "0263";
                        sqlSelectAllString = "SELECT count(assetinsurancedetail_pid) as assetcount,tbl_assetinsurance.*,tbl_assetinsurancedetails.* FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid  where tbl_assetinsurance.company_fid=" + Users.CompanyId + " group by assetinsurance_pid order by assetinsurancedocdate";
                    }
                    
                    else if(filters[1] == "codefilter")
                    {
                        uni = "0263_1";
                        // The cost join keeps only book2 rows, so the search terms can be matched
                        // against tbl_assetcost.cost.
                        sqlSelectAllString = "SELECT count(assetinsurancedetail_pid) as assetcount,tbl_assetinsurance.*,tbl_assetinsurancedetails.* FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid " + "left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetinsurance.company_fid=" + Users.CompanyId+"";
                        string[] filter1 = filters[2].Split(';');
                        string codefilter = "";
                        // Terms are split on ; and each non-empty term is placed unchanged after
                        // LIKE for seven columns, so a term must already carry its own quotes and
                        // wildcards.
                        for (int i = 0; i < filter1.GetLength(0); i++)
                        {
                            if (filter1[i] != "")
                            {
                                codefilter = codefilter + "  (tbl_assets.assetdescription like " + filter1[i] + " or tbl_assetdetails.assetdetaildescription like " + filter1[i] + " or tbl_assetdetails.assetcode like  " + filter1[i] + " or tbl_assetdetails.assetcode1 like  " + filter1[i] + " or tbl_assetdetails.serialno like  " + filter1[i] + " or tbl_assetcost.cost like  " + filter1[i] + " or tbl_assetdetails.barcode like " + filter1[i] + ") ";
                                // FindIndex looks for a later non-empty term, so or is added only
                                // between terms and never after the last; terms 'a%';;'b%' give
                                // two groups joined by one or.
                                if (Array.FindIndex(filter1, i + 1, s => s != "") >= 0)
                                    codefilter += " or ";
                            }
                        }
                        // The grouped condition is appended with and only when at least one term
                        // was given.
                        if (codefilter != "")
                            sqlSelectAllString += " and (" + codefilter + ")";
                        sqlSelectAllString += " group by assetinsurance_pid order by assetinsurancedocdate";
                        
                    }
                    

                }
                else
                {
                    // Without the InsuranceFilter type, the Hashtable keys act as optional
                    // criteria, each added with and to the company list.
                    sqlSelectAllString = "SELECT count(assetinsurancedetail_pid) as assetcount,tbl_assetinsurance.*,tbl_assetinsurancedetails.* FROM tbl_assetinsurance left join tbl_assetinsurancedetails on assetinsurance_pid=assetinsurance_fid  where tbl_assetinsurance.company_fid='" + Users.CompanyId + "' ";
                    if (Hash.Contains("insurancepolicyno"))
                    {
                        // Policy numbers are matched by prefix.
                        sqlSelectAllString = sqlSelectAllString + " and policyno like '" + Hash["insurancepolicyno"].ToString() + "%' ";
                    }
                    // Document date: both keys give an inclusive between range, insurancedocfrom
                    // alone gives a lower bound, and insurancedocto alone adds nothing.
                    if (Hash.Contains("insurancedocto") && Hash.Contains("insurancedocfrom"))
                    {
                        sqlSelectAllString = sqlSelectAllString + " and (assetinsurancedocdate between '" + DataTier.yymmdd(Hash["insurancedocfrom"].ToString()) + "' and '" + DataTier.yymmdd(Hash["insurancedocto"].ToString()) + "') ";
                    }
                    else if (Hash.Contains("insurancedocfrom"))
                    {
                        sqlSelectAllString = sqlSelectAllString + " and assetinsurancedocdate >= '" + DataTier.yymmdd(Hash["insurancedocfrom"].ToString()) + "' ";
                    }
                    // insuranceupto uses insurancefromdt and insurancetodt: both give a between
                    // range, insurancefromdt alone acts as an upper bound (insuranceupto <=
                    // value), and insurancetodt alone adds nothing.
                    if (Hash.Contains("insurancetodt") && Hash.Contains("insurancefromdt"))
                    {
                        sqlSelectAllString = sqlSelectAllString + " and (insuranceupto between '" + DataTier.yymmdd(Hash["insurancefromdt"].ToString()) + "' and '" + DataTier.yymmdd(Hash["insurancetodt"].ToString()) + "') ";
                    }
                    else if (Hash.Contains("insurancefromdt"))
                    {
                        sqlSelectAllString = sqlSelectAllString + " and insuranceupto <= '" + DataTier.yymmdd(Hash["insurancefromdt"].ToString()) + "' ";
                    }
                    sqlSelectAllString += " group by assetinsurance_pid order by assetinsurancedocdate";
                }
            }
            // Reads show no message; any error stays in dtr.Err.
            return dtr.ExecuteDataTable(sqlSelectAllString, out dtr.Err);
        }

        public override int UpdateData(Object o)
        {
            uni = "0145";
            FieldNames.AssetInsurance assetinsurance = (FieldNames.AssetInsurance)o;
            string Ins = "";
            string insuranceDate = "";
            string insurancefrom = "";
            string insuranceupto = "";
            // Empty dates become SQL null here as in InsertData, so an update can clear a stored
            // date.
            if (assetinsurance.AssetInsuranceDocDate.ToString() == "")
            {
                insuranceDate = "null";

            }
            else
            {
                insuranceDate = "'" + DataTier.yymmdd(assetinsurance.AssetInsuranceDocDate.ToString()) + "'";
            }
            if (assetinsurance.InsuranceFrom.ToString() == "")
            {
                insurancefrom = "null";
            }
            else
            {
                insurancefrom = "'" + DataTier.yymmdd(assetinsurance.InsuranceFrom.ToString()) + "'";
            }
            if (assetinsurance.InsuranceUpto.ToString() == "")
            {
                insuranceupto = "null";
            }
            else
            {
                insuranceupto = "'" + DataTier.yymmdd(assetinsurance.InsuranceUpto.ToString()) + "'";
            }
            // Every column is rewritten, company_fid included, and the row is chosen by
            // assetinsurance_pid alone.
            Ins = "update tbl_assetinsurance set assetinsurancedocno='" + assetinsurance.AssetInsuranceDocNo + "',assetinsurancedocdate=" + insuranceDate + ",insuranceauthority_fid='" + assetinsurance.Insuranceauthority_Fid + "',insurancefrom=" + insurancefrom + ",insuranceupto=" + insuranceupto + ",insurancevalue='" + assetinsurance.InsuranceValue + "',insurancepremium='" +  assetinsurance.InsurancePremium + "',policyno='" + assetinsurance.PolicyNo + "',insuranceremarks='" + assetinsurance.InsuranceRemarks + "',company_fid='" + Users.CompanyId + "' where assetinsurance_pid='" + assetinsurance.AssetInsurance_Pid + "'";
           
            // Success is a positive count from UpdateDB; the error detail uses the letter U.
            int x = dtr.UpdateDB(Ins, out dtr.Err);
            if (x > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance was successfully updated.", dtr.Err);
            }
            else
            {
                int msgtype = 0;
                string msg = "There was an error while processing the request.";
                string msg2 = "M" + Users.GPName + "U" + uni + dtr.Err;

                DisplayMessage.ShowMessage(msgtype, msg, msg2);
            }
            return x;
        }

        public override int DeleteData(Object o)
        {
            FieldNames.AssetInsurance Assetinsurance = (FieldNames.AssetInsurance)o;

            // Users.Locations is placed inside an in list, so it must be a non-empty
            // comma-separated list of location ids.
            string location = Users.Locations;

            // First check: if any detail row of this insurance has its asset outside the user's
            // locations, the delete is refused with a not-authorized message.
            string str = "select * from tbl_assetinsurancedetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetinsurance_fid = " + Assetinsurance.AssetInsurance_Pid + " and location_fid not in ("+location+")";
            DataTable dt_check1 = dtr.ExecuteDataTable(str, out dtr.Err);

            if (dt_check1.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Insurance record.", dtr.Err);
                return 0;
            }

            // Second check: any detail row that joins to an asset refuses the delete, so the first
            // check only changes which message is shown.
            string s = "select * from tbl_assetinsurancedetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetinsurance_fid = " + Assetinsurance.AssetInsurance_Pid + ";";
            DataTable dt_check = dtr.ExecuteDataTable(s, out dtr.Err);
            if (dt_check.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You can not delete this Insurance record.", dtr.Err);
                return 0;
            }
            uni = "0146+";
            // Both deletes go in one batch: first the header row, limited to the current company,
            // then its detail rows. The detail rows removed here can only be ones that did not
            // join to assets in the checks above.
            string str1 = "delete from tbl_assetinsurance where assetinsurance_pid='" + Assetinsurance.AssetInsurance_Pid + "' and company_fid='" + Users.CompanyId + "';";
            object str2 = str1 + "delete from tbl_assetinsurancedetails where assetinsurance_fid=" + Assetinsurance.AssetInsurance_Pid + ";";

            str1 = str2.ToString();
            // Success is judged by the count UpdateDB returns for the whole batch.
            int x = dtr.UpdateDB(str1, out dtr.Err);
            if (x > 0)
            {
                DisplayMessage.ShowMessage(1, "Insurance was successfully deleted.", dtr.Err);
            }
            else
            {
                int msgtype = 0;
                string msg = "There was an error while processing the request.";
                string msg2 = "M" + Users.GPName + "D" + uni + dtr.Err;

                DisplayMessage.ShowMessage(msgtype, msg, msg2);
            }
            return x;
        }
    }
}
