/*
 * Creates, updates, deletes and lists asset vouchers in MySQL's tbl_assetvouchers through a
 * DataTier. It does this by concatenating values into SQL text. Three date fields become the
 * literal null when empty, or a quoted value from DataTier.yymmdd otherwise. Text fields go
 * through C.EscapeBackslash, and rows are scoped by Users.CompanyId. Each write shows a success or
 * error message and returns UpdateDB's count. SelectData lists the vouchers of one asset detail,
 * or fetches one voucher by id.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySql.Data.MySqlClient;
using DAL;
using Conversion;
namespace MySqlDb
{
    public class MstAssetVoucher : FamsData
    {
        /// <summary>
        /// A single DataTier serves all calls on this instance, and each call overwrites dtr.Err.
        /// </summary>
        private DataTier dtr = new DataTier();
        /// <summary>
        /// Holds the code that is appended to the error detail on failure. Only its last assigned
        /// value is ever read.
        /// </summary>
        private string uni = "";
        public override int InsertData(object o)
        {
            FieldNames.AssetVouchers AssetVou = (FieldNames.AssetVouchers)o;
            String sampleDate = "";
            // An empty VoucherDate becomes the unquoted SQL keyword null. A non-empty one becomes
            // '<yymmdd result>'. PoDate and VoucherBillDate below follow the same rule.
            if (AssetVou.VoucherDate == "")
            {
                sampleDate = "null";
            }
            else
            {
                sampleDate = "'" + DataTier.yymmdd(AssetVou.VoucherDate) + "'";
            }
            String SampleDateDt = "";
            if (AssetVou.PoDate == "")
            {
                SampleDateDt = "null";
            }
            else
            {
                SampleDateDt = "'" + DataTier.yymmdd(AssetVou.PoDate) + "'";
            }
            String sampleBillDate = "";
            if (AssetVou.VoucherBillDate == "")
            {
                sampleBillDate = "null";
            }
            else
            {
                sampleBillDate = "'" + DataTier.yymmdd(AssetVou.VoucherBillDate) + "'";
            }
            uni = "0701";
            uni = "0702";
            string st = "";
            // In MySQL, FOREIGN_KEY_CHECKS=0 turns off foreign key enforcement for the session.
            // That lets the insert go through even if vouchervendor_fid or assetdetail_fid has no
            // matching parent row. The trailing statement turns enforcement back on, and all three
            // run as one batch.
            st = " SET FOREIGN_KEY_CHECKS=0;";
            // Numeric fields such as VoucherAmount, VoucherVendor_Fid and AssetDetail_fid are
            // written unquoted, and company_fid always comes from Users.CompanyId rather than from
            // the voucher object.
            st = st + " insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid,cin, company_fid,voucherno) values(" + sampleDate + ", '" + C.EscapeBackslash(AssetVou.PoNo) + "', " + SampleDateDt + ", " + AssetVou.VoucherVendor_Fid + ",'" + C.EscapeBackslash(AssetVou.VoucherBillNo) + "', " + sampleBillDate + ", " + AssetVou.VoucherAmount + ", '" + C.EscapeBackslash(AssetVou.VoucherParticulars) + "', '" + C.EscapeBackslash(AssetVou.VoucherRemarks) + "', " + AssetVou.AssetDetail_fid + ", '" + C.EscapeBackslash(AssetVou.CIN) + "'," + Users.CompanyId + ",'"+C.EscapeBackslash(AssetVou.VoucherNo)+"');";
            st = st + " SET FOREIGN_KEY_CHECKS=1;";
            int i = dtr.UpdateDB(st, out dtr.Err);

            // Any count above zero is reported as success. A count of zero or less shows the
            // generic error, tagged with "I" and the code in uni.
            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset voucher was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.","M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return i;
        }
        public override int UpdateData(object o)
        {
            FieldNames.AssetVouchers AssetVou = (FieldNames.AssetVouchers)o;
            String sampleDate = "";
            // Date handling repeats InsertData's rule, so clearing a date on the form stores NULL
            // in that column.
            if (AssetVou.VoucherDate == "")
            {
                sampleDate = "null";
            }
            else
            {
                sampleDate = "'" + DataTier.yymmdd(AssetVou.VoucherDate) + "'";
            }
            String SampleDateDt = "";
            if (AssetVou.PoDate == "")
            {
                SampleDateDt = "null";
            }
            else
            {
                SampleDateDt = "'" + DataTier.yymmdd(AssetVou.PoDate) + "'";
            }
            String sampleBillDate = "";
            if (AssetVou.VoucherBillDate == "")
            {
                sampleBillDate = "null";
            }
            else
            {
                sampleBillDate = "'" + DataTier.yymmdd(AssetVou.VoucherBillDate) + "'";
            }
            uni = "0703";
            uni = "0704";
            // The WHERE clause matches both the voucher id and the current company, so an id
            // belonging to another company updates nothing and falls into the error branch.
            string st = "update tbl_assetvouchers set voucherdate = " + sampleDate + ",  PONo = '" + C.EscapeBackslash(AssetVou.PoNo) + "', PODate = " + SampleDateDt + ", voucherbilldate = " + sampleBillDate + ", vouchervendor_fid = " + AssetVou.VoucherVendor_Fid + ", voucherbillno = '" + C.EscapeBackslash(AssetVou.VoucherBillNo) + "', voucheramount = " + AssetVou.VoucherAmount + ", voucherparticulars = '" + C.EscapeBackslash(AssetVou.VoucherParticulars) + "', voucherremarks = '" + C.EscapeBackslash(AssetVou.VoucherRemarks) + "', assetdetail_fid = " + AssetVou.AssetDetail_fid + ", cin = '" + C.EscapeBackslash(AssetVou.CIN) + "',voucherno='"+C.EscapeBackslash(AssetVou.VoucherNo)+"' where assetvoucher_pid = " + AssetVou.AssetVoucher_Pid + " and company_fid = " + Users.CompanyId;
            int i = dtr.UpdateDB(st, out dtr.Err);

            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Assest voucher was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return i;
        }
        public override int DeleteData(object o)
        {
            FieldNames.AssetVouchers AssetVou = (FieldNames.AssetVouchers)o;
            uni = "0705";
            // The delete matches on assetvoucher_pid alone, without the company filter that
            // UpdateData and SelectData use.
            string st0 = "delete from tbl_assetvouchers where assetvoucher_pid=" + AssetVou.AssetVoucher_Pid;
            int i = dtr.UpdateDB(st0, out dtr.Err);

            if (i > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset voucher was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return i;
        }
        public override DataTable SelectData(object o)
        {
            FieldNames.AssetVouchers AssetVou = (FieldNames.AssetVouchers)o;
            string selectStatement = "";
            // An id of 0 means the caller wants every voucher for AssetDetail_fid in the current
            // company. Otherwise only that one voucher is fetched.
            if (AssetVou.AssetVoucher_Pid == 0)
            {
                uni = "0706";
                // The subquery adds vouchervendorname from tbl_assetvouchervendor. It is NULL when
                // vouchervendor_fid matches no vendor.
                selectStatement = "SELECT t.*,(select assetvouchervendorname from tbl_assetvouchervendor v where v.assetvouchervendor_pid = t.vouchervendor_fid) as vouchervendorname FROM tbl_assetvouchers t where assetdetail_fid = " + AssetVou.AssetDetail_fid + " and company_fid = "+Users.CompanyId;
            }
            else
            {
                uni = "0707";
                selectStatement = "select * from tbl_assetvouchers where assetvoucher_pid = " + AssetVou.AssetVoucher_Pid + " and company_fid = "+Users.CompanyId;
            }
            DataTable dt = null;
            dt = dtr.ExecuteDataTable(selectStatement, out dtr.Err);
            return dt;
        }
    }
}
