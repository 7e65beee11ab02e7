namespace DS
{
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
            public bool IsDaysSinceLastVerificationNull() {
                return this.IsNull(this.tabledtRegister.DaysSinceLastVerificationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDaysSinceLastVerificationNull() {
                this[this.tabledtRegister.DaysSinceLastVerificationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcostbreakupdetailsNull() {
                return this.IsNull(this.tabledtRegister.assetcostbreakupdetailsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcostbreakupdetailsNull() {
                this[this.tabledtRegister.assetcostbreakupdetailsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcostbreakupamountNull() {
                return this.IsNull(this.tabledtRegister.assetcostbreakupamountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcostbreakupamountNull() {
                this[this.tabledtRegister.assetcostbreakupamountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Iscostbreakup_pidNull() {
                return this.IsNull(this.tabledtRegister.costbreakup_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setcostbreakup_pidNull() {
                this[this.tabledtRegister.costbreakup_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmanufacturernameNull() {
                return this.IsNull(this.tabledtRegister.manufacturernameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmanufacturernameNull() {
                this[this.tabledtRegister.manufacturernameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmanufacturingdateNull() {
                return this.IsNull(this.tabledtRegister.manufacturingdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmanufacturingdateNull() {
                this[this.tabledtRegister.manufacturingdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepadjNull() {
                return this.IsNull(this.tabledtRegister.depadjColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepadjNull() {
                this[this.tabledtRegister.depadjColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepdoubleNull() {
                return this.IsNull(this.tabledtRegister.depdoubleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepdoubleNull() {
                this[this.tabledtRegister.depdoubleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeptripleNull() {
                return this.IsNull(this.tabledtRegister.deptripleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeptripleNull() {
                this[this.tabledtRegister.deptripleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepaddlNull() {
                return this.IsNull(this.tabledtRegister.depaddlColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepaddlNull() {
                this[this.tabledtRegister.depaddlColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook_fidNull() {
                return this.IsNull(this.tabledtRegister.book_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook_fidNull() {
                this[this.tabledtRegister.book_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstransdateNull() {
                return this.IsNull(this.tabledtRegister.transdateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettransdateNull() {
                this[this.tabledtRegister.transdateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdebitNull() {
                return this.IsNull(this.tabledtRegister.debitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdebitNull() {
                this[this.tabledtRegister.debitColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscreditNull() {
                return this.IsNull(this.tabledtRegister.creditColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcreditNull() {
                this[this.tabledtRegister.creditColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsvendornameNull() {
                return this.IsNull(this.tabledtRegister.vendornameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetvendornameNull() {
                this[this.tabledtRegister.vendornameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsexpirydateNull() {
                return this.IsNull(this.tabledtRegister.expirydateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetexpirydateNull() {
                this[this.tabledtRegister.expirydateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWDVasatNull() {
                return this.IsNull(this.tabledtRegister.WDVasatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWDVasatNull() {
                this[this.tabledtRegister.WDVasatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook3costNull() {
                return this.IsNull(this.tabledtRegister.book3costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook3costNull() {
                this[this.tabledtRegister.book3costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook3accdepNull() {
                return this.IsNull(this.tabledtRegister.book3accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook3accdepNull() {
                this[this.tabledtRegister.book3accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook3usedateNull() {
                return this.IsNull(this.tabledtRegister.book3usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook3usedateNull() {
                this[this.tabledtRegister.book3usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook4costNull() {
                return this.IsNull(this.tabledtRegister.book4costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook4costNull() {
                this[this.tabledtRegister.book4costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook4accdepNull() {
                return this.IsNull(this.tabledtRegister.book4accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook4accdepNull() {
                this[this.tabledtRegister.book4accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook4usedateNull() {
                return this.IsNull(this.tabledtRegister.book4usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook4usedateNull() {
                this[this.tabledtRegister.book4usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook3nameNull() {
                return this.IsNull(this.tabledtRegister.book3nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook3nameNull() {
                this[this.tabledtRegister.book3nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook4nameNull() {
                return this.IsNull(this.tabledtRegister.book4nameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook4nameNull() {
                this[this.tabledtRegister.book4nameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook3inuseNull() {
                return this.IsNull(this.tabledtRegister.book3inuseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook3inuseNull() {
                this[this.tabledtRegister.book3inuseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isbook4inuseNull() {
                return this.IsNull(this.tabledtRegister.book4inuseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setbook4inuseNull() {
                this[this.tabledtRegister.book4inuseColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsestimatedlifeNull() {
                return this.IsNull(this.tabledtRegister.estimatedlifeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetestimatedlifeNull() {
                this[this.tabledtRegister.estimatedlifeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsbreakuptypeNull() {
                return this.IsNull(this.tabledtRegister.breakuptypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetbreakuptypeNull() {
                this[this.tabledtRegister.breakuptypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetgroup_pidNull() {
                return this.IsNull(this.tabledtRegister.assetgroup_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetgroup_pidNull() {
                this[this.tabledtRegister.assetgroup_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetgroupnameNull() {
                return this.IsNull(this.tabledtRegister.assetgroupnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetgroupnameNull() {
                this[this.tabledtRegister.assetgroupnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsserialnoNull() {
                return this.IsNull(this.tabledtRegister.serialnoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetserialnoNull() {
                this[this.tabledtRegister.serialnoColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtDepComparisonFromRow : global::System.Data.DataRow {
            
            private dtDepComparisonFromDataTable tabledtDepComparisonFrom;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtDepComparisonFromRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtDepComparisonFrom = ((dtDepComparisonFromDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double from_deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonFrom.from_deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_deprate\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_deprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string from_depmethod {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonFrom.from_depmethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_depmethod\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_depmethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string from_assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonFrom.from_assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_assetcode\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string from_assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonFrom.from_assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_assetdetaildescription\' in table \'dtDepComparisonFrom\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int from_assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDepComparisonFrom.from_assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_assetdetail_pid\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string from_locationname {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonFrom.from_locationnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_locationname\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_locationnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int from_quantity {
                get {
                    try {
                        return ((int)(this[this.tabledtDepComparisonFrom.from_quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_quantity\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime from_dateofcapitalisation {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtDepComparisonFrom.from_dateofcapitalisationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_dateofcapitalisation\' in table \'dtDepComparisonFrom\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_dateofcapitalisationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double from_DepAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonFrom.from_DepAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_DepAtStart\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_DepAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double from_DepForPeriod {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonFrom.from_DepForPeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_DepForPeriod\' in table \'dtDepComparisonFrom\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_DepForPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double from_CostAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonFrom.from_CostAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_CostAtStart\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_CostAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double from_useddays {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonFrom.from_useddaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_useddays\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_useddaysColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double from_WDVason {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonFrom.from_WDVasonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_WDVason\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_WDVasonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string from_pfrom {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonFrom.from_pfromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'from_pfrom\' in table \'dtDepComparisonFrom\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonFrom.from_pfromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_deprateNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_deprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_deprateNull() {
                this[this.tabledtDepComparisonFrom.from_deprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_depmethodNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_depmethodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_depmethodNull() {
                this[this.tabledtDepComparisonFrom.from_depmethodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_assetcodeNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_assetcodeNull() {
                this[this.tabledtDepComparisonFrom.from_assetcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_assetdetaildescriptionNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_assetdetaildescriptionNull() {
                this[this.tabledtDepComparisonFrom.from_assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_assetdetail_pidNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_assetdetail_pidNull() {
                this[this.tabledtDepComparisonFrom.from_assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_locationnameNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_locationnameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_locationnameNull() {
                this[this.tabledtDepComparisonFrom.from_locationnameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_quantityNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_quantityNull() {
                this[this.tabledtDepComparisonFrom.from_quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_dateofcapitalisationNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_dateofcapitalisationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_dateofcapitalisationNull() {
                this[this.tabledtDepComparisonFrom.from_dateofcapitalisationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_DepAtStartNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_DepAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_DepAtStartNull() {
                this[this.tabledtDepComparisonFrom.from_DepAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_DepForPeriodNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_DepForPeriodColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_DepForPeriodNull() {
                this[this.tabledtDepComparisonFrom.from_DepForPeriodColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_CostAtStartNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_CostAtStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_CostAtStartNull() {
                this[this.tabledtDepComparisonFrom.from_CostAtStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_useddaysNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_useddaysColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_useddaysNull() {
                this[this.tabledtDepComparisonFrom.from_useddaysColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_WDVasonNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_WDVasonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_WDVasonNull() {
                this[this.tabledtDepComparisonFrom.from_WDVasonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isfrom_pfromNull() {
                return this.IsNull(this.tabledtDepComparisonFrom.from_pfromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setfrom_pfromNull() {
                this[this.tabledtDepComparisonFrom.from_pfromColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtDepComparisonToRow : global::System.Data.DataRow {
            
            private dtDepComparisonToDataTable tabledtDepComparisonTo;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtDepComparisonToRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtDepComparisonTo = ((dtDepComparisonToDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double to_deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonTo.to_deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_deprate\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_deprateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string to_depmethod {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonTo.to_depmethodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_depmethod\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_depmethodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string to_assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonTo.to_assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_assetcode\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_assetcodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string to_assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonTo.to_assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_assetdetaildescription\' in table \'dtDepComparisonTo\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int to_assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDepComparisonTo.to_assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_assetdetail_pid\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string to_locationname {
                get {
                    try {
                        return ((string)(this[this.tabledtDepComparisonTo.to_locationnameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_locationname\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_locationnameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int to_quantity {
                get {
                    try {
                        return ((int)(this[this.tabledtDepComparisonTo.to_quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_quantity\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime to_dateofcapitalisation {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtDepComparisonTo.to_dateofcapitalisationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_dateofcapitalisation\' in table \'dtDepComparisonTo\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_dateofcapitalisationColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double to_DepAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonTo.to_DepAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_DepAtStart\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_DepAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double to_DepForPeriod {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonTo.to_DepForPeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_DepForPeriod\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_DepForPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double to_CostAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonTo.to_CostAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_CostAtStart\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepComparisonTo.to_CostAtStartColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
