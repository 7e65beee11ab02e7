/*
 * Carries one impairment record's values between callers; both string properties return their text
 * with every single quote doubled on each read, while the stored field keeps what was set.
 */
namespace FieldNames
{
    public class Impairment
    {
        private string book_fid;
        private string impdate;
        private int imp_pid;
        private int stopdep;

        public Impairment()
        {
        }

        public string Book_Fid
        {
            // Reading before a value is set throws, since Replace is then called on null.
            get { return book_fid.Replace("'", "''"); }
            set { book_fid = value; }
        }

        public string ImpDate
        {
            get { return impdate.Replace("'", "''"); }
            set { impdate = value; }
        }

        public int Imp_Pid
        {
            get { return imp_pid; }
            set { imp_pid = value; }
        }

        public int StopDep
        {
            get { return stopdep; }
            set { stopdep = value; }
        }
       
    }
}
