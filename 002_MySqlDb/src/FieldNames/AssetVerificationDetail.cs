/*
 * Holds one verification result for an asset detail: its own key, the verification it belongs to,
 * the asset detail checked, a not-verified flag, free-text remarks and who did it. Both string
 * getters double single quotes on read, and they throw NullReferenceException if their field was
 * never set.
 */
using System;

namespace FieldNames
{
    public class AssetVerificationDetail
    {
        private int assetverificationdetail_pid;
        private int assetverification_fid;		
        private int assetdetail_fid;		
        private string assetverificationremarks;
        private string assetverificationdoneby;
        private int notVerified;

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

        public int NotVerified
        {
            get { return notVerified; }
            set { notVerified = value; }
        }

        public string AssetVerificationRemarks
        {
            // Stores raw and escapes on read, so "O'K" reads "O''K"; passing that read back into
            // the setter escapes it a second time.
            get { return assetverificationremarks.Replace("'", "''"); }
            set { assetverificationremarks = value; }
        }

        public string AssetVerificationDoneBy
        {
            get { return assetverificationdoneby.Replace("'", "''"); }
            set { assetverificationdoneby = value; }
        }
    }
}
