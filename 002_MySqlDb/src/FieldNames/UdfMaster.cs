/*
 * Holds an id and a field name; FieldName doubles single quotes on every read, so a'b reads as
 * a''b while the stored value stays unchanged, and reading it before any set throws.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;

namespace FieldNames
{
    public class UdfMaster
    {
        int udf_pid;
        string fieldName;

        public UdfMaster()
        {

        }
        public int Udf_Pid
        {
            get
            {
                return udf_pid;
            }
            set
            {
                udf_pid = value;
            }
        }
        
        public string FieldName
        {
            get
            {
                return fieldName.Replace("'", "''");
            }
            set
            {
                fieldName = value;
            }

        }

    }
}
