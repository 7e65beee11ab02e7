/*
 * Holds plain data records for fixed assets: work in progress, purchase vouchers, asset types,
 * shift usage, relocations and categories. Each record is a set of private fields behind get/set
 * properties, and the classes share no state and need no call order. Integer and double properties
 * pass values through unchanged. Most string getters return the stored text with every single
 * quote doubled, which is how a quote is written inside a SQL string literal. Setters keep the raw
 * value, so the doubling is applied again on each read and never builds up across repeated get/set
 * round trips.
 */
namespace FieldNames
{
    /// <summary>
    /// Describes one asset detail row, with its identity, dates, type code, parent, company and
    /// book. AssetType is the only property whose setter changes the value it is given.
    /// </summary>
    public class WorkInProgress
    {
     
        private int assetdetail_pid;

        private string assetcode;

        private string changedate;
        private string usedate;
        /// <summary>
        /// Holds a short type code, not the label passed to the AssetType setter. It stays null
        /// until one of the five recognised labels is assigned.
        /// </summary>
        private string assettype_fid;
        private string parentcode;
        private string description;
        private int company_fid;
        private string book_fid;


        public int AssetDetail_Pid
        {
            get
            {
                return assetdetail_pid;
            }
            set
            {
                assetdetail_pid = value;
            }
        }
        /// <summary>
        /// Like most string getters here, this one requires the field to have been set to a
        /// non-null string, because Replace is called on it directly. For example, A'1 is returned
        /// as A''1.
        /// </summary>
        public string AssetCode
        {
            get
            {
                return assetcode.Replace("'", "''");
            }
            set
            {
                assetcode = value;
            }
        }
        public string ChangeDate
        {
            get
            {
                return changedate.Replace("'", "''");
            }
            set
            {
                changedate = value;
            }
        }
        public string UseDate
        {
            get
            {
                return usedate.Replace("'", "''");
            }
            set
            {
                usedate = value;
            }
        }
        /// <summary>
        /// The setter takes a display label and the getter returns the stored code, so reading the
        /// property back does not give the string that was written.
        /// </summary>
        public string AssetType
        {
            get
            {
                return assettype_fid.Replace("'", "''");
            }
            set
            {
                // Labels are matched exactly and case-sensitively. Setting "Work in Progress"
                // stores "wip", and a later get returns "wip". Any other text, such as
                // "independent" or "Head", falls through every branch and leaves the previous
                // code, or null, in place.
                if (value == "Head Component")
                {
                    assettype_fid = "head";
                }
                else if (value == "Independent")
                {
                    assettype_fid = "ind";

                }
                else if (value == "Dependent Component")
                {
                    assettype_fid = "dependent";
                }
                else if (value == "Other Costs")
                {
                    assettype_fid = "other";
                }
                else if (value == "Work in Progress")
                {
                    assettype_fid = "wip";
                }
                
            }
        }
        public string ParentCode
        {
            get
            {
                // Unlike the other string getters in this class, this one passes null through
                // instead of calling Replace, so a row with no parent can be read safely.
                return parentcode == null ? null : parentcode.Replace("'", "''");
            }
            set
            {
                parentcode = value;
            }
        }
        public string Description
        {
            get
            {
                return description.Replace("'", "''");
            }
            set
            {
                description = value;
            }
        }
        public int Company_Fid
        {
            get
            {
                return company_fid;
            }
            set
            {
                company_fid = value;
            }
        }
        /// <summary>
        /// The property is called BookName but is backed by book_fid. Like ParentCode, it returns
        /// null unchanged and doubles quotes otherwise.
        /// </summary>
        public string BookName
        {
            get
            {
                return book_fid == null ? null : book_fid.Replace("'", "''");
            }
            set
            {
                book_fid = value;
            }
        }
    }
    /// <summary>
    /// Describes one voucher attached to an asset detail: purchase order number and date, vendor,
    /// bill number and date, amount, particulars and remarks. Amount, vendor and detail ids are
    /// numeric and are returned as stored.
    /// </summary>
    public class AssetVouchers
    {

        private int assetvoucher_pid;
        private string voucherdate;
        /// <summary>
        /// These two fields are named in capitals while their properties are PoNo and PoDate. The
        /// getters read these fields directly, so renaming either side means updating both.
        /// </summary>
        private string PONo;
        private string PODate;
        private int vouchervendor_fid;
        private string voucherbillno;
        private string voucherNo;
        private string voucherbilldate;
        private double voucheramount;
        private string voucherparticulars;
        private string voucherremarks;
        private int assetdetail_fid;


        public int AssetVoucher_Pid
        {
            get
            {
                return assetvoucher_pid;
            }
            set
            {
                assetvoucher_pid = value;
            }
        }
        public string VoucherDate
        {
            get
            {
                return voucherdate.Replace("'", "''");
            }
            set
            {
                voucherdate = value;
            }
        }
        /// <summary>
        /// Both PO getters call Replace without a null check, so a voucher with no purchase order
        /// must hold an empty string rather than null before these are read.
        /// </summary>
        public string PoDate
        {
            get
            {
                return PODate.Replace("'", "''");
            }
            set
            {
                PODate = value;
            }
        }
        public string PoNo
        {
            get
            {
                return PONo.Replace("'", "''");
            }
            set
            {
                PONo = value;
            }
        }
        public int VoucherVendor_Fid
        {
            get
            {
                return vouchervendor_fid;
            }
            set
            {
                vouchervendor_fid = value;
            }
        }
        public string VoucherBillNo
        {
            get
            {
                return voucherbillno.Replace("'", "''");
            }
            set
            {
                voucherbillno = value;
            }
        }
        public string VoucherNo
        {
            get
            {
                return voucherNo.Replace("'", "''");
            }
            set
            {
                voucherNo = value;
            }
        }
        public string VoucherBillDate
        {
            get
            {
                return voucherbilldate.Replace("'", "''");
            }
            set
            {
                voucherbilldate = value;
            }
        }
        public double VoucherAmount
        {
            get
            {
                return voucheramount;
            }
            // Stored as a double, so amounts are kept with binary floating-point precision. Any
            // rounding to currency units happens outside this class.
            set
            {
                voucheramount = value;
            }
        }
        /// <summary>
        /// This getter doubles quotes first and then trims. A stored value of " it's " is returned
        /// as "it''s", while the field itself keeps its surrounding spaces.
        /// </summary>
        public string VoucherParticulars
        {
            get
            {
                return voucherparticulars.Replace("'", "''").Trim();
            }
            set
            {
                voucherparticulars = value;
            }
        }
        /// <summary>
        /// Follows the same replace-then-trim order as VoucherParticulars, and likewise requires a
        /// non-null value before it is read.
        /// </summary>
        public string VoucherRemarks
        {
            get
            {
                return voucherremarks.Replace("'", "''").Trim();
            }
            set
            {
                voucherremarks = value;
            }
        }
        public int AssetDetail_fid
        {
            get
            {
                return assetdetail_fid;
            }
            set
            {
                assetdetail_fid = value;
            }
        }
    }
    /// <summary>
    /// Pairs a string id with a name. Unlike the other classes, the id here is text, so its getter
    /// also doubles quotes and needs a non-null value.
    /// </summary>
    public class AssetTypes
    {
        private string assettype_pid;
        private string assettypename;
        public string AssetType_Pid
        {
            get
            {
                return assettype_pid.Replace("'", "''");
            }
            set
            {
                assettype_pid = value;
            }
        }
        public string Assettypename
        {
            get
            {
                return assettypename.Replace("'", "''");
            }
            set
            {
                assettypename = value;
            }
        }
    }
    /// <summary>
    /// Records how many shifts an asset was used on a given date. Both id properties are doubles,
    /// so a caller that compares them with the int ids of other classes gets a numeric conversion.
    /// </summary>
    public class AssetShiftDetails
    {
        private double assetshift_pid;
        private double assetdetail_fid;
        private string shiftdate;
        private int shiftused;
        public double AssetShift_Pid
        {
            get
            {
                return assetshift_pid;
            }
            set
            {
                assetshift_pid = value;
            }
        }
        public double AssetDetail_Fid
        {
            get
            {
                return assetdetail_fid;
            }
            set
            {
                assetdetail_fid = value;
            }
        }
        /// <summary>
        /// Dates in these classes are plain strings. No parsing or format check happens here, only
        /// quote doubling on read.
        /// </summary>
        public string ShiftDate
        {
            get
            {
                return shiftdate.Replace("'", "''");
            }
            set
            {
                shiftdate = value;
            }
        }
        public int ShiftUsed
        {
            get
            {
                return shiftused;
            }
            set
            {
                shiftused = value;
            }
        }

    }
    /// <summary>
    /// Records one relocation line for an asset, with paired old and new values for location, cost
    /// center, custodian, department, user and asset. Every member is an int, so nothing is
    /// escaped, and an unset value reads as 0.
    /// </summary>
    public class AssetRelocationDetails
    {
        private int assetrelocationdetail_pid;
        private int assetrelocation_fid;
        private int assetdetail_fid;
        private int oldlocation_fid;
        private int oldcostcenter_fid;
        private int oldcustodian_fid;
        private int olddepartment_fid;
        private int oldassetuser_fid;
        private int newlocation_fid;
        private int newcostcenter_fid;
        private int newcustodian_fid;
        private int newdepartment_fid;
        private int newassetuser_fid;
        private int oldasset_fid;
        private int newasset_fid;

        /// <summary>
        /// The detail id ends in _pid, while AssetRelocation_Fid refers to the relocation it
        /// belongs to. Several details can share one AssetRelocation_Fid.
        /// </summary>
        public int AssetRelocationDetail_pid
        {
            get
            {
                return assetrelocationdetail_pid; 
            }
            set
            {
                assetrelocationdetail_pid = value;
            }
        }
        public int AssetRelocation_Fid
        {
            get
            {
                return assetrelocation_fid;
            } 
            set 
            {
                assetrelocation_fid = value;
            } 
        }
        public int AssetDetail_Fid
        {
            get
            {
                return assetdetail_fid;
            } 
            set 
            {
                assetdetail_fid = value;
            } 
        }
        public int OldLocation_Fid
        {
            get
            {
                return oldlocation_fid;
            } 
            set 
            {
                oldlocation_fid = value;
            } 
        }
        public int OldCostCenter_Fid
        {
            get
            {
                 return oldcostcenter_fid;
            } 
            set
            {
                oldcostcenter_fid = value;
            } 
        }
        public int OldCustodian_Fid
        {
            get
            {
                return oldcustodian_fid;
            }
            set
            {
                oldcustodian_fid = value;
            }
        }
        public int OldDepartment_Fid
        {
            get
            {
                return olddepartment_fid;
            }
            set 
            { 
                olddepartment_fid = value;
            }
        }
        public int OldAssetUser_Fid
        {
            get
            {
                 return oldassetuser_fid;
            }
            set
            {
                oldassetuser_fid = value;
            }
        }
        public int NewLocation_Fid
        {
            get
            {
                return newlocation_fid;
            } 
            set 
            {
                newlocation_fid = value;
            }
        }
        public int NewCostCenter_Fid
        {
            get
            {
                 return newcostcenter_fid;
            } 
            set 
            {
                newcostcenter_fid = value;
            }
        }
        public int NewCustodian_Fid
        {
            get
            {
                return newcustodian_fid;
            } 
            set 
            {
                newcustodian_fid = value;
            }
        }
        public int NewDepartment_Fid
        {
            get
            {
                return newdepartment_fid;
            } 
            set
            {
                newdepartment_fid = value;
            }
        }
        public int NewAssetUser_Fid
        {
            get
            {
                return newassetuser_fid;
            } 
            set 
            {
                newassetuser_fid = value;
            }
        }
        /// <summary>
        /// The capitalisation differs between Oldasset_fid and Newasset_Fid, and callers must use
        /// each name exactly as written.
        /// </summary>
        public int Oldasset_fid
        {
            get
            {
                return oldasset_fid;
            } 
            set 
            {
                oldasset_fid = value;
            }
        }
        public int Newasset_Fid
        {
            get
            {
                return newasset_fid;
            } 
            set 
            {
                newasset_fid = value;
            }
        }
    }
    /// <summary>
    /// Describes a category node with a parent id, an optional code prefix and suffix, and an
    /// override flag held as an int. A node whose parent id was never set reads 0.
    /// </summary>
    public class AssetCategory
    {
        private int assetcategory_pid;
        private string assetcategoryname;
        private int assetcategory_ParentId;
        private string prefix;
        private string suffix;
        private int psoverride;
        public int AssetCategory_Pid
        {
            get
            {
                return assetcategory_pid;
            }
            set
            {
                assetcategory_pid = value;
            }
        }
        public string AssetCategoryName
        {
            get
            {
                return assetcategoryname.Replace("'", "''");
            }
            set
            {
                assetcategoryname = value;
            }
        }
        public int AssetCategory_ParentId
        {
            get
            {
                return assetcategory_ParentId;
            }
            set
            {
                assetcategory_ParentId = value;
            }
        }
        /// <summary>
        /// Prefix and Suffix both require a non-null value before they are read. An empty string is
        /// allowed and is returned as an empty string.
        /// </summary>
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
        /// <summary>
        /// Held as a plain int rather than a bool, so any value is stored and returned without
        /// being checked or mapped.
        /// </summary>
        public int PsOverride
        {
            get
            {
                return psoverride;
            }
            set
            {
                psoverride = value;
            }
        }

    }
}
