using System;

namespace FieldNames
{
    /// <summary>
    /// Mannage the Party in the application
    /// </summary>
    public class Party
    {
        /// <summary>
        /// Party ID
        /// </summary>
        private Int32 party_pid;
        /// <summary>
        /// Party Name
        /// </summary>
        private string partyname;
        /// <summary>
        /// Party Address
        /// </summary>
        private string address;
        /// <summary>
        /// Party City In which city Party is Available
        /// </summary>
        private string city;
        /// <summary>
        /// Party Pincode
        /// </summary>
        private string pincode;
        /// <summary>
        /// Party State In which State Party is Available
        /// </summary>
        private string state;
        /// <summary>
        /// Party Country In which Country Party is Available
        /// </summary>
        private string country;
        /// <summary>
        /// Party Fax
        /// </summary>
        private string fax;
        /// <summary>
        /// Party Contact No1
        /// </summary>
        private string contactno1;
        /// <summary>
        /// Party Contact No2
        /// </summary>
        private string contactno2;
        /// <summary>
        /// Party Mobile No
        /// </summary>
        private string mobileno;
        /// <summary>
        /// Party EMail id
        /// </summary>
        private string email;
        /// <summary>
        /// Party WebSite URL.
        /// </summary>
        private string website;

        /// <summary>
        /// Party Address
        /// </summary>
        public string Address
        {
            // Each getter doubles single quotes, so "St. John's Rd" reads as "St. John''s Rd". It
            // throws NullReferenceException if the field was never set.
            get { return address.Replace("'", "''"); }
            // Setters store raw text. Copying a getter result into another object's setter carries
            // the doubled quotes, and they double again on the next read.
            set { address = value; }
        }

        /// <summary>
        /// Party City In which city Party is Available
        /// </summary>
        public string City
        {
            get { return city.Replace("'", "''"); }
            set { city = value; }
        }

        /// <summary>
        /// Party Pincode
        /// </summary>
        public string Pincode
        {
            get { return pincode.Replace("'", "''"); }
            set { pincode = value; }
        }

        /// <summary>
        /// Party State In which State Party is Available
        /// </summary>
        public string State
        {
            get { return state.Replace("'", "''"); }
            set { state = value; }
        }

        /// <summary>
        /// Party Country In which Country Party is Available
        /// </summary>
        public string Country
        {
            get { return country.Replace("'", "''"); }
            set { country = value; }
        }

        /// <summary>
        /// Party Fax
        /// </summary>
        public string Fax
        {
            get { return fax.Replace("'", "''"); }
            set { fax = value; }
        }

        /// <summary>
        /// Party Contact No1
        /// </summary>
        public string ContactNo1
        {
            // Contact numbers are text, so they keep leading zeros and are escaped like the rest.
            get { return contactno1.Replace("'", "''"); }
            set { contactno1 = value; }
        }

        /// <summary>
        /// Party Contact No2
        /// </summary>
        public string ContactNo2
        {
            get { return contactno2.Replace("'", "''"); }
            set { contactno2 = value; }
        }

        /// <summary>
        /// Party Mobile No
        /// </summary>
        public string MobileNo
        {
            get { return mobileno.Replace("'", "''"); }
            set { mobileno = value; }
        }

        /// <summary>
        /// Party EMail id
        /// </summary>
        public string Email
        {
            get { return email.Replace("'", "''"); }
            set { email = value; }
        }

        /// <summary>
        /// Party WebSite URL.
        /// </summary>
        public string WebSite
        {
            get { return website.Replace("'", "''"); }
            set { website = value; }
        }
        /// <summary>
        /// Party ID
        /// </summary>
        public Int32 Party_Pid
        {
            // The ID is the only member read back unchanged.
            get { return party_pid; }
            set { party_pid = value; }
        }
        public string PartyName
        {
            get
            {
                // The name follows the same escaping. An empty name reads as empty, and a null
                // name throws.
                return partyname.Replace("'","''");
            }
            set
            {
                partyname = value;
            }
        }
    }
}
