/*
 * Carries one block's depreciation settings for a period: block and period keys, the DepMethod_Fid
 * key held as text, the DepRate and AddlDepRate rates as decimals, the Opwdv amount as a double
 * and the Additionalrate_Acquisitionyear number. Every property is a plain get/set pair except
 * DepMethod_Fid, whose getter doubles single quotes.
 */
#region NameSpaces
using System;
#endregion
   
namespace FieldNames
{
    public class BlockDetails
    {
        private int blockdetails_pid;
        private int period_fid;
        private string depmethod_fid;
        /// <summary>
        /// Both rates are decimal, so rate values keep exact base-ten digits.
        /// </summary>
        private decimal deprate;
        private decimal addldeprate;        
        private int block_fid;        
        private double opwdv;
        private int additionalrate_acquisitionyear;

        public int BlockDetails_Pid
        {
            get { return this.blockdetails_pid; }
            set { this.blockdetails_pid = value; }
        }

        public int Block_Fid
        {
            get { return this.block_fid; }
            set { this.block_fid = value; }
        }
                       
        public int Period_Fid
        {
            get { return this.period_fid; }
            set { this.period_fid = value; }
        }

        public int Additionalrate_Acquisitionyear
        {
            get { return this.additionalrate_acquisitionyear; }
            set { this.additionalrate_acquisitionyear = value; }
        }

        public string DepMethod_Fid
        {
            // Must be set before it is read, since Replace on null throws; a stored B'1 reads back
            // as B''1.
            get { return this.depmethod_fid.Replace("'", "''"); }
            set { this.depmethod_fid = value; }
        }

        public decimal DepRate
        {
            get { return this.deprate; }
            set { this.deprate = value; }
        }

        public decimal AddlDepRate
        {
            get { return this.addldeprate; }
            set { this.addldeprate = value; }
        }
        
        public double Opwdv
        {
            get { return this.opwdv; }
            set { this.opwdv = value; }
        }

    }
}
