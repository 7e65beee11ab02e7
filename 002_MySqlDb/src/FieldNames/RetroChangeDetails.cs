/*
 * Carries one change record: the change and entity keys, old and new category ids, old and new
 * rates, and old and new depreciation method text. The ints and doubles default to zero. The two
 * method strings default to empty, so their getters return "" rather than throw when they were
 * never set.
 */
namespace FieldNames
{
    public class RetroChangeDetails
    {
        private int rcd_pid;
        public int Rcd_pid
        {
            get { return rcd_pid;}
            set { rcd_pid = value;}
        }
        private int rcm_fid;
        public int Rcm_fid
        {
            get { return rcm_fid;}
            set { rcm_fid = value;}
        }
        private int entityid;
        public int EntityID
        {
            get { return entityid;}
            set { entityid = value;}
        }
        private int oldcategory_fid;
        public int OldCategory_fid
        {
            get { return oldcategory_fid;}
            set { oldcategory_fid = value;}
        }
        private int newcategory_fid;
        public int NewCategory_fid
        {
            get { return newcategory_fid;}
            set { newcategory_fid = value;}
        }
        private double oldrate;
        public double OldRate
        {
            get { return oldrate;}
            set { oldrate = value;}
        }
        private double newrate;
        public double NewRate
        {
            get { return newrate;}
            set { newrate = value;}
        }
        private string olddepmethod = "";
        public string OldDepMethod
        {
            // The getter doubles each backslash and each single quote, so SL'M reads back as
            // SL''M. The setter stores the value raw.
            get { return olddepmethod.Replace("\\", "\\\\").Replace("'", "''"); }
            set { olddepmethod = value;}
        }
        private string newdepmethod = "";
        public string NewDepMethod
        {
            get { return newdepmethod.Replace("\\", "\\\\").Replace("'", "''"); }
            set { newdepmethod = value;}
        }
    }
}
