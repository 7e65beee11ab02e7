/*
 * Carries the columns of one asset category as private fields behind properties. Integer
 * properties pass values through unchanged. Every string getter returns the stored text with each
 * single quote doubled, so the value can be placed inside a quoted SQL literal, while the setters
 * keep the raw text. A category can point to a parent through AssetCategory_ParentId and to a head
 * category through HeadCategoryId.
 */
using System;

namespace FieldNames
{
    public class AssetCategory
    {

        /// <summary>
        /// Integer fields start at 0 and string fields at null until their setters run.
        /// </summary>
        private int assetcategory_pid;
        private string assetcategoryname;
        private string assetcategorycode;
        private string assetcategorycreditcode;
        private string assetcategorydebitcode;
        private int assetcategory_ParentId;
        private int categoryNumber;
        private string prefix;
        private string suffix;
        private int psoverride;
        private int headCategoryId;
        private int categorynatureId;
        public int AssetCategory_Pid
        {
            get { return assetcategory_pid; }
            set { assetcategory_pid = value; }
        }
        public string AssetCategoryName
        {
            // Example: a stored name Men's comes back as Men''s. Replace is called on the field
            // itself, so reading any string property here before it has been set throws a
            // NullReferenceException.
            get{return assetcategoryname.Replace("'","''");}
            set { assetcategoryname = value; }
        }
        public string AssetCategoryCode
        {
            get { return assetcategorycode.Replace("'", "''"); }
            set { assetcategorycode = value; }
        }
        public string AssetCategoryCreditCode
        {
            get { return assetcategorycreditcode.Replace("'", "''"); }
            set { assetcategorycreditcode = value; }
        }
        public string AssetCategoryDebitCode
        {
            get { return assetcategorydebitcode.Replace("'", "''"); }
            set { assetcategorydebitcode = value; }
        }
        public int AssetCategory_ParentId
        {
            get { return assetcategory_ParentId; }
            set { assetcategory_ParentId = value; }
        }
        public int CategoryNumber
        {
            get { return categoryNumber; }
            set { categoryNumber = value; }
        }
        public string Prefix
        {
            get { return prefix.Replace("'", "''"); }
            set { prefix = value; }
        }
        public string Suffix
        {
            get { return suffix.Replace("'", "''"); }
            set { suffix = value; }
        }
        public int PsOverride
        {
            get { return psoverride; }
            set { psoverride = value; }
        }

        public int HeadCategoryId
        {
            get { return headCategoryId; }
            set { headCategoryId = value; }
        }
        public int CategoryNatureID
        {
            get { return categorynatureId; }
            set { categorynatureId = value; }
        }
}
}
