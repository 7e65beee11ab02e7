#pragma warning disable 1591

namespace FAMS.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("dsReports")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtVerificationRow : global::System.Data.DataRow {
            
            private dtVerificationDataTable tabledtVerification;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcountNull() {
                return this.IsNull(this.tabledtVerification.assetcountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcountNull() {
                this[this.tabledtVerification.assetcountColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtInsuranceRow : global::System.Data.DataRow {
            
            private dtInsuranceDataTable tabledtInsurance;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtInsuranceRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtInsurance = ((dtInsuranceDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtInsurance.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtInsurance.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdescription {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.assetdescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetdescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtInsurance.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string quantity {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetinsurancedocno {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.assetinsurancedocnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetinsurancedocno\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetinsurancedocnoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime assetinsurancedocdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtInsurance.assetinsurancedocdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetinsurancedocdate\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetinsurancedocdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string insuranceauthorityname {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.insuranceauthoritynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'insuranceauthorityname\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.insuranceauthoritynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime insurancefrom {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtInsurance.insurancefromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'insurancefrom\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.insurancefromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime insuranceupto {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtInsurance.insuranceuptoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'insuranceupto\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.insuranceuptoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string insuranceremarks {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.insuranceremarksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'insuranceremarks\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.insuranceremarksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double insurancevalue {
                get {
                    try {
                        return ((double)(this[this.tabledtInsurance.insurancevalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'insurancevalue\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.insurancevalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double insurancepremium {
                get {
                    try {
                        return ((double)(this[this.tabledtInsurance.insurancepremiumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'insurancepremium\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.insurancepremiumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string policyno {
                get {
                    try {
                        return ((string)(this[this.tabledtInsurance.policynoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'policyno\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.policynoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtInsurance.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetinsurance_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtInsurance.assetinsurance_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetinsurance_pid\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetinsurance_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetcount {
                get {
                    try {
                        return ((int)(this[this.tabledtInsurance.assetcountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtInsurance\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtInsurance.assetcountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledtInsurance.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull() {
                this[this.tabledtInsurance.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtInsurance.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtInsurance.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtInsurance.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtInsurance.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtInsurance.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledtInsurance.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtInsurance.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtInsurance.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtInsurance.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtInsurance.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetinsurancedocnoNull() {
                return this.IsNull(this.tabledtInsurance.assetinsurancedocnoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetinsurancedocnoNull() {
                this[this.tabledtInsurance.assetinsurancedocnoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetinsurancedocdateNull() {
                return this.IsNull(this.tabledtInsurance.assetinsurancedocdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetinsurancedocdateNull() {
                this[this.tabledtInsurance.assetinsurancedocdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinsuranceauthoritynameNull() {
                return this.IsNull(this.tabledtInsurance.insuranceauthoritynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinsuranceauthoritynameNull() {
                this[this.tabledtInsurance.insuranceauthoritynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinsurancefromNull() {
                return this.IsNull(this.tabledtInsurance.insurancefromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinsurancefromNull() {
                this[this.tabledtInsurance.insurancefromColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinsuranceuptoNull() {
                return this.IsNull(this.tabledtInsurance.insuranceuptoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinsuranceuptoNull() {
                this[this.tabledtInsurance.insuranceuptoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinsuranceremarksNull() {
                return this.IsNull(this.tabledtInsurance.insuranceremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinsuranceremarksNull() {
                this[this.tabledtInsurance.insuranceremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinsurancevalueNull() {
                return this.IsNull(this.tabledtInsurance.insurancevalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinsurancevalueNull() {
                this[this.tabledtInsurance.insurancevalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsinsurancepremiumNull() {
                return this.IsNull(this.tabledtInsurance.insurancepremiumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetinsurancepremiumNull() {
                this[this.tabledtInsurance.insurancepremiumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspolicynoNull() {
                return this.IsNull(this.tabledtInsurance.policynoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpolicynoNull() {
                this[this.tabledtInsurance.policynoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtInsurance.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtInsurance.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetinsurance_pidNull() {
                return this.IsNull(this.tabledtInsurance.assetinsurance_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetinsurance_pidNull() {
                this[this.tabledtInsurance.assetinsurance_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcountNull() {
                return this.IsNull(this.tabledtInsurance.assetcountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcountNull() {
                this[this.tabledtInsurance.assetcountColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtWaranteeRow : global::System.Data.DataRow {
            
            private dtWaranteeDataTable tabledtWarantee;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtWaranteeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtWarantee = ((dtWaranteeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtWarantee.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtWarantee.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdescription {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.assetdescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.assetdescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtWarantee.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string quantity {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string manufacturername {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.manufacturernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'manufacturername\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.manufacturernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtWarantee.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string warrantytype {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.warrantytypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'warrantytype\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.warrantytypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime warrantyupto {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtWarantee.warrantyuptoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'warrantyupto\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.warrantyuptoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string docno {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.docnoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'docno\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.docnoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime docdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtWarantee.docdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'docdate\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.docdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string locationname {
                get {
                    try {
                        return ((string)(this[this.tabledtWarantee.locationnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'locationname\' in table \'dtWarranty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtWarantee.locationnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledtWarantee.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull() {
                this[this.tabledtWarantee.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtWarantee.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtWarantee.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtWarantee.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtWarantee.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtWarantee.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledtWarantee.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtWarantee.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtWarantee.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtWarantee.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtWarantee.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmanufacturernameNull() {
                return this.IsNull(this.tabledtWarantee.manufacturernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmanufacturernameNull() {
                this[this.tabledtWarantee.manufacturernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtWarantee.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtWarantee.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswarrantytypeNull() {
                return this.IsNull(this.tabledtWarantee.warrantytypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwarrantytypeNull() {
                this[this.tabledtWarantee.warrantytypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswarrantyuptoNull() {
                return this.IsNull(this.tabledtWarantee.warrantyuptoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwarrantyuptoNull() {
                this[this.tabledtWarantee.warrantyuptoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdocnoNull() {
                return this.IsNull(this.tabledtWarantee.docnoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdocnoNull() {
                this[this.tabledtWarantee.docnoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdocdateNull() {
                return this.IsNull(this.tabledtWarantee.docdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdocdateNull() {
                this[this.tabledtWarantee.docdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IslocationnameNull() {
                return this.IsNull(this.tabledtWarantee.locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetlocationnameNull() {
                this[this.tabledtWarantee.locationnameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtMasterFieldsRow : global::System.Data.DataRow {
            
            private dtMasterFieldsDataTable tabledtMasterFields;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtMasterFieldsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtMasterFields = ((dtMasterFieldsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string name {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.nameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'name\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.nameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int id {
                get {
                    try {
                        return ((int)(this[this.tabledtMasterFields.idColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'id\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.idColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headername {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.headernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headername\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.headernameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string company {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.companyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'company\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.companyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string address {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.addressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'address\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.addressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string contactno1 {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.contactno1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'contactno1\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.contactno1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string contactno2 {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.contactno2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'contactno2\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.contactno2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string mobileno {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.mobilenoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'mobileno\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.mobilenoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string email {
                get {
                    try {
                        return ((string)(this[this.tabledtMasterFields.emailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'email\' in table \'dtMasterFields\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtMasterFields.emailColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
