/*
 * Lists asset details whose estimated life has expired, or all eligible asset details, and records
 * general-reserve write-offs for chosen assets. SelectData sends one multi-statement MySQL batch:
 * it sets session variables for a subperiod and a period, fills a temporary balance table tblB,
 * then runs the final SELECT that supplies the rows. InsertData writes one tbl_assetwriteoff
 * header with isReserves=1, then its detail rows, using the header id returned by the first
 * statement. SelectDataSet uses a simpler query that reads each asset detail's latest balance row
 * instead of a chosen subperiod. Delete and update do nothing and return 0.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Collections;
using Conversion;
using DAL;
using FieldNames;

namespace MySqlDb
{
    public class ExpiredAssets : FamsData
    {
        private DataTier dtr = new DataTier();
        /// <summary>
        /// Never set in this class, so the error detail carries only "M", Users.GPName, "I" and
        /// dtr.Err.
        /// </summary>
        private string uni = "";

        public override int InsertData(Object o)
        {
            Hashtable ht = (Hashtable)o;
            string query = "";
            int r = 0;
            // Only the AssignWriteOffToAsset type is handled; any other type leaves r at 0 and
            // shows the error message.
            if (C.Str(ht["Type"]) == "AssignWriteOffToAsset")
            {
                // The header's date is PeriodFrom and its type is ReserveType, and the trailing
                // select @@identity makes the scalar call return the new header id.
                query = @" insert into tbl_assetwriteoff(assetwriteoffdate, assetwriteoffremarks, company_fid,type,isReserves)
                           values ('" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + "','Is General Reserve'," + Users.CompanyId + ",'" + C.Str(ht["ReserveType"]) + "',1); select @@identity ";
                // If the id is 0 or cannot be read, no detail rows are written and the error
                // message follows.
                int assetWriteOffId = C.Int(dtr.GetExecuteScalar(query, out dtr.Err));
                if (assetWriteOffId > 0)
                {
                    StringBuilder strblr = new StringBuilder();
                    // Each row of the two-dimensional array is one asset: column 0 is the asset
                    // detail id and column 1 the write-off value, converted with C.Int and C.Dbl.
                    string[,] assetdetailArr = (string[,])ht["Assetdetails"];

                    // GetUpperBound(0) is the last row index, so <= covers every row; for a
                    // three-row array i runs 0, 1, 2 and three insert statements are added.
                    for (int i = 0; i <= assetdetailArr.GetUpperBound(0); i++)
                    {
                        query = @" insert into tbl_assetwriteoffdetails(assetwriteoff_fid, assetdetail_fid, assetwriteoffvalue,company_fid)
                           values (" + assetWriteOffId + "," + C.Int(assetdetailArr[i, 0]) + "," + C.Dbl(assetdetailArr[i, 1]) + "," + Users.CompanyId + ");";
                        strblr.AppendLine(query);
                    }
                    // All detail inserts are sent as one batch; the header is already stored
                    // before this call.
                    r = dtr.UpdateDB(C.Str(strblr), out dtr.Err);
                }
            }
            if (r > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Information, "successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            // Returns 1 on every path; the outcome is reported only through the message shown
            // above.
            return (1);
        }

        /// <summary>
        /// Delete and update are not implemented here; both return 0 without touching the database.
        /// </summary>
        public override int DeleteData(Object o)
        {
            return 0;
        }

        public override int UpdateData(Object o)
        {
            return 0;
        }

        public override DataTable SelectData(Object o)
        {
            string query = "";
            Hashtable ht = (Hashtable)o;
            // The expired branch keeps the company's asset details whose estimated life ends
            // before PeriodFrom, whose cost row's use date is before PeriodFrom and whose
            // CalOpeningBal is above 0. It drops any asset in a reserve write-off of the given
            // Transfertype, or sold or discarded on or before PeriodFrom. It reads PeriodFrom,
            // PeriodTo, BookId and Transfertype from the Hashtable.
            if (C.Str(ht["Type"]) == "ShowExpiredAssets")
            {
                // @subperiodid is the book's latest subperiod starting before PeriodFrom, and
                // @periodid is the book's latest period lying within PeriodFrom to PeriodTo; tblB
                // holds that subperiod's balances, indexed for the join. CalOpeningBal is tblB's
                // closingbal when the asset has a row there, otherwise cost minus accdep with
                // nulls as 0, so cost 1000 and accdep 600 give 400. The variables and the
                // temporary table live in the database session, so all statements go in one batch.
                query = @"set @subperiodid = (select subperiod_pid from tbl_subperiods join tbl_periods on period_pid = period_fid where subperiodfrom<'" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + @"' and book_fid='" + C.Str(ht["BookId"]) + @"' and tbl_subperiods.company_fid=" + Users.CompanyId + @" order by subperiodfrom desc limit 1);
                       set @periodid= (select period_pid from tbl_periods where book_fid='" + C.Str(ht["BookId"]) + "' and periodfrom>='" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + "' and  periodto<='" + DataTier.yymmdd(ht["PeriodTo"].ToString()) + "' and tbl_periods.company_fid=" + Users.CompanyId + @"  order by periodfrom desc limit 1);

                DROP TEMPORARY TABLE IF EXISTS tblB; CREATE TEMPORARY TABLE tblB 
                (INDEX my_index_name (assetdetail_fid))
                as
                (select openingbal,costaddition,depreciation,closingbal,assetdetail_fid,book_fid from tbl_assetdetailbalances where book_fid='" + C.Str(ht["BookId"]) + @"' and
                                    subperiod_fid=@subperiodid);
                SELECT
                    assetdetail_pid,assetcode,assetdetaildescription,purchasedate,estimatedlifeexpirydate,tblB.*,tblcost.cost as assetcost,tblcost.residualvalue as assetresidualval,tblcost.residualtype as assetresidualtype,tblascat.residualvalue as assetcatresidualval ,tblascat.residualtype as assetcatresidualtype,(case when (ifnull(tblB.assetdetail_fid,0)>0)then closingbal else ifnull(tblcost.cost,0)-ifnull(tblcost.accdep,0) end ) as CalOpeningBal,assetcategoryname
                    from
                    tbl_assetdetails
                        JOIN
                    tbl_assets ON asset_pid = asset_fid
                       left join tblB
                   on tblB.assetdetail_fid = assetdetail_pid
                        JOIN
                    tbl_assetcost AS tblcost ON tblcost.assetdetail_fid = assetdetail_pid
                        AND tblcost.book_fid ='" + C.Str(ht["BookId"]) + @"'
                        LEFT JOIN
                    tbl_assetcategorydetails tblascat ON tblascat.assetcategory_fid = tbl_assets.assetcategory_fid
                        AND tblascat.book_fid ='" + C.Str(ht["BookId"]) + @"'
                        AND tblascat.period_fid = @periodid
                    join tbl_assetcategory on assetcategory_pid = tbl_assets.assetcategory_fid
                      where
                    estimatedlifeexpirydate <'" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + @"'
                    and (case when (ifnull(tblB.assetdetail_fid,0)>0)then closingbal else ifnull(tblcost.cost,0)-ifnull(tblcost.accdep,0) end ) > 0
                    and tblcost.usedate <'" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + @"'
                    and tbl_assetdetails.company_fid=" + Users.CompanyId + @" and assetdetail_pid not in(
                    select assetdetail_fid from tbl_assetwriteoffdetails 
                    join  tbl_assetwriteoff on  assetwriteoff_pid = assetwriteoff_fid
                    where ifnull(isreserves,0)=1 and type='" + C.Str(ht["Transfertype"]) + @"'
                    union
                    select assetdetail_fid from tbl_assetsaledetails join tbl_assetsale on assetsale_pid=assetsale_fid where assetsaledate <='" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + @"' and tbl_assetsaledetails.company_fid=" + Users.CompanyId + @" 
                    union 
                    select assetdetail_fid from tbl_assetdiscarddetails join tbl_assetdiscard on assetdiscard_fid = assetdiscard_pid where assetdiscarddate <='" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + "' and tbl_assetdiscarddetails.company_fid=" + Users.CompanyId + @" ) ";
            }
            else if (C.Str(ht["Type"]) == "ShowAssetsWithOpeningBalLessThanResidualVal")
            {
                // Same batch as the expired branch, but its WHERE clause keeps only the company
                // condition and the write-off, sale and discard exclusions, so expiry date,
                // balance and use date do not limit the rows. Residual values from the cost row
                // and from the category row for @periodid come back as separate columns.
                query = @"set @subperiodid = (select subperiod_pid from tbl_subperiods join tbl_periods on period_pid = period_fid where subperiodfrom<'" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + @"' and book_fid='" + C.Str(ht["BookId"]) + @"' and tbl_subperiods.company_fid=" + Users.CompanyId + @" order by subperiodfrom desc limit 1);
                       set @periodid= (select period_pid from tbl_periods where book_fid='" + C.Str(ht["BookId"]) + "' and periodfrom>='" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + "' and  periodto<='" + DataTier.yymmdd(ht["PeriodTo"].ToString()) + "' and tbl_periods.company_fid=" + Users.CompanyId + @"  order by periodfrom desc limit 1);

                DROP TEMPORARY TABLE IF EXISTS tblB; CREATE TEMPORARY TABLE tblB 
                (INDEX my_index_name (assetdetail_fid))
                as
                (select openingbal,costaddition,depreciation,closingbal,assetdetail_fid,book_fid from tbl_assetdetailbalances where book_fid='" + C.Str(ht["BookId"]) + @"' and
                                    subperiod_fid=@subperiodid);
                SELECT
                    assetdetail_pid,assetcode,assetdetaildescription,purchasedate,estimatedlifeexpirydate,tblB.*,tblcost.cost as assetcost,tblcost.residualvalue as assetresidualval,tblcost.residualtype as assetresidualtype,tblascat.residualvalue as assetcatresidualval ,tblascat.residualtype as assetcatresidualtype,(case when (ifnull(tblB.assetdetail_fid,0)>0)then closingbal else ifnull(tblcost.cost,0)-ifnull(tblcost.accdep,0) end ) as CalOpeningBal,assetcategoryname
                    from
                    tbl_assetdetails
                        JOIN
                    tbl_assets ON asset_pid = asset_fid
                       left join tblB
                   on tblB.assetdetail_fid = assetdetail_pid
                        JOIN
                    tbl_assetcost AS tblcost ON tblcost.assetdetail_fid = assetdetail_pid
                        AND tblcost.book_fid ='" + C.Str(ht["BookId"]) + @"'
                        LEFT JOIN
                    tbl_assetcategorydetails tblascat ON tblascat.assetcategory_fid = tbl_assets.assetcategory_fid
                        AND tblascat.book_fid ='" + C.Str(ht["BookId"]) + @"'
                        AND tblascat.period_fid = @periodid
                    join tbl_assetcategory on assetcategory_pid = tbl_assets.assetcategory_fid 
                      where
                    tbl_assetdetails.company_fid=" + Users.CompanyId + @" and assetdetail_pid not in(
                    select assetdetail_fid from tbl_assetwriteoffdetails 
                    join  tbl_assetwriteoff on  assetwriteoff_pid = assetwriteoff_fid
                    where ifnull(isreserves,0)=1 and type='" + C.Str(ht["Transfertype"]) + @"'
                    union
                    select assetdetail_fid from tbl_assetsaledetails join tbl_assetsale on assetsale_pid=assetsale_fid where assetsaledate <='" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + @"' and tbl_assetsaledetails.company_fid=" + Users.CompanyId + @" 
                    union 
                    select assetdetail_fid from tbl_assetdiscarddetails join tbl_assetdiscard on assetdiscard_fid = assetdiscard_pid where assetdiscarddate <='" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + "' and tbl_assetdiscarddetails.company_fid=" + Users.CompanyId + " )";
            }
            // The SET, DROP and CREATE statements produce no result set, so the rows come from the
            // final SELECT.
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }

        public override DataSet SelectDataSet(Object o)
        {
            string query = "";
            Hashtable ht = (Hashtable)o;
            // This query takes the balance row with the highest assetdetailbalance_pid for each
            // asset detail across all books and subperiods, and keeps it only when that row
            // belongs to BookId and its closingbal is above 0.
            if (C.Str(ht["Type"]) == "ShowExpiredAssets")
            {
                // It excludes assets in a reserve write-off of any type but does not exclude sold
                // or discarded assets, and it reads only BookId and PeriodFrom from the Hashtable.
                query = @"select * from tbl_assetdetails join  tbl_assets on asset_pid=asset_fid
                    join (select * from tbl_assetdetailbalances t where t.assetdetailbalance_pid in
                    (select max(m.assetdetailbalance_pid) from tbl_assetdetailbalances m
                    group by m.assetdetail_fid)) as tblB on tblB.assetdetail_fid = assetdetail_pid
                    join  tbl_assetcost as  tblcost  on tblcost.assetdetail_fid = assetdetail_pid and tblcost.book_fid='" + C.Str(ht["BookId"]) + @"'
                    where
                    estimatedlifeexpirydate <'" + DataTier.yymmdd(ht["PeriodFrom"].ToString()) + "' and tblB.book_fid='" + C.Str(ht["BookId"]) + @"' and closingbal>0
                    and  tbl_assetdetails.company_fid=" + Users.CompanyId + " and assetdetail_pid not in(" +
                    "select assetdetail_fid from tbl_assetwriteoffdetails" +
                    "\njoin  tbl_assetwriteoff on  assetwriteoff_pid = assetwriteoff_fid" +
                    "\nwhere isreserves=1)";
                query += "; ";
            }

            return dtr.ExecuteDataSet(query, out dtr.Err);
        }
    }
}
