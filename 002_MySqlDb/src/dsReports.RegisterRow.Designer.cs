#pragma warning disable 1591

    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtRegisterRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depaddl {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.depaddlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depaddl\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.depaddlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string book_fid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.book_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book_fid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime transdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.transdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'transdate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.transdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double debit {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.debitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'debit\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.debitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double credit {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.creditColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'credit\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.creditColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string vendorname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.vendornameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'vendorname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.vendornameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime expirydate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.expirydateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'expirydate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.expirydateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WDVasat {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.WDVasatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WDVasat\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.WDVasatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double book3cost {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.book3costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book3cost\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book3costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double book3accdep {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.book3accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book3accdep\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book3accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime book3usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.book3usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book3usedate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book3usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double book4cost {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.book4costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book4cost\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book4costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double book4accdep {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.book4accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book4accdep\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book4accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime book4usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.book4usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book4usedate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book4usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string book3name {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.book3nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book3name\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book3nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string book4name {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.book4nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book4name\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book4nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int book3inuse {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.book3inuseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book3inuse\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book3inuseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int book4inuse {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.book4inuseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book4inuse\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.book4inuseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int estimatedlife {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.estimatedlifeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'estimatedlife\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.estimatedlifeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string breakuptype {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.breakuptypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'breakuptype\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.breakuptypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetgroup_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.assetgroup_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetgroup_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetgroup_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetgroupname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetgroupnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetgroupname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetgroupnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string serialno {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.serialnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'serialno\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.serialnoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeprateNull() {
                return this.IsNull(this.tabledtRegister.deprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeprateNull() {
                this[this.tabledtRegister.deprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepmethodNull() {
                return this.IsNull(this.tabledtRegister.depmethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepmethodNull() {
                this[this.tabledtRegister.depmethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtRegister.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtRegister.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcode1Null() {
                return this.IsNull(this.tabledtRegister.assetcode1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcode1Null() {
                this[this.tabledtRegister.assetcode1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtRegister.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtRegister.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtRegister.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtRegister.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull() {
                return this.IsNull(this.tabledtRegister.locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull() {
                this[this.tabledtRegister.locationnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtRegister.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtRegister.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdateofcapitalisationNull() {
                return this.IsNull(this.tabledtRegister.dateofcapitalisationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdateofcapitalisationNull() {
                this[this.tabledtRegister.dateofcapitalisationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledtRegister.usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledtRegister.usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtRegister.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtRegister.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtRegister.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtRegister.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull() {
                return this.IsNull(this.tabledtRegister.accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull() {
                this[this.tabledtRegister.accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepAtStartNull() {
                return this.IsNull(this.tabledtRegister.DepAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepAtStartNull() {
                this[this.tabledtRegister.DepAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepForPeriodNull() {
                return this.IsNull(this.tabledtRegister.DepForPeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepForPeriodNull() {
                this[this.tabledtRegister.DepForPeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostAtStartNull() {
                return this.IsNull(this.tabledtRegister.CostAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostAtStartNull() {
                this[this.tabledtRegister.CostAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsuseddaysNull() {
                return this.IsNull(this.tabledtRegister.useddaysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetuseddaysNull() {
                this[this.tabledtRegister.useddaysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWDVasonNull() {
                return this.IsNull(this.tabledtRegister.WDVasonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWDVasonNull() {
                this[this.tabledtRegister.WDVasonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAdditionalCostNull() {
                return this.IsNull(this.tabledtRegister.AdditionalCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAdditionalCostNull() {
                this[this.tabledtRegister.AdditionalCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostAdjustNull() {
                return this.IsNull(this.tabledtRegister.CostAdjustColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostAdjustNull() {
                this[this.tabledtRegister.CostAdjustColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepAdjustNull() {
                return this.IsNull(this.tabledtRegister.DepAdjustColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepAdjustNull() {
                this[this.tabledtRegister.DepAdjustColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepNull() {
                return this.IsNull(this.tabledtRegister.DepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepNull() {
                this[this.tabledtRegister.DepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassettype_pidNull() {
                return this.IsNull(this.tabledtRegister.assettype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassettype_pidNull() {
                this[this.tabledtRegister.assettype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassettypenameNull() {
                return this.IsNull(this.tabledtRegister.assettypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassettypenameNull() {
                this[this.tabledtRegister.assettypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetuser_pidNull() {
                return this.IsNull(this.tabledtRegister.assetuser_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetuser_pidNull() {
                this[this.tabledtRegister.assetuser_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetusernameNull() {
                return this.IsNull(this.tabledtRegister.assetusernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetusernameNull() {
                this[this.tabledtRegister.assetusernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcategory_pidNull() {
                return this.IsNull(this.tabledtRegister.assetcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcategory_pidNull() {
                this[this.tabledtRegister.assetcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcategorynameNull() {
                return this.IsNull(this.tabledtRegister.assetcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcategorynameNull() {
                this[this.tabledtRegister.assetcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadcategory_pidNull() {
                return this.IsNull(this.tabledtRegister.headcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadcategory_pidNull() {
                this[this.tabledtRegister.headcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadcategorynameNull() {
                return this.IsNull(this.tabledtRegister.headcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadcategorynameNull() {
                this[this.tabledtRegister.headcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_pidNull() {
                return this.IsNull(this.tabledtRegister.block_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_pidNull() {
                this[this.tabledtRegister.block_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblocknameNull() {
                return this.IsNull(this.tabledtRegister.blocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblocknameNull() {
                this[this.tabledtRegister.blocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadblock_pidNull() {
                return this.IsNull(this.tabledtRegister.headblock_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadblock_pidNull() {
                this[this.tabledtRegister.headblock_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadblocknameNull() {
                return this.IsNull(this.tabledtRegister.headblocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadblocknameNull() {
                this[this.tabledtRegister.headblocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscostcenter_pidNull() {
                return this.IsNull(this.tabledtRegister.costcenter_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcostcenter_pidNull() {
                this[this.tabledtRegister.costcenter_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostcenternameNull() {
                return this.IsNull(this.tabledtRegister.costcenternameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostcenternameNull() {
                this[this.tabledtRegister.costcenternameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscustodian_pidNull() {
                return this.IsNull(this.tabledtRegister.custodian_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcustodian_pidNull() {
                this[this.tabledtRegister.custodian_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscustodiannameNull() {
                return this.IsNull(this.tabledtRegister.custodiannameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcustodiannameNull() {
                this[this.tabledtRegister.custodiannameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepartment_pidNull() {
                return this.IsNull(this.tabledtRegister.department_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepartment_pidNull() {
                this[this.tabledtRegister.department_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepartmentnameNull() {
                return this.IsNull(this.tabledtRegister.departmentnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepartmentnameNull() {
                this[this.tabledtRegister.departmentnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isinwardtype_pidNull() {
                return this.IsNull(this.tabledtRegister.inwardtype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setinwardtype_pidNull() {
                this[this.tabledtRegister.inwardtype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinwardtypenameNull() {
                return this.IsNull(this.tabledtRegister.inwardtypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinwardtypenameNull() {
                this[this.tabledtRegister.inwardtypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isownershiptype_pidNull() {
                return this.IsNull(this.tabledtRegister.ownershiptype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setownershiptype_pidNull() {
                this[this.tabledtRegister.ownershiptype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsownershiptypenameNull() {
                return this.IsNull(this.tabledtRegister.ownershiptypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetownershiptypenameNull() {
                this[this.tabledtRegister.ownershiptypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetsubcategory_pidNull() {
                return this.IsNull(this.tabledtRegister.assetsubcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetsubcategory_pidNull() {
                this[this.tabledtRegister.assetsubcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsubcategorynameNull() {
                return this.IsNull(this.tabledtRegister.assetsubcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsubcategorynameNull() {
                this[this.tabledtRegister.assetsubcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup1Null() {
                return this.IsNull(this.tabledtRegister.group1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup1Null() {
                this[this.tabledtRegister.group1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup2Null() {
                return this.IsNull(this.tabledtRegister.group2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup2Null() {
                this[this.tabledtRegister.group2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup3Null() {
                return this.IsNull(this.tabledtRegister.group3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup3Null() {
                this[this.tabledtRegister.group3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup1displayfieldNull() {
                return this.IsNull(this.tabledtRegister.group1displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup1displayfieldNull() {
                this[this.tabledtRegister.group1displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup2displayfieldNull() {
                return this.IsNull(this.tabledtRegister.group2displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup2displayfieldNull() {
                this[this.tabledtRegister.group2displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isgroup3displayfieldNull() {
                return this.IsNull(this.tabledtRegister.group3displayfieldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setgroup3displayfieldNull() {
                this[this.tabledtRegister.group3displayfieldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalDepreciationNull() {
                return this.IsNull(this.tabledtRegister.TotalDepreciationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalDepreciationNull() {
                this[this.tabledtRegister.TotalDepreciationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepreciationUptoNull() {
                return this.IsNull(this.tabledtRegister.DepreciationUptoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepreciationUptoNull() {
                this[this.tabledtRegister.DepreciationUptoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssetSaleDateNull() {
                return this.IsNull(this.tabledtRegister.AssetSaleDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssetSaleDateNull() {
                this[this.tabledtRegister.AssetSaleDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssetDiscardDateNull() {
                return this.IsNull(this.tabledtRegister.AssetDiscardDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssetDiscardDateNull() {
                this[this.tabledtRegister.AssetDiscardDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssetSalevalueNull() {
                return this.IsNull(this.tabledtRegister.AssetSalevalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssetSalevalueNull() {
                this[this.tabledtRegister.AssetSalevalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAssetDiscardvalueNull() {
                return this.IsNull(this.tabledtRegister.AssetDiscardvalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAssetDiscardvalueNull() {
                this[this.tabledtRegister.AssetDiscardvalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastVerificationDateNull() {
                return this.IsNull(this.tabledtRegister.LastVerificationDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastVerificationDateNull() {
                this[this.tabledtRegister.LastVerificationDateColumn] = global::System.Convert.DBNull;
            }
        }
    }

#pragma warning restore 1591
