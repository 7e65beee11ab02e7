/*
 * Carries one asset verification record: an integer id and a date kept as text, whose getter
 * returns the text with each single quote doubled.
 */
using System;
using System.Web;

namespace FieldNames
{
    public class AssetVerification
    {
        private int assetverification_pid;
        private string assetverificationdate;

        public int AssetVerification_Pid
        {
            set { assetverification_pid = value; }
            get { return assetverification_pid; }
        }
        public string AssetVerificationDate
        {
            set { assetverificationdate = value; }
            get { return assetverificationdate.Replace("'", "''"); }
        } 
    }
}
