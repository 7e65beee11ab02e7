/*
 * Stores three int values and one double, each passed through its get/set property unchanged, with
 * no validation or conversion.
 */
namespace FieldNames
{
    #region ClassAssetSaleDetails
    public class AssetSaleDetails
    {
        #region Fields

        private int assetsaledetail_pid;
        private int assetsale_fid;
        private int assetdetail_fid;
        /// <summary>
        /// A double, so the value is held in binary floating point and starts at 0.0 until set;
        /// decimal fractions such as 0.1 are held only approximately.
        /// </summary>
        private double assetsalevalue;

        #endregion Fields

        #region Accessors

        public int AssetSaleDetail_Pid
        {
            get { return assetsaledetail_pid; }
            set { assetsaledetail_pid = value; }
        }

        public int AssetSale_Fid
        {
            get { return assetsale_fid; }
            set { assetsale_fid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }

        public double AssetSaleValue
        {
            get { return assetsalevalue; }
            set { assetsalevalue = value; }
        }

        #endregion Accessors
    }
    #endregion ClassAssetSaleDetails
}
