/*
 * Holds five int values and four strings; the int properties pass values through unchanged, while
 * each string getter returns the stored text with every single quote doubled and each setter
 * stores what it is given. The doubling happens on every read and never changes the field, so
 * reading twice gives the same result.
 */
using System;
using System.Windows.Forms;

namespace FieldNames
{
    #region ClassAssetSplitDetails
    public class AssetSplitDetails
    {
        #region Fields

        private int assetsplitdetail_pid;
        private int assetsplit_fid;
        private int newassetsrno;
        private int newassetdetail_fid;
        private string newassetcode;
        private string newassetcode1;
        private string newassetdescriptioon;
        private string newassetremarks;
        private int newassetuser_fid;

        #endregion Fields

        #region Accessors

        public int AssetSplitDetail_Pid
        {
            get { return assetsplitdetail_pid; }
            set { assetsplitdetail_pid = value; }
        }

        public int AssetSplit_Fid
        {
            get { return assetsplit_fid; }
            set { assetsplit_fid = value; }
        }

        public int NewAssetSrNo
        {
            get { return newassetsrno; }
            set { newassetsrno = value; }
        }

        public int NewAssetDetail_Fid
        {
            get { return newassetdetail_fid; }
            set { newassetdetail_fid = value; }
        }

        public string NewAssetCode
        {
            // The field starts null and this getter calls Replace on it without a null test, so it
            // has to be set before it is read; "it's" is returned as "it''s". The other three
            // string properties follow the same rule.
            get { return newassetcode.Replace("'", "''"); }
            set { newassetcode = value; }
        }

        public string NewAssetCode1
        {
            get { return newassetcode1.Replace("'", "''"); }
            set { newassetcode1 = value; }
        }

        public string NewAssetDescriptioon
        {
            get { return newassetdescriptioon.Replace("'", "''"); }
            set { newassetdescriptioon = value; }
        }

        public string NewAssetRemarks
        {
            get { return newassetremarks.Replace("'", "''"); }
            set { newassetremarks = value; }
        }

        public int NewAssetUser_Fid
        {
            get { return newassetuser_fid; }
            set { newassetuser_fid = value; }
        }
        #endregion Accessors
    }
    #endregion ClassAssetSplitDetails
}
