/*
 * Holds one balance row for an asset detail within a period and sub-period, as plain settable
 * numbers plus a Book_Fid string. No property computes another: ClosingBal is stored separately
 * from OpeningBal, additions, sales, discards, write-off and depreciation, so whoever fills this
 * object must set each figure and keep them consistent. Only Book_Fid is changed on read, with
 * each single quote doubled.
 */
using System;

namespace FieldNames
{
   public class AssetDetailBalances
    {
        #region Variable Declarations
        private int assetdetailbalance_pid;
        private int assetdetail_fid;
        private int period_fid;
        private int subperiod_fid;
        /// <summary>
        /// PrevPeriodId and PrevSubPeriodId sit beside Period_Fid and SubPeriod_Fid but are not
        /// derived from them; all four default to 0 until set.
        /// </summary>
        private int prevperiodid;
        private int prevsubperiodid ;
        private string book_fid;
        private double  openingbal;
        private double  costaddition;
        private double  addPL;
        private double  salevalue;
        private double discardvalue ;
        private double lessPL ;
        private double  writeoff;
        private double depreciation;
        /// <summary>
        /// ClosingBal is not recalculated when the movement fields change. For example, with
        /// OpeningBal 100, CostAddition 20 and Depreciation 10, ClosingBal stays 0 until it is set
        /// explicitly.
        /// </summary>
        private double  closingbal;

        /// <summary>
        /// ValueAdj, DepAdj, DepDouble and DepTriple are doubles separate from Depreciation; none
        /// of them is added into it here.
        /// </summary>
        private double valueadj;
        private double depadj;
       private double depdouble;
        private double deptriple;

        #endregion

        /// <summary>
        /// Callers reach this value through the name AsetDetailBalance_Pid, which is spelled
        /// differently from its backing field.
        /// </summary>
        public int AsetDetailBalance_Pid
        {
            get
            {
                return assetdetailbalance_pid;
            }
            set
            {
                assetdetailbalance_pid = value;
            }
        }

        public int AssetDetail_Fid
        {
            get
            {
                return assetdetail_fid;
            }
            set
            {
                assetdetail_fid = value;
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

        public int SubPeriod_Fid
        {
            get
            {
                return subperiod_fid;
            }
            set
            {
                subperiod_fid = value;
            }
        }
       
        public int PrevPeriodId
        {
            get
            {
                return prevperiodid;
            }
            set
            {
                prevperiodid = value;
            }
        }

        public int PrevSubPeriodId
        {
            get
            {
                return prevsubperiodid;
            }
            set
            {
                prevsubperiodid = value;
            }
        }

        /// <summary>
        /// Reading this before it is set throws NullReferenceException because Replace is called on
        /// a null field; the numeric properties instead return 0.
        /// </summary>
        public string Book_Fid
        {
            get
            {
                return book_fid.Replace("'", "''");
            }
            set
            {
                book_fid = value;
            }
        }

        /// <summary>
        /// Defaults to 0.0 when never set; nothing here ties it to the previous period's
        /// ClosingBal.
        /// </summary>
        public double OpeningBal
        {
            get
            {
                return openingbal;
            }
            set
            {
                openingbal = value;
            }
        }

        public double CostAddition
        {
            get
            {
                return costaddition;
            }
            set
            {
                costaddition = value;
            }
        }

        /// <summary>
        /// AddPl and LessPl are independent, and no sign is applied, so each holds exactly the
        /// number assigned.
        /// </summary>
        public double AddPl
        {
            get
            {
                return addPL;
            }
            set
            {
                addPL = value;
            }
        }

        public double SaleValue
        {
            get
            {
                return salevalue;
            }
            set
            {
                salevalue = value;
            }
        }

        public double DiscardValue
        {
            get
            {
                return discardvalue;
            }
            set
            {
                discardvalue = value;
            }
        }

        public double LessPl
        {
            get
            {
                return lessPL;
            }
            set
            {
                lessPL = value;
            }
        }

        /// <summary>
        /// Exposed as WriteOfff while backed by writeoff; the getter and setter pass the value
        /// through unchanged.
        /// </summary>
        public double WriteOfff
        {
            get
            {
                return writeoff;
            }
            set
            {
                writeoff = value;
            }
        }

        public double Depreciation
        {
            get
            {
                return depreciation;
            }
            set
            {
                depreciation = value;
            }
        }

        public double ClosingBal
        {
            get
            {
                return closingbal;
            }
            set
            {
                closingbal = value;
            }
        }

        public double ValueAdj
        {
            get
            {
                return valueadj;
            }
            set
            {
                valueadj = value;
            }
        }

        public double DepAdj
        {
            get
            {
                return depadj;
            }
            set
            {
                depadj = value;
            }
        }

        public double DepDouble
        {
            get
            {
                return depdouble;
            }
            set
            {
                depdouble = value;
            }
        }

        public double DepTriple
        {
            get
            {
                return deptriple;
            }
            set
            {
                deptriple = value;
            }
        }

    }
}
