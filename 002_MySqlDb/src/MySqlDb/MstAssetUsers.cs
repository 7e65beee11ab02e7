/*
 * Maintains asset-user rows in tbl_assetusers for the current company by building MySQL statements
 * as strings and running them through one shared DAL.DataTier. Insert and update first look for
 * another row with the same name in the same company and stop with a message if one is found.
 * Delete first checks tbl_assetdetails for references to the user. Before each statement runs, the
 * uni code is set, so the error detail shown on failure names the latest step reached. Each write
 * reports its outcome through DisplayMessage and returns 0 when it is refused.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Collections;

namespace MySqlDb
{
    public class MstAssetUsers : FamsData
    {
        /// <summary>
        /// One DataTier serves every method, and its Err field receives the error text of each
        /// call; that text is passed on to every message.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Step code for the statement about to run; it is appended to the failure detail after the
        /// mode letter I, D or U.
        /// </summary>
        private string uni = "";

        /// <summary>
        /// Converts any value to text and escapes it for use inside single-quoted SQL literals; a
        /// null value becomes an empty string, because Convert.ToString returns String.Empty for a
        /// null object.
        /// </summary>
        private static string Esc(object value)
        {
            return MySqlHelper.EscapeString(Convert.ToString(value));
        }

        public override int InsertData(object o)
        {
            FieldNames.AssetUsers fmAsseUj = (FieldNames.AssetUsers)o;

            uni = "0681";
            string strQry = "select * from tbl_assetusers where assetusername = '" + Esc(fmAsseUj.AssetUserName) + "' and company_fid=" + Users.CompanyId;
            // A true result means a row with this name already exists for the company, so the
            // insert is abandoned and 0 is returned.
            bool flag = dtr.checkloginexist(strQry, out dtr.Err);

            if (flag == true)
            {
                DisplayMessage.ShowMessage(2,"Asset user with same name already exists." , dtr.Err);
                return 0;
            }
            uni = "0682";
            strQry = "insert into tbl_assetusers(assetusername,assetusercode,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email,assetuserlocation_fid,assetuserdepartment_fid,userdesignation) values('" + Esc(fmAsseUj.AssetUserName) + "','" + Esc(fmAsseUj.AssetUserCode) + "'," + Users.CompanyId + ",'" + Esc(fmAsseUj.Address) + "','" + Esc(fmAsseUj.City) + "','" + Esc(fmAsseUj.Pincode) + "','" + Esc(fmAsseUj.State) + "','" + Esc(fmAsseUj.Country) + "','" + Esc(fmAsseUj.Fax) + "','" + Esc(fmAsseUj.ContactNo1) + "','" + Esc(fmAsseUj.ContactNo2) + "','" + Esc(fmAsseUj.MobileNo) + "','" + Esc(fmAsseUj.Email) + "'," + fmAsseUj.LocationFid + "," + fmAsseUj.DepartmentFid + ",'"+ Esc(fmAsseUj.Designation) +"')";
            // Appending the identity query lets one scalar call both insert the row and return its
            // new key, so a positive value also serves as the success test.
            strQry = strQry + ";select @@identity";

            int ReturnValue = Conversion.C.Int(dtr.GetExecuteScalar(strQry, out dtr.Err));

            if (ReturnValue > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset user was successfully created.", dtr.Err);
            }
            else
            {
                // The failure detail is built from M, the GPName, I, the step code and the error
                // text, so an insert failure carries I0682.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return ReturnValue;

        }

        public override int DeleteData(object o)
        {
            Hashtable ht = (Hashtable)o;

            uni = "0683";

            // The id is placed inside an IN list, so the hashtable value may hold several
            // comma-separated ids such as 3,7; any asset detail that references one of them blocks
            // the whole delete.
            string strQry = "SELECT assetuser_fid FROM tbl_assetdetails where assetuser_fid in (" + Conversion.C.Str(ht["AssetUser_Pid"]) + ")";
            bool flag = dtr.checkloginexist(strQry, out dtr.Err);
            if (flag == true)
            {
                DisplayMessage.ShowMessage(2, "Cannot delete asset user, it is in use.", dtr.Err);
                return 0;
            }

            uni = "0684";

            strQry = "delete from tbl_assetusers where assetuser_pid in (" + Conversion.C.Str(ht["AssetUser_Pid"]) + ")";
            // The result of UpdateDB is treated as the count of affected rows, and deleting zero
            // rows is reported as an error.
            int retval = dtr.UpdateDB(strQry, out dtr.Err);
            if (retval > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset user was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }

            return retval;
        }

        public override int UpdateData(object o)
        {
            FieldNames.AssetUsers fmAsseUj = (FieldNames.AssetUsers)o;

            uni = "0685";
            // Excluding the row's own id lets a user keep its current name, while a rename onto
            // another user's name is still blocked.
            string strQry = "select * from tbl_assetusers where assetusername = '" + Esc(fmAsseUj.AssetUserName) + "' and assetuser_pid <> " + fmAsseUj.AssetUser_Pid + " and company_fid=" + Users.CompanyId;
            bool flag = dtr.checkloginexist(strQry, out dtr.Err);

            if (flag == true)
            {
                DisplayMessage.ShowMessage(2, "Asset user with same name already exists.", dtr.Err);
                return 0;
            }
            uni = "0686";
            // Only rows of the current company match, so an id from another company updates
            // nothing and ends in the error branch.
            strQry = @"update tbl_assetusers set assetusername = '" + Esc(fmAsseUj.AssetUserName) + "',assetusercode = '" + Esc(fmAsseUj.AssetUserCode) + "'," +
                        "address = '" + Esc(fmAsseUj.Address) + "',contactno1 = '" + Esc(fmAsseUj.ContactNo1) + "',contactno2 = '" + Esc(fmAsseUj.ContactNo2) + "'," +
                        "mobileno = '" + Esc(fmAsseUj.MobileNo) + "',email = '" + Esc(fmAsseUj.Email) + "',city = '" + Esc(fmAsseUj.City) + "'," +
                        "pincode = '" + Esc(fmAsseUj.Pincode) + "',state = '" + Esc(fmAsseUj.State) + "',country = '" + Esc(fmAsseUj.Country) + "'," +
                        "fax = '" + Esc(fmAsseUj.Fax) + "',assetuserlocation_fid=" + fmAsseUj.LocationFid + ",assetuserdepartment_fid=" + fmAsseUj.DepartmentFid + ",userdesignation='" + Esc(fmAsseUj.Designation) + "' where assetuser_pid = " + fmAsseUj.AssetUser_Pid + " and company_fid=" + Users.CompanyId;

            int retval = dtr.UpdateDB(strQry, out dtr.Err);

            if (retval > 0)
            {
                DisplayMessage.ShowMessage(1,"Asset user was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return retval;
        }
       
        public override DataTable SelectData(object o)
        {
            FieldNames.AssetUsers fmAsseUj = (FieldNames.AssetUsers)o;
            String strQry = "";
            // An id of 0 lists every user of the company sorted by name; any other id fetches that
            // single row.
            if (fmAsseUj.AssetUser_Pid == 0)
            {
                uni = "0687";
                strQry = "select * from tbl_assetusers where company_fid=" + Users.CompanyId + " order by assetusername";
            }
            else
            {
                uni = "0688";
                strQry = "select * from tbl_assetusers where assetuser_pid = '" + fmAsseUj.AssetUser_Pid + "'";
            }

            // Unlike the write methods, no message is shown here; the table goes back as returned,
            // and any error text is left in dtr.Err.
            DataTable dt = dtr.ExecuteDataTable(strQry, out dtr.Err);

            return dt;
        }
    }
}
