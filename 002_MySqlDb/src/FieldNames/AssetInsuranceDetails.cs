/*
 * Holds one record's four values as plain get/set properties over private fields, with no
 * validation or conversion, so any int or double, including zero or negative, is stored and
 * returned unchanged.
 */
namespace FieldNames
{
    public class AssetInsuranceDetails
    {
        /// <summary>
        /// Backing fields start at zero until set, so an unassigned instance reads zero from every
        /// property.
        /// </summary>
        private int assetinsurancedetail_pid;
        private int assetinsurance_fid;
        private int assetdetail_fid;
        private double assetinsurancevalue;

        public int AssetInsuranceDetail_Pid
        {
            get
            {
                return assetinsurancedetail_pid;
            }
            set
            {
                assetinsurancedetail_pid = value;
            }
        }

        public int AssetInsurance_Fid
        {
            get
            {
                return assetinsurance_fid;
            }
            set
            {
                assetinsurance_fid = value;
            }
        }

        public int AssetDetail_Fid
        {
            get
            {
                return assetdetail_fid;
            }
            set
            {
                assetdetail_fid = value;
            }
        }

        /// <summary>
        /// Stored as a double, so fractional amounts are kept but are subject to binary
        /// floating-point rounding.
        /// </summary>
        public double AssetInsuranceValue
        {
            get
            {
                return assetinsurancevalue;
            }
            set
            {
                assetinsurancevalue = value;
            }
        }
    }
}
