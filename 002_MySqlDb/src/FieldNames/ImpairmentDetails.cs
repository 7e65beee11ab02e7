/*
 * Carries one impairment detail row: its own id, two linking ids and a double value, each exposed
 * as a plain pass-through property that defaults to 0.
 */
using System.Web;

namespace FieldNames
{
    public class ImpairmentDetails
    {
        public ImpairmentDetails()
        {
            
        }
        private int impdetail_pid;
        private int imp_fid;
        private int assetdetail_fid;
        private double impvalue;

        public int ImpDetail_pid
        {
            set { impdetail_pid = value;}
            get { return impdetail_pid;}
        }

        public int Imp_Fid
        {
            set { imp_fid = value; }
            get { return imp_fid; }
        }

        /// <summary>
        /// AssetDetail_id reads and writes the assetdetail_fid field despite the differing suffix.
        /// </summary>
        public int AssetDetail_id
        {
            set { assetdetail_fid = value; }
            get { return assetdetail_fid; }
        }

        public double ImpValue
        {
            set { impvalue = value; }
            get { return impvalue; }
        }
    }
}
