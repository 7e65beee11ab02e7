/*
 * Wraps untyped DataRow column access for three report tables of the dsReports dataset in typed
 * properties, so callers read and write string, double, int or DateTime values instead of object.
 * Each row takes its column objects from its owning typed table, which is held in a field; the
 * write-off and verification constructors fill that field once by casting Table. Getters cast the
 * stored object and rethrow an InvalidCastException, which casting DBNull.Value raises, as a
 * StrongTypingException. Paired Is...Null and Set...Null methods test for and store DBNull, so
 * callers should test a nullable column before reading it through its property.
 */
using System;
using System.Data;

/// <summary>
///Represents a strongly typed in-memory cache of data.
///</summary>
public partial class dsReports : global::System.Data.DataSet
{
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtAmcRow : global::System.Data.DataRow
    {

        /// <summary>
        /// Exposes the quantity column as text, not as a number, so a stored "3" comes back as the
        /// string "3" and callers that need arithmetic must parse it themselves. The attribute
        /// marks the accessor as non-user code, so the debugger steps over it by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string quantity
        {
            get
            {
                try
                {
                    // Indexing by the DataColumn object reads the row's default version, which is
                    // the proposed value during an edit and the current value otherwise. The
                    // reference cast to string succeeds for a stored string but fails for
                    // DBNull.Value, which is an object of type DBNull and not a null reference.
                    return ((string)(this[this.tabledtAmc.quantityColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    // The original exception is kept as the inner exception and the message names
                    // the column and table. A row whose quantity holds DBNull throws here on every
                    // read until a string is stored.
                    throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                // Writing through the DataRow indexer lets the column check the value against its
                // DataType and constraints and raises the table's column-changing and
                // column-changed events before the value is kept.
                this[this.tabledtAmc.quantityColumn] = value;
            }
        }
        
        /// <summary>
        /// cost is read as a double: storing 12.5 and reading it back gives 12.5, while a DBNull
        /// cell makes the getter throw, so IscostNull should be checked first.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Double cost
        {
            get
            {
                try
                {
                    // The (double) cast is an unboxing conversion, which succeeds only when the
                    // stored object is exactly a boxed double; any other boxed type in this cell
                    // also ends in the StrongTypingException below.
                    return ((double)(this[this.tabledtAmc.costColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.costColumn] = value;
            }
        }
        
        /// <summary>
        /// Like the other string properties, amcdocno is returned exactly as stored, with no
        /// trimming or format check.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string amcdocno
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtAmc.amcdocnoColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'amcdocno\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.amcdocnoColumn] = value;
            }
        }
        
        /// <summary>
        /// DateTime is a value type and cannot be null, so this property can show an absent date
        /// only by throwing; IsamcdocdateNull is the test that does not throw.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime amcdocdate
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtAmc.amcdocdateColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'amcdocdate\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.amcdocdateColumn] = value;
            }
        }
        
        /// <summary>
        /// amcfrom and amcupto are stored independently. Nothing in this row checks that amcfrom
        /// falls on or before amcupto, so any ordering rule must be kept by the code that fills the
        /// table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime amcfrom
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtAmc.amcfromColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'amcfrom\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.amcfromColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime amcupto
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtAmc.amcuptoColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'amcupto\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.amcuptoColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string amcremarks
        {
            get
            {
                try
                {
                    // Remarks are returned as stored. An empty string is a valid non-null value
                    // here, so IsamcremarksNull returns false for it.
                    return ((string)(this[this.tabledtAmc.amcremarksColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'amcremarks\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.amcremarksColumn] = value;
            }
        }
        
        /// <summary>
        /// In this table assetdetail_pid is typed as string, while dtWriteOffRow exposes a column
        /// of the same name as int. Values moved between the two rows need an explicit conversion,
        /// for example int.Parse("42") one way and 42.ToString() the other.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdetail_pid
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtAmc.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.assetdetail_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetamc_pid
        {
            get
            {
                try
                {
                    // Unboxing to int fails both for DBNull and for any other boxed numeric type
                    // such as long, and both cases end in the StrongTypingException below.
                    return ((int)(this[this.tabledtAmc.assetamc_pidColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetamc_pid\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.assetamc_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetcount
        {
            get
            {
                try
                {
                    return ((int)(this[this.tabledtAmc.assetcountColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.assetcountColumn] = value;
            }
        }
        
        /// <summary>
        /// totalsum is stored, not derived. This row does not compute it from assetcount, cost or
        /// quantity; it returns whatever integer the table was filled with.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int totalsum
        {
            get
            {
                try
                {
                    return ((int)(this[this.tabledtAmc.totalsumColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'totalsum\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.totalsumColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string serviceprovidername
        {
            get
            {
                try
                {
                    // The provider name comes back exactly as stored; an empty string is not
                    // DBNull, so IsserviceprovidernameNull returns false for it.
                    return ((string)(this[this.tabledtAmc.serviceprovidernameColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'serviceprovidername\' in table \'dtAmc\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtAmc.serviceprovidernameColumn] = value;
            }
        }
        
        /// <summary>
        /// Tests the assetcode column of tabledtAmc for DBNull without going through a typed
        /// getter, so it never throws StrongTypingException; use it before any typed read of that
        /// column.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcodeNull()
        {
            // DataRow.IsNull(DataColumn) returns true when the cell holds DBNull.Value, so right
            // after SetassetcodeNull this returns true.
            return this.IsNull(this.tabledtAmc.assetcodeColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcodeNull()
        {
            // Convert.DBNull is the same singleton as DBNull.Value. The assignment goes through
            // the indexer, so a column that does not allow nulls rejects it with an exception
            // instead of storing it.
            this[this.tabledtAmc.assetcodeColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdescriptionNull()
        {
            return this.IsNull(this.tabledtAmc.assetdescriptionColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdescriptionNull()
        {
            this[this.tabledtAmc.assetdescriptionColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IspurchasedateNull()
        {
            return this.IsNull(this.tabledtAmc.purchasedateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetpurchasedateNull()
        {
            this[this.tabledtAmc.purchasedateColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Typical call order: if IsquantityNull() returns false, read quantity; if it returns
        /// true, reading quantity would throw StrongTypingException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsquantityNull()
        {
            return this.IsNull(this.tabledtAmc.quantityColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetquantityNull()
        {
            this[this.tabledtAmc.quantityColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscostNull()
        {
            return this.IsNull(this.tabledtAmc.costColumn);
        }
        
        /// <summary>
        /// After SetcostNull, IscostNull returns true and the cost getter throws until a double is
        /// assigned again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcostNull()
        {
            this[this.tabledtAmc.costColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamcdocnoNull()
        {
            return this.IsNull(this.tabledtAmc.amcdocnoColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamcdocnoNull()
        {
            this[this.tabledtAmc.amcdocnoColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamcdocdateNull()
        {
            return this.IsNull(this.tabledtAmc.amcdocdateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamcdocdateNull()
        {
            this[this.tabledtAmc.amcdocdateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamcfromNull()
        {
            return this.IsNull(this.tabledtAmc.amcfromColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamcfromNull()
        {
            this[this.tabledtAmc.amcfromColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamcuptoNull()
        {
            return this.IsNull(this.tabledtAmc.amcuptoColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamcuptoNull()
        {
            this[this.tabledtAmc.amcuptoColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsamcremarksNull()
        {
            return this.IsNull(this.tabledtAmc.amcremarksColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetamcremarksNull()
        {
            this[this.tabledtAmc.amcremarksColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetdetail_pidNull()
        {
            return this.IsNull(this.tabledtAmc.assetdetail_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetdetail_pidNull()
        {
            this[this.tabledtAmc.assetdetail_pidColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// The int getter cannot return a sentinel for an absent identifier, so this test is how
        /// callers detect that no assetamc_pid was stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetamc_pidNull()
        {
            return this.IsNull(this.tabledtAmc.assetamc_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetamc_pidNull()
        {
            this[this.tabledtAmc.assetamc_pidColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// An unknown count and a stored count can be told apart only through this test, because
        /// the int getter has no null result.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcountNull()
        {
            return this.IsNull(this.tabledtAmc.assetcountColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcountNull()
        {
            this[this.tabledtAmc.assetcountColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Distinguishes a missing total from a stored 0: the getter returns 0 only when 0 was
        /// actually stored, and throws when the cell is DBNull.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IstotalsumNull()
        {
            return this.IsNull(this.tabledtAmc.totalsumColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SettotalsumNull()
        {
            this[this.tabledtAmc.totalsumColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsserviceprovidernameNull()
        {
            return this.IsNull(this.tabledtAmc.serviceprovidernameColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetserviceprovidernameNull()
        {
            this[this.tabledtAmc.serviceprovidernameColumn] = global::System.Convert.DBNull;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class dtWriteOffRow : global::System.Data.DataRow
    {
        
        /// <summary>
        /// Cached reference to the owning typed table, set once in the constructor. Every accessor
        /// below reads its column objects through it, so it must refer to the table that holds this
        /// row.
        /// </summary>
        private dtWriteOffDataTable tabledtWriteOff;
        
        /// <summary>
        /// Internal, so code outside the assembly cannot create these rows directly. The
        /// DataRowBuilder is supplied by the DataTable machinery when the table creates a new row,
        /// and base(rb) sets Table from it, which is why Table can be read on the next line.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtWriteOffRow(global::System.Data.DataRowBuilder rb) : 
                base(rb)
        {
            // The cast assumes the row belongs to a dtWriteOffDataTable. A Table of any other type
            // makes this constructor throw InvalidCastException, so a valid row can only come from
            // that table.
            this.tabledtWriteOff = ((dtWriteOffDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtWriteOff.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtWriteOff.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetdescriptionColumn] = value;
            }
        }
        
        /// <summary>
        /// purchasedate unboxes to DateTime, and a DBNull date raises StrongTypingException, so
        /// test IspurchasedateNull first when the purchase date may be unknown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime purchasedate
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtWriteOff.purchasedateColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.purchasedateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string quantity
        {
            get
            {
                try
                {
                    // As in the AMC row, quantity is text here and is not converted to a number by
                    // this row.
                    return ((string)(this[this.tabledtWriteOff.quantityColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.quantityColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Double cost
        {
            get
            {
                try
                {
                    return ((double)(this[this.tabledtWriteOff.costColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.costColumn] = value;
            }
        }
        
        /// <summary>
        /// assetwriteoffdate and purchasedate are independent cells; the row neither compares them
        /// nor requires the write-off date to come later.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetwriteoffdate
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtWriteOff.assetwriteoffdateColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetwriteoffdate\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetwriteoffdateColumn] = value;
            }
        }
        
        /// <summary>
        /// assetwriteoffvalue is a double like cost, but the two are not linked: writing one does
        /// not change the other, and this row computes no difference between them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Double assetwriteoffvalue
        {
            get
            {
                try
                {
                    return ((double)(this[this.tabledtWriteOff.assetwriteoffvalueColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetwriteoffvalue\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetwriteoffvalueColumn] = value;
            }
        }
        
        /// <summary>
        /// Here assetdetail_pid is an int, while the AMC and verification rows expose the same name
        /// as string. Code that matches these rows on it must convert one side, so 42 here equals
        /// "42" there only after ToString or int.Parse.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetdetail_pid
        {
            get
            {
                try
                {
                    return ((int)(this[this.tabledtWriteOff.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetdetail_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetwriteoffremarks
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtWriteOff.assetwriteoffremarksColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetwriteoffremarks\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetwriteoffremarksColumn] = value;
            }
        }
        
        /// <summary>
        /// assetwriteoff_pid is typed as string, while the identifier columns assetamc_pid and
        /// assetverification_pid in the other two rows are int.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetwriteoff_pid
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtWriteOff.assetwriteoff_pidColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetwriteoff_pid\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetwriteoff_pidColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetcount
        {
            get
            {
                try
                {
                    return ((int)(this[this.tabledtWriteOff.assetcountColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetcountColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetwriteofftype
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtWriteOff.assetwriteofftypeColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetwriteofftype\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.assetwriteofftypeColumn] = value;
            }
        }
        
        /// <summary>
        /// isReserve is stored as a string, not a bool. Any flag meaning depends on the text held,
        /// and this row does not interpret it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string isReserve
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtWriteOff.isReserveColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'isReserve\' in table \'dtWriteOff\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtWriteOff.isReserveColumn] = value;
            }
        }
        
        /// <summary>
        /// The write-off null tests follow the AMC ones but take their column objects from
        /// tabledtWriteOff, so each test applies only to the table this row belongs to.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcodeNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetcodeColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcodeNull()
        {
            this[this.tabledtWriteOff.assetcodeColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdescriptionNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetdescriptionColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdescriptionNull()
        {
            this[this.tabledtWriteOff.assetdescriptionColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IspurchasedateNull()
        {
            return this.IsNull(this.tabledtWriteOff.purchasedateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetpurchasedateNull()
        {
            this[this.tabledtWriteOff.purchasedateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsquantityNull()
        {
            return this.IsNull(this.tabledtWriteOff.quantityColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetquantityNull()
        {
            this[this.tabledtWriteOff.quantityColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscostNull()
        {
            return this.IsNull(this.tabledtWriteOff.costColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcostNull()
        {
            this[this.tabledtWriteOff.costColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetwriteoffdateNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetwriteoffdateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetwriteoffdateNull()
        {
            this[this.tabledtWriteOff.assetwriteoffdateColumn] = global::System.Convert.DBNull;
        }
        
        /// <summary>
        /// Use this to tell an unrecorded write-off value from a stored 0.0, since the getter
        /// throws instead of returning a default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetwriteoffvalueNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetwriteoffvalueColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetwriteoffvalueNull()
        {
            this[this.tabledtWriteOff.assetwriteoffvalueColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetdetail_pidNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetdetail_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetdetail_pidNull()
        {
            this[this.tabledtWriteOff.assetdetail_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetwriteoffremarksNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetwriteoffremarksColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetwriteoffremarksNull()
        {
            this[this.tabledtWriteOff.assetwriteoffremarksColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetwriteoff_pidNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetwriteoff_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetwriteoff_pidNull()
        {
            this[this.tabledtWriteOff.assetwriteoff_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcountNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetcountColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcountNull()
        {
            this[this.tabledtWriteOff.assetcountColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetwriteofftypeNull()
        {
            return this.IsNull(this.tabledtWriteOff.assetwriteofftypeColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetwriteofftypeNull()
        {
            this[this.tabledtWriteOff.assetwriteofftypeColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsisReserveNull()
        {
            return this.IsNull(this.tabledtWriteOff.isReserveColumn);
        }
        
        /// <summary>
        /// Storing DBNull into isReserve leaves the flag unknown; afterwards IsisReserveNull
        /// returns true and the isReserve getter throws.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetisReserveNull()
        {
            this[this.tabledtWriteOff.isReserveColumn] = global::System.Convert.DBNull;
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtVerificationRow : global::System.Data.DataRow
    {
        
        /// <summary>
        /// Holds the owning dtVerificationDataTable. The constructor sets it once, and every column
        /// lookup in this row goes through it.
        /// </summary>
        private dtVerificationDataTable tabledtVerification;
        
        /// <summary>
        /// Follows the same construction rule as dtWriteOffRow: only the table machinery supplies
        /// the DataRowBuilder, and Table is available as soon as base(rb) returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtVerificationRow(global::System.Data.DataRowBuilder rb) : 
                base(rb)
        {
            // Throws InvalidCastException if Table is not a dtVerificationDataTable, so only that
            // table type can build this row.
            this.tabledtVerification = ((dtVerificationDataTable)(this.Table));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetcode
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtVerification.assetcodeColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcode\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetcodeColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdescription
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtVerification.assetdescriptionColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdescription\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetdescriptionColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime purchasedate
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtVerification.purchasedateColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'purchasedate\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.purchasedateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string quantity
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtVerification.quantityColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'quantity\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.quantityColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.Double cost
        {
            get
            {
                try
                {
                    return ((double)(this[this.tabledtVerification.costColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'cost\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.costColumn] = value;
            }
        }
        
        /// <summary>
        /// A verification with no recorded date throws StrongTypingException here, while
        /// IsassetverificationdateNull returns true for the same row without throwing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public System.DateTime assetverificationdate
        {
            get
            {
                try
                {
                    return ((System.DateTime)(this[this.tabledtVerification.assetverificationdateColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetverificationdate\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetverificationdateColumn] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetverificationremarks
        {
            get
            {
                try
                {
                    // Remarks are free text returned as stored; an empty string counts as present,
                    // not null.
                    return ((string)(this[this.tabledtVerification.assetverificationremarksColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetverificationremarks\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetverificationremarksColumn] = value;
            }
        }
        
        /// <summary>
        /// As in dtAmcRow, assetdetail_pid is a string in this table. It compares directly with the
        /// AMC row's value but not with the int in dtWriteOffRow.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetdetail_pid
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtVerification.assetdetail_pidColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetdetail_pid\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetdetail_pidColumn] = value;
            }
        }
        
        /// <summary>
        /// assetverificationdoneby is held as free text; this row does not look it up or check it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string assetverificationdoneby
        {
            get
            {
                try
                {
                    return ((string)(this[this.tabledtVerification.assetverificationdonebyColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetverificationdoneby\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetverificationdonebyColumn] = value;
            }
        }
        
        /// <summary>
        /// assetverification_pid is an int, so Isassetverification_pidNull is the only non-throwing
        /// way to detect that no identifier was stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetverification_pid
        {
            get
            {
                try
                {
                    return ((int)(this[this.tabledtVerification.assetverification_pidColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetverification_pid\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetverification_pidColumn] = value;
            }
        }
        
        /// <summary>
        /// assetcount has the same int type in all three rows, so its values can be compared or
        /// added across them without conversion.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int assetcount
        {
            get
            {
                try
                {
                    return ((int)(this[this.tabledtVerification.assetcountColumn]));
                }
                catch (global::System.InvalidCastException e)
                {
                    throw new global::System.Data.StrongTypingException("The value for column \'assetcount\' in table \'dtVerification\' is DBNull.", e);
                }
            }
            set
            {
                this[this.tabledtVerification.assetcountColumn] = value;
            }
        }
        
        /// <summary>
        /// The verification null tests take their column objects from tabledtVerification and
        /// otherwise follow the same pattern as the other two rows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetcodeNull()
        {
            return this.IsNull(this.tabledtVerification.assetcodeColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetcodeNull()
        {
            this[this.tabledtVerification.assetcodeColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetdescriptionNull()
        {
            return this.IsNull(this.tabledtVerification.assetdescriptionColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetdescriptionNull()
        {
            this[this.tabledtVerification.assetdescriptionColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IspurchasedateNull()
        {
            return this.IsNull(this.tabledtVerification.purchasedateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetpurchasedateNull()
        {
            this[this.tabledtVerification.purchasedateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsquantityNull()
        {
            return this.IsNull(this.tabledtVerification.quantityColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetquantityNull()
        {
            this[this.tabledtVerification.quantityColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IscostNull()
        {
            return this.IsNull(this.tabledtVerification.costColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetcostNull()
        {
            this[this.tabledtVerification.costColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetverificationdateNull()
        {
            return this.IsNull(this.tabledtVerification.assetverificationdateColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetverificationdateNull()
        {
            this[this.tabledtVerification.assetverificationdateColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetverificationremarksNull()
        {
            return this.IsNull(this.tabledtVerification.assetverificationremarksColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetverificationremarksNull()
        {
            this[this.tabledtVerification.assetverificationremarksColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetdetail_pidNull()
        {
            return this.IsNull(this.tabledtVerification.assetdetail_pidColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetdetail_pidNull()
        {
            this[this.tabledtVerification.assetdetail_pidColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool IsassetverificationdonebyNull()
        {
            return this.IsNull(this.tabledtVerification.assetverificationdonebyColumn);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void SetassetverificationdonebyNull()
        {
            this[this.tabledtVerification.assetverificationdonebyColumn] = global::System.Convert.DBNull;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Isassetverification_pidNull()
        {
            return this.IsNull(this.tabledtVerification.assetverification_pidColumn);
        }
        
        /// <summary>
        /// Writes DBNull into assetverification_pid. After that, the int getter throws
        /// StrongTypingException until an integer is assigned again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Setassetverification_pidNull()
        {
            this[this.tabledtVerification.assetverification_pidColumn] = global::System.Convert.DBNull;
        }
    }
}
