/*
 * Holds a reminder master id and name. The name getter doubles each single quote on every read
 * while the setter stores the text as given, so reading an unset name throws a
 * NullReferenceException.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace FieldNames
{
    public class ReminderMaster
    {
        private int remindermaster_pid;
        public int ReminderMaster_Pid
        {
            get { return remindermaster_pid; }
            set { remindermaster_pid = value; }
        }

        private string remindermaster_name;
        public string ReminderMaster_Name
        {
            get { return remindermaster_name.Replace("'", "''"); }
            set { remindermaster_name = value; }

        }
        public ReminderMaster()
        { }

    }
}
