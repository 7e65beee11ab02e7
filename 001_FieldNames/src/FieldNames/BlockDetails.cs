/*
 * Holds one BlockDetails record for a block in a period: ids, a depreciation method string, two
 * decimal rates and a double Opwdv. Values pass through unchanged except DepMethod_Fid, which
 * doubles single quotes on read.
 */
using System;

namespace FieldNames
{
   public class BlockDetails
    {
       #region Variable Declarations
       private int blockdetails_pid;
       private int period_fid;
       private string depmethod_fid;
       /// <summary>
       /// DepRate and AddlDepRate are decimal while Opwdv is double, so multiplying a rate by Opwdv
       /// needs an explicit cast, e.g. (double)DepRate * Opwdv.
       /// </summary>
       private decimal deprate;
       private decimal addldeprate;
       private int block_fid;
       /// <summary>
       /// Left at 0.0 until set; no property derives it from the rates.
       /// </summary>
       private double opwdv;

      
       #endregion

        public int BlockDetails_Pid
        {
            get
            {
                return blockdetails_pid;
            }
            set
            {
                blockdetails_pid = value;
            }
        }

        public int Block_Fid
        {
            get
            {
                return block_fid;
            }
            set
            {
                block_fid = value;
            }
        }

        public int Period_Fid
        {
            get
            {
                return period_fid;
            }
            set
            {
                period_fid = value;
            }
        }

        /// <summary>
        /// Throws NullReferenceException if read before a value is assigned, unlike the numeric
        /// properties, which return 0.
        /// </summary>
        public string DepMethod_Fid
        {
            get
            {
                return depmethod_fid.Replace("'", "''");
            }
            set
            {
                depmethod_fid = value;
            }
        }

        public decimal DepRate
        {
            get
            {
                return deprate;
            }
            set
            {
                deprate = value;
            }
        }

        public decimal AddlDepRate
        {
            get
            {
                return addldeprate;
            }
            set
            {
                addldeprate = value;
            }
        }

        public double Opwdv
        {
            get
            {
                return opwdv;
            }
            set
            {
                opwdv = value;
            }
        }

    }
}
