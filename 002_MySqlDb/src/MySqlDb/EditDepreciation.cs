/*
 * Edits a single asset depreciation balance, carries the change forward through the later
 * subperiods of the same asset and book, and answers the lookups the edit screen needs. UpdateData
 * writes the edited figures, optionally rewrites the asset's cost and accumulated depreciation,
 * refreshes the balances view, then reads every later subperiod, rebuilds each opening and closing
 * balance in order, and writes them back with a second refresh in one batch. SelectData picks its
 * query from a pipe-separated key. Ids and book values pass through two static helpers before they
 * reach the SQL text.
 */
using System;
using DAL;
using System.Text;
using System.Data;
using System.Collections;
using FieldNames;
using System.Data.OleDb;
namespace MySqlDb
{
    public class EditDepreciation:FamsData
    {
        DataTier dtr = new DataTier();
        string uni = "";
        public EditDepreciation()
        {

        }
        /// <summary>
        /// Keeps only digits and commas from the value, so 12, 5a,7 becomes 12,5,7; null gives an
        /// empty string.
        /// </summary>
        private static string IdList(object ids)
        {
            StringBuilder sb = new StringBuilder();
            string s = Conversion.C.Str(ids) ?? "";
            foreach (char ch in s)
            {
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
        private static string Escape(object value)
        {
            // Doubles backslashes and then single quotes: a\b'c becomes a\\b''c. Null gives an
            // empty string.
            return (Conversion.C.Str(value) ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }
        public override int UpdateData(object o)
        {
            string query="";
            // The hashtable must hold DetailBalance, ModifyAsset and ids, and, when ModifyAsset is
            // true, also AssetCost, AccDep, AssetID and BookID.
            Hashtable hs = (Hashtable)o;
            FieldNames.AssetDetailBalances fn = (FieldNames.AssetDetailBalances)hs["DetailBalance"];
            uni = "07231";
            query = "update tbl_assetdetailbalances set openingbal=" + fn.OpeningBal + ", costaddition=" + fn.CostAddition +
                ", salevalue=" + fn.SaleValue + ", discardvalue=" + fn.DiscardValue + ", writeoff="
                + fn.WriteOfff + ", depreciation=" + fn.Depreciation + ", closingbal=" + fn.ClosingBal + ", valueadj=" +
                fn.ValueAdj + ", depadj=" + fn.DepAdj + ", depdouble=" + fn.DepDouble + ", deptriple=" + fn.DepTriple + ""
               + ", depaddl=" + fn.DepAddl + ", daysinuse =" + fn.DaysInUse + ",progcost=" + fn.ProgCost + ",progdep=" + fn.ProgDep +
               ",locked=" + fn.Locked + " where assetdetailbalance_pid = " + fn.AsetDetailBalance_Pid + "";
            // The cost update is appended to the same batch, so both statements go through one
            // UpdateDB call, whose result is the value this method returns.
            if(Conversion.C.Bool(hs["ModifyAsset"]))
            {
                query = query + ";update tbl_assetcost set cost=" + Conversion.C.Dbl(hs["AssetCost"]) + ",accdep=" + Conversion.C.Dbl(hs["AccDep"]) + " where assetdetail_fid=" + Conversion.C.Int(hs["AssetID"]) + " and book_fid='" + Escape(hs["BookID"]) + "'" ;
            }
            int i = dtr.UpdateDB(query, out dtr.Err);
            // the view the lists and exports read is refilled for the edited assets (their ids, as a run gives them)
            string assets = "0";
            // The list starts at 0 so the IN list is never empty even when no balance row matches;
            // each found assetdetail_fid is appended, giving for example 0,41,42.
            DataTable dtAssets = dtr.ExecuteDataTable("select assetdetail_fid from tbl_assetdetailbalances where assetdetailbalance_pid in(" + IdList(hs["ids"]) + ")", out dtr.Err);
            if (dtAssets != null) foreach (DataRow r in dtAssets.Rows) assets += "," + Conversion.C.Int(r[0]);
            query = Depreciation.FillAssetdetailsBalancesView("", 0, 0, assets);
            dtr.UpdateDB(query, out dtr.Err);
            query = "";

            //for the subperiods after the edited one
            query = "set @assetID=(select assetdetail_fid from tbl_assetdetailbalances as tbl1 where tbl1.assetdetailbalance_pid=" + fn.AsetDetailBalance_Pid + ");" +
                    @"select inwardtype_fid,subperiodfrom,subperiodto,subperiod_pid,closingbal,openingBal,costaddition as costadd,valueAdj,writeoff,depAdj,depreciation,depdouble,deptriple,depaddl,
                (select (sum((case when (opening=1  and subperiodfrom=periodfrom) then openingbal else 0 end)+ifnull(costaddition,0)+ifnull(valueadj,0)+ifnull(writeoff,0) )) as progcost FROM tbl_assetdetailbalances  join tbl_subperiods as innersubperiods on tbl_assetdetailbalances.subperiod_fid=innersubperiods.subperiod_pid join tbl_periods as innerperiods   on tbl_assetdetailbalances.period_fid=innerperiods.period_pid where assetdetail_fid=@assetID and tbl_assetdetailbalances.book_fid='" + Escape(fn.Book_Fid) + @"'  and subperiodto<outersubperiod.subperiodfrom) as progcost,
                (select sum(ifnull(depreciation,0)+ifnull(depadj,0)+ifnull(depdouble,0)+ifnull(deptriple,0)+ifnull(depaddl,0)) as progdep FROM tbl_assetdetailbalances  join tbl_subperiods as innersubperiods on tbl_assetdetailbalances.subperiod_fid=innersubperiods.subperiod_pid  join tbl_periods as innerperiods   on tbl_assetdetailbalances.period_fid=innerperiods.period_pid where assetdetail_fid=@assetID and tbl_assetdetailbalances.book_fid='" + Escape(fn.Book_Fid) + @"'  and subperiodto<outersubperiod.subperiodfrom) as progdep,
                (select accdep from tbl_Assetcost where assetdetail_fid=@assetID and book_fid='" + Escape(fn.Book_Fid) + @"' limit 1) as accdep,
                (select residualvalue from tbl_assetcategorydetails where period_fid=period_pid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid='" + Escape(fn.Book_Fid) + @"' limit 1) as cat_residualvalue,
                (select residualtype from tbl_assetcategorydetails where period_fid=period_pid and tbl_assets.AssetCategory_Fid=tbl_assetcategorydetails.AssetCategory_Fid and book_fid='" + Escape(fn.Book_Fid) + @"' limit 1) as cat_residualtype,                
                (select residualvalue from tbl_Assetcost where assetdetail_fid=@assetID and book_fid='" + Escape(fn.Book_Fid) + @"' limit 1) as residualvalue,
                (select residualtype from tbl_Assetcost where assetdetail_fid=@assetID and book_fid='" + Escape(fn.Book_Fid) + @"' limit 1) as residualtype 
                from tbl_subperiods as outersubperiod  join tbl_periods as outerperiods on outersubperiod.period_fid=outerperiods.period_pid 
                join tbl_assetdetailbalances on subperiod_pid=subperiod_fid 
                join tbl_assetdetails on assetdetail_pid=tbl_assetdetailbalances.assetdetail_fid  join tbl_assets on asset_pid=asset_fid
                where  assetdetail_fid=@assetID and outerperiods.book_fid='" + Escape(fn.Book_Fid) + "' and outersubperiod.subperiodfrom >(select subperiodfrom from tbl_subperiods as innersub where innersub.subperiod_pid=" + fn.SubPeriod_Pid + ") order by subperiodfrom";

           

            // The query above sets @assetID from the edited balance row and selects every later
            // subperiod of that asset and book in start order, with progcost and progdep summed
            // over balances ending before each subperiod starts, the asset's accdep, and residual
            // value and type from both the category and the asset cost.
            DataTable dt=dtr.ExecuteDataTable(query, out dtr.Err);

            query = "";
            // The write-back batch restarts with the same @assetID assignment because every update
            // below filters on it.
            query = "set @assetID=(select assetdetail_fid from tbl_assetdetailbalances as tbl1 where tbl1.assetdetailbalance_pid=" + fn.AsetDetailBalance_Pid + ");";
          
            if (dt != null)
            {
                double bl = 0;
                for (int i1 = 0; i1 < dt.Rows.Count; i1++)
                {
                    DataRow dr = dt.Rows[i1];
                    // The first later subperiod opens at the edited row's closing balance; each
                    // following one opens at the closing balance left by the row before.
                    if (i1 == 0)
                    {//closing balance of the edited row becomes the first opening balance
                        bl = fn.ClosingBal;
                    }
                    dr["openingBal"] = bl;
                    // Closing is opening plus cost additions, value adjustments and write-offs,
                    // minus the depreciation adjustment and all four depreciation amounts.
                    // Example: edited closing 1000, next row costadd 200 and depreciation 150
                    // gives opening 1000 and closing 1050, which the row after then opens with.
                    bl = Conversion.C.Dbl(dr["openingBal"]) + Conversion.C.Dbl(dr["costadd"]) + Conversion.C.Dbl(dr["valueAdj"]) 
                        + Conversion.C.Dbl(dr["writeoff"]) - Conversion.C.Dbl(dr["depAdj"]) - Conversion.C.Dbl(dr["depreciation"]) 
                        - Conversion.C.Dbl(dr["depdouble"]) - Conversion.C.Dbl(dr["deptriple"]) - Conversion.C.Dbl(dr["depaddl"]);
                    dr["closingbal"]=bl;
                    // The closing balance carried forward is read back from the row after
                    // DepCalc.ApplyResidualValueCheck has been given it, and the update below
                    // takes every figure from the row at that point.
                    DepCalc.ApplyResidualValueCheck(dr, Conversion.C.Dbl(dr["valueAdj"]), Conversion.C.Dbl(dr["writeoff"]), Conversion.C.Dbl(dr["depAdj"]));
                    bl = Conversion.C.Dbl(dr["closingbal"]);
                    // progcost and progdep are each stored with accdep added; a row with progcost
                    // 500, progdep 300 and accdep 100 is written as 600 and 400.
                    query = query + @"update tbl_assetdetailbalances set openingbal=" + Conversion.C.Dbl(dr["openingBal"]) + ",depreciation=" + Conversion.C.Dbl(dr["depreciation"]) +
                    ",depdouble=" + Conversion.C.Dbl(dr["depdouble"]) + ",deptriple=" + Conversion.C.Dbl(dr["deptriple"]) + ",depaddl=" + Conversion.C.Dbl(dr["depaddl"]) + ",closingbal=" +
                    Conversion.C.Dbl(dr["closingbal"]) + ",progcost=" + (Conversion.C.Dbl(dr["progcost"]) + Conversion.C.Dbl(dr["accdep"])).ToString() + ",progdep=" + (Conversion.C.Dbl(dr["progdep"]) + Conversion.C.Dbl(dr["accdep"])).ToString() +
                    " where assetdetail_fid=@assetID and subperiod_fid=" + Conversion.C.Int(dr["subperiod_pid"]) + ";";

                }    
               
            }
            // Trimming spaces and semicolons before adding the view refill keeps the batch from
            // starting or ending with an empty statement when no later subperiods exist.
            query = query.Trim(' ', ';');
            query = query + ";" + Depreciation.FillAssetdetailsBalancesView("", 0, 0, assets);
            query = query.Trim(' ', ';');
            if (query != "")
            {
                dtr.UpdateDB(query, out dtr.Err);
            }
           
          
            
            // Only the count from the first update is returned; the later refreshes and
            // recalculation do not change it.
            return i;
        }
        public override DataTable SelectData(object o)
        {
            string o2 = o.ToString();
            // The key is pipe-separated: Details|balanceId,
            // AssetList|assetId|book|period|subperiod, or OriginalAssetCost|balanceId; numeric
            // parts go through Conversion.C.Int and the book through Escape.
            string[] ar = o2.Split('|');
            string query = "";
            switch (ar[0])
            {
                case "Details":
                    uni = "07218";
                    query = "select * from tbl_assetdetailbalances where " +
                            " assetdetailbalance_pid=" + Conversion.C.Int(ar[1]);
                    break;
                case "AssetList":
            

                    // Lists the balance rows of the asset and its direct children for one book,
                    // period and subperiod; rows whose parentid is null sort as 0 and so come
                    // first.
                    query = @"select assetdetailbalance_pid,concat(assetcode,'--' , assetdetaildescription) as assetname from tbl_assetdetails 
                        join tbl_assetdetailbalances on assetdetail_pid =assetdetail_fid where (assetdetail_pid =" + Conversion.C.Int(ar[1]) + @"
                        or parentid=" + Conversion.C.Int(ar[1]) + @")  and book_fid='" + Escape(ar[2]) + "' and period_fid=" + Conversion.C.Int(ar[3]) + @" and subperiod_fid=" + Conversion.C.Int(ar[4]) + " and tbl_assetdetails.company_fid=" + Users.CompanyId + "" + @"
                        order by ifnull(parentid,0)";

                    break;
                case "OriginalAssetCost":
                    // Returns cost and accumulated depreciation per book only when the balance's
                    // subperiod contains the purchase date, or, for opening assets, starts on or
                    // after it.
                    query = @"select assetdetail_pid,tbl_assetdetailbalances.book_fid,book_name,cost,accdep from tbl_assetdetailbalances
                        join tbl_assetdetails on assetdetail_pid=assetdetail_fid join tbl_subperiods on subperiod_pid=subperiod_fid
                        join tbl_periods on period_pid=tbl_assetdetailbalances.period_fid join tbl_assetcost on  tbl_assetcost.book_fid=tbl_assetdetailbalances.book_fid
                        and tbl_assetdetailbalances.assetdetail_fid=tbl_assetcost.assetdetail_fid join tbl_bookcompanywise on tbl_assetdetailbalances.book_fid=tbl_bookcompanywise.book_fid and tbl_bookcompanywise.company_fid=" + Users.CompanyId + @" where assetdetailbalance_pid=" + Conversion.C.Int(ar[1]) + " and  ((purchasedate>=subperiodfrom and purchasedate<=subperiodto) or (opening=1 and  purchasedate <=subperiodfrom))";
                    break;
                
            }
            return dtr.ExecuteDataTable(query, out dtr.Err);

        }

       
    }
}
