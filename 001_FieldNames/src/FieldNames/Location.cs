/*
 * Holds one Location node as an id, a parent id and a name, in the same shape as CostCenter but
 * with its own fields.
 */
using System;

namespace FieldNames
{
    public class Location
    {
        #region Variable Declarations
        
        private int location_pid;
        private string locationname;
        /// <summary>
        /// No check stops this from pointing at the Location's own id.
        /// </summary>
        private int location_ParentId;

        #endregion

        /// <summary>
        /// The empty constructor leaves locationname null, so LocationName throws
        /// NullReferenceException until it is set; both ids start at 0.
        /// </summary>
        public Location()
        {

        }

        public int Location_Pid
        {
            get
            {
                return location_pid;
            }
            set
            {
                location_pid = value;
            }
        }

        public int Location_ParentId
        {
            get
            {
                return location_ParentId;
            }
            set
            {
                location_ParentId = value;
            }
        }

        public string LocationName
        {
            get
            {
                return locationname.Replace("'", "''");
            }
            set
            {
                locationname = value;
            }
        }
    }
}
