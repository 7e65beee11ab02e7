#pragma warning disable 1591

namespace FAMS_deploy {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dt3CDRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int asset_fid {
                get {
                    try {
                        return ((int)(this[this.tabledt3CD.asset_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'asset_fid\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.asset_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledt3CD.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.assetcodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string barcode
            {
                get
                {
                    try
                    {
                        return ((string)(this[this.tabledt3CD.barcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'barcode\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledt3CD.barcodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledt3CD.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.assetdetaildescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledt3CD.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.purchasedateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cenvat
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tabledt3CD.cenvatColumn]));
                    }
                    catch (global::System.InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'cenvat\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tabledt3CD.cenvatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double forexloss {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.forexlossColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'forexloss\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.forexlossColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double quantity {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.quantityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.quantityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int measurementunit_fid {
                get {
                    try {
                        return ((int)(this[this.tabledt3CD.measurementunit_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'measurementunit_fid\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.measurementunit_fidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.costColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double accdep {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.accdepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'accdep\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.accdepColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledt3CD.usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.usedateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double costadd {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.costaddColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'costadd\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.costaddColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double sold {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.soldColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'sold\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.soldColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int morethan180 {
                get {
                    try {
                        return ((int)(this[this.tabledt3CD.morethan180Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'morethan180\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.morethan180Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double totalAdditions {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.totalAdditionsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalAdditions\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.totalAdditionsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double totalCost {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.totalCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalCost\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.totalCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double totalCenvat {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.totalCenvatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalCenvat\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.totalCenvatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double totalForex {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.totalForexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalForex\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.totalForexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double totalSales {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.totalSalesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalSales\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.totalSalesColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double totalAddAmount {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.totalAddAmountColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'totalAddAmount\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.totalAddAmountColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double assetsalevalue {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.assetsalevalueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsalevalue\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.assetsalevalueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime assetsaledate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledt3CD.assetsaledateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetsaledate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.assetsaledateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledt3CD.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.assetdetail_pidColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_pidNull() {
                return this.IsNull(this.tabledt3CD.block_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_pidNull() {
                this[this.tabledt3CD.block_pidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblocknameNull() {
                return this.IsNull(this.tabledt3CD.blocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblocknameNull() {
                this[this.tabledt3CD.blocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadblock_fidNull() {
                return this.IsNull(this.tabledt3CD.headblock_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadblock_fidNull() {
                this[this.tabledt3CD.headblock_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadblocknameNull() {
                return this.IsNull(this.tabledt3CD.headblocknameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadblocknameNull() {
                this[this.tabledt3CD.headblocknameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isdepmethod_fidNull() {
                return this.IsNull(this.tabledt3CD.depmethod_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setdepmethod_fidNull() {
                this[this.tabledt3CD.depmethod_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeprateNull() {
                return this.IsNull(this.tabledt3CD.deprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeprateNull() {
                this[this.tabledt3CD.deprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaddldeprateNull() {
                return this.IsNull(this.tabledt3CD.addldeprateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaddldeprateNull() {
                this[this.tabledt3CD.addldeprateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsopwdvNull() {
                return this.IsNull(this.tabledt3CD.opwdvColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetopwdvNull() {
                this[this.tabledt3CD.opwdvColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdescriptionNull() {
                return this.IsNull(this.tabledt3CD.assetdescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdescriptionNull() {
                this[this.tabledt3CD.assetdescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblockopeningbalNull() {
                return this.IsNull(this.tabledt3CD.blockopeningbalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblockopeningbalNull() {
                this[this.tabledt3CD.blockopeningbalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblockcostaddition180moreNull() {
                return this.IsNull(this.tabledt3CD.blockcostaddition180moreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblockcostaddition180moreNull() {
                this[this.tabledt3CD.blockcostaddition180moreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblocksaleoutof180moreNull() {
                return this.IsNull(this.tabledt3CD.blocksaleoutof180moreColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblocksaleoutof180moreNull() {
                this[this.tabledt3CD.blocksaleoutof180moreColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblockforfullrateNull() {
                return this.IsNull(this.tabledt3CD.blockforfullrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblockforfullrateNull() {
                this[this.tabledt3CD.blockforfullrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblockcostaddition180lessNull() {
                return this.IsNull(this.tabledt3CD.blockcostaddition180lessColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblockcostaddition180lessNull() {
                this[this.tabledt3CD.blockcostaddition180lessColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblocksaleoutof180lessNull() {
                return this.IsNull(this.tabledt3CD.blocksaleoutof180lessColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblocksaleoutof180lessNull() {
                this[this.tabledt3CD.blocksaleoutof180lessColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblockforhalfrateNull() {
                return this.IsNull(this.tabledt3CD.blockforhalfrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblockforhalfrateNull() {
                this[this.tabledt3CD.blockforhalfrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepreciationfullrateNull() {
                return this.IsNull(this.tabledt3CD.depreciationfullrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepreciationfullrateNull() {
                this[this.tabledt3CD.depreciationfullrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepreciationhalfrateNull() {
                return this.IsNull(this.tabledt3CD.depreciationhalfrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepreciationhalfrateNull() {
                this[this.tabledt3CD.depreciationhalfrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaddldepreciationfullrateNull() {
                return this.IsNull(this.tabledt3CD.addldepreciationfullrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaddldepreciationfullrateNull() {
                this[this.tabledt3CD.addldepreciationfullrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaddldepreciationhalfrateNull() {
                return this.IsNull(this.tabledt3CD.addldepreciationhalfrateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaddldepreciationhalfrateNull() {
                this[this.tabledt3CD.addldepreciationhalfrateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblockdepreciationNull() {
                return this.IsNull(this.tabledt3CD.blockdepreciationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblockdepreciationNull() {
                this[this.tabledt3CD.blockdepreciationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblockclosingbalNull() {
                return this.IsNull(this.tabledt3CD.blockclosingbalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblockclosingbalNull() {
                this[this.tabledt3CD.blockclosingbalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isasset_fidNull() {
                return this.IsNull(this.tabledt3CD.asset_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setasset_fidNull() {
                this[this.tabledt3CD.asset_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledt3CD.assetcodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledt3CD.assetcodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsbarcodeNull()
            {
                return this.IsNull(this.tabledt3CD.barcodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetbarcodeNull()
            {
                this[this.tabledt3CD.barcodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledt3CD.assetdetaildescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledt3CD.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledt3CD.purchasedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledt3CD.purchasedateColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenvatNull()
            {
                return this.IsNull(this.tabledt3CD.cenvatColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenvatNull()
            {
                this[this.tabledt3CD.cenvatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsforexlossNull() {
                return this.IsNull(this.tabledt3CD.forexlossColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetforexlossNull() {
                this[this.tabledt3CD.forexlossColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsquantityNull() {
                return this.IsNull(this.tabledt3CD.quantityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetquantityNull() {
                this[this.tabledt3CD.quantityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ismeasurementunit_fidNull() {
                return this.IsNull(this.tabledt3CD.measurementunit_fidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setmeasurementunit_fidNull() {
                this[this.tabledt3CD.measurementunit_fidColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledt3CD.costColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledt3CD.costColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsaccdepNull() {
                return this.IsNull(this.tabledt3CD.accdepColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetaccdepNull() {
                this[this.tabledt3CD.accdepColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledt3CD.usedateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledt3CD.usedateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostaddNull() {
                return this.IsNull(this.tabledt3CD.costaddColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostaddNull() {
                this[this.tabledt3CD.costaddColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssoldNull() {
                return this.IsNull(this.tabledt3CD.soldColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsoldNull() {
                this[this.tabledt3CD.soldColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Ismorethan180Null() {
                return this.IsNull(this.tabledt3CD.morethan180Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setmorethan180Null() {
                this[this.tabledt3CD.morethan180Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalAdditionsNull() {
                return this.IsNull(this.tabledt3CD.totalAdditionsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalAdditionsNull() {
                this[this.tabledt3CD.totalAdditionsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalCostNull() {
                return this.IsNull(this.tabledt3CD.totalCostColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalCostNull() {
                this[this.tabledt3CD.totalCostColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalCenvatNull() {
                return this.IsNull(this.tabledt3CD.totalCenvatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalCenvatNull() {
                this[this.tabledt3CD.totalCenvatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalForexNull() {
                return this.IsNull(this.tabledt3CD.totalForexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalForexNull() {
                this[this.tabledt3CD.totalForexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalSalesNull() {
                return this.IsNull(this.tabledt3CD.totalSalesColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalSalesNull() {
                this[this.tabledt3CD.totalSalesColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IstotalAddAmountNull() {
                return this.IsNull(this.tabledt3CD.totalAddAmountColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SettotalAddAmountNull() {
                this[this.tabledt3CD.totalAddAmountColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsalevalueNull() {
                return this.IsNull(this.tabledt3CD.assetsalevalueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsalevalueNull() {
                this[this.tabledt3CD.assetsalevalueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetsaledateNull() {
                return this.IsNull(this.tabledt3CD.assetsaledateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetsaledateNull() {
                this[this.tabledt3CD.assetsaledateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledt3CD.assetdetail_pidColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledt3CD.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtSchedulePreviousRow : global::System.Data.DataRow {
            
            private dtSchedulePreviousDataTable tabledtSchedulePrevious;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtSchedulePreviousRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtSchedulePrevious = ((dtSchedulePreviousDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrevCostAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedulePrevious.PrevCostAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrevCostAtStart\' in table \'dtSchedulePrevious\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabledtSchedulePrevious.PrevCostAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrevAdditionalCost {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedulePrevious.PrevAdditionalCostColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrevAdditionalCost\' in table \'dtSchedulePrevious\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tabledtSchedulePrevious.PrevAdditionalCostColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrevCostAdjust {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedulePrevious.PrevCostAdjustColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrevCostAdjust\' in table \'dtSchedulePrevious\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabledtSchedulePrevious.PrevCostAdjustColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrevDepAtStart {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedulePrevious.PrevDepAtStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrevDepAtStart\' in table \'dtSchedulePrevious\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabledtSchedulePrevious.PrevDepAtStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrevDepForPeriod {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedulePrevious.PrevDepForPeriodColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrevDepForPeriod\' in table \'dtSchedulePrevious\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tabledtSchedulePrevious.PrevDepForPeriodColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double PrevDepAdjust {
                get {
                    try {
                        return ((double)(this[this.tabledtSchedulePrevious.PrevDepAdjustColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrevDepAdjust\' in table \'dtSchedulePrevious\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tabledtSchedulePrevious.PrevDepAdjustColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
