#pragma warning disable 1591

namespace FixERP_Reporting.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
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
        public partial class dtCapitalRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledtCapital.usedateColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtCapital.costColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtCapital.costColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull() {
                return this.IsNull(this.tabledtCapital.accdepColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull() {
                this[this.tabledtCapital.accdepColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtDefaultOverrideRow : global::System.Data.DataRow {
            
            private dtDefaultOverrideDataTable tabledtDefaultOverride;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtDefaultOverrideRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtDefaultOverride = ((dtDefaultOverrideDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDefaultOverride.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtDefaultOverride.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtDefaultOverride.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtDefaultOverride\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtDefaultOverride.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short defaultdeprate {
                get {
                    try {
                        return ((short)(this[this.tabledtDefaultOverride.defaultdeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'defaultdeprate\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.defaultdeprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string depmethod_fid {
                get {
                    try {
                        return ((string)(this[this.tabledtDefaultOverride.depmethod_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depmethod_fid\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.depmethod_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDefaultOverride.deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.deprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short defaultshift {
                get {
                    try {
                        return ((short)(this[this.tabledtDefaultOverride.defaultshiftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'defaultshift\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.defaultshiftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short shiftapplicable {
                get {
                    try {
                        return ((short)(this[this.tabledtDefaultOverride.shiftapplicableColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'shiftapplicable\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.shiftapplicableColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double doubleshiftdeprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDefaultOverride.doubleshiftdeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'doubleshiftdeprate\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.doubleshiftdeprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double tripleshiftdeprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDefaultOverride.tripleshiftdeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'tripleshiftdeprate\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.tripleshiftdeprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short defaultwriteoff {
                get {
                    try {
                        return ((short)(this[this.tabledtDefaultOverride.defaultwriteoffColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'defaultwriteoff\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.defaultwriteoffColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double writeoffbelowlimit {
                get {
                    try {
                        return ((double)(this[this.tabledtDefaultOverride.writeoffbelowlimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'writeoffbelowlimit\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.writeoffbelowlimitColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double writeoffwdvpercent {
                get {
                    try {
                        return ((double)(this[this.tabledtDefaultOverride.writeoffwdvpercentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'writeoffwdvpercent\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.writeoffwdvpercentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short writeoffwdvpercentForSLMOnly {
                get {
                    try {
                        return ((short)(this[this.tabledtDefaultOverride.writeoffwdvpercentForSLMOnlyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'writeoffwdvpercentForSLMOnly\' in table \'dtDefaultOverride\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.writeoffwdvpercentForSLMOnlyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double addldeprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDefaultOverride.addldeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'addldeprate\' in table \'dtDefaultOverride\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDefaultOverride.addldeprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtDefaultOverride.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtDefaultOverride.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtDefaultOverride.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtDefaultOverride.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtDefaultOverride.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtDefaultOverride.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledtDefaultOverride.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull() {
                this[this.tabledtDefaultOverride.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdefaultdeprateNull() {
                return this.IsNull(this.tabledtDefaultOverride.defaultdeprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdefaultdeprateNull() {
                this[this.tabledtDefaultOverride.defaultdeprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepmethod_fidNull() {
                return this.IsNull(this.tabledtDefaultOverride.depmethod_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepmethod_fidNull() {
                this[this.tabledtDefaultOverride.depmethod_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeprateNull() {
                return this.IsNull(this.tabledtDefaultOverride.deprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeprateNull() {
                this[this.tabledtDefaultOverride.deprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdefaultshiftNull() {
                return this.IsNull(this.tabledtDefaultOverride.defaultshiftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdefaultshiftNull() {
                this[this.tabledtDefaultOverride.defaultshiftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsshiftapplicableNull() {
                return this.IsNull(this.tabledtDefaultOverride.shiftapplicableColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetshiftapplicableNull() {
                this[this.tabledtDefaultOverride.shiftapplicableColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdoubleshiftdeprateNull() {
                return this.IsNull(this.tabledtDefaultOverride.doubleshiftdeprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdoubleshiftdeprateNull() {
                this[this.tabledtDefaultOverride.doubleshiftdeprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstripleshiftdeprateNull() {
                return this.IsNull(this.tabledtDefaultOverride.tripleshiftdeprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettripleshiftdeprateNull() {
                this[this.tabledtDefaultOverride.tripleshiftdeprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdefaultwriteoffNull() {
                return this.IsNull(this.tabledtDefaultOverride.defaultwriteoffColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdefaultwriteoffNull() {
                this[this.tabledtDefaultOverride.defaultwriteoffColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffbelowlimitNull() {
                return this.IsNull(this.tabledtDefaultOverride.writeoffbelowlimitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffbelowlimitNull() {
                this[this.tabledtDefaultOverride.writeoffbelowlimitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffwdvpercentNull() {
                return this.IsNull(this.tabledtDefaultOverride.writeoffwdvpercentColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffwdvpercentNull() {
                this[this.tabledtDefaultOverride.writeoffwdvpercentColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswriteoffwdvpercentForSLMOnlyNull() {
                return this.IsNull(this.tabledtDefaultOverride.writeoffwdvpercentForSLMOnlyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwriteoffwdvpercentForSLMOnlyNull() {
                this[this.tabledtDefaultOverride.writeoffwdvpercentForSLMOnlyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaddldeprateNull() {
                return this.IsNull(this.tabledtDefaultOverride.addldeprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaddldeprateNull() {
                this[this.tabledtDefaultOverride.addldeprateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtImpairmentRow : global::System.Data.DataRow {
            
            private dtImpairmentDataTable tabledtImpairment;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtImpairmentRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtImpairment = ((dtImpairmentDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int imp_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.imp_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'imp_pid\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.imp_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime impdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtImpairment.impdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impdate\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.impdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string impremarks {
                get {
                    try {
                        return ((string)(this[this.tabledtImpairment.impremarksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impremarks\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.impremarksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string book_fid {
                get {
                    try {
                        return ((string)(this[this.tabledtImpairment.book_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'book_fid\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.book_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int company_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.company_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'company_fid\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.company_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int stopdep {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.stopdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'stopdep\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.stopdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int impdtl_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.impdtl_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impdtl_pid\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.impdtl_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.assetdetail_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_fid\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.assetdetail_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double impvalue {
                get {
                    try {
                        return ((double)(this[this.tabledtImpairment.impvalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'impvalue\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.impvalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtImpairment.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdescription {
                get {
                    try {
                        return ((string)(this[this.tabledtImpairment.assetdescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.assetdescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtImpairment.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string quantity {
                get {
                    try {
                        return ((string)(this[this.tabledtImpairment.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtImpairment.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int totalsum {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.totalsumColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalsum\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.totalsumColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetcount {
                get {
                    try {
                        return ((int)(this[this.tabledtImpairment.assetcountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtImpairment\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtImpairment.assetcountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isimp_pidNull() {
                return this.IsNull(this.tabledtImpairment.imp_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setimp_pidNull() {
                this[this.tabledtImpairment.imp_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpdateNull() {
                return this.IsNull(this.tabledtImpairment.impdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpdateNull() {
                this[this.tabledtImpairment.impdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpremarksNull() {
                return this.IsNull(this.tabledtImpairment.impremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpremarksNull() {
                this[this.tabledtImpairment.impremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook_fidNull() {
                return this.IsNull(this.tabledtImpairment.book_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook_fidNull() {
                this[this.tabledtImpairment.book_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscompany_fidNull() {
                return this.IsNull(this.tabledtImpairment.company_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcompany_fidNull() {
                this[this.tabledtImpairment.company_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsstopdepNull() {
                return this.IsNull(this.tabledtImpairment.stopdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetstopdepNull() {
                this[this.tabledtImpairment.stopdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isimpdtl_pidNull() {
                return this.IsNull(this.tabledtImpairment.impdtl_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setimpdtl_pidNull() {
                this[this.tabledtImpairment.impdtl_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_fidNull() {
                return this.IsNull(this.tabledtImpairment.assetdetail_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_fidNull() {
                this[this.tabledtImpairment.assetdetail_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsimpvalueNull() {
                return this.IsNull(this.tabledtImpairment.impvalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetimpvalueNull() {
                this[this.tabledtImpairment.impvalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtImpairment.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtImpairment.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtImpairment.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledtImpairment.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtImpairment.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtImpairment.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtImpairment.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtImpairment.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtImpairment.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtImpairment.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalsumNull() {
                return this.IsNull(this.tabledtImpairment.totalsumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalsumNull() {
                this[this.tabledtImpairment.totalsumColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcountNull() {
                return this.IsNull(this.tabledtImpairment.assetcountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcountNull() {
                this[this.tabledtImpairment.assetcountColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtITRegisterRow : global::System.Data.DataRow {
            
            private dtITRegisterDataTable tabledtITRegister;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtITRegisterRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtITRegister = ((dtITRegisterDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode1 {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetcode1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode1\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetcode1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtITRegister.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtITRegister\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtITRegister.assetdetaildescriptionColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
