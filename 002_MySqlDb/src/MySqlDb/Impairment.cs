/*
 * Stores, reads and deletes asset impairment records and their per-asset detail rows by building
 * SQL text and running it through a DAL.DataTier instance. Every public override takes a Hashtable
 * whose "Type" entry picks the statement; the one exception is SelectData, which also accepts a
 * pipe-separated string for the asset picker query. Insert, update and delete report their outcome
 * through DisplayMessage. On failure they add an error detail built from Users.GPName, an
 * operation letter and the current uni code. Row ids and counts come back as the int result, where
 * a value above zero counts as success.
 */
using System;
using System.Web.UI.HtmlControls ;
using System.Data.SqlClient ;
using System.Data ;
using System.Collections ;
using DAL;
using Conversion;
using FieldNames;
namespace MySqlDb
{
    public class Impairment : FamsData
    {
        /// <summary>
        /// One data tier per instance, shared by every call; each query writes its error text into
        /// dtr.Err, which is then passed to DisplayMessage.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Code appended to failure details; each branch sets it before running its statement. A
        /// branch that never assigns it reports whatever value the last call on this instance left
        /// behind, or "" on a new instance.
        /// </summary>
        private string uni = "";
        /// <summary>
        /// Rebuilds a comma-separated id list by trimming each piece and passing it through C.Int.
        /// The result always has as many comma-separated items as the input, so "3, 7" becomes two
        /// items joined by a single comma. An empty input yields one item.
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = C.Int(parts[i].Trim()).ToString();
            }
            return string.Join(",", parts);
        }
        /// <summary>
        /// Turns one search term into a quoted SQL literal for LIKE. It trims the term and strips
        /// one pair of enclosing single quotes, so "'pump'" and "pump" give the same literal. No %
        /// wildcards are added, so a term matches a whole column value unless the user typed
        /// wildcards.
        /// </summary>
        private static string LikePattern(string text)
        {
            string v = text.Trim();
            if (v.Length >= 2 && v.StartsWith("'") && v.EndsWith("'"))
            {
                v = v.Substring(1, v.Length - 2);
            }
            return "'" + C.StrDBSafe(v) + "'";
        }
        public override int InsertData(object o)
        {
            // Set before either branch, so AddComponents failures carry this same code.
            uni = "0381";
            int RetVal = 0;
            string SetString = "";

            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                if (C.Str(ht["Type"]) == "ImpairmentSave")
                {
                    string ImpDate = C.Str(ht["ImpDate"]);
                    if (ImpDate == "")
                    {
                        ImpDate = "null";
                    }
                    else
                    {
                        ImpDate = "'" + DataTier.yymmdd(ImpDate) + "'";
                    }
                    // The trailing select last_insert_id() makes GetExecuteScalar return the new
                    // imp_pid, which becomes RetVal. An empty ImpDate is stored as SQL null rather
                    // than a quoted date.
                    SetString = "insert into tbl_assetimpairment(impdate,impremarks,StopDep,book_fid,company_fid) values(" + ImpDate + ",'" + C.StrDBSafe(ht["ImpRemarks"]) + "'," + C.Int(ht["StopDep"]) + ",'" + C.StrDBSafe(ht["BookID"]) + "'," + Users.CompanyId + ");select last_insert_id()";
                    RetVal = C.Int(dtr.GetExecuteScalar(SetString, out dtr.Err));
                    if (RetVal > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Asset Impairment was successfully created.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                    }
                }
                else if (C.Str(ht["Type"]) == "AddComponents")
                {
                    // CompIDs is a comma list of asset detail ids. Only pieces whose C.Int value
                    // is positive produce an insert, so "5,,0,9" yields two inserts into one
                    // batch.
                    string k = C.Str(ht["CompIDs"]);
                    string[] ComponentArry = k.Split(',');
                    for (int i = 0; i < ComponentArry.Length; i++)
                    {
                        if (C.Int(ComponentArry[i]) > 0)
                        {
                            SetString += "insert into tbl_assetimpairmentdetails(imp_fid, assetdetail_fid, company_fid) values(" + C.Int(ht["ImpID"]) + "," + C.Int(ComponentArry[i]) + "," + Users.CompanyId + ");";
                        }                        
                    }
                    // All inserts run as one UpdateDB call. If no id was positive, SetString is
                    // still "" here.
                    RetVal = dtr.UpdateDB(SetString, out dtr.Err);
                    if (RetVal > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Asset impairment details was successfully inserted.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                    }
                }
             
            }
            return RetVal;
        }
        public override int UpdateData(object o)
        {
            int RetVal = 0;
            string SetString = "";

            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                if (C.Str(ht["Type"]) == "ImpairmentSave")
                {
                    string ImpDate = C.Str(ht["ImpDate"]);
                    if (ImpDate == "")
                    {
                        ImpDate = "null";
                    }
                    else
                    {
                        ImpDate = "'" + DataTier.yymmdd(ImpDate) + "'";
                    }
                    uni = "0382";
                    // The row is matched on ImpID. book_fid and company_fid are not changed by an
                    // update, and stopdep is written as a quoted value.
                    SetString = "update tbl_assetimpairment set impdate="+ImpDate+",impremarks='" + C.StrDBSafe(ht["ImpRemarks"]) + "',stopdep='" + C.Int(ht["StopDep"]) + "' where imp_pid='" + C.Int(ht["ImpID"]) + "'";
                    RetVal = dtr.UpdateDB(SetString, out dtr.Err);
                    if (RetVal > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Asset Impairment was successfully updated.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
                    }
                }
                else if (C.Str(ht["Type"]) == "ImpairmentDetailsSave")
                {
                    // ImpDetails must be an ImpairmentDetails array, because the cast throws on
                    // any other type. Each element contributes one update keyed by its
                    // ImpDetail_pid, and all of them are sent in one batch.
                    ImpairmentDetails[] ImpDetails = (ImpairmentDetails[])ht["ImpDetails"];
                    uni = "0406+";
                    for (int i = 0; i < ImpDetails.Length; i++)
                    {
                        SetString = SetString + "update tbl_assetimpairmentdetails set impvalue = '" + ImpDetails[i].ImpValue + "'  where impdtl_pid = " + ImpDetails[i].ImpDetail_pid + ";";
                    }
                    SetString = SetString.Trim(',', ' ');
                    RetVal = dtr.UpdateDB(SetString, out dtr.Err);
                    if (RetVal > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Assets were successfully updated", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U"+uni + dtr.Err);
                    }

                }

            }
            return RetVal;
        }
        public override System.Data.DataTable SelectData(object o)
        {
            string SelectString = "";
            if (o is Hashtable)
            {
                uni = "0385";
                Hashtable ht = (Hashtable)o;
                // Lists the company's impairments joined to its books, each with a subquery count
                // of detail rows as assetcount. The date filter is a between range when both
                // impfrom and impto are given, or a lower bound when only impfrom is given. impto
                // alone adds no filter.
                if (C.Str(ht["Type"]) == "ImpairmentList")
                {
                    SelectString = "select *,(select count(impdtl_pid) from tbl_assetimpairmentdetails where imp_fid=imp_pid) as assetcount from tbl_assetimpairment join tbl_bookcompanywise on tbl_assetimpairment.book_fid=tbl_bookcompanywise.book_fid  where tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and tbl_assetimpairment.company_fid=" + Users.CompanyId;

                    if (ht.Contains("impto") && ht.Contains("impfrom"))
                        SelectString = SelectString + " and (impdate between '" + DataTier.yymmdd(ht["impfrom"].ToString()) + "' and '" + DataTier.yymmdd(ht["impto"].ToString()) + "') ";
                    else if (ht.Contains("impfrom"))
                        SelectString = SelectString + " and impdate >= '" + DataTier.yymmdd(ht["impfrom"].ToString()) + "' ";
                    SelectString += " order by impdate ";

                }
                else if (C.Str(ht["Type"]) == "ImpairmentDetails")
                {
                    // Detail rows of one impairment, joined back to the asset detail and asset for
                    // their codes and descriptions.
                    SelectString = "select tbl_assetimpairmentdetails.*,asset_pid,assetdetail_pid,assetdescription,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription from tbl_assets join tbl_assetdetails on asset_fid=asset_pid join tbl_assetimpairmentdetails on assetdetail_pid=assetdetail_fid where imp_fid=" + C.Int(ht["ImpID"]);
                }
                else if (C.Str(ht["Type"]) == "ImpairmentData")
                {
                    SelectString = "select * from tbl_assetimpairment where imp_pid=" + C.Int(ht["ImpID"]);
                }
            }
            else if (o is string)
            {
                // String form is "impId|use|assetIds|bulkFlag|bulkText". Only the "use" branch
                // builds a query, and it reads indexes up to 4, so it needs at least five
                // pipe-separated parts. Any other execute type leaves SelectString empty.
                string TYPE = o.ToString();
                string[] SI = TYPE.Split('|');
                if (SI[1] == "use")//SI[1] = execute type
                {
                    string query_assetid = "";
                    // "0" or an empty value means no id restriction. Otherwise the ids pass
                    // through IdList before going into the in (...) clause.
                    if (SI[2] != "0" && SI[2] !="")//SI[2] = assetpids
                    {
                        query_assetid = " and assetdetail_pid in (" + IdList(SI[2]) + ")";
                    }
                    uni = "0401";
                    // Candidate assets for an impairment. Cost adds the negated sum of type 'W'
                    // write-offs, the sum of type 'V' write-offs and the book2 cost, each covering
                    // the detail and its children. Accumulated and total depreciation and the
                    // latest subperiod end date come from book2 rows. Assets are excluded if they
                    // are already in this impairment, or were discarded or sold on or before its
                    // impdate. Assets outside the user's locations are left out too.
                    SelectString = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,\r\n" +
                        "\r\n" +
                        "                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)\r\n"+
                        "                            +\r\n"+
                        "                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)\r\n" +
                        "                            +\r\n" +
                        "                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,\r\n"+
                        "\r\n"+
                        "                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,\r\n"+
                        "\r\n" +
                        "                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,\r\n"+
                        "\r\n" +
                        "                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,"+
                        " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetimpairmentdetails where imp_fid = '" + C.Int(SI[0]) + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select impdate from tbl_assetimpairment where imp_pid='" + C.Int(SI[0]) + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select impdate from tbl_assetimpairment where imp_pid='" + C.Int(SI[0]) + "'))  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) " + query_assetid + " ";
                    bool BulkFilter = C.Bool(SI[3]);
                    string BulkFilterText = SI[4];
                    string sqlbulksearch = "";

                    // bulkText holds ';'-separated terms. Each non-empty term becomes a group of
                    // LIKE tests over description, codes, cost and barcode, and the groups are
                    // ORed and then ANDed onto the query as one parenthesised clause.
                    if (BulkFilter)
                    {
                        string[] SplitText = BulkFilterText.Split(';');
                        for (int i = 0; i < SplitText.GetLength(0); i++)
                        {
                            if (SplitText[i] != "")
                            {
                                string pattern = LikePattern(SplitText[i]);
                                sqlbulksearch = sqlbulksearch + "  (tbl_assets.assetdescription like " + pattern + " or tbl_assetdetails.assetdetaildescription like " + pattern + " or tbl_assetdetails.assetcode like  " + pattern + " or tbl_assetdetails.assetcode1 like  " + pattern + " or tbl_assetcost.cost like  " + pattern + " or tbl_assetdetails.barcode like " + pattern + ") ";
                                // " or " is added only when a later non-empty term exists. For
                                // "pump;;motor;" this gives exactly two groups with one or between
                                // them and no trailing or.
                                if (Array.FindIndex(SplitText, i + 1, s => s != "") >= 0)
                                {
                                    sqlbulksearch = sqlbulksearch + " or ";
                                }
                            }
                        }
                    }
                    if (sqlbulksearch != "")
                    {
                        SelectString = SelectString + " and (" + sqlbulksearch + ")";
                    }
                }
            }
            // Runs whatever SelectString holds. An unmatched Type or string form reaches here with
            // "".
            return dtr.ExecuteDataTable(SelectString, out dtr.Err);
        }
        public override System.Data.DataSet SelectDataSet(object o)
        {
            String SelectString = "";
            // Unlike SelectData, o is cast without a check, and ht["Type"] must be non-null.
            Hashtable ht = (Hashtable)o;
            String type = ht["Type"].ToString();
            if (type == "ImpairmentData")
            {
                string ImpDate = C.Str(ht["ImpDate"]);
                ImpDate = "'" + DataTier.yymmdd(ImpDate) + "'";
                // Finds the subperiods of the given book, within the company's periods, whose
                // from-to range contains ImpDate, ordered by start date. Any other Type runs an
                // empty string.
                SelectString = "select * from tbl_books  join tbl_periods on tbl_periods.book_fid=book_pid and tbl_periods.company_fid=" + Users.CompanyId + " join tbl_subperiods on period_pid=period_fid where   tbl_periods.company_fid=" + Users.CompanyId + " and book_pid='" + C.StrDBSafe(ht["BookID"]) + "' and subperiodfrom <=" + ImpDate + " and subperiodto>=" + ImpDate + " order by book_pid,subperiodfrom";
            }

            return dtr.ExecuteDataSet(SelectString, out dtr.Err);
        }
        public override string GetStringData(object o)
        {
            Hashtable ht = (Hashtable)o;
            string GetType = ht["Type"].ToString();
            string SelectString = "";
            if (GetType == "ImpairmentFilter")
            {
                // Returns a fragment starting with " and " for a caller to append to its own asset
                // query. It keeps detail rows listed in the impairment, and rows whose parentid
                // points at a listed detail. Only assets in the user's locations are kept. Any
                // other Type returns "".
                SelectString = " and assetdetail_pid in (select tbl_assetimpairmentdetails.assetdetail_fid from tbl_assetimpairmentdetails join tbl_assetdetails as innerassetdtl on (tbl_assetimpairmentdetails.assetdetail_fid=innerassetdtl.assetdetail_pid or tbl_assetimpairmentdetails.assetdetail_fid=ifnull(innerassetdtl.parentid,0)) join tbl_assets as innerasset on innerasset.asset_pid=innerassetdtl.asset_fid where imp_fid=" + C.Int(ht["ImpID"]) + " and location_fid in (" + Users.Locations + "))";
            }
            return SelectString;
        }
        public override int DeleteData(object o)
        {
            int RetVal = 0;
            string SetString = "";
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                if (C.Str(ht["Type"]) == "ImpairmentDelete")
                {
                    // First guard: refuses deletion if any detail row of this impairment belongs
                    // to an asset outside the user's locations.
                    string qry_for_cost_pids = "select * from tbl_assetimpairmentdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and imp_fid = " + C.Int(ht["ImpID"]) + " and location_fid not in (" + Users.Locations + ")";
                    System.Data.DataTable dt_cost_ids = dtr.ExecuteDataTable(qry_for_cost_pids, out dtr.Err);
                    if (dt_cost_ids.Rows.Count > 0)
                    {
                        DisplayMessage.ShowMessage(2, "You cannot delete this Impairment record.", dtr.Err);
                        RetVal = 0;
                        return RetVal;
                    }
                    // Second guard: the same join without the location filter. Deletion therefore
                    // only continues when the impairment has no detail rows joined to an asset.
                    string qry_for_cost_pids1 = "select * from tbl_assetimpairmentdetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and imp_fid = " + C.Int(ht["ImpID"]);
                    System.Data.DataTable dt_cost_ids1 = dtr.ExecuteDataTable(qry_for_cost_pids1, out dtr.Err);
                    if (dt_cost_ids1.Rows.Count > 0)
                    {
                        DisplayMessage.ShowMessage(2, "You cannot delete this Impairment record.", dtr.Err);
                        RetVal = 0;
                        return RetVal;
                    }

                    uni = "0386+";

                    // Header and detail deletes run as one batch, both keyed on ImpID.
                    SetString = "delete from tbl_assetimpairment where imp_pid = " + C.Int(ht["ImpID"]) + ";";
                    SetString += "delete from tbl_assetimpairmentdetails where imp_fid = " + C.Int(ht["ImpID"]);
                    RetVal = dtr.UpdateDB(SetString, out dtr.Err);
                    if (RetVal > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Asset Impairment and its relative data was successfully deleted.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                    }
                }
                else if (C.Str(ht["Type"]) == "ImpDetailDelete")
                {
                    // ImpDetailID is a comma list of impdtl_pid values, normalised by IdList
                    // before going into the in (...) clause. This branch never sets uni, so the
                    // failure detail reuses the last code stored on this instance.
                    SetString = "delete from tbl_assetimpairmentdetails where impdtl_pid in ( " + IdList(C.Str(ht["ImpDetailID"])) + ")";
                    RetVal = dtr.UpdateDB(SetString, out dtr.Err);
                    if (RetVal > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Record was successfully deleted.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
                    }
                }
            }
            return RetVal;
        }
    }
}
