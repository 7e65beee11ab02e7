/*
 * Reads and writes rows of tbl_assetvouchers for the current company through MSDataTier, building
 * each statement as a concatenated SQL string. Each write method first runs an existence query for
 * a clashing bill number, then runs the insert or update and reports the outcome through
 * DisplayMessage. A failure message carries a detail string that packs the program name, an
 * operation letter, the step code held in uni and the data tier's error text. The caller passes an
 * AssetVouchers object cast from object, and whether its primary key is zero decides what
 * SelectData returns.
 */
using System.Data;
using FieldNames;
using DAL;

namespace MsSqlDb
{
	public class MstAssetVoucher : FamsData
	{
		/// <summary>
		/// A single data tier instance serves every call on this object, and its Err field receives
		/// each call's error output.
		/// </summary>
		private MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Set before each query so the failure detail string names the step that failed, for
        /// example "0702" for the insert.
        /// </summary>
        private string uni = "";
		public MstAssetVoucher() { }

		public override DataTable SelectData(object o)
		{
            AssetVouchers asstvoucher = (AssetVouchers)o;

            string mstrsql = "";

            // A zero key means no voucher is chosen, so the query lists every voucher of the given
            // asset detail and looks up each vendor's name with a correlated subquery.
            if (asstvoucher.AssetVoucher_Pid == 0)
            {
                //--- populate combo
                uni = "0706";
                mstrsql = "SELECT t.*,(select assetvouchervendorname from tbl_assetvouchervendor v where v.assetvouchervendor_pid = t.vouchervendor_fid) as vouchervendorname FROM tbl_assetvouchers t where assetdetail_fid = " + asstvoucher.AssetDetail_fid + " and company_fid = " + Users.CompanyId;
            }
            else
            {
                uni = "0707";
                mstrsql = "select * from tbl_assetvouchers where assetvoucher_pid = " + asstvoucher.AssetVoucher_Pid + " and company_fid = " + Users.CompanyId;
            }

            //--- execute select statement
            return dtr.ExecuteDataTable(mstrsql, out dtr.Err);
		}

        public override int InsertData(object o)
        {
            AssetVouchers asseVoucher = (AssetVouchers)o;

            string vDate = "";
            // An empty date becomes the unquoted SQL keyword null; any other value is converted by
            // MSDataTier.yymmdd and wrapped in quotes. Only "" is tested, so a null date goes to
            // the converter.
            if (asseVoucher.VoucherDate == "")
            {
                vDate = "null";
            }
            else
            {
                vDate = "'" + MSDataTier.yymmdd(asseVoucher.VoucherDate) + "'";
            }

            string poDate = "";
            if (asseVoucher.PoDate == "")
            {
                poDate = "null";
            }
            else
            {
                poDate = "'" + MSDataTier.yymmdd(asseVoucher.PoDate) + "'";
            }

            string bDate = "";
            if (asseVoucher.VoucherBillDate == "")
            {
                bDate = "null";
            }
            else
            {
                bDate = "'" + MSDataTier.yymmdd(asseVoucher.VoucherBillDate) + "'";
            }

            uni = "0701";
            // Bill numbers must be unique within the company, so a match found here stops the
            // insert and returns 0 without writing anything.
            string mSQL = "select * from tbl_assetvouchers where voucherbillno = '" + asseVoucher.VoucherBillNo + "' and company_fid = " + Users.CompanyId + ";";
            if (dtr.checkloginexist(mSQL, out dtr.Err))
            {
                DisplayMessage.ShowMessage(1, "Asset voucher with same bill no. already exists.", dtr.Err);
                return 0;
            }

            uni = "0702";
            mSQL = "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid,cin, company_fid) " +
                   "values(" + vDate + ", '" + asseVoucher.PoNo + "', " + poDate + ", " + asseVoucher.VoucherVendor_Fid + ",'" + asseVoucher.VoucherBillNo + "', " +
                   bDate + ", " + asseVoucher.VoucherAmount + ", '" + asseVoucher.VoucherParticulars + "', '" + asseVoucher.VoucherRemarks + "', " +
                   asseVoucher.AssetDetail_fid + ", '" + asseVoucher.CIN + "'," + Users.CompanyId + ")";
            int ret = dtr.UpdateDB(mSQL, out dtr.Err);
            // Only a positive result from UpdateDB counts as success, and the method returns that
            // same value to the caller.
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset voucher was successfully created.", dtr.Err);
            }
            else
			{
			    // The detail string is "M", then the program name, then the operation letter I,
			    // then uni, then the error text, so a failed insert reads like "M" + name +
			    // "I0702" + error.
			    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "I" + uni + dtr.Err);
			}
            return ret;
        }

        public override int UpdateData(object o)
        {
            AssetVouchers assetVoucher = (AssetVouchers)o;

            string vDate = "";
            if (assetVoucher.VoucherDate == "")
            {
                vDate = "null";
            }
            else
            {
                vDate = "'" + MSDataTier.yymmdd(assetVoucher.VoucherDate) + "'";
            }

            string poDate = "";
            if (assetVoucher.PoDate == "")
            {
                poDate = "null";
            }
            else
            {
                poDate = "'" + MSDataTier.yymmdd(assetVoucher.PoDate) + "'";
            }

            string bDate = "";
            if (assetVoucher.VoucherBillDate == "")
            {
                bDate = "null";
            }
            else
            {
                bDate = "'" + MSDataTier.yymmdd(assetVoucher.VoucherBillDate) + "'";
            }

            //--- Check for same voucher bill no.
            uni = "0703";
            // Leaving out the voucher's own key lets an update keep its current bill number while
            // still rejecting one used by another voucher.
            string mSQL = "select * from tbl_assetvouchers where assetvoucher_pid <> " + assetVoucher.AssetVoucher_Pid + " and voucherbillno = '" + assetVoucher.VoucherBillNo + "' and company_fid = " + Users.CompanyId + ";";
            if (dtr.checkloginexist(mSQL, out dtr.Err))
            {
                DisplayMessage.ShowMessage(1, "Asset voucher with same bill no. already exists.", dtr.Err);
                return 0;
            }

            uni = "0704";
            // Every editable column is rewritten from the object, and the row is matched by key
            // alone; company_fid is neither changed nor tested here.
            mSQL = "update tbl_assetvouchers set voucherdate = " + vDate + ",  PONo = '" + assetVoucher.PoNo + "', PODate = " + poDate + 
                   ", vouchervendor_fid = " + assetVoucher.VoucherVendor_Fid + ", voucherbillno = '" + assetVoucher.VoucherBillNo + "', " +
                   "voucherbilldate = " + bDate + ", " +
                   "voucheramount = " + assetVoucher.VoucherAmount + ", voucherparticulars = '" + assetVoucher.VoucherParticulars + "', " +
                   "voucherremarks = '" + assetVoucher.VoucherRemarks + "', assetdetail_fid = " + assetVoucher.AssetDetail_fid +
                  ", cin = '" + assetVoucher.CIN + "' where assetvoucher_pid = " + assetVoucher.AssetVoucher_Pid;
            int ret = dtr.UpdateDB(mSQL, out dtr.Err);
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Assest voucher was successfully updated.", dtr.Err);
            }
            else
			{
			    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "U" + uni + dtr.Err);
			}
            return ret;
        }

        public override int DeleteData(object o)
        {
            AssetVouchers aVoucher = (AssetVouchers)o;

            uni = "0705";
            //--- delete data
            string mSQL = "delete from tbl_assetvouchers where assetvoucher_pid=" + aVoucher.AssetVoucher_Pid;
            int ret = dtr.UpdateDB(mSQL, out dtr.Err);
            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset voucher was successfully deleted.", dtr.Err);
            }
            else
			{
			    DisplayMessage.ShowMessage(0,"There was an error while processing the request.","M" + Users.GPName + "D" + uni + dtr.Err);
			}
            return ret;
        }
	}
}
