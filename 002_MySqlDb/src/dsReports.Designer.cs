/// <summary>
///Represents a strongly typed in-memory cache of data.
///</summary>
public partial class dsReports : global::System.Data.DataSet {
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    public partial class dtDepreciationDetailBook4DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            dsReports ds = new dsReports();
            global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
            any1.Namespace = "http://www.w3.org/2001/XMLSchema";
            any1.MinOccurs = new decimal(0);
            any1.MaxOccurs = decimal.MaxValue;
            any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any1);
            global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
            any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
            any2.MinOccurs = new decimal(1);
            any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
            sequence.Items.Add(any2);
            global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
            attribute1.Name = "namespace";
            attribute1.FixedValue = ds.Namespace;
            type.Attributes.Add(attribute1);
            global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
            attribute2.Name = "tableTypeName";
            attribute2.FixedValue = "dtDepreciationDetailBook4DataTable";
            type.Attributes.Add(attribute2);
            type.Particle = sequence;
            global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
            if (xs.Contains(dsSchema.TargetNamespace)) {
                global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                try {
                    global::System.Xml.Schema.XmlSchema schema = null;
                    dsSchema.Write(s1);
                    for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                        schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                        s2.SetLength(0);
                        schema.Write(s2);
                        if ((s1.Length == s2.Length)) {
                            s1.Position = 0;
                            s2.Position = 0;
                            for (; ((s1.Position != s1.Length) 
                                        && (s1.ReadByte() == s2.ReadByte())); ) {
                                ;
                            }
                            if ((s1.Position == s1.Length)) {
                                return type;
                            }
                        }
                    }
                }
                finally {
                    if ((s1 != null)) {
                        s1.Close();
                    }
                    if ((s2 != null)) {
                        s2.Close();
                    }
                }
            }
            xs.Add(dsSchema);
            return type;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class dtSalesRow : global::System.Data.DataRow {
        
        private dtSalesDataTable tabledtSales;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtSalesRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtSales = ((dtSalesDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode {
            get {
                try {
                    return ((string)(this[this.tabledtSales.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription {
            get {
                try {
                    return ((string)(this[this.tabledtSales.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetdescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime purchasedate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtSales.purchasedateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.purchasedateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string quantity {
            get {
                try {
                    return ((string)(this[this.tabledtSales.quantityColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.quantityColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double cost {
            get {
                try {
                    return ((double)(this[this.tabledtSales.costColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.costColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double assetsalevalue {
            get {
                try {
                    return ((double)(this[this.tabledtSales.assetsalevalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsalevalue\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetsalevalueColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdetail_pid {
            get {
                try {
                    return ((int)(this[this.tabledtSales.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetdetail_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetsaledate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtSales.assetsaledateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsaledate\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetsaledateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string partyname {
            get {
                try {
                    return ((string)(this[this.tabledtSales.partynameColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'partyname\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.partynameColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetsaleremarks {
            get {
                try {
                    return ((string)(this[this.tabledtSales.assetsaleremarksColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsaleremarks\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetsaleremarksColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetsale_pid {
            get {
                try {
                    return ((int)(this[this.tabledtSales.assetsale_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetsale_pid\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetsale_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int totalsum {
            get {
                try {
                    return ((int)(this[this.tabledtSales.totalsumColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'totalsum\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.totalsumColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetcount {
            get {
                try {
                    return ((int)(this[this.tabledtSales.assetcountColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.assetcountColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string voucherno {
            get {
                try {
                    return ((string)(this[this.tabledtSales.vouchernoColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherno\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.vouchernoColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime voucherdate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtSales.voucherdateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'voucherdate\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.voucherdateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double openingbal {
            get {
                try {
                    return ((double)(this[this.tabledtSales.openingbalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'openingbal\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.openingbalColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double costaddition {
            get {
                try {
                    return ((double)(this[this.tabledtSales.costadditionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'costaddition\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.costadditionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double closingbal {
            get {
                try {
                    return ((double)(this[this.tabledtSales.closingbalColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'closingbal\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.closingbalColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double newdepreciation {
            get {
                try {
                    return ((double)(this[this.tabledtSales.newdepreciationColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'newdepreciation\' in table \'dtSales\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtSales.newdepreciationColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcodeNull() {
            return this.IsNull(this.tabledtSales.assetcodeColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcodeNull() {
            this[this.tabledtSales.assetcodeColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdescriptionNull() {
            return this.IsNull(this.tabledtSales.assetdescriptionColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdescriptionNull() {
            this[this.tabledtSales.assetdescriptionColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IspurchasedateNull() {
            return this.IsNull(this.tabledtSales.purchasedateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetpurchasedateNull() {
            this[this.tabledtSales.purchasedateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsquantityNull() {
            return this.IsNull(this.tabledtSales.quantityColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetquantityNull() {
            this[this.tabledtSales.quantityColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscostNull() {
            return this.IsNull(this.tabledtSales.costColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcostNull() {
            this[this.tabledtSales.costColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetsalevalueNull() {
            return this.IsNull(this.tabledtSales.assetsalevalueColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetsalevalueNull() {
            this[this.tabledtSales.assetsalevalueColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetdetail_pidNull() {
            return this.IsNull(this.tabledtSales.assetdetail_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetdetail_pidNull() {
            this[this.tabledtSales.assetdetail_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetsaledateNull() {
            return this.IsNull(this.tabledtSales.assetsaledateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetsaledateNull() {
            this[this.tabledtSales.assetsaledateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IspartynameNull() {
            return this.IsNull(this.tabledtSales.partynameColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetpartynameNull() {
            this[this.tabledtSales.partynameColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetsaleremarksNull() {
            return this.IsNull(this.tabledtSales.assetsaleremarksColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetsaleremarksNull() {
            this[this.tabledtSales.assetsaleremarksColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetsale_pidNull() {
            return this.IsNull(this.tabledtSales.assetsale_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetsale_pidNull() {
            this[this.tabledtSales.assetsale_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IstotalsumNull() {
            return this.IsNull(this.tabledtSales.totalsumColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SettotalsumNull() {
            this[this.tabledtSales.totalsumColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcountNull() {
            return this.IsNull(this.tabledtSales.assetcountColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcountNull() {
            this[this.tabledtSales.assetcountColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsvouchernoNull() {
            return this.IsNull(this.tabledtSales.vouchernoColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetvouchernoNull() {
            this[this.tabledtSales.vouchernoColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsvoucherdateNull() {
            return this.IsNull(this.tabledtSales.voucherdateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetvoucherdateNull() {
            this[this.tabledtSales.voucherdateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsopeningbalNull() {
            return this.IsNull(this.tabledtSales.openingbalColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetopeningbalNull() {
            this[this.tabledtSales.openingbalColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscostadditionNull() {
            return this.IsNull(this.tabledtSales.costadditionColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcostadditionNull() {
            this[this.tabledtSales.costadditionColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsclosingbalNull() {
            return this.IsNull(this.tabledtSales.closingbalColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetclosingbalNull() {
            this[this.tabledtSales.closingbalColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsnewdepreciationNull() {
            return this.IsNull(this.tabledtSales.newdepreciationColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetnewdepreciationNull() {
            this[this.tabledtSales.newdepreciationColumn] = global::System.Convert.DBNull;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class dtDiscardRow : global::System.Data.DataRow {
        
        private dtDiscardDataTable tabledtDiscard;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDiscardRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtDiscard = ((dtDiscardDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode {
            get {
                try {
                    return ((string)(this[this.tabledtDiscard.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription {
            get {
                try {
                    return ((string)(this[this.tabledtDiscard.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetdescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime purchasedate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtDiscard.purchasedateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.purchasedateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string quantity {
            get {
                try {
                    return ((string)(this[this.tabledtDiscard.quantityColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.quantityColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double cost {
            get {
                try {
                    return ((double)(this[this.tabledtDiscard.costColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.costColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetdiscarddate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtDiscard.assetdiscarddateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdiscarddate\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetdiscarddateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdetail_pid {
            get {
                try {
                    return ((int)(this[this.tabledtDiscard.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetdetail_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double discardvalue {
            get {
                try {
                    return ((double)(this[this.tabledtDiscard.discardvalueColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'discardvalue\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.discardvalueColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdiscardremarks {
            get {
                try {
                    return ((string)(this[this.tabledtDiscard.assetdiscardremarksColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdiscardremarks\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetdiscardremarksColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdiscard_pid {
            get {
                try {
                    return ((int)(this[this.tabledtDiscard.assetdiscard_pidColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdiscard_pid\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetdiscard_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetcount {
            get {
                try {
                    return ((int)(this[this.tabledtDiscard.assetcountColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.assetcountColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int totalsum {
            get {
                try {
                    return ((int)(this[this.tabledtDiscard.totalsumColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'totalsum\' in table \'dtDiscard\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtDiscard.totalsumColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcodeNull() {
            return this.IsNull(this.tabledtDiscard.assetcodeColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcodeNull() {
            this[this.tabledtDiscard.assetcodeColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdescriptionNull() {
            return this.IsNull(this.tabledtDiscard.assetdescriptionColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdescriptionNull() {
            this[this.tabledtDiscard.assetdescriptionColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IspurchasedateNull() {
            return this.IsNull(this.tabledtDiscard.purchasedateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetpurchasedateNull() {
            this[this.tabledtDiscard.purchasedateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsquantityNull() {
            return this.IsNull(this.tabledtDiscard.quantityColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetquantityNull() {
            this[this.tabledtDiscard.quantityColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscostNull() {
            return this.IsNull(this.tabledtDiscard.costColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcostNull() {
            this[this.tabledtDiscard.costColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdiscarddateNull() {
            return this.IsNull(this.tabledtDiscard.assetdiscarddateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdiscarddateNull() {
            this[this.tabledtDiscard.assetdiscarddateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetdetail_pidNull() {
            return this.IsNull(this.tabledtDiscard.assetdetail_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetdetail_pidNull() {
            this[this.tabledtDiscard.assetdetail_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsdiscardvalueNull() {
            return this.IsNull(this.tabledtDiscard.discardvalueColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetdiscardvalueNull() {
            this[this.tabledtDiscard.discardvalueColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdiscardremarksNull() {
            return this.IsNull(this.tabledtDiscard.assetdiscardremarksColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdiscardremarksNull() {
            this[this.tabledtDiscard.assetdiscardremarksColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetdiscard_pidNull() {
            return this.IsNull(this.tabledtDiscard.assetdiscard_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetdiscard_pidNull() {
            this[this.tabledtDiscard.assetdiscard_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcountNull() {
            return this.IsNull(this.tabledtDiscard.assetcountColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcountNull() {
            this[this.tabledtDiscard.assetcountColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IstotalsumNull() {
            return this.IsNull(this.tabledtDiscard.totalsumColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SettotalsumNull() {
            this[this.tabledtDiscard.totalsumColumn] = global::System.Convert.DBNull;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtAmcRow : global::System.Data.DataRow {
        
        private dtAmcDataTable tabledtAmc;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAmcRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtAmc = ((dtAmcDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode {
            get {
                try {
                    return ((string)(this[this.tabledtAmc.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAmc.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription {
            get {
                try {
                    return ((string)(this[this.tabledtAmc.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAmc.assetdescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime purchasedate {
            get {
                try {
                    return ((global::System.DateTime)(this[this.tabledtAmc.purchasedateColumn]));
                }
                catch (global::System.InvalidCastException e) {
                    throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set {
                this[this.tabledtAmc.purchasedateColumn] = value;
            }
        }
    }
}

#pragma warning restore 1591
