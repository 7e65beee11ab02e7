/*
 * Holds one market-valuation record for an asset. Each string getter doubles single quotes (a'b
 * becomes a''b) so the returned text can go inside a quoted SQL literal, while the setters store
 * the raw text.
 */
using System;

namespace FieldNames
{
    public class AssetMarketValuation
    {
        #region PrivateMembers

        int assetmarketvaluation_pid;
        /// <summary>
        /// The string fields start as empty strings, so their getters return "" instead of failing
        /// when no value was set.
        /// </summary>
        string assetmarketvaluationdate = "";
        string assetmarketvaluationremarks = "";
        string assetmarketvaluationdoneby = "";
        /// <summary>
        /// Book_Fid is kept as text and escaped like the other strings.
        /// </summary>
        string book_Fid = "";

        #endregion

        #region PublicProperties

        public int AssetMarketValuation_Pid
        {
            get { return assetmarketvaluation_pid; }
            set { assetmarketvaluation_pid = value; }
        }
        public string AssetMarketValuationDate
        {
            get { return assetmarketvaluationdate.Replace("'", "''"); }
            set { assetmarketvaluationdate = value; }
        }
        public string Book_Fid
        {
            get { return book_Fid.Replace("'", "''"); }
            set { book_Fid = value; }
        }
        public string AssetMarketValuationRemarks
        {
            get { return assetmarketvaluationremarks.Replace("'", "''"); }
            set { assetmarketvaluationremarks = value; }
        }
        public string AssetMarketValuationDoneBy
        {
            get { return assetmarketvaluationdoneby.Replace("'", "''"); }
            set { assetmarketvaluationdoneby = value; }
        }
        #endregion
    }
}
