/*
 * Supplies the MySQL reads and writes behind the asset lines of a market valuation, on top of the
 * shared FamsData contract. SelectData lists either the asset details that can still be added to a
 * valuation ("use") or those already in it ("inter"). InsertData adds chosen details to a
 * valuation, or stores retrospective depreciation rows for it. UpdateData writes market values,
 * DeleteData removes lines, SelectDataSet finds the sub-period holding a valuation date, and
 * GetStringData returns a filter fragment for other queries. Each method builds SQL text, runs it
 * through the shared DataTier and reports the outcome through DisplayMessage, with the scope set
 * by Users.CompanyId and Users.Locations.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    /// <summary>
    /// Inputs arrive as untyped objects: a '|'-separated string or a Hashtable, depending on the
    /// method and the branch.
    /// </summary>
    public class AssetMarketValuationDetails : FamsData
    {
        #region Select
        /// <summary>
        /// One DataTier per instance runs every query, and each call writes its error text into
        /// dtr.Err, which the messages below then read.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Short code appended to error messages to show which branch ran. It is instance state:
        /// the SaveDepreciation path in InsertData never sets it, so its error message carries
        /// whatever an earlier call on this object left here, or "" on a fresh instance.
        /// </summary>
        private string uni = "";
        /// <summary>
        /// Turns a comma list into one of integers by passing each trimmed piece through
        /// Conversion.C.Int and joining the results again, so " 12, 7" becomes "12,7" and can be
        /// placed inside an SQL "in (...)".
        /// </summary>
        private static string IdList(object ids)
        {
            return string.Join(",", Conversion.C.Str(ids).Split(',').Select(s => Conversion.C.Int(s.Trim()).ToString()).ToArray());
        }
        /// <summary>
        /// Expects "valuationId|mode|detailIds|searchFlag|searchText". Mode "use" lists candidate
        /// asset details for the valuation and applies the optional search. Mode "inter" lists the
        /// lines already saved for it. Both results are sorted by assetdetaildescription.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            // Every later index assumes enough '|' parts; for mode "use", fewer than five parts
            // throws IndexOutOfRangeException.
            string[] sTemp = o.ToString().Split('|');
            string strSQL = "";
            string AssetDetail_Fids = "";
            if (sTemp[1] == "use")
            {
                AssetDetail_Fids = sTemp[2];
                // A detail list of "0" means no restriction by detail id: every eligible detail of
                // the company is offered.
                if (AssetDetail_Fids == "0")
                {
                    uni = "0201";
                    // The cost column sums three parts. It negates type 'W' write-offs, adds type
                    // 'V' ones and adds the book2 cost. With cost 1000, W 200 and V 50 it gives
                    // 1000 - 200 + 50 = 850. The write-off subqueries also count the detail's
                    // children (rows whose parentid is this detail). TotalDepreciation adds the
                    // five depreciation columns, with nulls as 0. DepreciationUpto is the latest
                    // subperiodto in Book2 balances.
                    strSQL = @"select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,

                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,

                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,

                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,

                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";
                    // Keeps only this company's details that are not yet in this valuation and
                    // were not discarded or sold on or before the valuation date. They must also
                    // lie in the user's locations and have an asset type other than 'dependent' or
                    // 'other'.
                    strSQL = strSQL + " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid  where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid= '" + sTemp[0].ToString() + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetmarketvaluationdate  from tbl_assetmarketvaluation where assetmarketvaluation_pid='" + sTemp[0].ToString() + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetmarketvaluationdate from tbl_assetmarketvaluation where assetmarketvaluation_pid='" + sTemp[0].ToString() + "'))  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))  and assettype_fid not in('dependent','other')";
                }
                else
                {
                    uni = "0202";
                    // In this branch the valuation id is passed through Conversion.C.Int and the
                    // detail list through IdList before both are put into the SQL.
                    sTemp[0] = Conversion.C.Int(sTemp[0]).ToString();
                    sTemp[2] = IdList(sTemp[2]);
                    strSQL = @"select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,

                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)
                            +
                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,

                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,

                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,

                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";
                    // Same eligibility rules as the "0" branch, plus "assetdetail_pid in (...)",
                    // so only the listed details are returned.
                    strSQL = strSQL + " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid  where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid= '" + sTemp[0].ToString() + "') and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscard,tbl_assetdiscarddetails where assetdiscard_pid=assetdiscard_fid and assetdiscarddate <= (select assetmarketvaluationdate  from tbl_assetmarketvaluation where assetmarketvaluation_pid='" + sTemp[0].ToString() + "')) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsale,tbl_assetsaledetails where assetsale_pid=assetsale_fid and assetsaledate <= (select assetmarketvaluationdate from tbl_assetmarketvaluation where assetmarketvaluation_pid='" + sTemp[0].ToString() + "')) and assetdetail_pid in (" + sTemp[2] + ")  and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + "))  and assettype_fid not in('dependent','other')";
                }
                // The search applies only when the flag part converts to true. Otherwise the text
                // part is ignored.
                bool SearchCondition = Conversion.C.Bool(sTemp[3]);
                string SearchText = sTemp[4];
                string SearchString = "";
                if (SearchCondition)
                {
                    // Terms are ';'-separated. Each non-empty term becomes one bracketed group
                    // that matches description, detail description, both codes, cost or barcode,
                    // and the groups are joined with "or".
                    string[] spSTr = SearchText.Split(';');
                    for (int i = 0; i < spSTr.GetLength(0); i++)
                    {
                        if (spSTr[i] != "")
                        {
                            // Conversion.C.LikeLiteral produces the operand placed after every
                            // "like" in the group.
                            string term = Conversion.C.LikeLiteral(spSTr[i]);
                            SearchString = SearchString + "  (tbl_assets.assetdescription like " + term 
                                + " or tbl_assetdetails.assetdetaildescription like " + term + " or tbl_assetdetails.assetcode like  " 
                                + term + " or tbl_assetdetails.assetcode1 like  " + term
                                + " or tbl_assetcost.cost like  " + term + " or tbl_assetdetails.barcode like " + term + ") ";
                            // " or " is added only when a non-empty term still follows, so
                            // "pump;;valve;" yields exactly two groups with one "or" between them
                            // and nothing dangling.
                            if (spSTr.Skip(i + 1).Any(s => s != ""))
                            {
                                SearchString += " or ";
                            }
                        }
                    }
                }
                // The whole OR chain is wrapped in one "and (...)" so it narrows the eligibility
                // filter instead of widening it.
                if (SearchString != "")
                {
                    strSQL = strSQL + " and (" + SearchString + ")";
                }
            }
            else if (sTemp[1] == "inter")
            {
                // "inter" returns the saved lines with their ids, market value and remarks, still
                // limited to the company and the same asset types.
                uni = "0203";
                strSQL = "select assetmarketvaluationdetails_pid,asset_pid,assetdetail_pid,assetdescription,marketvalue,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription from tbl_assets,tbl_assetdetails,tbl_assetmarketvaluationdetails where asset_pid=asset_fid  and assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetmarketvaluation_fid='" + sTemp[0].ToString() + "' and assettype_fid not in('dependent','other')";
            }
            // The sort is appended after whichever branch built the query, so each branch must end
            // with its where clause.
            strSQL = strSQL + " order by assetdetaildescription";
            return dtr.ExecuteDataTable(strSQL, out dtr.Err);
        }
        #endregion

        #region Select Dataset
        /// <summary>
        /// Takes a Hashtable whose "Type" picks the query. For "ValuationData" it returns every
        /// book, period and sub-period row of the company for the given book where the sub-period
        /// spans the valuation date.
        /// </summary>
        public override DataSet SelectDataSet(Object o)
        {
            string strSQL = "";
            Hashtable ht = (Hashtable)o;
            string GetType = ht["Type"].ToString();
            if (GetType == "ValuationData")
            {
                string DateOfValuation = Conversion.C.Str(ht["DateOfValuation"]);
                // DAL.DataTier.yymmdd converts the date, which is then quoted so it can be
                // compared directly with subperiodfrom and subperiodto.
                DateOfValuation = "'" + DAL.DataTier.yymmdd(DateOfValuation) + "'";
                // The company condition appears twice, in the period join and in the where clause.
                // The book id passes through MySqlHelper.EscapeString, and rows come back ordered
                // by book and sub-period start.
                strSQL = "select * from tbl_books "
                + " join tbl_periods on tbl_periods.book_fid=book_pid and tbl_periods.company_fid=" + Users.CompanyId
                + " join tbl_subperiods on period_pid=period_fid where "
                + "  tbl_periods.company_fid=" + Users.CompanyId + " and book_pid='" + MySqlHelper.EscapeString(Conversion.C.Str(ht["BookID"]))
                + "' and subperiodfrom <=" + DateOfValuation + " and subperiodto>=" + DateOfValuation
                + " order by book_pid,subperiodfrom";
            }
            return dtr.ExecuteDataSet(strSQL, out dtr.Err);
        }
        #endregion

        #region Insert
        /// <summary>
        /// A Hashtable with Type "SaveDepreciation" stores computed depreciation rows for a
        /// valuation. Any other object is read as "valuationId|detailId|...|" and adds those
        /// details to the valuation.
        /// </summary>
        public override int InsertData(Object o)
        {
            string strSQL = "";
            #region For Getting Depreciation
            // A Hashtable of any other Type does nothing and reaches the final "return 0".
            if (o is Hashtable)
            {
                Hashtable ht = (Hashtable)o;
                if (Conversion.C.Str(ht["Type"]) == "SaveDepreciation")
                {
                    string BookId = ht["BookId"].ToString();
                    string PeriodId = ht["PeriodId"].ToString();
                    string SubPeriodId = ht["SubPeriodId"].ToString();
                    int VID = Conversion.C.Int(ht["VID"]);
                    DataTable dt = (DataTable)ht["DT"];
                    StringBuilder sb = new StringBuilder();

                    // Only when FirstLoop is true, the old retrospective rows of this RcdType
                    // linked to the valuation's lines are deleted first. Later batches with
                    // FirstLoop false only add rows, so they accumulate into one fresh set.
                    if (Conversion.C.Bool(ht["FirstLoop"])) { sb.Append( "delete from tbl_retrospectivedata where rcdtype='" + Conversion.C.Str(ht["RcdType"]) + "' and rcd_fid in (select assetmarketvaluationdetails_pid from tbl_assetmarketvaluationdetails where assetmarketvaluation_fid="+VID+");"); }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        // Writes one insert per row of DT. rcd_fid is looked up as the valuation
                        // line of this asset detail in valuation VID ("limit 1"), which ties the
                        // row back to tbl_assetmarketvaluationdetails. Dates are written as
                        // yyyy-MM-dd, and PeriodId, BookId and SubPeriodId come from the Hashtable
                        // rather than the row.
                        sb.Append("insert into tbl_retrospectivedata (rcd_fid,rcdtype,assetdetail_fid, period_fid, book_fid, "
                                + "openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal, company_fid, "
                                + "valueadj, depadj, depdouble, deptriple, depaddl,daysinuse,progcost,progdep,currLocation_fid, currCostcenter_fid, "
                                + "currCustodian_fid, currDepartment_fid, currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid,currDepRate,useStartDate,useEndDate,monthsinuse,reasonforzero,subperiod_fid"
                                + ") values((select assetmarketvaluationdetails_pid from tbl_assetmarketvaluationdetails where assetdetail_fid="
                                + Conversion.C.Int(dr["assetdetail_pid"]) + " and assetmarketvaluation_fid="+VID+" limit 1),'"
                                + Conversion.C.Str(ht["RcdType"]) + "'," + dr["assetdetail_pid"].ToString() + "," + PeriodId + ",'" + BookId
                                + "'," + Conversion.C.Dbl(dr["openingbal"]).ToString() + "," + Conversion.C.Dbl(dr["costadd"]).ToString()
                                + "," + Conversion.C.Dbl(dr["assetsalevalue"]).ToString() + "," + Conversion.C.Dbl(dr["discardvalue"]).ToString()
                                + "," + Conversion.C.Dbl(dr["writeoff"]).ToString() + "," + Conversion.C.Dbl(dr["depreciation"]).ToString()
                                + "," + Conversion.C.Dbl(dr["closingbal"]).ToString() + "," + Users.CompanyId + "," + Conversion.C.Dbl(dr["valueadj"]).ToString()
                                + "," + Conversion.C.Dbl(dr["depadj"]).ToString() + "," + Conversion.C.Dbl(dr["depdouble"]).ToString() + ","
                                + Conversion.C.Dbl(dr["deptriple"]) + "," + Conversion.C.Dbl(dr["depaddl"]) + "," + Conversion.C.Int(dr["daysinuse"]).ToString()
                                + "," + Conversion.C.Dbl(dr["progcost"]).ToString() + "," + Conversion.C.Dbl(dr["progdep"]).ToString() + "," + Conversion.C.Int(dr["Location_fid"]).ToString()
                                + "," + Conversion.C.Int(dr["Costcenter_fid"]).ToString() + "," + Conversion.C.Int(dr["Custodian_fid"]).ToString() + "," + Conversion.C.Int(dr["Department_fid"]).ToString()
                                + "," + Conversion.C.Int(dr["Assetuser_fid"]).ToString() + "," + Conversion.C.Int(dr["AssetCategory_Fid"]).ToString()
                                + ",'" + Conversion.C.Str(dr["depmethod_fid"]).ToString() + "'," + Conversion.C.Dbl(dr["deprate"]).ToString() + ",'"
                                + Conversion.C.Date(dr["useStartDate"]).ToString("yyyy-MM-dd") + "','" + Conversion.C.Date(dr["useEndDate"]).ToString("yyyy-MM-dd")
                                + "'," + Conversion.C.Int(dr["monthsinuse"]) + ",'" + Conversion.C.Str(dr["reasonforzero"])+"',"+Conversion.C.Int(SubPeriodId)+ ");");
                    }
                    // All statements, including the optional delete, go to UpdateDB as one batch.
                    strSQL = sb.ToString();
                    int i5 = dtr.UpdateDB(strSQL, out dtr.Err);
                    // The result is shown to the user only. This path does not return i5, so the
                    // caller gets 0 from the final return either way.
                    if (i5 > 0)
                    {
                        DisplayMessage.ShowMessage(1, "Asset Sale details was successfully inserted.", dtr.Err);
                    }
                    else
                    {
                        // The error text joins "M", Users.GPName, an operation code, uni and the
                        // DAL error. The other methods use the same pattern with "I", "D" or "U".
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
                    }
                }
            }
            #endregion

            #region For Inserting
            else
            {
                String o1 = o.ToString();
                string[] assetdetails = o1.Split('|');
                int assetdetailssize = assetdetails.Length;
                // The first part is the valuation id. System.Convert.ToInt32 throws
                // FormatException if it is not numeric.
                int avnumber = System.Convert.ToInt32(assetdetails[0].ToString());
                uni = "0204+";
                // The loop stops before the last part, which the input is expected to leave empty
                // after a trailing '|'. "5|10|11|" splits into four parts and adds details 10 and
                // 11 to valuation 5.
                for (int i = 1; i < assetdetailssize - 1; i++)
                {
                    // Each chosen detail is inserted together with all details whose parentid
                    // equals it, so children follow their parent into the valuation.
                    strSQL = strSQL + "insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid, assetdetail_fid, company_fid) select " + avnumber
                        + ",assetdetail_pid," + Users.CompanyId + " from tbl_assetdetails where assetdetail_pid=" + Conversion.C.Int(assetdetails[i])
                        + " or parentid = " + Conversion.C.Int(assetdetails[i]) + ";";
                }
                // Trimming removes the final ';' so the batch does not end in an empty statement.
                strSQL = strSQL.Trim(new char[] { ' ', ';' });
                int i1 = dtr.UpdateDB(strSQL, out dtr.Err);
                if (i1 > 0)
                {
                    DisplayMessage.ShowMessage(1, "Details for market valuation were successfully added.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
                }
                return i1;
            }
            #endregion
            // Only the Hashtable path arrives here.
            return 0;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Expects "AssetMarketValuationDetails_Pid", a comma list of line ids, and
        /// "AssetMarketValuation_Fid". The location check runs first and returns 0 without deleting
        /// anything if it fails.
        /// </summary>
        public override int DeleteData(Object o)
        {
            Hashtable ht1 = (Hashtable)o;

            // Finds the distinct locations of the assets behind the selected lines so each one can
            // be checked against the user's locations.
            string strSQRYS = "select distinct location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid in (select assetdetail_fid from tbl_assetmarketvaluationdetails where assetmarketvaluationdetails_pid in (" + IdList(ht1["AssetMarketValuationDetails_Pid"]) + "))";
            DataTable dtsqry = dtr.ExecuteDataTable(strSQRYS, out dtr.Err);
            string sl = "";
            string locid = Users.Locations;
            for (int i = 0; i < dtsqry.Rows.Count; i++)
            {
                sl = dtsqry.Rows[i]["location_fid"].ToString();
                // A single location the user lacks is enough to block the whole delete.
                // Users.Locations equal to "0" also blocks it.
                if (!Users.HasLocation(sl) || locid == "0")
                {
                    DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Market Valuation.", dtr.Err);
                    return 0;
                }
            }
            uni = "0205";
            // The inner join matches each asset detail whose parent, or itself when it has no
            // parent, is the selected line's detail, so a parent's children are removed with it.
            // MySQL refuses a delete whose subquery reads the target table directly, and the
            // derived table "as tbl" around it avoids that. Only lines of the given valuation are
            // deleted.
            string strSQL = "delete from tbl_assetmarketvaluationdetails where assetdetail_fid in ( select assetdetail_pid from "
                + "(select assetdetail_pid from tbl_assetmarketvaluationdetails join tbl_Assetdetails on assetdetail_fid=if(parentid>0,parentid,assetdetail_pid) where  assetmarketvaluationdetails_pid in (" 
                + IdList(ht1["AssetMarketValuationDetails_Pid"]) + ")) as tbl)"
                + " and assetmarketvaluation_fid =" + Conversion.C.Int(ht1["AssetMarketValuation_Fid"]);
            int i1 = dtr.UpdateDB(strSQL, out dtr.Err);
            if (i1 > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for market valuation were successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i1;
        }
        #endregion

        #region Update
        /// <summary>
        /// Takes the FieldNames.AssetMarketValuationDetails array under "AssetMarketValuation" and
        /// writes each element's MarketValue onto its line id.
        /// </summary>
        public override int UpdateData(Object o)
        {
            Hashtable ht = (Hashtable)o;
            FieldNames.AssetMarketValuationDetails[] AssetMarketValuation = (FieldNames.AssetMarketValuationDetails[])ht["AssetMarketValuation"];
            string strSQL = "";
            uni = "0206+";
            // One update statement per element, each ending in ';', sent together as one batch.
            for (int i = 0; i < AssetMarketValuation.Length; i++)
            {
                strSQL = strSQL + "update tbl_assetmarketvaluationdetails set marketvalue = '" + AssetMarketValuation[i].MarketValue + "'  where assetmarketvaluationdetails_pid = "
                                  + AssetMarketValuation[i].AssetMarketValuationDetails_Pid + ";";
            }

            // Drops the last ';' of the batch.
            if (strSQL.Length > 1)
            { 
                strSQL = strSQL.Substring(0, (strSQL.Length - 1));
            }
            int i1 = dtr.UpdateDB(strSQL, out dtr.Err);
            if (i1 > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for market valuation were successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return i1;
        }
        #endregion

        /// <summary>
        /// Returns a SQL fragment, not data. For "ValuationFilter" it yields an " and ..."
        /// condition that another query appends to its where clause. Any other Type returns "".
        /// </summary>
        public override string GetStringData(Object o)
        {
            Hashtable ht = (Hashtable)o;
            string type = ht["Type"].ToString();
            string strSQL = "";
            if (type=="ValuationFilter")
            {
                // Keeps rows whose parent, or self when the row has no parent, is a line of
                // valuation VID at one of the user's locations. The query it is appended to must
                // expose parentid and assetdetail_pid.
                strSQL=" and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in (select tbl_assetmarketvaluationdetails.assetdetail_fid from tbl_assetmarketvaluationdetails join tbl_assetdetails as innerassetdtl on tbl_assetmarketvaluationdetails.assetdetail_fid=innerassetdtl.assetdetail_pid join tbl_assets as innerasset on innerasset.asset_pid=innerassetdtl.asset_fid where assetmarketvaluation_fid="+Conversion.C.Int(ht["VID"])+" and location_fid in (" + Users.Locations + "))";
            }
            return strSQL;
        }

    }
}
