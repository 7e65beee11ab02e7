/*
 * Creates, lists, updates and deletes asset verification header records in tbl_assetverification,
 * limited to the company in Users.CompanyId. Each operation builds a SQL string by concatenation
 * and passes it to one shared DAL.DataTier instance, whose Err field receives the error text
 * through an out argument and is then passed to DisplayMessage. Insert and update report their
 * outcome through DisplayMessage and return the new id or the affected-row count. Select returns a
 * DataTable whose query depends on whether it gets a "value|mode" string or a Hashtable of date
 * bounds. Delete runs two guard queries over the detail rows before removing anything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MySqlDb
{
    public class AssetVerification : FamsData
    {
        /// <summary>
        /// Every method writes its error text into dtr.Err through an out argument, so the value
        /// read afterwards is the one left by the most recent call.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Each operation sets this before building its failure text, where it follows the
        /// operation letter.
        /// </summary>
        string uni = "";
        public override int InsertData(Object o)
        {
            uni = "0341";
            FieldNames.AssetVerification obj = (FieldNames.AssetVerification)o;
            string VerDate = obj.AssetVerificationDate;

            string xVerDate;
            // A null date becomes the bare SQL literal null, so the column is stored empty;
            // otherwise DataTier.yymmdd reformats the text and it is quoted.
            if (VerDate == null)
            {
                xVerDate = "null";
            }
            else
            {
                xVerDate = "'" + DAL.DataTier.yymmdd(VerDate) + "'";
            }


            string qry = "insert into tbl_assetverification(assetverificationdate, company_fid) values (" + xVerDate + ", " + Users.CompanyId+ ")";

            System.Collections.Hashtable execpro = new System.Collections.Hashtable();
            execpro["s_query"] = qry;
            System.Collections.Hashtable outpro = new System.Collections.Hashtable();
            outpro["s_id"] = "";
            // The procedure receives the insert text in s_query, and the s_id value it hands back
            // is treated as the new record's id.
            outpro = dtr.output(execpro, outpro, "sp_output", out dtr.Err);
            string result = outpro["s_id"].ToString();
            int resultId = 0;
            // TryParse leaves 0 when s_id is empty or not numeric, so any non-positive value takes
            // the error branch and 0 is returned.
            int.TryParse(result, out resultId);
            if (resultId > 0)
            {
                DisplayMessage.ShowMessage(1, "Verification was successfully created.", dtr.Err);
            }
            else
            {
                // The detail text is "M" + group name + "I" + uni + error; for example, GPName "X"
                // and Err "e" give "MXI0341e".
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return resultId;
        }

        public override DataTable SelectData(Object o)
        {
            string strQry = "";
            // The string takes the form "value|mode", and opt[1] is read unconditionally, so a
            // string without '|' throws IndexOutOfRangeException.
            if (o is string)
            {
                string val = o.ToString();
                string[] opt = val.Split('|');
                if (opt[1] == "detailid")
                {
                    uni = "0342";
                    // Backslashes are doubled before single quotes, so the id ends up inside one
                    // quoted literal.
                    strQry = @"select * from tbl_assetverification where company_fid='" + Users.CompanyId + "' and assetverification_pid='" + opt[0].Replace("\\", "\\\\").Replace("'", "''") + @"'";
                }
                else if (opt[1] == "all")
                {
                    uni = "0343";
                    // The left join keeps verifications that have no detail rows, and counting the
                    // detail foreign key gives 0 for them; grouping by the primary key yields one
                    // row per verification, newest first.
                    strQry = @" select count(assetverification_fid) as assetcount, tbl_assetverification.*  from tbl_assetverification
                            left join tbl_assetverificationdetail
                            on assetverification_pid=assetverification_fid
                            where tbl_assetverification.company_fid=" + Users.CompanyId + @" group by assetverification_pid order by assetverificationdate desc";

                }
                else if (opt[1] == "codefilter")
                {
                    uni = "0263_1";
                    // This mode reads its search terms from opt[2], so the string must have three
                    // parts. The cost join only matches rows whose book is 'book2'.
                    strQry = "SELECT count(assetverificationdetail_pid) as assetcount,tbl_assetverification.*,tbl_assetverificationdetail.* FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and tbl_assetcost.book_fid='book2' where  tbl_assetverification.company_fid=" + Users.CompanyId + "";
                    string Code = opt[2];
                    String CodeStr = "";
                    String[] CodeAry = Code.Split(';');
                    // Empty segments are skipped, so "pump;;valve" yields two parenthesized groups
                    // joined by or, and each term is tested against six columns.
                    for (int i = 0; i < CodeAry.GetLength(0); i++)
                    {
                        if (CodeAry[i] != "")
                        {
                            if (CodeStr != "")
                            {
                                CodeStr = CodeStr + " or ";
                            }
                            string term = Conversion.C.LikeLiteral(CodeAry[i]);
                            CodeStr = CodeStr + "  (tbl_assets.assetdescription like " + term + " or tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " + term + " or tbl_assetdetails.assetcode1 like  " + term + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";
                        }
                    }
                    // When no non-empty term exists, no filter is added and every verification for
                    // the company is returned.
                    if (CodeStr != "")
                    {
                        strQry = strQry + " and (" + CodeStr + ")";
                    }
                    strQry += " group by assetverification_pid order by assetverificationdate desc";
                }
            }
            else if (o is System.Collections.Hashtable)
            {
                uni = "0344";
                System.Collections.Hashtable objHT = (System.Collections.Hashtable)o;

                strQry = "SELECT count(assetverificationdetail_pid) as assetcount,tbl_assetverification.*,tbl_assetverificationdetail.* FROM tbl_assetverification left join tbl_assetverificationdetail on assetverification_pid=assetverification_fid where  tbl_assetverification.company_fid='" + Users.CompanyId + "' ";
                // When both bounds are given, between includes both ends. A "from" bound alone
                // leaves the range open-ended, and a "to" bound alone adds no date filter.
                if (objHT.Contains("verificationto") && objHT.Contains("verificationfrom"))
                {
                    strQry += " and (assetverificationdate between '" + DAL.DataTier.yymmdd(objHT["verificationfrom"].ToString()) + "' and '" + DAL.DataTier.yymmdd(objHT["verificationto"].ToString()) + "') ";
                }
                else if (objHT.Contains("verificationfrom"))
                {
                    strQry += " and assetverificationdate >= '" + DAL.DataTier.yymmdd(objHT["verificationfrom"].ToString()) + "' ";
                }

                strQry += " group by assetverification_pid order by assetverificationdate desc";
            }

            return dtr.ExecuteDataTable(strQry, out dtr.Err);
        }
        public override int UpdateData(Object o)
        {
            FieldNames.AssetVerification obj = (FieldNames.AssetVerification)o;

            string updateQry = "";

            string VerDate = obj.AssetVerificationDate;
            string xVerDate;
            if (VerDate == null)
            {
                xVerDate = "null";
            }
            else
            {
                xVerDate = "'" + DAL.DataTier.yymmdd(VerDate) + "'";
            }
            uni = "0345";
            // company_fid appears in both the set and the where clause, so the row keeps its
            // company, and an id belonging to another company matches nothing.
            updateQry = "update tbl_assetverification set assetverificationdate=" + xVerDate + ",company_fid='" + Users.CompanyId + "' where assetverification_pid='" + obj.AssetVerification_Pid + "' and company_fid='" + Users.CompanyId + "'";
            // A Count of 0 means no row matched this id for the current company.
            int Count = dtr.UpdateDB(updateQry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Verification was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return Count;
        }
        public override int DeleteData(Object o)
        {
            FieldNames.AssetVerification obj = (FieldNames.AssetVerification)o;

            // Users.Locations is placed inside not in (...), so it must be a non-empty
            // comma-separated list of location ids.
            string loc = Users.Locations;
            string res = "select * from tbl_assetverificationdetail, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetverification_fid = " + obj.AssetVerification_Pid + " and location_fid not in ("+loc+")";
            DataTable dT = dtr.ExecuteDataTable(res, out dtr.Err);
            // Any detail row whose asset lies outside the user's locations blocks deletion with
            // message type 2.
            if (dT.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Verification record.", dtr.Err );
                return 0;

            }

            // Any detail row at all also blocks deletion, so only verifications with no linked
            // details reach the delete statements.
            string resx = "select * from tbl_assetverificationdetail, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetverification_fid = " + obj.AssetVerification_Pid + ";";
            DataTable dTx = dtr.ExecuteDataTable(resx, out dtr.Err);
            if (dTx.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You cannot delete this record.", dtr.Err);
                return 0;

            }
            uni = "0346+";
            string qry = "delete from tbl_assetverification where assetverification_pid = " + obj.AssetVerification_Pid + ";";
            // Both deletes are sent as one batch, and Count is whatever UpdateDB reports for that
            // batch.
            qry = qry + "delete from tbl_assetverificationdetail where assetverification_fid = " + obj.AssetVerification_Pid + "";
            int Count = dtr.UpdateDB(qry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Verification was successfully deleted.", dtr.Err);
            }
            else
            {
                // This follows the same detail format as insert, with "D" as the operation letter.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return Count;
        }
    }
}
