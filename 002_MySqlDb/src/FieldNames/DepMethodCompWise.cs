/*
 * Holds a DepMethod id and name. DepMethodName doubles single quotes for use inside SQL literals
 * and throws if read before it is set, while the id is returned exactly as stored.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FieldNames
{
    public class DepMethodCompWise
    {
        #region Private Variables and Property
      
        private string depmethod_fid;
        private string depmethodname;
        #endregion


        public string DepMethod_Fid
        {
            get { return depmethod_fid; }
            set { depmethod_fid = value; }
        }
        public string DepMethodName
       {
           get { return depmethodname.Replace("'", "''"); }
           set { depmethodname = value; }
       }
    }
}
