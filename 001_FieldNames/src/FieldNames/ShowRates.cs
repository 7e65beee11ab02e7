using System;

namespace FieldNames
{
    /// <summary>
    /// A plain holder of rate settings in which no getter changes its value. Unlike the master
    /// classes, strings read from it are the text as set, with quotes not doubled.
    /// </summary>
    public class ShowRates
    {
        int defaultshift;

        public int DefaultShift
        {
            get { return defaultshift; }
            set { defaultshift = value; }
        }

        int shiftapplicable;
        public int ShiftApplicable
        {
            get { return shiftapplicable; }
            set { shiftapplicable = value; }
        }

        double doubleshiftdeprate;
        public double DoubleShiftDepRate
        {
            get { return doubleshiftdeprate; }
            set { doubleshiftdeprate = value; }
        }

        double tripleshiftdeprate;
        public double TripleShiftDepRate
        {
            get { return tripleshiftdeprate; }
            set { tripleshiftdeprate = value; }
        }

        int defaultwriteoff;
        public int DefaultWriteoff
        {
            get { return defaultwriteoff; }
            set { defaultwriteoff = value; }
        }

        double writeoffbelowlimit;
        public double WriteoffBelowLimit
        {
            get { return writeoffbelowlimit; }
            set { writeoffbelowlimit = value; }
        }

        double writeoffwdvpercent;
        public double WriteoffWdvPercent
        {
            get { return writeoffwdvpercent; }
            set { writeoffwdvpercent = value; }
        }

        int writeoffwdvpercentForSLMOnly;
        public int WriteoffWdvPercentForSLMOnly
        {
            get { return writeoffwdvpercentForSLMOnly; }
            set { writeoffwdvpercentForSLMOnly = value; }
        }



        int assetrate_pid;
        public int AssetRate_Pid
        {
            get { return assetrate_pid; }
            set { assetrate_pid = value; }
        }

        /// <summary>
        /// DefaultDepRate holds a whole number, like DefaultShift and DefaultWriteoff, while the
        /// rates are doubles. Unset, every number is 0 and every string null.
        /// </summary>
        int defaultdeprate;
        public int DefaultDepRate
        {
            get { return defaultdeprate; }
            set { defaultdeprate = value; }
        }

        String depmethod_fid;
        public String DepMethod_Fid
        {
            get { return depmethod_fid; }
            set { depmethod_fid = value; }
        }

        double deprate;
        public double DepRate
        {
            get { return deprate; }
            set { deprate = value; }
        }

        double addldeprate;
        public double AddlDeprate
        {
            get { return addldeprate; }
            set { addldeprate = value; }
        }

        int period_pid;
        public int Period_Pid
        {
            get { return period_pid; }
            set { period_pid = value; }
        }

        String book_pid;
        /// <summary>
        /// Book_Pid is a string because book ids are text; the asset import compares them with
        /// "Book1" to "Book4".
        /// </summary>
        public String Book_Pid
        {
            get { return book_pid; }
            set { book_pid = value; }
        }
        int assetdetail;
        public int AssetDetail
        {
            get { return assetdetail; }
            set { assetdetail = value; }
        }

        int days180;
        public int Days180
        {
            get { return days180; }
            set { days180 = value; }
        }

        int default180;
        public int Default180
        {
            get { return default180; }
            set { default180 = value; }
        }

        double lessthan180rate;
        public double LessThan180Rate
        {
            get { return lessthan180rate; }
            set { lessthan180rate = value; }
        }
    }
}
