#pragma warning disable 1591

public partial class dsReports : global::System.Data.DataSet {
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtSchedulePreviousRow : global::System.Data.DataRow {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrevCostAtEnd {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevCostAtEndColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'PrevCostAtEnd\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevCostAtEndColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrevDepAtEnd {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevDepAtEndColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'PrevDepAtEnd\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevDepAtEndColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrevNetOpen {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevNetOpenColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'PrevNetOpen\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevNetOpenColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double PrevNetClose {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevNetCloseColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'PrevNetClose\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevNetCloseColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Previmpatstart {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevimpatstartColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'Previmpatstart\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevimpatstartColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Previmpforperiod {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevimpforperiodColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'Previmpforperiod\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevimpforperiodColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Previmpatend {
            get {
                try {
                    return ((double)(this[this.tabledtSchedulePrevious.PrevimpatendColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'Previmpatend\' in table \'dtSchedulePrevious\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSchedulePrevious.PrevimpatendColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevCostAtStartNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevCostAtStartColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevCostAtStartNull() {
            this[this.tabledtSchedulePrevious.PrevCostAtStartColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevAdditionalCostNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevAdditionalCostColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevAdditionalCostNull() {
            this[this.tabledtSchedulePrevious.PrevAdditionalCostColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevCostAdjustNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevCostAdjustColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevCostAdjustNull() {
            this[this.tabledtSchedulePrevious.PrevCostAdjustColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevDepAtStartNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevDepAtStartColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevDepAtStartNull() {
            this[this.tabledtSchedulePrevious.PrevDepAtStartColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevDepForPeriodNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevDepForPeriodColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevDepForPeriodNull() {
            this[this.tabledtSchedulePrevious.PrevDepForPeriodColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevDepAdjustNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevDepAdjustColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevDepAdjustNull() {
            this[this.tabledtSchedulePrevious.PrevDepAdjustColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevCostAtEndNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevCostAtEndColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevCostAtEndNull() {
            this[this.tabledtSchedulePrevious.PrevCostAtEndColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevDepAtEndNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevDepAtEndColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevDepAtEndNull() {
            this[this.tabledtSchedulePrevious.PrevDepAtEndColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevNetOpenNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevNetOpenColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevNetOpenNull() {
            this[this.tabledtSchedulePrevious.PrevNetOpenColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevNetCloseNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevNetCloseColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevNetCloseNull() {
            this[this.tabledtSchedulePrevious.PrevNetCloseColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevimpatstartNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevimpatstartColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevimpatstartNull() {
            this[this.tabledtSchedulePrevious.PrevimpatstartColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevimpforperiodNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevimpforperiodColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevimpforperiodNull() {
            this[this.tabledtSchedulePrevious.PrevimpforperiodColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsPrevimpatendNull() {
            return this.IsNull(this.tabledtSchedulePrevious.PrevimpatendColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetPrevimpatendNull() {
            this[this.tabledtSchedulePrevious.PrevimpatendColumn] = global::System.Convert.DBNull;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtPLRow : global::System.Data.DataRow {

        private dtPLDataTable tabledtPL;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtPLRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtPL = ((dtPLDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdetail_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetdetail_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int asset_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.asset_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'asset_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.asset_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetdescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcategoryname {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetcategorynameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcategoryname\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetcategorynameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetcategory_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.assetcategory_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcategory_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetcategory_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdetaildescription {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetdetaildescriptionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetdetaildescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string subperiod {
            get {
                try {
                    return ((string)(this[this.tabledtPL.subperiodColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'subperiod\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.subperiodColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double actopn {
            get {
                try {
                    return ((double)(this[this.tabledtPL.actopnColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'actopn\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.actopnColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double totaldep {
            get {
                try {
                    return ((double)(this[this.tabledtPL.totaldepColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'totaldep\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.totaldepColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double actualval {
            get {
                try {
                    return ((double)(this[this.tabledtPL.actualvalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'actualval\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.actualvalColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double pl {
            get {
                try {
                    return ((double)(this[this.tabledtPL.plColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'pl\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.plColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int rcm_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.rcm_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'rcm_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.rcm_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string rcmtype {
            get {
                try {
                    return ((string)(this[this.tabledtPL.rcmtypeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'rcmtype\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.rcmtypeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime dateofchange {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtPL.dateofchangeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'dateofchange\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.dateofchangeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime dateofeffect {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtPL.dateofeffectColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'dateofeffect\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.dateofeffectColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int rcd_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.rcd_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'rcd_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.rcd_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int entityid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.entityidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'entityid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.entityidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int oldcategory_fid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.oldcategory_fidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'oldcategory_fid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.oldcategory_fidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int newcategory_fid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.newcategory_fidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'newcategory_fid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.newcategory_fidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string oldcategory {
            get {
                try {
                    return ((string)(this[this.tabledtPL.oldcategoryColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'oldcategory\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.oldcategoryColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string newcategory {
            get {
                try {
                    return ((string)(this[this.tabledtPL.newcategoryColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'newcategory\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.newcategoryColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string olddepmethod {
            get {
                try {
                    return ((string)(this[this.tabledtPL.olddepmethodColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'olddepmethod\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.olddepmethodColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string newdepmethod {
            get {
                try {
                    return ((string)(this[this.tabledtPL.newdepmethodColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'newdepmethod\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.newdepmethodColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double oldrate {
            get {
                try {
                    return ((double)(this[this.tabledtPL.oldrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'oldrate\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.oldrateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double newrate {
            get {
                try {
                    return ((double)(this[this.tabledtPL.newrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'newrate\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.newrateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double costaddition {
            get {
                try {
                    return ((double)(this[this.tabledtPL.costadditionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'costaddition\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.costadditionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double openingbal {
            get {
                try {
                    return ((double)(this[this.tabledtPL.openingbalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'openingbal\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.openingbalColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double closingbal {
            get {
                try {
                    return ((double)(this[this.tabledtPL.closingbalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'closingbal\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.closingbalColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double olddepreciation {
            get {
                try {
                    return ((double)(this[this.tabledtPL.olddepreciationColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'olddepreciation\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.olddepreciationColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double newdepreciation {
            get {
                try {
                    return ((double)(this[this.tabledtPL.newdepreciationColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'newdepreciation\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.newdepreciationColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetsale_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.assetsale_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsale_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetsale_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetsaledate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtPL.assetsaledateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsaledate\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetsaledateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int party_fid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.party_fidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'party_fid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.party_fidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string partyname {
            get {
                try {
                    return ((string)(this[this.tabledtPL.partynameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'partyname\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.partynameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetsaleremarks {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetsaleremarksColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsaleremarks\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetsaleremarksColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double assetsalevalue {
            get {
                try {
                    return ((double)(this[this.tabledtPL.assetsalevalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsalevalue\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetsalevalueColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdiscard_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.assetdiscard_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdiscard_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetdiscard_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetdiscarddate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtPL.assetdiscarddateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdiscarddate\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetdiscarddateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdiscardremarks {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetdiscardremarksColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdiscardremarks\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetdiscardremarksColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double discardvalue {
            get {
                try {
                    return ((double)(this[this.tabledtPL.discardvalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'discardvalue\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.discardvalueColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetmarketvaluation_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.assetmarketvaluation_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetmarketvaluation_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetmarketvaluation_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetmarketvaluationdate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtPL.assetmarketvaluationdateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetmarketvaluationdate\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetmarketvaluationdateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetmarketvaluationremarks {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetmarketvaluationremarksColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetmarketvaluationremarks\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetmarketvaluationremarksColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetmarketvaluationdoneby {
            get {
                try {
                    return ((string)(this[this.tabledtPL.assetmarketvaluationdonebyColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetmarketvaluationdoneby\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.assetmarketvaluationdonebyColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double marketvalue {
            get {
                try {
                    return ((double)(this[this.tabledtPL.marketvalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'marketvalue\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.marketvalueColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double impvalue {
            get {
                try {
                    return ((double)(this[this.tabledtPL.impvalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'impvalue\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.impvalueColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int imp_pid {
            get {
                try {
                    return ((int)(this[this.tabledtPL.imp_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'imp_pid\' in table \'dtPL\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtPL.imp_pidColumn] = value;
            }
        }
    }
}

#pragma warning restore 1591
