/*
 * Plain data classes that each pair private fields with get and set properties; none does work
 * beyond storing and returning values, and no class shares state with another. Integer and double
 * properties return their field exactly as set. Most string getters return the stored text with
 * every single quote doubled, so the result can be placed between quotes in a SQL literal. The
 * field itself keeps the raw text, so reading twice never doubles a quote twice. Because reference
 * fields start null, any escaping getter throws NullReferenceException if read before its setter
 * has run; Masters.Type and InwardTypes.InwardType_Pid are string getters that return their field
 * unchanged.
 */
using System;

namespace FieldNames
{
    /// <summary>
    /// Pairs an integer key with a field name, and is the only class in this file with an explicit
    /// constructor.
    /// </summary>
    public class UdfMaster
    {
        int udf_pid;
        String fieldName;

        /// <summary>
        /// The constructor sets nothing, so Udf_Pid reads 0 and the name field stays null until a
        /// setter runs.
        /// </summary>
        public UdfMaster()
        {
        }
        public int Udf_Pid
        {
            get
            {
                return udf_pid;
            }
            set
            {
                udf_pid = value;
            }
        }

        public String FieldName
        {
            get
            {
                // Replace runs on each read and leaves the field untouched: a stored value of it's
                // comes back as it''s every time, never as it''''s.
                return fieldName.Replace("'", "''");
            }
            set
            {
                fieldName = value;
            }
        }
    }
    /// <summary>
    /// Same shape as UdfMaster, an integer key plus a name whose getter doubles single quotes.
    /// There is no constructor, so the name is null until set and reading it earlier throws.
    /// </summary>
    public class UserTypes
    {
        int usertype_id_pk;
        String usertype;
        public int UserType_Id_Pk
        {
            get
            {
                return usertype_id_pk;
            }
            set
            {
                usertype_id_pk = value;
            }
        }

        public String UserType
        {
            get
            {
                return usertype.Replace("'", "''");
            }
            set
            {
                usertype = value;
            }
        }
    }
    /// <summary>
    /// Holds its own key, a Block_Fid reference and a name. Nothing here checks that Block_Fid
    /// matches any existing block. Only HeadBlockName is escaped on read.
    /// </summary>
    public class HeadBlock
    {
        int headblock_pid;
        String headblockname;
        int block_fid;
        public int HeadBlock_Pid
        {
            get
            {
                return headblock_pid;
            }
            set
            {
                headblock_pid = value;
            }
        }
        public int Block_Fid
        {
            get
            {
                return block_fid;
            }
            set
            {
                block_fid = value;
            }
        }

        public String HeadBlockName
        {
            get
            {
                return headblockname.Replace("'", "''");
            }
            set
            {
                headblockname = value;
            }
        }
    }
    /// <summary>
    /// Twelve fields with no checks between them. Page_Id, ParentId, IsRoot and IsParent are plain
    /// ints and MenuIndex is a double. All seven string properties double single quotes on read and
    /// throw if read before being set.
    /// </summary>
    public class Pages
    {
        int page_id;
        String elemtype;
        String title;
        /// <summary>
        /// Held as an int rather than a bool, so any value is accepted; this class gives 0 and
        /// nonzero no meaning of its own.
        /// </summary>
        int isroot;
        int isparent;
        int parentid;
        /// <summary>
        /// A double, so a value such as 1.5 is stored exactly as given; nothing in this class sorts
        /// or renumbers entries by it.
        /// </summary>
        double menuindex;
        String url;
        String img;
        String tip;
        String tgt;
        String usertype;
        public int Page_Id
        {
            get
            {
                return page_id;
            }
            set
            {
                page_id = value;
            }
        }

        public String ElemType
        {
            get
            {
                return elemtype.Replace("'", "''");
            }
            set
            {
                elemtype = value;
            }
        }
        public String Title
        {
            get
            {
                return title.Replace("'", "''");
            }
            set
            {
                title = value;
            }
        }
        public int IsRoot
        {
            get
            {
                return isroot;
            }
            set
            {
                isroot = value;
            }
        }
        public int IsParent
        {
            get
            {
                return isparent;
            }
            set
            {
                isparent = value;
            }
        }
        public int ParentId
        {
            get
            {
                return parentid;
            }
            set
            {
                parentid = value;
            }
        }
        public double MenuIndex
        {
            get
            {
                return menuindex;
            }
            set
            {
                menuindex = value;
            }
        }
        public String Url
        {
            get
            {
                return url.Replace("'", "''");
            }
            set
            {
                url = value;
            }
        }
        public String Img
        {
            get
            {
                return img.Replace("'", "''");
            }
            set
            {
                img = value;
            }
        }
        public String Tip
        {
            get
            {
                return tip.Replace("'", "''");
            }
            set
            {
                tip = value;
            }
        }
        public String Tgt
        {
            get
            {
                return tgt.Replace("'", "''");
            }
            set
            {
                tgt = value;
            }
        }
        public String UserType
        {
            get
            {
                return usertype.Replace("'", "''");
            }
            set
            {
                usertype = value;
            }
        }
    }
    /// <summary>
    /// Holds cost figures keyed by AssetCost_Pid and tied to AssetDetail_Fid, Company_Fid and
    /// Book_Fid. Cost and AccDep are set independently; neither is derived from the other here.
    /// </summary>
    public class AssetCost
    {
        int assetcost_pid;
        int assetdetail_fid;
        /// <summary>
        /// Although it is named like a key, book_fid is a string. Its getter therefore doubles
        /// quotes like the text properties, unlike the int keys beside it.
        /// </summary>
        string book_fid;
        double cost;
        double accdep;
        /// <summary>
        /// Kept as raw text with no date parsing or format check. Whatever the caller sets is what
        /// UseDate returns, with quotes doubled.
        /// </summary>
        string usedate;
        int company_fid;

        public int AssetCost_Pid
        {
            get
            {
                return assetcost_pid;
            }
            set
            {
                assetcost_pid = value;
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
        public String Book_Fid
        {
            get
            {
                return book_fid.Replace("'", "''");
            }
            set
            {
                book_fid = value;
            }
        }
        public Double Cost
        {
            get
            {
                return cost;
            }
            set
            {
                cost = value;
            }
        }

        public Double AccDep
        {
            get
            {
                return accdep;
            }
            set
            {
                accdep = value;
            }
        }
        public String UseDate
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

    }
    /// <summary>
    /// Seventeen fields, all set and read independently. BlockForFullRate, BlockDepreciation,
    /// BlockClosingBal and the other totals are not computed from the additions, sales or opening
    /// balance here, so any total must be worked out by the caller and set explicitly.
    /// </summary>
    public class assetblockbalances
    {
        int assetblockbalance_pid;
        int period_fid;
        /// <summary>
        /// The only string field in this class, and so the only property here that is escaped on
        /// read, matching AssetCost.Book_Fid.
        /// </summary>
        string book_fid;
        int block_fid;
        double blockopeningbal;
        double blockcostaddition180more;
        double blocksaleoutof180more;
        double blockforfullrate;
        double blockcostaddition180less;
        double blocksaleoutof180less;
        double blockforhalfrate;
        double depreciationfullrate;
        double depreciationhalfrate;
        double addldepreciationfullrate;
        double addldepreciationhalfrate;
        double blockdepreciation;
        double blockclosingbal;

        /// <summary>
        /// Int32 is the same type as int; the keys behave exactly like the int keys in the other
        /// classes.
        /// </summary>
        public Int32 AssetBlockBalance_Pid
        {
            get
            {
                return assetblockbalance_pid;
            }
            set
            {
                assetblockbalance_pid = value;
            }
        }
        public Int32 Period_Fid
        {
            get
            {
                return period_fid;
            }
            set
            {
                period_fid = value;
            }
        }
        public String Book_Fid
        {
            get
            {
                return book_fid.Replace("'", "''");
            }
            set
            {
                book_fid = value;
            }
        }
        public Int32 Block_Fid
        {
            get
            {
                return block_fid;
            }
            set
            {
                block_fid = value;
            }
        }
        public Double BlockOpeningBal
        {
            get
            {
                return blockopeningbal;
            }
            set
            {
                blockopeningbal = value;
            }
        }
        public Double BlockCostAddition180More
        {
            get
            {
                return blockcostaddition180more;
            }
            set
            {
                blockcostaddition180more = value;
            }
        }
        public Double BlockSaleOutOf180More
        {
            get
            {
                return blocksaleoutof180more;
            }
            set
            {
                blocksaleoutof180more = value;
            }
        }
        public Double BlockForFullRate
        {
            get
            {
                return blockforfullrate;
            }
            set
            {
                blockforfullrate = value;
            }
        }
        public Double BlockCostAddition180Less
        {
            get
            {
                return blockcostaddition180less;
            }
            set
            {
                blockcostaddition180less = value;
            }
        }
        public Double BlockSaleOutOf180Less
        {
            get
            {
                return blocksaleoutof180less;
            }
            set
            {
                blocksaleoutof180less = value;
            }
        }
        public Double BlockForHalfRate
        {
            get
            {
                return blockforhalfrate;
            }
            set
            {
                blockforhalfrate = value;
            }
        }
        public Double DepreciationFullRate
        {
            get
            {
                return depreciationfullrate;
            }
            set
            {
                depreciationfullrate = value;
            }
        }
        public Double DepreciationHalfRate
        {
            get
            {
                return depreciationhalfrate;
            }
            set
            {
                depreciationhalfrate = value;
            }
        }
        public Double AddlDepreciationFullRate
        {
            get
            {
                return addldepreciationfullrate;
            }
            set
            {
                addldepreciationfullrate = value;
            }
        }
        public Double AddlDepreciationHalfRate
        {
            get
            {
                return addldepreciationhalfrate;
            }
            set
            {
                addldepreciationhalfrate = value;
            }
        }
        public Double BlockDepreciation
        {
            get
            {
                return blockdepreciation;
            }
            set
            {
                blockdepreciation = value;
            }
        }
        public Double BlockClosingBal
        {
            get
            {
                return blockclosingbal;
            }
            set
            {
                blockclosingbal = value;
            }
        }
    }
    /// <summary>
    /// Sixteen string fields: table, action, field and parent names, plus address and contact text.
    /// Fifteen of its sixteen properties double single quotes on read and throw when their field is
    /// still null.
    /// </summary>
    public class Masters
    {
        String tblname;
        String actname;
        String fieldname;
        String parentfieldname;

        String address;
        String city;
        String pincode;
        String state;
        String country;
        String contactno1;
        String contactno2;
        String fax;
        String mobileno;
        String email;
        String website;
        String type;
        /// <summary>
        /// The one property in Masters returned unescaped. A quote in it reaches the caller as a
        /// single quote, and an unset value reads as null instead of throwing.
        /// </summary>
        public String Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public String TblName
        {
            get
            {
                return tblname.Replace("'", "''");
            }
            set
            {
                tblname = value;
            }
        }
        public String ActName
        {
            get
            {
                return actname.Replace("'", "''");
            }
            set
            {
                actname = value;
            }
        }
        public String FieldName
        {
            get
            {
                return fieldname.Replace("'", "''");
            }
            set
            {
                fieldname = value;
            }
        }

        /// <summary>
        /// Reads and writes the parentfieldname field; the property and field names differ, so
        /// search for both when tracing it.
        /// </summary>
        public String ParentCategoryName
        {
            get
            {
                return parentfieldname.Replace("'", "''");
            }
            set
            {
                parentfieldname = value;
            }
        }
        public String Address
        {
            get
            {
                return address.Replace("'", "''");
            }
            set
            {
                address = value;
            }
        }
        public String ContactNo1
        {
            get
            {
                return contactno1.Replace("'", "''");
            }
            set
            {
                contactno1 = value;
            }
        }
        public String ContactNo2
        {
            get
            {
                return contactno2.Replace("'", "''");
            }
            set
            {
                contactno2 = value;
            }
        }
        public String MobileNo
        {
            get
            {
                return mobileno.Replace("'", "''");
            }
            set
            {
                mobileno = value;
            }
        }
        public String Email
        {
            get
            {
                return email.Replace("'", "''");
            }
            set
            {
                email = value;
            }
        }
        public String WebSite
        {
            get
            {
                return website.Replace("'", "''");
            }
            set
            {
                website = value;
            }
        }
        public String City
        {
            get
            {
                return city.Replace("'", "''");
            }
            set
            {
                city = value;
            }
        }
        public String Pincode
        {
            get
            {
                return pincode.Replace("'", "''");
            }
            set
            {
                pincode = value;
            }
        }
        public String State
        {
            get
            {
                return state.Replace("'", "''");
            }
            set
            {
                state = value;
            }
        }
        public String Country
        {
            get
            {
                return country.Replace("'", "''");
            }
            set
            {
                country = value;
            }
        }
        public String Fax
        {
            get
            {
                return fax.Replace("'", "''");
            }
            set
            {
                fax = value;
            }
        }
    }
    /// <summary>
    /// Both fields are strings, including the key. InwardType_Pid is returned without quote
    /// doubling, while InwardTypeName is escaped.
    /// </summary>
    public class InwardTypes
    {
        String inwardtype_pid;
        String inwardtypename;
        public String InwardType_Pid
        {
            get
            {
                return inwardtype_pid;
            }
            set
            {
                inwardtype_pid = value;
            }
        }

        public String InwardTypeName
        {
            get
            {
                return inwardtypename.Replace("'", "''");
            }
            set
            {
                inwardtypename = value;
            }
        }
    }
    /// <summary>
    /// Integer key and party reference, plus date and remarks held as text. Both text properties
    /// are escaped on read, and the date is not parsed, so any text is accepted.
    /// </summary>
    public class AssetSale
    {
        int assetsale_pid;
        String assetsaledate;
        int party_fid;
        String assetsaleremarks;

        public int AssetSale_Pid
        {
            get
            {
                return assetsale_pid;
            }
            set
            {
                assetsale_pid = value;
            }
        }
        public String AssetSaleDate
        {
            get
            {
                return assetsaledate.Replace("'", "''");
            }
            set
            {
                assetsaledate = value;
            }
        }
        public int Party_Fid
        {
            get
            {
                return party_fid;
            }
            set
            {
                party_fid = value;
            }
        }
        public String AssetSaleRemarks
        {
            get
            {
                return assetsaleremarks.Replace("'", "''");
            }
            set
            {
                assetsaleremarks = value;
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as AssetSale without a party reference: an int key plus date text
    /// and remarks text, both escaped.
    /// </summary>
    public class AssetDiscard
    {
        int assetdiscard_pid;
        String assetdiscarddate;
        String assetdiscardremarks;

        public int AssetDiscard_Pid
        {
            get
            {
                return assetdiscard_pid;
            }
            set
            {
                assetdiscard_pid = value;
            }
        }
        public String AssetDiscardDate
        {
            get
            {
                return assetdiscarddate.Replace("'", "''");
            }
            set
            {
                assetdiscarddate = value;
            }
        }

        public String AssetDiscardRemarks
        {
            get
            {
                return assetdiscardremarks.Replace("'", "''");
            }
            set
            {
                assetdiscardremarks = value;
            }
        }
    }
    /// <summary>
    /// Three int keys and no strings, so nothing is escaped and no getter can throw; unset keys
    /// read as 0.
    /// </summary>
    public class AssetDiscardDetails
    {
        int assetdiscarddetail_pid;
        int assetdiscard_fid;
        int assetdetail_fid;

        public int AssetDiscardDetail_Pid
        {
            get
            {
                return assetdiscarddetail_pid;
            }
            set
            {
                assetdiscarddetail_pid = value;
            }
        }
        public int AssetDiscard_Fid
        {
            get
            {
                return assetdiscard_fid;
            }
            set
            {
                assetdiscard_fid = value;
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
    }
    /// <summary>
    /// Mirrors AssetDiscardDetails with AssetAmc_Fid in place of AssetDiscard_Fid, tying an asset
    /// detail to a different parent record by key.
    /// </summary>
    public class AssetAmcDetails
    {
        int assetamcdetails_pid;
        int assetamc_fid;
        int assetdetail_fid;

        public int AssetAmcDetails_Pid
        {
            get
            {
                return assetamcdetails_pid;
            }
            set
            {
                assetamcdetails_pid = value;
            }
        }
        public int AssetAmc_Fid
        {
            get
            {
                return assetamc_fid;
            }
            set
            {
                assetamc_fid = value;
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
    }
}
