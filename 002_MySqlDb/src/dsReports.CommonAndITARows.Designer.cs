#pragma warning disable 1591

/// <summary>
///Represents a strongly typed in-memory cache of data.
///</summary>
public partial class dsReports : global::System.Data.DataSet {
    public partial class dtCommonRow : global::System.Data.DataRow {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool showdetails {
            get {
                try {
                    return ((bool)(this[this.tabledtCommon.showdetailsColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'showdetails\' in table \'dtCommon\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtCommon.showdetailsColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public byte[] companylogo {
            get {
                try {
                    return ((byte[])(this[this.tabledtCommon.companylogoColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'companylogo\' in table \'dtCommon\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtCommon.companylogoColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string filtertext {
            get {
                try {
                    return ((string)(this[this.tabledtCommon.filtertextColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'filtertext\' in table \'dtCommon\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtCommon.filtertextColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string companyaddress {
            get {
                try {
                    return ((string)(this[this.tabledtCommon.companyaddressColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'companyaddress\' in table \'dtCommon\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtCommon.companyaddressColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscompanynameNull() {
            return this.IsNull(this.tabledtCommon.companynameColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcompanynameNull() {
            this[this.tabledtCommon.companynameColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsreportnameNull() {
            return this.IsNull(this.tabledtCommon.reportnameColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetreportnameNull() {
            this[this.tabledtCommon.reportnameColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdatefromNull() {
            return this.IsNull(this.tabledtCommon.datefromColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdatefromNull() {
            this[this.tabledtCommon.datefromColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdatetoNull() {
            return this.IsNull(this.tabledtCommon.datetoColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdatetoNull() {
            this[this.tabledtCommon.datetoColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamountinwordsNull() {
            return this.IsNull(this.tabledtCommon.amountinwordsColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamountinwordsNull() {
            this[this.tabledtCommon.amountinwordsColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamountNull() {
            return this.IsNull(this.tabledtCommon.amountColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamountNull() {
            this[this.tabledtCommon.amountColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsperiodnameNull() {
            return this.IsNull(this.tabledtCommon.periodnameColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetperiodnameNull() {
            this[this.tabledtCommon.periodnameColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsbooknameNull() {
            return this.IsNull(this.tabledtCommon.booknameColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetbooknameNull() {
            this[this.tabledtCommon.booknameColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsgroupbyNull() {
            return this.IsNull(this.tabledtCommon.groupbyColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetgroupbyNull() {
            this[this.tabledtCommon.groupbyColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isgroupby2Null() {
            return this.IsNull(this.tabledtCommon.groupby2Column);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setgroupby2Null() {
            this[this.tabledtCommon.groupby2Column] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsreporttypeNull() {
            return this.IsNull(this.tabledtCommon.reporttypeColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetreporttypeNull() {
            this[this.tabledtCommon.reporttypeColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsgrouplevelNull() {
            return this.IsNull(this.tabledtCommon.grouplevelColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetgrouplevelNull() {
            this[this.tabledtCommon.grouplevelColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsreportcommentsNull() {
            return this.IsNull(this.tabledtCommon.reportcommentsColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetreportcommentsNull() {
            this[this.tabledtCommon.reportcommentsColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscompanyperiodtypeNull() {
            return this.IsNull(this.tabledtCommon.companyperiodtypeColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcompanyperiodtypeNull() {
            this[this.tabledtCommon.companyperiodtypeColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdepreciationindetailNull() {
            return this.IsNull(this.tabledtCommon.depreciationindetailColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdepreciationindetailNull() {
            this[this.tabledtCommon.depreciationindetailColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsshowdetailsNull() {
            return this.IsNull(this.tabledtCommon.showdetailsColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetshowdetailsNull() {
            this[this.tabledtCommon.showdetailsColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscompanylogoNull() {
            return this.IsNull(this.tabledtCommon.companylogoColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcompanylogoNull() {
            this[this.tabledtCommon.companylogoColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsfiltertextNull() {
            return this.IsNull(this.tabledtCommon.filtertextColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetfiltertextNull() {
            this[this.tabledtCommon.filtertextColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscompanyaddressNull() {
            return this.IsNull(this.tabledtCommon.companyaddressColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcompanyaddressNull() {
            this[this.tabledtCommon.companyaddressColumn] = global::System.Convert.DBNull;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class dtITARow : global::System.Data.DataRow {
        private dtITADataTable tabledtITA;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtITARow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtITA = ((dtITADataTable)(this.Table));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string headblockname {
            get {
                try {
                    return ((string)(this[this.tabledtITA.headblocknameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.headblocknameColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string blockname {
            get {
                try {
                    return ((string)(this[this.tabledtITA.blocknameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.blocknameColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double deprate {
            get {
                try {
                    return ((double)(this[this.tabledtITA.deprateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.deprateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double opwdv {
            get {
                try {
                    return ((double)(this[this.tabledtITA.opwdvColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'opwdv\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.opwdvColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockcostaddition180more {
            get {
                try {
                    return ((double)(this[this.tabledtITA.blockcostaddition180moreColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockcostaddition180more\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.blockcostaddition180moreColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockcostaddition180less {
            get {
                try {
                    return ((double)(this[this.tabledtITA.blockcostaddition180lessColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockcostaddition180less\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.blockcostaddition180lessColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blocksaleoutof180more {
            get {
                try {
                    return ((double)(this[this.tabledtITA.blocksaleoutof180moreColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blocksaleoutof180more\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.blocksaleoutof180moreColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blocksaleoutof180less {
            get {
                try {
                    return ((double)(this[this.tabledtITA.blocksaleoutof180lessColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blocksaleoutof180less\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.blocksaleoutof180lessColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double depreciationfullrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA.depreciationfullrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'depreciationfullrate\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.depreciationfullrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double depreciationhalfrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA.depreciationhalfrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'depreciationhalfrate\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.depreciationhalfrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double addldepreciationfullrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA.addldepreciationfullrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'addldepreciationfullrate\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.addldepreciationfullrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double addldepreciationhalfrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA.addldepreciationhalfrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'addldepreciationhalfrate\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.addldepreciationhalfrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockclosingbal {
            get {
                try {
                    return ((double)(this[this.tabledtITA.blockclosingbalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockclosingbal\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.blockclosingbalColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double capital {
            get {
                try {
                    return ((double)(this[this.tabledtITA.capitalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'capital\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.capitalColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int block_pid {
            get {
                try {
                    return ((int)(this[this.tabledtITA.block_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.block_pidColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int headblock_pid {
            get {
                try {
                    return ((int)(this[this.tabledtITA.headblock_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headblock_pid\' in table \'dtITA\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA.headblock_pidColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsheadblocknameNull() {
            return this.IsNull(this.tabledtITA.headblocknameColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetheadblocknameNull() {
            this[this.tabledtITA.headblocknameColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsblocknameNull() {
            return this.IsNull(this.tabledtITA.blocknameColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetblocknameNull() {
            this[this.tabledtITA.blocknameColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdeprateNull() {
            return this.IsNull(this.tabledtITA.deprateColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdeprateNull() {
            this[this.tabledtITA.deprateColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsopwdvNull() {
            return this.IsNull(this.tabledtITA.opwdvColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetopwdvNull() {
            this[this.tabledtITA.opwdvColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isblockcostaddition180moreNull() {
            return this.IsNull(this.tabledtITA.blockcostaddition180moreColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setblockcostaddition180moreNull() 
        {
            this[this.tabledtITA.blockcostaddition180moreColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isblockcostaddition180lessNull() {
            return this.IsNull(this.tabledtITA.blockcostaddition180lessColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setblockcostaddition180lessNull() {
            this[this.tabledtITA.blockcostaddition180lessColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isblocksaleoutof180moreNull() {
            return this.IsNull(this.tabledtITA.blocksaleoutof180moreColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setblocksaleoutof180moreNull() {
            this[this.tabledtITA.blocksaleoutof180moreColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isblocksaleoutof180lessNull() {
            return this.IsNull(this.tabledtITA.blocksaleoutof180lessColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setblocksaleoutof180lessNull() {
            this[this.tabledtITA.blocksaleoutof180lessColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdepreciationfullrateNull() {
            return this.IsNull(this.tabledtITA.depreciationfullrateColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdepreciationfullrateNull() {
            this[this.tabledtITA.depreciationfullrateColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdepreciationhalfrateNull() {
            return this.IsNull(this.tabledtITA.depreciationhalfrateColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdepreciationhalfrateNull() {
            this[this.tabledtITA.depreciationhalfrateColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsaddldepreciationfullrateNull() {
            return this.IsNull(this.tabledtITA.addldepreciationfullrateColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetaddldepreciationfullrateNull() {
            this[this.tabledtITA.addldepreciationfullrateColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsaddldepreciationhalfrateNull() {
            return this.IsNull(this.tabledtITA.addldepreciationhalfrateColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetaddldepreciationhalfrateNull() {
            this[this.tabledtITA.addldepreciationhalfrateColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsblockclosingbalNull() {
            return this.IsNull(this.tabledtITA.blockclosingbalColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetblockclosingbalNull() {
            this[this.tabledtITA.blockclosingbalColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscapitalNull() {
            return this.IsNull(this.tabledtITA.capitalColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcapitalNull() {
            this[this.tabledtITA.capitalColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isblock_pidNull() {
            return this.IsNull(this.tabledtITA.block_pidColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setblock_pidNull() {
            this[this.tabledtITA.block_pidColumn] = global::System.Convert.DBNull;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isheadblock_pidNull() {
            return this.IsNull(this.tabledtITA.headblock_pidColumn);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setheadblock_pidNull() {
            this[this.tabledtITA.headblock_pidColumn] = global::System.Convert.DBNull;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtITA_ITR6Row : global::System.Data.DataRow {
        private dtITA_ITR6DataTable tabledtITA_ITR6;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtITA_ITR6Row(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtITA_ITR6 = ((dtITA_ITR6DataTable)(this.Table));
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string headblockname {
            get {
                try {
                    return ((string)(this[this.tabledtITA_ITR6.headblocknameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.headblocknameColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string blockname {
            get {
                try {
                    return ((string)(this[this.tabledtITA_ITR6.blocknameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blocknameColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string deprate {
            get {
                try {
                    return ((string)(this[this.tabledtITA_ITR6.deprateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.deprateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double opwdv {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.opwdvColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'opwdv\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.opwdvColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockcostaddition180more {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.blockcostaddition180moreColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockcostaddition180more\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blockcostaddition180moreColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockcostaddition180less {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.blockcostaddition180lessColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockcostaddition180less\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blockcostaddition180lessColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blocksaleoutof180more {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.blocksaleoutof180moreColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blocksaleoutof180more\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blocksaleoutof180moreColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blocksaleoutof180less {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.blocksaleoutof180lessColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blocksaleoutof180less\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blocksaleoutof180lessColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double depreciationfullrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.depreciationfullrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'depreciationfullrate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.depreciationfullrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double depreciationhalfrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.depreciationhalfrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'depreciationhalfrate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.depreciationhalfrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double addldepreciationfullrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.addldepreciationfullrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'addldepreciationfullrate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.addldepreciationfullrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double addldepreciationhalfrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.addldepreciationhalfrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'addldepreciationhalfrate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.addldepreciationhalfrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockforfullrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.blockforfullrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockforfullrate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blockforfullrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double blockforhalfrate {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.blockforhalfrateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'blockforhalfrate\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.blockforhalfrateColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double capital {
            get {
                try {
                    return ((double)(this[this.tabledtITA_ITR6.capitalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'capital\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.capitalColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string expenditure {
            get {
                try {
                    return ((string)(this[this.tabledtITA_ITR6.expenditureColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'expenditure\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.expenditureColumn] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int block_pid {
            get {
                try {
                    return ((int)(this[this.tabledtITA_ITR6.block_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtITA_ITR6\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtITA_ITR6.block_pidColumn] = value;
            }
        }
    }
}

#pragma warning restore 1591
