//******************************* Module History ************************************
// Date of Creation:  2009/12/09
// Module Description: This module holds the field details for ServiceProvider.This module is used to get data from and in to the database.
//**********************************Changed History ********************************
// Sl No.        Date        Author          Description
//

namespace FieldNames
{
    /// <summary>
    /// This module holds the field details for ServiceProvider.This module is used to get data from and in to the database.
    /// </summary>
    public class ServiceProvider
    {
        /// <summary>
        /// This module holds the field details for ServiceProvider.
        /// </summary>
        /// 
        private int serviceprovider_pid;
        /// <summary>
        /// Every string field starts as null, and every string getter calls Replace on its field.
        /// Reading any string property that was never assigned throws NullReferenceException, so
        /// assign "" for values that are absent.
        /// </summary>
        private string serviceprovidername;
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

        private string servicetaxno;
        private string vat;

        private string pan;


        //constructor
        public ServiceProvider()
        {

        }
        //Address of the ServiceProvider

        public string Address
        {
            // The getter returns the stored text with each single quote doubled, so the result can
            // sit inside a single-quoted SQL literal; the setter stores the raw text. Passing a
            // read value back to a setter doubles the quotes again: a'b becomes a''b, and on the
            // next copy a''''b.
            get { return address.Replace("'", "''"); }
            set { address = value; }
        }
        //city of the ServiceProvider

        public string City
        {
            get { return city.Replace("'", "''"); }
            set { city = value; }
        }

        //Pincode of the ServiceProvider
        public string Pincode
        {
            get { return pincode.Replace("'", "''"); ; }
            set { pincode = value; ; }
        }

        //State of the ServiceProvider
        public string State
        {
            get { return state.Replace("'", "''"); }
            set { state = value; }
        }

        //Country of the ServiceProvider
        public string Country
        {
            get { return country.Replace("'", "''"); }
            set { country = value; }
        }

        //Fax of the ServiceProvider
        public string Fax
        {
            get { return fax.Replace("'", "''"); }
            set { fax = value; }
        }

        //ContactNo1 of the ServiceProvider
        public string ContactNo1
        {
            get { return contactno1.Replace("'", "''"); }
            set { contactno1 = value; }
        }

        //ContactNo2 of the ServiceProvider
        public string ContactNo2
        {
            get { return contactno2.Replace("'", "''"); }
            set { contactno2 = value; }
        }

        //MobileNo of the ServiceProvider
        public string MobileNo
        {
            get { return mobileno.Replace("'", "''"); }
            set { mobileno = value; }
        }

        //Email of the ServiceProvider
        public string Email
        {
            get { return email.Replace("'", "''"); }
            set { email = value; }

        }

        //WebSite of the ServiceProvider
        public string WebSite
        {
            get { return website.Replace("'", "''"); }
            set { website = value; }
        }
        //ServiceProvider_Pid of the ServiceProvider
        public int ServiceProvider_Pid
        {
            // The id is an int and is never placed inside quotes, so its getter returns the field
            // unchanged.
            get { return serviceprovider_pid; }
            set { serviceprovider_pid = value; }
        }

        //ServiceProviderName of the ServiceProvider
        public string ServiceProviderName
        {
            get { return serviceprovidername.Replace("'", "''"); }
            set { serviceprovidername = value; }
        }


        // Service Tax No. of the ServiceProvider
        public string ServiceTaxNo
        {
            get { return servicetaxno.Replace("'", "''"); }
            set { servicetaxno = value; }
        }

        // VAT of the ServiceProvider
        public string VAT
        {
            get { return vat.Replace("'", "''"); }
            set { vat = value; }
        }


        //PAN of the ServiceProvider
        public string PAN
        {
            get { return pan.Replace("'", "''"); }
            set { pan = value; }
        }
    }
}
