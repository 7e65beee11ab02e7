/*
 * Builds MySQL query text for the asset details attached to a sale and runs it through DataTier.
 * SelectData decodes a pipe-delimited request and returns one of three views: details that can
 * still be added to a sale, details already in a sale, or an export layout. SelectDataSet finds
 * the book subperiods around a sale date. InsertData either attaches details and their children to
 * a sale or writes retrospective depreciation rows. DeleteData checks the user's locations before
 * removing sale rows, and UpdateData writes sale values. The uni field is shared state: methods
 * set it, and error messages carry it.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using DAL;

namespace MySqlDb
{
	public class AssetSaleDetails : FamsData
	{
        /// <summary>
        /// Short code that most methods set and that is added to the error text passed to
        /// DisplayMessage. It keeps its last value between calls on the same instance, so the
        /// SaveDepreciation path, which never sets it, reports whatever an earlier call left there,
        /// or an empty string on a new instance.
        /// </summary>
        string uni = "";
        DataTier dtr = new DataTier();

		public AssetSaleDetails()
		{
		}

        /// <summary>
        /// The request is o's string form split on '|'. Part [0] is the sale id and part [1] is the
        /// mode. In "use" mode, [2] is "0" or a comma-separated id list, [3] is the search flag and
        /// [4] holds the search terms. A string without any '|' makes the read of part [1] throw.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string dataType = o.ToString();
            string[] strArrType = (dataType).Split('|');
            string strQuery = "";

            string strTmp = "", strTmp1 = "", strFilters = "";
            // "use" lists details of the current company, within the user's locations, that are
            // neither discarded nor in any sale. They must also be bought on or before this sale's
            // date, and their type must not be 'dependent' or 'other'.
            if (strArrType[1] == "use")
            {
                strTmp1 = strArrType[2];
                // "0" means no restriction by id. Any other value is turned into an id list by
                // IdList in the else branch.
                if (strTmp1 == "0")
                {
                    uni = "0281";

                    // The cost column adds three parts: the negated sum of 'W' write-offs, the sum
                    // of 'V' write-offs (both over the detail and its children through parentid)
                    // and the detail's book2 cost. For example, cost 1000, a W entry of 200 and a
                    // V entry of 50 give -200 + 50 + 1000 = 850. The select list ends with a comma
                    // because it is continued below.
                    strQuery = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,"+
                           "\r\n\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)"+
                            "\r\n                            +\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)"+
                            "\r\n                            +\r\n                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost,"+
                            "\r\n\r\n                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep,"+
                            "\r\n\r\n                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation,"+
                            "\r\n\r\n                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                    strTmp = strQuery;
                    // The company id and the raw Users.Locations list go straight into the text.
                    // The sale id passes through Conversion.C.Int before it is used to look up the
                    // sale date.
                    strQuery = strTmp + " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and purchasedate <=(select assetsaledate from tbl_assetsale where assetsale_pid=" + Conversion.C.Int(strArrType[0]) + ") and assettype_fid not in('dependent','other')";
                    
                }
                else
                {
                    uni = "0282";

                    strQuery = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription," +
                           "\r\n\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2))*-1 from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='W' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)" +
                            "\r\n                            +\r\n                           coalesce((select sum(round(assetwriteoffvalue/1,2)) from tbl_assetwriteoff inner join tbl_assetwriteoffdetails ON assetwriteoff_pid=assetwriteoff_fid where type='V' and (assetdetail_fid= assetdetail_pid or tbl_assetwriteoffdetails.assetdetail_fid in (select assetdetail_pid from tbl_assetdetails as  tblad  where parentid=tbl_assetdetails.assetdetail_pid))),0)" +
                            "\r\n                            +\r\n                           ifnull((select sum(cost) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)),0) as cost," +
                            "\r\n\r\n                           (select sum(accdep) as pid from tbl_assetcost join tbl_Assetdetails as innertbl on assetdetail_fid=innertbl.assetdetail_pid where assetdetail_fid=tbl_assetdetails.assetdetail_pid and tbl_assetcost.book_fid='book2' group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as accdep," +
                            "\r\n\r\n                           (select sum(round((coalesce(depreciation,0)+coalesce(depadj,0)+coalesce(depdouble,0)+coalesce(deptriple,0)+coalesce(depaddl,0))/1,2)) from tbl_assetdetailbalances as tblBal join tbl_Assetdetails as innertbl on tblBal.assetdetail_fid=innertbl.assetdetail_pid  where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=tbl_assetdetails.assetdetail_pid group by if(ifnull(innertbl.parentid,0)>0,innertbl.parentid,innertbl.assetdetail_pid)) as TotalDepreciation," +
                            "\r\n\r\n                           (select max(subperiodto) from tbl_assetdetailbalances as tblBal inner join tbl_subperiods on subperiod_fid=subperiod_pid where tblbal.book_fid='Book2' and tblBal.assetdetail_fid=assetdetail_pid) as DepreciationUpto,";

                    strTmp = strQuery;
                    // Same query as the "0" case, with an extra condition that keeps only the ids
                    // that IdList parsed from part [2].
                    strQuery = strTmp + " assetcategoryname  from tbl_assets  join tbl_assetdetails on asset_pid=asset_fid  left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' left join tbl_assetcategory on assetcategory_pid=assetcategory_fid where tbl_assets.company_fid='" + Users.CompanyId + "' and assetdetail_pid not in (select assetdetail_fid from tbl_assetdiscarddetails) and assetdetail_pid not in (select assetdetail_fid from tbl_assetsaledetails) and assetdetail_pid in (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) and assetdetail_pid in (" + IdList(strArrType[2]) + ") and purchasedate <=(select assetsaledate from tbl_assetsale where assetsale_pid=" + Conversion.C.Int(strArrType[0]) + ") and assettype_fid not in('dependent','other')";
                    
                }

                // Part [4] is read even when the flag is false, so a "use" request needs at least
                // five parts.
                bool blnCheckCondition = Conversion.C.Bool(strArrType[3]);
                string strTxtSearch = strArrType[4];

                string strFilter = "";
                if (blnCheckCondition == true)
                {
                    // Each non-empty term becomes one parenthesised group that tests descriptions,
                    // codes, serial number, cost and barcode. The groups are joined with "or", so
                    // a row that matches any term passes. For example, "pump;;motor" gives two
                    // groups, and the empty middle term is skipped.
                    string[] strSearchforFilter = strTxtSearch.Split(';');
                    //look for each serch item 
                    for (int retVIndex = 0; retVIndex < strSearchforFilter.GetLength(0); retVIndex++)
                    {
                        if (strSearchforFilter[retVIndex] != "")
                        {
                            // No % wildcards are added, so a term matches whole column values
                            // unless it holds its own % or _ characters.
                            string strLike = LikeLiteral(strSearchforFilter[retVIndex]);
                            strFilter += "  (tbl_assets.assetdescription like " + strLike + " or tbl_assetdetails.assetdetaildescription like " + strLike + " or tbl_assetdetails.assetcode like  " + strLike + " or tbl_assetdetails.assetcode1 like  " + strLike + " or tbl_assetdetails.serialno like  " + strLike + " or tbl_assetcost.cost like  " + strLike + " or tbl_assetdetails.barcode like " + strLike + ") ";

                            // The OR separator is added only when a later non-empty element of
                            // the split array follows.
                            if (Array.FindIndex(strSearchforFilter, retVIndex + 1, s => s != "") >= 0)
                            {
                                strFilter += " or ";
                            }
                            
                        }
                    }
                    
                }
	            // The brackets keep the or-joined groups from breaking out of the and-conditions
	            // before them.
	            if (strFilter != "")
                {
                    strQuery = strQuery + " and (" + strFilter +")";
                }

                
            }
            else if(strArrType[1] == "inter")
            {
                // "inter" lists the details already in sale [0] within the user's locations. Cost
                // is the detail's own book2 cost plus its children's book2 cost, each coalesced to
                // 0. For example, own 500 and children 100 and 50 give 650.
                uni = "0283";

                strQuery = "select asset_pid,assetdetail_pid,assetsalevalue,assetdescription,assetsaledetail_pid,assetremarks,assetcode,assetcode1,barcode,assetdetaildescription ,purchasedate,  " +
                       "\r\n                       coalesce((select sum(cost) from tbl_assetcost where tbl_assetcost.assetdetail_fid=tbl_assetdetails.assetdetail_pid " +
                        "\r\n                        and tbl_assetcost.book_fid='Book2'),0) + " +
                        "\r\n                        coalesce((select sum(cost) from tbl_assetcost" +
                        "\r\n                        inner join tbl_assetdetails tad on tbl_assetcost.assetdetail_fid=tad.assetdetail_pid" +
                        "\r\n                         where tad.parentid=tbl_assetdetails.assetdetail_pid " +
                        "\r\n                        and tbl_assetcost.book_fid='Book2'),0) as cost  " +
                        "\r\n                        from tbl_assets,tbl_assetdetails,tbl_assetsaledetails where asset_pid=asset_fid  and tbl_assetsaledetails.assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetsale_fid='" + Conversion.C.Int(strArrType[0]) + "' and location_fid in (" + Users.Locations + ")";
            }
            else if (strArrType[1] == "GetExportSaleDetailsData")
            {
                // The export view uses the same cost rule but gives the columns display aliases.
                // It does not filter by location, and it drops the 'dependent' and 'other' types.
                // It reuses the code of the "inter" branch.
                uni = "0283";

                strQuery = "select assetcode as 'Asset Code',assetdetaildescription as 'Asset Desc' ,purchasedate as 'Purchase Date',  " +
                       "\r\n                       coalesce((select sum(cost) from tbl_assetcost where tbl_assetcost.assetdetail_fid=tbl_assetdetails.assetdetail_pid " +
                        "\r\n                        and tbl_assetcost.book_fid='Book2'),0) + " +
                        "\r\n                        coalesce((select sum(cost) from tbl_assetcost" +
                        "\r\n                        inner join tbl_assetdetails tad on tbl_assetcost.assetdetail_fid=tad.assetdetail_pid" +
                        "\r\n                         where tad.parentid=tbl_assetdetails.assetdetail_pid " +
                        "\r\n                        and tbl_assetcost.book_fid='Book2'),0) as 'Asset Cost',assetcode1 as 'Physical No',assetsalevalue as 'Sale Value'" +
                        "\r\n                        from tbl_assets,tbl_assetdetails,tbl_assetsaledetails where asset_pid=asset_fid  and tbl_assetsaledetails.assetdetail_fid=assetdetail_pid and tbl_assets.company_fid='" + Users.CompanyId + "' and assetsale_fid='" + Conversion.C.Int(strArrType[0]) + "' and assettype_fid not in('dependent','other')";
            }

            // Appended after any search filter so the ordering stays the last clause.
            strQuery += " order by assetdetaildescription";

            // Any database error text is left in dtr.Err.
            return dtr.ExecuteDataTable(strQuery, out dtr.Err);

        }

        /// <summary>
        /// o must be a Hashtable with a "Type" key, since calling ToString on a missing value
        /// throws. Only "SaleData" builds a query; any other type passes an empty query string.
        /// </summary>
        public override DataSet SelectDataSet(Object o)
        {
            string strQuery = "";

            Hashtable param = (Hashtable)o;

            string strType = param["Type"].ToString();
            if (strType == "SaleData")
            {
                string strSaleDate = Conversion.C.Str(param["DateOfSale"]);
                // DataTier.yymmdd reformats the date, and the quotes make it a literal for both
                // range tests below.
                strSaleDate = "'" + DataTier.yymmdd(strSaleDate) + "'";
                // Returns every in-use book of the company except IT books, joined to its periods
                // and to the subperiod whose from–to range contains the sale date.
                strQuery = "select * from tbl_books join tbl_bookcompanywise on tbl_bookcompanywise.book_fid=book_pid "
                            + "join tbl_periods on tbl_periods.book_fid=book_pid and tbl_periods.company_fid=" + Users.CompanyId + " "
                            + "join tbl_subperiods on period_pid=period_fid "
                            + "where inuse=1 and tbl_bookcompanywise.company_fid=" + Users.CompanyId + " and ITBook <> 1 and subperiodfrom <=" + strSaleDate + " and subperiodto>=" + strSaleDate + " "
                            + "order by book_pid,subperiodfrom";
            }
            return dtr.ExecuteDataSet(strQuery, out dtr.Err);
        }

        /// <summary>
        /// Accepts two shapes: a Hashtable whose Type is "SaveDepreciation", or a pipe-delimited
        /// string that attaches details to a sale.
        /// </summary>
        public override int InsertData(object o)
        {

            string strQuery = "";

            if (o is Hashtable)
            {
                Hashtable param = (Hashtable)o;
                string strType = Conversion.C.Str(param["Type"]);
                if (strType == "SaveDepreciation")
                {
                    string BookId = param["BookId"].ToString();
                    string periodId = param["PeriodId"].ToString();
                    string subPeriodId = param["SubPeriodId"].ToString();
                    int SID = Conversion.C.Int(param["SID"]);
                    DataTable DT = (DataTable)param["DT"];
                    StringBuilder SQL = new StringBuilder();

                    // On the call with FirstLoop true, old retrospective rows of this RcdType are
                    // removed for the details in DT. Rows of this company whose rcd_fid no longer
                    // matches any sale detail row are also removed. Calls with FirstLoop false
                    // only append, so rows inserted by earlier calls survive them.
                    if (Conversion.C.Bool(param["FirstLoop"]) == true)
                    {
                        string strIDs = "";
                        for (int i = 0; i < DT.Rows.Count; i++)
                        {
                            strIDs = strIDs + Conversion.C.Int(DT.Rows[i]["assetdetail_pid"]) + ",";
                        }
                        // Trimming removes the trailing comma. An empty DT yields "0", so the
                        // in(...) list stays well-formed.
                        strIDs = strIDs.Trim(' ', ',');
                        if (Conversion.C.IsEmpty(strIDs) == true)
                        {
                            strIDs = "0";
                        }
                        SQL.Append("delete from tbl_retrospectivedata where rcdtype='" + SqlText(Conversion.C.Str(param["RcdType"])) + "' and assetdetail_fid in (" + strIDs + ");");
                        SQL.Append("delete from tbl_retrospectivedata where rcdtype='" + SqlText(Conversion.C.Str(param["RcdType"])) + "' and rcd_fid not in (select assetsaledetail_pid from tbl_assetsaledetails) and company_fid=" + Users.CompanyId + ";");
                    }

                    // Each row of DT becomes one insert. The rcd_fid subquery looks up this
                    // detail's row in sale SID, and limit 1 keeps a single value if several rows
                    // match. Text goes through SqlText, and dates are written as yyyy-MM-dd.
                    for (int i = 0; i < DT.Rows.Count; i++)
                    {
                        DataRow dr = DT.Rows[i];
                        SQL.Append("insert into tbl_retrospectivedata (rcd_fid,rcdtype,assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal, company_fid, valueadj, depadj, depdouble, deptriple, depaddl,daysinuse,progcost,progdep,currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid,currAssetCategory_Fid,currDepMethod_Fid,currDepRate,useStartDate,useEndDate,monthsinuse,reasonforzero,subperiod_fid) "
                                    + "values((select assetsaledetail_pid from tbl_assetsaledetails where assetdetail_fid=" + Conversion.C.Int(dr["assetdetail_pid"]) + " and assetsale_fid=" + SID + " limit 1),'" + SqlText(Conversion.C.Str(param["RcdType"])) + "'," + Conversion.C.Int(dr["assetdetail_pid"]) + "," + Conversion.C.Int(periodId) + ",'"
                                    + SqlText(BookId) + "'," + Conversion.C.Dbl(dr["openingbal"]) + "," + Conversion.C.Dbl(dr["costadd"]) + "," + Conversion.C.Dbl(dr["assetsalevalue"]) + ","
                                    + Conversion.C.Dbl(dr["discardvalue"]) + "," + Conversion.C.Dbl(dr["writeoff"]) + "," + Conversion.C.Dbl(dr["depreciation"]) + ","
                                    + Conversion.C.Dbl(dr["closingbal"]) + "," + Users.CompanyId + "," + Conversion.C.Dbl(dr["valueadj"]) + "," + Conversion.C.Dbl(dr["depadj"]) + ","
                                    + Conversion.C.Dbl(dr["depdouble"]) + "," + Conversion.C.Dbl(dr["deptriple"]) + "," + Conversion.C.Dbl(dr["depaddl"]) + "," + Conversion.C.Int(dr["daysinuse"]) + ","
                                    + Conversion.C.Dbl(dr["progcost"]) + "," + Conversion.C.Dbl(dr["progdep"]) + "," + Conversion.C.Int(dr["Location_fid"]) + "," + Conversion.C.Int(dr["Costcenter_fid"]) + ","
                                    + Conversion.C.Int(dr["Custodian_fid"]) + "," + Conversion.C.Int(dr["Department_fid"]) + "," + Conversion.C.Int(dr["Assetuser_fid"]) + "," + Conversion.C.Int(dr["AssetCategory_Fid"]) + ",'" + SqlText(Conversion.C.Str(dr["depmethod_fid"])) + "'," + Conversion.C.Dbl(dr["deprate"])
                                            + ",'" + Conversion.C.Date(dr["useStartDate"]).ToString("yyyy-MM-dd") + "','" + Conversion.C.Date(dr["useEndDate"]).ToString("yyyy-MM-dd")
                                            + "'," + Conversion.C.Int(dr["monthsinuse"]) + ",'" + SqlText(Conversion.C.Str(dr["reasonforzero"])) + "'," + Conversion.C.Int(subPeriodId) + ");");
                    }
                    // All the statements go to UpdateDB as one batch.
                    strQuery = SQL.ToString();
                    dtr.UpdateDB(strQuery, out dtr.Err);
                    // Success here is judged by an empty dtr.Err, not by a row count. This path
                    // always ends at the final return 0.
                    if (dtr.Err == "")
                    {
                        DisplayMessage.ShowMessage(1, "Asset Sale details was successfully inserted.", dtr.Err);
                    }
                    else
                    {
                        DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
                    }
                }
            }
            else
            {
                // The string form is "saleId|id|id|...|last". The loop stops before the last
                // segment, so "12|5|7|" attaches details 5 and 7. Convert.ToInt32 throws if part
                // [0] is not a number.
                string strInserData = o.ToString();
                string[] strarrinputs = (strInserData).Split('|');
                int tmpLength = strarrinputs.Length;
                int tmpSale_PId = System.Convert.ToInt32(strarrinputs[0].ToString());

                uni = "0284+";

                for (int i = 1; i < tmpLength - 1; i++)
                {
                    int tmpDetail_Id = Conversion.C.Int(strarrinputs[i]);
                    // For each id, the detail and its children are first removed from any other
                    // sale. Then the detail and every child (parentid = id) are inserted into this
                    // sale. For example, id 5 with children 8 and 9 inserts three rows.
                    strQuery += "delete tbl_assetsaledetails from tbl_assetsaledetails join tbl_assetdetails on assetdetail_pid=assetdetail_fid where (assetdetail_fid = " + tmpDetail_Id + " or parentid= " + tmpDetail_Id + ") and assetsale_fid <> " + tmpSale_PId + ";";
                    strQuery += "insert into tbl_assetsaledetails(assetsale_fid, assetdetail_fid, company_fid)  (select " + tmpSale_PId + ",assetdetail_pid," + Users.CompanyId + " from tbl_assetdetails where assetdetail_pid=" + tmpDetail_Id + "  or parentid = " + tmpDetail_Id + ");";
                }

                // Only a positive count from UpdateDB counts as success.
                int res = dtr.UpdateDB(strQuery, out dtr.Err);
                if (res > 0)
                {
                    DisplayMessage.ShowMessage(1, "Asset Sale details was successfully inserted.", dtr.Err);
                }
                else
                {
                    DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "DI" + uni + dtr.Err);
                }
                return res;
            }

            return 0;
        }

        /// <summary>
        /// Expects these Hashtable keys: AssetDetail_Fid (a comma list), AssetSaleDetail_Pid (a
        /// comma list) and AssetSale_Fid.
        /// </summary>
        public override int DeleteData(object o)
        {
            Hashtable htReturnValues = (Hashtable)o;

            //check location rights for multi location users
            string q = "select distinct location_fid from tbl_assets,tbl_assetdetails where asset_pid = asset_fid and assetdetail_pid in (" + IdList(Conversion.C.Str(htReturnValues["AssetDetail_Fid"])) + ")";
            // Each distinct location of the listed details must pass the check. The first failure
            // shows message type 2 and returns 0 before anything is deleted.
            DataTable dt = dtr.ExecuteDataTable(q, out dtr.Err);
            string l = "";
            string strLocations = Users.Locations;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                l = dt.Rows[i]["location_fid"].ToString();
                // The check is an exact match against the ids in the location list. A user whose
                // list is "0" is always refused.
                if (!Users.HasLocation(l) || strLocations == "0")
                {
                    DisplayMessage.ShowMessage(2, "You are not authorized to delete this asset record from this Sale.", dtr.Err);
                    return 0;
                }
            }
            //end location checking

            uni = "0285";
            string strQuery;
            // The join maps each detail to its parent when parentid > 0, so the inner select
            // collects the chosen sale rows' details together with all their children. For
            // example, detail 5 with children 8 and 9 gives {5,8,9}. The extra derived table is
            // needed because MySQL refuses a subquery that reads the table being deleted from.
            strQuery = "delete from tbl_assetsaledetails where assetdetail_fid in (select assetdetail_pid from (select assetdetail_pid from tbl_assetsaledetails join tbl_Assetdetails on assetdetail_fid=if(parentid>0,parentid,assetdetail_pid) where  assetsaledetail_pid in (" + IdList(Conversion.C.Str(htReturnValues["AssetSaleDetail_Pid"])) + ")) as tbl) and assetsale_fid=" + Conversion.C.Int(htReturnValues["AssetSale_Fid"]);

            int i1 = dtr.UpdateDB(strQuery, out dtr.Err);
            // Only a positive count from UpdateDB counts as success.
            if (i1 > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale details was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i1;
        }

        /// <summary>
        /// param["AssetSale"] must hold a FieldNames.AssetSaleDetails array. Each element adds one
        /// update to a single batch, and both the value and the key are written as escaped quoted
        /// strings.
        /// </summary>
        public override int UpdateData(Object o)
        {
            Hashtable param = (Hashtable)o;

            FieldNames.AssetSaleDetails[] _AssetSaleDetails = (FieldNames.AssetSaleDetails[])param["AssetSale"];
            string strquery = "";

            uni = "0286+";

            for (int i = 0; i < _AssetSaleDetails.Length; i++)
            {
                strquery += "update tbl_assetsaledetails set assetsalevalue='" + SqlText(Conversion.C.Str(_AssetSaleDetails[i].AssetSaleValue)) + "' where assetsaledetail_pid='" +
                            SqlText(Conversion.C.Str(_AssetSaleDetails[i].AssetSaleDetail_Pid)) + "';";
            }

            int tmpResult = dtr.UpdateDB(strquery, out dtr.Err);

            // A positive count from UpdateDB counts as success.
            if (tmpResult > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale details was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return tmpResult;
        }

        /// <summary>
        /// For Type "SaleFilter", returns a fragment starting with " and " that another query
        /// appends to its where clause. The fragment maps each detail to its top-level row (parent
        /// or self) and keeps the rows whose top-level detail is in sale SID and in the user's
        /// locations. That outer query must expose parentid and assetdetail_pid. Other types return
        /// "".
        /// </summary>
        public override string GetStringData(object o)
        {
            Hashtable param = (Hashtable)o;
            string Type = (param["Type"]).ToString();
            string strData = "";

            if (Type == "SaleFilter")
            {
                strData = " and if(ifnull(parentid,0)=0,assetdetail_pid,parentid) in (select tbl_assetsaledetails.assetdetail_fid from tbl_assetsaledetails join tbl_assetdetails as innerassetdtl on tbl_assetsaledetails.assetdetail_fid=innerassetdtl.assetdetail_pid join tbl_assets as innerasset on innerasset.asset_pid=innerassetdtl.asset_fid where assetsale_fid=" + Conversion.C.Int(param["SID"]) + " and location_fid in (" + Users.Locations + "))";
            }
            return strData;
        }

        /// <summary>
        /// Null becomes "". Backslashes are doubled because MySQL treats them as escapes inside
        /// string literals by default, and quotes are doubled to stay inside the literal. For
        /// example, O'Neil\ becomes O''Neil\\.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// A term already wrapped in single quotes has the wrapping removed and its doubled quotes
        /// undone before it is escaped again, so 'pump' and pump give the same literal. For
        /// example, 'O''Neil' becomes O'Neil and then 'O''Neil'. A lone quote is too short to
        /// strip.
        /// </summary>
        private static string LikeLiteral(string term)
        {
            string text = term ?? "";
            if (text.Length >= 2 && text.StartsWith("'") && text.EndsWith("'"))
            {
                text = text.Substring(1, text.Length - 2).Replace("''", "'");
            }
            return "'" + SqlText(text) + "'";
        }

        /// <summary>
        /// Splits on commas, trims spaces and quotes from each part, skips empty parts and converts
        /// each part with Conversion.C.Int. For example, " '4', 7,," gives "4,7". When nothing is
        /// left it returns "0", so the in(...) list stays well-formed.
        /// </summary>
        private static string IdList(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string part in (value ?? "").Split(','))
            {
                string id = part.Trim().Trim('\'');
                if (id == "") continue;
                if (sb.Length > 0) sb.Append(",");
                sb.Append(Conversion.C.Int(id));
            }
            return sb.Length > 0 ? sb.ToString() : "0";
        }

	}
}
