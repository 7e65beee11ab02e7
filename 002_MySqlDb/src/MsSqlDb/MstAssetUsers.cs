/*
 * Creates, updates, deletes and lists asset users in tbl_assetusers, with names kept unique within
 * the company from Users.CompanyId. Insert and update first look for another row with the same
 * name in that company and stop with message kind 2 if they find one. Delete is blocked while any
 * row in tbl_assetdetails references the user through assetuser_fid. Text fields pass through
 * SqlText before they are placed in quoted SQL values. Each write runs once through dtr.UpdateDB,
 * reports through DisplayMessage and returns the row count. Select returns either the whole
 * company list or one row.
 */
#region NameSpace

using System;
using System.Data;
using FieldNames;

#endregion
namespace MsSqlDb
{
    #region MstAssetUsers
    /// <summary>
    /// Summary description for MstAssetUsers
    /// </summary>
    public class MstAssetUsers : FamsData
    {

        #region "Insert Data"
        public override int InsertData(object o)
        {
            FieldNames.AssetUsers  asset_users = (FieldNames.AssetUsers)o;

            uni = "0681";
            // Name uniqueness is checked only inside the current company, so the same name may
            // exist under another company_fid.
            string checkSql = "select * from tbl_assetusers where assetusername = '" + SqlText(asset_users.AssetUserName) + "' and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(checkSql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset user with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0682";
            // company_fid comes from the session in Users.CompanyId, not from the object, so a new
            // user always belongs to the current company.
            string sql = "insert into tbl_assetusers(assetusername,company_fid,address,city,pincode,state,country,fax,contactno1,contactno2,mobileno,email) values('" + SqlText(asset_users.AssetUserName) + "'," + Users.CompanyId + ",'" + SqlText(asset_users.Address) + "','" + SqlText(asset_users.City) + "','" + SqlText(asset_users.Pincode) + "','" + SqlText(asset_users.State) + "','" + SqlText(asset_users.Country) + "','" + SqlText(asset_users.Fax) + "','" + SqlText(asset_users.ContactNo1) + "','" + SqlText(asset_users.ContactNo2) + "','" + SqlText(asset_users.MobileNo) + "','" + SqlText(asset_users.Email) + "')";
            int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset user was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return t;
        }
        #endregion

        #region "Delete Data"
        public override int DeleteData(object o)
        {
            FieldNames.AssetUsers asset_users = (FieldNames.AssetUsers)o;
            uni = "0683";
            // Any row in tbl_assetdetails that references this user blocks the delete, which
            // returns 0 before the delete statement is built.
            string checkSql = "SELECT assetuser_fid FROM tbl_assetdetails where assetuser_fid =" + asset_users.AssetUser_Pid;
            if (dtr.checkloginexist(checkSql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete asset user, it is in use.", dtr.Err);
                return 0;
            }

            uni = "0684";
            string sql = "delete from tbl_assetusers where assetuser_pid = " + asset_users.AssetUser_Pid;
            int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset user was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return t;
        }
        #endregion

        #region "Update Data"
        public override int UpdateData(object o)
        {
            FieldNames.AssetUsers asset_users = (FieldNames.AssetUsers)o;
            uni = "0685";
            // The check excludes the row being edited through assetuser_pid, so saving a user
            // under their own unchanged name passes.
            string checkSql = "select * from tbl_assetusers where assetusername = '" + SqlText(asset_users.AssetUserName) + "' and assetuser_pid <> " + asset_users.AssetUser_Pid + " and company_fid=" + Users.CompanyId;
            if (dtr.checkloginexist(checkSql, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Asset user with same name already exists.", dtr.Err);
                return 0;
            }

            uni = "0686";
            // company_fid is not in the set list, so an update never moves a user to another
            // company.
            string sql = "update tbl_assetusers set assetusername = '" + SqlText(asset_users.AssetUserName) + "',address = '" + SqlText(asset_users.Address) + "',contactno1 = '" + SqlText(asset_users.ContactNo1) + "',contactno2 = '" + SqlText(asset_users.ContactNo2) + "',mobileno = '" + SqlText(asset_users.MobileNo) + "',email = '" + SqlText(asset_users.Email) + "',city = '" + SqlText(asset_users.City) + "',pincode = '" + SqlText(asset_users.Pincode) + "',state = '" + SqlText(asset_users.State) + "',country = '" + SqlText(asset_users.Country) + "',fax = '" + SqlText(asset_users.Fax) + "' where assetuser_pid = " + asset_users.AssetUser_Pid;

            int t = dtr.UpdateDB(sql, out dtr.Err);
            if (t > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset user was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return t;
        }
        #endregion

        #region "Select Data"
        public override DataTable SelectData(object o)
        {
            FieldNames.AssetUsers asset_users = (FieldNames.AssetUsers)o;
            string sql = "";
            // AssetUser_Pid 0 selects the whole company list ordered by name; any other value
            // selects that single row, filtered only by assetuser_pid.
            if (asset_users.AssetUser_Pid == 0)
            {
                uni = "0687";
                sql = "select * from tbl_assetusers where company_fid=" + Users.CompanyId + " order by assetusername";
            }
            else
            {
                uni = "0688";
                sql = "select * from tbl_assetusers where assetuser_pid = '" + asset_users.AssetUser_Pid + "'";
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the text can sit inside quotes: "O'Neil" becomes "O''Neil".
        /// Null stays null and becomes an empty string when concatenated.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        private string uni = "";
    }
    #endregion
}
