/*
 * Holds one asset rate row as plain settable properties with no logic between them. Only Book_Fid
 * and DepMethod_Fid are strings; their getters double each single quote, while every numeric
 * property returns its field exactly as stored.
 */
using System;

namespace FieldNames
{
    public class AssetRates
    {
        private int assetrate_pid;
        private int assetdetail_fid;
        private int period_fid;
        /// <summary>
        /// Although the name ends in _fid, this key is kept as a string, and so is depmethod_fid,
        /// which is why only these two pass through quote doubling.
        /// </summary>
        private string book_fid;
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
        private int writeoffwdvpercentForSLMOnly;
        private int company_fid;
        private int default180;
        private int days180;
        private double lessthan180rate;
        /// <summary>
        /// Every setter in this class stores its value unchanged, with no range or consistency
        /// check between related rates.
        /// </summary>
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
            // Reading this before it is set throws NullReferenceException, because Replace is
            // called on a null field; DepMethod_Fid behaves the same way.
            get { return book_fid.Replace("'", "''"); }
            set { book_fid = value; }
        }
        public int DefaultDepRate
        {
            // DefaultDepRate, DefaultShift, ShiftApplicable, DefaultWriteOff,
            // WriteOffWdvPercentForSlmOnly and Default180 are ints, so any integer can be stored
            // in them, not just 0 or 1.
            get { return defaultdeprate; }
            set { defaultdeprate = value; }
        }
        public string DepMethod_Fid
        {
            get { return depmethod_fid.Replace("'", "''"); }
            set { depmethod_fid = value; }
        }
        public double DepRate
        {
            get { return deprate; }
            set { deprate = value; }
        }
        public double AddlDepRate
        {
            get { return addldeprate; }
            set { addldeprate = value; }
        }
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
        /// <summary>
        /// The property name is spelled WriteOffWdvPercentForSlmOnly, while its backing field is
        /// writeoffwdvpercentForSLMOnly; code that reflects over names must use the property
        /// spelling.
        /// </summary>
        public int WriteOffWdvPercentForSlmOnly
        {
            get { return writeoffwdvpercentForSLMOnly; }
            set { writeoffwdvpercentForSLMOnly = value; }
        }
        public int Default180
        {
            get { return default180; }
            set { default180 = value; }
        }
        public int Days180
        {
            get { return days180; }
            set { days180 = value; }
        }
        public double LessThan180Rate
        {
            get { return lessthan180rate; }
            set { lessthan180rate = value; }
        }
    }
}
