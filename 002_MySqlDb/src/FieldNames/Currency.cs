/*
 * Carries a currency's key, name and code. The two string getters double single quotes on read, so
 * "A'B" returns "A''B", and each needs a non-null value set first.
 */
using System;

namespace FieldNames
{
    public class Currency
    {
        private Int32 currency_pid;
        private string currencyname;
        private string currencycode;

        public Int32 Currency_Pid
        {
            get { return currency_pid; }
            set { currency_pid = value; }
        }
        public string CurrencyName
        {
            get { return currencyname.Replace("'", "''"); }
            set { currencyname = value; }
        }
        public string CurrencyCode
        {
            get { return currencycode.Replace("'", "''"); }
            set { currencycode = value; }
        }
    }
}
