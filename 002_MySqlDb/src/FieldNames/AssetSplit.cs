/*
 * Carries one asset split record between a form and the data layer: the asset detail being split,
 * the split date, count and remarks, and the codes, description, remarks and user the asset had
 * before the split. Every string getter doubles each single quote so the text can sit inside a
 * quoted SQL literal. The int properties pass through unchanged.
 */
using System;

namespace FieldNames
{
    public class AssetSplit
    {
        private int assetsplit_pid;
        private int assetdetail_fid;
        private String assetsplitdate;
        private int assetsplitcount;
        private String assetsplitremarks;
        private String oldassetcode;
        private String oldassetcode1;
        private String oldAssetDetailDescription;
        private String oldassetremarks;
        private int oldassetuser_fid;


        public int AssetSplit_Pid
        {
            get { return this.assetsplit_pid; }
            set { this.assetsplit_pid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return this.assetdetail_fid; }
            set { this.assetdetail_fid = value; }
        }

        public String AssetSplitDate
        {
            // The setter stores the raw text and only the getter escapes it, so repeated reads
            // give the same result: shelf 'A' always reads back as shelf ''A''. Replace is called
            // on the field itself, so reading any string property here before it was set throws
            // NullReferenceException.
            get { return this.assetsplitdate.Replace("'", "''"); }
            set { this.assetsplitdate = value; }
        }

        public int AssetSplitCount
        {
            get { return this.assetsplitcount; }
            set { this.assetsplitcount = value; }
        }

        public String AssetSplitRemarks
        {
            get { return this.assetsplitremarks.Replace("'", "''"); }
            set { this.assetsplitremarks = value; }
        }

        public String OldAssetCode
        {
            get { return this.oldassetcode.Replace("'", "''"); }
            set { this.oldassetcode = value; }
        }

        public String OldAssetCode1
        {
            get { return this.oldassetcode1.Replace("'", "''"); }
            set { this.oldassetcode1 = value; }
        }

        public String OldAssetDetailDescription
        {
            get { return this.oldAssetDetailDescription.Replace("'", "''"); }
            set { this.oldAssetDetailDescription = value; }
        }

        public String OldAssetRemarks
        {
            get { return this.oldassetremarks.Replace("'", "''"); }
            set { this.oldassetremarks = value; }
        }

        public int OldAssetUser_Fid
        {
            get { return this.oldassetuser_fid; }
            set { this.oldassetuser_fid = value; }
        }

    }
}
