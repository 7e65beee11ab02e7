/*
 * Holds one asset cost-breakup record as plain get/set properties with no validation. Every string
 * getter returns its value with each single quote doubled, so "O'Neil" reads back as "O''Neil",
 * while the stored value stays unchanged.
 */
namespace FieldNames
{
    public class AssetBreakup
    {
        private int costbreakup_pid;
        private string assetcode;
        private string details;
        private int assetdetail_fid;
        private double amount;
        private string data;
        private int company_fid;
        private bool chkassetbreakup;

        public int AssetBreakup_Pid
        {
            get { return costbreakup_pid; }
            set { costbreakup_pid = value; }
        }

        /// <summary>
        /// The getter calls Replace on the field directly, so AssetCode, AssetBreakupDetail and
        /// Data must be assigned before they are read; an unset one is null and reading it throws.
        /// </summary>
        public string AssetCode
        {
            get { return assetcode.Replace("'", "''"); }
            set { assetcode = value; }
        }

        public string AssetBreakupDetail
        {
            get { return details.Replace("'", "''"); }
            set { details = value; }
        }

        public int AssetDetail_fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }

        public double AssetBreakupAmount
        {
            get { return amount; }
            set { amount = value; }
        }

        public string Data
        {
            get { return data.Replace("'", "''"); }
            set { data = value; }
        }

        public bool ChkAssetBreakup
        {
            get { return chkassetbreakup; }
            set { chkassetbreakup = value; }
        }

        public int Company_Fid
        {
            get { return company_fid; }
            set { company_fid = value; }
        }

        public AssetBreakup()
        {
        }
    }
}
