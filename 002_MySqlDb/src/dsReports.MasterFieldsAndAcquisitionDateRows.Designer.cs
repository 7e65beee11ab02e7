#pragma warning disable 1591

/// <summary>
///Represents a strongly typed in-memory cache of data.
///</summary>
public partial class dsReports : global::System.Data.DataSet {
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtMasterFieldsRow : global::System.Data.DataRow {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string website {
            get {
                try {
                    return ((string)(this[this.tabledtMasterFields.websiteColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'website\' in table \'dtMasterFields\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtMasterFields.websiteColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsnameNull() {
            return this.IsNull(this.tabledtMasterFields.nameColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetnameNull() {
            this[this.tabledtMasterFields.nameColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsidNull() {
            return this.IsNull(this.tabledtMasterFields.idColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetidNull() {
            this[this.tabledtMasterFields.idColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsheadernameNull() {
            return this.IsNull(this.tabledtMasterFields.headernameColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetheadernameNull() {
            this[this.tabledtMasterFields.headernameColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscompanyNull() {
            return this.IsNull(this.tabledtMasterFields.companyColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcompanyNull() {
            this[this.tabledtMasterFields.companyColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsaddressNull() {
            return this.IsNull(this.tabledtMasterFields.addressColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetaddressNull() {
            this[this.tabledtMasterFields.addressColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Iscontactno1Null() {
            return this.IsNull(this.tabledtMasterFields.contactno1Column);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setcontactno1Null() {
            this[this.tabledtMasterFields.contactno1Column] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Iscontactno2Null() {
            return this.IsNull(this.tabledtMasterFields.contactno2Column);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setcontactno2Null() {
            this[this.tabledtMasterFields.contactno2Column] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsmobilenoNull() {
            return this.IsNull(this.tabledtMasterFields.mobilenoColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetmobilenoNull() {
            this[this.tabledtMasterFields.mobilenoColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsemailNull() {
            return this.IsNull(this.tabledtMasterFields.emailColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetemailNull() {
            this[this.tabledtMasterFields.emailColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IswebsiteNull() {
            return this.IsNull(this.tabledtMasterFields.websiteColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetwebsiteNull() {
            this[this.tabledtMasterFields.websiteColumn] = global::System.Convert.DBNull;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtAcquisitionDateRow : global::System.Data.DataRow {
        
        private dtAcquisitionDateDataTable tabledtAcquisitionDate;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAcquisitionDateRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtAcquisitionDate = ((dtAcquisitionDateDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int asset_fid {
            get {
                try {
                    return ((int)(this[this.tabledtAcquisitionDate.asset_fidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.asset_fidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdetail_pid {
            get {
                try {
                    return ((int)(this[this.tabledtAcquisitionDate.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetdetail_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetdescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime voucherdate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtAcquisitionDate.voucherdateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherdate\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.voucherdateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string locationname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.locationnameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'locationname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.locationnameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double quantity {
            get {
                try {
                    return ((double)(this[this.tabledtAcquisitionDate.quantityColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.quantityColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double cost {
            get {
                try {
                    return ((double)(this[this.tabledtAcquisitionDate.costColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.costColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double cenvat {
            get {
                try {
                    return ((double)(this[this.tabledtAcquisitionDate.cenvatColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'cenvat\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.cenvatColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double forexloss {
            get {
                try {
                    return ((double)(this[this.tabledtAcquisitionDate.forexlossColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'forexloss\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.forexlossColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int location_fid {
            get {
                try {
                    return ((int)(this[this.tabledtAcquisitionDate.location_fidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'location_fid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.location_fidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string measurementunitname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.measurementunitnameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'measurementunitname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.measurementunitnameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime purchasedate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtAcquisitionDate.purchasedateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.purchasedateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime usedate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtAcquisitionDate.usedateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.usedateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double accdep {
            get {
                try {
                    return ((double)(this[this.tabledtAcquisitionDate.accdepColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'accdep\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.accdepColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double voucheramount {
            get {
                try {
                    return ((double)(this[this.tabledtAcquisitionDate.voucheramountColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucheramount\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.voucheramountColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PONo {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.PONoColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'PONo\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.PONoColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime PODate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtAcquisitionDate.PODateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'PODate\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.PODateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetvouchervendorname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetvouchervendornameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetvouchervendorname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetvouchervendornameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string voucherbillno {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.voucherbillnoColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherbillno\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.voucherbillnoColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime voucherbilldate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtAcquisitionDate.voucherbilldateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherbilldate\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.voucherbilldateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string voucherparticulars {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.voucherparticularsColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherparticulars\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.voucherparticularsColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string voucherremarks {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.voucherremarksColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherremarks\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.voucherremarksColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string voucherno {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.vouchernoColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherno\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.vouchernoColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string measurementunit_fid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.measurementunit_fidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'measurementunit_fid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.measurementunit_fidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assettype_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assettype_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assettype_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assettype_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assettypename {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assettypenameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assettypename\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assettypenameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetuser_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetuser_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetuser_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetuser_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetusername {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetusernameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetusername\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetusernameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcategory_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetcategory_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcategory_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetcategory_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcategoryname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetcategorynameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcategoryname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetcategorynameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string headcategory_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.headcategory_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headcategory_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.headcategory_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string headcategoryname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.headcategorynameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headcategoryname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.headcategorynameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string block_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.block_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.block_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string blockname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.blocknameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.blocknameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string headblock_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.headblock_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headblock_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.headblock_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string headblockname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.headblocknameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.headblocknameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string costcenter_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.costcenter_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'costcenter_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.costcenter_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string costcentername {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.costcenternameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'costcentername\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.costcenternameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string custodian_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.custodian_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'custodian_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.custodian_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string custodianname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.custodiannameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'custodianname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.custodiannameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string department_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.department_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'department_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.department_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string departmentname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.departmentnameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'departmentname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.departmentnameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string inwardtype_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.inwardtype_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'inwardtype_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.inwardtype_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string inwardtypename {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.inwardtypenameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'inwardtypename\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.inwardtypenameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ownershiptype_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.ownershiptype_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'ownershiptype_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.ownershiptype_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ownershiptypename {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.ownershiptypenameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'ownershiptypename\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.ownershiptypenameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetsubcategory_pid {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetsubcategory_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsubcategory_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetsubcategory_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetsubcategoryname {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.assetsubcategorynameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsubcategoryname\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.assetsubcategorynameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string group1 {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.group1Column]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'group1\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.group1Column] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string group2 {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.group2Column]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'group2\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.group2Column] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string group1displayfield {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.group1displayfieldColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'group1displayfield\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.group1displayfieldColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string group2displayfield {
            get {
                try {
                    return ((string)(this[this.tabledtAcquisitionDate.group2displayfieldColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'group2displayfield\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.group2displayfieldColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int vendor_pid {
            get {
                try {
                    return ((int)(this[this.tabledtAcquisitionDate.vendor_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'vendor_pid\' in table \'dtAcquisitionDate\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAcquisitionDate.vendor_pidColumn] = value;
            }
        }
    }
}

#pragma warning restore 1591
