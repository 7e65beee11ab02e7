/*
 * Holds one manufacturer's details as plain fields behind get/set properties. Setters store values
 * unchanged. Every string getter returns the stored text with each single quote doubled, so it''s
 * ready to sit inside a single-quoted SQL literal; for example, it's comes back as it''s. Only
 * Manufacturer_Pid returns its value exactly as stored.
 */
using System;

using System.Text.RegularExpressions;


namespace FieldNames
{

     public class Manufacturer
     {
         /// <summary>
         /// Starts at 0, so an object whose Manufacturer_Pid was never set reports 0.
         /// </summary>
         int manufacturer_pid = 0;
         /// <summary>
         /// The string fields start as null, so reading any string property before its setter has
         /// run throws NullReferenceException when the getter calls Replace on the null field.
         /// </summary>
         String manufacturername;
         String address;
         String city;
         String pincode;
         String state;
         String country;
         String fax;
         String contactno1;
         String contactno2;
         String mobileno;
         String email;
         String website;


       public Manufacturer()
        {



        }

        
        public String Address
        {
            set { address = value; }
            // Escaping happens on each read, not on write, so the field keeps the raw text and
            // reading it twice never doubles quotes twice.
            get { return address.Replace("'","''"); }
        }

        public int Manufacturer_Pid
        {
            set { manufacturer_pid = value; }
            get { return manufacturer_pid; }
        }

        public String ManufacturerName
        {
            set { manufacturername = value; }
            get { return manufacturername.Replace("'","''"); }
        }


        public String City
        {
            set { city = value; }
            get { return city.Replace("'", "''"); ; }
        }

        public String Pincode
        {
            set { pincode = value; }
            get { return pincode.Replace("'", "''"); }
        }

        public String State
        {
            set { state = value; }
            get { return state.Replace("'", "''"); }
        }

        public String Country
        {
            set { country = value; }
            get { return country.Replace("'", "''"); ; }
        }

        public String Fax
        {
            set { fax = value; }
            get { return fax.Replace("'", "''"); }
        }

        public String ContactNo1
        {
            set { contactno1 = value; }
            get { return contactno1.Replace("'", "''"); ; }
        }

        public String ContactNo2
        {
            set { contactno2 = value; }
            get { return contactno2.Replace("'", "''"); }
        }

        public String MobileNo
        {
            set { mobileno = value; }
            get { return mobileno.Replace("'", "''"); }
        }

        public String Email
        {
            set { email = value; }
            get { return email.Replace("'", "''"); }
        }

        public String WebSite
        {
            set { website = value; }
            get { return website.Replace("'", "''"); ; }
        }
    }
}
