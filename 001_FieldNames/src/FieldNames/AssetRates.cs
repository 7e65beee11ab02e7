/*
 * Holds the depreciation rate settings for one asset detail, period and book. It carries four
 * parallel groups of default flag, method id and rate: the first has no suffix and the others are
 * suffixed 2 to 4. Shift and write-off settings sit alongside them. Book and method ids are
 * strings returned with single quotes doubled, while every numeric property is stored and returned
 * unchanged with no range check.
 */
namespace FieldNames
{
    public class AssetRates
    {
        private int assetrate_pid;
        private int assetdetail_fid;
        private int period_fid;
        /// <summary>
        /// Book_Fid and the DepMethod_Fid fields are strings, unlike the int _fid fields here, and
        /// their getters throw until they are set.
        /// </summary>
        private string book_fid;
        /// <summary>
        /// DefaultDepRate and its numbered siblings are ints, not bools; this class does not
        /// restrict them to 0 or 1.
        /// </summary>
        private int defaultdeprate;
        private string depmethod_fid;
        private double deprate;
        private double addldeprate;
        private int defaultshift;
        private int shiftapplicable;
        private double doubledeprate;
        private double tripledeprate;
        private int defaultwriteoff;
        private double writeoffbelowlimit;
        private double writeoffwdvpercent;
        /// <summary>
        /// The field is named writeoffwdvpercentForSLMOnly while its property is
        /// WriteOffWdvPercentForSlmOnly; callers only see the property casing.
        /// </summary>
        private int writeoffwdvpercentForSLMOnly;
        private int company_fid;
        private int defaultdeprate2;
        private string depmethod_fid2;
        private double deprate2;
        private int defaultdeprate3;
        private string depmethod_fid3;
        private double deprate3;
        private int defaultdeprate4;
        private string depmethod_fid4;
        private double deprate4;

        public int AssetRate_Pid
        {
            get { return assetrate_pid; }
            set { assetrate_pid = value; }
        }

        public int Company_Fid
        {
            get { return company_fid; }
            set { company_fid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }

        public int Period_Fid
        {
            get { return period_fid; }
            set { period_fid = value; }
        }

        public string Book_Fid
        {
            get { return book_fid.Replace("'", "''"); }
            set { book_fid = value; }
        }

        /// <summary>
        /// Each group is independent: setting DefaultDepRate, DepMethod_Fid and DepRate does not
        /// fill groups 2 to 4. A caller that reads DepMethod_Fid2 must have set it separately, or
        /// the getter throws.
        /// </summary>
        public int DefaultDepRate
        {
            get { return defaultdeprate; }
            set { defaultdeprate = value; }
        }

        public string DepMethod_Fid
        {
            get { return depmethod_fid.Replace("'", "''"); }
            set { depmethod_fid = value; }
        }

        /// <summary>
        /// Rates are doubles stored exactly as given; a rate such as 15.0 is not converted to 0.15
        /// or checked against any range here.
        /// </summary>
        public double DepRate
        {
            get { return deprate; }
            set { deprate = value; }
        }

        public int DefaultDepRate2
        {
            get { return defaultdeprate2; }
            set { defaultdeprate2 = value; }
        }

        public string DepMethod_Fid2
        {
            get { return depmethod_fid2.Replace("'", "''"); }
            set { depmethod_fid2 = value; }
        }

        public double DepRate2
        {
            get { return deprate2; }
            set { deprate2 = value; }
        }

        public int DefaultDepRate3
        {
            get { return defaultdeprate3; }
            set { defaultdeprate3 = value; }
        }

        public string DepMethod_Fid3
        {
            get { return depmethod_fid3.Replace("'", "''"); }
            set { depmethod_fid3 = value; }
        }

        public double DepRate3
        {
            get { return deprate3; }
            set { deprate3 = value; }
        }

        public int DefaultDepRate4
        {
            get { return defaultdeprate4; }
            set { defaultdeprate4 = value; }
        }

        public string DepMethod_Fid4
        {
            get { return depmethod_fid4.Replace("'", "''"); }
            set { depmethod_fid4 = value; }
        }

        public double DepRate4
        {
            get { return deprate4; }
            set { deprate4 = value; }
        }

        public double AddlDepRate
        {
            get { return addldeprate; }
            set { addldeprate = value; }
        }

        /// <summary>
        /// DefaultShift and ShiftApplicable are ints. DoubleDepRate and TripleDepRate are separate
        /// doubles, not derived from DepRate, so each must be set explicitly or it stays 0.
        /// </summary>
        public int DefaultShift
        {
            get { return defaultshift; }
            set { defaultshift = value; }
        }

        public int ShiftApplicable
        {
            get { return shiftapplicable; }
            set { shiftapplicable = value; }
        }

        public double DoubleDepRate
        {
            get { return doubledeprate; }
            set { doubledeprate = value; }
        }

        public double TripleDepRate
        {
            get { return tripledeprate; }
            set { tripledeprate = value; }
        }

        public int DefaultWriteOff
        {
            get { return defaultwriteoff; }
            set { defaultwriteoff = value; }
        }

        public double WriteOffBelowLimit
        {
            get { return writeoffbelowlimit; }
            set { writeoffbelowlimit = value; }
        }

        public double WriteOffWdvPercent
        {
            get { return writeoffwdvpercent; }
            set { writeoffwdvpercent = value; }
        }

        public int WriteOffWdvPercentForSlmOnly
        {
            get { return writeoffwdvpercentForSLMOnly; }
            set { writeoffwdvpercentForSLMOnly = value; }
        }

        public AssetRates()
        {
        }
    }
}
