/*
 * Carries the fields of one asset detail record: int keys and flags, doubles for amounts and
 * quantities, and strings for codes, free text and dates. Most string getters double each single
 * quote on the way out, so a value set as "5' rack" reads back as "5'' rack", which fits inside a
 * single-quoted SQL literal. The stored value is never changed, so repeated reads give the same
 * text. Size and Image1 to Image5 return their stored value as is, and no property validates its
 * input.
 */
namespace FieldNames
{
    public class AssetDetails
    {
        /// <summary>
        /// The private fields start at the C# defaults: 0 for int and double, and null for string.
        /// Every escaping getter therefore throws NullReferenceException until its setter has been
        /// called.
        /// </summary>
        private int assetdetail_pid;
        private int asset_fid;
        private string assettype_fid;
        private string inwardtype_fid;
        private string ownershiptype_fid;
        private string assetcode;
        private string assetcode1;
        private string barcode;
        private string assetdescription;
        private string assetremarks;
        /// <summary>
        /// Dates are kept as strings, not DateTime, and pass through only the quote doubling; no
        /// format is checked here.
        /// </summary>
        private string estimatedlifeexpirydate;
        private double estimatedlifeinyears;
        private string purchasedate;
        private double cenvat;
        private double forexloss;
        private double quantity;
        private int measurementunit_fid;
        private int manufacturer_fid;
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
        private string assetcodenodate;

        /// <summary>
        /// Plain int with no range check; any meaning of its values is decided outside this class.
        /// </summary>
        public int NewAsset
        {
            get { return newasset; }
            set { newasset = value; }
        }

        public int AssetDetial_Pid
        {
            get { return assetdetail_pid; }
            set { assetdetail_pid = value; }
        }

        /// <summary>
        /// Defaults to 0 when never set, like every int property in this class.
        /// </summary>
        public int Company_Fid
        {
            get { return company_fid; }
            set { company_fid = value; }
        }

        public int Asset_Fid
        {
            get { return asset_fid; }
            set { asset_fid = value; }
        }

        /// <summary>
        /// Although named like keys, AssetType_Fid, InwardType_Fid and OwnershipType_Fid are
        /// strings and are escaped like the free-text fields.
        /// </summary>
        public string AssetType_Fid
        {
            get { return assettype_fid.Replace("'", "''"); }
            set { assettype_fid = value; }
        }

        public string InwardType_Fid
        {
            get { return inwardtype_fid.Replace("'", "''"); }
            set { inwardtype_fid = value; }
        }

        public string OwnershipType_Fid
        {
            get { return ownershiptype_fid.Replace("'", "''"); }
            set { ownershiptype_fid = value; }
        }

        public string AssetCode
        {
            get { return assetcode.Replace("'", "''"); }
            set { assetcode = value; }
        }

        public string AssetCode1
        {
            get { return assetcode1.Replace("'", "''"); }
            set { assetcode1 = value; }
        }

        public string Barcode
        {
            get { return barcode.Replace("'", "''"); }
            set { barcode = value; }
        }

        public string AssetDescription
        {
            get { return assetdescription.Replace("'", "''"); }
            set { assetdescription = value; }
        }

        public string AssetRemarks
        {
            get { return assetremarks.Replace("'", "''"); }
            set { assetremarks = value; }
        }

        public string EstimatedLifeExpiryDate
        {
            get { return estimatedlifeexpirydate.Replace("'", "''"); }
            set { estimatedlifeexpirydate = value; }
        }

        public double EstimatedLifeInYears
        {
            get { return estimatedlifeinyears; }
            set { estimatedlifeinyears = value; }
        }

        public string PurchaseDate
        {
            get { return purchasedate.Replace("'", "''"); }
            set { purchasedate = value; }
        }

        /// <summary>
        /// CenVat and ForexLoss are doubles with no rounding or sign check, so negative or
        /// fractional values are stored exactly as given.
        /// </summary>
        public double CenVat
        {
            get { return cenvat; }
            set { cenvat = value; }
        }

        public double ForexLoss
        {
            get { return forexloss; }
            set { forexloss = value; }
        }

        /// <summary>
        /// The property is spelled Qunatity while its field is quantity; callers must use the
        /// property name as written.
        /// </summary>
        public double Qunatity
        {
            get { return quantity; }
            set { quantity = value; }
        }

        public int MeasurementUnit_Fid
        {
            get { return measurementunit_fid; }
            set { measurementunit_fid = value; }
        }

        public int Manufacturer_Fid
        {
            get { return manufacturer_fid; }
            set { manufacturer_fid = value; }
        }

        public int AssetGroup_Fid
        {
            get { return assetgroup_fid; }
            set { assetgroup_fid = value; }
        }

        public string SerialNo
        {
            get { return serialno.Replace("'", "''"); }
            set { serialno = value; }
        }

        public string ModelNo
        {
            get { return modelno.Replace("'", "''"); }
            set { modelno = value; }
        }

        public string ChassisNo
        {
            get { return chassisno.Replace("'", "''"); }
            set { chassisno = value; }
        }

        public string DocNo
        {
            get { return docno.Replace("'", "''"); }
            set { docno = value; }
        }

        public string DocDate
        {
            get { return docdate.Replace("'", "''"); }
            set { docdate = value; }
        }

        public string WarrantyUpto
        {
            get { return warrantyupto.Replace("'", "''"); }
            set { warrantyupto = value; }
        }

        public int AssetUser_Fid
        {
            get { return assetuser_fid; }
            set { assetuser_fid = value; }
        }

        public string Color
        {
            get { return color.Replace("'", "''"); }
            set { color = value; }
        }

        public string Shape
        {
            get { return shape.Replace("'", "''"); }
            set { shape = value; }
        }

        /// <summary>
        /// Unlike most string getters here, Size returns the raw value. A single quote in it is not
        /// doubled, and a null value comes back as null rather than throwing.
        /// </summary>
        public string Size
        {
            get { return size; }
            set { size = value; }
        }

        public string MadeOf
        {
            get { return madeof.Replace("'", "''"); }
            set { madeof = value; }
        }

        public string WarrantyType
        {
            get { return warrantytype.Replace("'", "''"); }
            set { warrantytype = value; }
        }

        public string BrandName
        {
            get { return brandname.Replace("'", "''"); }
            set { brandname = value; }
        }

        /// <summary>
        /// Image1 through Image5 likewise return the stored string unchanged, with no quote
        /// doubling and no null check.
        /// </summary>
        public string Image1
        {
            get { return image1; }
            set { image1 = value; }
        }

        public string Image2
        {
            get { return image2; }
            set { image2 = value; }
        }

        public string Image3
        {
            get { return image3; }
            set { image3 = value; }
        }

        public string Image4
        {
            get { return image4; }
            set { image4 = value; }
        }

        public string Image5
        {
            get { return image5; }
            set { image5 = value; }
        }

        public string AcBrief
        {
            get { return acbrief.Replace("'", "''"); }
            set { acbrief = value; }
        }

        /// <summary>
        /// AssetCodeNoDate is a separate string from AssetCode and AssetCode1. Nothing here derives
        /// one from another, so each must be set on its own.
        /// </summary>
        public string AssetCodeNoDate
        {
            get { return assetcodenodate.Replace("'", "''"); }
            set { assetcodenodate = value; }
        }

        /// <summary>
        /// These two are public fields initialised to an empty string. Unlike the properties above,
        /// they read as "" rather than null on a fresh instance, and they are not escaped.
        /// </summary>
        public string SubcategoryName = "";
        public string AssetGroupName = "";

        public AssetDetails()
        {
        }
    }
}
