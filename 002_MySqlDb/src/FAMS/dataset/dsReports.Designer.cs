#pragma warning disable 1591

namespace FAMS.dataset {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtITRegisterRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtITRegister.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string locationname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.locationnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locationname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.locationnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string quantity {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime dateofcapitalisation {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtITRegister.dateofcapitalisationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dateofcapitalisation\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.dateofcapitalisationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtITRegister.usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtITRegister.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double accdep {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'accdep\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DepAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.DepAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepAtStart\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.DepAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DepForPeriod {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.DepForPeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepForPeriod\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.DepForPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CostAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.CostAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CostAtStart\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.CostAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WDVason {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.WDVasonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WDVason\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.WDVasonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assettype_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assettype_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assettype_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assettype_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assettypename {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assettypenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assettypename\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assettypenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetuser_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetuser_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetuser_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetuser_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetusername {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetusernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetusername\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetusernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcategory_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetcategory_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcategory_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetcategory_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcategoryname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetcategorynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcategoryname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetcategorynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headcategory_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.headcategory_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headcategory_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.headcategory_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headcategoryname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.headcategorynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headcategoryname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.headcategorynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string block_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.block_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.block_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string blockname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.blocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.blocknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblock_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.headblock_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblock_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.headblock_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblockname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.headblocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.headblocknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string costcenter_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.costcenter_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'costcenter_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.costcenter_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string costcentername {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.costcenternameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'costcentername\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.costcenternameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string custodian_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.custodian_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'custodian_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.custodian_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string custodianname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.custodiannameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'custodianname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.custodiannameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string department_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.department_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'department_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.department_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string departmentname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.departmentnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'departmentname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.departmentnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string inwardtype_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.inwardtype_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'inwardtype_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.inwardtype_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string inwardtypename {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.inwardtypenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'inwardtypename\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.inwardtypenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ownershiptype_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.ownershiptype_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ownershiptype_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.ownershiptype_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ownershiptypename {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.ownershiptypenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ownershiptypename\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.ownershiptypenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetsubcategory_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetsubcategory_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsubcategory_pid\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetsubcategory_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetsubcategoryname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetsubcategorynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsubcategoryname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetsubcategorynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime AssetSaleDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtITRegister.AssetSaleDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetSaleDate\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.AssetSaleDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime AssetDiscardDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtITRegister.AssetDiscardDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetDiscardDate\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.AssetDiscardDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AssetSalevalue {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.AssetSalevalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetSalevalue\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.AssetSalevalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AssetDiscardvalue {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.AssetDiscardvalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetDiscardvalue\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.AssetDiscardvalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string manufacturername {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.manufacturernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'manufacturername\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.manufacturernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime manufacturingdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtITRegister.manufacturingdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'manufacturingdate\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.manufacturingdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depaddl {
                get {
                    try {
                        return ((double)(this[this.tabledtITRegister.depaddlColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depaddl\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.depaddlColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetvouchervendorname {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetvouchervendornameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetvouchervendorname\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetvouchervendornameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtITRegister.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtITRegister.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcode1Null() {
                return this.IsNull(this.tabledtITRegister.assetcode1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcode1Null() {
                this[this.tabledtITRegister.assetcode1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtITRegister.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtITRegister.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtITRegister.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtITRegister.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull() {
                return this.IsNull(this.tabledtITRegister.locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull() {
                this[this.tabledtITRegister.locationnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtITRegister.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtITRegister.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdateofcapitalisationNull() {
                return this.IsNull(this.tabledtITRegister.dateofcapitalisationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdateofcapitalisationNull() {
                this[this.tabledtITRegister.dateofcapitalisationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledtITRegister.usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledtITRegister.usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtITRegister.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtITRegister.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtITRegister.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtITRegister.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull() {
                return this.IsNull(this.tabledtITRegister.accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull() {
                this[this.tabledtITRegister.accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepAtStartNull() {
                return this.IsNull(this.tabledtITRegister.DepAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepAtStartNull() {
                this[this.tabledtITRegister.DepAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepForPeriodNull() {
                return this.IsNull(this.tabledtITRegister.DepForPeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepForPeriodNull() {
                this[this.tabledtITRegister.DepForPeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCostAtStartNull() {
                return this.IsNull(this.tabledtITRegister.CostAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCostAtStartNull() {
                this[this.tabledtITRegister.CostAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWDVasonNull() {
                return this.IsNull(this.tabledtITRegister.WDVasonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWDVasonNull() {
                this[this.tabledtITRegister.WDVasonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassettype_pidNull() {
                return this.IsNull(this.tabledtITRegister.assettype_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassettype_pidNull() {
                this[this.tabledtITRegister.assettype_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassettypenameNull() {
                return this.IsNull(this.tabledtITRegister.assettypenameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassettypenameNull() {
                this[this.tabledtITRegister.assettypenameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetuser_pidNull() {
                return this.IsNull(this.tabledtITRegister.assetuser_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetuser_pidNull() {
                this[this.tabledtITRegister.assetuser_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetusernameNull() {
                return this.IsNull(this.tabledtITRegister.assetusernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetusernameNull() {
                this[this.tabledtITRegister.assetusernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcategory_pidNull() {
                return this.IsNull(this.tabledtITRegister.assetcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcategory_pidNull() {
                this[this.tabledtITRegister.assetcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcategorynameNull() {
                return this.IsNull(this.tabledtITRegister.assetcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcategorynameNull() {
                this[this.tabledtITRegister.assetcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadcategory_pidNull() {
                return this.IsNull(this.tabledtITRegister.headcategory_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadcategory_pidNull() {
                this[this.tabledtITRegister.headcategory_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadcategorynameNull() {
                return this.IsNull(this.tabledtITRegister.headcategorynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadcategorynameNull() {
                this[this.tabledtITRegister.headcategorynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_pidNull() {
                return this.IsNull(this.tabledtITRegister.block_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_pidNull() {
                this[this.tabledtITRegister.block_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblocknameNull() {
                return this.IsNull(this.tabledtITRegister.blocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblocknameNull() {
                this[this.tabledtITRegister.blocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadblock_pidNull() {
                return this.IsNull(this.tabledtITRegister.headblock_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadblock_pidNull() {
                this[this.tabledtITRegister.headblock_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadblocknameNull() {
                return this.IsNull(this.tabledtITRegister.headblocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadblocknameNull() {
                this[this.tabledtITRegister.headblocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscostcenter_pidNull() {
                return this.IsNull(this.tabledtITRegister.costcenter_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcostcenter_pidNull() {
                this[this.tabledtITRegister.costcenter_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostcenternameNull() {
                return this.IsNull(this.tabledtITRegister.costcenternameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostcenternameNull() {
                this[this.tabledtITRegister.costcenternameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscustodian_pidNull() {
                return this.IsNull(this.tabledtITRegister.custodian_pidColumn);
            }
        }
    }
}

#pragma warning restore 1591
