using System;
using System.Linq;
using System.Data;
using Conversion;
using System.Collections;

namespace MySqlDb
{
    /// <summary>
    /// Reads and writes tbl_emailconfig rows of the current company. The operation is picked by the
    /// Hashtable's "Type" entry, and "ServerType" ("smtp" or "exchange") picks which columns are
    /// written.
    /// </summary>
    public class MstEmailConfig : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";
        public MstEmailConfig()
        { }

        public override int InsertData(object o)
        {
            Hashtable q = (Hashtable)o;
            string sql = "";
            // Any other Type or ServerType leaves sql empty, and it is still sent to UpdateDB
            // below.
            if (C.Str(q["Type"]) == "InsertEmailConfig")
            {
                if (C.Str(q["ServerType"]) == "smtp")
                {
                    // An smtp row leaves the Exchange columns unset; an exchange row leaves
                    // smtpserver unset.
                    sql = @"INSERT INTO tbl_emailconfig(company_fid ,Server_Type,emailconfigname, emailid, smtpserver, loginuserid, loginpassword, isssl, portno, emailcc, emailbcc)
                                VALUES(" + Users.CompanyId + ",'" + C.StrDBSafe(q["ServerType"]) + "','" + C.Str(q["emailconfigname"]) + "','" + C.Str(q["emailid"]) + "','" + C.Str(q["smtpserver"]) + "','" + C.Str(q["loginuserid"]) + "','" + C.Str(q["loginpassword"]) + "'," + C.Int(q["isssl"]) + "," + C.Int(q["portno"]) + @", '" + C.Str(q["emailcc"]) + "', '" + C.Str(q["emailbcc"]) + "');";
                }
                else if (C.Str(q["ServerType"]) == "exchange")
                {
                    sql = @"INSERT INTO tbl_emailconfig(company_fid ,Server_Type,emailconfigname, emailid, Exchange_Server_Type,auto_discovery,exchangeserverurl, loginuserid, loginpassword, isssl, portno, emailcc, emailbcc)
                                VALUES(" + Users.CompanyId + ",'" + C.StrDBSafe(q["ServerType"]) + "','" + C.Str(q["emailconfigname"]) + "','" + C.Str(q["emailid"]) + "','" + C.Str(q["exchangeservertype"]) + "'," + C.Int(q["autodiscovery"]) + ",'" + C.StrDBSafe(q["exchangeserverurl"]) + "','" + C.Str(q["loginuserid"]) + "','" + C.Str(q["loginpassword"]) + "'," + C.Int(q["isssl"]) + "," + C.Int(q["portno"]) + @", '" + C.Str(q["emailcc"]) + "', '" + C.Str(q["emailbcc"]) + "');";
                }
            }
            // dtr.Err is passed as out, so it holds the error text of this call and is appended to
            // the message.
            int n = dtr.UpdateDB(sql, out dtr.Err);
            if (n > 0)
            {

                DisplayMessage.ShowMessage(1, "Email Config was successfully created.", dtr.Err);
            }
            else
            {
                // uni is never assigned in this class, so the code is "M" + GPName + "I" followed
                // directly by the error text.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            // Returns 1 whether or not a row was inserted, unlike update and delete, which return
            // the affected row count.
            return 1;

        }
        public override int DeleteData(object o)
        {
            Hashtable q = (Hashtable)o;
            string sql = "";

            if (C.Str(q["Type"]) == "DeleteEmailConfig")
            {
                // The company_fid filter means an ID from another company deletes nothing, so n is
                // 0 and the error message shows.
                sql = "delete  from tbl_emailconfig where emailconfig_pid=" + C.Int(q["ID"]) + " and   company_fid=" + Users.CompanyId + "";
            }

            int n = dtr.UpdateDB(sql, out dtr.Err);
            if (n > 0)
            {
                DisplayMessage.ShowMessage(1, "Email Config was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return n;

        }
        public override int UpdateData(object o)
        {
            Hashtable q = (Hashtable)o;
            string sql = "";

            if (C.Str(q["Type"]) == "UpdateEmailConfig")
            {
                if (C.Str(q["ServerType"]) == "smtp")
                {
                    // Update reads the key from "EmailConfigID", while delete and the item select
                    // read "ID". Server_Type and company_fid are never changed by an update.
                    sql = @"UPDATE tbl_emailconfig
                            SET emailconfigname='" + C.Str(q["emailconfigname"]) + "', emailid='" + C.Str(q["emailid"]) + "', smtpserver='" + C.Str(q["smtpserver"]) + "', loginuserid='" + C.Str(q["loginuserid"]) + "', loginpassword='" + C.Str(q["loginpassword"]) + "', isssl=" + C.Int(q["isssl"]) + ", portno=" + C.Int(q["portno"]) + ", emailcc='" + C.Str(q["emailcc"]) + "', emailbcc='" + C.Str(q["emailbcc"]) + "' WHERE emailconfig_pid =" + C.Int(q["EmailConfigID"]);
                }
                else if (C.Str(q["ServerType"]) == "exchange")
                {
                    // Leaves smtpserver as it was, so switching is not done here.
                    sql = @"UPDATE tbl_emailconfig
                            SET emailconfigname='" + C.Str(q["emailconfigname"]) + "', emailid='" + C.Str(q["emailid"]) + "', exchangeserverurl='" + C.Str(q["exchangeserverurl"]) + "', Exchange_Server_Type='" + C.Str(q["exchangeservertype"]) + "', auto_discovery=" + C.Int(q["autodiscovery"]) + ", loginuserid='" + C.Str(q["loginuserid"]) + "', loginpassword='" + C.Str(q["loginpassword"]) + "', isssl=" + C.Int(q["isssl"]) + ", portno=" + C.Int(q["portno"]) + ", emailcc='" + C.Str(q["emailcc"]) + "', emailbcc='" + C.Str(q["emailbcc"]) + "' WHERE emailconfig_pid =" + C.Int(q["EmailConfigID"]);
                }
            }
            int n = dtr.UpdateDB(sql, out dtr.Err);
            if (n > 0)
            {
                DisplayMessage.ShowMessage(1, "Email Config was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return n;

        }
        public override DataTable SelectData(object o)
        {
            string sql = "";
            Hashtable q = (Hashtable)o;
            // An unknown Type leaves sql empty, and it is still passed to ExecuteDataTable.
            if (C.Str(q["Type"]) == "EmailConfiglist")
            {
                sql = "select * from tbl_emailconfig where  company_fid=" + Users.CompanyId + "";
            }
            else if (C.Str(q["Type"]) == "EmailConfigItem")
            {
                sql = "Select * from tbl_emailconfig where emailconfig_pid=" + C.Int(q["ID"]) + " and company_fid = " + Users.CompanyId + "";
            }
            return dtr.ExecuteDataTable(sql, out dtr.Err);
        }
    }
}
