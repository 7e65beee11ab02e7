/*
 * Holds one manufacturer's details: an integer id and thirteen text fields, each behind a
 * property. Setters store the value as given. Every string getter returns it with each single
 * quote doubled, the form a single-quoted SQL literal needs, so it's reads back as it''s. The
 * stored value itself never changes, so reading twice does not double the quotes twice. A string
 * getter on a field that was never set, or was set to null, throws NullReferenceException from
 * Replace.
 */
using System;
using System.Web;


namespace FieldNames
{
    public class Manufacturer
    {

        #region "Private"

        /// <summary>
        /// The only field returned unchanged; every other field is a string escaped on read.
        /// </summary>
        private int manufacturer_pid;
        /// <summary>
        /// Holds the name as set. If a value read from an escaped getter is assigned back, its
        /// quotes are doubled again on the next read: a'b becomes a''b, then a''''b.
        /// </summary>
        private string manufacturername;
        private string manufacturercode;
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
        private string website;

        #endregion

        #region "Property"

        public string Address
        {
            get
            {
                // The quotes are doubled on every read, so code that displays the address rather
                // than putting it into SQL also sees the doubled quotes. An empty string comes
                // back empty.
                return address.Replace("'", "''");

            }
            set
            {
                address = value;

            }
        }

        public int Manufacturer_Pid
        {
            get
            {
                return manufacturer_pid;
            }
            set
            {
                manufacturer_pid = value;
            }
        }

        public string ManufacturerName
        {
            get
            {
                return manufacturername.Replace("'", "''");
            }
            set
            {
                manufacturername = value;
            }
        }

        public string ManufacturerCode
        {
            get
            {
                return manufacturercode.Replace("'", "''");
            }
            set
            {
                manufacturercode = value;
            }
        }

        public string City
        {
            get
            {
                return city.Replace("'", "''");
            }
            set
            {
                city = value;
            }
        }

        public string Pincode
        {
            get
            {
                return pincode.Replace("'", "''");
            }
            set
            {
                pincode = value;
            }
        }

        public string State
        {
            get
            {
                return state.Replace("'", "''");
            }
            set
            {
                state = value;
            }
        }

        public string Country
        {
            get
            {
                return country.Replace("'", "''");
            }
            set
            {
                country = value;
            }
        }

        public string Fax
        {
            get
            {
                return fax.Replace("'", "''");
            }
            set
            {
                fax = value;
            }
        }

        public string ContactNo1
        {
            get
            {
                return contactno1.Replace("'", "''");
            }
            set
            {
                contactno1 = value;
            }
        }

        public string ContactNo2
        {
            get
            {
                return contactno2.Replace("'", "''");
            }
            set
            {
                contactno2 = value;
            }
        }

        public string MobileNo
        {
            get
            {
                return mobileno.Replace("'", "''");
            }
            set
            {
                mobileno = value;
            }
        }

        public string Email
        {
            get
            {
                return email.Replace("'", "''");
            }
            set
            {
                email = value;
            }
        }

        public string WebSite
        {
            get
            {
                return website.Replace("'", "''");
            }
            set
            {
                website = value;
            }
        }
        #endregion
    }
}
