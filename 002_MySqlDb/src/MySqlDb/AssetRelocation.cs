/*
 * Reads and writes asset relocation headers in tbl_assetrelocation, building each SQL statement as
 * text and running it through one DataTier instance. Insert, update and delete report their
 * outcome through DisplayMessage and return a positive id or count on success, 0 otherwise.
 * SelectData picks its query by the argument's type: a FieldNames.AssetRelocation object selects
 * one relocation by id or lists them all, and a Hashtable selects either a pipe-separated
 * filter-string search or a challan, transport and date filter. Every select restricts rows to
 * Users.CompanyId.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using Conversion;
using DAL;
using FieldNames;

namespace MySqlDb
{
    public class AssetRelocation : FamsData
    {
        /// <summary>
        /// Code set at the start of each operation and appended, after "M", Users.GPName and an
        /// operation letter, to the error detail passed to DisplayMessage.
        /// </summary>
        private string uni = "";
        /// <summary>
        /// Shared by all methods; dtr.Err receives the error text of the latest call and is passed
        /// on to the messages.
        /// </summary>
        private DataTier dtr = new DataTier();

        public override int InsertData(Object o)
        {
            uni = "0221";
            FieldNames.AssetRelocation fn = (FieldNames.AssetRelocation)o;

            string date_val = fn.AssetRelocationDate;

            string sDate = "";

            // An empty date is written as SQL null; any other value is converted with
            // DataTier.yymmdd and quoted.
            if (date_val == "")
            {
                sDate = "null";
            }
            else
            {
                sDate = "'" + DAL.DataTier.yymmdd(date_val) + "'";
            }

            // Backslashes in the text fields are doubled because MySQL string literals treat a
            // backslash as an escape character; the company comes from Users.CompanyId, not from
            // the object.
            string query = "insert into tbl_assetrelocation(assetrelocationdate, assetrelocationchallanno, assetrelocationtransport, assetrelocationremarks, company_fid) values (" + sDate + ", '" + fn.AssetRelocationChallanNo.Replace("\\", "\\\\") + "', '" + fn.AssetRelocationTransport.Replace("\\", "\\\\") + "', '" + fn.AssetRelocationRemarks.Replace("\\", "\\\\") + "', " + Users.CompanyId + ")";

            Hashtable val_in = new Hashtable();
            val_in["s_query"] = query;

            Hashtable val_out = new Hashtable();
            val_out["s_id"] = "";
            // The insert statement is handed to the sp_output procedure under the s_query key, and
            // the new row id is read back from the s_id output entry.
            val_out = dtr.output(val_in, val_out, "sp_output", out dtr.Err);
            string val = val_out["s_id"].ToString();

            int r = 0;
            // A missing or non-numeric id leaves r at 0, which is reported as an error and
            // returned.
            int.TryParse(val, out r);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Relocation  was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return r;
        }

        public override int DeleteData(Object o)
        {
            FieldNames.AssetRelocation fn = (FieldNames.AssetRelocation)o;

            #region deletion process
            uni = "0222";
            // A header that still has detail rows is refused: this check runs first and returns 0
            // without touching tbl_assetrelocation.
            string deleteChktable = "select assetrelocation_fid from tbl_assetrelocationdetails where assetrelocation_fid=" + fn.AssetRelocation_Pid;
            if (dtr.checkloginexist(deleteChktable, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Cannot delete relocation, it contains details.", "M" + Users.GPName + "S" + uni + dtr.Err);
                return 0;
            }
            #endregion

            uni = "0223";
            string query = "delete from tbl_assetrelocation where assetrelocation_pid=" + fn.AssetRelocation_Pid;
            // Only a positive value from UpdateDB counts as success.
            int r = dtr.UpdateDB(query, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Relocation was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return r;
        }

        public override int UpdateData(Object o)
        {
            uni = "0224";
            FieldNames.AssetRelocation fn = (FieldNames.AssetRelocation)o;

            string date_val = fn.AssetRelocationDate;

            string sDate = "";

            if (date_val == "")
            {
                sDate = "null";
            }
            else
            {
                sDate = "'" + DAL.DataTier.yymmdd(date_val) + "'";
            }
            // Every column is rewritten, so fields left empty on the object overwrite the stored
            // values, and an empty date clears the date to null.
            string query = "update tbl_assetrelocation set assetrelocationdate=" + sDate + ", assetrelocationchallanno='" + fn.AssetRelocationChallanNo.Replace("\\", "\\\\") + "', assetrelocationtransport='" + fn.AssetRelocationTransport.Replace("\\", "\\\\") + "', assetrelocationremarks='" + fn.AssetRelocationRemarks.Replace("\\", "\\\\") + "', company_fid='" + Users.CompanyId + "'  where assetrelocation_pid='" + fn.AssetRelocation_Pid + "'";

            int r = dtr.UpdateDB(query, out dtr.Err);
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "Relocation was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return r;
        }

        public override DataTable SelectData(Object o)
        {
            string query = "";

            // A non-Hashtable argument is cast to FieldNames.AssetRelocation: an id of 0 lists the
            // company's relocations by date, and any other id fetches that one row.
            if (!(o is Hashtable))
            {
                FieldNames.AssetRelocation fn = (FieldNames.AssetRelocation)o;
                if (fn.AssetRelocation_Pid == 0)
                {
                    uni = "0225";
                    query = "select * from tbl_assetrelocation where company_fid='" + Users.CompanyId + "' order by assetrelocationdate";
                }
                else
                {
                    uni = "0226";
                    query = "select * from tbl_assetrelocation where assetrelocation_pid=" + fn.AssetRelocation_Pid + " and company_fid='" + Users.CompanyId + "'";
                }
            }
            else if (o is Hashtable)
            {
                Hashtable htFilter = (Hashtable)o;

                // The filter string is split on '|': element 1 picks the mode, and for codefilter
                // element 2 holds the keywords, so the string needs at least two parts, or three
                // for codefilter.
                if (C.Str(htFilter["type"]) == "AssetRelocationFilter")
                {
                    string filter = C.Str(htFilter["filter"]);
                    string[] filterArr = filter.Split('|');
                    // The left join returns a header once per detail row, or once with null detail
                    // columns when it has no details.
                    if (filterArr[1] == "all")
                    {
                        uni = "0263";
                        query = @"select * from tbl_assetrelocation left join tbl_assetrelocationdetails on assetrelocation_pid=assetrelocation_fid where tbl_assetrelocation.company_fid=" + Users.CompanyId + " order by assetrelocationdate";
                    }
                    else if (filterArr[1] == "codefilter")
                    {
                        uni = "0263_1";
                        // Joins through details, asset details, assets and the book2 cost rows, so
                        // the keywords can match descriptions, both codes, cost and barcode.
                        query = "select * from tbl_assetrelocation left join tbl_assetrelocationdetails on assetrelocation_pid=assetrelocation_fid" +
                                " left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid" +
                                " left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetrelocation.company_fid=" + Users.CompanyId;

                        string keywords = filterArr[2];
                        string searchCondition = "";
                        // Keywords are split on ';' and empty entries are skipped; each is
                        // inserted as is after like, so it must already carry its own quotes and
                        // wildcards. For example 'pump%';'x1%' yields two bracketed groups joined
                        // by or, added as and ( ... or ... ).
                        string[] keyList = keywords.Split(';');
                        for (int i = 0; i < keyList.GetLength(0); i++)
                        {
                            if (keyList[i] != "")
                            {
                                if (searchCondition != "")
                                {
                                    searchCondition += " or ";
                                }
                                searchCondition += @"  (tbl_assets.assetdescription like " + keyList[i] + " or tbl_assetdetails.assetdetaildescription like " + keyList[i] +
                                " or tbl_assetdetails.assetcode like  " + keyList[i] + " or tbl_assetdetails.assetcode1 like  " + keyList[i] +
                                " or tbl_assetcost.cost like  " + keyList[i] + " or tbl_assetdetails.barcode like " + keyList[i] + ") ";
                            }
                        }
                        // With no non-empty keyword the search clause is left out, and all of the
                        // company's relocations are listed.
                        if (searchCondition != "")
                        {
                            query += " and (" + searchCondition + ")";
                        }

                        query += @"  order by assetrelocationdate";
                    }
                    
                }
                else
                {
                    uni = "0227";
                    query = "select * from tbl_assetrelocation where company_fid='" + Users.CompanyId + "' ";

                    // Challan and transport are prefix matches: a trailing % follows the escaped
                    // value.
                    if (htFilter.Contains("challan"))
                    {
                        query = query + " and assetrelocationchallanno like '" + EscapeLiteral(htFilter["challan"].ToString()) + "%' ";
                    }
                    if (htFilter.Contains("transport"))
                    {
                        query = query + " and assetrelocationtransport like '" + EscapeLiteral(htFilter["transport"].ToString()) + "%' ";
                    }

                    // A date range needs both bounds; with only relocationfrom the filter is an
                    // open lower bound, and relocationto on its own is ignored.
                    if (htFilter.Contains("relocationto") && htFilter.Contains("relocationfrom"))
                    {
                        query = query + " and (assetrelocationdate between '" + DAL.DataTier.yymmdd(htFilter["relocationfrom"].ToString()) + "' and '" + DAL.DataTier.yymmdd(htFilter["relocationto"].ToString()) + "') ";
                    }
                    else if (htFilter.Contains("relocationfrom"))
                    {
                        query = query + " and assetrelocationdate >= '" + DAL.DataTier.yymmdd(htFilter["relocationfrom"].ToString()) + "' ";
                    }
                    query += " order by assetrelocationdate";
                }
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value can be placed inside a single-quoted
        /// MySQL literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
