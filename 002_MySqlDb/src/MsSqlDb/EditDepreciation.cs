/*
 * Reads and overwrites per-asset depreciation balance rows in tbl_assetdetailbalances through a
 * shared MSDataTier. SelectData takes a pipe-delimited request whose first part picks either one
 * balance row by key or a list of an asset and its children for a book, period and subperiod in
 * the current company. UpdateData writes back every balance column of one row. Error text from
 * each call lands in the data tier's Err field.
 */
using System.Data;
using FieldNames;
using DAL;
using Conversion;
using System;

namespace MsSqlDb
{
    public class EditDepreciation : FamsData
    {
        private MSDataTier dtr = new MSDataTier();
        private string uni = "";

        //===========================================================
        // BUSINESS LOGIC
        //===========================================================
        public EditDepreciation()
            : base()
        { }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public override int UpdateData(object o)
        {
            AssetDetailBalances objRec = (AssetDetailBalances) o;

            uni = "07231";

            // Every balance column of the row keyed by AsetDetailBalance_Pid is overwritten with
            // the object's values, so the caller must supply the full set of amounts, not only the
            // changed ones.
            string strQry = "update tbl_assetdetailbalances set openingbal=" + objRec.OpeningBal +
                                              ", costaddition=" + objRec.CostAddition +
                                              ", salevalue=" + objRec.SaleValue +
                                              ", discardvalue=" + objRec.DiscardValue +
                                              ", writeoff=" + objRec.WriteOfff +
                                              ", depreciation=" + objRec.Depreciation +
                                              ", closingbal=" + objRec.ClosingBal +
                                              ", valueadj=" + objRec.ValueAdj +
                                              ", depadj=" + objRec.DepAdj +
                                              ", depdouble=" + objRec.DepDouble +
                                              ", deptriple=" + objRec.DepTriple +
                                              ", depaddl=" + objRec.DepAddl +
                                              ", daysinuse =" + objRec.DaysInUse
                                              + " where assetdetailbalance_pid = " + objRec.AsetDetailBalance_Pid;

            int intOut = dtr.UpdateDB(strQry, out dtr.Err);

            return intOut;
        }

        public override DataTable SelectData(object o)
        {
            string temp = o.ToString();

            // Request format is Kind|args, e.g. "Details|12", or "AssetList|5|B1|3|7" for detail 5
            // plus any detail whose parentid is 5, in book B1, period 3, subperiod 7. Any other
            // kind leaves str empty.
            string[] s = temp.Split('|');

            string str = "";

            switch (s[0])
            {
                case "Details":

                    uni = "07218";
                    str = "select * from tbl_assetdetailbalances where  assetdetailbalance_pid=" + C.Int(s[1]);
                    break;
                   
                case "AssetList":

                    str = "select assetdetailbalance_pid,(assetcode+'--' + assetdetaildescription) as assetname from tbl_assetdetails join tbl_assetdetailbalances on assetdetail_pid =assetdetail_fid where (assetdetail_pid =" + C.Int(s[1]) +
                          " or parentid=" + C.Int(s[1]) +
                          ")  and book_fid='" + SqlText(s[2]) +
                          "' and period_fid=" + C.Int(s[3]) +
                          " and subperiod_fid=" + C.Int(s[4]) +
                          " and tbl_assetdetails.company_fid="+Users.CompanyId;

                    break;

            }

            DataTable dt = dtr.ExecuteDataTable(str, out dtr.Err);

            return dt;
        }

 
    }
}
