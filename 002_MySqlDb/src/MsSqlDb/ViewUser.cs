/*
 * Reads, deletes and saves user rows in tbl_usermaster for the company in Users.CompanyId,
 * building SQL text and running it through one DAL.MSDataTier instance. SelectData returns either
 * a company-wide user list or one user's row. DeleteData and UpdateData change rows and report the
 * outcome through DisplayMessage.ShowMessage. Before each query the field uni gets a step code,
 * and dtr.Err receives that query's error text; failure messages join both so they show the last
 * step reached. UpdateData picks its action from the "s_type" entry of a Hashtable and runs
 * duplicate checks before any write.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using FieldNames;

namespace MsSqlDb
{
    public class ViewUser : FamsData
    {
        /// <summary>
        /// Shared by every method; each call writes its error text into dtr.Err through the out
        /// argument, so a message always reads the error of the most recent call.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Step code kept between calls; whatever was set last appears in failure messages, e.g. a
        /// failed delete reports "M" + GPName + "D1203" + dtr.Err.
        /// </summary>
        string uni = "";

        /// <summary>
        /// Converts through Conversion.C.Str, turns null into empty text and doubles single quotes
        /// so the value can sit inside a quoted SQL literal, e.g. O'Brien becomes O''Brien.
        /// </summary>
        private static string Esc(object value)
        {
            string s = Conversion.C.Str(value);
            return s == null ? "" : s.Replace("'", "''");
        }

        /// <summary>
        /// A User_Id_Pk of 0 selects the list query; any other value fetches that single row, and
        /// both are limited to the current company.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            UserMaster ht = (UserMaster)o;
            string s_sql = "";
            if (ht.User_Id_Pk == 0)
            {
                uni = "1201";
                // Null first or last names become empty text before joining, so fname "Ann" with
                // null lname yields "Ann "; the inner join leaves out users whose usertype_id_fk
                // matches no tbl_usertypes row.
                s_sql = "select user_id_pk, username, case when (fname is null) "
                        + "then '' else fname " + " end + ' ' + case when (lname is null) "
                        + "then '' else lname " + " end  as name ,usertype_id_fk ,tbl_usertypes.usertype "
                        + "as usertype from tbl_usermaster join tbl_usertypes on usertype_id_pk = "
                        + "usertype_id_fk where tbl_usermaster.company_fid='" + Users.CompanyId + "' "
                        + "order by usertype";
            }
            else
            {
                uni = "1202";
                s_sql = "select * from tbl_usermaster where user_id_pk=" + ht.User_Id_Pk + ""
                   + "  and company_fid='" + Users.CompanyId + "'";
            }
            return dtr.ExecuteDataTable(s_sql, out dtr.Err);
        }

        public override int DeleteData(object o)
        {
            UserMaster ht = (UserMaster)o;
            uni = "1203";
            // The company filter means an id belonging to another company deletes nothing, which
            // then falls to the error branch below.
            string s_sql = "delete from tbl_usermaster where user_id_pk=" + ht.User_Id_Pk
                    + " and company_fid=" + Users.CompanyId;
            int iout = dtr.UpdateDB(s_sql, out dtr.Err);
            // Only a positive result from UpdateDB counts as success; zero or less shows the
            // generic error with step 1203.
            if (iout > 0)
            {
                DisplayMessage.ShowMessage(1, "User was successfully deleted.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return iout;
        }

        public override int UpdateData(object o)
        {
            // Expected keys are s_type, s_userid, s_fname, s_lname, s_username, s_password,
            // s_usertype, s_locid and s_oldnew; absent keys read as null.
            Hashtable ht = (Hashtable)o;
            // AddUser fills these from the UserMaster and UserTypes getters, which double single quotes: undone
            // here, as each query below escapes the text itself (or passes it to the procedure as a parameter).
            foreach (string key in new string[] { "s_fname", "s_lname", "s_username", "s_password", "s_usertype", "s_Adusername" })
                if (ht[key] is string) ht[key] = ((string)ht[key]).Replace("''", "'");

            string s_sql = "";
            int iout = 0;
            if (Conversion.C.Str(ht["s_type"]) == "ins")
            {
                uni = "1204";
                // Usernames must be unique within a company; a match stops the insert, shows a
                // warning and returns 0 without the final message.
                string chk_sql = "select * from tbl_usermaster where username = '" + Esc(ht["s_username"]) + "' and company_fid=" + Users.CompanyId;
                if (dtr.checkloginexist(chk_sql, out dtr.Err) == true)
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }
                else
                {
                    uni = "1205";
                    // The usertype text is written into usertype_id_fk and s_locid into locations,
                    // each quoted and escaped.
                    s_sql = "insert into tbl_usermaster(fname,lname,username,password,usertype_id_fk,locations,company_fid) values ('" + Esc(ht["s_fname"])
                            + "','" + Esc(ht["s_lname"]) + "','" + Esc(ht["s_username"]) + "','" + Esc(ht["s_password"]) + "','" + Esc(ht["s_usertype"]) + "','" + Esc(ht["s_locid"]) + "','"
                            + Users.CompanyId + "')";
                    iout = dtr.UpdateDB(s_sql, out dtr.Err);
                }
            }
            else if (Conversion.C.Str(ht["s_type"]) == "upd")
            {
                uni = "1206";
                // Excluding the edited user's own id lets a user keep their current name: editing
                // user 7 named "ann" only clashes with a different row named "ann".
                string chk_sql = "select * from tbl_usermaster where username = '" + Esc(ht["s_username"]) + "' and company_fid=" + Users.CompanyId
                                + " and user_id_pk <> " + Conversion.C.Int(ht["s_userid"]);
                if (dtr.checkloginexist(chk_sql, out dtr.Err) == true)
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }
                else
                {
                    // An empty password selects the statement that leaves the password column out,
                    // so the stored password is kept.
                    if (Conversion.C.Str(ht["s_password"]) == "")
                    {
                        uni = "1207";
                        s_sql = "update tbl_usermaster set fname='" + Esc(ht["s_fname"])
                                + "',lname='" + Esc(ht["s_lname"]) + "',username='" + Esc(ht["s_username"])
                                + "',usertype_id_fk='" + Esc(ht["s_usertype"])
                                + "',locations='" + Esc(ht["s_locid"]) + "' where user_id_pk=" + Conversion.C.Int(ht["s_userid"])
                                + " and company_fid=" + Users.CompanyId;
                    }
                    else
                    {
                        uni = "1208";
                        s_sql = "update tbl_usermaster set fname='" + Esc(ht["s_fname"])
                                + "',lname='" + Esc(ht["s_lname"]) + "',username='" + Esc(ht["s_username"]) + "',password='" + Esc(ht["s_password"])
                                + "',usertype_id_fk='" + Esc(ht["s_usertype"])
                                + "',locations='" + Esc(ht["s_locid"]) + "' where user_id_pk=" + Conversion.C.Int(ht["s_userid"])
                                + " and company_fid=" + Users.CompanyId;
                    }
                    iout = dtr.UpdateDB(s_sql, out dtr.Err);
                }
            }
            else if (Conversion.C.Str(ht["s_type"]) == "adduser")
            {
                uni = "1209";
                string chk_sql = "select * from tbl_usermaster where username = '" + Esc(ht["s_username"]) + "' and company_fid=" + Users.CompanyId;
                if (dtr.checkloginexist(chk_sql, out dtr.Err) == true)
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }
                else
                {
                    uni = "1210";
                    // Here s_usertype is treated as a new role name; an existing role with that
                    // name in the company stops the call.
                    string chk_sql2 = "select * from tbl_usertypes where usertype = '" + Esc(ht["s_usertype"]) + "' and company_fid=" + Users.CompanyId;
                    if (dtr.checkloginexist(chk_sql2, out dtr.Err) == true)
                    {
                        DisplayMessage.ShowMessage(2, "Role with same name already exists.", dtr.Err);
                        return 0;
                    }
                    else
                    {
                        // The company id is added to the table, which is then handed whole, with
                        // its s_type, to the Hashtable overload of UpdateDB.
                        ht["s_companyid"] = Users.CompanyId;
                        iout = dtr.UpdateDB(ht, Conversion.C.Str(ht["s_type"]), out dtr.Err);
                    }
                }

            }
            else if (Conversion.C.Str(ht["s_type"]) == "updateuser")
            {
                uni = "1211";
                // Same checks as "adduser", except the username check ignores this user's own row;
                // the role-name check excludes nothing.
                string chk_sql = "select * from tbl_usermaster where username = '" + Esc(ht["s_username"]) + "' and company_fid=" + Users.CompanyId
                                + " and user_id_pk <> " + Conversion.C.Int(ht["s_userid"]);
                if (dtr.checkloginexist(chk_sql, out dtr.Err) == true)
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }
                else
                {
                    uni = "1212";
                    string chk_sql2 = "select * from tbl_usertypes where usertype = '" + Esc(ht["s_usertype"]) + "' and company_fid=" + Users.CompanyId;
                    if (dtr.checkloginexist(chk_sql2, out dtr.Err) == true)
                    {
                        DisplayMessage.ShowMessage(2, "Role with same name already exists.", dtr.Err);
                        return 0;
                    }
                    else
                    {
                        ht["s_companyid"] = Users.CompanyId;
                        iout = dtr.UpdateDB(ht, Conversion.C.Str(ht["s_type"]), out dtr.Err);
                    }
                }
            }
            // An unmatched s_type leaves iout at 0, so the error message shows whatever uni held
            // from an earlier call.
            if (iout > 0)
            {
                // The success text depends on s_oldnew; any value other than "new" or "old" shows
                // no message, though the positive count is still returned.
                if (Conversion.C.Str(ht["s_oldnew"]) == "new")
                {
                    DisplayMessage.ShowMessage(1, "User was successfully created.", dtr.Err);
                }
                else if (Conversion.C.Str(ht["s_oldnew"]) == "old")
                {
                    DisplayMessage.ShowMessage(1, "User was successfully updated.", dtr.Err);
                }
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "IU" + uni + dtr.Err);
            }
            return iout;
        }
    }
}
