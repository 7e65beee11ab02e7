/*
 * Holds a reminder master's id and name; the name getter doubles each single quote so the value
 * can sit inside a quoted SQL literal.
 */
using System;
using DAL;

namespace FieldNames
{
    public class ReminderMaster
    {
        int remindermaster_pid;
        string remindermaster_name;
        public int ReminderMaster_Pid
        {
            get
            {
                return remindermaster_pid;
            }
            set
            {
                remindermaster_pid = value;
            }
        }
        public string ReminderMaster_Name
        {
            get
            {
                // Throws NullReferenceException if read before the name is set.
                return remindermaster_name.Replace("'", "''");
            }
            set
            {
                remindermaster_name = value;
            }
        }
        public ReminderMaster()
        {
        }
    }
}
