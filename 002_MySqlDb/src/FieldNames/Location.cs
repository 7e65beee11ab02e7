/*
 * Holds one location record with its own id, a parent location id and text details. Each string
 * getter returns the stored value with single quotes doubled, ready for a quoted SQL literal.
 */
using System;

namespace FieldNames
{
    public class Location
    {
        #region PrivateVariables

        private int location_pid;
        /// <summary>
        /// The int fields default to 0, but these strings start null. Set each one before reading
        /// its property, or the Replace call in the getter throws.
        /// </summary>
        private string locationname;
        private string locationcode;
        private string address;
        private int location_ParentId;
        private string emailid;
         
         

        #endregion

        #region PublicProperties
      

        public int Location_Pid
        {
            set { location_pid = value; }
            get { return location_pid; }
        }
        public int Location_ParentId
        {
            set { location_ParentId= value; }
            get { return location_ParentId; }
        }
        public string LocationName
        {
            set { locationname = value; }
            get { return locationname.Replace("'", "''"); }
        }
        public string LocationCode
        {
            set { locationcode = value; }
            get { return locationcode.Replace("'", "''"); }
        }
        public string Address
        {
            set { address = value; }
            get { return address.Replace("'", "''"); }
        }

         
        public string EmailID
        {
            get { return emailid.Replace("'", "''"); }
            set { emailid = value; }
        }
        
        #endregion

    }
}
