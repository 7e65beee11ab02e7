namespace WSSLFAMS {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtRegisterRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.deprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string depmethod {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.depmethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depmethod\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.depmethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode1 {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetcode1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode1\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetcode1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string locationname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.locationnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locationname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.locationnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string quantity {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime dateofcapitalisation {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.dateofcapitalisationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dateofcapitalisation\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.dateofcapitalisationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double accdep {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'accdep\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DepAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.DepAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepAtStart\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.DepAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DepForPeriod {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.DepForPeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepForPeriod\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.DepForPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CostAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.CostAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CostAtStart\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.CostAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double useddays {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.useddaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'useddays\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.useddaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double WDVason {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.WDVasonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WDVason\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.WDVasonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AdditionalCost {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.AdditionalCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AdditionalCost\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.AdditionalCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CostAdjust {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.CostAdjustColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CostAdjust\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.CostAdjustColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DepAdjust {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.DepAdjustColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepAdjust\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.DepAdjustColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Dep {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.DepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Dep\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.DepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assettype_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assettype_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assettype_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assettype_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assettypename {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assettypenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assettypename\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assettypenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetuser_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetuser_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetuser_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetuser_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetusername {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetusernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetusername\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetusernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcategory_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetcategory_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcategory_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetcategory_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcategoryname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetcategorynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcategoryname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetcategorynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headcategory_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.headcategory_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headcategory_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.headcategory_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headcategoryname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.headcategorynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headcategoryname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.headcategorynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string block_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.block_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.block_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string blockname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.blocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.blocknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblock_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.headblock_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblock_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.headblock_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblockname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.headblocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.headblocknameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string costcenter_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.costcenter_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'costcenter_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.costcenter_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string costcentername {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.costcenternameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'costcentername\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.costcenternameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string custodian_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.custodian_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'custodian_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.custodian_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string custodianname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.custodiannameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'custodianname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.custodiannameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string department_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.department_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'department_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.department_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string departmentname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.departmentnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'departmentname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.departmentnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string inwardtype_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.inwardtype_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'inwardtype_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.inwardtype_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string inwardtypename {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.inwardtypenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'inwardtypename\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.inwardtypenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ownershiptype_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.ownershiptype_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ownershiptype_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.ownershiptype_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ownershiptypename {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.ownershiptypenameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ownershiptypename\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.ownershiptypenameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetsubcategory_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetsubcategory_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsubcategory_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetsubcategory_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetsubcategoryname {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetsubcategorynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsubcategoryname\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetsubcategorynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string group1 {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.group1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'group1\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.group1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string group2 {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.group2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'group2\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.group2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string group3 {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.group3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'group3\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.group3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string group1displayfield {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.group1displayfieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'group1displayfield\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.group1displayfieldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string group2displayfield {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.group2displayfieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'group2displayfield\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.group2displayfieldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string group3displayfield {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.group3displayfieldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'group3displayfield\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.group3displayfieldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TotalDepreciation {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.TotalDepreciationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalDepreciation\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.TotalDepreciationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DepreciationUpto {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.DepreciationUptoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepreciationUpto\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.DepreciationUptoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime AssetSaleDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.AssetSaleDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetSaleDate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.AssetSaleDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime AssetDiscardDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.AssetDiscardDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetDiscardDate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.AssetDiscardDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AssetSalevalue {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.AssetSalevalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetSalevalue\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.AssetSalevalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double AssetDiscardvalue {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.AssetDiscardvalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AssetDiscardvalue\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.AssetDiscardvalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastVerificationDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.LastVerificationDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastVerificationDate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.LastVerificationDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DaysSinceLastVerification {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.DaysSinceLastVerificationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DaysSinceLastVerification\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.DaysSinceLastVerificationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcostbreakupdetails {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.assetcostbreakupdetailsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcostbreakupdetails\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetcostbreakupdetailsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double assetcostbreakupamount {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.assetcostbreakupamountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcostbreakupamount\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.assetcostbreakupamountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int costbreakup_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtRegister.costbreakup_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'costbreakup_pid\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.costbreakup_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string manufacturername {
                get {
                    try {
                        return ((string)(this[this.tabledtRegister.manufacturernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'manufacturername\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.manufacturernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime manufacturingdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtRegister.manufacturingdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'manufacturingdate\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.manufacturingdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depadj {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.depadjColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depadj\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.depadjColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depdouble {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.depdoubleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depdouble\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.depdoubleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deptriple {
                get {
                    try {
                        return ((double)(this[this.tabledtRegister.deptripleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deptriple\' in table \'dtRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtRegister.deptripleColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
