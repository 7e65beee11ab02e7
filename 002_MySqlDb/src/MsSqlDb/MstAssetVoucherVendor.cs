/*
 * Creates, updates, deletes and lists voucher vendors with SQL Server SQL through one
 * DAL.MSDataTier instance. Insert and update first look for another vendor with the same name in
 * the current company. If dtr.checkloginexist reports a match, they show a warning and return 0
 * without writing. Delete likewise refuses while any asset voucher references the vendor. Writes
 * report through DisplayMessage and return what UpdateDB returns, with uni holding the code of the
 * current step for the error detail.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;

namespace MsSqlDb
{
    public class MstAssetVoucherVendor : FamsData
    {
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Code of the current step, appended after Users.GPName and the operation letter in error
        /// details.
        /// </summary>
        string uni = "";

        public MstAssetVoucherVendor()
        { 
        }

        public override int InsertData(Object o)
        {
            FieldNames.AssetVoucherVendor s = (FieldNames.AssetVoucherVendor)o;
            uni = "0721";
            // The pid exclusion keeps a record from counting as its own duplicate, and names are
            // compared only within Users.CompanyId.
            string ins = "select * from tbl_assetvouchervendor where assetvouchervendorname = '" + s.AssetVoucherVendorName + "' and assetvouchervendor_pid<>" + s.AssetVoucherVendor_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(ins, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Vendor with same name already exists.",dtr.Err);
                return 0;
            }
            uni = "0722";
            // The new row is tied to the current company; its id is not read back, and only the
            // UpdateDB result is returned.
            ins = "insert into tbl_assetvouchervendor(assetvouchervendorname,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website) values('" + s.AssetVoucherVendorName + "'," + Users.CompanyId + ",'" + s.Address + "','" + s.City + "','" + s.Pincode + "','" + s.State + "','" + s.Country + "','" + s.Fax + "','" + s.ContactNo1 + "','" + s.ContactNo2 + "','" + s.MobileNo + "','" + s.Email + "','" + s.WebSite + "')";
            int i = dtr.UpdateDB(ins, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Vendor was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return i;
        }

        public override int UpdateData(Object o)
        {
            FieldNames.AssetVoucherVendor s = (FieldNames.AssetVoucherVendor)o;
            uni = "0723";
            string upd = "select * from tbl_assetvouchervendor where assetvouchervendorname = '" + s.AssetVoucherVendorName + "' and assetvouchervendor_pid <>" + s.AssetVoucherVendor_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(upd, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Vendor with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0724";
            // Every text column is rewritten from the object, so unchanged properties must still
            // carry their current values; company_fid is not touched and the row is matched by pid
            // alone.
            upd = "update tbl_assetvouchervendor set assetvouchervendorname = '" + s.AssetVoucherVendorName + "',address = '" + s.Address + "',contactno1 = '" + s.ContactNo1 + "',contactno2 = '" + s.ContactNo2 + "',mobileno = '" + s.MobileNo + "',email = '" + s.Email + "',website = '" + s.WebSite + "',city = '" + s.City + "',pincode = '" + s.Pincode + "',state = '" + s.State + "',country = '" + s.Country + "',fax = '" + s.Fax + "' where assetvouchervendor_pid = " + s.AssetVoucherVendor_Pid;
            int i = dtr.UpdateDB(upd, out dtr.Err);
            if (i > 0)
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Vendor was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            } 
            return i; 
        }

        public override int DeleteData(Object o)
        {
            uni = "0725";
            FieldNames.AssetVoucherVendor s = (FieldNames.AssetVoucherVendor)o;
            // Any row in tbl_assetvouchers that points at this vendor blocks the delete, and 0 is
            // returned without touching the vendor table.
            string ins = "SELECT t.vouchervendor_fid FROM tbl_assetvouchers t where vouchervendor_fid ="+s.AssetVoucherVendor_Pid;
            if (dtr.checkloginexist(ins, out dtr.Err))
            {
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Warning, "Cannot delete vendor, it is in use.", dtr.Err);
                return 0;
            }
            uni = "0726";
            ins = "delete from tbl_assetvouchervendor where assetvouchervendor_pid = " + s.AssetVoucherVendor_Pid;
            int i = dtr.UpdateDB(ins, out dtr.Err);
            if (i > 0)
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Success, "Vendor was successfully deleted.", dtr.Err);
            else
                DisplayMessage.ShowMessage(DisplayMessage.msgType.Error, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            return i;
        }

        public override DataTable SelectData(Object o)
        {
            FieldNames.AssetVoucherVendor s = (FieldNames.AssetVoucherVendor)o;
            string sel = "";
            // A pid of 0 means list mode, returning all vendors of the current company sorted by
            // name; any other pid fetches that single row without a company filter.
            if (s.AssetVoucherVendor_Pid == 0)
            {
                uni = "0727";
                sel = "select * from tbl_assetvouchervendor where company_fid=" + Users.CompanyId + " order by assetvouchervendorname";
            }
            else
            {
                uni = "0728";
                sel = "select * from tbl_assetvouchervendor where assetvouchervendor_pid = " + s.AssetVoucherVendor_Pid;
            }
            return dtr.ExecuteDataTable(sel, out dtr.Err);
        }
    }

}
