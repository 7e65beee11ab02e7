/*
 * Holds one insurance authority record. The id is a plain int, while every string getter returns
 * its value with each backslash doubled and each single quote doubled, ready to sit inside a
 * single-quoted MySQL literal. Setters store the raw text, so the escaping is applied again on
 * every read.
 */
namespace FieldNames
{
    public class InsuranceAuthority
    {
        private int insuranceauthority_pid;
        public int InsuranceAuthority_Pid
        {
            get { return insuranceauthority_pid;}
            set { insuranceauthority_pid = value;}
        }
        /// <summary>
        /// The string fields start as null, so reading any of these properties before it is set
        /// throws NullReferenceException from Replace.
        /// </summary>
        private string insuranceauthorityname;
        public string InsuranceAuthorityName
        {
            // Example: a stored value St John's\Rd reads back as St John''s\\Rd. Passing that
            // result back through the setter and reading it again would escape it a second time.
            get { return insuranceauthorityname.Replace("\\", "\\\\").Replace("'", "''");}
            set { insuranceauthorityname = value; }
        }
        private string address;
        public string Address
        {
            get { return address.Replace("\\", "\\\\").Replace("'", "''");}
            set { address = value; }
        }
        private string city;
        public string City
        {
            get { return city.Replace("\\", "\\\\").Replace("'", "''");}
            set { city = value; }
        }
        private string pincode;
        public string Pincode
        {
            get { return pincode.Replace("\\", "\\\\").Replace("'", "''");}
            set { pincode = value; }
        }
        private string state;
        public string State
        {
            get { return state.Replace("\\", "\\\\").Replace("'", "''");}
            set { state = value; }
        }
        private string country;
        public string Country
        {
            get { return country.Replace("\\", "\\\\").Replace("'", "''");}
            set { country = value; }
        }
        private string fax;
        public string Fax
        {
            get { return fax.Replace("\\", "\\\\").Replace("'", "''");}
            set { fax = value; }
        }
        private string contactno1;
        public string ContactNo1
        {
            get { return contactno1.Replace("\\", "\\\\").Replace("'", "''");}
            set { contactno1 = value; }
        }
        private string contactno2;
        public string ContactNo2
        {
            get { return contactno2.Replace("\\", "\\\\").Replace("'", "''");}
            set { contactno2 = value; }
        }
        private string mobileno;
        public string MobileNo
        {
            get { return mobileno.Replace("\\", "\\\\").Replace("'", "''");}
            set { mobileno = value; }
        }
        private string email;
        public string Email
        {
            get { return email.Replace("\\", "\\\\").Replace("'", "''");}
            set { email = value; }
        }
        private string website;

        public string WebSite
        {
            get { return website.Replace("\\", "\\\\").Replace("'", "''"); }
            set { website = value; }
        }
    }
}
