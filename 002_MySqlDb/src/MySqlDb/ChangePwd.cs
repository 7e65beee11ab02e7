/*
 * Changes the signed-in user's password using a Hashtable with "old", "new" and "confirm" entries.
 * The checks run in order: the old value against the cached Users.Password, then new against
 * confirm, then a database lookup of the old password for Users.UserId. Any failed check shows a
 * message and returns -1. Only after all three pass is the row updated.
 */
using System;
using System.Collections;
using System.Linq;
using FAMS;
using System.Data;

namespace MySqlDb
{
    public class ChangePwd : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        private DataTable dt;
        private string uni = "";
        /// <summary>
        /// To update the password
        /// </summary>
        /// <param name="o">object is sent</param>
        /// <returns></returns>
        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;
            int sucess=-1;
            // Both sides are lowercased, so "Abc" matches a cached "abc".
            if(Conversion.C.Str(ht["old"]).ToLower()!=Users.Password.ToLower())
            {
                sucess = -1;
                DisplayMessage.ShowMessage(2, "Password  supplied is incorrect.", "");
                return sucess;
            }

            // uni records the last step passed and is appended to the error detail, so a failed
            // update shows how far the method got.
            uni = "0461";
            if (Conversion.C.Str(ht["new"]) != Conversion.C.Str(ht["confirm"]))
            {
                sucess = -1;
                DisplayMessage.ShowMessage(2, "The new password and confirm password do not match(case-sensitive).", "");
                return sucess;
            }
            uni = "0462";
            string strsql = "select username from tbl_usermaster where password='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Conversion.C.Str(ht["old"])) + "' and user_id_pk=" + Users.UserId;

            bool chklogin = dtr.checkloginexist(strsql, out strsql);
            if (!chklogin)
            {
                sucess = -1;
                DisplayMessage.ShowMessage(2, "The new password and confirm password do not match(case-sensitive).", "");
                return sucess;
            }
            uni = "0463";
            strsql = "update tbl_usermaster set password= '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(Conversion.C.Str(ht["new"])) + "' where user_id_pk = '" + Users.UserId + "'";
            sucess = dtr.UpdateDB(strsql, out strsql);
            // UpdateDB's count is returned unchanged; zero or less leaves the cached password as
            // it was.
            if (sucess > 0)
            {
                // Keeps the cached password in step, so the next change's first check compares
                // against the new value.
                Users.Password = Conversion.C.Str(ht["new"]);
                DisplayMessage.ShowMessage(1, "Your password has been successfully changed.", "");
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return sucess;
        }
    }
}
