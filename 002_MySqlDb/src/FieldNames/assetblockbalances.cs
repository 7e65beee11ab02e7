/*
 * Holds one balance row for a block, period and book. The row has an opening and a closing
 * balance, cost additions and sales split into 180More and 180Less groups, bases for the full and
 * half rate, and the depreciation figures. Every property simply stores and returns its field, and
 * nothing in the class derives one amount from another, so whatever fills it must keep the figures
 * consistent. Only Book_Fid changes on the way out.
 */
using System;

namespace FieldNames
{
    public class assetblockbalances
    {
        private int assetblockbalance_pid;
        private int period_fid;
        /// <summary>
        /// Unlike the other foreign keys, the book is referred to by a string rather than an int.
        /// </summary>
        private string book_fid;
        private int block_fid;
        private double blockopeningbal;
        private double blockcostaddition180more;
        private double blocksaleoutof180more;
        private double blockforfullrate;
        private double blockcostaddition180less;
        private double blocksaleoutof180less;
        private double blockforhalfrate;
        private double depreciationfullrate;
        private double depreciationhalfrate;
        private double addldepreciationfullrate;
        private double addldepreciationhalfrate;
        /// <summary>
        /// Like every double here, these fields read as 0.0 until set, so an unfilled row shows
        /// zero balances and zero depreciation.
        /// </summary>
        private double blockdepreciation;
        private double blockclosingbal;
        public int AssetBlockBalance_Pid
        {
            get { return assetblockbalance_pid; }
            set { assetblockbalance_pid = value; }
        }
        public int Period_Fid
        {
            get { return period_fid; }
            set { period_fid = value; }
        }
        public string Book_Fid
        {
            // Doubles each single quote so the id can sit inside a quoted SQL literal; for
            // example, a stored book'1 comes back as book''1. The setter keeps the raw text, and
            // reading before any set throws because Replace runs on null.
            get { return book_fid.Replace("'","''"); }
            set { book_fid = value; }
        }
        public int Block_Fid
        {
            get { return block_fid; }
            set { block_fid = value; }
        }
        public double BlockOpeningBal
        {
            get { return blockopeningbal; }
            set { blockopeningbal = value; }
        }
        public double BlockCostAddition180More
        {
            get { return blockcostaddition180more; }
            set { blockcostaddition180more = value; }
        }
        public double BlockSaleOutOf180More
        {
            get { return blocksaleoutof180more; }
            set { blocksaleoutof180more = value; }
        }
        public double BlockForFullRate
        {
            get { return blockforfullrate; }
            set { blockforfullrate = value; }
        }
        public double BlockCostAddition180Less
        {
            get { return blockcostaddition180less; }
            set { blockcostaddition180less = value; }
        }
        public double BlockSaleOutOf180Less
        {
            get { return blocksaleoutof180less; }
            set { blocksaleoutof180less = value; }
        }
        public double BlockForHalfRate
        {
            get { return blockforhalfrate; }
            set { blockforhalfrate = value; }
        }
        public double DepreciationFullRate
        {
            get { return depreciationfullrate; }
            set { depreciationfullrate = value; }
        }
        public double DepreciationHalfRate
        {
            get { return depreciationhalfrate; }
            set { depreciationhalfrate = value; }
        }
        public double AddlDepreciationFullRate
        {
            get { return addldepreciationfullrate; }
            set { addldepreciationfullrate = value; }
        }
        public double AddlDepreciationHalfRate
        {
            get { return addldepreciationhalfrate; }
            set { addldepreciationhalfrate = value; }
        }
        public double BlockDepreciation
        {
            get { return blockdepreciation; }
            set { blockdepreciation = value; }
        }
        public double BlockClosingBal
        {
            get { return blockclosingbal; }
            set { blockclosingbal = value; }
        }

}
}
