/*
 * Holds one asset user's record: an integer id, integer Fid values for department and location,
 * and string name, code, address, contact and designation details. Each string property stores
 * what it is given on set and, on get, returns it with each single quote doubled, the way SQL
 * string literals escape a quote. Integer properties pass values through unchanged, and no state
 * is shared between instances.
 */
using System;
using System.Web;

namespace FieldNames
{
    public class AssetUsers
    {
        /// <summary>
        /// The integer fields default to 0 until assigned.
        /// </summary>
        private int assetuser_pid;
        /// <summary>
        /// The string fields start as null, and their getters call Replace on them, so reading any
        /// string property before it is set throws NullReferenceException.
        /// </summary>
        private string assetusername;
        private string assetusercode;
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
        private int department_fid;
        private int location_fid;
        private string designation;

        public int AssetUser_Pid
        {
            get { return this.assetuser_pid; }
            set { this.assetuser_pid = value; }
        }

        public string AssetUserName
        {
            // Escaping happens on every read and leaves the field untouched, so stored "O'Neil" is
            // returned as "O''Neil"; assigning a returned value back stores the doubled form, and
            // the next read doubles it again.
            get { return this.assetusername.Replace("'", "''"); }
            set { this.assetusername = value; }
        }

        public string AssetUserCode
        {
            get { return this.assetusercode.Replace("'", "''"); }
            set { this.assetusercode = value; }
        }

        public string Address
        {
            get { return this.address.Replace("'", "''"); }
            set { this.address = value; }
        }

        public string City
        {
            get { return this.city.Replace("'", "''"); }
            set { this.city = value; }
        }

        public string Pincode
        {
            get { return this.pincode.Replace("'", "''"); }
            set { this.pincode = value; }
        }

        public string State
        {
            get { return this.state.Replace("'", "''"); }
            set { this.state = value; }
        }

        public string Country
        {
            get { return this.country.Replace("'", "''"); }
            set { this.country = value; }
        }

        public string Fax
        {
            get { return this.fax.Replace("'", "''"); }
            set { this.fax = value; }
        }

        public string ContactNo1
        {
            get { return this.contactno1.Replace("'", "''"); }
            set { this.contactno1 = value; }
        }

        public string ContactNo2
        {
            get { return this.contactno2.Replace("'", "''"); }
            set { this.contactno2 = value; }
        }

        public string MobileNo
        {
            get { return this.mobileno.Replace("'", "''"); }
            set { this.mobileno = value; }
        }

        public string Email
        {
            get { return this.email.Replace("'", "''"); }
            set { this.email = value; }
        }

        /// <summary>
        /// Declared after the string properties, but backed by location_fid like any plain int
        /// pair.
        /// </summary>
        public int LocationFid
        {
            get { return this.location_fid; }
            set { this.location_fid = value; }
        }

        public int DepartmentFid
        {
            get { return this.department_fid; }
            set { this.department_fid = value; }
        }
        public string Designation
        {
            // Follows the same quote-doubling and null-read rule as the other string getters.
            get { return this.designation.Replace("'", "''"); }
            set { this.designation = value; }
        }
    }
}
