/*
 * Holds one balance row for an asset detail: integer keys linking it to the asset detail, a
 * parent, a period, a subperiod and a book, a run of double amounts (opening, additions, sales,
 * discards, write-off, depreciation variants, adjustments, closing) and an int lock flag. Every
 * property is a plain get/set over its backing field except Book_Fid, whose getter doubles single
 * quotes, the form a quote takes inside a SQL string literal.
 */
using System;
namespace FieldNames
{
    public class AssetDetailBalances
    {
        #region fields
        private Int32 assetdetailbalance_pid;
        private Int32 assetdetail_fid;
        private Int32 parentID;
        private Int32 period_pid;
        private Int32 subperiod_pid;
        /// <summary>
        /// Left null until Book_Fid is set, so reading Book_Fid first throws NullReferenceException
        /// from the Replace call.
        /// </summary>
        private string book_fid;
        private double openingbal;
        private double costaddition;
        private double addPL;
        private double salevalue;
        private double discardvalue;
        private double lessPL;
        private double writeoff;
        private double depreciation;
        private double closingbal;
        private double valueAdj;
        /// <summary>
        /// depDouble, depTriple and depAddl are separate amounts from depreciation; no code here
        /// combines them or checks them against closingbal.
        /// </summary>
        private double depDouble;
        private double depTriple;
        private double depAddl;
        private double daysInUse;
        private double depAdj;
        private double progcost;
        private double progdep;
        /// <summary>
        /// Kept as an int rather than a bool, and any int value is accepted.
        /// </summary>
        private int locked;
        #endregion
        #region FieldProperties

        public Int32 AsetDetailBalance_Pid
        {
            get { return assetdetailbalance_pid; }
            set { assetdetailbalance_pid = value; }
        }
        public Int32 AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { assetdetail_fid = value; }
        }
        public Int32 ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }
        public Int32 Period_Pid
        {
            get { return period_pid; }
            set { period_pid = value; }
        }
        public Int32 SubPeriod_Pid
        {
            get { return subperiod_pid; }
            set { subperiod_pid = value; }
        }
        public string Book_Fid
        {
            // The setter stores the raw value and the getter escapes on every read, so feeding a
            // read back into the setter escapes twice: set "A'B" reads "A''B", and setting that
            // reads "A''''B".
            get { return book_fid.Replace("'", "''"); }
            set { book_fid = value; }
        }
        public double OpeningBal
        {
            get { return openingbal; }
            set { openingbal = value; }
        }
        public double CostAddition
        {
            get { return costaddition; }
            set { costaddition = value; }
        }
        public double AddPl
        {
            get { return addPL; }
            set { addPL = value; }
        }
        public double SaleValue
        {
            get { return salevalue; }
            set { salevalue = value; }
        }
        public double DiscardValue
        {
            get { return discardvalue; }
            set { discardvalue = value; }
        }
        public double LessPl
        {
            get { return lessPL; }
            set { lessPL = value; }
        }
        public double WriteOfff
        {
            get { return writeoff; }
            set { writeoff = value; }
        }
        public double Depreciation
        {
            get { return depreciation; }
            set { depreciation = value; }
        }
        public double ClosingBal
        {
            get { return closingbal; }
            set { closingbal = value; }
        }
        public double ValueAdj
        {
            get { return valueAdj; }
            set { valueAdj = value; }
        }
        public double DepDouble
        {
            get { return depDouble; }
            set { depDouble = value; }
        }

        public double DepTriple
        {
            get { return depTriple; }
            set { depTriple = value; }
        }

        public double DepAddl
        {
            get { return depAddl; }
            set { depAddl = value; }
        }
        public double DaysInUse
        {
            get { return daysInUse; }
            set { daysInUse = value; }
        }
        public double DepAdj
        {
            get { return depAdj; }
            set { depAdj = value; }
        }
        public double ProgCost
        {
            get { return progcost; }
            set { progcost = value; }
        }
        public double ProgDep
        {
            get { return progdep; }
            set { progdep = value; }
        }
        public int Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        #endregion
    }
}
