/*
 * Holds four values with plain get/set properties and no checks: a detail's own int id, two int
 * ids it links to, and a double value.
 */
namespace FieldNames
{
    public class AssetWriteOffDetails
    {
        public AssetWriteOffDetails()
        { }

        private int assetwriteoffdetail_pid;
        private int assetwriteoff_fid;
        private int assetdetail_fid;
        private double assetwriteoffvalue;

        public int AssetWriteOffDetail_Pid
        {
            get { return assetwriteoffdetail_pid; }
            set { assetwriteoffdetail_pid = value; }
        }
        public int AssetWriteOff_Fid
        {
            get { return assetwriteoff_fid; }
            set { assetwriteoff_fid = value; }
        }
        /// <summary>
        /// This property reads and writes the field assetdetail_fid, even though its name ends in
        /// _id rather than _Fid.
        /// </summary>
        public int AssetDetail_id
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }
        public double AssetWriteOffValue
        {
            get { return assetwriteoffvalue; }
            set { assetwriteoffvalue = value; }
        }
    }
}
