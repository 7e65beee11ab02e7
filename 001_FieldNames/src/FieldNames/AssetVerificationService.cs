/*
 * Defines two record holders for asset verification. AssetVerification carries a verification id
 * and date, and AssetVerificationDetail carries one asset's entry, tied back through
 * AssetVerification_Fid. String getters double each single quote and throw if the value was never
 * set; the int ids default to 0.
 */
namespace FieldNames
{
    public class AssetVerificationDetail
    {
        private int assetverificationdetail_pid;
        private int assetverification_fid;
        private int assetdetail_fid;
        private string assetverificationremarks;
        private string assetverificationdoneby;

        public int AssetVerificationDetail_Pid
        {
            get { return assetverificationdetail_pid; }
            set { assetverificationdetail_pid = value; }
        }

        public int AssetVerification_Fid
        {
            get { return assetverification_fid; }
            set { assetverification_fid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }

        /// <summary>
        /// Remarks and DoneBy are returned escaped, so a remark typed as "can't find" reads back as
        /// "can''t find", while the field keeps the original text.
        /// </summary>
        public string AssetVerificationRemarks
        {
            get { return assetverificationremarks.Replace("'", "''"); }
            set { assetverificationremarks = value; }
        }

        public string AssetVerificationDoneBy
        {
            get { return assetverificationdoneby.Replace("'", "''"); }
            set { assetverificationdoneby = value; }
        }

        public AssetVerificationDetail()
        {
        }
    }

    public class AssetVerification
    {
        private int assetverification_pid;
        private string assetverificationdate;

        public int AssetVerification_Pid
        {
            get { return assetverification_pid; }
            set { assetverification_pid = value; }
        }

        /// <summary>
        /// The date is a plain string; no format is parsed or checked.
        /// </summary>
        public string AssetVerificationDate
        {
            get { return assetverificationdate.Replace("'", "''"); }
            set { assetverificationdate = value; }
        }

        public AssetVerification()
        {
        }
    }
}
