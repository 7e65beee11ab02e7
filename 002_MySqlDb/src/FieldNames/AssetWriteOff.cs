/*
 * Holds one asset write-off record: an integer id, a one-character type, a date string and
 * remarks. Reading the date or remarks doubles each single quote, so the text can sit inside a
 * quoted SQL literal.
 */
using System;
using System.Web;

namespace FieldNames
{ 
    public class AssetWriteOff
    {
        int assetwriteoff_pid = 0;
        string assetwriteoffdate;
        string assetwriteoffremarks;
        char type;

        public int AssetWriteOff_Pid
        {
            get { return assetwriteoff_pid; }
            set { assetwriteoff_pid = value; }
        }

        public char Type
        {
            get { return type; }
            set { type = value; }
        }
        public string AssetWriteOffDate
        {
            // Reading this before a value is set throws, because Replace is called on a null
            // field.
            get { return assetwriteoffdate.Replace("'", "''"); }
            set { assetwriteoffdate = value; }
        }
        public string AssetWriteOffRemarks
        {
            get { return assetwriteoffremarks.Replace("'", "''"); }
            set { assetwriteoffremarks = value; }
        }

       
    }
}
