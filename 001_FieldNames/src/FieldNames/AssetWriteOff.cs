/*
 * Holds one AssetWriteOff record: an int id, a one-character Type, and date and remarks strings
 * that are returned with single quotes doubled.
 */
using System;

namespace FieldNames
{
   public class AssetWriteOff
    {
        #region Variable Declarations

        private int assetwriteoff_pid;
        private string assetwriteoffdate;
        private string assetwriteoffremarks;
        /// <summary>
        /// A char defaults to '\0' when never set; any character is accepted, since nothing here
        /// restricts the allowed codes.
        /// </summary>
        private char type;
        #endregion

        public int AssetWriteOff_Pid
        {
            get
            {
                return assetwriteoff_pid;
            }
            set
            {
                assetwriteoff_pid = value;
            }
        }

        public char Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// The date stays as free text; reading it before it is set throws NullReferenceException.
        /// </summary>
        public string AssetWriteOffDate
        {
            get
            {
                return assetwriteoffdate.Replace("'", "''");
            }
            set
            {
                assetwriteoffdate = value;
            }
        }

        public string AssetWriteOffRemarks
        {
            get
            {
                return assetwriteoffremarks.Replace("'", "''");
            }
            set
            {
                assetwriteoffremarks = value;
            }
        }

    }
}
