/*
 * Holds one asset-discard record. Both string getters double each single quote (it's becomes
 * it''s) so the value can sit inside a quoted SQL literal. Set each string before reading it,
 * because the fields start null.
 */
using System;

namespace FieldNames
{
    public class AssetDiscard
    {
        #region PrivateMembers

        int assetdiscard_pid;
        string assetdiscarddate;
        string assetdiscardremarks;
        #endregion

        #region PublicProperties

        public int AssetDiscard_Pid
        {
            get { return assetdiscard_pid; }
            set { assetdiscard_pid = value; }
        }
        public string AssetDiscardDate
        {
            get { return assetdiscarddate.Replace("'", "''"); }
            set { assetdiscarddate = value; }
        }
        public string AssetDiscardRemarks
        {
            get { return assetdiscardremarks.Replace("'", "''"); }
            set { assetdiscardremarks = value; }
        }

        #endregion
    }
}
