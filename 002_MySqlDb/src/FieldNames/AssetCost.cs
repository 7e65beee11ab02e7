/*
 * Holds one asset cost record as plain properties over private fields, with no validation of any
 * value. Only the Book_Fid and ResidualType getters transform their data: they double each single
 * quote on read, so the text can sit inside a quoted SQL string literal.
 */
using System;

namespace FieldNames
{
    public class AssetCost
    {

        private int assetcost_pid;
        private int assetdetail_fid;
        private string book_fid;
        private double cost;
        private double accdep;
        private string usedate;
        private int company_fid;
        private double residualvalue;
        private int isnotprorata;
        private string residualtype;
        private int currency_fid;
        private double ast_value;
        private double ast_ex_rate;	
        /// <summary>
        /// Leaves every number at 0 and every string at null, so the Book_Fid and ResidualType
        /// getters throw a NullReferenceException until they are set.
        /// </summary>
        public AssetCost()
        {
        }

        public int AssetCost_Pid
        {
            get { return assetcost_pid; }
            set { this.assetcost_pid = value; }
        }

        public int Company_Fid
        {
            get { return company_fid; }
            set { this.company_fid = value; }
        }

        public int AssetDetail_Fid
        {
            get { return assetdetail_fid; }
            set { this.assetdetail_fid = value; }
        }

        public string Book_Fid
        {
            // The setter stores the raw text and each read escapes it afresh, so a'b is returned
            // as a''b on every read and is never doubled twice.
            get { return this.book_fid.Replace("'", "''"); }
            set { this.book_fid = value; }
        }

        public double Cost
        {
            get { return this.cost; }
            set { this.cost = value; }
        }

        public double AccDep
        {
            get { return this.accdep; }
            set { this.accdep = value; }
        }

        public double ResidualValue
        {
            get { return this.residualvalue; }
            set { this.residualvalue = value; }
        }

        public string UseDate
        {
            get { return this.usedate; }
            set { this.usedate = value; }
        }

        /// <summary>
        /// Stored as an int rather than a bool, and the setter accepts any value.
        /// </summary>
        public int IsnotProrata
        {
            get { return this.isnotprorata; }
            set { this.isnotprorata = value; }
        }

        public string ResidualType
        {
            // Escapes quotes on read the same way as Book_Fid and also throws while the field is
            // null.
            get { return this.residualtype.Replace("'", "''"); }
            set { this.residualtype = value; }
        }

        /// <summary>
        /// Reads and writes currency_fid even though the property name differs.
        /// </summary>
        public int CurrencyID
        {
            get { return this.currency_fid; }
            set { this.currency_fid = value; }
        }

        public double AstValue
        {
            get { return this.ast_value; }
            set { this.ast_value = value; }
        }

        public double AstExRate
        {
            get { return this.ast_ex_rate; }
            set { this.ast_ex_rate = value; }
        }
	
    }
}
