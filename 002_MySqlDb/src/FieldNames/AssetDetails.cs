/*
 * Holds one asset detail record as plain get/set properties, so asset data can be passed between
 * layers as one object. Most string getters return the stored text with every single quote
 * doubled, so "O'Neil" reads back as "O''Neil", the form a SQL string literal needs for an
 * embedded quote. Setters store the raw value, and the doubling happens on each read. Size and
 * Image1 to Image5 are returned exactly as stored. Numeric fields start at 0, string backing
 * fields start at null, and the two public name fields start as empty strings.
 */
using System;
using System.Web;

namespace FieldNames
{
    /// <summary>
    /// There is no constructor, so every string backing field starts null. An escaping getter on a
    /// string that was never set calls Replace on null and throws NullReferenceException, so set
    /// each such string before reading it.
    /// </summary>
    public class AssetDetails
    {
        /// <summary>
        /// The int and double fields default to 0 until set. Their properties do no range checks,
        /// so negative or zero values are stored and returned unchanged.
        /// </summary>
        private int assetdetail_pid;
        private int asset_fid;
        private string assettype_fid;
        private string inwardtype_fid;
        private string ownershiptype_fid;
        private string assetcode;
        private string assetcodenodate;
        private string assetcode1;
        private string barcode;
        private string assetdescription;
        private string assetremarks;
        private string estimatedlifeexpirydate;
        private double estimatedlifeinyears;
        private string purchasedate;
        private string manufacturingdate;
        private double cenvat;
        private double forexloss;
        private double quantity;
        private int measurementunit_fid;
        private int manufacturer_fid;
        private int assetVendor_Fid;
        private int subcategory_fid;
        private int block_fid;
        private int assetcategory_fid;
        private int location_fid;
        private int costcenter_fid;
        private int custodian_fid;
        private int department_fid;
        private int assetgroup_fid;
        private string serialno;
        private string modelno;
        private string chassisno;
        private string docno;
        private string docdate;
        private string warrantyupto;
        private int assetuser_fid;
        private string color;
        private string shape;
        private string size;
        private string madeof;
        private string warrantytype;
        private string brandname;        
        private int company_fid;
        private string image1;
        private string image2;
        private string image3;
        private string image4;
        private string image5;
        private int newasset;
        private string acbrief;
        private int parentId;
        private int quantitywiseDepr;
        private int useParentDate;
        private int leaseOverride;
        private string leaseDate;
        private int calculatedeprOnExpiry;

        /// <summary>
        /// These two are public fields rather than properties. They start as "" so they can be read
        /// before being set, and they are returned with no quote doubling.
        /// </summary>
        public string SubcategoryName = "";
        public string AssetGroupName = "";

		/// <summary>
		/// NewAsset, QuantitywiseDepr, UseParentDate, LeaseOverride and CalculateDeprOnExpiry are
		/// ints passed through unchanged. Nothing here limits them to particular values or relates
		/// them to each other.
		/// </summary>
		public int NewAsset
		{
			get { return this.newasset; }
			set { this.newasset = value; }
		}

        public int SubCategory_fid
        {
            get { return this.subcategory_fid; }
            set { this.subcategory_fid = value; }
        }    

        public int ParentId
        {
            get { return this.parentId; }
            set { this.parentId = value; }
        }

        public int QuantitywiseDepr
        {
            get { return this.quantitywiseDepr; }
            set { this.quantitywiseDepr = value; }
        }

        public int UseParentDate
        {
            get { return this.useParentDate; }
            set { this.useParentDate = value; }
        }

        public int LeaseOverride
        {
            get { return this.leaseOverride; }
            set { this.leaseOverride = value; }
        }

        public int CalculateDeprOnExpiry
        {
            get { return this.calculatedeprOnExpiry; }
            set { this.calculatedeprOnExpiry = value; }
        }

        /// <summary>
        /// AssetDetial_Pid is the public name for the assetdetail_pid field; its int value passes
        /// through unchanged.
        /// </summary>
        public int AssetDetial_Pid
        {
            get { return this.assetdetail_pid; }
            set { this.assetdetail_pid = value; }
        }

        public int Company_Fid
        {
            get { return this.company_fid; }
            set { this.company_fid = value; }
        }

        public int Asset_Fid
        {
            get { return this.asset_fid; }
            set { this.asset_fid = value; }
        }

        /// <summary>
        /// Although named like an id, this value is a string and is escaped like the text fields;
        /// for example "A'1" reads back as "A''1". InwardType_Fid and OwnershipType_Fid below
        /// behave the same way.
        /// </summary>
        public string AssetType_Fid
        {
            get { return this.assettype_fid.Replace("'", "''"); }
            set { this.assettype_fid = value; }
        }

        public string InwardType_Fid
        {
            get { return this.inwardtype_fid.Replace("'", "''"); }
            set { this.inwardtype_fid = value; }
        }

        public string OwnershipType_Fid
        {
            get { return this.ownershiptype_fid.Replace("'", "''"); }
            set { this.ownershiptype_fid = value; }
        }

        public int Block_Fid
        {
            get { return this.block_fid; }
            set { this.block_fid = value; }
        }

        public int AssetCategory_Fid
        {
            get { return this.assetcategory_fid; }
            set { this.assetcategory_fid = value; }
        }

        public int Location_Fid
        {
            get { return this.location_fid; }
            set { this.location_fid = value; }
        }

        public int CostCenter_Fid
        {
            get { return this.costcenter_fid; }
            set { this.costcenter_fid = value; }
        }

        public int Custodian_Fid
        {
            get { return this.custodian_fid; }
            set { this.custodian_fid = value; }
        }

        public int Department_Fid
        {
            get { return this.department_fid; }
            set { this.department_fid = value; }
        }

        public int AssetGroup_Fid
        {
            get { return this.assetgroup_fid; }
            set { this.assetgroup_fid = value; }
        }

        /// <summary>
        /// Because the escaping runs on each read and is never written back, repeated reads return
        /// the same text rather than adding more quotes. AssetCodeNoDate and AssetCode1 follow the
        /// same rule.
        /// </summary>
        public string AssetCode
        {
            get { return this.assetcode.Replace("'", "''"); }
            set { this.assetcode = value; }
        }

        public string AssetCodeNoDate
        {
            get { return this.assetcodenodate.Replace("'", "''"); }
            set { this.assetcodenodate = value; }
        }

        public string AssetCode1
        {
            get { return this.assetcode1.Replace("'", "''"); }
            set { this.assetcode1 = value; }
        }

        public string Barcode
        {
            get { return this.barcode.Replace("'", "''"); }
            set { this.barcode = value; }
        }

        public string AssetDescription
        {
            get { return this.assetdescription.Replace("'", "''"); }
            set { this.assetdescription = value; }
        }

        public string AssetRemarks
        {
            get { return this.assetremarks.Replace("'", "''"); }
            set { this.assetremarks = value; }
        }

        /// <summary>
        /// Dates are held as strings. Nothing parses or checks their format; only the quote
        /// doubling is applied. The same holds for ManufacturingDate, LeaseDate, PurchaseDate,
        /// DocDate and WarrantyUpto.
        /// </summary>
        public string EstimatedLifeExpiryDate
        {
            get { return this.estimatedlifeexpirydate.Replace("'", "''"); }
            set { this.estimatedlifeexpirydate = value; }
        }

        public string ManufacturingDate
        {
            get { return this.manufacturingdate.Replace("'", "''"); }
            set { this.manufacturingdate = value; }
        }

        public string LeaseDate
        {
            get { return this.leaseDate.Replace("'", "''"); }
            set { this.leaseDate = value; }
        }

        /// <summary>
        /// This value is stored on its own. It is not computed from EstimatedLifeExpiryDate or
        /// PurchaseDate, and setting it changes neither of them.
        /// </summary>
        public double EstimatedLifeInYears
        {
            get { return this.estimatedlifeinyears; }
            set { this.estimatedlifeinyears = value; }
        }

        public string PurchaseDate
        {
            get { return this.purchasedate.Replace("'", "''"); }
            set { this.purchasedate = value; }
        }

        /// <summary>
        /// CenVat and ForexLoss are doubles with no rounding applied, so any fraction that is set
        /// is returned as is.
        /// </summary>
        public double CenVat
        {
            get { return this.cenvat; }
            set { this.cenvat = value; }
        }

        public double ForexLoss
        {
            get { return this.forexloss; }
            set { this.forexloss = value; }
        }

        /// <summary>
        /// Qunatity is the public name for the quantity field. Being a double, it accepts
        /// fractional amounts such as 2.5.
        /// </summary>
        public double Qunatity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        public int MeasurementUnit_Fid
        {
            get { return this.measurementunit_fid; }
            set { this.measurementunit_fid = value; }
        }

        public int Manufacturer_Fid
        {
            get { return this.manufacturer_fid; }
            set { this.manufacturer_fid = value; }
        }

        public int AssetVendor_Fid
        {
            get { return this.assetVendor_Fid; }
            set { this.assetVendor_Fid = value; }
        }

        /// <summary>
        /// SerialNo, ModelNo and ChassisNo return their text with quotes doubled, so "SN'7" reads
        /// back as "SN''7".
        /// </summary>
        public string SerialNo
        {
            get { return this.serialno.Replace("'", "''"); }
            set { this.serialno = value; }
        }

        public string ModelNo
        {
            get { return this.modelno.Replace("'", "''"); }
            set { this.modelno = value; }
        }

        public string ChassisNo
        {
            get { return this.chassisno.Replace("'", "''"); }
            set { this.chassisno = value; }
        }

        public string DocNo
        {
            get { return this.docno.Replace("'", "''"); }
            set { this.docno = value; }
        }

        public string DocDate
        {
            get { return this.docdate.Replace("'", "''"); }
            set { this.docdate = value; }
        }

        public string WarrantyUpto
        {
            get { return this.warrantyupto.Replace("'", "''"); }
            set { this.warrantyupto = value; }
        }

        public int AssetUser_Fid
        {
            get { return this.assetuser_fid; }
            set { this.assetuser_fid = value; }
        }

        public string Color
        {
            get { return this.color.Replace("'", "''"); }
            set { this.color = value; }
        }

        public string Shape
        {
            get { return this.shape.Replace("'", "''"); }
            set { this.shape = value; }
        }

        /// <summary>
        /// Size is returned exactly as stored, without quote doubling, so a value of 5' reads back
        /// unchanged. Callers that need it escaped must do that themselves. It also does not throw
        /// when unset; it just returns null.
        /// </summary>
        public string Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public string MadeOf
        {
            get { return this.madeof.Replace("'", "''"); }
            set { this.madeof = value; }
        }

        public string WarrantyType
        {
            get { return this.warrantytype.Replace("'","''"); }
            set { this.warrantytype = value; }
        }

        public string BrandName
        {
            get { return this.brandname.Replace("'", "''"); }
            set { this.brandname = value; }
        }
     
        /// <summary>
        /// The image properties return their stored strings unchanged. They do not call Replace, so
        /// reading one that was never set returns null instead of throwing.
        /// </summary>
        public string Image1
        {
            get { return this.image1; }
            set { this.image1 = value; }
        }

        public string Image2
        {
            get { return this.image2; }
            set { this.image2 = value; }
        }

        public string Image3
        {
            get { return this.image3; }
            set { this.image3 = value; }
        }

        public string Image4
        {
            get { return this.image4; }
            set { this.image4 = value; }
        }

        public string Image5
        {
            get { return this.image5; }
            set { this.image5 = value; }
        }

        /// <summary>
        /// AcBrief is escaped like the other text fields, so it must be set before it is read.
        /// </summary>
        public string AcBrief
        {
            get { return this.acbrief.Replace("'", "''"); }
            set { this.acbrief = value; }
        }
    }
}
