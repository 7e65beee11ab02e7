using System;

namespace FieldNames
{
    /// <summary>
    /// Every string getter doubles single quotes for use inside a SQL string literal. A value read
    /// back and set again is therefore doubled twice: O'Neil reads as O''Neil, then as O''''Neil.
    /// </summary>
    public class Custodian
    {
        private int custodian_pid;
        private string custodianname;
        private string address;
        private string city;
        private string pincode;
        private string state;
        private string country;
        private string contactno1;
        private string contactno2;
        private string fax;
        private string mobileno;
        private string email;
        private string website;
        /// <summary>
        /// Only custodiancode starts as "". Every other string getter calls Replace on a null field
        /// and throws NullReferenceException until its setter has run.
        /// </summary>
        private string custodiancode = "";

        public Custodian()
        {
        }
        
        public string Address
        {
            get
            { return address.Replace("'", "''"); }
            set
            { address = value; }
        }
        
        /// <summary>
        /// The id is returned as stored, with no quoting, and starts at 0.
        /// </summary>
        public int Custodian_Pid
        {
            get
            { return custodian_pid; }
            set
            { custodian_pid = value; }
        }
        
        public string CustodianName
        {
            get
            { return custodianname.Replace("'", "''"); }
            set
            { custodianname = value; }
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
            get
            { return email.Replace("'", "''"); }
            set
            { email = value; }
        }
        
        public string WebSite
        {
            get
            { return website.Replace("'", "''"); }
            set
            { website = value; }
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

        public string CustodianCode
        {
            get
            { return custodiancode.Replace("'", "''"); }
            set
            { custodiancode = value; }
        }
    }
}
