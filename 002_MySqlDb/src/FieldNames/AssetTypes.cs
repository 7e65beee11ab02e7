/*
 * Holds an asset type's id and name as text; both getters double single quotes for use inside SQL
 * literals, and they throw if the field was never set, because Replace is then called on null.
 */
using System;

namespace FieldNames
{
    public class AssetTypes
    {
        private string assettype_pid;
        private string assettypename;
        public AssetTypes() { }
        public string AssetType_Pid
        {
            get { return assettype_pid.Replace("'", "''"); }
            set { assettype_pid = value; }
        }
        public string Assettypename
        {
            get { return assettypename.Replace("'", "''"); }
            set { assettypename = value; }
        }
    }
}
