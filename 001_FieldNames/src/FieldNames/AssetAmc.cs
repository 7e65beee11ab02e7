/*
 * Holds the fields of one AssetAmc record as plain settable values, with no checks and no field
 * derived from another. The int and double properties pass their values through unchanged. Each
 * string property stores the raw value on set and returns it with every single quote doubled on
 * get, the form used inside single-quoted SQL literals.
 */
using System;

namespace FieldNames
{
    public class AssetAmc
    {
        #region Variable Declarations

        private int assetamc_pid;
        private string amcdocno;
        private string amcdocdate;
        private string amcfrom;
        private string amcupto;
        private string amcremarks;
        private int serviceprovide_fid;
        /// <summary>
        /// Defaults to 0.0 when never set, and the int fields default to 0, whereas the string
        /// fields start as null, so their getters throw NullReferenceException until they are set.
        /// </summary>
        private double amcamount;
        #endregion

        public double AmcAmount
        {
            get
            {
                return amcamount;
            }
            set
            {
                amcamount = value;
            }
        }

        public int AssetAmc_Pid
        {
            get
            {
                return assetamc_pid;
            }
            set
            {
                assetamc_pid = value;
            }
        }

        /// <summary>
        /// Escaping happens on each read and leaves the field unchanged, so reading twice gives the
        /// same text. For example, set a'b and get returns a''b; assigning that result back and
        /// reading again returns a''''b.
        /// </summary>
        public string AmcDocNo
        {
            get
            {
                return amcdocno.Replace("'", "''");
            }
            set
            {
                amcdocno = value;
            }
        }

        public string AmcDocDate
        {
            get
            {
                return amcdocdate.Replace("'", "''");
            }
            set
            {
                amcdocdate = value;
            }
        }

        public string AmcFrom
        {
            get
            {
                return amcfrom.Replace("'", "''");
            }
            set
            {
                amcfrom = value;
            }
        }

        public string AmcUpto
        {
            get
            {
                return amcupto.Replace("'", "''");
            }
            set
            {
                amcupto = value;
            }
        }

        public string AmcRemarks
        {
            get
            {
                return amcremarks.Replace("'", "''");
            }
            set
            {
                amcremarks = value;
            }
        }

        public int ServiceProvide_Fid
        {
            get
            {
                return serviceprovide_fid;
            }
            set
            {
                serviceprovide_fid = value;
            }
        }

    }
}
