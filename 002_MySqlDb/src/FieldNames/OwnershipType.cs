/*
 * Holds an ownership type's id and name; reading OwnershipTypeName doubles each single quote so
 * the name can sit inside a quoted SQL string.
 */
using System;

namespace FieldNames
{
    public class OwnershipType
    {
          private string ownershiptype_pid;
        private string ownershiptypename;

        public OwnershipType()
        {
        
        }

        public string OwnershipType_pid { get { return ownershiptype_pid; } set { ownershiptype_pid = value; } }
        public string OwnershipTypeName { get { return ownershiptypename.Replace("'", "''"); } set { ownershiptypename = value; } }
    }
}
