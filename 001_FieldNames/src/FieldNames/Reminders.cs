/*
 * Holds one reminder record with its master, type, user and company ids, an answered flag, two
 * dates and a description. The dates and description are strings returned with single quotes
 * doubled; the ints are returned unchanged.
 */
namespace FieldNames
{
    public class Reminders
    {
        private int reminder_pid;
        private int remindermaster_fid;
        private string set_date;
        private string reminder_date;
        private int type_fid;
        private int isanswered;
        private string description;
        private int user_fid;
        private int company_fid;

        public int Reminder_Pid
        {
            get { return reminder_pid; }
            set { reminder_pid = value; }
        }

        public int ReminderMaster_Fid
        {
            get { return remindermaster_fid; }
            set { remindermaster_fid = value; }
        }

        /// <summary>
        /// Set_Date and Reminder_Date are strings, so no order between them is enforced here, and
        /// either getter throws until its value is set.
        /// </summary>
        public string Set_Date
        {
            get { return set_date.Replace("'", "''"); }
            set { set_date = value; }
        }

        public string Reminder_Date
        {
            get { return reminder_date.Replace("'", "''"); }
            set { reminder_date = value; }
        }

        public int Type_Fid
        {
            get { return type_fid; }
            set { type_fid = value; }
        }

        /// <summary>
        /// IsAnswered is an int, not a bool, and any value is accepted.
        /// </summary>
        public int IsAnswered
        {
            get { return isanswered; }
            set { isanswered = value; }
        }

        public string Description
        {
            get { return description.Replace("'", "''"); }
            set { description = value; }
        }

        public int User_Fid
        {
            get { return user_fid; }
            set { user_fid = value; }
        }

        public int Company_Fid
        {
            get { return company_fid; }
            set { company_fid = value; }
        }

        public Reminders()
        {
        }
    }
}
