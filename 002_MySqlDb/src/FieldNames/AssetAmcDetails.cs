/*
 * Holds one row's values as plain get/set properties: its own id, the ids in AssetAmc_Fid and
 * AssetDetail_Fid, and a double AssetAmcValue. No property checks or changes what it stores.
 */
namespace FieldNames
{
    public class AssetAmcDetails
    {
        private int assetamcdetails_pid;
        private int assetamc_fid;
        private int assetdetail_fid;
        private double assetamcvalue;
        public int AssetAmcDetails_Pid
        {
            get { return assetamcdetails_pid; }
            set { assetamcdetails_pid = value; }
        }
        public int AssetAmc_Fid
        {
            get { return assetamc_fid; }
            set { assetamc_fid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }
        public double AssetAmcValue
        {
            get { return assetamcvalue; }
            set { assetamcvalue = value; }
        }
}
}
