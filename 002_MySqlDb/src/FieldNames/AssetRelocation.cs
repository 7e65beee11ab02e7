/*
 * Holds one asset relocation record: a key, a company link and four text fields. Each text getter
 * doubles every single quote, so the value can be concatenated straight into a single-quoted SQL
 * literal. For example, a remark of it's is returned as it''s. Setters store the raw value
 * unchanged.
 */
namespace FieldNames
{
    using System;

    public class AssetRelocation
    {
        private int assetrelocation_pid;
        private string assetrelocationdate;
        private string assetrelocationchallanno;
        private string assetrelocationtransport;
        private string assetrelocationremarks;
        private int company_fid;

        /// <summary>
        /// Unlike the string properties, the integer properties pass through without any change.
        /// </summary>
        public int Company_Fid
        {
            get
            {
                return this.company_fid;
            }
            set
            {
                this.company_fid = value;
            }
        }

        public int AssetRelocation_Pid
        {
            get
            {
                return this.assetrelocation_pid;
            }
            set
            {
                this.assetrelocation_pid = value;
            }
        }

        /// <summary>
        /// Reading any string property before it has been set calls Replace on null and throws, so
        /// callers must assign these values first.
        /// </summary>
        public string AssetRelocationDate
        {
            get
            {
                return this.assetrelocationdate.Replace("'", "''");
            }
            set
            {
                this.assetrelocationdate = value;
            }
        }

        public string AssetRelocationChallanNo
        {
            get
            {
                return this.assetrelocationchallanno.Replace("'", "''");
            }
            set
            {
                this.assetrelocationchallanno = value;
            }
        }

        public string AssetRelocationTransport
        {
            get
            {
                return this.assetrelocationtransport.Replace("'", "''");
            }
            set
            {
                this.assetrelocationtransport = value;
            }
        }

        public string AssetRelocationRemarks
        {
            get
            {
                return this.assetrelocationremarks.Replace("'", "''");
            }
            set
            {
                this.assetrelocationremarks = value;
            }
        }
    }
}
