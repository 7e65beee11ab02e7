namespace FAMS {
    
    
    public partial class dsReports : global::System.Data.DataSet {
        
        public partial class dtScheduleRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double impatend {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedule.impatendColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impatend\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.impatendColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double currdeprate {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedule.currdeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'currdeprate\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.currdeprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double currdeprate_category {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedule.currdeprate_categoryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'currdeprate_category\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.currdeprate_categoryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSchedule.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime dateofcapitalisation {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSchedule.dateofcapitalisationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dateofcapitalisation\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.dateofcapitalisationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetgroup_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtSchedule.assetgroup_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetgroup_pid\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.assetgroup_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string groupname {
                get {
                    try {
                        return ((string)(this[this.tabledtSchedule.groupnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'groupname\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.groupnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int daysinuse {
                get {
                    try {
                        return ((int)(this[this.tabledtSchedule.daysinuseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'daysinuse\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.daysinuseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime expirydate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSchedule.expirydateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'expirydate\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.expirydateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int residualval {
                get {
                    try {
                        return ((int)(this[this.tabledtSchedule.residualvalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'residualval\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.residualvalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int remainingdays {
                get {
                    try {
                        return ((int)(this[this.tabledtSchedule.remainingdaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'remainingdays\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.remainingdaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string physicalno {
                get {
                    try {
                        return ((string)(this[this.tabledtSchedule.physicalnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'physicalno\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.physicalnoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string estimatedlifeinyears {
                get {
                    try {
                        return ((string)(this[this.tabledtSchedule.estimatedlifeinyearsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'estimatedlifeinyears\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.estimatedlifeinyearsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetvouchervendorname {
                get {
                    try {
                        return ((string)(this[this.tabledtSchedule.assetvouchervendornameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetvouchervendorname\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.assetvouchervendornameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string voucherbillno {
                get {
                    try {
                        return ((string)(this[this.tabledtSchedule.voucherbillnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'voucherbillno\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.voucherbillnoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string pono {
                get {
                    try {
                        return ((string)(this[this.tabledtSchedule.ponoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'pono\' in table \'dtSchedule\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedule.ponoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_fidNull() {
                return this.IsNull(this.tabledtSchedule.assetdetail_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_fidNull() {
                this[this.tabledtSchedule.assetdetail_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_pidNull() {
                return this.IsNull(this.tabledtSchedule.asset_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_pidNull() {
                this[this.tabledtSchedule.asset_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtSchedule.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtSchedule.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtSchedule.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledtSchedule.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtSchedule.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtSchedule.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostAtStartNull() {
                return this.IsNull(this.tabledtSchedule.CostAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostAtStartNull() {
                this[this.tabledtSchedule.CostAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdditionalCostNull() {
                return this.IsNull(this.tabledtSchedule.AdditionalCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdditionalCostNull() {
                this[this.tabledtSchedule.AdditionalCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostAdjustNull() {
                return this.IsNull(this.tabledtSchedule.CostAdjustColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostAdjustNull() {
                this[this.tabledtSchedule.CostAdjustColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepAtStartNull() {
                return this.IsNull(this.tabledtSchedule.DepAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepAtStartNull() {
                this[this.tabledtSchedule.DepAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepForPeriodNull() {
                return this.IsNull(this.tabledtSchedule.DepForPeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepForPeriodNull() {
                this[this.tabledtSchedule.DepForPeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepAdjustNull() {
                return this.IsNull(this.tabledtSchedule.DepAdjustColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepAdjustNull() {
                this[this.tabledtSchedule.DepAdjustColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcategory_pidNull() {
                return this.IsNull(this.tabledtSchedule.assetcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcategory_pidNull() {
                this[this.tabledtSchedule.assetcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcategorynameNull() {
                return this.IsNull(this.tabledtSchedule.assetcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcategorynameNull() {
                this[this.tabledtSchedule.assetcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islocation_pidNull() {
                return this.IsNull(this.tabledtSchedule.location_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlocation_pidNull() {
                this[this.tabledtSchedule.location_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull() {
                return this.IsNull(this.tabledtSchedule.locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull() {
                this[this.tabledtSchedule.locationnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassettype_pidNull() {
                return this.IsNull(this.tabledtSchedule.assettype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassettype_pidNull() {
                this[this.tabledtSchedule.assettype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassettypenameNull() {
                return this.IsNull(this.tabledtSchedule.assettypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassettypenameNull() {
                this[this.tabledtSchedule.assettypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetuser_pidNull() {
                return this.IsNull(this.tabledtSchedule.assetuser_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetuser_pidNull() {
                this[this.tabledtSchedule.assetuser_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetusernameNull() {
                return this.IsNull(this.tabledtSchedule.assetusernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetusernameNull() {
                this[this.tabledtSchedule.assetusernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscostcenter_pidNull() {
                return this.IsNull(this.tabledtSchedule.costcenter_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcostcenter_pidNull() {
                this[this.tabledtSchedule.costcenter_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostcenternameNull() {
                return this.IsNull(this.tabledtSchedule.costcenternameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostcenternameNull() {
                this[this.tabledtSchedule.costcenternameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscustodian_pidNull() {
                return this.IsNull(this.tabledtSchedule.custodian_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcustodian_pidNull() {
                this[this.tabledtSchedule.custodian_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscustodiannameNull() {
                return this.IsNull(this.tabledtSchedule.custodiannameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcustodiannameNull() {
                this[this.tabledtSchedule.custodiannameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepartment_pidNull() {
                return this.IsNull(this.tabledtSchedule.department_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepartment_pidNull() {
                this[this.tabledtSchedule.department_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepartmentnameNull() {
                return this.IsNull(this.tabledtSchedule.departmentnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepartmentnameNull() {
                this[this.tabledtSchedule.departmentnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isinwardtype_pidNull() {
                return this.IsNull(this.tabledtSchedule.inwardtype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setinwardtype_pidNull() {
                this[this.tabledtSchedule.inwardtype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinwardtypenameNull() {
                return this.IsNull(this.tabledtSchedule.inwardtypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinwardtypenameNull() {
                this[this.tabledtSchedule.inwardtypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isownershiptype_pidNull() {
                return this.IsNull(this.tabledtSchedule.ownershiptype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setownershiptype_pidNull() {
                this[this.tabledtSchedule.ownershiptype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsownershiptypenameNull() {
                return this.IsNull(this.tabledtSchedule.ownershiptypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetownershiptypenameNull() {
                this[this.tabledtSchedule.ownershiptypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_fidNull() {
                return this.IsNull(this.tabledtSchedule.block_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_fidNull() {
                this[this.tabledtSchedule.block_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblocknameNull() {
                return this.IsNull(this.tabledtSchedule.blocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblocknameNull() {
                this[this.tabledtSchedule.blocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostAtEndNull() {
                return this.IsNull(this.tabledtSchedule.CostAtEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostAtEndNull() {
                this[this.tabledtSchedule.CostAtEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepAtEndNull() {
                return this.IsNull(this.tabledtSchedule.DepAtEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepAtEndNull() {
                this[this.tabledtSchedule.DepAtEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNetOpenNull() {
                return this.IsNull(this.tabledtSchedule.NetOpenColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNetOpenNull() {
                this[this.tabledtSchedule.NetOpenColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNetCloseNull() {
                return this.IsNull(this.tabledtSchedule.NetCloseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNetCloseNull() {
                this[this.tabledtSchedule.NetCloseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_pidNull() {
                return this.IsNull(this.tabledtSchedule.block_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_pidNull() {
                this[this.tabledtSchedule.block_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadcategory_pidNull() {
                return this.IsNull(this.tabledtSchedule.headcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadcategory_pidNull() {
                this[this.tabledtSchedule.headcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadcategorynameNull() {
                return this.IsNull(this.tabledtSchedule.headcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadcategorynameNull() {
                this[this.tabledtSchedule.headcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetsubcategory_pidNull() {
                return this.IsNull(this.tabledtSchedule.assetsubcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetsubcategory_pidNull() {
                this[this.tabledtSchedule.assetsubcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsubcategorynameNull() {
                return this.IsNull(this.tabledtSchedule.assetsubcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsubcategorynameNull() {
                this[this.tabledtSchedule.assetsubcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup1Null() {
                return this.IsNull(this.tabledtSchedule.group1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup1Null() {
                this[this.tabledtSchedule.group1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup2Null() {
                return this.IsNull(this.tabledtSchedule.group2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup2Null() {
                this[this.tabledtSchedule.group2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup3Null() {
                return this.IsNull(this.tabledtSchedule.group3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup3Null() {
                this[this.tabledtSchedule.group3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup1displayfieldNull() {
                return this.IsNull(this.tabledtSchedule.group1displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup1displayfieldNull() {
                this[this.tabledtSchedule.group1displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup2displayfieldNull() {
                return this.IsNull(this.tabledtSchedule.group2displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup2displayfieldNull() {
                this[this.tabledtSchedule.group2displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup3displayfieldNull() {
                return this.IsNull(this.tabledtSchedule.group3displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup3displayfieldNull() {
                this[this.tabledtSchedule.group3displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpatstartNull() {
                return this.IsNull(this.tabledtSchedule.impatstartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpatstartNull() {
                this[this.tabledtSchedule.impatstartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpforperiodNull() {
                return this.IsNull(this.tabledtSchedule.impforperiodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpforperiodNull() {
                this[this.tabledtSchedule.impforperiodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpatendNull() {
                return this.IsNull(this.tabledtSchedule.impatendColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpatendNull() {
                this[this.tabledtSchedule.impatendColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscurrdeprateNull() {
                return this.IsNull(this.tabledtSchedule.currdeprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcurrdeprateNull() {
                this[this.tabledtSchedule.currdeprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscurrdeprate_categoryNull() {
                return this.IsNull(this.tabledtSchedule.currdeprate_categoryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcurrdeprate_categoryNull() {
                this[this.tabledtSchedule.currdeprate_categoryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtSchedule.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtSchedule.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdateofcapitalisationNull() {
                return this.IsNull(this.tabledtSchedule.dateofcapitalisationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdateofcapitalisationNull() {
                this[this.tabledtSchedule.dateofcapitalisationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetgroup_pidNull() {
                return this.IsNull(this.tabledtSchedule.assetgroup_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetgroup_pidNull() {
                this[this.tabledtSchedule.assetgroup_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsgroupnameNull() {
                return this.IsNull(this.tabledtSchedule.groupnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetgroupnameNull() {
                this[this.tabledtSchedule.groupnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdaysinuseNull() {
                return this.IsNull(this.tabledtSchedule.daysinuseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdaysinuseNull() {
                this[this.tabledtSchedule.daysinuseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsexpirydateNull() {
                return this.IsNull(this.tabledtSchedule.expirydateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetexpirydateNull() {
                this[this.tabledtSchedule.expirydateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsresidualvalNull() {
                return this.IsNull(this.tabledtSchedule.residualvalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetresidualvalNull() {
                this[this.tabledtSchedule.residualvalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsremainingdaysNull() {
                return this.IsNull(this.tabledtSchedule.remainingdaysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetremainingdaysNull() {
                this[this.tabledtSchedule.remainingdaysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsphysicalnoNull() {
                return this.IsNull(this.tabledtSchedule.physicalnoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetphysicalnoNull() {
                this[this.tabledtSchedule.physicalnoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsestimatedlifeinyearsNull() {
                return this.IsNull(this.tabledtSchedule.estimatedlifeinyearsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetestimatedlifeinyearsNull() {
                this[this.tabledtSchedule.estimatedlifeinyearsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetvouchervendornameNull() {
                return this.IsNull(this.tabledtSchedule.assetvouchervendornameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetvouchervendornameNull() {
                this[this.tabledtSchedule.assetvouchervendornameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvoucherbillnoNull() {
                return this.IsNull(this.tabledtSchedule.voucherbillnoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvoucherbillnoNull() {
                this[this.tabledtSchedule.voucherbillnoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsponoNull() {
                return this.IsNull(this.tabledtSchedule.ponoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetponoNull() {
                this[this.tabledtSchedule.ponoColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtRegisterRow : global::System.Data.DataRow {
            
            private dtRegisterDataTable tabledtRegister;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtRegisterRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtRegister = ((dtRegisterDataTable)(this.Table));
            }
        }
    }
}

#pragma warning restore 1591
