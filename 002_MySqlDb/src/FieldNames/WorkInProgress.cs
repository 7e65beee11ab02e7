/*
 * Carries one asset detail record between form and data code. Setters store values as given,
 * except AssetType, which maps display labels to short codes. Most string getters double single
 * quotes on the way out.
 */
using System;

namespace FieldNames
{
    public class WorkInProgress
    {
        private int assetdetail_pid;
        private string assetcode;
        private string changedate;
        private string usedate;
        private string assettype_fid;
        private string parentcode;
        private string description;
        private int company_fid;
        private string book_fid;

        public int AssetDetail_Pid
        {
            get { return assetdetail_pid; }
            set { assetdetail_pid = value; }
        }

        public string AssetCode
        {
            get { return assetcode.Replace("'", "''"); }
            set { assetcode = value; }
        }

        public string ChangeDate
        {
            get { return changedate.Replace("'", "''"); }
            set { changedate = value; }
        }

        public string UseDate
        {
            get { return usedate.Replace("'", "''"); }
            set { usedate = value; }
        }

        public string AssetType
        {
            // Returns the short code, not the label that was set.
            get { return assettype_fid.Replace("'", "''"); }
            set
            {
                // Only these five exact labels are recognised. Any other value, including
                // different casing, leaves the previously stored code unchanged: setting
                // "Independent" then "independent" still yields "ind".
                if (value == "Head Component")
                    assettype_fid = "head";
                if (value == "Independent")
                    assettype_fid = "ind";
                if (value == "Dependent Component")
                    assettype_fid = "dependent";
                if (value == "Other Costs")
                    assettype_fid = "other";
                if (value == "Work in Progress")
                    assettype_fid = "wip";
            }
        }

        public string ParentCode
        {
            // Unlike most of the neighbouring getters, ParentCode and BookName return the stored
            // text without doubling quotes.
            get { return parentcode; }
            set { parentcode = value; }
        }

        public string Description
        {
            get { return description.Replace("'", "''"); }
            set { description = value; }
        }

        public int Company_Fid
        {
            get { return company_fid; }
            set { company_fid = value; }
        }

        public string BookName
        {
            get { return book_fid; }
            set { book_fid = value; }
        }
    }
}
