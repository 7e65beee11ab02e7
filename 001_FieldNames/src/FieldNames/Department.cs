/*
 * Holds a department id and name. The name is returned with single quotes doubled for SQL
 * literals, and reading it before it is set throws because Replace runs on null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace FieldNames
{
    public class Department
    {
        private int department_pid;
        public int Department_Pid
        {
            get { return department_pid; }
            set { department_pid = value; }
        }

        private string departmentname;
        public string DepartmentName
        {
            get { return departmentname.Replace("'", "''"); }
            set { departmentname = value; }

        }
    }
}
