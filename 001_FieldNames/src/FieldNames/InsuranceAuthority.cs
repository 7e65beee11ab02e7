using System;

namespace FieldNames
{
    /// <summary>
    /// Mannage the InsuranceAuthority in the application
    /// </summary>
   public class InsuranceAuthority
    {
        /// <summary>
        /// InsuranceAuthority ID
        /// </summary>
        private Int32 insuranceauthority_pid;
        /// <summary>
        /// InsuranceAuthority Name
        /// </summary>
        private string insuranceauthorityname;
        /// <summary>
        /// InsuranceAuthority Address
        /// </summary>
        private string address;
        /// <summary>
        /// InsuranceAuthority City In which city InsuranceAuthority is Available
        /// </summary>
        private string city;
        /// <summary>
        ///  InsuranceAuthority Pincode
        /// </summary>
        private string pincode;
        /// <summary>
        /// InsuranceAuthority State In which State InsuranceAuthority is Available
        /// </summary>
        private string state;
        /// <summary>
        /// InsuranceAuthority Country In which Country InsuranceAuthority is Available
        /// </summary>
        private string country;
        /// <summary>
        /// InsuranceAuthority Fax
        /// </summary>
        private string fax;
        /// <summary>
        /// InsuranceAuthority Contact No1
        /// </summary>
        private string contactno1;
        /// <summary>
        /// InsuranceAuthority Contact No2
        /// </summary>
        private string contactno2;
        /// <summary>
        /// InsuranceAuthority Mobile No
        /// </summary>
        private string mobileno;
        /// <summary>
        /// InsuranceAuthority EMail id
        /// </summary>
        private string email;
        /// <summary>
        /// InsuranceAuthority WebSite URL.
        /// </summary>
        private string website;

        /// <summary>
        /// InsuranceAuthority Address
        /// </summary>
        public string Address
        {
            // Each string getter returns the stored text with every single quote doubled, so
            // "O'Neil" reads as "O''Neil", ready to sit inside a quoted SQL literal. The field
            // keeps the raw text. Reading a field never set throws NullReferenceException, because
            // Replace is called on null.
            get { return address.Replace("'", "''"); }
            // The setter stores the value as given. Assigning a getter result back stores the
            // doubled form, so "a'b" reads as "a''b" and then as "a''''b".
            set { address = value; }
        }

        /// <summary>
        /// InsuranceAuthority ID
        /// </summary>
        public Int32 InsuranceAuthority_Pid
        {
            // The ID is returned as stored, since an Int32 holds no quotes to double.
            get { return insuranceauthority_pid; }
            set { insuranceauthority_pid = value; }
        }

        /// <summary>
        /// InsuranceAuthority Name
        /// </summary>
        public string InsuranceAuthorityName
        {
            // An empty name stays empty. Only an unset (null) name fails on read.
            get { return insuranceauthorityname.Replace("'", "''"); }
            set { insuranceauthorityname = value; }
        }

        /// <summary>
        /// InsuranceAuthority City In which city InsuranceAuthority is Available
        /// </summary>
        public string City
        {
            get { return city.Replace("'", "''"); }
            set { city = value; }
        }

        /// <summary>
        /// InsuranceAuthority Pincode
        /// </summary>
        public string Pincode
        {
            get { return pincode.Replace("'", "''"); }
            set { pincode = value; }
        }

        /// <summary>
        /// InsuranceAuthority State In which State InsuranceAuthority is Available
        /// </summary>
        public string State
        {
            get { return state.Replace("'", "''"); }
            set { state = value; }
        }

        /// <summary>
        /// InsuranceAuthority Country In which Country InsuranceAuthority is Available
        /// </summary>
        public string Country
        {
            get { return country.Replace("'", "''"); }
            set { country = value; }
        }

        /// <summary>
        /// InsuranceAuthority Fax
        /// </summary>
        public string Fax
        {
            // Fax and phone numbers are strings, which keeps leading zeros and symbols. They are
            // escaped like every other text field.
            get { return fax.Replace("'", "''"); }
            set { fax = value; }
        }

        /// <summary>
        /// InsuranceAuthority Contact No1
        /// </summary>
        public string ContactNo1
        {
            get { return contactno1.Replace("'", "''"); }
            set { contactno1 = value; }
        }

        /// <summary>
        /// InsuranceAuthority Contact No2
        /// </summary>
        public string ContactNo2
        {
            get { return contactno2.Replace("'", "''"); }
            set { contactno2 = value; }
        }

        /// <summary>
        /// InsuranceAuthority Mobile No
        /// </summary>
        public string MobileNo
        {
            get { return mobileno.Replace("'", "''"); }
            set { mobileno = value; }
        }

        /// <summary>
        /// InsuranceAuthority EMail id
        /// </summary>
        public string Email
        {
            get { return email.Replace("'", "''"); }
            set { email = value; }
        }

        /// <summary>
        /// InsuranceAuthority WebSite URL.
        /// </summary>
        public string WebSite
        {
            // The URL gets the same quote doubling as the other fields.
            get { return website.Replace("'", "''"); }
            set { website = value; }
        }
    }
}
