#pragma warning disable 1591

namespace ReportsNew {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtNonItDepRow : global::System.Data.DataRow {
            
            /// <summary>
            ///Gets getter and setter for discardvalue.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double discardvalue {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.discardvalueColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'discardvalue\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.discardvalueColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for depreciation.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depreciation {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.depreciationColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depreciation\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.depreciationColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for depdouble.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depdouble {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.depdoubleColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depdouble\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.depdoubleColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for deptriple.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deptriple {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.deptripleColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deptriple\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.deptripleColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for depaddl.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depaddl {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.depaddlColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depaddl\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.depaddlColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for writeoff.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double writeoff {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.writeoffColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'writeoff\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.writeoffColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for valueadj.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double valueadj {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.valueadjColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'valueadj\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.valueadjColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for depadj.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depadj {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.depadjColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depadj\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.depadjColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for closingbal.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double closingbal {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.closingbalColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'closingbal\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.closingbalColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for daysinuse.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int daysinuse {
                get {
                    try {
                        return ((int)(this[this.tabledtNonItDep.daysinuseColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'daysinuse\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.daysinuseColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for progcost.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double progcost {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.progcostColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'progcost\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.progcostColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for progdep.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double progdep {
                get {
                    try {
                        return ((double)(this[this.tabledtNonItDep.progdepColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'progdep\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.progdepColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for locationname.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string locationname {
                get {
                    try {
                        return ((string)(this[this.tabledtNonItDep.locationnameColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locationname\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.locationnameColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for compid.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int compid {
                get {
                    try {
                        return ((int)(this[this.tabledtNonItDep.compidColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'compid\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.compidColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for reldate.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime reldate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtNonItDep.reldateColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'reldate\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.reldateColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for relenddate.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime relenddate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtNonItDep.relenddateColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'relenddate\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.relenddateColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for locid.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int locid {
                get {
                    try {
                        return ((int)(this[this.tabledtNonItDep.locidColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locid\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.locidColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for locdays.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int locdays {
                get {
                    try {
                        return ((int)(this[this.tabledtNonItDep.locdaysColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locdays\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.locdaysColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets getter and setter for estimatedlifeexpirydate.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime estimatedlifeexpirydate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtNonItDep.estimatedlifeexpirydateColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'estimatedlifeexpirydate\' in table \'dtNonItDep\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtNonItDep.estimatedlifeexpirydateColumn] = value;
                }
            }
            
            /// <summary>
            ///Gets a value indicating whether periodfrom is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsperiodfromNull() {
                return this.IsNull(this.tabledtNonItDep.periodfromColumn);
            }
            
            /// <summary>
            ///Sets periodfrom to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetperiodfromNull() {
                this[this.tabledtNonItDep.periodfromColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether opening is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopeningNull() {
                return this.IsNull(this.tabledtNonItDep.openingColumn);
            }
            
            /// <summary>
            ///Sets opening to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopeningNull() {
                this[this.tabledtNonItDep.openingColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether periodto is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsperiodtoNull() {
                return this.IsNull(this.tabledtNonItDep.periodtoColumn);
            }
            
            /// <summary>
            ///Sets periodto to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetperiodtoNull() {
                this[this.tabledtNonItDep.periodtoColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetdetail_pid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtNonItDep.assetdetail_pidColumn);
            }
            
            /// <summary>
            ///Sets assetdetail_pid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtNonItDep.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetdetaildescription is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtNonItDep.assetdetaildescriptionColumn);
            }
            
            /// <summary>
            ///Sets assetdetaildescription to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtNonItDep.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetcode is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtNonItDep.assetcodeColumn);
            }
            
            /// <summary>
            ///Sets assetcode to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtNonItDep.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether barcode is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsbarcodeNull() {
                return this.IsNull(this.tabledtNonItDep.barcodeColumn);
            }
            
            /// <summary>
            ///Sets barcode to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetbarcodeNull() {
                this[this.tabledtNonItDep.barcodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether cost is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtNonItDep.costColumn);
            }
            
            /// <summary>
            ///Sets cost to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtNonItDep.costColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether accdep is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull() {
                return this.IsNull(this.tabledtNonItDep.accdepColumn);
            }
            
            /// <summary>
            ///Sets accdep to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull() {
                this[this.tabledtNonItDep.accdepColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether addldeprate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaddldeprateNull() {
                return this.IsNull(this.tabledtNonItDep.addldeprateColumn);
            }
            
            /// <summary>
            ///Sets addldeprate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaddldeprateNull() {
                this[this.tabledtNonItDep.addldeprateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether usedate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledtNonItDep.usedateColumn);
            }
            
            /// <summary>
            ///Sets usedate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledtNonItDep.usedateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether purchasedate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtNonItDep.purchasedateColumn);
            }
            
            /// <summary>
            ///Sets purchasedate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtNonItDep.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether Location_fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLocation_fidNull() {
                return this.IsNull(this.tabledtNonItDep.Location_fidColumn);
            }
            
            /// <summary>
            ///Sets Location_fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLocation_fidNull() {
                this[this.tabledtNonItDep.Location_fidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether Costcenter_fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostcenter_fidNull() {
                return this.IsNull(this.tabledtNonItDep.Costcenter_fidColumn);
            }
            
            /// <summary>
            ///Sets Costcenter_fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostcenter_fidNull() {
                this[this.tabledtNonItDep.Costcenter_fidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether Custodian_fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCustodian_fidNull() {
                return this.IsNull(this.tabledtNonItDep.Custodian_fidColumn);
            }
            
            /// <summary>
            ///Sets Custodian_fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCustodian_fidNull() {
                this[this.tabledtNonItDep.Custodian_fidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether Department_fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepartment_fidNull() {
                return this.IsNull(this.tabledtNonItDep.Department_fidColumn);
            }
            
            /// <summary>
            ///Sets Department_fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepartment_fidNull() {
                this[this.tabledtNonItDep.Department_fidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether Assetuser_fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssetuser_fidNull() {
                return this.IsNull(this.tabledtNonItDep.Assetuser_fidColumn);
            }
            
            /// <summary>
            ///Sets Assetuser_fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssetuser_fidNull() {
                this[this.tabledtNonItDep.Assetuser_fidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether AssetCategory_Fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssetCategory_FidNull() {
                return this.IsNull(this.tabledtNonItDep.AssetCategory_FidColumn);
            }
            
            /// <summary>
            ///Sets AssetCategory_Fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssetCategory_FidNull() {
                this[this.tabledtNonItDep.AssetCategory_FidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether deprate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeprateNull() {
                return this.IsNull(this.tabledtNonItDep.deprateColumn);
            }
            
            /// <summary>
            ///Sets deprate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeprateNull() {
                this[this.tabledtNonItDep.deprateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether depmethod_fid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepmethod_fidNull() {
                return this.IsNull(this.tabledtNonItDep.depmethod_fidColumn);
            }
            
            /// <summary>
            ///Sets depmethod_fid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepmethod_fidNull() {
                this[this.tabledtNonItDep.depmethod_fidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether shiftapplicable is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsshiftapplicableNull() {
                return this.IsNull(this.tabledtNonItDep.shiftapplicableColumn);
            }
            
            /// <summary>
            ///Sets shiftapplicable to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetshiftapplicableNull() {
                this[this.tabledtNonItDep.shiftapplicableColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether doubleshiftdeprate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdoubleshiftdeprateNull() {
                return this.IsNull(this.tabledtNonItDep.doubleshiftdeprateColumn);
            }
            
            /// <summary>
            ///Sets doubleshiftdeprate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdoubleshiftdeprateNull() {
                this[this.tabledtNonItDep.doubleshiftdeprateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether tripleshiftdeprate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstripleshiftdeprateNull() {
                return this.IsNull(this.tabledtNonItDep.tripleshiftdeprateColumn);
            }
            
            /// <summary>
            ///Sets tripleshiftdeprate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettripleshiftdeprateNull() {
                this[this.tabledtNonItDep.tripleshiftdeprateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether writeoffbelowlimit is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffbelowlimitNull() {
                return this.IsNull(this.tabledtNonItDep.writeoffbelowlimitColumn);
            }
            
            /// <summary>
            ///Sets writeoffbelowlimit to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffbelowlimitNull() {
                this[this.tabledtNonItDep.writeoffbelowlimitColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether writeoffwdvpercent is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffwdvpercentNull() {
                return this.IsNull(this.tabledtNonItDep.writeoffwdvpercentColumn);
            }
            
            /// <summary>
            ///Sets writeoffwdvpercent to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffwdvpercentNull() {
                this[this.tabledtNonItDep.writeoffwdvpercentColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether writeoffwdvpercentForSlmOnly is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffwdvpercentForSlmOnlyNull() {
                return this.IsNull(this.tabledtNonItDep.writeoffwdvpercentForSlmOnlyColumn);
            }
            
            /// <summary>
            ///Sets writeoffwdvpercentForSlmOnly to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffwdvpercentForSlmOnlyNull() {
                this[this.tabledtNonItDep.writeoffwdvpercentForSlmOnlyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetsalevalue is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsalevalueNull() {
                return this.IsNull(this.tabledtNonItDep.assetsalevalueColumn);
            }
            
            /// <summary>
            ///Sets assetsalevalue to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsalevalueNull() {
                this[this.tabledtNonItDep.assetsalevalueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetsaledate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsaledateNull() {
                return this.IsNull(this.tabledtNonItDep.assetsaledateColumn);
            }
            
            /// <summary>
            ///Sets assetsaledate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsaledateNull() {
                this[this.tabledtNonItDep.assetsaledateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetdiscarddate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdiscarddateNull() {
                return this.IsNull(this.tabledtNonItDep.assetdiscarddateColumn);
            }
            
            /// <summary>
            ///Sets assetdiscarddate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdiscarddateNull() {
                this[this.tabledtNonItDep.assetdiscarddateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetsplitdate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsplitdateNull() {
                return this.IsNull(this.tabledtNonItDep.assetsplitdateColumn);
            }
            
            /// <summary>
            ///Sets assetsplitdate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsplitdateNull() {
                this[this.tabledtNonItDep.assetsplitdateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether openingbal is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopeningbalNull() {
                return this.IsNull(this.tabledtNonItDep.openingbalColumn);
            }
            
            /// <summary>
            ///Sets openingbal to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopeningbalNull() {
                this[this.tabledtNonItDep.openingbalColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether costadd is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostaddNull() {
                return this.IsNull(this.tabledtNonItDep.costaddColumn);
            }
            
            /// <summary>
            ///Sets costadd to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostaddNull() {
                this[this.tabledtNonItDep.costaddColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether assetcostact is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcostactNull() {
                return this.IsNull(this.tabledtNonItDep.assetcostactColumn);
            }
            
            /// <summary>
            ///Sets assetcostact to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcostactNull() {
                this[this.tabledtNonItDep.assetcostactColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether discardvalue is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdiscardvalueNull() {
                return this.IsNull(this.tabledtNonItDep.discardvalueColumn);
            }
            
            /// <summary>
            ///Sets discardvalue to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdiscardvalueNull() {
                this[this.tabledtNonItDep.discardvalueColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether depreciation is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepreciationNull() {
                return this.IsNull(this.tabledtNonItDep.depreciationColumn);
            }
            
            /// <summary>
            ///Sets depreciation to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepreciationNull() {
                this[this.tabledtNonItDep.depreciationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether depdouble is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepdoubleNull() {
                return this.IsNull(this.tabledtNonItDep.depdoubleColumn);
            }
            
            /// <summary>
            ///Sets depdouble to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepdoubleNull() {
                this[this.tabledtNonItDep.depdoubleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether deptriple is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeptripleNull() {
                return this.IsNull(this.tabledtNonItDep.deptripleColumn);
            }
            
            /// <summary>
            ///Sets deptriple to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeptripleNull() {
                this[this.tabledtNonItDep.deptripleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether depaddl is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepaddlNull() {
                return this.IsNull(this.tabledtNonItDep.depaddlColumn);
            }
            
            /// <summary>
            ///Sets depaddl to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepaddlNull() {
                this[this.tabledtNonItDep.depaddlColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether writeoff is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffNull() {
                return this.IsNull(this.tabledtNonItDep.writeoffColumn);
            }
            
            /// <summary>
            ///Sets writeoff to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffNull() {
                this[this.tabledtNonItDep.writeoffColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether valueadj is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvalueadjNull() {
                return this.IsNull(this.tabledtNonItDep.valueadjColumn);
            }
            
            /// <summary>
            ///Sets valueadj to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvalueadjNull() {
                this[this.tabledtNonItDep.valueadjColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether depadj is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepadjNull() {
                return this.IsNull(this.tabledtNonItDep.depadjColumn);
            }
            
            /// <summary>
            ///Sets depadj to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepadjNull() {
                this[this.tabledtNonItDep.depadjColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether closingbal is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsclosingbalNull() {
                return this.IsNull(this.tabledtNonItDep.closingbalColumn);
            }
            
            /// <summary>
            ///Sets closingbal to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetclosingbalNull() {
                this[this.tabledtNonItDep.closingbalColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether daysinuse is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdaysinuseNull() {
                return this.IsNull(this.tabledtNonItDep.daysinuseColumn);
            }
            
            /// <summary>
            ///Sets daysinuse to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdaysinuseNull() {
                this[this.tabledtNonItDep.daysinuseColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether progcost is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsprogcostNull() {
                return this.IsNull(this.tabledtNonItDep.progcostColumn);
            }
            
            /// <summary>
            ///Sets progcost to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetprogcostNull() {
                this[this.tabledtNonItDep.progcostColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether progdep is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsprogdepNull() {
                return this.IsNull(this.tabledtNonItDep.progdepColumn);
            }
            
            /// <summary>
            ///Sets progdep to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetprogdepNull() {
                this[this.tabledtNonItDep.progdepColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether locationname is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull() {
                return this.IsNull(this.tabledtNonItDep.locationnameColumn);
            }
            
            /// <summary>
            ///Sets locationname to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull() {
                this[this.tabledtNonItDep.locationnameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether compid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscompidNull() {
                return this.IsNull(this.tabledtNonItDep.compidColumn);
            }
            
            /// <summary>
            ///Sets compid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcompidNull() {
                this[this.tabledtNonItDep.compidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether reldate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsreldateNull() {
                return this.IsNull(this.tabledtNonItDep.reldateColumn);
            }
            
            /// <summary>
            ///Sets reldate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetreldateNull() {
                this[this.tabledtNonItDep.reldateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether relenddate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsrelenddateNull() {
                return this.IsNull(this.tabledtNonItDep.relenddateColumn);
            }
            
            /// <summary>
            ///Sets relenddate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetrelenddateNull() {
                this[this.tabledtNonItDep.relenddateColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether locid is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocidNull() {
                return this.IsNull(this.tabledtNonItDep.locidColumn);
            }
            
            /// <summary>
            ///Sets locid to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocidNull() {
                this[this.tabledtNonItDep.locidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether locdays is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocdaysNull() {
                return this.IsNull(this.tabledtNonItDep.locdaysColumn);
            }
            
            /// <summary>
            ///Sets locdays to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocdaysNull() {
                this[this.tabledtNonItDep.locdaysColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            ///Gets a value indicating whether estimatedlifeexpirydate is null.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsestimatedlifeexpirydateNull() {
                return this.IsNull(this.tabledtNonItDep.estimatedlifeexpirydateColumn);
            }
            
            /// <summary>
            ///Sets estimatedlifeexpirydate to DBNull.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetestimatedlifeexpirydateNull() {
                this[this.tabledtNonItDep.estimatedlifeexpirydateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class tbl_locationRow : global::System.Data.DataRow {
            
            private tbl_locationDataTable tabletbl_location;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal tbl_locationRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabletbl_location = ((tbl_locationDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int location_pid {
                get {
                    try {
                        return ((int)(this[this.tabletbl_location.location_pidColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'location_pid\' in table \'tbl_location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbl_location.location_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string locationname {
                get {
                    try {
                        return ((string)(this[this.tabletbl_location.locationnameColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locationname\' in table \'tbl_location\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletbl_location.locationnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islocation_pidNull() {
                return this.IsNull(this.tabletbl_location.location_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlocation_pidNull() {
                this[this.tabletbl_location.location_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull() {
                return this.IsNull(this.tabletbl_location.locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull() {
                this[this.tabletbl_location.locationnameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtDepreciationDetailRow : global::System.Data.DataRow {
            
            private dtDepreciationDetailDataTable tabledtDepreciationDetail;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtDepreciationDetailRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtDepreciationDetail = ((dtDepreciationDetailDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDepreciationDetail.assetdetail_pidColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtDepreciationDetail\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime subperiodfrom {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtDepreciationDetail.subperiodfromColumn]));
                    } catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'subperiodfrom\' in table \'dtDepreciationDetail\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.subperiodfromColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
