/*
 * Plain data holders for one cost breakup line and one asset record, with no behaviour beyond
 * property access. Most properties pass their field straight through. The free-text getters are
 * the exception: they return the stored text with single quotes doubled, and Description also
 * doubles backslashes, so what they hand back can sit inside a single-quoted SQL literal. The
 * fields themselves keep the raw text as it was set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace FieldNames
{
    public class CostBreakup
    {


        /// <summary>
        /// Raw text as set; escaping happens only when the Description getter reads it.
        /// </summary>
        private string description;
        private double amount;
        private int assetdetailid;
        private int costbreakupid;
        private int companyid;
        private bool iswip;

        public CostBreakup()
        {

        }
        public string Description
        {

            // Backslashes are doubled first, then single quotes: a'b\c reads back as a''b\\c. Each
            // read escapes again from the raw field, and the field must hold a non-null string
            // before this getter runs, since Replace is called on it.
            get { return description.Replace("\\", "\\\\").Replace("'", "''"); }
            set { description = value; }
        }
        public int Costbreakupid
        {

            get { return costbreakupid; }
            set { costbreakupid = value; }
        }

        public int Assetdetailid
        {

            get { return assetdetailid; }
            set { assetdetailid = value; }
        }
        public int Companyid
        {

            get { return companyid; }
            set { companyid = value; }
        }
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        public Boolean IsWip
        {
            get { return iswip; }
            set { iswip = value; }
        }

    }

    public class Assets
    {
        private int asset_pid;
        private int block_fid;
        private int assetcategory_fid;
        private int location_fid;
        private int costcenter_fid;
        private int custodian_fid;
        private int department_fid;
        private string newAsset;
        private string assetdescription;
        private int company_fid;
        /// <summary>
        /// Kept as a string, unlike the integer id fields, and returned without any escaping.
        /// </summary>
        private string assettype_pid;

        public int Asset_Pid
        {

            get { return asset_pid; }
            set { asset_pid = value; }
        }
        public int Block_Fid
        {

            get { return block_fid; }
            set { block_fid = value; }
        }
        public int AssetCategory_Fid
        {

            get { return assetcategory_fid; }
            set { assetcategory_fid = value; }
        }
        public int Location_Fid
        {

            get { return location_fid; }
            set { location_fid = value; }
        }
        public int CostCenter_Fid
        {

            get { return costcenter_fid; }
            set { costcenter_fid = value; }
        }

        public int Custodian_Fid
        {

            get { return custodian_fid; }
            set { custodian_fid = value; }
        }

        public int Department_Fid
        {

            get { return department_fid; }
            set { department_fid = value; }
        }

        public string AssetDescription
        {
            // Only single quotes are doubled here; backslashes come back as stored, so it's\x
            // reads back as it''s\x.
            get { return assetdescription.Replace("'", "''"); }
            set { assetdescription = value; }
        }

        public string NewAsset
        {
            // Same quote doubling as AssetDescription; reading before a value is set fails,
            // because Replace is called on the stored string.
            get { return newAsset.Replace("'", "''"); }
            set { newAsset = value; }
        }

        public int Company_Fid
        {

            get { return company_fid; }
            set { company_fid = value; }
        }
        public string AssetType_Pid
        {

            get { return assettype_pid; }
            set { assettype_pid = value; }
        }
    }

}
