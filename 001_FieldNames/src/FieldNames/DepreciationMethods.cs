/*
 * Holds a depreciation method's id, kept here as a string, and its name, which is returned with
 * every single quote doubled. Reading the name before setting it throws a NullReferenceException.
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
    public class DepreciationMethods
    {

        private string depmethod_pid;
        public string DepMethod_Pid
        {
            get { return depmethod_pid; }
            set { depmethod_pid = value; }
        }


        private string systemDepmMethodName;
        public string SystemDepmMethodName
        {
            get { return systemDepmMethodName.Replace("'", "''"); }
            set { systemDepmMethodName = value; }

        }
    }
}
