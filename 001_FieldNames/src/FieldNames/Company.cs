/*
 * Holds one Company record: name, address and contact strings, currency and numbering settings,
 * and several int options. Nothing validates or derives values, and every getter returns the last
 * value set. Each string getter doubles single quotes on read while leaving the stored text raw,
 * and throws NullReferenceException while its field is still null. A caller building a Company
 * must therefore set every string it will later read; the int properties return 0 when unset.
 */
using System;

namespace FieldNames
{
   public class Company
    {
       #region Variable Declarations
       
       private string companyname;
       private int company_pid;
       private string address;
        private string contactno;
        /// <summary>
        /// Currency is plain text with no code or symbol check; any string is stored.
        /// </summary>
        private string currency;
        /// <summary>
        /// AutoAsset and CalcType are free strings; no allowed set of values is enforced, and each
        /// is read with quotes doubled.
        /// </summary>
        private string autoasset;
        private string calctype;
        /// <summary>
        /// ExcPurch, ExcSale, ExcDiscard and excsplit are stored as int, not bool, so any integer
        /// is kept as given.
        /// </summary>
        private int excpurch;
        private int excsale;
        /// <summary>
        /// RoundOff is an int with no range check; nothing here applies rounding to any amount.
        /// </summary>
        private int roundoff;
        /// <summary>
        /// Prefix, Suffix, Width, StartNumberWith and PrefillwithZero are held as separate values;
        /// nothing in this class combines them into a formatted number.
        /// </summary>
        private string prefix;
        private string suffix;
        /// <summary>
        /// Width is a string, not an int, so a caller needing a number must parse it; a value such
        /// as 5 is stored and returned as the text 5.
        /// </summary>
        private string width;
        /// <summary>
        /// An int that defaults to 0 when unset; no check keeps it positive.
        /// </summary>
        private int startnumberwith;
        private int reminderdays;
        private int excdiscard;
        /// <summary>
        /// PrefillwithZero is a string rather than a bool, so its meaning depends on whatever text
        /// the caller assigns.
        /// </summary>
        private string prefillwithzero;
        private int excsplit;
        private string city;
        private string pincode;
        private string state;
        private string country;
        private string fax;
        private string mobile;
        private string email;
        private string website;
        private string contactno2;
       #endregion

        /// <summary>
        /// A name set to A's Ltd reads back as A''s Ltd, while the field keeps the single quote.
        /// </summary>
        public string CompanyName
        {
            get
            {
                return companyname.Replace("'", "''");
            }
            set
            {
                companyname = value;
            }
        }

        public string Address
        {
            get
            {
                return address.Replace("'", "''");
            }
            set
            {
                address = value;
            }
        }

        public int Company_Pid
        {
            get
            {
                return company_pid;
            }
            set
            {
                company_pid = value;
            }
        }

        public string ContactNo
        {
            get
            {
                return contactno.Replace("'", "''");
            }
            set
            {
                contactno = value;
            }
        }

        public string Currency
        {
            get
            {
                return currency.Replace("'", "''");
            }
            set
            {
                currency = value;
            }
        }

        public string AutoAsset
        {
            get
            {
                return autoasset.Replace("'", "''");
            }
            set
            {
                autoasset = value;
            }
        }

        public string CalcType
        {
            get
            {
                return calctype.Replace("'", "''");
            }
            set
            {
                calctype = value;
            }
        }

        public int ExcPurch
        {
            get
            {
                return excpurch;
            }
            set
            {
                excpurch = value;
            }
        }

        public int ExcSale
        {
            get
            {
                return excsale;
            }
            set
            {
                excsale = value;
            }
        }

        public int RoundOff
        {
            get
            {
                return roundoff;
            }
            set
            {
                roundoff = value;
            }
        }

        public string Prefix
        {
            get
            {
                return prefix.Replace("'", "''");
            }
            set
            {
                prefix = value;
            }
        }

        public string Suffix
        {
            get
            {
                return suffix.Replace("'", "''");
            }
            set
            {
                suffix = value;
            }
        }

        public string Width
        {
            get
            {
                return width.Replace("'", "''");
            }
            set
            {
                width = value;
            }
        }

        public int StartNumberWith
        {
            get
            {
                return startnumberwith;
            }
            set
            {
                startnumberwith = value;
            }
        }

        /// <summary>
        /// Exposed as ReminderDaya but backed by reminderdays; the value passes through unchanged
        /// and defaults to 0.
        /// </summary>
        public int ReminderDaya
        {
            get
            {
                return reminderdays;
            }
            set
            {
                reminderdays = value;
            }
        }

        public int ExcDiscard
        {
            get
            {
                return excdiscard;
            }
            set
            {
                excdiscard = value;
            }
        }

        public string PrefillwithZero
        {
            get
            {
                return prefillwithzero.Replace("'", "''");
            }
            set
            {
                prefillwithzero = value;
            }
        }

        /// <summary>
        /// Exposed as ExcludeSplit while its field is excsplit, unlike ExcPurch, ExcSale and
        /// ExcDiscard, whose names match their fields.
        /// </summary>
        public int ExcludeSplit
        {
            get
            {
                return excsplit;
            }
            set
            {
                excsplit = value;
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

        public string Mobile
        {
            get
            {
                return mobile.Replace("'", "''");
            }
            set
            {
                mobile = value;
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

        public string Website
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

        /// <summary>
        /// Each read escapes from the raw field, so reading ContactNo2 twice gives the same text,
        /// but copying a read value back into the setter doubles the quotes again.
        /// </summary>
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
    }
}
