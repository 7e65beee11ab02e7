/*
 * Holds one cost center record: its id, parent id, name and code. The name and code getters double
 * each single quote, so O'Brien becomes O''Brien, ready to go inside a quoted SQL literal. The
 * setters store the raw text, and reading either getter before it is set throws a
 * NullReferenceException.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace FieldNames
{
    public class CostCenter
    {
        #region Private Variables and Property

        private int costcenter_pid;
        private string costcentername;
        private string costcentercode;
        private int costcenter_ParentId;
        #endregion

        #region Public Property

        public int CostCenter_Pid
        {
            get { return costcenter_pid; }
            set { costcenter_pid = value; }
        }
        public int CostCenter_ParentId
        {
            get { return costcenter_ParentId; }
            set { costcenter_ParentId = value; }
        }
        public string CostCenterName
        {
            get { return costcentername.Replace("'", "''"); }
            set { costcentername = value; }
        }
        public string CostCenterCode
        {
            get { return costcentercode.Replace("'", "''"); }
            set { costcentercode = value; }
        }
        #endregion

    }
}
