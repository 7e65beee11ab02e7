/*
 * Holds one asset voucher record as plain properties: voucher and purchase-order numbers and
 * dates, vendor and asset-detail keys, bill number and date, amount, particulars and remarks. The
 * int and double properties pass values straight through. Every string getter returns the stored
 * text with each single quote doubled, ready to sit inside a single-quoted SQL literal, while the
 * setters store input unchanged. Each string field must be set before its getter runs, because
 * Replace on a null string throws NullReferenceException.
 */
#region NameSpaces
using System;
#endregion
   
namespace FieldNames
{
    public class AssetVouchers
    {
        private int assetvoucher_pid;
        private string voucherdate;
        private string voucherno;              
        private string PONo;
        private string cin;       
        private string PODate;                                                                
        private int vouchervendor_fid;
        private string voucherbillno;
        private string voucherbilldate;
        /// <summary>
        /// Held as double, unlike the decimal rates in BlockDetails, so fractional amounts are
        /// stored in binary floating point.
        /// </summary>
        private double voucheramount;        
        private string voucherparticulars;
        private string voucherremarks;        
        /// <summary>
        /// Same name as the assetdetail_fid column that AssetFilter's vendor filter reads from
        /// tbl_assetvouchers.
        /// </summary>
        private int assetdetail_fid;

        public int AssetVoucher_Pid
        {
            get { return this.assetvoucher_pid; }
            set { this.assetvoucher_pid = value; }
        }

        public string VoucherDate
        {
            // The stored value is never changed by reading, so a stored O'Neil reads back as
            // O''Neil on every call and is never doubled twice.
            get { return this.voucherdate.Replace("'", "''"); }
            set { this.voucherdate = value; }
        }

        public string PoDate
        {
            get { return this.PODate.Replace("'", "''"); }
            set { this.PODate = value; }
        }

        public string PoNo
        {
            get { return this.PONo.Replace("'", "''"); }
            set { this.PONo = value; }
        }

        public string VoucherNo
        {
            get { return this.voucherno.Replace("'", "''"); }
            set { this.voucherno = value; }
        }

        public string CIN
        {
            get { return this.cin.Replace("'", "''"); }
            set { this.cin = value; }
        }
                       
        public int VoucherVendor_Fid
        {
            get { return this.vouchervendor_fid; }
            set { this.vouchervendor_fid = value; }
        }
        public string VoucherBillNo
        {
            get { return this.voucherbillno.Replace("'", "''"); }
            set { this.voucherbillno = value; }
        }
        public string VoucherBillDate
        {
            get { return this.voucherbilldate.Replace("'", "''"); }
            set { this.voucherbilldate = value; }
        }
        public double VoucherAmount
        {
            get { return this.voucheramount; }
            set { this.voucheramount = value; }
        }
        public string VoucherParticulars
        {
            get { return this.voucherparticulars.Replace("'", "''"); }
            set { this.voucherparticulars = value; }
        }
        public string VoucherRemarks
        {
            get { return this.voucherremarks.Replace("'", "''"); }
            set { this.voucherremarks = value; }
        }
        public int AssetDetail_fid
        {
            get { return this.assetdetail_fid; }
            set { this.assetdetail_fid = value; }
        }
        
    }
}
