/*
 * Holds one asset discard detail row: its own id plus the ids of the discard header and the asset
 * detail it links, each kept in a plain get/set property.
 */
namespace FieldNames
{
    public class AssetDiscardDetails
    {
        private int assetdiscarddetail_pid;
        private int assetdiscard_fid;
        private int assetdetail_fid;

        public int AssetDiscardDetail_Pid
        {
            get { return this.assetdiscarddetail_pid; }
            set { this.assetdiscarddetail_pid = value; }
        }

        public int AssetDiscard_Fid
        {
            get { return this.assetdiscard_fid; }
            set { this.assetdiscard_fid = value; }
        }


        public int AssetDetail_Fid
        {
            get { return this.assetdetail_fid; }
            set { this.assetdetail_fid = value; }
        }
    }
}
