using System;

using System.Text.RegularExpressions;


namespace FieldNames
{
     /// <summary>
     /// Holds the key and name of many masters at once, and callers fill only the group they need.
     /// Every String getter doubles single quotes for a SQL literal and throws
     /// NullReferenceException while its field was never set, so read only the names that were
     /// assigned.
     /// </summary>
     public class MastersFields
    {

        int block_pid=0;
        String blockname;
        int headblock_fid=0;


        int assetcategory_pid=0;
        String assetcategoryname;
        /// <summary>
        /// In the asset import, a tbl_assetcategory row whose parent id is 0 or null is read as a
        /// category, and any other row as a sub category.
        /// </summary>
        int assetcategory_ParentId=0;


        /// <summary>
        /// prefix and suffix have no starting value, unlike the int fields here, which all start at
        /// 0.
        /// </summary>
        string prefix;
        string suffix;
        int psoverride = 0;


        int location_pid = 0;
        String locationname;
        int location_ParentId=0;


        int costcenter_pid = 0;
        String costcentername;
        int costcenter_ParentId = 0;


        int custodian_pid = 0;
        String custodianname;

        

        int department_pid = 0;
        String departmentname;


        int measurementunit_pid = 0;
        String measurementunitname;


        int user_id_pk = 0;
        String username;

        int manufacturer_pid = 0;
        String manufacturername;

        int assetvouchervendor_pid = 0;
        String assetvouchervendorname;

        

       public MastersFields()
        {           

        }

     

       
        /// <summary>
        /// Ids are returned unchanged and only names are quote-doubled. A name read from here
        /// already carries its doubled quotes.
        /// </summary>
        public int AssetVoucherVendor_Pid
        {
            set { assetvouchervendor_pid = value; }
            get { return assetvouchervendor_pid; }
        }

        public String AssetVoucherVendorName
        {
            set { assetvouchervendorname = value; }
            get { return assetvouchervendorname.Replace("'","''"); }
        }


        public int Manufacturer_Pid
        {
            set { manufacturer_pid = value; }
            get { return manufacturer_pid; }
        }

        public String ManufacturerName
        {
            set { manufacturername = value;}
            get { return manufacturername.Replace("'", "''"); ; }
        }

        public int User_Id_Pk
        {
            set { user_id_pk = value; }
            get { return user_id_pk; }
        }

        public String UserName
        {
            set { username = value;}
            get { return username.Replace("'", "''"); ; }
        }

        public String MeasurementUnitName
        {
            set { measurementunitname = value; }
            get { return measurementunitname.Replace("'", "''"); ; }
        }

        public int MeasurementUnit_Pid
        {
            set { measurementunit_pid = value;}
            get { return measurementunit_pid; }
        }

        public int Department_Pid
        {
            set { department_pid = value;}
            get { return department_pid; }
        }

        public String DepartmentName
        {
            set { departmentname = value; }
            get { return departmentname.Replace("'", "''"); ; }
        }

        public int Custodian_Pid
        {
            set { custodian_pid = value;}
            get { return custodian_pid; }
        }

        public int CostCenter_Pid
        {
            set { costcenter_pid = value; }
            get { return costcenter_pid; }
        }

        public int CostCenter_ParentId
        {
            set { costcenter_ParentId = value; }
            get { return costcenter_ParentId; }
        }

        public String CostCenterName
        {
            set { costcentername = value; }
            get { return costcentername.Replace("'", "''"); ; }
        }


        public int Location_Pid
        {
            set { location_pid = value; }
            get { return location_pid; }
        }

        public int Location_ParentId
        {
            set { location_ParentId = value; }
            get { return location_ParentId; }
        }

        public String LocationName
        {
            set { locationname = value; }
            get { return locationname.Replace("'", "''"); ; }
        }

        
        public int Block_Pid
        {
            set { block_pid = value;}
            get { return block_pid; }
        }

        public String BlockName
        {
            set { blockname = value; }
            get { return blockname.Replace("'", "''"); ; }
        }

        public int HeadBlock_Fid
        {
            set { headblock_fid = value; }
            get { return headblock_fid; }
        }

       

        ///////Category Group
        public int AssetCategory_Pid
        {
            set { assetcategory_pid = value;}
            get { return assetcategory_pid; }
        }

        public String AssetCategoryName
        {
            set { assetcategoryname = value; }
            get { return assetcategoryname.Replace("'", "''"); ; }
        }

        public int AssetCategory_ParentId
        {
            set { assetcategory_ParentId = value; }
            get { return assetcategory_ParentId; }
        }

        public String Prefix
        {
            set { prefix = value; }
            get { return prefix.Replace("'", "''"); ; }
        }

        public String Suffix
        {
            set { suffix = value; }
            get { return suffix.Replace("'", "''"); ; }
        }

        public int PsOverride
        {
            set { psoverride = value; }
            get { return psoverride; }
        }



    }
}
