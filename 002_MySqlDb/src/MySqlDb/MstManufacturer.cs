/*
 * Creates, updates, deletes and lists the current company's manufacturer records in MySQL through
 * DataTier. Insert and update first query for another manufacturer of the same name in the company
 * and stop with a warning if the check reports one. Delete stops when any asset detail still
 * refers to the manufacturer. Each write shows a success or failure message; the failure detail is
 * built from M, the group name, an operation letter, the current uni value and the data tier
 * error.
 */
using System;
using System.Data;
using System.Collections;
using DAL;
using Conversion;

namespace MySqlDb
{
  public  class MstManufacturer:FamsData
    {
        DataTier dtr = new DataTier();
        /// <summary>
        /// uni is reassigned before each step, and the failure message uses whatever value it holds
        /// when that message is built.
        /// </summary>
        string uni = "";

        private static string Esc(string value)
        {
            // Doubles backslashes as well as single quotes, because MySQL string literals treat
            // the backslash as an escape character by default.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
        }

        public override int InsertData(Object manufacture)
        {
            FieldNames.Manufacturer Manufacturer = (FieldNames.Manufacturer)manufacture;
            uni = "0921";
            string sqlfield = "select * from tbl_manufacturer where manufacturername = '" + Esc(Manufacturer.ManufacturerName) + "' and company_fid=" + Users.CompanyId;
            // A duplicate name within the company shows message type 2 and returns 0 without
            // inserting.
            if (dtr.checkloginexist(sqlfield, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Manufacturer with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0922";
            string sqlCmd = "insert into tbl_manufacturer(manufacturername,manufacturercode,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,website)values('" + Esc(Manufacturer.ManufacturerName) + "','" + Esc(Manufacturer.ManufacturerCode) + "'," + Users.CompanyId + ",'" + Esc(Manufacturer.Address) + "','" + Esc(Manufacturer.City) + "','" + Esc(Manufacturer.Pincode) + "','" + Esc(Manufacturer.State) + "','" + Esc(Manufacturer.Country) + "','" + Esc(Manufacturer.Fax) + "','" + Esc(Manufacturer.ContactNo1) + "','" + Esc(Manufacturer.ContactNo2) + "','" + Esc(Manufacturer.MobileNo) + "','" + Esc(Manufacturer.Email) + "','" + Esc(Manufacturer.WebSite) + "')";
            int d = dtr.UpdateDB(sqlCmd, out dtr.Err);
            if (d > 0)
            {
                DisplayMessage.ShowMessage(1, "Manufacturer was successfully created.", Users.GPName + dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return d;
        }

        public override int DeleteData(Object manufacture1)
        {
            uni = "0923";
            Hashtable Manufacture1 = (Hashtable)manufacture1;
            // Manufacturer_Pid is placed inside in (...), so it may be one key or a
            // comma-separated list such as 3,7. The delete is refused if any asset detail uses any
            // of those keys; otherwise every listed manufacturer is deleted.
            string sqlfield = "SELECT manufacturer_fid FROM tbl_assetdetails where manufacturer_fid in (" + C.Str(Manufacture1["Manufacturer_Pid"]) + ")";
            if (dtr.checkloginexist(sqlfield, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete manufacturer, it is in use.", dtr.Err);
                return 0;
            }
            uni = "0924";
            string sqlCmd = "delete from tbl_manufacturer where manufacturer_pid in (" + C.Str(Manufacture1["Manufacturer_Pid"]) + ")";
            int d = dtr.UpdateDB(sqlCmd, out dtr.Err);
            if (d > 0)
            {
                DisplayMessage.ShowMessage(1, "Manufacturer was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return d;
        }

        public override int UpdateData(Object manufacture2)
        {
            FieldNames.Manufacturer Manufacturer = (FieldNames.Manufacturer)manufacture2;
            uni = "0925";
            // The duplicate check excludes this manufacturer's own key, so saving it with an
            // unchanged name is allowed.
            string sqlfield = "select * from tbl_manufacturer where manufacturername = '" + Esc(Manufacturer.ManufacturerName) + "' and manufacturer_pid <> " + Manufacturer.Manufacturer_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(sqlfield, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Manufacturer with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0926";
            // company_fid is not part of the update, so a manufacturer stays with the company it
            // was created under.
            string sqlCmd = "update tbl_manufacturer set manufacturername='" + Esc(Manufacturer.ManufacturerName) + "',manufacturercode='" + Esc(Manufacturer.ManufacturerCode) + "',address = '" + Esc(Manufacturer.Address) + "',contactno1 = '" + Esc(Manufacturer.ContactNo1) + "',contactno2 = '" + Esc(Manufacturer.ContactNo2) + "',mobileno = '" + Esc(Manufacturer.MobileNo) + "',email = '" + Esc(Manufacturer.Email) + "',website = '" + Esc(Manufacturer.WebSite) + "',city = '" + Esc(Manufacturer.City) + "',pincode = '" + Esc(Manufacturer.Pincode) + "',state = '" + Esc(Manufacturer.State) + "',country = '" + Esc(Manufacturer.Country) + "',fax = '" + Esc(Manufacturer.Fax) + "' where manufacturer_pid = " + Manufacturer.Manufacturer_Pid;
            int d = dtr.UpdateDB(sqlCmd, out dtr.Err);
            if (d > 0)
            {
                DisplayMessage.ShowMessage(1, "Manufacturer was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return d;
        }

        public override DataTable SelectData(Object o)
        {
            FieldNames.Manufacturer Manufacturer = (FieldNames.Manufacturer)o;
            string sqlCmd = "";
            // A key of 0 lists all manufacturers of the current company sorted by name. Any other
            // key selects that single row, without a company filter.
            if (Manufacturer.Manufacturer_Pid == 0)
            {
                uni = "0927";
                sqlCmd = "select * from tbl_manufacturer where company_fid=" + Users.CompanyId + " order by manufacturername";
            }
            else
            {
                uni = "0928";
                sqlCmd = "select * from tbl_manufacturer where manufacturer_pid = '" + Manufacturer.Manufacturer_Pid + "'";
            }
            return dtr.ExecuteDataTable(sqlCmd, out dtr.Err);
        }
    }
}
