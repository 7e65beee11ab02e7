/*
 * Stores, changes, deletes and lists e-mail server settings rows in tbl_emailconfig for the
 * current company. Each method casts its argument to a Hashtable and picks a SQL statement from
 * its "Type" entry (and, for writes, "ServerType"). Write statements bind the text fields through
 * Values and inline numeric fields as integers. Each write reports its outcome through
 * DisplayMessage and returns the affected row count, while SelectData returns a DataTable.
 */
using System;
using System.Linq;
using System.Data;
using Conversion;
using System.Collections;

namespace MySqlDb
{
    public class MstEmailConfig : FamsData
    {
        DAL.DataTier dtr = new DAL.DataTier();
        string uni = "";
        public MstEmailConfig()
        { }

        private static object[] Values(Hashtable q)
        {
            return new object[] { "@name", C.Str(q["emailconfigname"]), "@email", C.Str(q["emailid"]), "@smtp", C.Str(q["smtpserver"]), "@extype", C.Str(q["exchangeservertype"]),
                "@url", C.Str(q["exchangeserverurl"]), "@user", C.Str(q["loginuserid"]), "@pwd", C.Str(q["loginpassword"]), "@cc", C.Str(q["emailcc"]), "@bcc", C.Str(q["emailbcc"]) };
        }

        /// <summary>
        /// Writes only when Type is "InsertEmailConfig" and ServerType is "smtp" or "exchange".
        /// Otherwise sql stays empty and is still passed to the data tier.
        /// </summary>
        public override int InsertData(object o)
        {
            Hashtable q = (Hashtable)o;
            string sql = "";
            if (C.Str(q["Type"]) == "InsertEmailConfig")
            {
                if (C.Str(q["ServerType"]) == "smtp")
                {
                    // For an SMTP row, the company id and server type are inlined, and isssl and
                    // portno pass through C.Int, so non-numeric input becomes an integer before it
                    // reaches the SQL.
                    sql = @"INSERT INTO tbl_emailconfig(company_fid ,Server_Type,emailconfigname, emailid, smtpserver, loginuserid, loginpassword, isssl, portno, emailcc, emailbcc)
                                VALUES(" + Users.CompanyId + ",'" + C.StrDBSafe(q["ServerType"]) + "',@name,@email,@smtp,@user,@pwd," + C.Int(q["isssl"]) + "," + C.Int(q["portno"]) + @", @cc, @bcc);";
                }
                else if (C.Str(q["ServerType"]) == "exchange")
                {
                    // An Exchange row stores the exchange server type, auto_discovery flag and
                    // server URL instead of smtpserver.
                    sql = @"INSERT INTO tbl_emailconfig(company_fid ,Server_Type,emailconfigname, emailid, Exchange_Server_Type,auto_discovery,exchangeserverurl, loginuserid, loginpassword, isssl, portno, emailcc, emailbcc)
                                VALUES(" + Users.CompanyId + ",'" + C.StrDBSafe(q["ServerType"]) + "',@name,@email,@extype," + C.Int(q["autodiscovery"]) + ",@url,@user,@pwd," + C.Int(q["isssl"]) + "," + C.Int(q["portno"]) + @", @cc, @bcc);";
                }
            }
            int n = dtr.ParamaterizedUpdateDB(sql, out dtr.Err, Values(q));
            // A positive count means at least one row was written. The data-tier error text is
            // shown with either message.
            if (n > 0)
            {

                DisplayMessage.ShowMessage(1, "Email Config was successfully created.", dtr.Err);
            }
            else
            {
                // The detail string joins "M", the group name and an operation letter ("I" here,
                // "D" and "U" in the other methods), then the data-tier error.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "I" + uni + dtr.Err);
            }
            return n;

        }
        public override int DeleteData(object o)
        {
            Hashtable q = (Hashtable)o;
            string sql = "";

            // The company_fid condition limits deletion to the current company's rows, so an ID
            // owned by another company matches nothing and returns 0.
            if (C.Str(q["Type"]) == "DeleteEmailConfig")
            {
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

            // Reads the row id from the "EmailConfigID" key, not the "ID" key that delete and item
            // select use.
            if (C.Str(q["Type"]) == "UpdateEmailConfig")
            {
                if (C.Str(q["ServerType"]) == "smtp")
                {
                    sql = @"UPDATE tbl_emailconfig
                            SET emailconfigname=@name, emailid=@email, smtpserver=@smtp, loginuserid=@user, loginpassword=@pwd, isssl=" + C.Int(q["isssl"]) + ", portno=" + C.Int(q["portno"]) + ", emailcc=@cc, emailbcc=@bcc WHERE emailconfig_pid =" + C.Int(q["EmailConfigID"]);
                }
                else if (C.Str(q["ServerType"]) == "exchange")
                {
                    // The exchange branch sets URL, exchange type and auto_discovery and leaves
                    // smtpserver as it was. The smtp branch likewise leaves the exchange columns
                    // unchanged.
                    sql = @"UPDATE tbl_emailconfig
                            SET emailconfigname=@name, emailid=@email, exchangeserverurl=@url, Exchange_Server_Type=@extype, auto_discovery=" + C.Int(q["autodiscovery"]) + ", loginuserid=@user, loginpassword=@pwd, isssl=" + C.Int(q["isssl"]) + ", portno=" + C.Int(q["portno"]) + ", emailcc=@cc, emailbcc=@bcc WHERE emailconfig_pid =" + C.Int(q["EmailConfigID"]);
                }
            }
            int n = dtr.ParamaterizedUpdateDB(sql, out dtr.Err, Values(q));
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
        /// <summary>
        /// "EmailConfiglist" returns every row of the company. "EmailConfigItem" returns at most
        /// one row, chosen by ID within the company. Any other Type leaves sql empty.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string sql = "";
            Hashtable q = (Hashtable)o;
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
