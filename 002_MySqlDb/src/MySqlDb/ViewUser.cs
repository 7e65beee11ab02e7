/*
 * Reads, deletes, inserts and updates rows of tbl_usermaster through a DataTier, building each SQL
 * statement as text and reporting the outcome through DisplayMessage. SelectData returns either a
 * company-wide user list joined to tbl_usertypes or a single user row, depending on whether the
 * key is zero. UpdateData takes a Hashtable whose s_type entry picks one of four branches: ins and
 * upd send text SQL, while adduser and updateuser pass the whole table to DataTier.UpdateDB with
 * the type string. Each branch writes a step code into the shared uni field before its query, so a
 * later failure message names the last step reached.
 */
using System.Collections;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Callers pass a FieldNames.UserMaster to SelectData and DeleteData, but a Hashtable to
    /// UpdateData.
    /// </summary>
    public class ViewUser: FamsData
    {
        /// <summary>
        /// One DataTier per instance; each call writes its error text into dtr.Err through out, so
        /// a message built after a call carries that call's error.
        /// </summary>
        DataTier dtr = new DataTier();

        /// <summary>
        /// Step code appended to failure messages. If UpdateData gets an s_type it does not
        /// recognise, no branch sets it, so the message carries whatever code an earlier call left,
        /// or an empty string.
        /// </summary>
        string uni = "";

        #region Table Functions

        public override DataTable SelectData(object o)
        {
            FieldNames.UserMaster oUser = (FieldNames.UserMaster)o;
            string strSelectQry = "";
            // A zero key lists every user of the company; any other key fetches that one row,
            // still limited to the current company, so a key from another company matches no row.
            if (oUser.User_Id_Pk == 0)
            {
                uni = "1201";
                // ifnull turns a missing first or last name into '', so concat does not return
                // NULL; a user with only fname 'Ann' gets the name 'Ann ' with a trailing space.
                strSelectQry = "select user_id_pk, username, (concat(ifnull(fname,''),' ',ifnull(lname,''))) as name ," +
                            "usertype_id_fk ,tbl_usertypes.usertype as usertype from tbl_usermaster " +
                            "join tbl_usertypes on usertype_id_pk = usertype_id_fk where tbl_usermaster.company_fid='" + Users.CompanyId + "' order by usertype";
            }
            else
            {
                uni = "1202";
                strSelectQry = "select * from tbl_usermaster where user_id_pk=" + oUser.User_Id_Pk + "  and company_fid='" + Users.CompanyId + "'";
            }

            // No message is shown here on failure; the error text is only stored in dtr.Err.
            DataTable dt = dtr.ExecuteDataTable(strSelectQry, out dtr.Err);

            return dt;
        }

        public override int DeleteData(object o)
        {
            FieldNames.UserMaster oUser = (FieldNames.UserMaster)o;
            string strDeleteQry = "";
            
            uni = "1203";
            strDeleteQry = "delete from tbl_usermaster where user_id_pk=" + oUser.User_Id_Pk;
            int retVal = dtr.UpdateDB(strDeleteQry, out dtr.Err);
            // The return of UpdateDB is read as a row count: above zero is success, otherwise
            // failure. The reference string becomes 'M' + GPName + 'D1203' followed by the error
            // text.
            if (retVal > 0)
            {
                DisplayMessage.ShowMessage(1, "User was successfully deleted.", ("M" + Users.GPName + "D" + uni + dtr.Err));
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", ("M" + Users.GPName + "D" + uni + dtr.Err));
            }
            return retVal;
        }

        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;
            // AddUser fills these from the UserMaster and UserTypes getters, which double single quotes: undone
            // here, as each query below escapes the text itself (or passes it to the procedure as a parameter).
            foreach (string key in new string[] { "s_fname", "s_lname", "s_username", "s_password", "s_usertype", "s_Adusername" })
                if (ht[key] is string) ht[key] = ((string)ht[key]).Replace("''", "'");
            string strUpdateQry = "";
            int retVal = 0;

            // Any s_type other than the four handled skips every branch, leaves retVal at 0 and
            // ends in the error message.
            if (Conversion.C.Str(ht["s_type"]) == "ins")
            {
                uni = "1204";
                // A matching username in the same company stops the insert with a type 2 message
                // and returns 0 before the final success or error message.
                string strCheckQry = "select * from tbl_usermaster where username = '" + Conversion.C.StrDBSafe(ht["s_username"]) + "' and company_fid=" + Users.CompanyId + "";
                if (dtr.checkloginexist(strCheckQry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }
                uni = "1205";
                // Text values are quoted, while s_maker, s_checker, s_ActiveDirectoryID and the
                // company id are written bare. useremailid and remainderlist have no s_ prefix and
                // are not in the quote-undo list above.
                strUpdateQry = "insert into tbl_usermaster(fname,lname,username,password,usertype_id_fk,locations,ismaker,ischecker,company_fid,Adusername,activedirectory_fid,useremailid,remainderlist)" +
                            " values ('" + Conversion.C.StrDBSafe(ht["s_fname"]) + "','" + Conversion.C.StrDBSafe(ht["s_lname"]) + "','" + Conversion.C.StrDBSafe(ht["s_username"]) + "','" + Conversion.C.StrDBSafe(ht["s_password"]) + "'," +
                            "'" + Conversion.C.StrDBSafe(ht["s_usertype"]) + "','" + Conversion.C.StrDBSafe(ht["s_locid"]) + "'," + Conversion.C.Int(ht["s_maker"]) + "," + Conversion.C.Int(ht["s_checker"]) + "," + Users.CompanyId + ",'" + Conversion.C.StrDBSafe(ht["s_Adusername"]) + "'," + Conversion.C.Int(ht["s_ActiveDirectoryID"]) + ",'" + Conversion.C.StrDBSafe(ht["useremailid"]) + "','" + Conversion.C.StrDBSafe(ht["remainderlist"]) + "')";

                retVal = dtr.UpdateDB(strUpdateQry, out dtr.Err);
            }
            else if (Conversion.C.Str(ht["s_type"]) == "upd")
            {
                uni = "1206";
                // Excluding the row's own user_id_pk lets a user keep their username while still
                // blocking a name held by another user of the company.
                string strCheckQry = "select * from tbl_usermaster where username = '" + Conversion.C.StrDBSafe(ht["s_username"]) + "' and company_fid=" + Users.CompanyId + " and user_id_pk <> " + Conversion.C.Int(ht["s_userid"]) + "";
                
                if (dtr.checkloginexist(strCheckQry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }

                // An empty s_password keeps the stored password: this statement leaves out the
                // password column, whereas the else branch overwrites it.
                if (Conversion.C.Str(ht["s_password"]) == "")
                {
                    uni = "1207";
                    strUpdateQry = "update tbl_usermaster set fname='" + Conversion.C.StrDBSafe(ht["s_fname"]) + "',lname='" + Conversion.C.StrDBSafe(ht["s_lname"]) + "',username='" + Conversion.C.StrDBSafe(ht["s_username"]) +
                                "',usertype_id_fk='" + Conversion.C.StrDBSafe(ht["s_usertype"]) + "',locations='" + Conversion.C.StrDBSafe(ht["s_locid"]) + "',ismaker=" + Conversion.C.Int(ht["s_maker"]) + ",ischecker=" + Conversion.C.Int(ht["s_checker"]) + "" +
                                ",Adusername='" + Conversion.C.StrDBSafe(ht["s_Adusername"]) + "',activedirectory_fid=" + Conversion.C.Int(ht["s_ActiveDirectoryID"]) + "" +
                        ",useremailid='" + Conversion.C.StrDBSafe(ht["useremailid"]) + "',remainderlist='" + Conversion.C.StrDBSafe(ht["remainderlist"]) + "' where user_id_pk=" + Conversion.C.Int(ht["s_userid"]) + "";
                }
                else
                {
                    uni = "1208";
                    strUpdateQry = "update tbl_usermaster set fname='" + Conversion.C.StrDBSafe(ht["s_fname"]) + "',lname='" + Conversion.C.StrDBSafe(ht["s_lname"]) + "',username='" + Conversion.C.StrDBSafe(ht["s_username"]) + "'," +
                                "password='" + Conversion.C.StrDBSafe(ht["s_password"]) + "',usertype_id_fk='" + Conversion.C.StrDBSafe(ht["s_usertype"]) + "',locations='" + Conversion.C.StrDBSafe(ht["s_locid"]) + "',ismaker=" + Conversion.C.Int(ht["s_maker"]) + ",ischecker=" + Conversion.C.Int(ht["s_checker"]) +
                                ",Adusername='" + Conversion.C.StrDBSafe(ht["s_Adusername"]) + "',activedirectory_fid=" + Conversion.C.Int(ht["s_ActiveDirectoryID"]) + "" +
                        ",useremailid='" + Conversion.C.StrDBSafe(ht["useremailid"]) + "',remainderlist='" + Conversion.C.StrDBSafe(ht["remainderlist"]) + "' where user_id_pk=" + Conversion.C.Int(ht["s_userid"]) + "";
                }

                retVal = dtr.UpdateDB(strUpdateQry, out dtr.Err);
            }
            else if (Conversion.C.Str(ht["s_type"]) == "adduser")
            {
                uni = "1209";
                string strCheckQry = "select * from tbl_usermaster where username = '" + Conversion.C.StrDBSafe(ht["s_username"]) + "' and company_fid=" + Users.CompanyId + "";
                if (dtr.checkloginexist(strCheckQry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }

                uni = "1210";
                // adduser also refuses when s_usertype already names a role in tbl_usertypes for
                // this company, so this path only goes ahead with a role name not yet present.
                string strRoleCheckQry = "select * from tbl_usertypes where usertype = '" + Conversion.C.StrDBSafe(ht["s_usertype"]) + "' and company_fid=" + Users.CompanyId + "";
                if (dtr.checkloginexist(strRoleCheckQry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Role with same name already exists.", dtr.Err);
                    return 0;
                }

                // The company id is put into the Hashtable because UpdateDB receives only the
                // table and the type string.
                ht["s_companyid"] = Users.CompanyId;
                retVal = dtr.UpdateDB(ht,Conversion.C.Str(ht["s_type"]), out dtr.Err);
            }
            else if (Conversion.C.Str(ht["s_type"]) == "updateuser")
            {
                uni = "1211";
                string strCheckQry = "select * from tbl_usermaster where username = '" + Conversion.C.StrDBSafe(ht["s_username"]) + "' and company_fid=" + Users.CompanyId + " and user_id_pk <> " + Conversion.C.Int(ht["s_userid"]) + "";

                if (dtr.checkloginexist(strCheckQry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "User with same username already exists.", dtr.Err);
                    return 0;
                }

                uni = "1212";
                // Same role-name check as adduser, so updateuser likewise refuses an s_usertype
                // that already exists as a role for the company.
                string strRoleCheckQry = "select * from tbl_usertypes where usertype = '" + Conversion.C.StrDBSafe(ht["s_usertype"]) + "' and company_fid=" + Users.CompanyId + "";
                if (dtr.checkloginexist(strRoleCheckQry, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Role with same name already exists.", dtr.Err);
                    return 0;
                }

                ht["s_companyid"] = Users.CompanyId;
                retVal = dtr.UpdateDB(ht, Conversion.C.Str(ht["s_type"]), out dtr.Err);
            }

            if (retVal > 0)
            {
                // On success the message depends on s_oldnew; any value other than new or old
                // shows nothing, even though retVal is positive. Success messages pass dtr.Err
                // without the step reference.
                if(Conversion.C.Str(ht["s_oldnew"]) == "new")
                {
                    DisplayMessage.ShowMessage(1, "User was successfully created.", dtr.Err);
                }
                else if(Conversion.C.Str(ht["s_oldnew"]) == "old")
                {
                    DisplayMessage.ShowMessage(1, "User was successfully updated.", dtr.Err);
                }
                
            }
            else
            {
                // The failure reference uses IU instead of D, e.g. 'M' + GPName + 'IU1205'
                // followed by the error text.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", ("M" + Users.GPName + "IU" + uni + dtr.Err));
            }
            return retVal;
        }

        #endregion Table Functions
    }
}
