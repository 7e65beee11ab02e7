/*
 * Holds an inward type's id and name; reading the name returns it with each single quote doubled,
 * as SQL string literals require.
 */
using System;

namespace FieldNames
{
    public class InwardTypes
    {
        private string inwardtype_pid;
        private string inwardtypename;

         public string  InwardType_Pid 
         {
             get { return inwardtype_pid; }
             set { inwardtype_pid = value; }
         }

        public string InwardTypeName
        {
            get { return inwardtypename.Replace("'", "''"); }
            set { inwardtypename = value; }

        }
    }
}
