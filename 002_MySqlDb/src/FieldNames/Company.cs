/*
 * Holds one company's settings as private fields behind get/set properties, with no logic beyond
 * the getters. Every string getter returns its field with each single quote doubled, so a value
 * such as O'Brien comes back as O''Brien, the form used inside a quoted SQL literal. The integer
 * and byte-array properties return the field unchanged. Setters store values as given, so no
 * trimming, range check or null check happens on the way in.
 */
using System;
using System.Web;
namespace FieldNames
{
    public class Company
    {
        /// <summary>
        /// String fields start as null, and the matching getter calls Replace on them, so reading a
        /// string property before it has been set throws NullReferenceException.
        /// </summary>
        private string companyname; 
        private string companycode;
        private int company_pid;
        private string address;
        private string contactno;
        private string currency;
        private string autoasset;
        private string calctype;
        /// <summary>
        /// Integer fields carry whatever value the caller sets; nothing in this class limits them
        /// to a range or handles 0 in any special way.
        /// </summary>
        private int excpurch;
        private int excsale;
        private int roundoff;
        private int openingBalSP;
        private string prefix;
        private string suffix;
        private string width;
        private int startnumberwith;
        private int reminderdays;
        private int excdiscard;
        private int excLease;
        private string prefillwithzero;
        private int excsplit;
        private int enableWorkFlow;
        private string city;
        private string pincode;
        private string state;
        private string country;
        private string fax;
        private string mobile;
        private string email;
        private string website;
        private string contactno2;
        private int noSaleDiscDepr;
        private int itDepDetails;
        private int lessthan15days;
        private int leap365;
        private int recoverDepr;
        private int showDeprDays;
        private int isSeasonal;

        /// <summary>
        /// LoginMode text is kept raw and, like the other strings, is quote-doubled only when read.
        /// </summary>
        private string loginmode;         
        private int activedirectoryfid;

        /// <summary>
        /// The logo bytes are kept as the very array passed in, with no copy, so later changes to
        /// that array show through CompanyLogo.
        /// </summary>
        private byte[] companylogo;

        private int carryforwardITdep;
        private string transfertoGeneralReserve;
        private string transferfromGeneralReserve;
        private int slmexpiryrateconstant;
        private int slmResidualValueAfterDepr;
        private int wdvResidualValueBeforeDepr;
        private int residualvalueroundoff;
        private int reminderdaysforAMCExpiry;
        private int reminderdaysforInsuranceExpiry;
        private int consideraccdeponlease;
        private int ddbmResidualValueAfterDepr;
        private int devideBydaysIfAssetExpire;
        private int autoassetcodeifdependent;
        private int matchcostbreakup;

        private int enableCurrency;

        /// <summary>
        /// Unlike the string properties, this getter returns the stored reference directly, so a
        /// null logo reads back as null instead of throwing.
        /// </summary>
        public byte[] CompanyLogo
        {
            set { companylogo = value; }
            get { return companylogo; }
        }

        public string CompanyName
        {
            set { companyname = value; }
            // Quote doubling happens on every read, not on write, so the field keeps the raw text
            // and repeated reads never compound: "A'B" always reads as "A''B".
            get { return companyname.Replace("'","''"); }
        }
        public string CompanyCode
        {
            set { companycode = value; }
            get { return companycode.Replace("'","''"); }
        }
        public string Address
        {
            set { address = value; }
            get { return address.Replace("'","''"); }
        }

        /// <summary>
        /// Company_Pid is a plain integer; a new instance reads 0 until it is set.
        /// </summary>
        public int Company_Pid
        {
            set { company_pid = value; }
            get { return company_pid; }
        }


        public string ContactNo
        {
            set { contactno = value; }
            get { return contactno.Replace("'","''"); }
        }
        public string Currency
        {
            set { currency = value; }
            get { return currency.Replace("'","''"); }
        }
        public string AutoAsset
        {
            set { autoasset = value; }
            get { return autoasset.Replace("'","''"); }
        }
        public string CalcType
        {
            set { calctype = value; }
            get { return calctype.Replace("'","''"); }
        }
        public int ExcPurch
        {
            set { excpurch = value; }
            get { return excpurch; }
        }
        /// <summary>
        /// ExcLease sits among the other Exc properties but is backed by excLease, which is
        /// declared further down with the later fields; declaration order carries no meaning.
        /// </summary>
        public int ExcLease
        {
            set { excLease = value; }
            get { return excLease; }
        }
        public int ExcSale
        {
            set { excsale = value; }
            get { return excsale; }
        }
        public int RoundOff
        {
            set { roundoff = value; }
            get { return roundoff; }
        }
        /// <summary>
        /// OpeningBalSP and the neighbouring integer properties store the value as given, and a
        /// default-constructed Company reports 0 for each.
        /// </summary>
        public int OpeningBalSP
        {
            set { openingBalSP = value; }
            get { return openingBalSP; }
        }
        public int NoSaleDiscDepr
        {
            set { noSaleDiscDepr = value; }
            get { return noSaleDiscDepr; }
        }
        public int ItDepDetails
        {
            set { itDepDetails = value; }
            get { return itDepDetails; }
        }

        public string Prefix
        {
            set { prefix = value; }
            get { return prefix.Replace("'","''"); }
        }
        public string Suffix
        {
            set { suffix = value; }
            get { return suffix.Replace("'","''"); }
        }
        public string Width
        {
            set { width = value; }
            get { return width.Replace("'","''"); }
        }
        public int StartNumberWith
        {
            set { startnumberwith = value; }
            get { return startnumberwith; }
        }
        /// <summary>
        /// ReminderDaya reads and writes the reminderdays field; the two expiry reminder properties
        /// below each use a separate field of their own.
        /// </summary>
        public int ReminderDaya
        {
            set { reminderdays = value; }
            get { return reminderdays; }
        }
        
        public int ReminderDaysForAMCExpiry
        {
            set { reminderdaysforAMCExpiry = value; }
            get { return reminderdaysforAMCExpiry; }
        }

        public int ReminderDaysForInsuranceExpiry
        {
            set { reminderdaysforInsuranceExpiry = value; }
            get { return reminderdaysforInsuranceExpiry; }
        }

        public int ExcDiscard
        {
            set { excdiscard = value; }
            get { return excdiscard; }
        }
        /// <summary>
        /// PrefillwithZero and Width are strings here, so like the other string properties they are
        /// quote-doubled on read and throw if unset.
        /// </summary>
        public string PrefillwithZero
        {
            set { prefillwithzero = value; }
            get { return prefillwithzero.Replace("'","''"); }
        }
        /// <summary>
        /// ExcludeSplit is backed by the excsplit field; because the property and field names
        /// differ, a search for one will not find the other.
        /// </summary>
        public int ExcludeSplit
        {
            set { excsplit = value; }
            get { return excsplit; }
        }
        public int EnableWorkFlow
        {
            set { enableWorkFlow = value; }
            get { return enableWorkFlow; }
        }
        public string City
        {
            set { city = value; }
            get { return city.Replace("'","''"); }
        }
        public string Pincode
        {
            set { pincode = value; }
            get { return pincode.Replace("'","''"); }
        }
        public string State
        {
            set { state = value; }
            get { return state.Replace("'","''"); }
        }
        public string Country
        {
            set { country = value; }
            get { return country.Replace("'","''"); }
        }
        public string Fax
        {
            set { fax = value; }
            get { return fax.Replace("'","''"); }
        }
        public string Mobile
        {
            set { mobile = value; }
            get { return mobile.Replace("'","''"); }
        }
        public string Email
        {
            set { email = value; }
            get { return email.Replace("'","''"); }
        }
        public string Website
        {
            set { website = value; }
            get { return website.Replace("'","''"); }
        }
        public string ContactNo2
        {
            set { contactno2 = value; }
            get { return contactno2.Replace("'","''"); }
        }

        public int LessThan15Days
        {
            set { lessthan15days = value; }
            get { return lessthan15days; }
        }

        public int Leap365
        {
            set { leap365 = value; }
            get { return leap365; }
        }

        public int RecoverDepr
        {
            set { recoverDepr = value; }
            get { return recoverDepr; }
        }
        public int ShowDeprDays
        {
            set { showDeprDays = value; }
            get { return showDeprDays; }
        }
        /// <summary>
        /// ISSeasonal maps to isSeasonal and is stored as an integer, not a bool, so any integer
        /// the caller assigns is kept.
        /// </summary>
        public int ISSeasonal
        {
            set { isSeasonal = value; }
            get { return isSeasonal; }
        }
        /// <summary>
        /// The empty constructor leaves every field at its default: strings null, integers 0 and
        /// the logo array null.
        /// </summary>
        public Company()
        {
        }

        public string LoginMode
        {
            set { loginmode = value; }
            get { return loginmode.Replace("'", "''"); }
        }
        /// <summary>
        /// ActiveDirectory_fid is backed by activedirectoryfid; it is a plain integer, and this
        /// class enforces no link between it and LoginMode.
        /// </summary>
        public int ActiveDirectory_fid
        {
            set { activedirectoryfid = value; }
            get { return activedirectoryfid; }
        }

        public int CarryForwardITDep
        {
            set { carryforwardITdep = value; }
            get { return carryforwardITdep; }
        }

        /// <summary>
        /// The setter body here only assigns, and the getter applies the same quote doubling as the
        /// other string properties.
        /// </summary>
        public string TransferToGeneralReserve
        {
            set
            {
                transfertoGeneralReserve = value;
            }
            get { return transfertoGeneralReserve.Replace("'", "''"); }
        }

        public string TransferFromGeneralReserve
        {
            set
            {
                transferfromGeneralReserve = value;
            }
            get { return transferfromGeneralReserve.Replace("'", "''"); }
        }

        /// <summary>
        /// The depreciation-related integers below are plain pass-through values; this class
        /// performs no calculation with them.
        /// </summary>
        public int SlmExpiryRateConstant
        {
            set { slmexpiryrateconstant = value; }
            get { return slmexpiryrateconstant; }
        }

        public int SLMResidualValueAfterDepr
        {
            set { slmResidualValueAfterDepr = value; }
            get { return slmResidualValueAfterDepr; }
        }

        public int WDVResidualValueBeforeDepr
        {
            set { wdvResidualValueBeforeDepr = value; }
            get { return wdvResidualValueBeforeDepr; }
        }

        /// <summary>
        /// DDBMResidualValueAfterDepr, SLMResidualValueAfterDepr and WDVResidualValueBeforeDepr
        /// each have their own backing field, so assigning one leaves the others untouched.
        /// </summary>
        public int DDBMResidualValueAfterDepr
        {
            set { ddbmResidualValueAfterDepr = value; }
            get { return ddbmResidualValueAfterDepr; }
        }

        public int ResidualValueRoundOff
        {
            set { residualvalueroundoff = value; }
            get { return residualvalueroundoff; }
        }

        public int ConsiderAccDepOnLease
        {
            set { consideraccdeponlease = value; }
            get { return consideraccdeponlease; }
        }

        public int DevideBydaysIfAssetExpire
        {
            set { devideBydaysIfAssetExpire = value; }
            get { return devideBydaysIfAssetExpire; }
        }

        public int AutoAssetCodeIfDependent
        {
            set { autoassetcodeifdependent = value; }
            get { return autoassetcodeifdependent; }
        }

        public int MatchCostBreakup
        {
            set { matchcostbreakup = value; }
            get { return matchcostbreakup; }
        }

        /// <summary>
        /// EnableCurrency is separate from the Currency string property; setting one does not
        /// change the other.
        /// </summary>
        public int EnableCurrency
        {
            set { enableCurrency = value; }
            get { return enableCurrency; }
        }
    }
}
