/*
 * Holds one CostCenter node as an id, a parent id and a name, with the name returned with single
 * quotes doubled.
 */
using System;

namespace FieldNames
{
    public class CostCenter
    {
        #region Variable Declarations
        
        private int costcenter_pid;
        private string costcentername;
        /// <summary>
        /// The parent link is only an int; it defaults to 0, and no check stops it equalling
        /// CostCenter_Pid or forming a cycle.
        /// </summary>
        private int costcenter_ParentId;

        #endregion        

        public int CostCenter_Pid
        {
            get
            {
                return costcenter_pid;
            }
            set
            {
                costcenter_pid = value;
            }
        }

        public int CostCenter_ParentId
        {
            get
            {
                return costcenter_ParentId;
            }
            set
            {
                costcenter_ParentId = value;
            }
        }
        public string CostCenterName
        {
            get
            {
                return costcentername.Replace("'", "''");
            }
            set
            {
                costcentername = value;
            }
        }

    }
}
