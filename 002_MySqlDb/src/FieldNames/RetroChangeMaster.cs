/*
 * Carries one retro change record: its id, type, book, change and effect dates, description, an
 * UpdateChanges number and a subperiod id. Every string getter returns the stored text with each
 * single quote doubled, while the setters store values unchanged, so repeated reads never double
 * quotes twice.
 */
using System;
using DAL;

namespace FieldNames
{
    public class RetroChangeMaster
    {
        int rcm_pid;
        string rcmtype;
        string bookid;
        string dateofchange;
        string dateofeffect;
        string description;
        int updateChanges;
        int subperiodid;
        public int Rcm_pid
        {
            get
            {
                return rcm_pid;
            }
            set
            {
                rcm_pid = value;
            }
        }
        public string DateOfChange 
        {
            get
            {
                // Reading any string property before it is set throws NullReferenceException,
                // because Replace runs on the null field.
                return dateofchange.Replace("'", "''");
            }
            set
            {
                dateofchange = value;
            }
        }
        public string DateOfEffect
        {
            get
            {
                return dateofeffect.Replace("'", "''");
            }
            set
            {
                dateofeffect = value;
            }
        }
        public string Description
        {
            get
            {
                // Example: a stored description of it's done is returned as it''s done.
                return description.Replace("'", "''");
            }
            set
            {
                description = value;
            }
        }
        public string BookID
        {
            get
            {
                return bookid.Replace("'", "''");
            }
            set
            {
                bookid = value;
            }
        }
        public string RcmType
        {
            get
            {
                return rcmtype.Replace("'", "''");
            }
            set
            {
                rcmtype = value;
            }
        }
        public int UpdateChanges 
        {
            get
            {
                // The int properties get and set their fields directly, with no conversion or
                // quoting.
                return updateChanges;
            }
            set
            {
                updateChanges = value;
            }
        }
        public int SubPeriodId
        {
            get
            {
                return subperiodid;
            }
            set
            {
                subperiodid = value;
            }
        }
        public RetroChangeMaster()
        {
        }
    }
}
