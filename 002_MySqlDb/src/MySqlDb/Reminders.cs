/*
 * Builds MySQL statements for a reminder module as concatenated text and runs them through
 * DataTier, turning a pipe-separated command string or a Hashtable of FieldNames.Reminders records
 * into queries. SelectData answers list, lookup, alert-count and search requests. InsertData
 * records new miscellaneous reminders or marks due items as attended, and UpdateData edits one
 * reminder's date and description. SelectDataSet gathers due items per location together with mail
 * settings and recipient users. System items (AMC, insurance, warranty, lease, asset life, pending
 * excise certificates) are found by date rules and stay due until InsertData writes a
 * tbl_reminders row for them, which the not-in subqueries of the queries then exclude.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DAL;
using System.Collections; 
using System.Globalization;

namespace MySqlDb
{
    /// <summary>
    /// Overrides FamsData's select, insert and update entry points; callers pick the operation by
    /// the first pipe-separated field of the argument or by the Hashtable key they pass.
    /// </summary>
    public class Reminders : FamsData
    {
        /// <summary>
        /// Shared DataTier used by InsertData and SelectDataSet; its Err field receives the error
        /// text of each call through the out argument and is read back for the messages, while
        /// SelectData and UpdateData create their own DataTier per call.
        /// </summary>
        DataTier dtr = new DataTier();
        /// <summary>
        /// Code of the branch last taken, set by SelectData, InsertData and UpdateData but read
        /// only when InsertData or UpdateData builds an error message, so a value left by an
        /// earlier call on the same instance appears if the current call sets none.
        /// </summary>
        string uni = "";
        public Reminders()
        {
             
        }

        /// <summary>
        /// Prepares text for a single-quoted MySQL literal by doubling each backslash and each
        /// single quote, so a value O'Neil becomes O''Neil and one backslash becomes two. A null
        /// input returns null, which C# concatenation turns into nothing between the quotes, giving
        /// an empty literal.
        /// </summary>
        private static string SqlText(string s)
        {
            if (s == null)
                return null;
            return s.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Turns any value into an integer literal: the value is converted with the invariant
        /// culture, trimmed and parsed as a long, and the parsed number is written back, so only a
        /// sign and digits reach the query. " 42 " gives 42 and "-7" gives -7, while "12a", "4.5",
        /// an empty string, a value beyond the long range or null gives the word null, and a
        /// comparison such as reminder_pid = null matches no row in SQL.
        /// </summary>
        private static string SqlNumber(object v)
        {
            long n;
            if (v != null && long.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                return n.ToString(CultureInfo.InvariantCulture);
            return "null";
        }

        /// <summary>
        /// Splits the command on '|' and runs one query per command: LoadDdl reads every
        /// tbl_remindermaster row, LoadData reads one reminder by the id in the second field,
        /// Alerts counts due items per master id, LoadCompany reads company rows, and Search builds
        /// a filtered list. An unknown command returns an empty DataTable; a command lacking a
        /// field its branch indexes throws IndexOutOfRangeException, and a null argument throws
        /// NullReferenceException at ToString.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            string FinalQuery = "";
            string oo = o.ToString();
            // Fields are positional and compared exactly, without trimming, so " LoadDdl" or a
            // field with a trailing space matches no branch.
            string[] operation = oo.Split('|');
            DataTier d = new DataTier();
            DataTable dt = new DataTable();
            if (operation[0].ToString() == "LoadDdl")
            {
                uni = "1081";
                FinalQuery = "select * from tbl_remindermaster";

                dt = d.ExecuteDataTable(FinalQuery, out d.Err);

                return dt;
            }
            else if (operation[0].ToString() == "LoadData")
            {
                uni = "1082";
                // The id goes through SqlNumber, so a non-numeric id yields reminder_pid = null
                // and an empty table rather than an error.
                FinalQuery = "select * from tbl_reminders where reminder_pid = " + SqlNumber(operation[1]) + "";

                dt = d.ExecuteDataTable(FinalQuery, out d.Err);

                return dt;
            }
            else if (operation[0].ToString() == "Alerts")
            {
                uni = "1083";
                // One row per master id, labelled with its count, e.g. Expiry of Warranty (3) with
                // remindermaster_pid 3. An item counts when its date column is on or before today
                // plus the company's lead days (amcexpiryreminder, insuranceexpiryreminder,
                // ReminderDays, or a fixed 180 for excise) and no tbl_reminders row of that master
                // id has its id as type_fid. With ReminderDays 30, a warranty ending 30 days from
                // now counts and one ending in 31 does not; overdue items keep counting since
                // there is no lower bound. Distinct constant ids stop UNION merging rows.
                FinalQuery = "select concat('Expiry of AMC (',count(assetamc_pid),')') as remindermaster_name,1 as remindermaster_pid from tbl_assetamc where amcupto <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (select amcexpiryreminder from tbl_company where company_pid =" + Users.CompanyId + ") day)) and assetamc_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and  remindermaster_fid = 1) and company_fid =" + Users.CompanyId + "" +
                              "  union select concat('Expiry of Insurance (',count(assetinsurance_pid),')') as remindermaster_name,2 as remindermaster_pid from tbl_assetinsurance where insuranceupto <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (select insuranceexpiryreminder from tbl_company where company_pid =" + Users.CompanyId + ") day)) and assetinsurance_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and  remindermaster_fid = 2) and company_fid =" + Users.CompanyId + "" +
                              "  union select concat('Expiry of Warranty (',count(assetdetail_pid),')') as remindermaster_name,3 as remindermaster_pid from tbl_assetdetails where warrantyupto <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + ") day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and  remindermaster_fid = 3) and company_fid =" + Users.CompanyId + "" +
                              "  union select concat('Ending Of Lease (',count(assetdetail_pid),')') as remindermaster_name,5 as remindermaster_pid from tbl_assetdetails where leasedate <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + ") day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and  remindermaster_fid = 5) and company_fid =" + Users.CompanyId + "" +
                              "  union select concat('Expiry Of Asset (',count(assetdetail_pid),')') as remindermaster_name,6 as remindermaster_pid from tbl_assetdetails where estimatedlifeexpirydate <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + ") day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and  remindermaster_fid = 6) and company_fid =" + Users.CompanyId + "" +
                              "  union select concat('Excise Certificate Pending (',count(assetdetail_pid),')') as remindermaster_name,7 as remindermaster_pid from tbl_assetdetails join tbl_epcg on assetdetail_fid=assetdetail_pid where isepcg=1 and ifnull(hascertificate,0)=0 and purchasedate <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (180) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and  remindermaster_fid = 7) and tbl_assetdetails.company_fid =" + Users.CompanyId + "" +
                              "  union select concat('Miscellaneous (',count(reminder_pid),')') as remindermaster_name,4 as remindermaster_pid from tbl_reminders where reminder_date <= (select date_add('" + DateTime.Now.ToString("yyyy-MM-dd") + "',interval (select ReminderDays from tbl_company where company_pid =" + Users.CompanyId + ") day)) and remindermaster_fid = 4 and ifnull(isanswered,0) = 0 and company_fid =" + Users.CompanyId + "";

                dt = d.ExecuteDataTable(FinalQuery, out d.Err);

                return dt;
            }
            else if (operation[0].ToString() == "LoadCompany")
            {
                uni = "1082";
                FinalQuery = "select * from tbl_company";

                dt = d.ExecuteDataTable(FinalQuery, out d.Err);

                return dt;
            }
            else if (operation[0].ToString() == "Search")
            {
                // Search fields in order: kind id (0 for all kinds), option (0 for system items
                // and open miscellaneous reminders, 1 for answered reminders), time mode (ason,
                // till or between), two dates, and exp, where R widens the single-date bound by
                // lead days.
                string type = operation[1].ToString();
                string option = operation[2].ToString();
                string time = operation[3].ToString(); 
                // Both dates are converted even when only date1 is used, so Search always needs
                // all seven fields, operation[0] through operation[6].
                string date1 = SqlText(Convert.ToString(DataTier.yymmdd(operation[4].ToString())));
                string date2 = SqlText(Convert.ToString(DataTier.yymmdd(operation[5].ToString())));
                string exp = operation[6].ToString();
                string t1 = "";


                // t1 holds the comparison for the single-date modes: ason tests equality with the
                // date and till includes everything on or before it; for between or any other mode
                // it stays empty and only the between branches add a condition.
                if (time == "ason")
                {
                    t1 = " = ";
                }
                else if (time == "till")
                {
                    t1 = " <= ";
                }
                // Option 0 starts each query with its column list and ends it with the date column
                // name, so the comparison appended below completes the WHERE clause. Each system
                // kind excludes items whose id already appears as type_fid in a tbl_reminders row
                // of its master id, which is how rows written by InsertData's bulk branch hide an
                // item from later searches.
                if (option == "0")
                {
                    if (type == "1")
                    {
                        uni = "1084";
                        FinalQuery = "select amcdocno as reminderdetails,0 as reminder_pid,1 as remindermaster_fid,assetamc_pid as type_fid,'Expiry of AMC' as remindermaster_name,'System Set' as set_date,date_format(amcupto,'%d-%m-%Y') as reminder_date,'System Set' as description from tbl_assetamc where assetamc_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 1) and amcupto ";
                    }
                    else if (type == "2")
                    {
                        uni = "1085";
                        FinalQuery = "select assetinsurancedocno as reminderdetails,0 as reminder_pid,2 as remindermaster_fid,assetinsurance_pid as type_fid,'Expiry of Insurance' as remindermaster_name,'System Set' as set_date,date_format(insuranceupto,'%d-%m-%Y') as reminder_date,'System Set' as description from tbl_assetinsurance where assetinsurance_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 2) and insuranceupto ";
                    }
                    else if (type == "3")
                    {
                        uni = "1086";
                        FinalQuery = "select assetcode as reminderdetails,0 as reminder_pid,3 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Warranty' as remindermaster_name,'System Set' as set_date,date_format(warrantyupto,'%d-%m-%Y') as reminder_date,'System Set' as description from tbl_assetdetails where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 3) and warrantyupto ";
                    }
                    else if (type == "4")
                    {
                        uni = "1087";
                        FinalQuery = "select 'NA' as reminderdetails,reminder_pid,4 as remindermaster_fid,type_fid,'Miscellaneous' as remindermaster_name,date_format(set_date,'%d-%m-%Y') as set_date,date_format(reminder_date,'%d-%m-%Y') as reminder_date,description from tbl_reminders where company_fid = '" + Users.CompanyId + "' and isanswered = 0  and remindermaster_fid = 4 and reminder_date ";
                    }
                    else if (type == "5")
                    {
                        uni = "1086";
                        FinalQuery = "select assetcode as reminderdetails,0 as reminder_pid,5 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Lease' as remindermaster_name,'System Set' as set_date,date_format(leasedate,'%d-%m-%Y') as reminder_date,'System Set' as description from tbl_assetdetails where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 5) and leasedate ";
                    }
                    else if (type == "6")
                    {
                        uni = "1086";
                        FinalQuery = "select assetcode as reminderdetails,0 as reminder_pid,6 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Asset' as remindermaster_name,'System Set' as set_date,date_format(estimatedlifeexpirydate,'%d-%m-%Y') as reminder_date,'System Set' as description from tbl_assetdetails where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 6) and estimatedlifeexpirydate ";
                    }
                    else if (type == "7")
                    {
                        uni = "1086";
                        FinalQuery = "select assetcode as reminderdetails,0 as reminder_pid,7 as remindermaster_fid,assetdetail_pid as type_fid,'Excise Certificate Pending' as remindermaster_name,'System Set' as set_date,date_format(purchasedate,'%d-%m-%Y') as reminder_date,'System Set' as description from tbl_assetdetails join tbl_epcg on assetdetail_fid=assetdetail_pid where isepcg=1 and ifnull(hascertificate,0)=0 and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 7) and  tbl_assetdetails.company_fid=" + Users.CompanyId + " and purchasedate ";
                    }

                    // For kinds 1 to 6 with exp R the bound is date1 plus the kind's lead days,
                    // otherwise date1 itself. Example: type 3, till, exp R and ReminderDays 30
                    // append warrantyupto <= (select date_add(date1, interval 30 day)), listing
                    // warranties ending up to 30 days after date1 once the company filter is added
                    // at the end.
                    if (time == "ason" || time == "till")
                    {
                        if (type == "1" || type == "2" || type == "3" || type == "4" || type == "5" || type == "6")
                        {
                            if (exp == "R")
                            {
                                if (type == "1")
                                {
                                    FinalQuery = FinalQuery + "" + t1 + " (select date_add('" + date1 + "',interval (select amcexpiryreminder from tbl_company where company_pid = '" + Users.CompanyId + "') day)) ";
                                }
                                else if (type == "2")
                                {
                                    FinalQuery = FinalQuery + "" + t1 + " (select date_add('" + date1 + "',interval (select insuranceexpiryreminder from tbl_company where company_pid = '" + Users.CompanyId + "') day)) ";
                                }
                                else
                                {
                                    FinalQuery = FinalQuery + "" + t1 + " (select date_add('" + date1 + "',interval (select ReminderDays from tbl_company where company_pid = '" + Users.CompanyId + "') day)) ";
                                }
                            }
                            else
                            {
                                FinalQuery = FinalQuery + "" + t1 + "'" + date1 + "'";
                            }
                        }
                        // Kind 7 uses a fixed 180-day lead instead of a tbl_company column, so it
                        // has its own block; the else branch that follows belongs to this test and
                        // covers the all-kinds request.
                        if (type == "7")
                        {
                            if (exp == "R")
                            {
                                FinalQuery = FinalQuery + "" + t1 + " (select date_add('" + date1 + "',interval (180) day)) ";
                            }
                            else
                            {
                                FinalQuery = FinalQuery + "" + t1 + "'" + date1 + "'";
                            }
                        }
                        else if (type == "0")
                        {
                            // For kind 0 the per-kind start is discarded and a union is built;
                            // system kinds compare their end dates with date1 minus ReminderDays
                            // and report that shifted date as reminder_date, while miscellaneous
                            // reminders compare reminder_date with date1 directly. Kind 7 is not
                            // part of this union and exp is not consulted.
                            FinalQuery = "select 0 as reminder_pid,1 as remindermaster_fid,assetamc_pid as type_fid,'Expiry of AMC' as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "',interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetamc where amcupto " + t1 + "  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetamc_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 1) " +
                                   " union select 0 as reminder_pid,2 as remindermaster_fid,assetinsurance_pid as type_fid,'Expiry of Insurance' as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetinsurance where insuranceupto " + t1 + "  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetinsurance_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 2) " +
                                   " union select 0 as reminder_pid,3 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Warranty' as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetdetails where warrantyupto " + t1 + "  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 3) " +
                                   " union select 0 as reminder_pid,5 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Lease' as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetdetails where leasedate " + t1 + "  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 5) " +
                                   " union select 0 as reminder_pid,6 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Asset' as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetdetails where estimatedlifeexpirydate " + t1 + "  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 6) " +
                                   " union select reminder_pid,4 as remindermaster_fid,type_fid,'Miscellaneous' as remindermaster_name,set_date,reminder_date,description from tbl_reminders where reminder_date " + t1 + "  '" + date1 + "'  and company_fid = " + Users.CompanyId + "";
                        }
                    }
                    else if (time == "between")
                    {
                        // between appends an inclusive range over date1 and date2 for any single
                        // kind, with no lead days even when exp is R.
                        if (type == "1" || type == "2" || type == "3" || type == "4" || type == "5" || type == "6" || type == "7")
                        {
                            FinalQuery = FinalQuery + " between '" + date1 + "' and '" + date2 + "'";
                        }
                        else if (type == "0")
                        {
                            // The all-kinds range query finds each master id and name by matching
                            // remindermaster_name against LIKE patterns (amc, ins, war, lease,
                            // asset, misc), so each pattern needs exactly one matching
                            // tbl_remindermaster row for its scalar subquery; system kinds shift
                            // both bounds back by ReminderDays.
                            FinalQuery = "select 0 as reminder_pid,(select remindermaster_pid from tbl_remindermaster where remindermaster_name like '%amc%') as remindermaster_fid,assetamc_pid as type_fid,(select remindermaster_name from tbl_remindermaster where remindermaster_name like '%amc%') as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "',interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetamc where amcupto between  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and (select date_sub('" + date2 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetamc_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_name like '%amc%') " +
                                   " union select 0 as reminder_pid,(select remindermaster_pid from tbl_remindermaster where remindermaster_name like '%ins%') as remindermaster_fid,assetinsurance_pid as type_fid,(select remindermaster_name from tbl_remindermaster where remindermaster_name like '%ins%') as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetinsurance where insuranceupto between  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and (select date_sub('" + date2 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetinsurance_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_name like '%ins%') " +
                                   " union select 0 as reminder_pid,(select remindermaster_pid from tbl_remindermaster where remindermaster_name like '%war%') as remindermaster_fid,assetdetail_pid as type_fid,(select remindermaster_name from tbl_remindermaster where remindermaster_name like '%war%') as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetdetails where warrantyupto between  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and (select date_sub('" + date2 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_name like '%war%') " +
                                   " union select 0 as reminder_pid,(select remindermaster_pid from tbl_remindermaster where remindermaster_name like '%lease%') as remindermaster_fid,assetdetail_pid as type_fid,(select remindermaster_name from tbl_remindermaster where remindermaster_name like '%lease%') as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetdetails where leasedate between  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and (select date_sub('" + date2 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_name like '%lease%') " +
                                   " union select 0 as reminder_pid,(select remindermaster_pid from tbl_remindermaster where remindermaster_name like '%asset%') as remindermaster_fid,assetdetail_pid as type_fid,(select remindermaster_name from tbl_remindermaster where remindermaster_name like '%asset%') as remindermaster_name,'System Set' as set_date,(select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) as reminder_date,'System Set' as description from tbl_assetdetails where estimatedlifeexpirydate between  (select date_sub('" + date1 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and (select date_sub('" + date2 + "' ,interval (select ReminderDays from tbl_company where company_pid = " + Users.CompanyId + " ) day)) and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_name like '%asset%') " +
                                   " union select reminder_pid,(select remindermaster_pid from tbl_remindermaster where remindermaster_name like '%misc%') as remindermaster_fid,type_fid,(select remindermaster_name from tbl_remindermaster where remindermaster_name like '%misc%') as remindermaster_name,set_date,reminder_date,description from tbl_reminders where reminder_date between  '" + date1 + "' and '" + date2 + "'";
                        }
                    }
                }
                else if (option == "1")
                {
                    // Option 1 lists answered reminders (isanswered = 1) from tbl_reminders joined
                    // to tbl_remindermaster; for a single kind, Type becomes a correlated subquery
                    // that fetches the item's document number or asset code by type_fid, or the
                    // literal NA for miscellaneous reminders.
                    if (type == "1" || type == "2" || type == "3" || type == "4" || type == "5" || type == "6" || type == "7")
                    {
                        // Type stays empty only if type matches none of the literals, which the
                        // enclosing test rules out.
                        string Type = "";

                        if (type == "1")
                        {
                            Type = "(select amcdocno from tbl_assetamc where assetamc_pid = type_fid and remindermaster_fid = 1)";
                        }
                        else if (type == "2")
                        {
                            Type = "(select assetinsurancedocno from tbl_assetinsurance where assetinsurance_pid = type_fid and remindermaster_fid = 2)";
                        }
                        else if (type == "3")
                        {
                            Type = "(select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 3)";
                        }
                        else if (type == "5")
                        {
                            Type = "(select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 5)";
                        }
                        else if (type == "6")
                        {
                            Type = "(select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 6)";
                        }
                        else if (type == "7")
                        {
                            Type = "(select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 7)";
                        }
                        else if (type == "4")
                        {
                            Type = "'NA'";
                        }

                        uni = "1088";

                        // type reaches this text only after matching one of the literals 1 to 7
                        // above, so the quoted master id is always one of those digits.
                        FinalQuery = "select " + Type + " as reminderdetails,reminder_pid,remindermaster_fid,type_fid,remindermaster_name,date_format(set_date,'%d-%m-%Y') as reminder_date,date_format(reminder_date,'%d-%m-%Y') as set_date,description from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = '" + type + "' and isanswered = 1 and reminder_date ";
                    }
                    else if (type == "0")
                    {
                        uni = "1089";

                        // For all kinds a CASE on remindermaster_fid picks the same detail lookups
                        // as the single-kind branch, falling back to NA for master ids without a
                        // lookup, such as 4.
                        FinalQuery = "select (select case WHEN remindermaster_fid = 1 THEN (select amcdocno from tbl_assetamc where assetamc_pid = type_fid and remindermaster_fid = 1) " +
                        " WHEN remindermaster_fid = 2 THEN (select assetinsurancedocno from tbl_assetinsurance where assetinsurance_pid = type_fid and remindermaster_fid = 2) " +
                        " WHEN remindermaster_fid = 3 THEN (select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 3) " +
                        " WHEN remindermaster_fid = 5 THEN (select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 5) " +
                        " WHEN remindermaster_fid = 6 THEN (select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 6) " +
                        " WHEN remindermaster_fid = 7 THEN (select assetcode from tbl_assetdetails where assetdetail_pid = type_fid and remindermaster_fid = 7) " +
                        " ELSE 'NA' END ) as reminderdetails,reminder_pid,remindermaster_fid,type_fid,remindermaster_name,date_format(set_date,'%d-%m-%Y') as reminder_date,date_format(reminder_date,'%d-%m-%Y') as set_date,description from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and isanswered = 1 and reminder_date ";
                    }

                    // Answered reminders are filtered on their own reminder_date, and exp R always
                    // widens by ReminderDays here, whatever the kind.
                    if (time == "ason" || time == "till")
                    {
                        if (exp == "R")
                        {
                            FinalQuery = FinalQuery + "" + t1 + " (select date_add('" + date1 + "',interval (select ReminderDays from tbl_company where company_pid = '" + Users.CompanyId + "') day)) ";
                        }
                        else
                        {
                            FinalQuery = FinalQuery + "" + t1 + "'" + date1 + "'";
                        }
                    }
                    else if (time == "between")
                    {
                        FinalQuery = FinalQuery + " between '" + date1 + "' and '" + date2 + "'";
                    }
                }

                // The pending excise query already filters on tbl_assetdetails.company_fid inside
                // the join, and a bare company_fid would be ambiguous once tbl_epcg is joined, so
                // it is left out here. The condition is added last because every other branch ends
                // with an open date comparison that must be closed first.
                if (type != "7" || option == "1") //for every reminder except pending excise
                {
                    FinalQuery = FinalQuery + " and company_fid = " + Users.CompanyId;
                }



                dt = d.ExecuteDataTable(FinalQuery, out d.Err);

                return dt;
            }

            // Reached only when the command matches no branch; dt is still the empty table created
            // above.
            return dt;
        }

        /// <summary>
        /// Builds one SQL text from the Hashtable, runs it through the shared dtr, shows a success
        /// or error message depending on whether UpdateDB returned a positive count, and returns
        /// that count. With neither key present the text stays empty and is still sent to UpdateDB.
        /// </summary>
        public override int InsertData(object o)
        {
            string FinalQuery = "";
            // The cast throws InvalidCastException when the argument isn't a Hashtable;
            // ContainsKey picks the branch, and Reminders wins when both keys are present.
            Hashtable ht = (Hashtable)o;
            if (ht.ContainsKey("Reminders"))
            {
                // Only the first element is used; it becomes a miscellaneous reminder (master 4)
                // with type_fid 0, set_date today and reminder_date from the record or NULL.
                FieldNames.Reminders[] p = (FieldNames.Reminders[])ht["Reminders"];
                string val = "";

                // An empty date is written as SQL NULL.
                if (p[0].Reminder_Date == "")
                    val = "null";
                else
                    val = "'" + SqlText(Convert.ToString(DataTier.yymmdd(p[0].Reminder_Date))) + "'";

                // Today's date is formatted as dd-MM-yyyy and passed through the same
                // DataTier.yymmdd conversion applied to user-entered dates.
                string sDate = "'" + DataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy")) + "'";

                uni = "1090";
                // isanswered 0 keeps the new row counted by Alerts and listed by pending searches
                // until a bulk call marks it answered.
                FinalQuery = "insert into tbl_reminders(remindermaster_fid, set_date, reminder_date, isanswered, description, user_fid, company_fid, type_fid) values(4," + sDate + "," + val + ", 0,'" + SqlText(p[0].Description) + "', " + Users.UserId + ", " + Users.CompanyId + ",0)";
            }
            else if (ht.ContainsKey("BulkReminders"))
            {
                // Each element either answers an existing miscellaneous reminder or records a
                // system item as attended; statements end with semicolons and are sent as one
                // batch, so array order is execution order.
                FieldNames.Reminders[] p = (FieldNames.Reminders[])ht["BulkReminders"];

                uni = "1091";
                for (int i = 0; i < p.Length; i++)
                {
                    if (p[i].ReminderMaster_Fid == 4)
                    {
                        // Master 4 rows already exist in tbl_reminders, so they are updated in
                        // place: isanswered becomes 1 and set_date is overwritten with today,
                        // which option 1 searches then show.
                        FinalQuery = FinalQuery + "update tbl_reminders set set_date = '" + DataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy")) + "',isanswered=1 where reminder_pid='" + SqlText(Convert.ToString(p[i].Reminder_Pid)) + "';";
                    }
                    else
                    {
                        // Other kinds have no row of their own yet; inserting one with the item's
                        // id as type_fid and isanswered 1 is what the not-in subqueries in
                        // SelectData and SelectDataSet match, dropping the item from alerts and
                        // pending lists. Example: a warranty item with assetdetail_pid 15 gets a
                        // row with master 3 and type_fid 15.
                        FinalQuery = FinalQuery + "insert into tbl_reminders(remindermaster_fid, set_date, reminder_date, isanswered, description, user_fid, company_fid, type_fid) values (" + SqlNumber(p[i].ReminderMaster_Fid) + ",'" + DataTier.yymmdd(DateTime.Now.ToString("dd-MM-yyyy")) + "','" + SqlText(Convert.ToString(DataTier.yymmdd(p[i].Reminder_Date))) + "',1,'System Set'," + Users.UserId + "," + Users.CompanyId + "," + SqlNumber(p[i].Type_Fid) + ");";
                    }
                }
                if (FinalQuery.Length > 0)
                    FinalQuery.Substring(0, FinalQuery.Length - 1);
            }

            // One call runs the whole text, so for a bulk batch ret is whatever count UpdateDB
            // reports for it, and the message depends only on that count being above zero.
            int ret = dtr.UpdateDB(FinalQuery, out dtr.Err);

            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Reminder was successfully set or attended.", dtr.Err);
            }
            else
            {
                // The error detail joins M, Users.GPName, UI, the branch code in uni and dtr.Err
                // into one string.
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "UI" + uni + "" + dtr.Err);
            }
            return ret;
        }

        /// <summary>
        /// Changes reminder_date and description of the reminder whose id is in the first record
        /// under the Reminders key. Without that key the Hashtable indexer returns null and
        /// indexing p throws NullReferenceException; a non-numeric id gives reminder_pid = null,
        /// which matches no row.
        /// </summary>
        public override int UpdateData(object o)
        {
            Hashtable ht = (Hashtable)o;
            FieldNames.Reminders[] p = (FieldNames.Reminders[])ht["Reminders"];

            DataTier d = new DataTier();

            string val = "";

            // Same date rule as InsertData: an empty string gives NULL, anything else goes through
            // DataTier.yymmdd and SqlText into quotes; a null Reminder_Date is not equal to the
            // empty string and takes the second path.
            if (p[0].Reminder_Date == "")
                val = "null";
            else
                val = "'" + SqlText(Convert.ToString(DataTier.yymmdd(p[0].Reminder_Date))) + "'";

            uni = "1092";
            string FinalQuery = "update tbl_reminders set reminder_date = " + val + ",description = '" + SqlText(p[0].Description) + "' where reminder_pid = " + SqlNumber(p[0].Reminder_Pid) + "";

            int ret = d.UpdateDB(FinalQuery, out d.Err);

            if (ret > 0)
            {
                DisplayMessage.ShowMessage(1, "Details for reminder were successfully updated.", d.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + "" + d.Err);
            }

            return ret;
        }

        /// <summary>
        /// Handles only AssetReminders|companyId: one batch of three statements gives due items,
        /// one mail configuration row for the company, and users with both an email address and a
        /// non-empty remainderlist. Any other command returns the empty DataSet created here.
        /// </summary>
        public override DataSet SelectDataSet(object o)
        {
            DataSet res = new DataSet();

            // action[0] is the command and action[1] the company id; AssetReminders with no second
            // field throws IndexOutOfRangeException.
            string var = o.ToString();
            string[] action = var.Split('|');
            string FinalQuery = "";

            if (action[0].ToString() == "AssetReminders")
            {
                // The yyy custom format pads the year to at least three digits, so for a
                // four-digit year it gives the same text as yyyy.
                string dt = DateTime.Now.ToString("yyy-MM-dd");
                // The company id goes through SqlNumber before being placed in every statement of
                // the batch.
                string comp = SqlNumber(action[1]);

                // Due items use the same windows as the Alerts query (kind-specific tbl_company
                // lead days, 180 days for excise) but return one row per asset with its location
                // and emailid, reaching the asset through the AMC and insurance detail tables. The
                // trailing order by location_pid sorts the whole union, grouping rows by location,
                // and items already recorded in tbl_reminders are excluded.
                FinalQuery = @"
                   select assetcode as reminderdetails,0 as reminder_pid,1 as remindermaster_fid,assetamc_pid as type_fid,'Expiry of AMC' as remindermaster_name,'AMC' as remindertype,date_format(amcupto,'%d-%m-%Y') as reminder_date,location_pid,locationname,emailid 
                   from tbl_assetamc
                  join tbl_assetamcdetails on assetamc_pid = assetamc_fid
                  join tbl_assetdetails on assetdetail_pid = assetdetail_fid
                  join tbl_assets on asset_pid = asset_fid
                  join tbl_location on location_pid = location_fid 
                  where assetamc_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 1) and amcupto 
                 <=(select date_add('" + dt + @"',interval (select amcexpiryreminder from tbl_company where company_pid = '" + comp + @"') day)) and tbl_assetdetails.company_fid = " + comp + @" 

                union

                select assetcode as reminderdetails,0 as reminder_pid,2 as remindermaster_fid,assetinsurance_pid as type_fid,'Expiry of Insurance' as remindermaster_name,'INSURANCE' as remindertype,date_format(insuranceupto,'%d-%m-%Y') as reminder_date,location_pid,locationname,emailid  
                from tbl_assetinsurance 
                join tbl_assetinsurancedetails on assetinsurance_pid = assetinsurance_fid
                join tbl_assetdetails on assetdetail_pid = assetdetail_fid
                join tbl_assets on asset_pid = asset_fid
                join tbl_location on location_pid = location_fid
                where assetinsurance_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 2) and insuranceupto 
                <=(select date_add('" + dt + @"',interval (select insuranceexpiryreminder from tbl_company where company_pid = '" + comp + @"') day)) and tbl_assetdetails.company_fid = " + comp + @" 


                union

                select assetcode as reminderdetails,0 as reminder_pid,3 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Warranty' as remindermaster_name,'WARRANTY' as remindertype,date_format(warrantyupto,'%d-%m-%Y') as reminder_date,location_pid,locationname,emailid   
                from tbl_assetdetails
                join tbl_assets on asset_pid = asset_fid
                join tbl_location on location_pid = location_fid 
                where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 3) and warrantyupto 
                <=(select date_add('" + dt + @"',interval (select ReminderDays from tbl_company where company_pid = '" + comp + @"') day)) and tbl_assetdetails.company_fid = " + comp + @" 

                  

                union

                select assetcode as reminderdetails,0 as reminder_pid,5 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Lease' as remindermaster_name,'LEASE' as remindertype,date_format(leasedate,'%d-%m-%Y') as reminder_date ,location_pid,locationname,emailid  
                from tbl_assetdetails
                join tbl_assets on asset_pid = asset_fid
                join tbl_location on location_pid = location_fid
                where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 5) and leasedate 
                <=(select date_add('" + dt + @"',interval (select ReminderDays from tbl_company where company_pid = '" + comp + @"') day)) and tbl_assetdetails.company_fid = " + comp + @" 

                union

                select assetcode as reminderdetails,0 as reminder_pid,6 as remindermaster_fid,assetdetail_pid as type_fid,'Expiry of Asset' as remindermaster_name,'ASSET' as remindertype,date_format(estimatedlifeexpirydate,'%d-%m-%Y') as reminder_date,location_pid,locationname,emailid   
                from tbl_assetdetails 
                join tbl_assets on asset_pid = asset_fid
                join tbl_location on location_pid = location_fid
                where assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 6) and estimatedlifeexpirydate 
                <=(select date_add('" + dt + @"',interval (select ReminderDays from tbl_company where company_pid = '" + comp + @"') day)) and tbl_assetdetails.company_fid = " + comp + @" 

                union

                select assetcode as reminderdetails,0 as reminder_pid,7 as remindermaster_fid,assetdetail_pid as type_fid,'Excise Certificate Pending' as remindermaster_name,'EXCISE' as remindertype,date_format(purchasedate,'%d-%m-%Y') as reminder_date,location_pid,locationname,emailid   
                from tbl_assetdetails 
                join tbl_assets on asset_pid = asset_fid
                join tbl_location on location_pid = location_fid
                join tbl_epcg on assetdetail_fid=assetdetail_pid where isepcg=1 and ifnull(hascertificate,0)=0 and assetdetail_pid not in (select type_fid from tbl_reminders,tbl_remindermaster where remindermaster_fid = remindermaster_pid and remindermaster_fid = 7) and  tbl_assetdetails.company_fid='" + comp + @"' and purchasedate
                <=(select date_add('" + dt + @"',interval (180) day)) and tbl_assetdetails.company_fid = " + comp + @" order by location_pid ";

                // Semicolons place the mail configuration and user queries after the item list in
                // the same batch, in that order.
                FinalQuery = FinalQuery + "; select * from tbl_emailconfig  where  company_fid=" + comp + " limit 1 ";
                FinalQuery = FinalQuery + "; select * from tbl_usermaster  where  company_fid=" + comp + " and  ifnull(useremailid,'')<>'' and ifnull(remainderlist,'')<>''";

                // All three statements run in a single ExecuteDataSet call on the shared dtr, with
                // its error text written to dtr.Err.
                res = dtr.ExecuteDataSet(FinalQuery, out dtr.Err);

            }

            return res;
        }
    }
}
