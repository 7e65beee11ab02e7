/*
 * Carries the values for a generic master record: a table name, a name and code, a parent name,
 * address and contact details, and tax registration numbers. Nearly every string getter returns
 * its field with each single quote doubled, so "it's" reads back as "it''s". Type is the only
 * getter that returns its field as stored.
 */
using System;

namespace FieldNames
{
    public class Masters
    {
        private string tblname;
        private string actname;
        private string fieldname;
        private string parentfieldname;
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
        private string type;
        private string fieldcode;
        private string actcode;
        private string parentlocationname;
        private string location;
        private string department;
        private string panno;
        private string servicetaxno;
        private string vattinno;
        private string exciseno;
        private string gstno;

        /// <summary>
        /// Unlike the other string properties, Type is not escaped, so it returns null when unset
        /// instead of throwing, and it keeps any single quotes as they are.
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string TblName
        {
            // The table name itself goes through the same quote doubling as the data values, so a
            // name containing a quote comes back with the quote doubled.
            get { return tblname.Replace("'", "''"); }
            set { tblname = value; }
        }
        public string ActName
        {
            get { return actname.Replace("'", "''"); }
            set { actname = value; }
        }
        public string FieldName
        {
            get { return fieldname.Replace("'", "''"); }
            set { fieldname = value; }
        }
        /// <summary>
        /// The property is named ParentCategoryName but reads and writes the parentfieldname field.
        /// </summary>
        public string ParentCategoryName
        {
            get { return parentfieldname.Replace("'", "''"); }
            set { parentfieldname = value; }
        }
        public string Address
        {
            // A null Address, like a null in every other escaped field, throws
            // NullReferenceException on read, because Replace is called directly on the field.
            get { return address.Replace("'","''"); }
            set { address = value; }
        }
        public string ContactNo1
        {
            get { return contactno1.Replace("'","''"); }
            set { contactno1 = value; }
        }
        public string ContactNo2
        {
            get { return contactno2.Replace("'","''"); }
            set { contactno2 = value; }
        }
        public string MobileNo
        {
            get { return mobileno.Replace("'","''"); }
            set { mobileno = value; }
        }
        public string Email
        {
            get { return email.Replace("'","''"); }
            set { email = value; }
        }
        public string WebSite
        {
            get { return website.Replace("'","''"); }
            set { website = value; }
        }
        public string City
        {
            get { return city.Replace("'","''");}
            set { city = value; }
        }

        public string Pincode
        {
            get { return pincode.Replace("'", "''"); }
            set { pincode = value; }
        }
        public string State
        {
            get { return state.Replace("'","''"); }
            set { state = value; }
        }
        public string Country
        {
            get { return country.Replace("'", "''"); }
            set { country = value; }
        }
        public string Fax
        {
            get { return fax.Replace("'", "''"); }
            set { fax = value; }
        }
        public string FieldCode
        {
            get { return fieldcode.Replace("'", "''"); }
            set { fieldcode = value; }
        }
        public string ActCode
        {
            get { return actcode.Replace("'", "''"); }
            set { actcode = value; }
        }
        /// <summary>
        /// The property is spelled ParentlocationName, with a lowercase l, and is backed by
        /// parentlocationname.
        /// </summary>
        public string ParentlocationName
        {
            get { return parentlocationname.Replace("'", "''"); }
            set { parentlocationname = value; }
        }
        public string Location
        {
            get { return location.Replace("'", "''"); }
            set { location = value; }
        }
        public string Department
        {
            get { return department.Replace("'", "''"); }
            set { department = value; }
        }

        /// <summary>
        /// PAN is backed by the panno field.
        /// </summary>
        public string PAN
        {
            get { return panno.Replace("'", "''"); }
            set { panno = value; }
        }
        public string ServiceTaxNo
        {
            get { return servicetaxno.Replace("'", "''"); }
            set { servicetaxno = value; }
        }
        public string VatTinNo
        {
            get { return vattinno.Replace("'", "''"); }
            set { vattinno = value; }
        }
        public string ExciseNo
        {
            get { return exciseno.Replace("'", "''"); }
            set { exciseno = value; }
        }
        public string GSTNo
        {
            get { return gstno.Replace("'", "''"); }
            set { gstno = value; }
        }
        /// <summary>
        /// The constructor sets nothing, so every string field starts as null. Each escaped getter
        /// throws until its setter has been called.
        /// </summary>
        public Masters() { }
    }
}
