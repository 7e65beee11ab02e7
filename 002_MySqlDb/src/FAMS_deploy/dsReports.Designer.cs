namespace FAMS_deploy
{
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet
    {
        /// <summary>
        ///Represents the strongly named DataRow class.
        ///</summary>
        public partial class dtAcquisitionDateRow : global::System.Data.DataRow
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string vendorname
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtAcquisitionDate.vendornameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'vendorname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtAcquisitionDate.vendornameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int estimatedlife
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tabledtAcquisitionDate.estimatedlifeColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'estimatedlife\' in table \'dtAcquisitionDate\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtAcquisitionDate.estimatedlifeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime expirydate
            {
                get
                {
                    try
                    {
                        return ((System.DateTime)(this[this.tabledtAcquisitionDate.expirydateColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'expirydate\' in table \'dtAcquisitionDate\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtAcquisitionDate.expirydateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string tp
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtAcquisitionDate.tpColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'tp\' in table \'dtAcquisitionDate\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtAcquisitionDate.tpColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull()
            {
                this[this.tabledtAcquisitionDate.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull()
            {
                this[this.tabledtAcquisitionDate.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull()
            {
                this[this.tabledtAcquisitionDate.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull()
            {
                this[this.tabledtAcquisitionDate.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucherdateNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.voucherdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucherdateNull()
            {
                this[this.tabledtAcquisitionDate.voucherdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull()
            {
                this[this.tabledtAcquisitionDate.locationnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull()
            {
                this[this.tabledtAcquisitionDate.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull()
            {
                this[this.tabledtAcquisitionDate.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenvatNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.cenvatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenvatNull()
            {
                this[this.tabledtAcquisitionDate.cenvatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsforexlossNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.forexlossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetforexlossNull()
            {
                this[this.tabledtAcquisitionDate.forexlossColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islocation_fidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.location_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlocation_fidNull()
            {
                this[this.tabledtAcquisitionDate.location_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmeasurementunitnameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.measurementunitnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmeasurementunitnameNull()
            {
                this[this.tabledtAcquisitionDate.measurementunitnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull()
            {
                this[this.tabledtAcquisitionDate.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull()
            {
                this[this.tabledtAcquisitionDate.usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull()
            {
                this[this.tabledtAcquisitionDate.accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucheramountNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.voucheramountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucheramountNull()
            {
                this[this.tabledtAcquisitionDate.voucheramountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPONoNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.PONoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPONoNull()
            {
                this[this.tabledtAcquisitionDate.PONoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPODateNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.PODateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPODateNull()
            {
                this[this.tabledtAcquisitionDate.PODateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetvouchervendornameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetvouchervendornameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetvouchervendornameNull()
            {
                this[this.tabledtAcquisitionDate.assetvouchervendornameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucherbillnoNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.voucherbillnoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucherbillnoNull()
            {
                this[this.tabledtAcquisitionDate.voucherbillnoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucherbilldateNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.voucherbilldateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucherbilldateNull()
            {
                this[this.tabledtAcquisitionDate.voucherbilldateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucherparticularsNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.voucherparticularsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucherparticularsNull()
            {
                this[this.tabledtAcquisitionDate.voucherparticularsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucherremarksNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.voucherremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucherremarksNull()
            {
                this[this.tabledtAcquisitionDate.voucherremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvouchernoNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.vouchernoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvouchernoNull()
            {
                this[this.tabledtAcquisitionDate.vouchernoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ismeasurementunit_fidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.measurementunit_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setmeasurementunit_fidNull()
            {
                this[this.tabledtAcquisitionDate.measurementunit_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassettype_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assettype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassettype_pidNull()
            {
                this[this.tabledtAcquisitionDate.assettype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassettypenameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assettypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassettypenameNull()
            {
                this[this.tabledtAcquisitionDate.assettypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetuser_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetuser_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetuser_pidNull()
            {
                this[this.tabledtAcquisitionDate.assetuser_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetusernameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetusernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetusernameNull()
            {
                this[this.tabledtAcquisitionDate.assetusernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcategory_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcategory_pidNull()
            {
                this[this.tabledtAcquisitionDate.assetcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcategorynameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcategorynameNull()
            {
                this[this.tabledtAcquisitionDate.assetcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadcategory_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.headcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadcategory_pidNull()
            {
                this[this.tabledtAcquisitionDate.headcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadcategorynameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.headcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadcategorynameNull()
            {
                this[this.tabledtAcquisitionDate.headcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.block_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_pidNull()
            {
                this[this.tabledtAcquisitionDate.block_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblocknameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.blocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblocknameNull()
            {
                this[this.tabledtAcquisitionDate.blocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadblock_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.headblock_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadblock_pidNull()
            {
                this[this.tabledtAcquisitionDate.headblock_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadblocknameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.headblocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadblocknameNull()
            {
                this[this.tabledtAcquisitionDate.headblocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscostcenter_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.costcenter_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcostcenter_pidNull()
            {
                this[this.tabledtAcquisitionDate.costcenter_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostcenternameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.costcenternameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostcenternameNull()
            {
                this[this.tabledtAcquisitionDate.costcenternameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscustodian_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.custodian_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcustodian_pidNull()
            {
                this[this.tabledtAcquisitionDate.custodian_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscustodiannameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.custodiannameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcustodiannameNull()
            {
                this[this.tabledtAcquisitionDate.custodiannameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepartment_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.department_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepartment_pidNull()
            {
                this[this.tabledtAcquisitionDate.department_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepartmentnameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.departmentnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepartmentnameNull()
            {
                this[this.tabledtAcquisitionDate.departmentnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isinwardtype_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.inwardtype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setinwardtype_pidNull()
            {
                this[this.tabledtAcquisitionDate.inwardtype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinwardtypenameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.inwardtypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinwardtypenameNull()
            {
                this[this.tabledtAcquisitionDate.inwardtypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isownershiptype_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.ownershiptype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setownershiptype_pidNull()
            {
                this[this.tabledtAcquisitionDate.ownershiptype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsownershiptypenameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.ownershiptypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetownershiptypenameNull()
            {
                this[this.tabledtAcquisitionDate.ownershiptypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetsubcategory_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetsubcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetsubcategory_pidNull()
            {
                this[this.tabledtAcquisitionDate.assetsubcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsubcategorynameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.assetsubcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsubcategorynameNull()
            {
                this[this.tabledtAcquisitionDate.assetsubcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup1Null()
            {
                return this.IsNull(this.tabledtAcquisitionDate.group1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup1Null()
            {
                this[this.tabledtAcquisitionDate.group1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup2Null()
            {
                return this.IsNull(this.tabledtAcquisitionDate.group2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup2Null()
            {
                this[this.tabledtAcquisitionDate.group2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup1displayfieldNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.group1displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup1displayfieldNull()
            {
                this[this.tabledtAcquisitionDate.group1displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup2displayfieldNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.group2displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup2displayfieldNull()
            {
                this[this.tabledtAcquisitionDate.group2displayfieldColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isvendor_pidNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.vendor_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setvendor_pidNull()
            {
                this[this.tabledtAcquisitionDate.vendor_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvendornameNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.vendornameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvendornameNull()
            {
                this[this.tabledtAcquisitionDate.vendornameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsestimatedlifeNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.estimatedlifeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetestimatedlifeNull()
            {
                this[this.tabledtAcquisitionDate.estimatedlifeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsexpirydateNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.expirydateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetexpirydateNull()
            {
                this[this.tabledtAcquisitionDate.expirydateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstpNull()
            {
                return this.IsNull(this.tabledtAcquisitionDate.tpColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettpNull()
            {
                this[this.tabledtAcquisitionDate.tpColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtCommonRow : global::System.Data.DataRow
        {
            private dtCommonDataTable tabledtCommon;
    
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtCommonRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb)
            {
                this.tabledtCommon = ((dtCommonDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string companyname
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.companynameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'companyname\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.companynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string reportname
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.reportnameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'reportname\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.reportnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string datefrom
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.datefromColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'datefrom\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.datefromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string dateto
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.datetoColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'dateto\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.datetoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string amountinwords
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.amountinwordsColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'amountinwords\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.amountinwordsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double amount
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tabledtCommon.amountColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'amount\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.amountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string periodname
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.periodnameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'periodname\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.periodnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string bookname
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.booknameColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'bookname\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.booknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string groupby
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.groupbyColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'groupby\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.groupbyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string groupby2
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.groupby2Column]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'groupby2\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.groupby2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string reporttype
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.reporttypeColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'reporttype\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.reporttypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int grouplevel
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tabledtCommon.grouplevelColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'grouplevel\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.grouplevelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string reportcomments
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.reportcommentsColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'reportcomments\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.reportcommentsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string companyperiodtype
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledtCommon.companyperiodtypeColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'companyperiodtype\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.companyperiodtypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool depreciationindetail
            {
                get
                {
                    try
                    {
                        return ((bool)(this[this.tabledtCommon.depreciationindetailColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'depreciationindetail\' in table \'dtCommon\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledtCommon.depreciationindetailColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
