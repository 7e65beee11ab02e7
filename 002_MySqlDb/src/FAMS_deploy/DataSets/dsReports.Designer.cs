namespace FAMS_deploy.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtPLRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime impdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtPL.impdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impdate\' in table \'dtPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtPL.impdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string impremarks {
                get {
                    try {
                        return ((string)(this[this.tabledtPL.impremarksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impremarks\' in table \'dtPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtPL.impremarksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtPL.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtPL.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtPL.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtPL.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int quantity {
                get {
                    try {
                        return ((int)(this[this.tabledtPL.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtPL\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtPL.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtPL.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtPL.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_pidNull() {
                return this.IsNull(this.tabledtPL.asset_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_pidNull() {
                this[this.tabledtPL.asset_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtPL.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledtPL.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcategorynameNull() {
                return this.IsNull(this.tabledtPL.assetcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcategorynameNull() {
                this[this.tabledtPL.assetcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcategory_pidNull() {
                return this.IsNull(this.tabledtPL.assetcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcategory_pidNull() {
                this[this.tabledtPL.assetcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtPL.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtPL.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssubperiodNull() {
                return this.IsNull(this.tabledtPL.subperiodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsubperiodNull() {
                this[this.tabledtPL.subperiodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtPL.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtPL.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsactopnNull() {
                return this.IsNull(this.tabledtPL.actopnColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetactopnNull() {
                this[this.tabledtPL.actopnColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotaldepNull() {
                return this.IsNull(this.tabledtPL.totaldepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotaldepNull() {
                this[this.tabledtPL.totaldepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsactualvalNull() {
                return this.IsNull(this.tabledtPL.actualvalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetactualvalNull() {
                this[this.tabledtPL.actualvalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsplNull() {
                return this.IsNull(this.tabledtPL.plColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetplNull() {
                this[this.tabledtPL.plColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrcm_pidNull() {
                return this.IsNull(this.tabledtPL.rcm_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrcm_pidNull() {
                this[this.tabledtPL.rcm_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrcmtypeNull() {
                return this.IsNull(this.tabledtPL.rcmtypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrcmtypeNull() {
                this[this.tabledtPL.rcmtypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdateofchangeNull() {
                return this.IsNull(this.tabledtPL.dateofchangeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdateofchangeNull() {
                this[this.tabledtPL.dateofchangeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdateofeffectNull() {
                return this.IsNull(this.tabledtPL.dateofeffectColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdateofeffectNull() {
                this[this.tabledtPL.dateofeffectColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isrcd_pidNull() {
                return this.IsNull(this.tabledtPL.rcd_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setrcd_pidNull() {
                this[this.tabledtPL.rcd_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsentityidNull() {
                return this.IsNull(this.tabledtPL.entityidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetentityidNull() {
                this[this.tabledtPL.entityidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isoldcategory_fidNull() {
                return this.IsNull(this.tabledtPL.oldcategory_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setoldcategory_fidNull() {
                this[this.tabledtPL.oldcategory_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isnewcategory_fidNull() {
                return this.IsNull(this.tabledtPL.newcategory_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setnewcategory_fidNull() {
                this[this.tabledtPL.newcategory_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsoldcategoryNull() {
                return this.IsNull(this.tabledtPL.oldcategoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetoldcategoryNull() {
                this[this.tabledtPL.oldcategoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnewcategoryNull() {
                return this.IsNull(this.tabledtPL.newcategoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnewcategoryNull() {
                this[this.tabledtPL.newcategoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsolddepmethodNull() {
                return this.IsNull(this.tabledtPL.olddepmethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetolddepmethodNull() {
                this[this.tabledtPL.olddepmethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnewdepmethodNull() {
                return this.IsNull(this.tabledtPL.newdepmethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnewdepmethodNull() {
                this[this.tabledtPL.newdepmethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsoldrateNull() {
                return this.IsNull(this.tabledtPL.oldrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetoldrateNull() {
                this[this.tabledtPL.oldrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnewrateNull() {
                return this.IsNull(this.tabledtPL.newrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnewrateNull() {
                this[this.tabledtPL.newrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostadditionNull() {
                return this.IsNull(this.tabledtPL.costadditionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostadditionNull() {
                this[this.tabledtPL.costadditionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopeningbalNull() {
                return this.IsNull(this.tabledtPL.openingbalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopeningbalNull() {
                this[this.tabledtPL.openingbalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclosingbalNull() {
                return this.IsNull(this.tabledtPL.closingbalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclosingbalNull() {
                this[this.tabledtPL.closingbalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsolddepreciationNull() {
                return this.IsNull(this.tabledtPL.olddepreciationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetolddepreciationNull() {
                this[this.tabledtPL.olddepreciationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsnewdepreciationNull() {
                return this.IsNull(this.tabledtPL.newdepreciationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetnewdepreciationNull() {
                this[this.tabledtPL.newdepreciationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetsale_pidNull() {
                return this.IsNull(this.tabledtPL.assetsale_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetsale_pidNull() {
                this[this.tabledtPL.assetsale_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsaledateNull() {
                return this.IsNull(this.tabledtPL.assetsaledateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsaledateNull() {
                this[this.tabledtPL.assetsaledateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isparty_fidNull() {
                return this.IsNull(this.tabledtPL.party_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setparty_fidNull() {
                this[this.tabledtPL.party_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspartynameNull() {
                return this.IsNull(this.tabledtPL.partynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpartynameNull() {
                this[this.tabledtPL.partynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsaleremarksNull() {
                return this.IsNull(this.tabledtPL.assetsaleremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsaleremarksNull() {
                this[this.tabledtPL.assetsaleremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsalevalueNull() {
                return this.IsNull(this.tabledtPL.assetsalevalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsalevalueNull() {
                this[this.tabledtPL.assetsalevalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdiscard_pidNull() {
                return this.IsNull(this.tabledtPL.assetdiscard_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdiscard_pidNull() {
                this[this.tabledtPL.assetdiscard_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdiscarddateNull() {
                return this.IsNull(this.tabledtPL.assetdiscarddateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdiscarddateNull() {
                this[this.tabledtPL.assetdiscarddateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdiscardremarksNull() {
                return this.IsNull(this.tabledtPL.assetdiscardremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdiscardremarksNull() {
                this[this.tabledtPL.assetdiscardremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdiscardvalueNull() {
                return this.IsNull(this.tabledtPL.discardvalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdiscardvalueNull() {
                this[this.tabledtPL.discardvalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetmarketvaluation_pidNull() {
                return this.IsNull(this.tabledtPL.assetmarketvaluation_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetmarketvaluation_pidNull() {
                this[this.tabledtPL.assetmarketvaluation_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetmarketvaluationdateNull() {
                return this.IsNull(this.tabledtPL.assetmarketvaluationdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetmarketvaluationdateNull() {
                this[this.tabledtPL.assetmarketvaluationdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetmarketvaluationremarksNull() {
                return this.IsNull(this.tabledtPL.assetmarketvaluationremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetmarketvaluationremarksNull() {
                this[this.tabledtPL.assetmarketvaluationremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetmarketvaluationdonebyNull() {
                return this.IsNull(this.tabledtPL.assetmarketvaluationdonebyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetmarketvaluationdonebyNull() {
                this[this.tabledtPL.assetmarketvaluationdonebyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmarketvalueNull() {
                return this.IsNull(this.tabledtPL.marketvalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmarketvalueNull() {
                this[this.tabledtPL.marketvalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpvalueNull() {
                return this.IsNull(this.tabledtPL.impvalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpvalueNull() {
                this[this.tabledtPL.impvalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isimp_pidNull() {
                return this.IsNull(this.tabledtPL.imp_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setimp_pidNull() {
                this[this.tabledtPL.imp_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpdateNull() {
                return this.IsNull(this.tabledtPL.impdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpdateNull() {
                this[this.tabledtPL.impdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpremarksNull() {
                return this.IsNull(this.tabledtPL.impremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpremarksNull() {
                this[this.tabledtPL.impremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtPL.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtPL.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtPL.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtPL.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtPL.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtPL.quantityColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtItDepRow : global::System.Data.DataRow {
            
            private dtItDepDataTable tabledtItDep;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtItDepRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtItDep = ((dtItDepDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int block_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.block_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.block_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string blockname {
                get {
                    try {
                        return ((string)(this[this.tabledtItDep.blocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.blocknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int headblock_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.headblock_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblock_fid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.headblock_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.company_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'company_fid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.company_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int blockdetails_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.blockdetails_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockdetails_pid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.blockdetails_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int period_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.period_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'period_fid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.period_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string depmethod_fid {
                get {
                    try {
                        return ((string)(this[this.tabledtItDep.depmethod_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depmethod_fid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.depmethod_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.deprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double addldeprate {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.addldeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'addldeprate\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.addldeprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int block_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.block_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'block_fid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.block_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double opwdv {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.opwdvColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'opwdv\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.opwdvColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_fid1 {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.company_fid1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'company_fid1\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.company_fid1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int headblock_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.headblock_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblock_pid\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.headblock_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblockname {
                get {
                    try {
                        return ((string)(this[this.tabledtItDep.headblocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.headblocknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_fid2 {
                get {
                    try {
                        return ((int)(this[this.tabledtItDep.company_fid2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'company_fid2\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.company_fid2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double actOpWdv {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.actOpWdvColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'actOpWdv\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.actOpWdvColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost180 {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.cost180Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost180\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.cost180Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double _cost180 {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep._cost180Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'_cost180\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep._cost180Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double sale180 {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.sale180Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'sale180\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.sale180Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double _sale180 {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep._sale180Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'_sale180\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep._sale180Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depFull {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.depFullColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depFull\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.depFullColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depHalf {
                get {
                    try {
                        return ((double)(this[this.tabledtItDep.depHalfColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depHalf\' in table \'dtItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtItDep.depHalfColumn] = value;
                }
            }
        }
    }
}
