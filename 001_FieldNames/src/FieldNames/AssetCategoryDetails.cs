/*
 * Carries one AssetCategoryDetails record as independent settable values: ids, depreciation rates,
 * write-off limits, and a second group of int and residual settings. Nothing here computes or
 * checks values; each getter returns what was last set, or the type's default (0, 0.0 or null).
 * Book_Fid and DepMethod_Fid are the only strings escaped on read, with each single quote doubled,
 * while ResidualType is returned as stored.
 */
using System;

namespace FieldNames
{
   public class AssetCategoryDetails
    {
        #region Variable Declarations

        private int assetcategorydetail_pid;
        private int period_fid;
        /// <summary>
        /// Despite the Fid suffix this is a string, not an int like Period_Fid, so its getter
        /// escapes it and throws NullReferenceException if it was never set.
        /// </summary>
        private string book_fid;
        private string depmethod_fid;
        /// <summary>
        /// DepRate, DoubleDepRate and TripleDepRate are kept as three independent doubles; no
        /// property derives one from another, so each must be set separately.
        /// </summary>
        private double deprate;
        private int shiftapplicable;
        private double doubledeprate;
        private double tripledeprate;
        private double writeoffbelowlimit;
        private double writeoffwdvpercent;
        /// <summary>
        /// Stored as int rather than bool, so any int is accepted; no range is enforced here.
        /// </summary>
        private int writeoffwdvpercentForSLMOnly;
        private int assetcategory_fid;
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

        public int AssetCategoryDetail_Pid
        {
            get
            {
                return assetcategorydetail_pid;
            }
            set
            {
                assetcategorydetail_pid = value;
            }
        }
        public int AssetCategory_Fid
        {
            get
            {
                return assetcategory_fid;
            }
            set
            {
                assetcategory_fid = value;
            }
        }

        public int Period_Fid
        {
            get
            {
                return period_fid;
            }
            set
            {
                period_fid = value;
            }
        }

        /// <summary>
        /// Returns a copy with each single quote doubled, e.g. a stored B'1 reads as B''1; the
        /// field itself keeps the raw text.
        /// </summary>
        public string Book_Fid
        {
            get
            {
                return book_fid.Replace("'", "''");
            }
            set
            {
                book_fid = value;
            }
        }

        public string DepMethod_Fid
        {
            get
            {
                return depmethod_fid.Replace("'", "''");
            }
            set
            {
                depmethod_fid = value;
            }
        }

        /// <summary>
        /// No range is enforced, so negative rates or values above 100 are stored as given.
        /// </summary>
        public double DepRate
        {
            get
            {
                return deprate;
            }
            set
            {
                deprate = value;
            }
        }

        public int ShiftApplicable
        {
            get
            {
                return shiftapplicable;
            }
            set
            {
                shiftapplicable = value;
            }
        }

        public double DoubleDepRate
        {
            get
            {
                return doubledeprate;
            }
            set
            {
                doubledeprate = value;
            }
        }

        public double TripleDepRate
        {
            get
            {
                return tripledeprate;
            }
            set
            {
                tripledeprate = value;
            }
        }

        public double WriteOffBelowLimit
        {
            get
            {
                return writeoffbelowlimit;
            }
            set
            {
                writeoffbelowlimit = value;
            }
        }

        public double WriteOffWdvPercent
        {
            get
            {
                return writeoffwdvpercent;
            }
            set
            {
                writeoffwdvpercent = value;
            }
        }

        public int WriteOffWdvPercentForSlmOnly
        {
            get
            {
                return writeoffwdvpercentForSLMOnly;
            }
            set
            {
                writeoffwdvpercentForSLMOnly = value;
            }
        }


        /// <summary>
        /// Fields declared without a modifier are private by default, so these behave the same as
        /// the private fields above.
        /// </summary>
        int usageapplicable;
        int noproratablock;
        int noproratablock_month;
        int dayscalculationapplicable;
        double doubledaysrate;
        int calculatedepronexpiry_category;
        int considerresidualwriteoff;
        /// <summary>
        /// ResidualValue is a double with no link to ResidualType; nothing here interprets the type
        /// string or checks the value against it.
        /// </summary>
        double residualvalue;
        string residualtype;

        public int UsageApplicable
        {
            get
            {
                return usageapplicable;
            }
            set
            {
                usageapplicable = value;
            }
        }

        public int NoProrataBlock
        {
            get
            {
                return noproratablock;
            }
            set
            {
                noproratablock = value;
            }
        }

        public int NoProrataBlock_Month
        {
            get
            {
                return noproratablock_month;
            }
            set
            {
                noproratablock_month = value;
            }
        }

        public int DaysCalculationApplicable
        {
            get
            {
                return dayscalculationapplicable;
            }
            set
            {
                dayscalculationapplicable = value;
            }
        }

        public double DoubleDaysRate
        {
            get
            {
                return doubledaysrate;
            }
            set
            {
                doubledaysrate = value;
            }
        }

        public int CalculateDeprOnExpiry_Category
        {
            get
            {
                return calculatedepronexpiry_category;
            }
            set
            {
                calculatedepronexpiry_category = value;
            }
        }

        public int ConsiderResidualWriteoff
        {
            get
            {
                return considerresidualwriteoff;
            }
            set
            {
                considerresidualwriteoff = value;
            }
        }

        public double ResidualValue
        {
            get
            {
                return residualvalue;
            }
            set
            {
                residualvalue = value;
            }
        }

        /// <summary>
        /// Unlike Book_Fid and DepMethod_Fid, this getter returns the raw string without doubling
        /// quotes, and it returns null when unset rather than throwing.
        /// </summary>
        public string ResidualType
        {
            get
            {
                return residualtype;
            }
            set
            {
                residualtype = value;
            }
        }

    }
}
