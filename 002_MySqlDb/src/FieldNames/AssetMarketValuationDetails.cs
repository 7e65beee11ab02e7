/*
 * Plain data holder for one market-value entry that ties an AssetDetail_Fid to an
 * AssetMarketValuation_Fid and carries the MarketValue; the setters store values unchecked.
 */
using System;
using System.Web;

namespace FieldNames
{
    /// <summary>
    /// Summary description for AssetMarketValuationDetails
    /// </summary>
    public class AssetMarketValuationDetails
    {
        #region declaration
        private Int32 assetmarketvaluationdetails_pid;
        private Int32 assetdetail_fid;
        private Int32 assetmarketvaluation_fid;
        /// <summary>
        /// Held as a double, so amounts are binary floating point and a decimal value such as 0.1
        /// is stored only approximately.
        /// </summary>
        private double marketvalue;
        #endregion declaration
        #region property
        public Int32 AssetMarketValuationDetails_Pid
        {
            get { return assetmarketvaluationdetails_pid; }
            set { assetmarketvaluationdetails_pid = value; }
        }
        public Int32 AssetMarketValuation_Fid
        {
            get { return assetmarketvaluation_fid; }
            set { assetmarketvaluation_fid = value; }
        }
        public Int32 AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }
        public double MarketValue
        {
            get { return marketvalue; }
            set { marketvalue = value; }
        }
        #endregion property
    }
}
