/*
 * Carries one reminder's keys, dates, type, answered flag, description, user and company as
 * settable properties. The three string getters double each single quote on read, so callers can
 * splice them into quoted SQL text. The integer getters return the stored value unchanged.
 */
using System;

namespace FieldNames
{
    public class Reminders
    {
        private Int32 reminder_pid;
        private Int32 remindermaster_fid;

        /// <summary>
        /// Dates are kept as strings, not DateTime, and their getters return the text with quotes
        /// doubled, with no parsing or format check.
        /// </summary>
        private string set_date;
        private string reminder_date;
        private Int32 type_fid;
        private Int32 isanswered;
        private string description;

        private Int32 user_fid;
        private Int32 company_fid;

        public Int32 Reminder_Pid
        {
            get { return reminder_pid; }
            set { reminder_pid = value; }
        }
        public Int32 ReminderMaster_Fid
        {
            get { return remindermaster_fid; }
            set { remindermaster_fid = value; }
        }
        public string Set_Date
        {
            get { return set_date.Replace("'","''"); }
            set { set_date = value; }
        }
        public string Reminder_Date
        {
            get { return reminder_date.Replace("'", "''"); }
            set { reminder_date = value; }
        }
        public Int32 Type_Fid
        {
            get { return type_fid; }
            set { type_fid = value; }
        }
        public Int32 IsAnswered
        {
            get { return isanswered; }
            set { isanswered = value; }
        }
        public string Description
        {
            // A description that was never set makes Replace throw on read; "it's due" reads back
            // as "it''s due".
            get { return description.Replace("'", "''"); }
            set { description = value; }
        }
        public Int32 User_Fid
        {
            get { return user_fid; }
            set { user_fid = value; }
        }
        public Int32 Company_Fid
        {
            get { return company_fid; }
            set { company_fid = value; }
        }
    }
}
