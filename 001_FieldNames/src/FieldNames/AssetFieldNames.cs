/*
 * Holds plain data records for accounting periods and asset users, with integer ids and text
 * fields. Every string property stores exactly what is assigned and doubles each single quote only
 * when read, the way SQL writes a quote inside a string literal. Integer properties pass values
 * through unchanged. Neither class depends on the other, and no call order is needed beyond
 * assigning a string before reading it.
 */
using System;

namespace FieldNames
{
    /// <summary>
    /// One period record: an integer id, a book id as text, from and to values as text, and an
    /// integer opening value, with no check that from comes before to.
    /// </summary>
    public class Periods
    {
        private int period_pid;
        private string book_fid;
        private string periodfrom;
        private string periodto;
        private int opening;

        public Periods()
        {
        }

        public int Period_Pid
        {
            get
            { return period_pid; }
            set
            { period_pid = value; }
        }

        public int Opening
        {
            get
            { return opening; }
            set
            { opening = value; }
        }

        public string Book_Fid
        {
            // Reading converts the stored text on each call, so a stored "A'B" comes back as
            // "A''B" while the field keeps "A'B".
            get
            { return book_fid.Replace("'", "''"); }
            set
            { book_fid = value; }
        }

        public string PeriodFrom
        {
            get
            { return periodfrom.Replace("'", "''"); }
            set
            { periodfrom = value; }
        }

        public string PeriodTo
        {
            get
            { return periodto.Replace("'", "''"); }
            set
            { periodto = value; }
        }
    }


    /// <summary>
    /// One asset user record: an integer id plus name, address and contact details, all held as
    /// text.
    /// </summary>
    public class AssetUsers
    {
        private int assetuser_pid;
        /// <summary>
        /// These fields keep the raw assigned text; only the getters add escaping, so several reads
        /// give the same result.
        /// </summary>
        private string assetusername;
        private string address;
        private string city;
        private string pincode;
        private string state;
        private string country;
        private string fax;
        private string contactno1;
        private string contactno2;
        private string mobileno;
        private string email;

        public int AssetUser_Pid
        {
            get
            { return assetuser_pid; }
            set
            { assetuser_pid = value; }
        }

        public string AssetUserName
        {
            get
            { return assetusername.Replace("'", "''"); }
            // Assigning an escaped value back escapes it again: set "O'Neil", read "O''Neil",
            // assign that and the next read gives "O''''Neil".
            set
            { assetusername = value; }
        }

        public string Address
        {
            get
            { return address.Replace("'", "''"); }
            set
            { address = value; }
        }

        public string City
        {
            get
            { return city.Replace("'", "''"); }
            set
            { city = value; }
        }

        public string Pincode
        {
            get
            { return pincode.Replace("'", "''"); }
            set
            { pincode = value; }
        }

        public string State
        {
            get
            { return state.Replace("'", "''"); }
            set
            { state = value; }
        }

        public string Country
        {
            get
            { return country.Replace("'", "''"); }
            set
            { country = value; }
        }

        public string Fax
        {
            get
            { return fax.Replace("'", "''"); }
            set
            { fax = value; }
        }
        
        public string ContactNo1
        {
            get
            { return contactno1.Replace("'", "''"); }
            set
            { contactno1 = value; }
        }
        
        public string ContactNo2
        {
            get
            { return contactno2.Replace("'", "''"); }
            set
            { contactno2 = value; }
        }
        
        public string MobileNo
        {
            get
            { return mobileno.Replace("'", "''"); }
            set
            { mobileno = value; }
        }
        
        public string Email
        {
            // Like every string getter here, this calls Replace on the field, so the field must be
            // assigned before it is read.
            get
            { return email.Replace("'", "''"); }
            set
            { email = value; }
        }
    }
}
