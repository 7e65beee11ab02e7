#pragma warning disable 1591

namespace FAMS {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtAdditionDetailRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtAdditionDetail.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtAdditionDetail.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtAdditionDetail.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsparentidNull() {
                return this.IsNull(this.tabledtAdditionDetail.parentidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetparentidNull() {
                this[this.tabledtAdditionDetail.parentidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtAdditionDetail.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtAdditionDetail.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtAssetLabelRow : global::System.Data.DataRow {
            
            private dtAssetLabelDataTable tabledtAssetLabel;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtAssetLabelRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtAssetLabel = ((dtAssetLabelDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtAssetLabel.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtAssetLabel\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetLabel.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string label1 {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetLabel.label1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'label1\' in table \'dtAssetLabel\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetLabel.label1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string label2 {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetLabel.label2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'label2\' in table \'dtAssetLabel\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetLabel.label2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string label3 {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetLabel.label3Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'label3\' in table \'dtAssetLabel\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetLabel.label3Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string label4 {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetLabel.label4Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'label4\' in table \'dtAssetLabel\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetLabel.label4Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string label5 {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetLabel.label5Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'label5\' in table \'dtAssetLabel\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetLabel.label5Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtAssetLabel.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtAssetLabel.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islabel1Null() {
                return this.IsNull(this.tabledtAssetLabel.label1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlabel1Null() {
                this[this.tabledtAssetLabel.label1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islabel2Null() {
                return this.IsNull(this.tabledtAssetLabel.label2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlabel2Null() {
                this[this.tabledtAssetLabel.label2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islabel3Null() {
                return this.IsNull(this.tabledtAssetLabel.label3Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlabel3Null() {
                this[this.tabledtAssetLabel.label3Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islabel4Null() {
                return this.IsNull(this.tabledtAssetLabel.label4Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlabel4Null() {
                this[this.tabledtAssetLabel.label4Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Islabel5Null() {
                return this.IsNull(this.tabledtAssetLabel.label5Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setlabel5Null() {
                this[this.tabledtAssetLabel.label5Column] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtAssetBarcodeRow : global::System.Data.DataRow {
            
            private dtAssetBarcodeDataTable tabledtAssetBarcode;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtAssetBarcodeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtAssetBarcode = ((dtAssetBarcodeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtAssetBarcode.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtAssetBarcode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetBarcode.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string header {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetBarcode.headerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'header\' in table \'dtAssetBarcode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetBarcode.headerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string footer {
                get {
                    try {
                        return ((string)(this[this.tabledtAssetBarcode.footerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'footer\' in table \'dtAssetBarcode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetBarcode.footerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] barcode {
                get {
                    try {
                        return ((byte[])(this[this.tabledtAssetBarcode.barcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'barcode\' in table \'dtAssetBarcode\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAssetBarcode.barcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtAssetBarcode.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtAssetBarcode.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheaderNull() {
                return this.IsNull(this.tabledtAssetBarcode.headerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheaderNull() {
                this[this.tabledtAssetBarcode.headerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsfooterNull() {
                return this.IsNull(this.tabledtAssetBarcode.footerColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetfooterNull() {
                this[this.tabledtAssetBarcode.footerColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsbarcodeNull() {
                return this.IsNull(this.tabledtAssetBarcode.barcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetbarcodeNull() {
                this[this.tabledtAssetBarcode.barcodeColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtShiftRow : global::System.Data.DataRow {
            private dtShiftDataTable tabledtShift;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal dtShiftRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtShift = ((dtShiftDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtShift.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtShift.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtShift.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtShift.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public string assetdescription {
                get {
                    try {
                        return ((string)(this[this.tabledtShift.assetdescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.assetdescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime NoShift {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtShift.NoShiftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NoShift\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.NoShiftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime DoubleShift {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtShift.DoubleShiftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DoubleShift\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.DoubleShiftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime TripleShift {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtShift.TripleShiftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TripleShift\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.TripleShiftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public System.DateTime GeneralShift {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtShift.GeneralShiftColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GeneralShift\' in table \'dtShift\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtShift.GeneralShiftColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtShift.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtShift.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtShift.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetassetcodeNull() {
                this[this.tabledtShift.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtShift.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtShift.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledtShift.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void Setasset_fidNull() {
                this[this.tabledtShift.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtShift.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetassetdescriptionNull() {
                this[this.tabledtShift.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsNoShiftNull() {
                return this.IsNull(this.tabledtShift.NoShiftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetNoShiftNull() {
                this[this.tabledtShift.NoShiftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsDoubleShiftNull() {
                return this.IsNull(this.tabledtShift.DoubleShiftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetDoubleShiftNull() {
                this[this.tabledtShift.DoubleShiftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsTripleShiftNull() {
                return this.IsNull(this.tabledtShift.TripleShiftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetTripleShiftNull() {
                this[this.tabledtShift.TripleShiftColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public bool IsGeneralShiftNull() {
                return this.IsNull(this.tabledtShift.GeneralShiftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void SetGeneralShiftNull() {
                this[this.tabledtShift.GeneralShiftColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtUDFRow : global::System.Data.DataRow {
            
            private dtUDFDataTable tabledtUDF;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtUDFRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtUDF = ((dtUDFDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtUDF.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtUDF.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtUDF.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtUDF.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int udf_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtUDF.udf_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'udf_pid\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.udf_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string fieldname {
                get {
                    try {
                        return ((string)(this[this.tabledtUDF.fieldnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'fieldname\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.fieldnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int dtl_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtUDF.dtl_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'dtl_pid\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.dtl_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string udfdata {
                get {
                    try {
                        return ((string)(this[this.tabledtUDF.udfdataColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'udfdata\' in table \'dtUDF\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtUDF.udfdataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtUDF.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtUDF.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtUDF.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtUDF.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtUDF.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtUDF.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledtUDF.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull() {
                this[this.tabledtUDF.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isudf_pidNull() {
                return this.IsNull(this.tabledtUDF.udf_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setudf_pidNull() {
                this[this.tabledtUDF.udf_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsfieldnameNull() {
                return this.IsNull(this.tabledtUDF.fieldnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetfieldnameNull() {
                this[this.tabledtUDF.fieldnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdtl_pidNull() {
                return this.IsNull(this.tabledtUDF.dtl_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdtl_pidNull() {
                this[this.tabledtUDF.dtl_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsudfdataNull() {
                return this.IsNull(this.tabledtUDF.udfdataColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetudfdataNull() {
                this[this.tabledtUDF.udfdataColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtCapitalRow : global::System.Data.DataRow {
            
            private dtCapitalDataTable tabledtCapital;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtCapitalRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtCapital = ((dtCapitalDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtCapital.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtCapital.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtCapital.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledtCapital.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtCapital.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtCapital.usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtCapital.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double accdep {
                get {
                    try {
                        return ((double)(this[this.tabledtCapital.accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'accdep\' in table \'dtCapital\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCapital.accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtCapital.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtCapital.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtCapital.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtCapital.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtCapital.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtCapital.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledtCapital.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull() {
                this[this.tabledtCapital.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtCapital.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtCapital.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledtCapital.usedateColumn);
            }
        }
    }
}

#pragma warning restore 1591
