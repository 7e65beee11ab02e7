/*
 * Creates, updates, deletes and lists vendors in tbl_assetvouchervendor for the current company
 * through DAL.DataTier. Insert and update first reject a name already used by another vendor of
 * the company. Delete first rejects vendors that are referenced by asset details or asset
 * vouchers. Each write reports its result through DisplayMessage and returns the count from
 * UpdateDB.
 */
using System;
using System.Web;
using System.Collections;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using Conversion;

namespace MySqlDb
{
    public class MstAssetVoucherVendor : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Set to a different value before each step and placed in the failure text, so that text
        /// shows which step ran last.
        /// </summary>
        string uni = "";

        #region INSERT
        public override int InsertData(object o)
        {
            FieldNames.AssetVoucherVendor  obj = (FieldNames.AssetVoucherVendor)o;
            uni = "0721";
            // The name check excludes the vendor's own id and is limited to the current company. A
            // true result from checkloginexist is taken as a clash and stops the insert with 0.
            string sql1 = "select * from tbl_assetvouchervendor where assetvouchervendorname = '" + C.EscapeBackslash(obj.AssetVoucherVendorName) + "' and assetvouchervendor_pid<>" + obj.AssetVoucherVendor_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sql1, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Vendor with same name already exists.", dtr.Err);  return 0;
            }
             
            uni = "0722";
           // The column order in the insert must match the value list. company_fid comes from the
           // logged-in user, not from obj.
           string sql = "insert into tbl_assetvouchervendor(assetvouchervendorname,assetvouchervendorcode,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website,panno,servicetaxno,vattinno,exciseno,gstno) values('" + C.EscapeBackslash(obj.AssetVoucherVendorName) + "','" + C.EscapeBackslash(obj.AssetVoucherVendorCode) + "'," + Users.CompanyId + ",'" + C.EscapeBackslash(obj.Address) + "','" + C.EscapeBackslash(obj.City) + "','" + C.EscapeBackslash(obj.Pincode) + "','" + C.EscapeBackslash(obj.State) + "','" + C.EscapeBackslash(obj.Country) + "','" + C.EscapeBackslash(obj.Fax) + "','" + C.EscapeBackslash(obj.ContactNo1) + "','" + C.EscapeBackslash(obj.ContactNo2) + "','" + C.EscapeBackslash(obj.MobileNo) + "','" + C.EscapeBackslash(obj.Email) + "','" + C.EscapeBackslash(obj.WebSite) + "','" + C.EscapeBackslash(obj.AssetVoucherVendorPanNo) + "','" + C.EscapeBackslash(obj.AssetVoucherVendorServiceTaxNo) + "','" + C.EscapeBackslash(obj.AssetVoucherVendorVatTinNo) + "','" + C.EscapeBackslash(obj.AssetVoucherVendorExsiseNo) + "','" + C.EscapeBackslash(obj.AssetVoucherVendorGSTNo) + "')";
            int temp = dtr.UpdateDB(sql,out dtr.Err);
            if (temp > 0)
            {
                DisplayMessage.ShowMessage(1, "Vendor was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }

            return temp;
        }
        #endregion

        #region UPDATE
        public override int UpdateData(object o)
        {
            FieldNames.AssetVoucherVendor obj = (FieldNames.AssetVoucherVendor)o;
            uni = "0723";
            // This is the same check as in InsertData. Excluding the vendor's own id lets a vendor
            // keep its present name.
            string sql1 = "select * from tbl_assetvouchervendor where assetvouchervendorname = '" + C.EscapeBackslash(obj.AssetVoucherVendorName) + "' and assetvouchervendor_pid <>" + obj.AssetVoucherVendor_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sql1, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Vendor with same name already exists.", dtr.Err); return 0;
            }
           
            uni = "0724";
            string sql = "update tbl_assetvouchervendor set assetvouchervendorname = '" + C.EscapeBackslash(obj.AssetVoucherVendorName) + "',assetvouchervendorcode = '" + C.EscapeBackslash(obj.AssetVoucherVendorCode) + "',address = '" + C.EscapeBackslash(obj.Address) + "',contactno1 = '" + C.EscapeBackslash(obj.ContactNo1) + "',contactno2 = '" + C.EscapeBackslash(obj.ContactNo2) + "',mobileno = '" + C.EscapeBackslash(obj.MobileNo) + "',email = '" + C.EscapeBackslash(obj.Email) + "',website = '" + C.EscapeBackslash(obj.WebSite) + "',city = '" + C.EscapeBackslash(obj.City) + "',pincode = '" + C.EscapeBackslash(obj.Pincode) + "',state = '" + C.EscapeBackslash(obj.State) + "',country = '" + C.EscapeBackslash(obj.Country) + "',fax = '" + C.EscapeBackslash(obj.Fax) + "',panno='" + C.EscapeBackslash(obj.AssetVoucherVendorPanNo) + "',servicetaxno='" + C.EscapeBackslash(obj.AssetVoucherVendorServiceTaxNo) + "', vattinno='" + C.EscapeBackslash(obj.AssetVoucherVendorVatTinNo) + "',exciseno='" + C.EscapeBackslash(obj.AssetVoucherVendorExsiseNo) + "',gstno='" + C.EscapeBackslash(obj.AssetVoucherVendorGSTNo) + "' where assetvouchervendor_pid = '" + C.EscapeBackslash(obj.AssetVoucherVendor_Pid) + "'";

            int temp = dtr.UpdateDB(sql, out dtr.Err);
            if (temp > 0)
            {
                DisplayMessage.ShowMessage(1, "Vendor was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }

            return temp;
        }
        #endregion

        #region DELETE
        public override int DeleteData(object o)
        {
            uni = "0725";
            // The hashtable's AssetVoucherVendor_Pid entry may hold several ids separated by
            // commas. IdList turns each one into a number before it enters the SQL.
            Hashtable ht= (Hashtable)o;
            string ids = IdList(Conversion.C.Str(ht["AssetVoucherVendor_Pid"]));
            // The union of both lookups finds any use. If even one listed id is in use, none of
            // the listed vendors is deleted.
            string sql1 = "SELECT assetvendor_fid as vendorId FROM tbl_assetdetails where assetvendor_fid in (" + ids + ")";
            sql1 = sql1 + " union";
            sql1 = sql1 + " SELECT t.vouchervendor_fid as vendorId FROM tbl_assetvouchers t where vouchervendor_fid in (" + ids + ")";
            if (dtr.checkloginexist(sql1, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete vendor, it is in use.", dtr.Err); return 0;
            }
           
            uni = "0726";
            // All listed vendors are removed in one statement, so UpdateDB's count can exceed 1.
            string sql = "delete from tbl_assetvouchervendor where assetvouchervendor_pid in (" + ids + ")";

            int temp = dtr.UpdateDB(sql, out dtr.Err);
            if (temp > 0)
            {
                DisplayMessage.ShowMessage(1, "Vendor was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }

            return temp;
        }

        /// <summary>
        /// Each comma part is trimmed and turned into a number, so " 3,8 " becomes "3,8".
        /// </summary>
        private static string IdList(string ids)
        {
            string[] parts = Conversion.C.Str(ids).Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = Conversion.C.Int(parts[i].Trim()).ToString();
            return string.Join(",", parts);
        }
        #endregion

        #region SELECT
        public override DataTable SelectData(Object o)
        {
            FieldNames.AssetVoucherVendor obj = (FieldNames.AssetVoucherVendor)o;
            string sql = "";

            // An id of 0 asks for every vendor of the company, sorted by name. Any other id loads
            // just that vendor.
            if (obj.AssetVoucherVendor_Pid == 0)
            {
                uni = "0727";
                sql = "select * from tbl_assetvouchervendor where company_fid=" + Users.CompanyId + " order by assetvouchervendorname";
            }
            else
            {
                uni = "0728";
                sql = "select * from tbl_assetvouchervendor where assetvouchervendor_pid = '" + obj.AssetVoucherVendor_Pid + "'";
            }
            DataTable dt = dtr.ExecuteDataTable(sql, out dtr.Err);

            return dt;
        }
        #endregion
    }
}
