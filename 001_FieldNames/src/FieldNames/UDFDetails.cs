/*
 * Holds three int values and three strings; the ints pass through unchanged, and each string
 * getter returns null for an unset value and otherwise the text with every single quote doubled,
 * while the field keeps the text as it was set.
 */
using System;

namespace FieldNames
{
    #region ClassUdfDetails
    public class UdfDetails
    {
        #region Fields

        private int dtl_pid;
        private int udf_fid;
        private string data;
        private int assetDetail_fid;
        private string mode;
        private string field;

        #endregion Fields

        #region Accessors

        public int Udf_Fid
        {
            get { return udf_fid; }
            set { udf_fid = value; }
        }

        public int Dtl_Pid
        {
            get { return dtl_pid; }
            set { dtl_pid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetDetail_fid; }
            set { assetDetail_fid = value; }
        }

        public string Data
        {
            // Data set to "it's" reads back as "it''s", while Data left unset reads back as null.
            get { return data == null ? null : data.Replace("'", "''"); ; }
            set { data = value; }
        }

        public string Field
        {
            get { return field == null ? null : field.Replace("'", "''"); ; }
            set { field = value; }
        }

        public string Mode
        {
            get { return mode == null ? null : mode.Replace("'", "''"); ; }
            set { mode = value; }
        }

        #endregion Accessors
    }
    #endregion ClassUdfDetails
}
