/*
 * Stores asset sale headers in tbl_assetsale and reads them back joined with sale details, parties
 * and asset tables. InsertData sends its INSERT through the sp_output procedure to get the new
 * sale id back, while UpdateData and DeleteData use UpdateDB and return row counts. SelectData
 * dispatches on its argument: a pipe-separated string picks one of several query shapes, and a
 * Hashtable builds a party and date search. Dates pass through DAL.DataTier.yymmdd before being
 * quoted into SQL. Most steps set uni first, so a failure message carries the code of the step
 * reached.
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
    public class AssetSale : FamsData
    {
        string uni = "";
        DAL.DataTier dtr = new DAL.DataTier();

        /// <summary>
        /// Backslashes are doubled as well as quotes, so a backslash in the text cannot escape the
        /// closing quote; e.g. a\b'c becomes a\\b''c, and null stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        public override int InsertData(Object o)
        {
            FieldNames.AssetSale obj = (FieldNames.AssetSale)o;


            string SaleDate = obj.AssetSaleDate;
            string xVDate = obj.VoucherDate;

            string xSaleDate;
            // A null sale date becomes the unquoted SQL keyword null; the voucher date below is
            // tested with Conversion.C.IsEmpty instead of a null check.
            if (SaleDate == null)
            {
                xSaleDate = "null";
            }
            else
            {
                xSaleDate = "'" + DAL.DataTier.yymmdd(SaleDate) + "'";
            }

            if (Conversion.C.IsEmpty(xVDate))
            {
                xVDate = "null";
            }
            else
            {
                xVDate = "'" + DAL.DataTier.yymmdd(xVDate) + "'";
            }

            uni = "0261";
            // The date variables already hold either their quotes or the word null, so they are
            // concatenated bare; party_fid is quoted, while company_fid is not.
            string qry = "insert into tbl_assetsale(assetsaledate,party_fid, assetsaleremarks, company_fid,voucherno,voucherdate) values (" + xSaleDate + ", '" + obj.Party_Fid + "','" + SqlText(obj.AssetSaleRemarks) + "', " + Users.CompanyId+ ",'"+SqlText(obj.VoucherNo)+"'," +xVDate+")";

            // The INSERT text goes to sp_output as s_query, and the new id comes back in the s_id
            // output entry, which is seeded with an empty string before the call.
            System.Collections.Hashtable execpro = new System.Collections.Hashtable();
            execpro["s_query"] = qry;
            System.Collections.Hashtable outpro = new System.Collections.Hashtable();
            outpro["s_id"] = "";
            outpro = dtr.output(execpro, outpro, "sp_output", out dtr.Err);
            string result = outpro["s_id"].ToString();
            int resultId = 0;
            // TryParse leaves resultId at 0 when s_id is empty or not numeric, e.g. "" gives 0,
            // which is reported as a failure; on success the method returns the new sale id rather
            // than a row count.
            int.TryParse(result, out resultId);
            if (resultId > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale was successfully inserted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return resultId;
        }

        public override DataTable SelectData(Object o)
        {
            string strQry = "";
            // A string argument has the form value|selector|extra..., and every string must
            // contain at least one '|' because opt[1] is read first; e.g. 12|detailid fetches sale
            // 12 with its party row.
            if (o is string)
            {
                string val = o.ToString();
                string[] opt = val.Split('|');
                if (opt[1] == "detailid")
                {
                    uni = "0262";
                    strQry = "select * from tbl_assetsale,tbl_party where party_pid=party_fid and tbl_assetsale.company_fid='" + Users.CompanyId + "' and assetsale_pid='" + SqlText(opt[0]) + "'";
                }
                else if (opt[1] == "all")
                {
                    uni = "0263";
                    // The derived table tbl1 counts detail lines and sums sale values per sale,
                    // using only assets in the user's locations; the inner join with it drops
                    // sales that have no such detail lines.
                    strQry = @"SELECT  assetcount, totalsale ,tbl_assetsale.*,tbl_assetsaledetails.*,tbl_party.* 
                        FROM tbl_assetsale 
                        left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid 
                        left join tbl_party on party_fid=party_pid 
                        left join tbl_assetdetails on assetdetail_pid=assetdetail_fid 
                        left join tbl_assets on asset_fid=asset_pid
                        left join tbl_assetcost  on assetdetail_pid=tbl_assetcost.assetdetail_fid  and book_fid='book2'

                        join (select  assetsale_fid,count(assetsaledetail_pid)  as assetcount,
						(sum(IFNULL(assetsalevalue,0))) as totalsale 
                        from tbl_assetsaledetails t1  
                        join tbl_assetdetails t2 on t2.assetdetail_pid=t1.assetdetail_fid 
						join tbl_assets t3 on t2.asset_fid=t3.asset_pid where t2.company_fid=" + Users.CompanyId + " and t3.location_fid in (" + Users.Locations + @")
                        group by assetsale_fid) tbl1 
                        on tbl1.assetsale_fid=assetsale_pid

                        where tbl_assetsale.company_fid=" + Users.CompanyId + "";
                    // opt[2] is a caller-supplied SQL fragment, such as an extra and condition,
                    // appended as is before group by; an empty string adds nothing, but the
                    // element must exist.
                    string opt2 = opt[2];
                    if (opt2 != "")
                    {
                        strQry += " " + opt2 + " ";
                    }
                    strQry += " group by assetsale_pid order by assetsaledate ";
                }
                else if (opt[1] == "codefilter")
                {
                    uni = "0263_1";
                    strQry = "SELECT count(assetsaledetail_pid) as assetcount,(sum(IFNULL(assetsalevalue,0))) as totalsale ,tbl_assetsale.*,tbl_assetsaledetails.*,tbl_party.* FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid left join tbl_assetdetails on assetdetail_pid=assetdetail_fid left join tbl_assets on asset_fid=asset_pid left join tbl_assetcost on tbl_assetcost.assetdetail_fid=assetdetail_pid and book_fid='book2' where tbl_assetsale.company_fid=" + Users.CompanyId + "";
                    // opt[2] holds ';'-separated search terms that are placed after like without
                    // added quotes, so each must already be a quoted pattern; each non-empty term
                    // yields one group of eight like tests, and the groups are joined with or.
                    string Code = opt[2];
                    String CodeStr = "";
                    String[] CodeAry = Code.Split(';');
                    for (int i = 0; i < CodeAry.GetLength(0); i++)
                    {
                        if (CodeAry[i] != "")
                        {
                            CodeStr = CodeStr + "  (tbl_assets.assetdescription like " + CodeAry[i] + " or tbl_assetdetails.assetdetaildescription like " + CodeAry[i] + " or tbl_assetdetails.assetcode like  " + CodeAry[i] + " or tbl_assetdetails.assetcode1 like  " + CodeAry[i] + " or tbl_assetdetails.serialno like  " + CodeAry[i] + " or tbl_assetcost.cost like  " + CodeAry[i] + " or tbl_assetsale.voucherno like  " + CodeAry[i] + " or tbl_assetdetails.barcode like " + CodeAry[i] + ") ";
                            // The separator is skipped only after the last array element, so empty
                            // terms can leave a trailing or; e.g. x; splits into x and an empty
                            // term, x gets " or " after it, and the EndsWith check below strips
                            // it.
                            if (i != CodeAry.GetLength(0) - 1)
                            {
                                CodeStr = CodeStr + " or ";
                            }
                        }
                    }
                    if (CodeStr.EndsWith(" or "))
                    {
                        CodeStr = CodeStr.Substring(0, CodeStr.Length - 4);
                    }
                    if (CodeStr != "")
                    {
                        strQry = strQry + " and (" + CodeStr + ")";
                    }
                    // codefilter strings need a fourth element, opt[3], which is appended like the
                    // extra fragment of the all branch.
                    string opt3 = opt[3];
                    if (opt3 != "")
                    {
                        strQry += " " + opt3 + " ";
                    }
                    strQry += " group by assetsale_pid order by assetsaledate";

                }
                else if (opt[1] == "PeriodLocked")
                {
                    uni = "0263-2";
                    // Here opt[0] carries the date; a row returns if that date falls inside a
                    // locked period or a locked sub-period of the company, and union merges the
                    // two id lists.
                    string execDate = "'" + DAL.DataTier.yymmdd(opt[0]) + "'";
                    strQry = "select period_pid as period from tbl_periods where periodfrom<=" + execDate + " and periodto >=" + execDate + " and  periodlocked=1 and tbl_periods.company_fid='" + Users.CompanyId + "'  union select subperiod_pid as period from tbl_subperiods where subperiodfrom<=" + execDate + " and subperiodto >=" + execDate + " and  locked=1 and tbl_subperiods.company_fid='" + Users.CompanyId + "'";
                }
                else if (Conversion.C.Str(opt[0]).Trim() == "isPeriod")
                {
                    string dtFrm = opt[1];
                    if (dtFrm == null)
                    {
                        dtFrm = "null";
                    }
                    else
                    {
                        dtFrm = "'" + DAL.DataTier.yymmdd(dtFrm) + "'";
                    }
                    strQry = "select * from tbl_periods" +
                        @"                            where book_fid='" + opt[2] + "' and (" + dtFrm + " between periodfrom and periodto)  and company_fid=" + Users.CompanyId;
                }
                else if (Conversion.C.Str(opt[0]).Trim() == "isSubPeriod")
                {
                    string dtFrm = opt[1];
                    if (dtFrm == null)
                    {
                        dtFrm = "null";
                    }
                    else
                    {
                        dtFrm = "'" + DAL.DataTier.yymmdd(dtFrm) + "'";
                    }
                    // Sub-periods are joined to their parent period so that the book_fid filter
                    // can apply, since book_fid is compared here without a table prefix.
                    strQry = "select * from tbl_subperiods inner join tbl_periods on period_pid=period_fid" +
                        @"                            where (" + dtFrm + " between subperiodfrom and subperiodto) and  book_fid='" + opt[2] + "' and tbl_subperiods.company_fid=" + Users.CompanyId;
                }
            }
            else if (o is System.Collections.Hashtable)
            {
                uni = "0264";
                System.Collections.Hashtable objHT = (System.Collections.Hashtable)o;

                strQry = "SELECT count(assetsaledetail_pid) as assetcount,(sum(IFNULL(assetsalevalue,0))) as totalsale ,tbl_assetsale.*,tbl_assetsaledetails.*,tbl_party.* FROM tbl_assetsale left join tbl_assetsaledetails on  assetsale_pid=assetsale_fid left join tbl_party on party_fid=party_pid where tbl_assetsale.company_fid='" + Users.CompanyId + "' ";
                // Every Hashtable filter is optional: salespartyid adds a party match, salesfrom
                // with salesto gives an inclusive between range, salesfrom alone gives a lower
                // bound, and salesto alone is ignored.
                if (objHT.Contains("salespartyid"))
                {
                    strQry += " and party_fid = '" + objHT["salespartyid"].ToString() + "' ";
                }
                if (objHT.Contains("salesfrom") && objHT.Contains("salesto"))
                {
                    strQry += " and (assetsaledate between '" + DAL.DataTier.yymmdd(objHT["salesfrom"].ToString()) + "' and '" + DAL.DataTier.yymmdd(objHT["salesto"].ToString()) + "') ";
                }
                else if (objHT.Contains("salesfrom"))
                {
                    strQry += " and assetsaledate >= '" + DAL.DataTier.yymmdd(objHT["salesfrom"].ToString()) + "' ";
                }

                strQry += " group by assetsale_pid order by assetsaledate";
                
            }
            // Any other argument type, or a string with an unknown selector, leaves strQry empty,
            // and that empty text is passed to ExecuteDataTable.
            return dtr.ExecuteDataTable(strQry, out dtr.Err);
        }

        public override int DeleteData(Object o)
        {
            FieldNames.AssetSale obj = (FieldNames.AssetSale)o;

            // The first check blocks the delete as unauthorised when any detail line of this sale
            // has an asset outside the user's locations.
            string loc = Users.Locations;
            string res = "select * from tbl_assetsaledetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetsale_fid = " + obj.AssetSale_Pid + " and location_fid not in ("+loc+")";
            DataTable dT = dtr.ExecuteDataTable(res, out dtr.Err);
            if (dT.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You are not authorized to delete this Sale record.", dtr.Err );
                return 0;

            }

            // The second check has no location filter, so any detail line at all also stops the
            // delete; only a sale without detail lines reaches the delete statements.
            string resx = "select * from tbl_assetsaledetails, tbl_assets,tbl_assetdetails where assetdetail_pid = assetdetail_fid and asset_pid = asset_fid and assetsale_fid = " + obj.AssetSale_Pid + ";";
            DataTable dTx = dtr.ExecuteDataTable(resx, out dtr.Err);
            if (dTx.Rows.Count > 0)
            {
                DisplayMessage.ShowMessage(2, "You can not delete this Sale record.", dtr.Err);
                return 0;

            }
            uni = "0265+";
            // Both statements travel in one UpdateDB call separated by ';', header first and then
            // details, and the single returned count decides which message is shown.
            string qry = "delete from tbl_assetsale where assetsale_pid = " + obj.AssetSale_Pid + ";";
            qry = qry + "delete from tbl_assetsaledetails where assetsale_fid = " + obj.AssetSale_Pid + "";
            int Count = dtr.UpdateDB(qry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale and its relative data was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return Count;
        }
        public override int UpdateData(Object o)
        {
            uni = "0266";
            FieldNames.AssetSale obj = (FieldNames.AssetSale)o;


            string SaleDate = obj.AssetSaleDate;
            string xVDate = obj.VoucherDate;

            string xSaleDate;
            if (SaleDate == null)
            {
                xSaleDate = "null";
            }
            else
            {
                xSaleDate = "'" + DAL.DataTier.yymmdd(SaleDate) + "'";
            }

            if (Conversion.C.IsEmpty(xVDate))
            {
                xVDate = "null";
            }
            else
            {
                xVDate = "'" + DAL.DataTier.yymmdd(xVDate) + "'";
            }
            // company_fid is set to the current company and the row is matched by assetsale_pid
            // alone; a count of 0 is reported as a failure and returned.
            string qry = "update tbl_assetsale set assetsaledate=" + xSaleDate + ",party_fid='" + obj.Party_Fid + "', assetsaleremarks='" + SqlText(obj.AssetSaleRemarks) + "', company_fid='" + Users.CompanyId + "',voucherno='"+SqlText(obj.VoucherNo)+"',voucherdate="+xVDate+" where assetsale_pid='" + obj.AssetSale_Pid + "'";
            int Count = dtr.UpdateDB(qry, out dtr.Err);
            if (Count > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset Sale was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return Count;
        }
        
    }
}
