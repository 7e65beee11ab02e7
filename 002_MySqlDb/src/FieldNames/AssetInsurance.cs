/*
 * Holds the values of one asset insurance entry as backing fields behind get/set properties. Every
 * string property returns its stored text with each single quote doubled, so callers can place it
 * directly inside a single-quoted SQL literal, while setters keep the raw text. The int and double
 * properties pass values through unchanged.
 */
using System;

namespace FieldNames
{
    public class AssetInsurance
    {
        private int assetinsurance_pid;
        private string assetinsurancedocno;
        private string assetinsurancedocdate;
        private int insuranceauthority_fid;
        private string insurancefrom;
        private string insuranceupto;
        private double insurancevalue;
        private double insurancepremium;
        private string policyno;
        private string insuranceremarks;

        public int AssetInsurance_Pid
        {
            get { return assetinsurance_pid; }
            set { assetinsurance_pid = value; }
        }
        public string AssetInsuranceDocNo
        {
            // Doubling happens on every read, not on write: storing O'Neil keeps O'Neil in the
            // field and returns O''Neil. Reading twice never doubles twice, because the field
            // itself is not changed.
            get { return assetinsurancedocno.Replace("'", "''"); }
            set { assetinsurancedocno = value; }
        }
        public string AssetInsuranceDocDate
        {
            get { return assetinsurancedocdate.Replace("'", "''"); }
            set { assetinsurancedocdate = value; }
        }
        public int Insuranceauthority_Fid
        {
            get { return insuranceauthority_fid; }
            set { insuranceauthority_fid = value; }
        }
        public string InsuranceFrom
        {
            get { return insurancefrom.Replace("'", "''"); }
            set { insurancefrom = value; }
        }
        public string InsuranceUpto
        {
            get { return insuranceupto.Replace("'", "''"); }
            set { insuranceupto = value; }
        }
        public double InsuranceValue
        {
            get { return insurancevalue; }
            set { insurancevalue = value; }
        }
        public double InsurancePremium
        {
            get { return insurancepremium; }
            set { insurancepremium = value; }
        }
        public string PolicyNo
        {
            get { return policyno.Replace("'", "''"); }
            set { policyno = value; }
        }
        public string InsuranceRemarks
        {
            get { return insuranceremarks.Replace("'", "''"); }
            set { insuranceremarks = value; }
        }
    }
}
