using System;
using System.Web;
using System.Collections;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;

namespace MySqlDb
{
    public class MstAssetVoucherVendor : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";

        private static string Esc(object v)
        {
            return v == null ? "" : v.ToString().Replace("\\", "\\\\");
        }

        #region INSERT
        public override int InsertData(object o)
        {
            FieldNames.AssetVoucherVendor  obj = (FieldNames.AssetVoucherVendor)o;
            uni = "0721";
            string sql1 = "select * from tbl_assetvouchervendor where assetvouchervendorname = '" + Esc(obj.AssetVoucherVendorName) + "' and assetvouchervendor_pid<>" + obj.AssetVoucherVendor_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sql1, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Vendor with same name already exists.", dtr.Err);  return 0;
            }
             
            uni = "0722";
           string sql = "insert into tbl_assetvouchervendor(assetvouchervendorname,assetvouchervendorcode,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website,panno,servicetaxno,vattinno,exciseno,gstno) values('" + Esc(obj.AssetVoucherVendorName) + "','" + Esc(obj.AssetVoucherVendorCode) + "'," + Users.CompanyId + ",'" + Esc(obj.Address) + "','" + Esc(obj.City) + "','" + Esc(obj.Pincode) + "','" + Esc(obj.State) + "','" + Esc(obj.Country) + "','" + Esc(obj.Fax) + "','" + Esc(obj.ContactNo1) + "','" + Esc(obj.ContactNo2) + "','" + Esc(obj.MobileNo) + "','" + Esc(obj.Email) + "','" + Esc(obj.WebSite) + "','" + Esc(obj.AssetVoucherVendorPanNo) + "','" + Esc(obj.AssetVoucherVendorServiceTaxNo) + "','" + Esc(obj.AssetVoucherVendorVatTinNo) + "','" + Esc(obj.AssetVoucherVendorExsiseNo) + "','" + Esc(obj.AssetVoucherVendorGSTNo) + "')";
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
            string sql1 = "select * from tbl_assetvouchervendor where assetvouchervendorname = '" + Esc(obj.AssetVoucherVendorName) + "' and assetvouchervendor_pid <>" + obj.AssetVoucherVendor_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sql1, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Vendor with same name already exists.", dtr.Err); return 0;
            }
           
            uni = "0724";
            string sql = "update tbl_assetvouchervendor set assetvouchervendorname = '" + Esc(obj.AssetVoucherVendorName) + "',assetvouchervendorcode = '" + Esc(obj.AssetVoucherVendorCode) + "',address = '" + Esc(obj.Address) + "',contactno1 = '" + Esc(obj.ContactNo1) + "',contactno2 = '" + Esc(obj.ContactNo2) + "',mobileno = '" + Esc(obj.MobileNo) + "',email = '" + Esc(obj.Email) + "',website = '" + Esc(obj.WebSite) + "',city = '" + Esc(obj.City) + "',pincode = '" + Esc(obj.Pincode) + "',state = '" + Esc(obj.State) + "',country = '" + Esc(obj.Country) + "',fax = '" + Esc(obj.Fax) + "',panno='" + Esc(obj.AssetVoucherVendorPanNo) + "',servicetaxno='" + Esc(obj.AssetVoucherVendorServiceTaxNo) + "', vattinno='" + Esc(obj.AssetVoucherVendorVatTinNo) + "',exciseno='" + Esc(obj.AssetVoucherVendorExsiseNo) + "',gstno='" + Esc(obj.AssetVoucherVendorGSTNo) + "' where assetvouchervendor_pid = '" + Esc(obj.AssetVoucherVendor_Pid) + "'";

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
            Hashtable ht= (Hashtable)o;
            string ids = IdList(Conversion.C.Str(ht["AssetVoucherVendor_Pid"]));
            string sql1 = "SELECT assetvendor_fid as vendorId FROM tbl_assetdetails where assetvendor_fid in (" + ids + ")";
            sql1 = sql1 + " union";
            sql1 = sql1 + " SELECT t.vouchervendor_fid as vendorId FROM tbl_assetvouchers t where vouchervendor_fid in (" + ids + ")";
            if (dtr.checkloginexist(sql1, out dtr.Err) == true)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete vendor, it is in use.", dtr.Err); return 0;
            }
           
            uni = "0726";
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
