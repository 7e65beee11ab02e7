/*
 * Holds one asset sale record: integer keys come back as stored, while each string getter returns
 * its value with every single quote doubled, as SQL string literals require, so O'Neil reads back
 * as O''Neil.
 */
using System;

namespace FieldNames
{
    public class AssetSale
    {
        private int assetsale_pid;
        private string assetsaledate;
        private string voucherdate;
        private string voucherno;
        private int party_fid;
        private string assetsaleremarks;

        public int AssetSale_Pid
        {
            get { return assetsale_pid; }
            set { assetsale_pid = value; }
        }
        public string AssetSaleDate
        {
            // Replace runs on each read, so the field must be set before it is read; the stored
            // value itself keeps single quotes.
            get { return assetsaledate.Replace("'", "''"); }
            set { assetsaledate = value; }
        }

        public string VoucherDate
        {
            get { return voucherdate.Replace("'", "''"); }
            set { voucherdate = value; }
        }
        public int Party_Fid
        {
            get { return party_fid; }
            set { party_fid = value; }
        }
        public string AssetSaleRemarks
        {
            get { return assetsaleremarks.Replace("'", "''"); }
            set { assetsaleremarks = value; }
        }

        public string VoucherNo
        {
            get { return voucherno.Replace("'", "''"); }
            set { voucherno = value; }
        }



    }
}
