#pragma warning disable 1591

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("dsReports")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dsReports : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtDepComparisonToRow : global::System.Data.DataRow {
            /// <summary>
            /// Owning table with its typed column properties; every accessor in this row class
            /// looks up its DataColumn through this field, so no column is found by name and each
            /// member depends on this reference being set.
            /// </summary>
            private dtDepComparisonToDataTable tabledtDepComparisonTo;
            	/// <summary>
            	/// Unboxes the stored object straight to double, which succeeds only when the cell
            	/// holds a boxed double; a DBNull cell fails the cast, so call Isto_useddaysNull
            	/// first when the value may be empty.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double to_useddays {
                get {
                    try {
                        // The indexer returns object; for example a cell set to 12.5 comes back as
                        // a boxed 12.5 and unboxes to 12.5, while DBNull.Value throws here and
                        // goes to the catch below.
                        return ((double)(this[this.tabledtDepComparisonTo.to_useddaysColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The cast failure becomes the inner exception, so the reported message
                        // names the column and table while the original InvalidCastException stays
                        // reachable for diagnosis.
                        throw new global::System.Data.StrongTypingException("The value for column \'to_useddays\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                // Assigning through the DataRow indexer raises the table's column change events
                // and, for an unchanged row outside an edit, marks the row as modified.
                set {
                    this[this.tabledtDepComparisonTo.to_useddaysColumn] = value;
                }
            }
            	/// <summary>
            	/// Same unboxing rule as to_useddays: only a stored double reads back; an empty
            	/// cell throws StrongTypingException rather than returning zero or NaN.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double to_WDVason {
                get {
                    try {
                        return ((double)(this[this.tabledtDepComparisonTo.to_WDVasonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message always says DBNull, even though any non-double stored object
                        // would also fail the cast and reach this line.
                        throw new global::System.Data.StrongTypingException("The value for column \'to_WDVason\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                // The value is boxed into the row; DataRow checks it against the column's data
                // type before storing it.
                set {
                    this[this.tabledtDepComparisonTo.to_WDVasonColumn] = value;
                }
            }
            	/// <summary>
            	/// The string cast does not map DBNull to null: an empty cell throws instead, so a
            	/// null return is never the way emptiness shows up here.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string to_pto {
                get {
                    try {
                        // Casting a DBNull instance to string is a failed reference conversion and
                        // raises InvalidCastException, which is why string columns need the same
                        // catch as numeric ones.
                        return ((string)(this[this.tabledtDepComparisonTo.to_ptoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'to_pto\' in table \'dtDepComparisonTo\' is DBNull.", e);
                    }
                }
                // Assigning null does not write DBNull itself; use Setto_ptoNull to clear the cell
                // explicitly.
                set {
                    this[this.tabledtDepComparisonTo.to_ptoColumn] = value;
                }
            }
            /// <summary>
            /// Tests the to_deprate cell against DBNull without reading or casting it, so this
            /// check never throws the StrongTypingException a typed read would.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_deprateNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_deprateColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value; a column whose AllowDBNull is false rejects it with
            /// NoNullAllowedException, and the write counts as a change to the row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_deprateNull() {
                this[this.tabledtDepComparisonTo.to_deprateColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for the to_depmethod cell; it checks the cell through the same cached
            /// column object the typed accessors use.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_depmethodNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_depmethodColumn);
            }
            
            /// <summary>
            /// Clears to_depmethod by storing DBNull, after which Isto_depmethodNull returns true
            /// until a real value is written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_depmethodNull() {
                this[this.tabledtDepComparisonTo.to_depmethodColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Returns true only for DBNull in to_assetcode; an empty string stored in the cell is
            /// a value and returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_assetcodeNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_assetcodeColumn);
            }
            
            /// <summary>
            /// Stores DBNull in to_assetcode through the indexer, so the usual column change events
            /// fire as for any other write.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_assetcodeNull() {
                this[this.tabledtDepComparisonTo.to_assetcodeColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_assetdetaildescription; guard any typed read of that column with
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_assetdetaildescriptionNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_assetdetaildescriptionColumn);
            }
            
            /// <summary>
            /// Puts DBNull into to_assetdetaildescription; this is the only way to empty it, since
            /// a typed string property stores null rather than DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_assetdetaildescriptionNull() {
                this[this.tabledtDepComparisonTo.to_assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_assetdetail_pid, an id column; a true result means no id is held,
            /// not an id of zero.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_assetdetail_pidNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_assetdetail_pidColumn);
            }
            
            /// <summary>
            /// Clears to_assetdetail_pid to DBNull instead of writing a sentinel number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_assetdetail_pidNull() {
                this[this.tabledtDepComparisonTo.to_assetdetail_pidColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_locationname; checks DBNull only, not blank text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_locationnameNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_locationnameColumn);
            }
            
            /// <summary>
            /// Empties to_locationname by writing DBNull.Value through the cached column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_locationnameNull() {
                this[this.tabledtDepComparisonTo.to_locationnameColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_quantity; a quantity of 0 stored in the cell is not null and
            /// returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_quantityNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_quantityColumn);
            }
            
            /// <summary>
            /// Resets to_quantity to DBNull, which differs from storing 0: Isto_quantityNull then
            /// returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_quantityNull() {
                this[this.tabledtDepComparisonTo.to_quantityColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_dateofcapitalisation; use it before any DateTime read, since DBNull
            /// cannot unbox to a DateTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_dateofcapitalisationNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_dateofcapitalisationColumn);
            }
            
            /// <summary>
            /// Clears to_dateofcapitalisation by storing DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_dateofcapitalisationNull() {
                this[this.tabledtDepComparisonTo.to_dateofcapitalisationColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_DepAtStart.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_DepAtStartNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_DepAtStartColumn);
            }
            
            /// <summary>
            /// Stores DBNull in to_DepAtStart, marking it as having no value rather than a zero
            /// amount.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_DepAtStartNull() {
                this[this.tabledtDepComparisonTo.to_DepAtStartColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_DepForPeriod.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_DepForPeriodNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_DepForPeriodColumn);
            }
            
            /// <summary>
            /// Clears to_DepForPeriod to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_DepForPeriodNull() {
                this[this.tabledtDepComparisonTo.to_DepForPeriodColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Null test for to_CostAtStart; true only when the cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_CostAtStartNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_CostAtStartColumn);
            }
            
            /// <summary>
            /// Empties to_CostAtStart with DBNull.Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_CostAtStartNull() {
                this[this.tabledtDepComparisonTo.to_CostAtStartColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Pairs with the to_useddays getter: when this returns true, reading to_useddays
            /// throws StrongTypingException, so branch on it first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_useddaysNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_useddaysColumn);
            }
            
            /// <summary>
            /// After this call Isto_useddaysNull returns true and the to_useddays getter throws
            /// until a double is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_useddaysNull() {
                this[this.tabledtDepComparisonTo.to_useddaysColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Guard for the to_WDVason getter; a true result means a typed read would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_WDVasonNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_WDVasonColumn);
            }
            
            /// <summary>
            /// Clears to_WDVason; the typed setter cannot do this because it only accepts a double.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_WDVasonNull() {
                this[this.tabledtDepComparisonTo.to_WDVasonColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Guard for the to_pto getter, which throws on DBNull instead of returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isto_ptoNull() {
                return this.IsNull(this.tabledtDepComparisonTo.to_ptoColumn);
            }
            
            /// <summary>
            /// Writes DBNull to to_pto; the typed setter would store a string (or null), never
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setto_ptoNull() {
                this[this.tabledtDepComparisonTo.to_ptoColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtDepCalculationITRow : global::System.Data.DataRow {
            /// <summary>
            /// Owning calculation table, cast once in the constructor so that every accessor below
            /// can reach its typed column properties without casting Table again.
            /// </summary>
            private dtDepCalculationITDataTable tabledtDepCalculationIT;
            
            /// <summary>
            /// Internal, so code outside this assembly cannot call it; rows come into being through
            /// the DataRowBuilder that DataTable passes while creating a new row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtDepCalculationITRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws InvalidCastException if the row's table is not a
                // dtDepCalculationITDataTable, so rows of this type can only live in that table
                // type.
                this.tabledtDepCalculationIT = ((dtDepCalculationITDataTable)(this.Table));
            }
            	/// <summary>
            	/// Reads the head block name as a string; a DBNull cell throws
            	/// StrongTypingException rather than giving null, so test IsheadblocknameNull
            	/// first.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblockname {
                get {
                    try {
                        return ((string)(this[this.tabledtDepCalculationIT.headblocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                // Plain indexer write; DataRow checks the value against the column's data type.
                set {
                    this[this.tabledtDepCalculationIT.headblocknameColumn] = value;
                }
            }
            	/// <summary>
            	/// Block name string; same DBNull rule as headblockname, guarded by
            	/// IsblocknameNull.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string blockname {
                get {
                    try {
                        return ((string)(this[this.tabledtDepCalculationIT.blocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.blocknameColumn] = value;
                }
            }
            	/// <summary>
            	/// Unboxes the rate as a double; a rate of 0 reads back as 0, but an empty cell
            	/// throws, so IsdeprateNull separates "no rate" from "rate of zero".
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deprate {
                get {
                    try {
                        return ((double)(this[this.tabledtDepCalculationIT.deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.deprateColumn] = value;
                }
            }
            	/// <summary>
            	/// Asset code string; empty cells raise StrongTypingException with the message
            	/// naming assetcode and dtDepCalculationIT.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetcode {
                get {
                    try {
                        return ((string)(this[this.tabledtDepCalculationIT.assetcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.assetcodeColumn] = value;
                }
            }
            	/// <summary>
            	/// Barcode string, read and written through the cached barcode column.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string barcode {
                get {
                    try {
                        return ((string)(this[this.tabledtDepCalculationIT.barcodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'barcode\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.barcodeColumn] = value;
                }
            }
            	/// <summary>
            	/// Description string; its exception message is built from two literals joined
            	/// together but reads as one sentence.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdetaildescription {
                get {
                    try {
                        return ((string)(this[this.tabledtDepCalculationIT.assetdetaildescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetaildescription\' in table \'dtDepCalculationIT\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.assetdetaildescriptionColumn] = value;
                }
            }
            	/// <summary>
            	/// Unboxes a stored DateTime; DBNull cannot become a DateTime, so an empty date
            	/// throws instead of yielding DateTime.MinValue.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime purchasedate {
                get {
                    try {
                        // Only a boxed DateTime passes this cast; the column's data type decides
                        // what the row stores.
                        return ((global::System.DateTime)(this[this.tabledtDepCalculationIT.purchasedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.purchasedateColumn] = value;
                }
            }
            	/// <summary>
            	/// Same DateTime unboxing as purchasedate; check IsusedateNull first for rows where
            	/// no date is filled in.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime usedate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtDepCalculationIT.usedateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'usedate\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.usedateColumn] = value;
                }
            }
            	/// <summary>
            	/// cenvat amount as a double; a DBNull cell throws on read, so a zero and an empty
            	/// value stay distinguishable.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cenvat {
                get {
                    try {
                        return ((double)(this[this.tabledtDepCalculationIT.cenvatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cenvat\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.cenvatColumn] = value;
                }
            }
            	/// <summary>
            	/// forexloss as a double, read by exact unboxing of the stored object.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double forexloss {
                get {
                    try {
                        return ((double)(this[this.tabledtDepCalculationIT.forexlossColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'forexloss\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.forexlossColumn] = value;
                }
            }
            	/// <summary>
            	/// cost as a double; like every numeric getter here it never supplies a default for
            	/// an empty cell.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double cost {
                get {
                    try {
                        return ((double)(this[this.tabledtDepCalculationIT.costColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.costColumn] = value;
                }
            }
            /// <summary>
            /// Unboxes to int, which works only if the stored object is exactly a boxed int; a
            /// DBNull cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int block_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDepCalculationIT.block_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.block_pidColumn] = value;
                }
            }
            /// <summary>
            /// headblock_pid as an int; Isheadblock_pidNull tells a missing id apart from any
            /// stored number.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int headblock_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDepCalculationIT.headblock_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblock_pid\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.headblock_pidColumn] = value;
                }
            }
            /// <summary>
            /// depallowablefor is held as a string; a DBNull cell throws on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string depallowablefor {
                get {
                    try {
                        return ((string)(this[this.tabledtDepCalculationIT.depallowableforColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depallowablefor\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.depallowableforColumn] = value;
                }
            }
            /// <summary>
            /// assetdetail_pid as an int, unboxed from the cached column's cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int assetdetail_pid {
                get {
                    try {
                        return ((int)(this[this.tabledtDepCalculationIT.assetdetail_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtDepCalculationIT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtDepCalculationIT.assetdetail_pidColumn] = value;
                }
            }
            /// <summary>
            /// DBNull test for headblockname; it reads the cell without casting it and so never
            /// throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsheadblocknameNull() {
                return this.IsNull(this.tabledtDepCalculationIT.headblocknameColumn);
            }
            
            /// <summary>
            /// Stores DBNull in headblockname; the column's AllowDBNull setting decides whether the
            /// write is accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetheadblocknameNull() {
                this[this.tabledtDepCalculationIT.headblocknameColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for blockname.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsblocknameNull() {
                return this.IsNull(this.tabledtDepCalculationIT.blocknameColumn);
            }
            
            /// <summary>
            /// Clears blockname to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetblocknameNull() {
                this[this.tabledtDepCalculationIT.blocknameColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for deprate; a stored 0 returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdeprateNull() {
                return this.IsNull(this.tabledtDepCalculationIT.deprateColumn);
            }
            
            /// <summary>
            /// Clears deprate to DBNull, leaving it different from a rate of 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdeprateNull() {
                this[this.tabledtDepCalculationIT.deprateColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for assetcode.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetcodeNull() {
                return this.IsNull(this.tabledtDepCalculationIT.assetcodeColumn);
            }
            
            /// <summary>
            /// Clears assetcode.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetcodeNull() {
                this[this.tabledtDepCalculationIT.assetcodeColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for barcode; an empty string counts as a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsbarcodeNull() {
                return this.IsNull(this.tabledtDepCalculationIT.barcodeColumn);
            }
            
            /// <summary>
            /// Clears barcode to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetbarcodeNull() {
                this[this.tabledtDepCalculationIT.barcodeColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for assetdetaildescription.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsassetdetaildescriptionNull() {
                return this.IsNull(this.tabledtDepCalculationIT.assetdetaildescriptionColumn);
            }
            
            /// <summary>
            /// Clears assetdetaildescription.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetassetdetaildescriptionNull() {
                this[this.tabledtDepCalculationIT.assetdetaildescriptionColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Check before reading purchasedate, whose getter cannot return a value for an empty
            /// cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IspurchasedateNull() {
                return this.IsNull(this.tabledtDepCalculationIT.purchasedateColumn);
            }
            
            /// <summary>
            /// Stores DBNull in purchasedate; the typed setter cannot do this because DateTime is a
            /// value type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetpurchasedateNull() {
                this[this.tabledtDepCalculationIT.purchasedateColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Check before reading usedate.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsusedateNull() {
                return this.IsNull(this.tabledtDepCalculationIT.usedateColumn);
            }
            
            /// <summary>
            /// Clears usedate to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetusedateNull() {
                this[this.tabledtDepCalculationIT.usedateColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for cenvat.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscenvatNull() {
                return this.IsNull(this.tabledtDepCalculationIT.cenvatColumn);
            }
            
            /// <summary>
            /// Clears cenvat.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcenvatNull() {
                this[this.tabledtDepCalculationIT.cenvatColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for forexloss.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsforexlossNull() {
                return this.IsNull(this.tabledtDepCalculationIT.forexlossColumn);
            }
            
            /// <summary>
            /// Clears forexloss.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetforexlossNull() {
                this[this.tabledtDepCalculationIT.forexlossColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for cost; a stored 0 is a value and gives false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IscostNull() {
                return this.IsNull(this.tabledtDepCalculationIT.costColumn);
            }
            
            /// <summary>
            /// Clears cost to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetcostNull() {
                this[this.tabledtDepCalculationIT.costColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for block_pid; the int getter throws whenever this returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isblock_pidNull() {
                return this.IsNull(this.tabledtDepCalculationIT.block_pidColumn);
            }
            
            /// <summary>
            /// Clears block_pid; since int cannot hold null, this is the only way the row can show
            /// "no block".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setblock_pidNull() {
                this[this.tabledtDepCalculationIT.block_pidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for headblock_pid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isheadblock_pidNull() {
                return this.IsNull(this.tabledtDepCalculationIT.headblock_pidColumn);
            }
            
            /// <summary>
            /// Clears headblock_pid to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setheadblock_pidNull() {
                this[this.tabledtDepCalculationIT.headblock_pidColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// DBNull test for depallowablefor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsdepallowableforNull() {
                return this.IsNull(this.tabledtDepCalculationIT.depallowableforColumn);
            }
            
            /// <summary>
            /// Clears depallowablefor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetdepallowableforNull() {
                this[this.tabledtDepCalculationIT.depallowableforColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// DBNull test for assetdetail_pid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Isassetdetail_pidNull() {
                return this.IsNull(this.tabledtDepCalculationIT.assetdetail_pidColumn);
            }
            
            /// <summary>
            /// Clears assetdetail_pid to DBNull, the last of this row's nullable columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setassetdetail_pidNull() {
                this[this.tabledtDepCalculationIT.assetdetail_pidColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dt3CDRow : global::System.Data.DataRow {
            /// <summary>
            /// Owning dt3CD table, cast and cached in the constructor so accessors reach its typed
            /// column properties directly.
            /// </summary>
            private dt3CDDataTable tabledt3CD;
            
            /// <summary>
            /// Internal constructor used while the dt3CD table builds a new row; the cast below
            /// fails with InvalidCastException if the table is of another type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dt3CDRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledt3CD = ((dt3CDDataTable)(this.Table));
            }
            
            /// <summary>
            /// block_pid as an int; to read a possibly empty cell without an exception, test it
            /// first with IsNull inherited from DataRow, passing the table's block_pidColumn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int block_pid {
                get {
                    try {
                        return ((int)(this[this.tabledt3CD.block_pidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'block_pid\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.block_pidColumn] = value;
                }
            }
            	/// <summary>
            	/// Block name string; DBNull raises StrongTypingException rather than giving null.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string blockname {
                get {
                    try {
                        return ((string)(this[this.tabledt3CD.blocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockname\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blocknameColumn] = value;
                }
            }
            /// <summary>
            /// headblock_fid is an int here, while depmethod_fid below is a string, so the two id
            /// columns take different types on assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int headblock_fid {
                get {
                    try {
                        return ((int)(this[this.tabledt3CD.headblock_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblock_fid\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.headblock_fidColumn] = value;
                }
            }
            	/// <summary>
            	/// Head block name string, read through the cached headblockname column.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string headblockname {
                get {
                    try {
                        return ((string)(this[this.tabledt3CD.headblocknameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'headblockname\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.headblocknameColumn] = value;
                }
            }
            	/// <summary>
            	/// Held as a string, so callers holding a numeric method id must convert it before
            	/// assigning.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string depmethod_fid {
                get {
                    try {
                        return ((string)(this[this.tabledt3CD.depmethod_fidColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depmethod_fid\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.depmethod_fidColumn] = value;
                }
            }
            	/// <summary>
            	/// Depreciation rate as a double; the row only stores it and runs no calculation
            	/// with it.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double deprate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.deprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'deprate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.deprateColumn] = value;
                }
            }
            	/// <summary>
            	/// addldeprate as a double, stored separately from deprate; neither is derived from
            	/// the other in this class.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double addldeprate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.addldeprateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'addldeprate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.addldeprateColumn] = value;
                }
            }
            	/// <summary>
            	/// opwdv as a double; an empty cell throws on read.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double opwdv {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.opwdvColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'opwdv\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.opwdvColumn] = value;
                }
            }
            	/// <summary>
            	/// Asset description string.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string assetdescription {
                get {
                    try {
                        return ((string)(this[this.tabledt3CD.assetdescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.assetdescriptionColumn] = value;
                }
            }
            	/// <summary>
            	/// blockopeningbal as a double; this row keeps the stored value and recomputes
            	/// nothing from it.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockopeningbal {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockopeningbalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockopeningbal\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blockopeningbalColumn] = value;
                }
            }
            	/// <summary>
            	/// blockcostaddition180more as a double, kept apart from the
            	/// blockcostaddition180less column further down.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockcostaddition180more {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockcostaddition180moreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockcostaddition180more\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blockcostaddition180moreColumn] = value;
                }
            }
            	/// <summary>
            	/// blocksaleoutof180more as a double, paired by name with blockcostaddition180more.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blocksaleoutof180more {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blocksaleoutof180moreColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blocksaleoutof180more\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blocksaleoutof180moreColumn] = value;
                }
            }
            	/// <summary>
            	/// blockforfullrate is a stored double, not computed from the addition and sale
            	/// columns; changing those leaves this value as it was.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockforfullrate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockforfullrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockforfullrate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blockforfullrateColumn] = value;
                }
            }
            	/// <summary>
            	/// blockcostaddition180less as a double, the counterpart of
            	/// blockcostaddition180more.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockcostaddition180less {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockcostaddition180lessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockcostaddition180less\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blockcostaddition180lessColumn] = value;
                }
            }
            	/// <summary>
            	/// blocksaleoutof180less as a double.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blocksaleoutof180less {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blocksaleoutof180lessColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blocksaleoutof180less\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blocksaleoutof180lessColumn] = value;
                }
            }
            	/// <summary>
            	/// blockforhalfrate is stored, not derived: it changes only when assigned.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockforhalfrate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockforhalfrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockforhalfrate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blockforhalfrateColumn] = value;
                }
            }
            	/// <summary>
            	/// depreciationfullrate as a double; it is not worked out from blockforfullrate and
            	/// deprate here.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depreciationfullrate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.depreciationfullrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depreciationfullrate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.depreciationfullrateColumn] = value;
                }
            }
            	/// <summary>
            	/// depreciationhalfrate as a double, likewise only stored.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double depreciationhalfrate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.depreciationhalfrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'depreciationhalfrate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.depreciationhalfrateColumn] = value;
                }
            }
            	/// <summary>
            	/// addldepreciationfullrate as a double.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double addldepreciationfullrate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.addldepreciationfullrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'addldepreciationfullrate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.addldepreciationfullrateColumn] = value;
                }
            }
            	/// <summary>
            	/// addldepreciationhalfrate as a double.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double addldepreciationhalfrate {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.addldepreciationhalfrateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'addldepreciationhalfrate\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.addldepreciationhalfrateColumn] = value;
                }
            }
            	/// <summary>
            	/// blockdepreciation as a double; for example, setting depreciationfullrate to 500
            	/// leaves this cell unchanged, since no setter in the row touches another column.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockdepreciation {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockdepreciationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockdepreciation\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledt3CD.blockdepreciationColumn] = value;
                }
            }
            	/// <summary>
            	/// blockclosingbal as a double, read by exact unboxing; an empty cell throws
            	/// StrongTypingException.
            	/// </summary>
            	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double blockclosingbal {
                get {
                    try {
                        return ((double)(this[this.tabledt3CD.blockclosingbalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'blockclosingbal\' in table \'dt3CD\' is DBNull.", e);
                    }
                }
                // Each setter writes only its own column, so any totals across the row must be
                // assigned by the caller.
                set {
                    this[this.tabledt3CD.blockclosingbalColumn] = value;
                }
            }
        }
    }

#pragma warning restore 1591
