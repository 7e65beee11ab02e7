/*
 * Reads and writes reminder rows in SQL Server by building SQL text and running it through
 * DAL.MSDataTier, scoped to the static Users.CompanyId and Users.UserId. SelectData receives a
 * pipe-delimited command string and branches on its first token to load the reminder master list,
 * one reminder, the four alert counts or a filtered search. InsertData and UpdateData receive a
 * Hashtable holding FieldNames.Reminders arrays, run one batch, and report the outcome through
 * DisplayMessage. Each branch first stores a code in uni, and that code is added to the error
 * detail when a write affects no rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace MsSqlDb
{
    public   class Reminders:FamsData
    {
        /// <summary>
        /// Shared data tier used by InsertData; its Err is filled by the out argument of each call
        /// and passed on to DisplayMessage.
        /// </summary>
        DAL.MSDataTier dtr = new DAL.MSDataTier();
        /// <summary>
        /// Code of the branch most recently built, added to the error detail in InsertData.
        /// </summary>
        string uni = "";
        
        public  Reminders()
        {
        }

        /// <summary>
        /// Converts the value to text (null becomes empty) and doubles each single quote so the
        /// result can be placed between quotes in a SQL literal, e.g. O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        
        /// <summary>
        /// Expects a command string such as "LoadData|pid" or
        /// "Search|master|by|condition|date1|date2|orr"; the fields are read by position, so a
        /// Search string needs all seven. An unknown first token returns an empty DataTable with no
        /// query run.
        /// </summary>
        public override DataTable SelectData(Object o)
        {
            String sqlString = "";
            String str = o.ToString();
            String[] data = str.Split('|');
            DAL.MSDataTier dtr = new DAL.MSDataTier();
            DataTable dt = new DataTable();         
            if (data[0].ToString() == "LoadDdl")
            {
                uni = "1081";
                sqlString = "select * from tbl_remindermaster";
                dt = dtr.ExecuteDataTable(sqlString, out dtr.Err);
                return dt;
            }
            if (data[0].ToString() == "LoadData")
            {
                uni = "1082";
                // The reminder id is quoted as text and compared with reminder_pid, so only that
                // one reminder row comes back.
                sqlString = "select * from tbl_reminders where reminder_pid = '" + SqlText(data[1]) + "'";
                dt = dtr.ExecuteDataTable(sqlString, out dtr.Err);
                return dt;
            }
            if (data[0].ToString() == "Alerts")
            {
                uni = "1083";
                // Builds four single-row counts joined by UNION, one per reminder type id 1 to 4,
                // each labelled with its count in parentheses, e.g. "Expiry of AMC (3)". Because
                // each count has no GROUP BY, a type with nothing due still yields a row such as
                // "Expiry of Insurance (0)". An item is due when its expiry date is on or before
                // today plus the company's ReminderDays. AMC, insurance and warranty items drop
                // out once any reminder row of the same type carries their id in type_fid.
                // Miscellaneous ones drop out once they are marked answered.
                sqlString = "select " +
                "('Expiry of AMC (' + cast(count(assetamc_pid) as varchar)+')') as remindermaster_name,1 as remindermaster_pid from tbl_assetamc " +
                "where amcupto <= (select dateadd(day,(select ReminderDays from tbl_company where company_pid = "+Users.CompanyId+"),'"+DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy"))+"')) " +
                "and assetamc_pid not in " +
                "(select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and " +
                "remindermaster_fid = 1) and company_fid = "+Users.CompanyId+
                " union " +
                "select " +
                "('Expiry of Insurance ('+ cast(count(assetinsurance_pid) as varchar)+')') as remindermaster_name,2 as remindermaster_pid from tbl_assetinsurance " +
                "where insuranceupto <= (select dateadd(day,(select ReminderDays from tbl_company where company_pid = "+Users.CompanyId+"),'"+DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy"))+"')) " +
                "and assetinsurance_pid not in " +
                "(select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid " +
                "and remindermaster_fid = 2) and company_fid = "+Users.CompanyId+
                " union " +
                "select " +
                "('Expiry of Warranty ('+cast(count(assetdetail_pid) as varchar )+')') as remindermaster_name,3 as remindermaster_pid from tbl_assetdetails where " +
                "warrantyupto <= (select dateadd(day,(select ReminderDays from tbl_company where company_pid = "+Users.CompanyId+"),'"+DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy"))+"')) " +
                "and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where " +
                "remindermaster_fid = remindermaster_pid and  remindermaster_fid = 3) and company_fid = "+Users.CompanyId+
                " union " +
                "select " +
                "('Miscellaneous ('+cast(count(reminder_pid) as varchar)+')') as remindermaster_name,4 as remindermaster_pid  "+
                "from tbl_reminders " +
                "where reminder_date <= " +
                "(select dateadd(day,(select ReminderDays from tbl_company where company_pid = "+Users.CompanyId+"),'"+DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy"))+"')) "+
                "and remindermaster_fid = 4 and isanswered = 0 and company_fid = "+Users.CompanyId;

                dt = dtr.ExecuteDataTable(sqlString, out dtr.Err);
                return dt;
            }
            if (data[0].ToString() == "Search")
            {
                String remindermaster = data[1].ToString();
                String SearchBy = data[2].ToString();
                String Condition = data[3].ToString();
                // Both dates are passed through yymmdd before they are put into the SQL text;
                // Date2 is only used by the "between" condition.
                String Date1 = SqlText(DAL.MSDataTier.yymmdd(data[4].ToString()));
                String Date2 = SqlText(DAL.MSDataTier.yymmdd(data[5].ToString()));
                String orr = data[6].ToString();
                String condi = "";
                // Maps the condition word to an operator: "ason" gives " = " and "till" gives " <=
                // ". "between" is handled separately below, so condi stays empty for it.
                if (Condition == "ason")
                {
                    condi = " = ";
                }
                else if (Condition == "till")
                {
                    condi = " <= ";
                }
                // SearchBy "0" lists pending items. Types 1 to 3 come straight from the asset
                // tables with reminder_pid 0 and 'System Set' text, and exclude items already
                // recorded in tbl_reminders. Type 4 lists unanswered miscellaneous rows. Each
                // query ends with the date column so that the comparison can be appended.
                if (SearchBy == "0")
                {                    
                    if (remindermaster == "1")
                    {
                        uni = "1084";
                        sqlString = "select amcdocno as reminderdetails,0 as reminder_pid,1 as remindermaster_fid,assetamc_pid as type_fid,'Expiry of AMC' as remindermaster_name,'System Set' as set_date, convert(varchar,amcupto,105) as reminder_date,'System Set' as description from tbl_assetamc where assetamc_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 1) and amcupto "; 
                    }
                    else if (remindermaster == "2")
                    {
                        uni = "1085";
                        sqlString = "select assetinsurancedocno as reminderdetails,0 as reminder_pid,2 as remindermaster_fid,assetinsurance_pid as type_fid,'Expiry of Insurance' as remindermaster_name,'System Set' as set_date, convert(varchar,insuranceupto,105) as reminder_date,'System Set' as description from tbl_assetinsurance where assetinsurance_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 2) and insuranceupto "; 
                    }
                    else if (remindermaster == "3")
                    {
                        uni = "1086";
                        sqlString = "select assetcode as reminderdetails,0 as reminder_pid,3 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Warranty' as remindermaster_name,'System Set' as set_date, convert(varchar,warrantyupto,105) as reminder_date,'System Set' as description from tbl_assetdetails where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 3) and warrantyupto "; 
                    }
                    else if (remindermaster == "4")
                    {
                        uni = "1087";
                        sqlString = "select 'NA' as reminderdetails,reminder_pid,4 as remindermaster_fid,type_fid,'Miscellaneous' as remindermaster_name,convert(varchar,set_date,105) as set_date, convert(varchar,reminder_date,105) as reminder_date,description  from tbl_reminders where company_fid = '" +Users.CompanyId+"' and isanswered = 0  and remindermaster_fid = 4 and reminder_date "; 
                    }

                    // For orr "R" the column is compared with Date1 plus the company's
                    // ReminderDays; otherwise it is compared with Date1 itself. Example: master 1,
                    // "till", orr "X" yields "... and amcupto <= 'Date1'" followed by the company
                    // filter.
                    if(Condition == "ason" || Condition == "till")
                    {
                        if (remindermaster == "1" || remindermaster == "2" || remindermaster == "3" || remindermaster == "4")
                        {
                            if (orr == "R")
                            {
                                sqlString = sqlString + condi + " (select dateadd(day,(select ReminderDays from tbl_company where company_pid = '" + Users.CompanyId + "'),'" + Date1 + "')) ";
                            }
                            else
                            {
                                sqlString = sqlString + condi + "'" + Date1 + "'";
                            }
                        }
                    }
                    else if (Condition == "between")
                    {
                        if (remindermaster == "1" || remindermaster == "2" || remindermaster == "3" || remindermaster == "4")
                        {
                            sqlString = sqlString + " between '" + Date1 + "' and '" + Date2 + "'";
                        }
                    }

                }
                else if (SearchBy == "1")
                {
                    if (remindermaster == "1" || remindermaster == "2" ||remindermaster == "3" || remindermaster == "4")
                    {
                        // Chooses the correlated subquery that fetches the item's document number
                        // or asset code for the requested type; type 4 has no linked item, so it
                        // shows 'NA'.
                        String asset =
                        remindermaster == "1" ? "(select amcdocno from tbl_assetamc where assetamc_pid = type_fid and remindermaster_fid = 1)" :
                        remindermaster == "2" ? "(select assetinsurancedocno from tbl_assetinsurance where assetinsurance_pid = type_fid and remindermaster_fid = 2)" :
                        remindermaster == "3" ? "(select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 3)" :
                        remindermaster == "4" ? "'NA'" : "";
                        uni = "1088";
                        sqlString = "select " + asset + " as reminderdetails,reminder_pid,remindermaster_fid,type_fid,remindermaster_name,convert(varchar,set_date,105) as reminder_date, convert(varchar,reminder_date,105) as set_date,description from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = '" + remindermaster + "' and isanswered = 1 and reminder_date "; 
                    }
                    else if (remindermaster == "0")
                    {
                        uni = "1089";
                        sqlString = "select " +
                        "(select " +
                        "case " +
                        "WHEN remindermaster_fid = 1 THEN (select amcdocno from tbl_assetamc where assetamc_pid = type_fid and remindermaster_fid = 1) " +
                        "WHEN remindermaster_fid = 2 THEN (select assetinsurancedocno from tbl_assetinsurance where assetinsurance_pid = type_fid and remindermaster_fid = 2) " +
                        "WHEN remindermaster_fid = 3 THEN (select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 3) " +
                        "ELSE 'NA' END ) as reminderdetails," +
                        "reminder_pid,remindermaster_fid,type_fid,remindermaster_name,convert(varchar,set_date,105) as reminder_date, convert(varchar,reminder_date,105) "+ 
                        "as "+
                        "set_date,"+
                        "description from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and isanswered = 1 and reminder_date ";  
                    }

                    // Same date comparison as for pending items, applied here to reminder_date.
                    if(Condition == "ason" || Condition == "till")
                    {
                       if (orr == "R")
                        {
                            sqlString = sqlString + condi + " (select dateadd(day,(select ReminderDays from tbl_company where company_pid = '" + Users.CompanyId + "'),'" + Date1 + "')) ";
                        }
                        else
                        {
                            sqlString = sqlString + condi + "'" + Date1 + "'";
                        }
                    }
                    else if (Condition == "between")
                    {
                        sqlString = sqlString + " between '" + Date1 + "' and '" + Date2 + "'";
                    }
                }
                // Every search ends with the company filter, so the appended date condition must
                // be the last clause before it.
                sqlString = sqlString + " and company_fid = " + Users.CompanyId;
                dt = dtr.ExecuteDataTable(sqlString, out dtr.Err);
                return dt;                             
            }
      
           
            return dt;
        }

        /// <summary>
        /// Takes a Hashtable keyed "Reminders" for one new miscellaneous reminder or
        /// "BulkReminders" for a batch, and returns the count reported by UpdateDB. When both keys
        /// are present, only "Reminders" is used.
        /// </summary>
        public override int InsertData(Object o)
        {
            String sqlQuery = "";

            Hashtable Customer = (Hashtable)o;
            // Inserting for Reminders
            if (Customer.ContainsKey("Reminders"))
            {
                // Set Reminders
                FieldNames.Reminders[] fReminders = (FieldNames.Reminders[])Customer["Reminders"];
                // The two statements converts the date into a working date format.
                string rDate = "";
                // Only the first array element is used. An empty date string is stored as SQL
                // NULL; anything else is quoted after yymmdd.
                if (fReminders[0].Reminder_Date == "")
                {
                    rDate = "null";

                }
                else
                {
                    rDate = "'" + SqlText(DAL.MSDataTier.yymmdd(fReminders[0].Reminder_Date)) + "'";

                }
                // set_date is always today, formatted dd-MM-yyyy before yymmdd converts it.
                string setDate = "'" + DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy")) + "'";


                uni = "1090";
                // Inserts as type 4 (Miscellaneous), unanswered, with type_fid 0 since there is no
                // linked asset record.
                sqlQuery = "insert into tbl_reminders(" +
                "remindermaster_fid, " +
                "set_date, " +
                "reminder_date, " +
                "isanswered, " +
                "description, " +
                "user_fid, " +
                "company_fid, " +
                "type_fid) " +
                "values(" +
                4 + "," +
                setDate + "," +
                rDate + "," +
                0 + ",'" +
                (fReminders[0].Description ?? "").Replace("'", "''") + "', " +
                Users.UserId + ", " +
                Users.CompanyId + ",0)";
            }
            else if (Customer.ContainsKey("BulkReminders"))
            {
                // Builds one semicolon-separated batch covering every element, so a single
                // UpdateDB call applies them all.
                FieldNames.Reminders[] fBulk = (FieldNames.Reminders[])Customer["BulkReminders"];
                uni = "1091";
                for (int i = 0; i < fBulk.Length; i++)
                {
                    // A miscellaneous reminder already has a row, so attending it sets set_date to
                    // today and isanswered to 1. An AMC, insurance or warranty item has no row
                    // yet, so an answered 'System Set' row is inserted with its id in type_fid,
                    // which removes it from Alerts and pending searches.
                    if (fBulk[i].ReminderMaster_Fid == 4)
                    {
                        sqlQuery = sqlQuery + "update tbl_reminders set set_date = '" + (DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy"))) +"'"+
                        ",isanswered=1 where reminder_pid='" + SqlText(fBulk[i].Reminder_Pid) + "';";
                    }
                    else
                    {
                        sqlQuery = sqlQuery + "insert into tbl_reminders(" +
                    "remindermaster_fid, " +
                    "set_date, " +
                    "reminder_date, " +
                    "isanswered, " +
                    "description, " +
                    "user_fid, " +
                    "company_fid, " +
                    "type_fid) values (" +
                    fBulk[i].ReminderMaster_Fid + ",'"+(DAL.MSDataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy")))+"','" +
                    SqlText(DAL.MSDataTier.yymmdd(fBulk[i].Reminder_Date)) + "',1,'System Set'," + Users.UserId + "," +
                    Users.CompanyId + "," + fBulk[i].Type_Fid + ");";
                    }

                }
                if (sqlQuery.Length > 0)
                {
                    sqlQuery.Substring(0, sqlQuery.Length - 1);
                }
            }


            // When neither key is present, sqlQuery is still empty when it reaches UpdateDB.
            int result = dtr.UpdateDB(sqlQuery, out dtr.Err);
            // Any positive affected-row count is treated as success, even for a batch where only
            // some statements changed rows.
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Reminder was successfully set or attended.", dtr.Err);
            }
            else
            {
                // The error detail joins "M", the group name, "UI", the branch code and the data
                // tier's error text.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "UI" + uni + dtr.Err); ;
            }

            return result;
        }

        /// <summary>
        /// Expects a Hashtable with a "Reminders" array and edits only the reminder date and
        /// description of the first element's reminder_pid.
        /// </summary>
        public override int UpdateData(Object o)
        {
            string sqlQuery = "";
            Hashtable Customer = (Hashtable)o;
            // Set Reminders
            FieldNames.Reminders[] fReminders = (FieldNames.Reminders[])Customer["Reminders"];
            // A separate data tier instance is used here, so its Err, not the field's, carries any
            // error into the message.
            DAL.MSDataTier dte = new DAL.MSDataTier();

            // The two statements converts the date into a working date format.
            string rDate = "";
            // Same date rule as in InsertData: an empty string clears reminder_date to NULL.
            if (fReminders[0].Reminder_Date == "")
            {
                rDate = "null";

            }
            else
            {
                rDate = "'" + SqlText(DAL.MSDataTier.yymmdd(fReminders[0].Reminder_Date)) + "'";

            }

            uni = "1092";
            sqlQuery = "update tbl_reminders set reminder_date = " + rDate + ",description = '" + (fReminders[0].Description ?? "").Replace("'", "''") + "' " +
                       "where reminder_pid = '" + SqlText(fReminders[0].Reminder_Pid) + "'";

            int result = dte.UpdateDB(sqlQuery, out dte.Err);
            if (result > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for reminder were successfully updated.", dte.Err);
            }
            else
            {
                // Error detail uses "U" in place of "UI" before the branch code, so update
                // failures can be told apart from insert failures.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dte.Err); ;
            }

            return result;
        }
    }
}
