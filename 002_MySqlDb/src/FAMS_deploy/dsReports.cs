#pragma warning disable 1591

namespace FAMS_deploy {
    
    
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class dtRegisterDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Creates a new row, fills it from the arguments, and attaches it to this table in one
            /// call. The caller gets back the live row, not a copy. Every DateTime, double and int
            /// argument is a value type, so this overload can never leave those columns as DBNull.
            /// A row that needs an empty date or amount has to be built with NewdtRegisterRow and
            /// added separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtRegisterRow AdddtRegisterRow(double deprate, string depmethod, string assetcode, string assetcode1, string assetdetaildescription, int assetdetail_pid, string locationname, string quantity, System.DateTime dateofcapitalisation, System.DateTime usedate, System.DateTime purchasedate, double cost, double accdep, double DepAtStart, double DepForPeriod, double CostAtStart, double useddays, double WDVason, double AdditionalCost, double CostAdjust, double DepAdjust, double Dep, string assettype_pid, string assettypename, string assetuser_pid, string assetusername, string assetcategory_pid, string assetcategoryname, string headcategory_pid, string headcategoryname, string block_pid, string blockname, string headblock_pid, string headblockname, string costcenter_pid, string costcentername, string custodian_pid, string custodianname, string department_pid, string departmentname, string inwardtype_pid, string inwardtypename, string ownershiptype_pid, string ownershiptypename, string assetsubcategory_pid, string assetsubcategoryname, string group1, string group2, string group3, string group1displayfield, string group2displayfield, string group3displayfield, double TotalDepreciation, System.DateTime DepreciationUpto, System.DateTime AssetSaleDate, System.DateTime AssetDiscardDate, double AssetSalevalue, double AssetDiscardvalue, System.DateTime LastVerificationDate, int DaysSinceLastVerification, string assetcostbreakupdetails, double assetcostbreakupamount, int costbreakup_pid, string manufacturername, System.DateTime manufacturingdate, double depadj, double depdouble, double deptriple, double depaddl, string book_fid, System.DateTime transdate, double debit, double credit, string vendorname, System.DateTime expirydate, double WDVasat, double book3cost, double book3accdep, System.DateTime book3usedate, double book4cost, double book4accdep, System.DateTime book4usedate, string book3name, string book4name, int book3inuse, int book4inuse, int estimatedlife, string breakuptype, int assetgroup_pid, string assetgroupname, string serialno) {
                // NewRow builds the row through the NewRowFromBuilder override below, which is why
                // this cast to dtRegisterRow succeeds. The row is still detached here and is not
                // yet counted in Rows.
                dtRegisterRow rowdtRegisterRow = ((dtRegisterRow)(this.NewRow()));
                // ItemArray assigns values by position, not by name, so this array must list
                // values in exactly the order InitClass adds the columns. For example,
                // assetdetail_pid is the sixth entry and lands in the sixth column added, which is
                // the int column assetdetail_pid. If a column were inserted in InitClass after
                // assetcode without a matching entry here, every later value would shift one
                // place: assetdetaildescription's text would go to the new column, and the int id
                // would land in the assetdetaildescription string column.
                object[] columnValuesArray = new object[] {
                        deprate,
                        depmethod,
                        assetcode,
                        assetcode1,
                        assetdetaildescription,
                        assetdetail_pid,
                        locationname,
                        quantity,
                        dateofcapitalisation,
                        usedate,
                        purchasedate,
                        cost,
                        accdep,
                        DepAtStart,
                        DepForPeriod,
                        CostAtStart,
                        useddays,
                        WDVason,
                        AdditionalCost,
                        CostAdjust,
                        DepAdjust,
                        Dep,
                        assettype_pid,
                        assettypename,
                        assetuser_pid,
                        assetusername,
                        assetcategory_pid,
                        assetcategoryname,
                        headcategory_pid,
                        headcategoryname,
                        block_pid,
                        blockname,
                        headblock_pid,
                        headblockname,
                        costcenter_pid,
                        costcentername,
                        custodian_pid,
                        custodianname,
                        department_pid,
                        departmentname,
                        inwardtype_pid,
                        inwardtypename,
                        ownershiptype_pid,
                        ownershiptypename,
                        assetsubcategory_pid,
                        assetsubcategoryname,
                        group1,
                        group2,
                        group3,
                        group1displayfield,
                        group2displayfield,
                        group3displayfield,
                        TotalDepreciation,
                        DepreciationUpto,
                        AssetSaleDate,
                        AssetDiscardDate,
                        AssetSalevalue,
                        AssetDiscardvalue,
                        LastVerificationDate,
                        DaysSinceLastVerification,
                        assetcostbreakupdetails,
                        assetcostbreakupamount,
                        costbreakup_pid,
                        manufacturername,
                        manufacturingdate,
                        depadj,
                        depdouble,
                        deptriple,
                        depaddl,
                        book_fid,
                        transdate,
                        debit,
                        credit,
                        vendorname,
                        expirydate,
                        WDVasat,
                        book3cost,
                        book3accdep,
                        book3usedate,
                        book4cost,
                        book4accdep,
                        book4usedate,
                        book3name,
                        book4name,
                        book3inuse,
                        book4inuse,
                        estimatedlife,
                        breakuptype,
                        assetgroup_pid,
                        assetgroupname,
                        serialno};
                // The ItemArray setter converts each value to its column's DataType and throws if
                // a value can't be converted. The row is still detached at this point, so a
                // failure here leaves the table's Rows untouched.
                rowdtRegisterRow.ItemArray = columnValuesArray;
                // Adding attaches the row with state Added. This raises the changing and changed
                // notifications with action Add, which reach the overrides below and then the
                // typed events. A handler that throws during the changing phase stops the add.
                this.Rows.Add(rowdtRegisterRow);
                // The returned row is the same instance now held in Rows, so later edits to it
                // change the table directly.
                return rowdtRegisterRow;
            }
            
            /// <summary>
            /// Lets callers write foreach over the table itself instead of over Rows. Each item
            /// comes back typed as object but is a dtRegisterRow, because every row is created
            /// through NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                // The enumerator comes from the live Rows collection, so rows added or removed
                // during enumeration affect it.
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Returns a new empty table with the same schema and no rows, typed as
            /// dtRegisterDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                // The base Clone creates the new instance through CreateInstance and copies the
                // column schema but not the data. That is why casting the result back to the typed
                // table is valid.
                dtRegisterDataTable cln = ((dtRegisterDataTable)(base.Clone()));
                // Binds the clone's column fields to the clone's own columns, looked up by name,
                // so the typed accessors on the copy read from the copy's columns.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// The base class calls this whenever it needs a fresh table of the same kind, for
            /// example in Clone. Without the override the base would return a plain DataTable, and
            /// the cast in Clone would throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new dtRegisterDataTable();
            }
            
            /// <summary>
            /// Refreshes each column field from the columns currently in the table, matched by
            /// column name. Clone calls it after copying the schema. The names here must match the
            /// names used in InitClass, or a field ends up pointing at nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // The DataColumnCollection string indexer returns null when no column has that
                // name. A renamed or missing column therefore leaves its field null instead of
                // failing here, and the failure moves to the first code that uses that field.
                this.columndeprate = base.Columns["deprate"];
                this.columndepmethod = base.Columns["depmethod"];
                this.columnassetcode = base.Columns["assetcode"];
                this.columnassetcode1 = base.Columns["assetcode1"];
                this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
                this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
                this.columnlocationname = base.Columns["locationname"];
                this.columnquantity = base.Columns["quantity"];
                this.columndateofcapitalisation = base.Columns["dateofcapitalisation"];
                this.columnusedate = base.Columns["usedate"];
                this.columnpurchasedate = base.Columns["purchasedate"];
                this.columncost = base.Columns["cost"];
                this.columnaccdep = base.Columns["accdep"];
                this.columnDepAtStart = base.Columns["DepAtStart"];
                this.columnDepForPeriod = base.Columns["DepForPeriod"];
                this.columnCostAtStart = base.Columns["CostAtStart"];
                this.columnuseddays = base.Columns["useddays"];
                this.columnWDVason = base.Columns["WDVason"];
                this.columnAdditionalCost = base.Columns["AdditionalCost"];
                this.columnCostAdjust = base.Columns["CostAdjust"];
                this.columnDepAdjust = base.Columns["DepAdjust"];
                this.columnDep = base.Columns["Dep"];
                this.columnassettype_pid = base.Columns["assettype_pid"];
                this.columnassettypename = base.Columns["assettypename"];
                this.columnassetuser_pid = base.Columns["assetuser_pid"];
                this.columnassetusername = base.Columns["assetusername"];
                this.columnassetcategory_pid = base.Columns["assetcategory_pid"];
                this.columnassetcategoryname = base.Columns["assetcategoryname"];
                this.columnheadcategory_pid = base.Columns["headcategory_pid"];
                this.columnheadcategoryname = base.Columns["headcategoryname"];
                this.columnblock_pid = base.Columns["block_pid"];
                this.columnblockname = base.Columns["blockname"];
                this.columnheadblock_pid = base.Columns["headblock_pid"];
                this.columnheadblockname = base.Columns["headblockname"];
                this.columncostcenter_pid = base.Columns["costcenter_pid"];
                this.columncostcentername = base.Columns["costcentername"];
                this.columncustodian_pid = base.Columns["custodian_pid"];
                this.columncustodianname = base.Columns["custodianname"];
                this.columndepartment_pid = base.Columns["department_pid"];
                this.columndepartmentname = base.Columns["departmentname"];
                this.columninwardtype_pid = base.Columns["inwardtype_pid"];
                this.columninwardtypename = base.Columns["inwardtypename"];
                this.columnownershiptype_pid = base.Columns["ownershiptype_pid"];
                this.columnownershiptypename = base.Columns["ownershiptypename"];
                this.columnassetsubcategory_pid = base.Columns["assetsubcategory_pid"];
                this.columnassetsubcategoryname = base.Columns["assetsubcategoryname"];
                this.columngroup1 = base.Columns["group1"];
                this.columngroup2 = base.Columns["group2"];
                this.columngroup3 = base.Columns["group3"];
                this.columngroup1displayfield = base.Columns["group1displayfield"];
                this.columngroup2displayfield = base.Columns["group2displayfield"];
                this.columngroup3displayfield = base.Columns["group3displayfield"];
                this.columnTotalDepreciation = base.Columns["TotalDepreciation"];
                this.columnDepreciationUpto = base.Columns["DepreciationUpto"];
                this.columnAssetSaleDate = base.Columns["AssetSaleDate"];
                this.columnAssetDiscardDate = base.Columns["AssetDiscardDate"];
                this.columnAssetSalevalue = base.Columns["AssetSalevalue"];
                this.columnAssetDiscardvalue = base.Columns["AssetDiscardvalue"];
                this.columnLastVerificationDate = base.Columns["LastVerificationDate"];
                this.columnDaysSinceLastVerification = base.Columns["DaysSinceLastVerification"];
                this.columnassetcostbreakupdetails = base.Columns["assetcostbreakupdetails"];
                this.columnassetcostbreakupamount = base.Columns["assetcostbreakupamount"];
                this.columncostbreakup_pid = base.Columns["costbreakup_pid"];
                this.columnmanufacturername = base.Columns["manufacturername"];
                this.columnmanufacturingdate = base.Columns["manufacturingdate"];
                // depadj is a separate column with its own field, distinct from DepAdjust above,
                // even though both names start the same way. Each is bound by its exact name.
                this.columndepadj = base.Columns["depadj"];
                this.columndepdouble = base.Columns["depdouble"];
                this.columndeptriple = base.Columns["deptriple"];
                this.columndepaddl = base.Columns["depaddl"];
                this.columnbook_fid = base.Columns["book_fid"];
                this.columntransdate = base.Columns["transdate"];
                this.columndebit = base.Columns["debit"];
                this.columncredit = base.Columns["credit"];
                this.columnvendorname = base.Columns["vendorname"];
                this.columnexpirydate = base.Columns["expirydate"];
                this.columnWDVasat = base.Columns["WDVasat"];
                this.columnbook3cost = base.Columns["book3cost"];
                this.columnbook3accdep = base.Columns["book3accdep"];
                this.columnbook3usedate = base.Columns["book3usedate"];
                this.columnbook4cost = base.Columns["book4cost"];
                this.columnbook4accdep = base.Columns["book4accdep"];
                this.columnbook4usedate = base.Columns["book4usedate"];
                this.columnbook3name = base.Columns["book3name"];
                this.columnbook4name = base.Columns["book4name"];
                this.columnbook3inuse = base.Columns["book3inuse"];
                this.columnbook4inuse = base.Columns["book4inuse"];
                this.columnestimatedlife = base.Columns["estimatedlife"];
                this.columnbreakuptype = base.Columns["breakuptype"];
                this.columnassetgroup_pid = base.Columns["assetgroup_pid"];
                this.columnassetgroupname = base.Columns["assetgroupname"];
                this.columnserialno = base.Columns["serialno"];
            }
            
            /// <summary>
            /// Builds the full schema on an empty column collection. The order of the Add calls
            /// fixes each column's ordinal, and AdddtRegisterRow and ItemArray depend on that
            /// order. Running it a second time on the same table would fail, because Columns.Add
            /// rejects a name that already exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Each column is created with a name, a CLR data type, no computed expression (the
                // null argument), and Element mapping, which writes the column as a child element
                // when the table is saved as XML. The same pattern repeats for every column below.
                this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndeprate);
                this.columndepmethod = new global::System.Data.DataColumn("depmethod", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepmethod);
                this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetcode);
                this.columnassetcode1 = new global::System.Data.DataColumn("assetcode1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetcode1);
                this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetdetaildescription);
                // This id column is int, while most of the other _pid columns below are string.
                // Values must match that type, or the conversion in ItemArray throws. For example,
                // passing the text "12" to an int column is converted, but text that isn't a
                // number fails.
                this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetdetail_pid);
                this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnlocationname);
                // quantity is stored as text, not as a number. Sorting a view on it compares
                // strings, so "10" sorts before "9", and arithmetic needs the caller to parse it
                // first.
                this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnquantity);
                this.columndateofcapitalisation = new global::System.Data.DataColumn("dateofcapitalisation", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndateofcapitalisation);
                this.columnusedate = new global::System.Data.DataColumn("usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnusedate);
                this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnpurchasedate);
                this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncost);
                this.columnaccdep = new global::System.Data.DataColumn("accdep", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnaccdep);
                this.columnDepAtStart = new global::System.Data.DataColumn("DepAtStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepAtStart);
                this.columnDepForPeriod = new global::System.Data.DataColumn("DepForPeriod", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepForPeriod);
                this.columnCostAtStart = new global::System.Data.DataColumn("CostAtStart", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCostAtStart);
                this.columnuseddays = new global::System.Data.DataColumn("useddays", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnuseddays);
                this.columnWDVason = new global::System.Data.DataColumn("WDVason", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWDVason);
                this.columnAdditionalCost = new global::System.Data.DataColumn("AdditionalCost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAdditionalCost);
                this.columnCostAdjust = new global::System.Data.DataColumn("CostAdjust", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCostAdjust);
                this.columnDepAdjust = new global::System.Data.DataColumn("DepAdjust", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepAdjust);
                this.columnDep = new global::System.Data.DataColumn("Dep", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDep);
                // From here, the type, user, category, block, cost-center, custodian, department,
                // inward-type, ownership-type and subcategory ids are all string columns, unlike
                // assetdetail_pid above and costbreakup_pid and assetgroup_pid further down, which
                // are int.
                this.columnassettype_pid = new global::System.Data.DataColumn("assettype_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassettype_pid);
                this.columnassettypename = new global::System.Data.DataColumn("assettypename", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassettypename);
                this.columnassetuser_pid = new global::System.Data.DataColumn("assetuser_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetuser_pid);
                this.columnassetusername = new global::System.Data.DataColumn("assetusername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetusername);
                this.columnassetcategory_pid = new global::System.Data.DataColumn("assetcategory_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetcategory_pid);
                this.columnassetcategoryname = new global::System.Data.DataColumn("assetcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetcategoryname);
                this.columnheadcategory_pid = new global::System.Data.DataColumn("headcategory_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnheadcategory_pid);
                this.columnheadcategoryname = new global::System.Data.DataColumn("headcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnheadcategoryname);
                this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblock_pid);
                this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnblockname);
                this.columnheadblock_pid = new global::System.Data.DataColumn("headblock_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnheadblock_pid);
                this.columnheadblockname = new global::System.Data.DataColumn("headblockname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnheadblockname);
                this.columncostcenter_pid = new global::System.Data.DataColumn("costcenter_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncostcenter_pid);
                this.columncostcentername = new global::System.Data.DataColumn("costcentername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncostcentername);
                this.columncustodian_pid = new global::System.Data.DataColumn("custodian_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncustodian_pid);
                this.columncustodianname = new global::System.Data.DataColumn("custodianname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncustodianname);
                this.columndepartment_pid = new global::System.Data.DataColumn("department_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepartment_pid);
                this.columndepartmentname = new global::System.Data.DataColumn("departmentname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepartmentname);
                this.columninwardtype_pid = new global::System.Data.DataColumn("inwardtype_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columninwardtype_pid);
                this.columninwardtypename = new global::System.Data.DataColumn("inwardtypename", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columninwardtypename);
                this.columnownershiptype_pid = new global::System.Data.DataColumn("ownershiptype_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnownershiptype_pid);
                this.columnownershiptypename = new global::System.Data.DataColumn("ownershiptypename", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnownershiptypename);
                this.columnassetsubcategory_pid = new global::System.Data.DataColumn("assetsubcategory_pid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetsubcategory_pid);
                this.columnassetsubcategoryname = new global::System.Data.DataColumn("assetsubcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetsubcategoryname);
                this.columngroup1 = new global::System.Data.DataColumn("group1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngroup1);
                this.columngroup2 = new global::System.Data.DataColumn("group2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngroup2);
                this.columngroup3 = new global::System.Data.DataColumn("group3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngroup3);
                this.columngroup1displayfield = new global::System.Data.DataColumn("group1displayfield", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngroup1displayfield);
                this.columngroup2displayfield = new global::System.Data.DataColumn("group2displayfield", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngroup2displayfield);
                this.columngroup3displayfield = new global::System.Data.DataColumn("group3displayfield", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columngroup3displayfield);
                this.columnTotalDepreciation = new global::System.Data.DataColumn("TotalDepreciation", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalDepreciation);
                // Dates in this table are non-nullable DateTime on the AdddtRegisterRow path. A
                // row built through NewdtRegisterRow starts these columns as DBNull, because no
                // column here sets a default value.
                this.columnDepreciationUpto = new global::System.Data.DataColumn("DepreciationUpto", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDepreciationUpto);
                this.columnAssetSaleDate = new global::System.Data.DataColumn("AssetSaleDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssetSaleDate);
                this.columnAssetDiscardDate = new global::System.Data.DataColumn("AssetDiscardDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssetDiscardDate);
                this.columnAssetSalevalue = new global::System.Data.DataColumn("AssetSalevalue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssetSalevalue);
                this.columnAssetDiscardvalue = new global::System.Data.DataColumn("AssetDiscardvalue", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAssetDiscardvalue);
                this.columnLastVerificationDate = new global::System.Data.DataColumn("LastVerificationDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastVerificationDate);
                // Stored as a whole-number int count, unlike useddays, which is a double column.
                this.columnDaysSinceLastVerification = new global::System.Data.DataColumn("DaysSinceLastVerification", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDaysSinceLastVerification);
                this.columnassetcostbreakupdetails = new global::System.Data.DataColumn("assetcostbreakupdetails", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetcostbreakupdetails);
                this.columnassetcostbreakupamount = new global::System.Data.DataColumn("assetcostbreakupamount", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetcostbreakupamount);
                this.columncostbreakup_pid = new global::System.Data.DataColumn("costbreakup_pid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncostbreakup_pid);
                this.columnmanufacturername = new global::System.Data.DataColumn("manufacturername", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmanufacturername);
                this.columnmanufacturingdate = new global::System.Data.DataColumn("manufacturingdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnmanufacturingdate);
                this.columndepadj = new global::System.Data.DataColumn("depadj", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepadj);
                this.columndepdouble = new global::System.Data.DataColumn("depdouble", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepdouble);
                this.columndeptriple = new global::System.Data.DataColumn("deptriple", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndeptriple);
                this.columndepaddl = new global::System.Data.DataColumn("depaddl", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndepaddl);
                this.columnbook_fid = new global::System.Data.DataColumn("book_fid", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook_fid);
                this.columntransdate = new global::System.Data.DataColumn("transdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntransdate);
                this.columndebit = new global::System.Data.DataColumn("debit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columndebit);
                this.columncredit = new global::System.Data.DataColumn("credit", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columncredit);
                this.columnvendorname = new global::System.Data.DataColumn("vendorname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnvendorname);
                this.columnexpirydate = new global::System.Data.DataColumn("expirydate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnexpirydate);
                this.columnWDVasat = new global::System.Data.DataColumn("WDVasat", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWDVasat);
                this.columnbook3cost = new global::System.Data.DataColumn("book3cost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook3cost);
                this.columnbook3accdep = new global::System.Data.DataColumn("book3accdep", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook3accdep);
                this.columnbook3usedate = new global::System.Data.DataColumn("book3usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook3usedate);
                this.columnbook4cost = new global::System.Data.DataColumn("book4cost", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook4cost);
                this.columnbook4accdep = new global::System.Data.DataColumn("book4accdep", typeof(double), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook4accdep);
                this.columnbook4usedate = new global::System.Data.DataColumn("book4usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook4usedate);
                this.columnbook3name = new global::System.Data.DataColumn("book3name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook3name);
                this.columnbook4name = new global::System.Data.DataColumn("book4name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook4name);
                // book3inuse and book4inuse are int columns, not bool, so any integer value is
                // accepted and the caller decides what each value means.
                this.columnbook3inuse = new global::System.Data.DataColumn("book3inuse", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook3inuse);
                this.columnbook4inuse = new global::System.Data.DataColumn("book4inuse", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbook4inuse);
                this.columnestimatedlife = new global::System.Data.DataColumn("estimatedlife", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnestimatedlife);
                this.columnbreakuptype = new global::System.Data.DataColumn("breakuptype", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnbreakuptype);
                this.columnassetgroup_pid = new global::System.Data.DataColumn("assetgroup_pid", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetgroup_pid);
                this.columnassetgroupname = new global::System.Data.DataColumn("assetgroupname", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnassetgroupname);
                this.columnserialno = new global::System.Data.DataColumn("serialno", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnserialno);
                // Only the display caption changes. The column name used by InitVars, ItemArray
                // lookups and XML is still assetdetaildescription, so code that looks the column
                // up by "assetremarks" will not find it.
                this.columnassetdetaildescription.Caption = "assetremarks";
            }
            
            /// <summary>
            /// Returns a detached typed row with this table's schema. It is not in Rows until the
            /// caller adds it, and any column not set stays DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtRegisterRow NewdtRegisterRow() {
                // The cast holds because NewRow builds rows through NewRowFromBuilder below.
                return ((dtRegisterRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Called by the base class for every row it creates, including rows made by NewRow and
            /// rows made while loading data. This is what makes all rows in this table
            /// dtRegisterRow instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The builder is supplied by the base class and ties the new row to this table's
                // columns.
                return new dtRegisterRow(builder);
            }
            
            /// <summary>
            /// The base class uses this type when it builds arrays of rows, so arrays such as the
            /// results of Select can be cast to dtRegisterRow arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(dtRegisterRow);
            }
            
            /// <summary>
            /// Runs after a row change has been applied, for example after an add, a field change,
            /// a commit or a rollback, with the kind of change given in e.Action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // Calling the base first raises the plain RowChanged event, so its subscribers run
                // before the typed event below.
                base.OnRowChanged(e);
                // The typed event is raised only when it has at least one subscriber, which avoids
                // a null invocation.
                if ((this.dtRegisterRowChanged != null)) {
                    // e.Row is cast to the typed row so handlers get typed access. This is valid
                    // because every row in this table is created as dtRegisterRow.
                    this.dtRegisterRowChanged(this, new dtRegisterRowChangeEvent(((dtRegisterRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change is applied. An exception thrown by a handler here stops the
            /// change, for example the add started by Rows.Add in AdddtRegisterRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Base first, so plain RowChanging subscribers see the change before typed ones,
                // following the same order as OnRowChanged.
                base.OnRowChanging(e);
                if ((this.dtRegisterRowChanging != null)) {
                    this.dtRegisterRowChanging(this, new dtRegisterRowChangeEvent(((dtRegisterRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs after the row has been marked deleted. Reading a deleted row's current values
            /// throws, so handlers should use the original version or only the row reference.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // Base first, so the plain RowDeleted event fires before the typed one.
                base.OnRowDeleted(e);
                if ((this.dtRegisterRowDeleted != null)) {
                    this.dtRegisterRowDeleted(this, new dtRegisterRowChangeEvent(((dtRegisterRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before the delete is applied, while the row's values can still be read. A
            /// handler that throws here stops the delete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Same ordering as the other overrides: the base event first, then the typed
                // event.
                base.OnRowDeleting(e);
                if ((this.dtRegisterRowDeleting != null)) {
                    this.dtRegisterRowDeleting(this, new dtRegisterRowChangeEvent(((dtRegisterRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row from the table right away, instead of leaving it marked Deleted in
            /// Rows. A removed row therefore leaves no pending delete in the table for later change
            /// processing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovedtRegisterRow(dtRegisterRow row) {
                // Removal goes through the row delete path, so the deleting and deleted overrides
                // above fire for this row as well.
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
