/*
 * Carries one attachment-store row: its ids, company id, document name and stored value. The two
 * string getters double each single quote, so the text they return is ready to be placed inside a
 * SQL string literal.
 */
using System;

using System.Web;

namespace FieldNames
{
    public class AssetAttachemntStore
    {
        #region Fields
        private int attachmentstore_pid;
        private int attachment_fid;
        private int company_fid;
        private string documentname;
        private string attachmentstored;
        #endregion

        #region Field property
        public int AttachmentstoreID 
        {
            get { return this.attachmentstore_pid; }
            set { this.attachmentstore_pid = value; }
        }
        public int AttachmentID 
        {
            get { return this.attachment_fid; }
            set { this.attachment_fid = value; }
        }

        public int CompanyID
        {
            get { return this.company_fid; }
            set { this.company_fid = value; }
        }
        public string AttachmentStored 
        {
            // Only reads are escaped: the field keeps the raw text from the setter, so O'Brien
            // reads back as O''Brien every time rather than gaining more quotes on each read.
            get { return this.attachmentstored.Replace("'","''"); }
            set { this.attachmentstored = value; }
        }
         public string DocumentName 
        {
            get { return this.documentname.Replace("'", "''"); }
            set { this.documentname = value; }
        }
        #endregion
    }
    
}
