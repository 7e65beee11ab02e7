/*
 * Plain property bag for one write-off line, linking a write-off and an asset detail by their
 * integer ids along with the amount written off. It stores no strings, so no quote handling is
 * applied.
 */
using System.Windows.Forms;
namespace FieldNames
{
    public class AssetWriteOffDetails
    {
        private int assetwriteoffdetail_pid;

        public AssetWriteOffDetails()
        { }
        public int AssetWriteOffDetail_Pid
        {
            get { return assetwriteoffdetail_pid; }
            set { assetwriteoffdetail_pid = value; }
        }
        
        private int assetwriteoff_fid;
        public int AssetWriteOff_Fid
        {
            get { return assetwriteoff_fid; }
            set { assetwriteoff_fid = value; }
        }

        private int assetdetail_fid;
        /// <summary>
        /// Exposes the assetdetail_fid field under the name AssetDetail_id.
        /// </summary>
        public int AssetDetail_id
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }

        private double assetwriteoffvalue;
        public double AssetWriteOffValue
        {
            get { return assetwriteoffvalue; }
            set { assetwriteoffvalue = value; }
        }

    }
}
