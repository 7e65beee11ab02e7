/*
 * Holds one department's id, name and code; the name and code getters hand back the stored text
 * with each single quote doubled.
 */
using System;

namespace FieldNames
{
    public class Department
    {
        /* Fieldnames Used To pass Data From Asp to Sql */
        private Int32 department_pid;
        private string departmentname;
        private string departmentcode;
       

        #region Public Properties
        public Int32 Department_Pid
        {
            get
            {
                return department_pid;
            }
            set
            {
                department_pid = value;
            }
        }
        public string DepartmentName
        {
            get
            {
                // The text is escaped on every read and stored as set, so "O'Hara" reads as
                // "O''Hara", and writing that back then reading gives "O''''Hara". The field
                // starts null, so reading before any set throws.
                return departmentname.Replace("\'", "\'\'");
            }
            set
            {
                departmentname = value;
            }
        }
        public string DepartmentCode
        {
            get
            {
                return departmentcode.Replace("\'", "\'\'");
            }
            set
            {
                departmentcode = value;
            }
        }
       #endregion
    }
}
