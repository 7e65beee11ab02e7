/*
 * Holds one AssetRelocation record: an int id, a Company_Fid, and four strings for date, challan
 * number, transport and remarks. The ints pass through unchanged. Each string is stored raw and
 * returned with single quotes doubled, so a getter throws NullReferenceException if its setter was
 * never called.
 */
using System;

namespace FieldNames
{
   public class AssetRelocation
    {
        #region Variable Declarations
        private int assetrelocation_pid;
        /// <summary>
        /// The date is kept as free text with no parsing or format check; whatever string is
        /// assigned is returned as is, apart from the quote escaping.
        /// </summary>
        private string assetrelocationdate;
        private string assetrelocationchallanno;
        private string assetrelocationtransport;
        private string assetrelocationremarks;
        private int company_fid;
        #endregion

        public int Company_Fid
        {
            get
            {
                return company_fid;
            }
            set
            {
                company_fid = value;
            }
        }

        public int AssetRelocation_Pid
        {
            get
            {
                return assetrelocation_pid;
            }
            set
            {
                assetrelocation_pid = value;
            }
        }

        public string AssetRelocationDate
        {
            get
            {
                return assetrelocationdate.Replace("'", "''");
            }
            set
            {
                assetrelocationdate = value;
            }
        }

        public string AssetRelocationChallanNo
        {
            get
            {
                return assetrelocationchallanno.Replace("'", "''");
            }
            set
            {
                assetrelocationchallanno = value;
            }
        }

        public string AssetRelocationTransport
        {
            get
            {
                return assetrelocationtransport.Replace("'", "''");
            }
            set
            {
                assetrelocationtransport = value;
            }
        }

        public string AssetRelocationRemarks
        {
            get
            {
                // Each read escapes again from the raw field, so repeated reads give the same
                // result, e.g. Bay 'C' reads as Bay ''C''.
                return assetrelocationremarks.Replace("'", "''");
            }
            set
            {
                assetrelocationremarks = value;
            }
        }
    }
}
