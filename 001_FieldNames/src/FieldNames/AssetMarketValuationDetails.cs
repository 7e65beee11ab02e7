/*
 * Holds one market valuation entry linking an asset detail id to a market value. All three
 * properties are plain numeric get/set with no escaping or validation, and each defaults to 0 when
 * unset.
 */
namespace FieldNames
{
    public class AssetMarketValuationDetails
    {
        private int assetmarketvaluationdetails_pid;
        private int assetdetail_fid;
        private double marketvalue;

        public int AssetMarketValuationDetails_Pid
        {
            get { return assetmarketvaluationdetails_pid; }
            set { assetmarketvaluationdetails_pid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }

        public double MarketValue
        {
            get { return marketvalue; }
            set { marketvalue = value; }
        }

        public AssetMarketValuationDetails()
        {
        }
    }
}
