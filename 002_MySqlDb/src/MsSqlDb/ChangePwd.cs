/*
 * Changes the signed-in user's password using the "old", "new" and "confirm" entries of a
 * Hashtable. UpdateData checks the old value against the cached Users.Password, requires new to
 * equal confirm, checks the old password in tbl_usermaster for Users.UserId, then writes the new
 * one. Each failed step shows a message and returns -1.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Data;

/// <summary>
/// Summary description for ChangePwd
/// </summary>
namespace MsSqlDb
{
    public class ChangePwd:FamsData
    {
        private DataTable dt;
        private DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Set after each check passes and appended to the error detail, so a failed update shows
        /// how far the method got.
        /// </summary>
        private string uni = "";

        public override int UpdateData(Object o)
        {
            Hashtable items = (Hashtable)o;

            int val = -1;

            // Both sides are lowercased, so letter case in the old password is ignored.
            if (Conversion.C.Str(items["old"]).ToLower() != Users.Password.ToLower())
            {
                val = -1;
                DisplayMessage.ShowMessage(2, "Password supplied supplied is incorrect.", "");
                return val;
            }
            uni = "0461";

            // Plain string comparison, so letter case must match.
            if (Conversion.C.Str(items["new"]) != Conversion.C.Str(items["confirm"]))
            {
                val = -1;
                DisplayMessage.ShowMessage(2, "The new password and confirm password do not match(case-sensitive).", "");
                return val;
            }
            uni = "0462";
            // Single quotes are doubled so the value stays inside the SQL string literal.
            String query = "select username from tbl_usermaster where password='" + Conversion.C.Str(items["old"]).Replace("'", "''") + "' and user_id_pk=" + Users.UserId;
            bool checkifexist = dtr.checkloginexist(query, out query);
            if (!checkifexist)
            {
                val = -1;
                DisplayMessage.ShowMessage(2, "The new password and confirm password do not match(case-sensitive).", "");
                return val;
            }
            uni = "0463";
            query = "update tbl_usermaster set password= '" + Conversion.C.Str(items["new"]).Replace("'", "''") + "' where user_id_pk = " + Users.UserId;
            val = dtr.UpdateDB(query, out query);

            // Any result above zero counts as success; the cached password is then replaced, so
            // the first check compares against the new value next time.
            if (val > 0)
            {
                Users.Password = Conversion.C.Str(items["new"]);
                DisplayMessage.ShowMessage(1, "Your password has been successfully changed.", "");
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return val;
        }
    }
}
