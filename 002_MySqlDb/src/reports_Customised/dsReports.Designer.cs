#pragma warning disable 1591

namespace reports_Customised {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtDepreciationDetailRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime subperiodto {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtDepreciationDetail.subperiodtoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'subperiodto\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.subperiodtoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int monthsinuse {
                get {
                    try {
                        return ((int)(this[this.tabledtDepreciationDetail.monthsinuseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'monthsinuse\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.monthsinuseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int daysinuse {
                get {
                    try {
                        return ((int)(this[this.tabledtDepreciationDetail.daysinuseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'daysinuse\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.daysinuseColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double DepreciationForThePeriod {
                get {
                    try {
                        return ((double)(this[this.tabledtDepreciationDetail.DepreciationForThePeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DepreciationForThePeriod\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.DepreciationForThePeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depadjust_ {
                get {
                    try {
                        return ((double)(this[this.tabledtDepreciationDetail.depadjust_Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depadjust \' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.depadjust_Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDepreciationDetail.deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.deprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string depmethod {
                get {
                    try {
                        return ((string)(this[this.tabledtDepreciationDetail.depmethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depmethod\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.depmethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double wdv {
                get {
                    try {
                        return ((double)(this[this.tabledtDepreciationDetail.wdvColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'wdv\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.wdvColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cumulativedep {
                get {
                    try {
                        return ((double)(this[this.tabledtDepreciationDetail.cumulativedepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cumulativedep\' in table \'dtDepreciationDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepreciationDetail.cumulativedepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtDepreciationDetail.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtDepreciationDetail.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssubperiodfromNull() {
                return this.IsNull(this.tabledtDepreciationDetail.subperiodfromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsubperiodfromNull() {
                this[this.tabledtDepreciationDetail.subperiodfromColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssubperiodtoNull() {
                return this.IsNull(this.tabledtDepreciationDetail.subperiodtoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsubperiodtoNull() {
                this[this.tabledtDepreciationDetail.subperiodtoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmonthsinuseNull() {
                return this.IsNull(this.tabledtDepreciationDetail.monthsinuseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmonthsinuseNull() {
                this[this.tabledtDepreciationDetail.monthsinuseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdaysinuseNull() {
                return this.IsNull(this.tabledtDepreciationDetail.daysinuseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdaysinuseNull() {
                this[this.tabledtDepreciationDetail.daysinuseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDepreciationForThePeriodNull() {
                return this.IsNull(this.tabledtDepreciationDetail.DepreciationForThePeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDepreciationForThePeriodNull() {
                this[this.tabledtDepreciationDetail.DepreciationForThePeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepadjust_Null() {
                return this.IsNull(this.tabledtDepreciationDetail.depadjust_Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepadjust_Null() {
                this[this.tabledtDepreciationDetail.depadjust_Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeprateNull() {
                return this.IsNull(this.tabledtDepreciationDetail.deprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeprateNull() {
                this[this.tabledtDepreciationDetail.deprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepmethodNull() {
                return this.IsNull(this.tabledtDepreciationDetail.depmethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepmethodNull() {
                this[this.tabledtDepreciationDetail.depmethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IswdvNull() {
                return this.IsNull(this.tabledtDepreciationDetail.wdvColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetwdvNull() {
                this[this.tabledtDepreciationDetail.wdvColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscumulativedepNull() {
                return this.IsNull(this.tabledtDepreciationDetail.cumulativedepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcumulativedepNull() {
                this[this.tabledtDepreciationDetail.cumulativedepColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtSplitRow : global::System.Data.DataRow {
            private dtSplitDataTable tabledtSplit;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtSplitRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtSplit = ((dtSplitDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdescription {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.assetdescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetdescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSplit.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string quantity {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtSplit.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime assetsplitdate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSplit.assetsplitdateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsplitdate\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetsplitdateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetsplitcount {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.assetsplitcountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsplitcount\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetsplitcountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetsplitremarks {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.assetsplitremarksColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsplitremarks\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetsplitremarksColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string oldAssetCode {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.oldAssetCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'oldAssetCode\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.oldAssetCodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string oldAssetdetailDescription {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.oldAssetdetailDescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'oldAssetdetailDescription\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.oldAssetdetailDescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtSplit.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetsplit_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtSplit.assetsplit_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsplit_pid\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetsplit_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSplit.usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double accdep {
                get {
                    try {
                        return ((double)(this[this.tabledtSplit.accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'accdep\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode1 {
                get {
                    try {
                        return ((string)(this[this.tabledtSplit.assetcode1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode1\' in table \'dtSplit\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSplit.assetcode1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtSplit.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtSplit.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledtSplit.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledtSplit.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtSplit.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtSplit.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledtSplit.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledtSplit.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtSplit.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtSplit.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsplitdateNull() {
                return this.IsNull(this.tabledtSplit.assetsplitdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsplitdateNull() {
                this[this.tabledtSplit.assetsplitdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsplitcountNull() {
                return this.IsNull(this.tabledtSplit.assetsplitcountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsplitcountNull() {
                this[this.tabledtSplit.assetsplitcountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsplitremarksNull() {
                return this.IsNull(this.tabledtSplit.assetsplitremarksColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsplitremarksNull() {
                this[this.tabledtSplit.assetsplitremarksColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsoldAssetCodeNull() {
                return this.IsNull(this.tabledtSplit.oldAssetCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetoldAssetCodeNull() {
                this[this.tabledtSplit.oldAssetCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsoldAssetdetailDescriptionNull() {
                return this.IsNull(this.tabledtSplit.oldAssetdetailDescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetoldAssetdetailDescriptionNull() {
                this[this.tabledtSplit.oldAssetdetailDescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtSplit.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtSplit.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetsplit_pidNull() {
                return this.IsNull(this.tabledtSplit.assetsplit_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetsplit_pidNull() {
                this[this.tabledtSplit.assetsplit_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledtSplit.usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledtSplit.usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull() {
                return this.IsNull(this.tabledtSplit.accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull() {
                this[this.tabledtSplit.accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetcode1Null() {
                return this.IsNull(this.tabledtSplit.assetcode1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetcode1Null() {
                this[this.tabledtSplit.assetcode1Column] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtDisposalDetailRow : global::System.Data.DataRow {
            private dtDisposalDetailDataTable tabledtDisposalDetail;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtDisposalDetailRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtDisposalDetail = ((dtDisposalDetailDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDisposalDetail.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtDisposalDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDisposalDetail.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtDisposalDetail.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtDisposalDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDisposalDetail.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime disposaldate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtDisposalDetail.disposaldateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'disposaldate\' in table \'dtDisposalDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDisposalDetail.disposaldateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double disposalvalue {
                get {
                    try {
                        return ((double)(this[this.tabledtDisposalDetail.disposalvalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'disposalvalue\' in table \'dtDisposalDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDisposalDetail.disposalvalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string partyname {
                get {
                    try {
                        return ((string)(this[this.tabledtDisposalDetail.partynameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'partyname\' in table \'dtDisposalDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDisposalDetail.partynameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool issale {
                get {
                    try {
                        return ((bool)(this[this.tabledtDisposalDetail.issaleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'issale\' in table \'dtDisposalDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDisposalDetail.issaleColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtDisposalDetail.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtDisposalDetail.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtDisposalDetail.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtDisposalDetail.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdisposaldateNull() {
                return this.IsNull(this.tabledtDisposalDetail.disposaldateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdisposaldateNull() {
                this[this.tabledtDisposalDetail.disposaldateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdisposalvalueNull() {
                return this.IsNull(this.tabledtDisposalDetail.disposalvalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdisposalvalueNull() {
                this[this.tabledtDisposalDetail.disposalvalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspartynameNull() {
                return this.IsNull(this.tabledtDisposalDetail.partynameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpartynameNull() {
                this[this.tabledtDisposalDetail.partynameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsissaleNull() {
                return this.IsNull(this.tabledtDisposalDetail.issaleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetissaleNull() {
                this[this.tabledtDisposalDetail.issaleColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtAdditionDetailRow : global::System.Data.DataRow {
            private dtAdditionDetailDataTable tabledtAdditionDetail;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtAdditionDetailRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtAdditionDetail = ((dtAdditionDetailDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtAdditionDetail.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtAdditionDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAdditionDetail.assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtAdditionDetail.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtAdditionDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAdditionDetail.purchasedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtAdditionDetail.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtAdditionDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAdditionDetail.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetail_pid {
                get {
                    try {
                        return ((string)(this[this.tabledtAdditionDetail.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtAdditionDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAdditionDetail.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int parentid {
                get {
                    try {
                        return ((int)(this[this.tabledtAdditionDetail.parentidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'parentid\' in table \'dtAdditionDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAdditionDetail.parentidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtAdditionDetail.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtAdditionDetail\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtAdditionDetail.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtAdditionDetail.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtAdditionDetail.assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtAdditionDetail.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtAdditionDetail.purchasedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtAdditionDetail.costColumn);
            }
        }
    }
}

#pragma warning restore 1591
