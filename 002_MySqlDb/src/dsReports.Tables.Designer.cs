#pragma warning disable 1591

/// <summary>
///Represents a strongly typed in-memory cache of data.
///</summary>
public partial class dsReports : global::System.Data.DataSet {
    
    private dtCommonDataTable tabledtCommon;
    
    private dtMasterFieldsDataTable tabledtMasterFields;
    
    private dtAcquisitionDateDataTable tabledtAcquisitionDate;
    
    private dtDiscardDataTable tabledtDiscard;
    
    private dtSalesDataTable tabledtSales;
    
    private dtWriteOffDataTable tabledtWriteOff;
    
    private dtInsuranceDataTable tabledtInsurance;
    
    private dtVerificationDataTable tabledtVerification;
    
    private dtAmcDataTable tabledtAmc;
    
    private dtWarrantyDataTable tabledtWarranty;
    
    private dtITADataTable tabledtITA;
    
    private dtITA_ITR6DataTable tabledtITA_ITR6;
    
    private dtScheduleDataTable tabledtSchedule;
    
    private dtSchedulePreviousDataTable tabledtSchedulePrevious;
    
    private dtRegisterDataTable tabledtRegister;
    
    private dtDepComparisonFromDataTable tabledtDepComparisonFrom;
    
    private dtDepComparisonToDataTable tabledtDepComparisonTo;
    
    private dtDepCalculationITDataTable tabledtDepCalculationIT;
    
    private dtNonItDepDataTable tabledtNonItDep;
    
    private dtItDepDataTable tabledtItDep;
    
    private tbl_locationDataTable tabletbl_location;
    
    private dt3CDDataTable tabledt3CD;
    
    private dtPLDataTable tabledtPL;
    
    private dtAssetBarcodeDataTable tabledtAssetBarcode;
    
    private dtAssetLabelDataTable tabledtAssetLabel;
    
    private dtAssetRelocationDataTable tabledtAssetRelocation;
    
    private dtDepreciationDetailBook4DataTable tabledtDepreciationDetailBook4;
    
    private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public dsReports() {
        this.BeginInit();
        this.InitClass();
        global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
        base.Tables.CollectionChanged += schemaChangedHandler;
        base.Relations.CollectionChanged += schemaChangedHandler;
        this.EndInit();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected dsReports(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
            base(info, context, false) {
        if ((this.IsBinarySerialized(info, context) == true)) {
            this.InitVars(false);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            this.Tables.CollectionChanged += schemaChangedHandler1;
            this.Relations.CollectionChanged += schemaChangedHandler1;
            return;
        }
        string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
        if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
            global::System.Data.DataSet ds = new global::System.Data.DataSet();
            ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            if ((ds.Tables["dtCommon"] != null)) {
                base.Tables.Add(new dtCommonDataTable(ds.Tables["dtCommon"]));
            }
            if ((ds.Tables["dtMasterFields"] != null)) {
                base.Tables.Add(new dtMasterFieldsDataTable(ds.Tables["dtMasterFields"]));
            }
            if ((ds.Tables["dtAcquisitionDate"] != null)) {
                base.Tables.Add(new dtAcquisitionDateDataTable(ds.Tables["dtAcquisitionDate"]));
            }
            if ((ds.Tables["dtDiscard"] != null)) {
                base.Tables.Add(new dtDiscardDataTable(ds.Tables["dtDiscard"]));
            }
            if ((ds.Tables["dtSales"] != null)) {
                base.Tables.Add(new dtSalesDataTable(ds.Tables["dtSales"]));
            }
            if ((ds.Tables["dtWriteOff"] != null)) {
                base.Tables.Add(new dtWriteOffDataTable(ds.Tables["dtWriteOff"]));
            }
            if ((ds.Tables["dtInsurance"] != null)) {
                base.Tables.Add(new dtInsuranceDataTable(ds.Tables["dtInsurance"]));
            }
            if ((ds.Tables["dtVerification"] != null)) {
                base.Tables.Add(new dtVerificationDataTable(ds.Tables["dtVerification"]));
            }
            if ((ds.Tables["dtAmc"] != null)) {
                base.Tables.Add(new dtAmcDataTable(ds.Tables["dtAmc"]));
            }
            if ((ds.Tables["dtWarranty"] != null)) {
                base.Tables.Add(new dtWarrantyDataTable(ds.Tables["dtWarranty"]));
            }
            if ((ds.Tables["dtITA"] != null)) {
                base.Tables.Add(new dtITADataTable(ds.Tables["dtITA"]));
            }
            if ((ds.Tables["dtITA_ITR6"] != null)) {
                base.Tables.Add(new dtITA_ITR6DataTable(ds.Tables["dtITA_ITR6"]));
            }
            if ((ds.Tables["dtSchedule"] != null)) {
                base.Tables.Add(new dtScheduleDataTable(ds.Tables["dtSchedule"]));
            }
            if ((ds.Tables["dtSchedulePrevious"] != null)) {
                base.Tables.Add(new dtSchedulePreviousDataTable(ds.Tables["dtSchedulePrevious"]));
            }
            if ((ds.Tables["dtRegister"] != null)) {
                base.Tables.Add(new dtRegisterDataTable(ds.Tables["dtRegister"]));
            }
            if ((ds.Tables["dtDepComparisonFrom"] != null)) {
                base.Tables.Add(new dtDepComparisonFromDataTable(ds.Tables["dtDepComparisonFrom"]));
            }
            if ((ds.Tables["dtDepComparisonTo"] != null)) {
                base.Tables.Add(new dtDepComparisonToDataTable(ds.Tables["dtDepComparisonTo"]));
            }
            if ((ds.Tables["dtDepCalculationIT"] != null)) {
                base.Tables.Add(new dtDepCalculationITDataTable(ds.Tables["dtDepCalculationIT"]));
            }
            if ((ds.Tables["dtNonItDep"] != null)) {
                base.Tables.Add(new dtNonItDepDataTable(ds.Tables["dtNonItDep"]));
            }
            if ((ds.Tables["dtItDep"] != null)) {
                base.Tables.Add(new dtItDepDataTable(ds.Tables["dtItDep"]));
            }
            if ((ds.Tables["tbl_location"] != null)) {
                base.Tables.Add(new tbl_locationDataTable(ds.Tables["tbl_location"]));
            }
            if ((ds.Tables["dt3CD"] != null)) {
                base.Tables.Add(new dt3CDDataTable(ds.Tables["dt3CD"]));
            }
            if ((ds.Tables["dtPL"] != null)) {
                base.Tables.Add(new dtPLDataTable(ds.Tables["dtPL"]));
            }
            if ((ds.Tables["dtAssetBarcode"] != null)) {
                base.Tables.Add(new dtAssetBarcodeDataTable(ds.Tables["dtAssetBarcode"]));
            }
            if ((ds.Tables["dtAssetLabel"] != null)) {
                base.Tables.Add(new dtAssetLabelDataTable(ds.Tables["dtAssetLabel"]));
            }
            if ((ds.Tables["dtAssetRelocation"] != null)) {
                base.Tables.Add(new dtAssetRelocationDataTable(ds.Tables["dtAssetRelocation"]));
            }
            if ((ds.Tables["dtDepreciationDetailBook4"] != null)) {
                base.Tables.Add(new dtDepreciationDetailBook4DataTable(ds.Tables["dtDepreciationDetailBook4"]));
            }
            this.DataSetName = ds.DataSetName;
            this.Prefix = ds.Prefix;
            this.Namespace = ds.Namespace;
            this.Locale = ds.Locale;
            this.CaseSensitive = ds.CaseSensitive;
            this.EnforceConstraints = ds.EnforceConstraints;
            this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
            this.InitVars();
        }
        else {
            this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
        }
        this.GetSerializationData(info, context);
        global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
        base.Tables.CollectionChanged += schemaChangedHandler;
        this.Relations.CollectionChanged += schemaChangedHandler;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtCommonDataTable dtCommon {
        get {
            return this.tabledtCommon;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtMasterFieldsDataTable dtMasterFields {
        get {
            return this.tabledtMasterFields;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtAcquisitionDateDataTable dtAcquisitionDate {
        get {
            return this.tabledtAcquisitionDate;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtDiscardDataTable dtDiscard {
        get {
            return this.tabledtDiscard;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtSalesDataTable dtSales {
        get {
            return this.tabledtSales;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtWriteOffDataTable dtWriteOff {
        get {
            return this.tabledtWriteOff;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtInsuranceDataTable dtInsurance {
        get {
            return this.tabledtInsurance;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtVerificationDataTable dtVerification {
        get {
            return this.tabledtVerification;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtAmcDataTable dtAmc {
        get {
            return this.tabledtAmc;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtWarrantyDataTable dtWarranty {
        get {
            return this.tabledtWarranty;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtITADataTable dtITA {
        get {
            return this.tabledtITA;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtITA_ITR6DataTable dtITA_ITR6 {
        get {
            return this.tabledtITA_ITR6;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtScheduleDataTable dtSchedule {
        get {
            return this.tabledtSchedule;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtSchedulePreviousDataTable dtSchedulePrevious {
        get {
            return this.tabledtSchedulePrevious;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtRegisterDataTable dtRegister {
        get {
            return this.tabledtRegister;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtDepComparisonFromDataTable dtDepComparisonFrom {
        get {
            return this.tabledtDepComparisonFrom;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtDepComparisonToDataTable dtDepComparisonTo {
        get {
            return this.tabledtDepComparisonTo;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtDepCalculationITDataTable dtDepCalculationIT {
        get {
            return this.tabledtDepCalculationIT;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtNonItDepDataTable dtNonItDep {
        get {
            return this.tabledtNonItDep;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtItDepDataTable dtItDep {
        get {
            return this.tabledtItDep;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public tbl_locationDataTable tbl_location {
        get {
            return this.tabletbl_location;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dt3CDDataTable dt3CD {
        get {
            return this.tabledt3CD;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtPLDataTable dtPL {
        get {
            return this.tabledtPL;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtAssetBarcodeDataTable dtAssetBarcode {
        get {
            return this.tabledtAssetBarcode;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtAssetLabelDataTable dtAssetLabel {
        get {
            return this.tabledtAssetLabel;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtAssetRelocationDataTable dtAssetRelocation {
        get {
            return this.tabledtAssetRelocation;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.Browsable(false)]
    [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
    public dtDepreciationDetailBook4DataTable dtDepreciationDetailBook4 {
        get {
            return this.tabledtDepreciationDetailBook4;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.BrowsableAttribute(true)]
    [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
    public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
        get {
            return this._schemaSerializationMode;
        }
        set {
            this._schemaSerializationMode = value;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public new global::System.Data.DataTableCollection Tables {
        get {
            return base.Tables;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.ComponentModel.DesignerSerializationVisibilityAttribute(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
    public new global::System.Data.DataRelationCollection Relations {
        get {
            return base.Relations;
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void InitializeDerivedDataSet() {
        this.BeginInit();
        this.InitClass();
        this.EndInit();
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override global::System.Data.DataSet Clone() {
        dsReports cln = ((dsReports)(base.Clone()));
        cln.InitVars();
        cln.SchemaSerializationMode = this.SchemaSerializationMode;
        return cln;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override bool ShouldSerializeTables() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override bool ShouldSerializeRelations() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
        if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
            this.Reset();
            global::System.Data.DataSet ds = new global::System.Data.DataSet();
            ds.ReadXml(reader);
            if ((ds.Tables["dtCommon"] != null)) {
                base.Tables.Add(new dtCommonDataTable(ds.Tables["dtCommon"]));
            }
            if ((ds.Tables["dtMasterFields"] != null)) {
                base.Tables.Add(new dtMasterFieldsDataTable(ds.Tables["dtMasterFields"]));
            }
            if ((ds.Tables["dtAcquisitionDate"] != null)) {
                base.Tables.Add(new dtAcquisitionDateDataTable(ds.Tables["dtAcquisitionDate"]));
            }
            if ((ds.Tables["dtDiscard"] != null)) {
                base.Tables.Add(new dtDiscardDataTable(ds.Tables["dtDiscard"]));
            }
            if ((ds.Tables["dtSales"] != null)) {
                base.Tables.Add(new dtSalesDataTable(ds.Tables["dtSales"]));
            }
            if ((ds.Tables["dtWriteOff"] != null)) {
                base.Tables.Add(new dtWriteOffDataTable(ds.Tables["dtWriteOff"]));
            }
            if ((ds.Tables["dtInsurance"] != null)) {
                base.Tables.Add(new dtInsuranceDataTable(ds.Tables["dtInsurance"]));
            }
            if ((ds.Tables["dtVerification"] != null)) {
                base.Tables.Add(new dtVerificationDataTable(ds.Tables["dtVerification"]));
            }
            if ((ds.Tables["dtAmc"] != null)) {
                base.Tables.Add(new dtAmcDataTable(ds.Tables["dtAmc"]));
            }
            if ((ds.Tables["dtWarranty"] != null)) {
                base.Tables.Add(new dtWarrantyDataTable(ds.Tables["dtWarranty"]));
            }
            if ((ds.Tables["dtITA"] != null)) {
                base.Tables.Add(new dtITADataTable(ds.Tables["dtITA"]));
            }
            if ((ds.Tables["dtITA_ITR6"] != null)) {
                base.Tables.Add(new dtITA_ITR6DataTable(ds.Tables["dtITA_ITR6"]));
            }
            if ((ds.Tables["dtSchedule"] != null)) {
                base.Tables.Add(new dtScheduleDataTable(ds.Tables["dtSchedule"]));
            }
            if ((ds.Tables["dtSchedulePrevious"] != null)) {
                base.Tables.Add(new dtSchedulePreviousDataTable(ds.Tables["dtSchedulePrevious"]));
            }
            if ((ds.Tables["dtRegister"] != null)) {
                base.Tables.Add(new dtRegisterDataTable(ds.Tables["dtRegister"]));
            }
            if ((ds.Tables["dtDepComparisonFrom"] != null)) {
                base.Tables.Add(new dtDepComparisonFromDataTable(ds.Tables["dtDepComparisonFrom"]));
            }
            if ((ds.Tables["dtDepComparisonTo"] != null)) {
                base.Tables.Add(new dtDepComparisonToDataTable(ds.Tables["dtDepComparisonTo"]));
            }
            if ((ds.Tables["dtDepCalculationIT"] != null)) {
                base.Tables.Add(new dtDepCalculationITDataTable(ds.Tables["dtDepCalculationIT"]));
            }
            if ((ds.Tables["dtNonItDep"] != null)) {
                base.Tables.Add(new dtNonItDepDataTable(ds.Tables["dtNonItDep"]));
            }
            if ((ds.Tables["dtItDep"] != null)) {
                base.Tables.Add(new dtItDepDataTable(ds.Tables["dtItDep"]));
            }
            if ((ds.Tables["tbl_location"] != null)) {
                base.Tables.Add(new tbl_locationDataTable(ds.Tables["tbl_location"]));
            }
            if ((ds.Tables["dt3CD"] != null)) {
                base.Tables.Add(new dt3CDDataTable(ds.Tables["dt3CD"]));
            }
            if ((ds.Tables["dtPL"] != null)) {
                base.Tables.Add(new dtPLDataTable(ds.Tables["dtPL"]));
            }
            if ((ds.Tables["dtAssetBarcode"] != null)) {
                base.Tables.Add(new dtAssetBarcodeDataTable(ds.Tables["dtAssetBarcode"]));
            }
            if ((ds.Tables["dtAssetLabel"] != null)) {
                base.Tables.Add(new dtAssetLabelDataTable(ds.Tables["dtAssetLabel"]));
            }
            if ((ds.Tables["dtAssetRelocation"] != null)) {
                base.Tables.Add(new dtAssetRelocationDataTable(ds.Tables["dtAssetRelocation"]));
            }
            if ((ds.Tables["dtDepreciationDetailBook4"] != null)) {
                base.Tables.Add(new dtDepreciationDetailBook4DataTable(ds.Tables["dtDepreciationDetailBook4"]));
            }
            this.DataSetName = ds.DataSetName;
            this.Prefix = ds.Prefix;
            this.Namespace = ds.Namespace;
            this.Locale = ds.Locale;
            this.CaseSensitive = ds.CaseSensitive;
            this.EnforceConstraints = ds.EnforceConstraints;
            this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
            this.InitVars();
        }
        else {
            this.ReadXml(reader);
            this.InitVars();
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
        global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
        this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
        stream.Position = 0;
        return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal void InitVars() {
        this.InitVars(true);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal void InitVars(bool initTable) {
        this.tabledtCommon = ((dtCommonDataTable)(base.Tables["dtCommon"]));
        if ((initTable == true)) {
            if ((this.tabledtCommon != null)) {
                this.tabledtCommon.InitVars();
            }
        }
        this.tabledtMasterFields = ((dtMasterFieldsDataTable)(base.Tables["dtMasterFields"]));
        if ((initTable == true)) {
            if ((this.tabledtMasterFields != null)) {
                this.tabledtMasterFields.InitVars();
            }
        }
        this.tabledtAcquisitionDate = ((dtAcquisitionDateDataTable)(base.Tables["dtAcquisitionDate"]));
        if ((initTable == true)) {
            if ((this.tabledtAcquisitionDate != null)) {
                this.tabledtAcquisitionDate.InitVars();
            }
        }
        this.tabledtDiscard = ((dtDiscardDataTable)(base.Tables["dtDiscard"]));
        if ((initTable == true)) {
            if ((this.tabledtDiscard != null)) {
                this.tabledtDiscard.InitVars();
            }
        }
        this.tabledtSales = ((dtSalesDataTable)(base.Tables["dtSales"]));
        if ((initTable == true)) {
            if ((this.tabledtSales != null)) {
                this.tabledtSales.InitVars();
            }
        }
        this.tabledtWriteOff = ((dtWriteOffDataTable)(base.Tables["dtWriteOff"]));
        if ((initTable == true)) {
            if ((this.tabledtWriteOff != null)) {
                this.tabledtWriteOff.InitVars();
            }
        }
        this.tabledtInsurance = ((dtInsuranceDataTable)(base.Tables["dtInsurance"]));
        if ((initTable == true)) {
            if ((this.tabledtInsurance != null)) {
                this.tabledtInsurance.InitVars();
            }
        }
        this.tabledtVerification = ((dtVerificationDataTable)(base.Tables["dtVerification"]));
        if ((initTable == true)) {
            if ((this.tabledtVerification != null)) {
                this.tabledtVerification.InitVars();
            }
        }
        this.tabledtAmc = ((dtAmcDataTable)(base.Tables["dtAmc"]));
        if ((initTable == true)) {
            if ((this.tabledtAmc != null)) {
                this.tabledtAmc.InitVars();
            }
        }
        this.tabledtWarranty = ((dtWarrantyDataTable)(base.Tables["dtWarranty"]));
        if ((initTable == true)) {
            if ((this.tabledtWarranty != null)) {
                this.tabledtWarranty.InitVars();
            }
        }
        this.tabledtITA = ((dtITADataTable)(base.Tables["dtITA"]));
        if ((initTable == true)) {
            if ((this.tabledtITA != null)) {
                this.tabledtITA.InitVars();
            }
        }
        this.tabledtITA_ITR6 = ((dtITA_ITR6DataTable)(base.Tables["dtITA_ITR6"]));
        if ((initTable == true)) {
            if ((this.tabledtITA_ITR6 != null)) {
                this.tabledtITA_ITR6.InitVars();
            }
        }
        this.tabledtSchedule = ((dtScheduleDataTable)(base.Tables["dtSchedule"]));
        if ((initTable == true)) {
            if ((this.tabledtSchedule != null)) {
                this.tabledtSchedule.InitVars();
            }
        }
        this.tabledtSchedulePrevious = ((dtSchedulePreviousDataTable)(base.Tables["dtSchedulePrevious"]));
        if ((initTable == true)) {
            if ((this.tabledtSchedulePrevious != null)) {
                this.tabledtSchedulePrevious.InitVars();
            }
        }
        this.tabledtRegister = ((dtRegisterDataTable)(base.Tables["dtRegister"]));
        if ((initTable == true)) {
            if ((this.tabledtRegister != null)) {
                this.tabledtRegister.InitVars();
            }
        }
        this.tabledtDepComparisonFrom = ((dtDepComparisonFromDataTable)(base.Tables["dtDepComparisonFrom"]));
        if ((initTable == true)) {
            if ((this.tabledtDepComparisonFrom != null)) {
                this.tabledtDepComparisonFrom.InitVars();
            }
        }
        this.tabledtDepComparisonTo = ((dtDepComparisonToDataTable)(base.Tables["dtDepComparisonTo"]));
        if ((initTable == true)) {
            if ((this.tabledtDepComparisonTo != null)) {
                this.tabledtDepComparisonTo.InitVars();
            }
        }
        this.tabledtDepCalculationIT = ((dtDepCalculationITDataTable)(base.Tables["dtDepCalculationIT"]));
        if ((initTable == true)) {
            if ((this.tabledtDepCalculationIT != null)) {
                this.tabledtDepCalculationIT.InitVars();
            }
        }
        this.tabledtNonItDep = ((dtNonItDepDataTable)(base.Tables["dtNonItDep"]));
        if ((initTable == true)) {
            if ((this.tabledtNonItDep != null)) {
                this.tabledtNonItDep.InitVars();
            }
        }
        this.tabledtItDep = ((dtItDepDataTable)(base.Tables["dtItDep"]));
        if ((initTable == true)) {
            if ((this.tabledtItDep != null)) {
                this.tabledtItDep.InitVars();
            }
        }
        this.tabletbl_location = ((tbl_locationDataTable)(base.Tables["tbl_location"]));
        if ((initTable == true)) {
            if ((this.tabletbl_location != null)) {
                this.tabletbl_location.InitVars();
            }
        }
        this.tabledt3CD = ((dt3CDDataTable)(base.Tables["dt3CD"]));
        if ((initTable == true)) {
            if ((this.tabledt3CD != null)) {
                this.tabledt3CD.InitVars();
            }
        }
        this.tabledtPL = ((dtPLDataTable)(base.Tables["dtPL"]));
        if ((initTable == true)) {
            if ((this.tabledtPL != null)) {
                this.tabledtPL.InitVars();
            }
        }
        this.tabledtAssetBarcode = ((dtAssetBarcodeDataTable)(base.Tables["dtAssetBarcode"]));
        if ((initTable == true)) {
            if ((this.tabledtAssetBarcode != null)) {
                this.tabledtAssetBarcode.InitVars();
            }
        }
        this.tabledtAssetLabel = ((dtAssetLabelDataTable)(base.Tables["dtAssetLabel"]));
        if ((initTable == true)) {
            if ((this.tabledtAssetLabel != null)) {
                this.tabledtAssetLabel.InitVars();
            }
        }
        this.tabledtAssetRelocation = ((dtAssetRelocationDataTable)(base.Tables["dtAssetRelocation"]));
        if ((initTable == true)) {
            if ((this.tabledtAssetRelocation != null)) {
                this.tabledtAssetRelocation.InitVars();
            }
        }
        this.tabledtDepreciationDetailBook4 = ((dtDepreciationDetailBook4DataTable)(base.Tables["dtDepreciationDetailBook4"]));
        if ((initTable == true)) {
            if ((this.tabledtDepreciationDetailBook4 != null)) {
                this.tabledtDepreciationDetailBook4.InitVars();
            }
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private void InitClass() {
        this.DataSetName = "dsReports";
        this.Prefix = "";
        this.Namespace = "http://tempuri.org/dsReports.xsd";
        this.EnforceConstraints = true;
        this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
        this.tabledtCommon = new dtCommonDataTable();
        base.Tables.Add(this.tabledtCommon);
        this.tabledtMasterFields = new dtMasterFieldsDataTable();
        base.Tables.Add(this.tabledtMasterFields);
        this.tabledtAcquisitionDate = new dtAcquisitionDateDataTable();
        base.Tables.Add(this.tabledtAcquisitionDate);
        this.tabledtDiscard = new dtDiscardDataTable();
        base.Tables.Add(this.tabledtDiscard);
        this.tabledtSales = new dtSalesDataTable();
        base.Tables.Add(this.tabledtSales);
        this.tabledtWriteOff = new dtWriteOffDataTable();
        base.Tables.Add(this.tabledtWriteOff);
        this.tabledtInsurance = new dtInsuranceDataTable();
        base.Tables.Add(this.tabledtInsurance);
        this.tabledtVerification = new dtVerificationDataTable();
        base.Tables.Add(this.tabledtVerification);
        this.tabledtAmc = new dtAmcDataTable();
        base.Tables.Add(this.tabledtAmc);
        this.tabledtWarranty = new dtWarrantyDataTable();
        base.Tables.Add(this.tabledtWarranty);
        this.tabledtITA = new dtITADataTable();
        base.Tables.Add(this.tabledtITA);
        this.tabledtITA_ITR6 = new dtITA_ITR6DataTable();
        base.Tables.Add(this.tabledtITA_ITR6);
        this.tabledtSchedule = new dtScheduleDataTable();
        base.Tables.Add(this.tabledtSchedule);
        this.tabledtSchedulePrevious = new dtSchedulePreviousDataTable();
        base.Tables.Add(this.tabledtSchedulePrevious);
        this.tabledtRegister = new dtRegisterDataTable();
        base.Tables.Add(this.tabledtRegister);
        this.tabledtDepComparisonFrom = new dtDepComparisonFromDataTable();
        base.Tables.Add(this.tabledtDepComparisonFrom);
        this.tabledtDepComparisonTo = new dtDepComparisonToDataTable();
        base.Tables.Add(this.tabledtDepComparisonTo);
        this.tabledtDepCalculationIT = new dtDepCalculationITDataTable();
        base.Tables.Add(this.tabledtDepCalculationIT);
        this.tabledtNonItDep = new dtNonItDepDataTable();
        base.Tables.Add(this.tabledtNonItDep);
        this.tabledtItDep = new dtItDepDataTable();
        base.Tables.Add(this.tabledtItDep);
        this.tabletbl_location = new tbl_locationDataTable();
        base.Tables.Add(this.tabletbl_location);
        this.tabledt3CD = new dt3CDDataTable();
        base.Tables.Add(this.tabledt3CD);
        this.tabledtPL = new dtPLDataTable();
        base.Tables.Add(this.tabledtPL);
        this.tabledtAssetBarcode = new dtAssetBarcodeDataTable();
        base.Tables.Add(this.tabledtAssetBarcode);
        this.tabledtAssetLabel = new dtAssetLabelDataTable();
        base.Tables.Add(this.tabledtAssetLabel);
        this.tabledtAssetRelocation = new dtAssetRelocationDataTable();
        base.Tables.Add(this.tabledtAssetRelocation);
        this.tabledtDepreciationDetailBook4 = new dtDepreciationDetailBook4DataTable();
        base.Tables.Add(this.tabledtDepreciationDetailBook4);
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtCommon() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtMasterFields() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtAcquisitionDate() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtDiscard() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtSales() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtWriteOff() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtInsurance() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtVerification() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtAmc() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtWarranty() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtITA() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtITA_ITR6() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtSchedule() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtSchedulePrevious() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtRegister() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtDepComparisonFrom() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtDepComparisonTo() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtDepCalculationIT() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtNonItDep() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtItDep() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializetbl_location() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedt3CD() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtPL() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtAssetBarcode() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtAssetLabel() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtAssetRelocation() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private bool ShouldSerializedtDepreciationDetailBook4() {
        return false;
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
        if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
            this.InitVars();
        }
    }
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
        dsReports ds = new dsReports();
        global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
        global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
        global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
        any.Namespace = ds.Namespace;
        sequence.Items.Add(any);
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
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtCommonDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnshowdetails;
        
        private global::System.Data.DataColumn columncompanylogo;
        
        private global::System.Data.DataColumn columnfiltertext;
        
        private global::System.Data.DataColumn columncompanyaddress;
        
        private global::System.Data.DataColumn columncompanyname;
        
        private global::System.Data.DataColumn columnreportname;
        
        private global::System.Data.DataColumn columndatefrom;
        
        private global::System.Data.DataColumn columndateto;
        
        private global::System.Data.DataColumn columnamountinwords;
        
        private global::System.Data.DataColumn columnamount;
        
        private global::System.Data.DataColumn columnperiodname;
        
        private global::System.Data.DataColumn columnbookname;
        
        private global::System.Data.DataColumn columngroupby;
        
        private global::System.Data.DataColumn columngroupby2;
        
        private global::System.Data.DataColumn columnreporttype;
        
        private global::System.Data.DataColumn columngrouplevel;
        
        private global::System.Data.DataColumn columnreportcomments;
        
        private global::System.Data.DataColumn columncompanyperiodtype;
        
        private global::System.Data.DataColumn columndepreciationindetail;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtCommonDataTable() {
            this.TableName = "dtCommon";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtCommonDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtCommonDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn showdetailsColumn {
            get {
                return this.columnshowdetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn companylogoColumn {
            get {
                return this.columncompanylogo;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn filtertextColumn {
            get {
                return this.columnfiltertext;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn companyaddressColumn {
            get {
                return this.columncompanyaddress;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn companynameColumn {
            get {
                return this.columncompanyname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn reportnameColumn {
            get {
                return this.columnreportname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn datefromColumn {
            get {
                return this.columndatefrom;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn datetoColumn {
            get {
                return this.columndateto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amountinwordsColumn {
            get {
                return this.columnamountinwords;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amountColumn {
            get {
                return this.columnamount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn periodnameColumn {
            get {
                return this.columnperiodname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn booknameColumn {
            get {
                return this.columnbookname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn groupbyColumn {
            get {
                return this.columngroupby;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn groupby2Column {
            get {
                return this.columngroupby2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn reporttypeColumn {
            get {
                return this.columnreporttype;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn grouplevelColumn {
            get {
                return this.columngrouplevel;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn reportcommentsColumn {
            get {
                return this.columnreportcomments;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn companyperiodtypeColumn {
            get {
                return this.columncompanyperiodtype;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationindetailColumn {
            get {
                return this.columndepreciationindetail;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtCommonRow this[int index] {
            get {
                return ((dtCommonRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtCommonRow(dtCommonRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtCommonDataTable cln = ((dtCommonDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtCommonDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnshowdetails = base.Columns["showdetails"];
            this.columncompanylogo = base.Columns["companylogo"];
            this.columnfiltertext = base.Columns["filtertext"];
            this.columncompanyaddress = base.Columns["companyaddress"];
            this.columncompanyname = base.Columns["companyname"];
            this.columnreportname = base.Columns["reportname"];
            this.columndatefrom = base.Columns["datefrom"];
            this.columndateto = base.Columns["dateto"];
            this.columnamountinwords = base.Columns["amountinwords"];
            this.columnamount = base.Columns["amount"];
            this.columnperiodname = base.Columns["periodname"];
            this.columnbookname = base.Columns["bookname"];
            this.columngroupby = base.Columns["groupby"];
            this.columngroupby2 = base.Columns["groupby2"];
            this.columnreporttype = base.Columns["reporttype"];
            this.columngrouplevel = base.Columns["grouplevel"];
            this.columnreportcomments = base.Columns["reportcomments"];
            this.columncompanyperiodtype = base.Columns["companyperiodtype"];
            this.columndepreciationindetail = base.Columns["depreciationindetail"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnshowdetails = new global::System.Data.DataColumn("showdetails", typeof(bool), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnshowdetails);
            this.columncompanylogo = new global::System.Data.DataColumn("companylogo", typeof(byte[]), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompanylogo);
            this.columnfiltertext = new global::System.Data.DataColumn("filtertext", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfiltertext);
            this.columncompanyaddress = new global::System.Data.DataColumn("companyaddress", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompanyaddress);
            this.columncompanyname = new global::System.Data.DataColumn("companyname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompanyname);
            this.columnreportname = new global::System.Data.DataColumn("reportname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnreportname);
            this.columndatefrom = new global::System.Data.DataColumn("datefrom", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndatefrom);
            this.columndateto = new global::System.Data.DataColumn("dateto", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndateto);
            this.columnamountinwords = new global::System.Data.DataColumn("amountinwords", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamountinwords);
            this.columnamount = new global::System.Data.DataColumn("amount", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamount);
            this.columnperiodname = new global::System.Data.DataColumn("periodname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnperiodname);
            this.columnbookname = new global::System.Data.DataColumn("bookname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnbookname);
            this.columngroupby = new global::System.Data.DataColumn("groupby", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columngroupby);
            this.columngroupby2 = new global::System.Data.DataColumn("groupby2", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columngroupby2);
            this.columnreporttype = new global::System.Data.DataColumn("reporttype", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnreporttype);
            this.columngrouplevel = new global::System.Data.DataColumn("grouplevel", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columngrouplevel);
            this.columnreportcomments = new global::System.Data.DataColumn("reportcomments", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnreportcomments);
            this.columncompanyperiodtype = new global::System.Data.DataColumn("companyperiodtype", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompanyperiodtype);
            this.columndepreciationindetail = new global::System.Data.DataColumn("depreciationindetail", typeof(bool), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationindetail);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtCommonRow NewdtCommonRow() {
            return ((dtCommonRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtCommonRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtCommonRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtCommonRow(dtCommonRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtMasterFieldsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnwebsite;
        
        private global::System.Data.DataColumn columnname;
        
        private global::System.Data.DataColumn columnid;
        
        private global::System.Data.DataColumn columnheadername;
        
        private global::System.Data.DataColumn columncompany;
        
        private global::System.Data.DataColumn columnaddress;
        
        private global::System.Data.DataColumn columncontactno1;
        
        private global::System.Data.DataColumn columncontactno2;
        
        private global::System.Data.DataColumn columnmobileno;
        
        private global::System.Data.DataColumn columnemail;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtMasterFieldsDataTable() {
            this.TableName = "dtMasterFields";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtMasterFieldsDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtMasterFieldsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn websiteColumn {
            get {
                return this.columnwebsite;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn nameColumn {
            get {
                return this.columnname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn idColumn {
            get {
                return this.columnid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headernameColumn {
            get {
                return this.columnheadername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn companyColumn {
            get {
                return this.columncompany;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addressColumn {
            get {
                return this.columnaddress;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn contactno1Column {
            get {
                return this.columncontactno1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn contactno2Column {
            get {
                return this.columncontactno2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn mobilenoColumn {
            get {
                return this.columnmobileno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn emailColumn {
            get {
                return this.columnemail;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtMasterFieldsRow this[int index] {
            get {
                return ((dtMasterFieldsRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtMasterFieldsRow(dtMasterFieldsRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtMasterFieldsDataTable cln = ((dtMasterFieldsDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtMasterFieldsDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnwebsite = base.Columns["website"];
            this.columnname = base.Columns["name"];
            this.columnid = base.Columns["id"];
            this.columnheadername = base.Columns["headername"];
            this.columncompany = base.Columns["company"];
            this.columnaddress = base.Columns["address"];
            this.columncontactno1 = base.Columns["contactno1"];
            this.columncontactno2 = base.Columns["contactno2"];
            this.columnmobileno = base.Columns["mobileno"];
            this.columnemail = base.Columns["email"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnwebsite = new global::System.Data.DataColumn("website", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwebsite);
            this.columnname = new global::System.Data.DataColumn("name", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnname);
            this.columnid = new global::System.Data.DataColumn("id", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnid);
            this.columnheadername = new global::System.Data.DataColumn("headername", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadername);
            this.columncompany = new global::System.Data.DataColumn("company", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompany);
            this.columnaddress = new global::System.Data.DataColumn("address", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddress);
            this.columncontactno1 = new global::System.Data.DataColumn("contactno1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncontactno1);
            this.columncontactno2 = new global::System.Data.DataColumn("contactno2", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncontactno2);
            this.columnmobileno = new global::System.Data.DataColumn("mobileno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmobileno);
            this.columnemail = new global::System.Data.DataColumn("email", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnemail);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtMasterFieldsRow NewdtMasterFieldsRow() {
            return ((dtMasterFieldsRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtMasterFieldsRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtMasterFieldsRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtMasterFieldsRow(dtMasterFieldsRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtAcquisitionDateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnasset_fid;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnvoucherdate;
        
        private global::System.Data.DataColumn columnlocationname;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columncenvat;
        
        private global::System.Data.DataColumn columnforexloss;
        
        private global::System.Data.DataColumn columnlocation_fid;
        
        private global::System.Data.DataColumn columnmeasurementunitname;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnusedate;
        
        private global::System.Data.DataColumn columnaccdep;
        
        private global::System.Data.DataColumn columnvoucheramount;
        
        private global::System.Data.DataColumn columnPONo;
        
        private global::System.Data.DataColumn columnPODate;
        
        private global::System.Data.DataColumn columnassetvouchervendorname;
        
        private global::System.Data.DataColumn columnvoucherbillno;
        
        private global::System.Data.DataColumn columnvoucherbilldate;
        
        private global::System.Data.DataColumn columnvoucherparticulars;
        
        private global::System.Data.DataColumn columnvoucherremarks;
        
        private global::System.Data.DataColumn columnvoucherno;
        
        private global::System.Data.DataColumn columnmeasurementunit_fid;
        
        private global::System.Data.DataColumn columnassettype_pid;
        
        private global::System.Data.DataColumn columnassettypename;
        
        private global::System.Data.DataColumn columnassetuser_pid;
        
        private global::System.Data.DataColumn columnassetusername;
        
        private global::System.Data.DataColumn columnassetcategory_pid;
        
        private global::System.Data.DataColumn columnassetcategoryname;
        
        private global::System.Data.DataColumn columnheadcategory_pid;
        
        private global::System.Data.DataColumn columnheadcategoryname;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columnheadblock_pid;
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columncostcenter_pid;
        
        private global::System.Data.DataColumn columncostcentername;
        
        private global::System.Data.DataColumn columncustodian_pid;
        
        private global::System.Data.DataColumn columncustodianname;
        
        private global::System.Data.DataColumn columndepartment_pid;
        
        private global::System.Data.DataColumn columndepartmentname;
        
        private global::System.Data.DataColumn columninwardtype_pid;
        
        private global::System.Data.DataColumn columninwardtypename;
        
        private global::System.Data.DataColumn columnownershiptype_pid;
        
        private global::System.Data.DataColumn columnownershiptypename;
        
        private global::System.Data.DataColumn columnassetsubcategory_pid;
        
        private global::System.Data.DataColumn columnassetsubcategoryname;
        
        private global::System.Data.DataColumn columngroup1;
        
        private global::System.Data.DataColumn columngroup2;
        
        private global::System.Data.DataColumn columngroup1displayfield;
        
        private global::System.Data.DataColumn columngroup2displayfield;
        
        private global::System.Data.DataColumn columnvendor_pid;
        
        private global::System.Data.DataColumn columnvendorname;
        
        private global::System.Data.DataColumn columnestimatedlife;
        
        private global::System.Data.DataColumn columnexpirydate;
        
        private global::System.Data.DataColumn columntp;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAcquisitionDateDataTable() {
            this.TableName = "dtAcquisitionDate";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAcquisitionDateDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtAcquisitionDateDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn asset_fidColumn {
            get {
                return this.columnasset_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherdateColumn {
            get {
                return this.columnvoucherdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locationnameColumn {
            get {
                return this.columnlocationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn cenvatColumn {
            get {
                return this.columncenvat;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn forexlossColumn {
            get {
                return this.columnforexloss;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn location_fidColumn {
            get {
                return this.columnlocation_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn measurementunitnameColumn {
            get {
                return this.columnmeasurementunitname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn usedateColumn {
            get {
                return this.columnusedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn accdepColumn {
            get {
                return this.columnaccdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucheramountColumn {
            get {
                return this.columnvoucheramount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PONoColumn {
            get {
                return this.columnPONo;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PODateColumn {
            get {
                return this.columnPODate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetvouchervendornameColumn {
            get {
                return this.columnassetvouchervendorname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherbillnoColumn {
            get {
                return this.columnvoucherbillno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherbilldateColumn {
            get {
                return this.columnvoucherbilldate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherparticularsColumn {
            get {
                return this.columnvoucherparticulars;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherremarksColumn {
            get {
                return this.columnvoucherremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn vouchernoColumn {
            get {
                return this.columnvoucherno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn measurementunit_fidColumn {
            get {
                return this.columnmeasurementunit_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assettype_pidColumn {
            get {
                return this.columnassettype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assettypenameColumn {
            get {
                return this.columnassettypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetuser_pidColumn {
            get {
                return this.columnassetuser_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetusernameColumn {
            get {
                return this.columnassetusername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategory_pidColumn {
            get {
                return this.columnassetcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategorynameColumn {
            get {
                return this.columnassetcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headcategory_pidColumn {
            get {
                return this.columnheadcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headcategorynameColumn {
            get {
                return this.columnheadcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_pidColumn {
            get {
                return this.columnheadblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costcenter_pidColumn {
            get {
                return this.columncostcenter_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costcenternameColumn {
            get {
                return this.columncostcentername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn custodian_pidColumn {
            get {
                return this.columncustodian_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn custodiannameColumn {
            get {
                return this.columncustodianname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn department_pidColumn {
            get {
                return this.columndepartment_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn departmentnameColumn {
            get {
                return this.columndepartmentname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn inwardtype_pidColumn {
            get {
                return this.columninwardtype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn inwardtypenameColumn {
            get {
                return this.columninwardtypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ownershiptype_pidColumn {
            get {
                return this.columnownershiptype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ownershiptypenameColumn {
            get {
                return this.columnownershiptypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsubcategory_pidColumn {
            get {
                return this.columnassetsubcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsubcategorynameColumn {
            get {
                return this.columnassetsubcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group1Column {
            get {
                return this.columngroup1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group2Column {
            get {
                return this.columngroup2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group1displayfieldColumn {
            get {
                return this.columngroup1displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group2displayfieldColumn {
            get {
                return this.columngroup2displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn vendor_pidColumn {
            get {
                return this.columnvendor_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn vendornameColumn {
            get {
                return this.columnvendorname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn estimatedlifeColumn {
            get {
                return this.columnestimatedlife;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn expirydateColumn {
            get {
                return this.columnexpirydate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn tpColumn {
            get {
                return this.columntp;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAcquisitionDateRow this[int index] {
            get {
                return ((dtAcquisitionDateRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtAcquisitionDateRow(dtAcquisitionDateRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtAcquisitionDateDataTable cln = ((dtAcquisitionDateDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtAcquisitionDateDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnasset_fid = base.Columns["asset_fid"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnvoucherdate = base.Columns["voucherdate"];
            this.columnlocationname = base.Columns["locationname"];
            this.columnquantity = base.Columns["quantity"];
            this.columncost = base.Columns["cost"];
            this.columncenvat = base.Columns["cenvat"];
            this.columnforexloss = base.Columns["forexloss"];
            this.columnlocation_fid = base.Columns["location_fid"];
            this.columnmeasurementunitname = base.Columns["measurementunitname"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnusedate = base.Columns["usedate"];
            this.columnaccdep = base.Columns["accdep"];
            this.columnvoucheramount = base.Columns["voucheramount"];
            this.columnPONo = base.Columns["PONo"];
            this.columnPODate = base.Columns["PODate"];
            this.columnassetvouchervendorname = base.Columns["assetvouchervendorname"];
            this.columnvoucherbillno = base.Columns["voucherbillno"];
            this.columnvoucherbilldate = base.Columns["voucherbilldate"];
            this.columnvoucherparticulars = base.Columns["voucherparticulars"];
            this.columnvoucherremarks = base.Columns["voucherremarks"];
            this.columnvoucherno = base.Columns["voucherno"];
            this.columnmeasurementunit_fid = base.Columns["measurementunit_fid"];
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
            this.columngroup1displayfield = base.Columns["group1displayfield"];
            this.columngroup2displayfield = base.Columns["group2displayfield"];
            this.columnvendor_pid = base.Columns["vendor_pid"];
            this.columnvendorname = base.Columns["vendorname"];
            this.columnestimatedlife = base.Columns["estimatedlife"];
            this.columnexpirydate = base.Columns["expirydate"];
            this.columntp = base.Columns["tp"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnasset_fid = new global::System.Data.DataColumn("asset_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnasset_fid);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnvoucherdate = new global::System.Data.DataColumn("voucherdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherdate);
            this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocationname);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columncenvat = new global::System.Data.DataColumn("cenvat", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncenvat);
            this.columnforexloss = new global::System.Data.DataColumn("forexloss", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnforexloss);
            this.columnlocation_fid = new global::System.Data.DataColumn("location_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocation_fid);
            this.columnmeasurementunitname = new global::System.Data.DataColumn("measurementunitname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmeasurementunitname);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnusedate = new global::System.Data.DataColumn("usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnusedate);
            this.columnaccdep = new global::System.Data.DataColumn("accdep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaccdep);
            this.columnvoucheramount = new global::System.Data.DataColumn("voucheramount", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucheramount);
            this.columnPONo = new global::System.Data.DataColumn("PONo", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPONo);
            this.columnPODate = new global::System.Data.DataColumn("PODate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPODate);
            this.columnassetvouchervendorname = new global::System.Data.DataColumn("assetvouchervendorname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetvouchervendorname);
            this.columnvoucherbillno = new global::System.Data.DataColumn("voucherbillno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherbillno);
            this.columnvoucherbilldate = new global::System.Data.DataColumn("voucherbilldate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherbilldate);
            this.columnvoucherparticulars = new global::System.Data.DataColumn("voucherparticulars", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherparticulars);
            this.columnvoucherremarks = new global::System.Data.DataColumn("voucherremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherremarks);
            this.columnvoucherno = new global::System.Data.DataColumn("voucherno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherno);
            this.columnmeasurementunit_fid = new global::System.Data.DataColumn("measurementunit_fid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmeasurementunit_fid);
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
            this.columngroup1displayfield = new global::System.Data.DataColumn("group1displayfield", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columngroup1displayfield);
            this.columngroup2displayfield = new global::System.Data.DataColumn("group2displayfield", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columngroup2displayfield);
            this.columnvendor_pid = new global::System.Data.DataColumn("vendor_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvendor_pid);
            this.columnvendorname = new global::System.Data.DataColumn("vendorname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvendorname);
            this.columnestimatedlife = new global::System.Data.DataColumn("estimatedlife", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnestimatedlife);
            this.columnexpirydate = new global::System.Data.DataColumn("expirydate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnexpirydate);
            this.columntp = new global::System.Data.DataColumn("tp", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntp);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAcquisitionDateRow NewdtAcquisitionDateRow() {
            return ((dtAcquisitionDateRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtAcquisitionDateRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtAcquisitionDateRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtAcquisitionDateRow(dtAcquisitionDateRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtDiscardDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnassetdiscarddate;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columndiscardvalue;
        
        private global::System.Data.DataColumn columnassetdiscardremarks;
        
        private global::System.Data.DataColumn columnassetdiscard_pid;
        
        private global::System.Data.DataColumn columnassetcount;
        
        private global::System.Data.DataColumn columntotalsum;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDiscardDataTable() {
            this.TableName = "dtDiscard";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDiscardDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtDiscardDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscarddateColumn {
            get {
                return this.columnassetdiscarddate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn discardvalueColumn {
            get {
                return this.columndiscardvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscardremarksColumn {
            get {
                return this.columnassetdiscardremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscard_pidColumn {
            get {
                return this.columnassetdiscard_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcountColumn {
            get {
                return this.columnassetcount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalsumColumn {
            get {
                return this.columntotalsum;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDiscardRow this[int index] {
            get {
                return ((dtDiscardRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtDiscardRow(dtDiscardRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtDiscardDataTable cln = ((dtDiscardDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtDiscardDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columncost = base.Columns["cost"];
            this.columnassetdiscarddate = base.Columns["assetdiscarddate"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columndiscardvalue = base.Columns["discardvalue"];
            this.columnassetdiscardremarks = base.Columns["assetdiscardremarks"];
            this.columnassetdiscard_pid = base.Columns["assetdiscard_pid"];
            this.columnassetcount = base.Columns["assetcount"];
            this.columntotalsum = base.Columns["totalsum"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnassetdiscarddate = new global::System.Data.DataColumn("assetdiscarddate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscarddate);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columndiscardvalue = new global::System.Data.DataColumn("discardvalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndiscardvalue);
            this.columnassetdiscardremarks = new global::System.Data.DataColumn("assetdiscardremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscardremarks);
            this.columnassetdiscard_pid = new global::System.Data.DataColumn("assetdiscard_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscard_pid);
            this.columnassetcount = new global::System.Data.DataColumn("assetcount", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcount);
            this.columntotalsum = new global::System.Data.DataColumn("totalsum", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalsum);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDiscardRow NewdtDiscardRow() {
            return ((dtDiscardRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtDiscardRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtDiscardRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtDiscardRow(dtDiscardRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtSalesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnassetsalevalue;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetsaledate;
        
        private global::System.Data.DataColumn columnpartyname;
        
        private global::System.Data.DataColumn columnassetsaleremarks;
        
        private global::System.Data.DataColumn columnassetsale_pid;
        
        private global::System.Data.DataColumn columntotalsum;
        
        private global::System.Data.DataColumn columnassetcount;
        
        private global::System.Data.DataColumn columnvoucherno;
        
        private global::System.Data.DataColumn columnvoucherdate;
        
        private global::System.Data.DataColumn columnopeningbal;
        
        private global::System.Data.DataColumn columncostaddition;
        
        private global::System.Data.DataColumn columnclosingbal;
        
        private global::System.Data.DataColumn columnnewdepreciation;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtSalesDataTable() {
            this.TableName = "dtSales";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtSalesDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtSalesDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsalevalueColumn {
            get {
                return this.columnassetsalevalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsaledateColumn {
            get {
                return this.columnassetsaledate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn partynameColumn {
            get {
                return this.columnpartyname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsaleremarksColumn {
            get {
                return this.columnassetsaleremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsale_pidColumn {
            get {
                return this.columnassetsale_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalsumColumn {
            get {
                return this.columntotalsum;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcountColumn {
            get {
                return this.columnassetcount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn vouchernoColumn {
            get {
                return this.columnvoucherno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherdateColumn {
            get {
                return this.columnvoucherdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn openingbalColumn {
            get {
                return this.columnopeningbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costadditionColumn {
            get {
                return this.columncostaddition;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn closingbalColumn {
            get {
                return this.columnclosingbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newdepreciationColumn {
            get {
                return this.columnnewdepreciation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtSalesRow this[int index] {
            get {
                return ((dtSalesRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtSalesRow(dtSalesRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtSalesDataTable cln = ((dtSalesDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtSalesDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columncost = base.Columns["cost"];
            this.columnassetsalevalue = base.Columns["assetsalevalue"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetsaledate = base.Columns["assetsaledate"];
            this.columnpartyname = base.Columns["partyname"];
            this.columnassetsaleremarks = base.Columns["assetsaleremarks"];
            this.columnassetsale_pid = base.Columns["assetsale_pid"];
            this.columntotalsum = base.Columns["totalsum"];
            this.columnassetcount = base.Columns["assetcount"];
            this.columnvoucherno = base.Columns["voucherno"];
            this.columnvoucherdate = base.Columns["voucherdate"];
            this.columnopeningbal = base.Columns["openingbal"];
            this.columncostaddition = base.Columns["costaddition"];
            this.columnclosingbal = base.Columns["closingbal"];
            this.columnnewdepreciation = base.Columns["newdepreciation"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnassetsalevalue = new global::System.Data.DataColumn("assetsalevalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsalevalue);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetsaledate = new global::System.Data.DataColumn("assetsaledate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsaledate);
            this.columnpartyname = new global::System.Data.DataColumn("partyname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpartyname);
            this.columnassetsaleremarks = new global::System.Data.DataColumn("assetsaleremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsaleremarks);
            this.columnassetsale_pid = new global::System.Data.DataColumn("assetsale_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsale_pid);
            this.columntotalsum = new global::System.Data.DataColumn("totalsum", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalsum);
            this.columnassetcount = new global::System.Data.DataColumn("assetcount", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcount);
            this.columnvoucherno = new global::System.Data.DataColumn("voucherno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherno);
            this.columnvoucherdate = new global::System.Data.DataColumn("voucherdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherdate);
            this.columnopeningbal = new global::System.Data.DataColumn("openingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopeningbal);
            this.columncostaddition = new global::System.Data.DataColumn("costaddition", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncostaddition);
            this.columnclosingbal = new global::System.Data.DataColumn("closingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnclosingbal);
            this.columnnewdepreciation = new global::System.Data.DataColumn("newdepreciation", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewdepreciation);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtSalesRow NewdtSalesRow() {
            return ((dtSalesRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtSalesRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtSalesRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtSalesRow(dtSalesRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtWriteOffDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnassetwriteoffdate;
        
        private global::System.Data.DataColumn columnassetwriteoffvalue;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetwriteoffremarks;
        
        private global::System.Data.DataColumn columnassetwriteoff_pid;
        
        private global::System.Data.DataColumn columnassetcount;
        
        private global::System.Data.DataColumn columnassetwriteofftype;
        
        private global::System.Data.DataColumn columnisReserve;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtWriteOffDataTable() {
            this.TableName = "dtWriteOff";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtWriteOffDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtWriteOffDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetwriteoffdateColumn {
            get {
                return this.columnassetwriteoffdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetwriteoffvalueColumn {
            get {
                return this.columnassetwriteoffvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetwriteoffremarksColumn {
            get {
                return this.columnassetwriteoffremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetwriteoff_pidColumn {
            get {
                return this.columnassetwriteoff_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcountColumn {
            get {
                return this.columnassetcount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetwriteofftypeColumn {
            get {
                return this.columnassetwriteofftype;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn isReserveColumn {
            get {
                return this.columnisReserve;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtWriteOffRow this[int index] {
            get {
                return ((dtWriteOffRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtWriteOffRow(dtWriteOffRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtWriteOffDataTable cln = ((dtWriteOffDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtWriteOffDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columncost = base.Columns["cost"];
            this.columnassetwriteoffdate = base.Columns["assetwriteoffdate"];
            this.columnassetwriteoffvalue = base.Columns["assetwriteoffvalue"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetwriteoffremarks = base.Columns["assetwriteoffremarks"];
            this.columnassetwriteoff_pid = base.Columns["assetwriteoff_pid"];
            this.columnassetcount = base.Columns["assetcount"];
            this.columnassetwriteofftype = base.Columns["assetwriteofftype"];
            this.columnisReserve = base.Columns["isReserve"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnassetwriteoffdate = new global::System.Data.DataColumn("assetwriteoffdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetwriteoffdate);
            this.columnassetwriteoffvalue = new global::System.Data.DataColumn("assetwriteoffvalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetwriteoffvalue);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetwriteoffremarks = new global::System.Data.DataColumn("assetwriteoffremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetwriteoffremarks);
            this.columnassetwriteoff_pid = new global::System.Data.DataColumn("assetwriteoff_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetwriteoff_pid);
            this.columnassetcount = new global::System.Data.DataColumn("assetcount", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcount);
            this.columnassetwriteofftype = new global::System.Data.DataColumn("assetwriteofftype", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetwriteofftype);
            this.columnisReserve = new global::System.Data.DataColumn("isReserve", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnisReserve);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtWriteOffRow NewdtWriteOffRow() {
            return ((dtWriteOffRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtWriteOffRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtWriteOffRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtWriteOffRow(dtWriteOffRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtInsuranceDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnasset_fid;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columnassetinsurancedocno;
        
        private global::System.Data.DataColumn columnassetinsurancedocdate;
        
        private global::System.Data.DataColumn columninsuranceauthorityname;
        
        private global::System.Data.DataColumn columninsurancefrom;
        
        private global::System.Data.DataColumn columninsuranceupto;
        
        private global::System.Data.DataColumn columninsuranceremarks;
        
        private global::System.Data.DataColumn columninsurancevalue;
        
        private global::System.Data.DataColumn columninsurancepremium;
        
        private global::System.Data.DataColumn columnpolicyno;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnassetinsurance_pid;
        
        private global::System.Data.DataColumn columnassetcount;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtInsuranceDataTable() {
            this.TableName = "dtInsurance";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtInsuranceDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtInsuranceDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn asset_fidColumn {
            get {
                return this.columnasset_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetinsurancedocnoColumn {
            get {
                return this.columnassetinsurancedocno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetinsurancedocdateColumn {
            get {
                return this.columnassetinsurancedocdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn insuranceauthoritynameColumn {
            get {
                return this.columninsuranceauthorityname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn insurancefromColumn {
            get {
                return this.columninsurancefrom;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn insuranceuptoColumn {
            get {
                return this.columninsuranceupto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn insuranceremarksColumn {
            get {
                return this.columninsuranceremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn insurancevalueColumn {
            get {
                return this.columninsurancevalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn insurancepremiumColumn {
            get {
                return this.columninsurancepremium;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn policynoColumn {
            get {
                return this.columnpolicyno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetinsurance_pidColumn {
            get {
                return this.columnassetinsurance_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcountColumn {
            get {
                return this.columnassetcount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtInsuranceRow this[int index] {
            get {
                return ((dtInsuranceRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtInsuranceRow(dtInsuranceRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtInsuranceDataTable cln = ((dtInsuranceDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtInsuranceDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnasset_fid = base.Columns["asset_fid"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columnassetinsurancedocno = base.Columns["assetinsurancedocno"];
            this.columnassetinsurancedocdate = base.Columns["assetinsurancedocdate"];
            this.columninsuranceauthorityname = base.Columns["insuranceauthorityname"];
            this.columninsurancefrom = base.Columns["insurancefrom"];
            this.columninsuranceupto = base.Columns["insuranceupto"];
            this.columninsuranceremarks = base.Columns["insuranceremarks"];
            this.columninsurancevalue = base.Columns["insurancevalue"];
            this.columninsurancepremium = base.Columns["insurancepremium"];
            this.columnpolicyno = base.Columns["policyno"];
            this.columncost = base.Columns["cost"];
            this.columnassetinsurance_pid = base.Columns["assetinsurance_pid"];
            this.columnassetcount = base.Columns["assetcount"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnasset_fid = new global::System.Data.DataColumn("asset_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnasset_fid);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columnassetinsurancedocno = new global::System.Data.DataColumn("assetinsurancedocno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetinsurancedocno);
            this.columnassetinsurancedocdate = new global::System.Data.DataColumn("assetinsurancedocdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetinsurancedocdate);
            this.columninsuranceauthorityname = new global::System.Data.DataColumn("insuranceauthorityname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columninsuranceauthorityname);
            this.columninsurancefrom = new global::System.Data.DataColumn("insurancefrom", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columninsurancefrom);
            this.columninsuranceupto = new global::System.Data.DataColumn("insuranceupto", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columninsuranceupto);
            this.columninsuranceremarks = new global::System.Data.DataColumn("insuranceremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columninsuranceremarks);
            this.columninsurancevalue = new global::System.Data.DataColumn("insurancevalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columninsurancevalue);
            this.columninsurancepremium = new global::System.Data.DataColumn("insurancepremium", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columninsurancepremium);
            this.columnpolicyno = new global::System.Data.DataColumn("policyno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpolicyno);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnassetinsurance_pid = new global::System.Data.DataColumn("assetinsurance_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetinsurance_pid);
            this.columnassetcount = new global::System.Data.DataColumn("assetcount", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcount);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtInsuranceRow NewdtInsuranceRow() {
            return ((dtInsuranceRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtInsuranceRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtInsuranceRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtInsuranceRow(dtInsuranceRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtVerificationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnassetverificationdate;
        
        private global::System.Data.DataColumn columnassetverificationremarks;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetverificationdoneby;
        
        private global::System.Data.DataColumn columnassetverification_pid;
        
        private global::System.Data.DataColumn columnassetcount;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtVerificationDataTable() {
            this.TableName = "dtVerification";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtVerificationDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtVerificationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetverificationdateColumn {
            get {
                return this.columnassetverificationdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetverificationremarksColumn {
            get {
                return this.columnassetverificationremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetverificationdonebyColumn {
            get {
                return this.columnassetverificationdoneby;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetverification_pidColumn {
            get {
                return this.columnassetverification_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcountColumn {
            get {
                return this.columnassetcount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtVerificationRow this[int index] {
            get {
                return ((dtVerificationRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtVerificationRow(dtVerificationRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtVerificationDataTable cln = ((dtVerificationDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtVerificationDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columncost = base.Columns["cost"];
            this.columnassetverificationdate = base.Columns["assetverificationdate"];
            this.columnassetverificationremarks = base.Columns["assetverificationremarks"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetverificationdoneby = base.Columns["assetverificationdoneby"];
            this.columnassetverification_pid = base.Columns["assetverification_pid"];
            this.columnassetcount = base.Columns["assetcount"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnassetverificationdate = new global::System.Data.DataColumn("assetverificationdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetverificationdate);
            this.columnassetverificationremarks = new global::System.Data.DataColumn("assetverificationremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetverificationremarks);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetverificationdoneby = new global::System.Data.DataColumn("assetverificationdoneby", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetverificationdoneby);
            this.columnassetverification_pid = new global::System.Data.DataColumn("assetverification_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetverification_pid);
            this.columnassetcount = new global::System.Data.DataColumn("assetcount", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcount);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtVerificationRow NewdtVerificationRow() {
            return ((dtVerificationRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtVerificationRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtVerificationRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtVerificationRow(dtVerificationRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtAmcDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnamcdocno;
        
        private global::System.Data.DataColumn columnamcdocdate;
        
        private global::System.Data.DataColumn columnamcfrom;
        
        private global::System.Data.DataColumn columnamcupto;
        
        private global::System.Data.DataColumn columnamcremarks;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetamc_pid;
        
        private global::System.Data.DataColumn columnassetcount;
        
        private global::System.Data.DataColumn columntotalsum;
        
        private global::System.Data.DataColumn columnserviceprovidername;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAmcDataTable() {
            this.TableName = "dtAmc";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAmcDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtAmcDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amcdocnoColumn {
            get {
                return this.columnamcdocno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amcdocdateColumn {
            get {
                return this.columnamcdocdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amcfromColumn {
            get {
                return this.columnamcfrom;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amcuptoColumn {
            get {
                return this.columnamcupto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn amcremarksColumn {
            get {
                return this.columnamcremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetamc_pidColumn {
            get {
                return this.columnassetamc_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcountColumn {
            get {
                return this.columnassetcount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalsumColumn {
            get {
                return this.columntotalsum;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn serviceprovidernameColumn {
            get {
                return this.columnserviceprovidername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAmcRow this[int index] {
            get {
                return ((dtAmcRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtAmcRow(dtAmcRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtAmcDataTable cln = ((dtAmcDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtAmcDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columncost = base.Columns["cost"];
            this.columnamcdocno = base.Columns["amcdocno"];
            this.columnamcdocdate = base.Columns["amcdocdate"];
            this.columnamcfrom = base.Columns["amcfrom"];
            this.columnamcupto = base.Columns["amcupto"];
            this.columnamcremarks = base.Columns["amcremarks"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetamc_pid = base.Columns["assetamc_pid"];
            this.columnassetcount = base.Columns["assetcount"];
            this.columntotalsum = base.Columns["totalsum"];
            this.columnserviceprovidername = base.Columns["serviceprovidername"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnamcdocno = new global::System.Data.DataColumn("amcdocno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamcdocno);
            this.columnamcdocdate = new global::System.Data.DataColumn("amcdocdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamcdocdate);
            this.columnamcfrom = new global::System.Data.DataColumn("amcfrom", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamcfrom);
            this.columnamcupto = new global::System.Data.DataColumn("amcupto", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamcupto);
            this.columnamcremarks = new global::System.Data.DataColumn("amcremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnamcremarks);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetamc_pid = new global::System.Data.DataColumn("assetamc_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetamc_pid);
            this.columnassetcount = new global::System.Data.DataColumn("assetcount", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcount);
            this.columntotalsum = new global::System.Data.DataColumn("totalsum", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalsum);
            this.columnserviceprovidername = new global::System.Data.DataColumn("serviceprovidername", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnserviceprovidername);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAmcRow NewdtAmcRow() {
            return ((dtAmcRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtAmcRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtAmcRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtAmcRow(dtAmcRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtWarrantyDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnasset_fid;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columnmanufacturername;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnwarrantytype;
        
        private global::System.Data.DataColumn columnwarrantyupto;
        
        private global::System.Data.DataColumn columndocno;
        
        private global::System.Data.DataColumn columndocdate;
        
        private global::System.Data.DataColumn columnlocationname;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtWarrantyDataTable() {
            this.TableName = "dtWarranty";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtWarrantyDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtWarrantyDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn asset_fidColumn {
            get {
                return this.columnasset_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn manufacturernameColumn {
            get {
                return this.columnmanufacturername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn warrantytypeColumn {
            get {
                return this.columnwarrantytype;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn warrantyuptoColumn {
            get {
                return this.columnwarrantyupto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn docnoColumn {
            get {
                return this.columndocno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn docdateColumn {
            get {
                return this.columndocdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locationnameColumn {
            get {
                return this.columnlocationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtWarrantyRow this[int index] {
            get {
                return ((dtWarrantyRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtWarrantyRow(dtWarrantyRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtWarrantyDataTable cln = ((dtWarrantyDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtWarrantyDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnasset_fid = base.Columns["asset_fid"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnquantity = base.Columns["quantity"];
            this.columnmanufacturername = base.Columns["manufacturername"];
            this.columncost = base.Columns["cost"];
            this.columnwarrantytype = base.Columns["warrantytype"];
            this.columnwarrantyupto = base.Columns["warrantyupto"];
            this.columndocno = base.Columns["docno"];
            this.columndocdate = base.Columns["docdate"];
            this.columnlocationname = base.Columns["locationname"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnasset_fid = new global::System.Data.DataColumn("asset_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnasset_fid);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columnmanufacturername = new global::System.Data.DataColumn("manufacturername", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmanufacturername);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnwarrantytype = new global::System.Data.DataColumn("warrantytype", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwarrantytype);
            this.columnwarrantyupto = new global::System.Data.DataColumn("warrantyupto", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwarrantyupto);
            this.columndocno = new global::System.Data.DataColumn("docno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndocno);
            this.columndocdate = new global::System.Data.DataColumn("docdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndocdate);
            this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocationname);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtWarrantyRow NewdtWarrantyRow() {
            return ((dtWarrantyRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtWarrantyRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtWarrantyRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtWarrantyRow(dtWarrantyRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtITADataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columnopwdv;
        
        private global::System.Data.DataColumn columnblockcostaddition180more;
        
        private global::System.Data.DataColumn columnblockcostaddition180less;
        
        private global::System.Data.DataColumn columnblocksaleoutof180more;
        
        private global::System.Data.DataColumn columnblocksaleoutof180less;
        
        private global::System.Data.DataColumn columndepreciationfullrate;
        
        private global::System.Data.DataColumn columndepreciationhalfrate;
        
        private global::System.Data.DataColumn columnaddldepreciationfullrate;
        
        private global::System.Data.DataColumn columnaddldepreciationhalfrate;
        
        private global::System.Data.DataColumn columnblockclosingbal;
        
        private global::System.Data.DataColumn columncapital;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnheadblock_pid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtITADataTable() {
            this.TableName = "dtITA";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtITADataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtITADataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn opwdvColumn {
            get {
                return this.columnopwdv;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockcostaddition180moreColumn {
            get {
                return this.columnblockcostaddition180more;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockcostaddition180lessColumn {
            get {
                return this.columnblockcostaddition180less;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocksaleoutof180moreColumn {
            get {
                return this.columnblocksaleoutof180more;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocksaleoutof180lessColumn {
            get {
                return this.columnblocksaleoutof180less;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationfullrateColumn {
            get {
                return this.columndepreciationfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationhalfrateColumn {
            get {
                return this.columndepreciationhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldepreciationfullrateColumn {
            get {
                return this.columnaddldepreciationfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldepreciationhalfrateColumn {
            get {
                return this.columnaddldepreciationhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockclosingbalColumn {
            get {
                return this.columnblockclosingbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn capitalColumn {
            get {
                return this.columncapital;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_pidColumn {
            get {
                return this.columnheadblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtITARow this[int index] {
            get {
                return ((dtITARow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtITARow(dtITARow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtITADataTable cln = ((dtITADataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtITADataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnheadblockname = base.Columns["headblockname"];
            this.columnblockname = base.Columns["blockname"];
            this.columndeprate = base.Columns["deprate"];
            this.columnopwdv = base.Columns["opwdv"];
            this.columnblockcostaddition180more = base.Columns["blockcostaddition180more"];
            this.columnblockcostaddition180less = base.Columns["blockcostaddition180less"];
            this.columnblocksaleoutof180more = base.Columns["blocksaleoutof180more"];
            this.columnblocksaleoutof180less = base.Columns["blocksaleoutof180less"];
            this.columndepreciationfullrate = base.Columns["depreciationfullrate"];
            this.columndepreciationhalfrate = base.Columns["depreciationhalfrate"];
            this.columnaddldepreciationfullrate = base.Columns["addldepreciationfullrate"];
            this.columnaddldepreciationhalfrate = base.Columns["addldepreciationhalfrate"];
            this.columnblockclosingbal = base.Columns["blockclosingbal"];
            this.columncapital = base.Columns["capital"];
            this.columnblock_pid = base.Columns["block_pid"];
            this.columnheadblock_pid = base.Columns["headblock_pid"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnheadblockname = new global::System.Data.DataColumn("headblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblockname);
            this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockname);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columnopwdv = new global::System.Data.DataColumn("opwdv", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopwdv);
            this.columnblockcostaddition180more = new global::System.Data.DataColumn("blockcostaddition180more", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockcostaddition180more);
            this.columnblockcostaddition180less = new global::System.Data.DataColumn("blockcostaddition180less", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockcostaddition180less);
            this.columnblocksaleoutof180more = new global::System.Data.DataColumn("blocksaleoutof180more", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblocksaleoutof180more);
            this.columnblocksaleoutof180less = new global::System.Data.DataColumn("blocksaleoutof180less", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblocksaleoutof180less);
            this.columndepreciationfullrate = new global::System.Data.DataColumn("depreciationfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationfullrate);
            this.columndepreciationhalfrate = new global::System.Data.DataColumn("depreciationhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationhalfrate);
            this.columnaddldepreciationfullrate = new global::System.Data.DataColumn("addldepreciationfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldepreciationfullrate);
            this.columnaddldepreciationhalfrate = new global::System.Data.DataColumn("addldepreciationhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldepreciationhalfrate);
            this.columnblockclosingbal = new global::System.Data.DataColumn("blockclosingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockclosingbal);
            this.columncapital = new global::System.Data.DataColumn("capital", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncapital);
            this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_pid);
            this.columnheadblock_pid = new global::System.Data.DataColumn("headblock_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblock_pid);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtITARow NewdtITARow() {
            return ((dtITARow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtITARow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtITARow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtITARow(dtITARow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtITA_ITR6DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columnopwdv;
        
        private global::System.Data.DataColumn columnblockcostaddition180more;
        
        private global::System.Data.DataColumn columnblockcostaddition180less;
        
        private global::System.Data.DataColumn columnblocksaleoutof180more;
        
        private global::System.Data.DataColumn columnblocksaleoutof180less;
        
        private global::System.Data.DataColumn columndepreciationfullrate;
        
        private global::System.Data.DataColumn columndepreciationhalfrate;
        
        private global::System.Data.DataColumn columnaddldepreciationfullrate;
        
        private global::System.Data.DataColumn columnaddldepreciationhalfrate;
        
        private global::System.Data.DataColumn columnblockforfullrate;
        
        private global::System.Data.DataColumn columnblockforhalfrate;
        
        private global::System.Data.DataColumn columncapital;
        
        private global::System.Data.DataColumn columnexpenditure;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtITA_ITR6DataTable() {
            this.TableName = "dtITA_ITR6";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtITA_ITR6DataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtITA_ITR6DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn opwdvColumn {
            get {
                return this.columnopwdv;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockcostaddition180moreColumn {
            get {
                return this.columnblockcostaddition180more;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockcostaddition180lessColumn {
            get {
                return this.columnblockcostaddition180less;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocksaleoutof180moreColumn {
            get {
                return this.columnblocksaleoutof180more;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocksaleoutof180lessColumn {
            get {
                return this.columnblocksaleoutof180less;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationfullrateColumn {
            get {
                return this.columndepreciationfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationhalfrateColumn {
            get {
                return this.columndepreciationhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldepreciationfullrateColumn {
            get {
                return this.columnaddldepreciationfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldepreciationhalfrateColumn {
            get {
                return this.columnaddldepreciationhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockforfullrateColumn {
            get {
                return this.columnblockforfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockforhalfrateColumn {
            get {
                return this.columnblockforhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn capitalColumn {
            get {
                return this.columncapital;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn expenditureColumn {
            get {
                return this.columnexpenditure;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtITA_ITR6Row this[int index] {
            get {
                return ((dtITA_ITR6Row)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtITA_ITR6Row(dtITA_ITR6Row row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtITA_ITR6DataTable cln = ((dtITA_ITR6DataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtITA_ITR6DataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnheadblockname = base.Columns["headblockname"];
            this.columnblockname = base.Columns["blockname"];
            this.columndeprate = base.Columns["deprate"];
            this.columnopwdv = base.Columns["opwdv"];
            this.columnblockcostaddition180more = base.Columns["blockcostaddition180more"];
            this.columnblockcostaddition180less = base.Columns["blockcostaddition180less"];
            this.columnblocksaleoutof180more = base.Columns["blocksaleoutof180more"];
            this.columnblocksaleoutof180less = base.Columns["blocksaleoutof180less"];
            this.columndepreciationfullrate = base.Columns["depreciationfullrate"];
            this.columndepreciationhalfrate = base.Columns["depreciationhalfrate"];
            this.columnaddldepreciationfullrate = base.Columns["addldepreciationfullrate"];
            this.columnaddldepreciationhalfrate = base.Columns["addldepreciationhalfrate"];
            this.columnblockforfullrate = base.Columns["blockforfullrate"];
            this.columnblockforhalfrate = base.Columns["blockforhalfrate"];
            this.columncapital = base.Columns["capital"];
            this.columnexpenditure = base.Columns["expenditure"];
            this.columnblock_pid = base.Columns["block_pid"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnheadblockname = new global::System.Data.DataColumn("headblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblockname);
            this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockname);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columnopwdv = new global::System.Data.DataColumn("opwdv", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopwdv);
            this.columnblockcostaddition180more = new global::System.Data.DataColumn("blockcostaddition180more", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockcostaddition180more);
            this.columnblockcostaddition180less = new global::System.Data.DataColumn("blockcostaddition180less", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockcostaddition180less);
            this.columnblocksaleoutof180more = new global::System.Data.DataColumn("blocksaleoutof180more", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblocksaleoutof180more);
            this.columnblocksaleoutof180less = new global::System.Data.DataColumn("blocksaleoutof180less", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblocksaleoutof180less);
            this.columndepreciationfullrate = new global::System.Data.DataColumn("depreciationfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationfullrate);
            this.columndepreciationhalfrate = new global::System.Data.DataColumn("depreciationhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationhalfrate);
            this.columnaddldepreciationfullrate = new global::System.Data.DataColumn("addldepreciationfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldepreciationfullrate);
            this.columnaddldepreciationhalfrate = new global::System.Data.DataColumn("addldepreciationhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldepreciationhalfrate);
            this.columnblockforfullrate = new global::System.Data.DataColumn("blockforfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockforfullrate);
            this.columnblockforhalfrate = new global::System.Data.DataColumn("blockforhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockforhalfrate);
            this.columncapital = new global::System.Data.DataColumn("capital", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncapital);
            this.columnexpenditure = new global::System.Data.DataColumn("expenditure", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnexpenditure);
            this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_pid);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtITA_ITR6Row NewdtITA_ITR6Row() {
            return ((dtITA_ITR6Row)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtITA_ITR6Row(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtITA_ITR6Row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtITA_ITR6Row(dtITA_ITR6Row row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtScheduleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnimpatend;
        
        private global::System.Data.DataColumn columncurrdeprate;
        
        private global::System.Data.DataColumn columncurrdeprate_category;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columndateofcapitalisation;
        
        private global::System.Data.DataColumn columnassetgroup_pid;
        
        private global::System.Data.DataColumn columngroupname;
        
        private global::System.Data.DataColumn columndaysinuse;
        
        private global::System.Data.DataColumn columnexpirydate;
        
        private global::System.Data.DataColumn columnresidualval;
        
        private global::System.Data.DataColumn columnremainingdays;
        
        private global::System.Data.DataColumn columnphysicalno;
        
        private global::System.Data.DataColumn columnestimatedlifeinyears;
        
        private global::System.Data.DataColumn columnassetvouchervendorname;
        
        private global::System.Data.DataColumn columnvoucherbillno;
        
        private global::System.Data.DataColumn columnpono;
        
        private global::System.Data.DataColumn columnassetdetail_fid;
        
        private global::System.Data.DataColumn columnasset_pid;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnCostAtStart;
        
        private global::System.Data.DataColumn columnAdditionalCost;
        
        private global::System.Data.DataColumn columnCostAdjust;
        
        private global::System.Data.DataColumn columnDepAtStart;
        
        private global::System.Data.DataColumn columnDepForPeriod;
        
        private global::System.Data.DataColumn columnDepAdjust;
        
        private global::System.Data.DataColumn columnassetcategory_pid;
        
        private global::System.Data.DataColumn columnassetcategoryname;
        
        private global::System.Data.DataColumn columnlocation_pid;
        
        private global::System.Data.DataColumn columnlocationname;
        
        private global::System.Data.DataColumn columnassettype_pid;
        
        private global::System.Data.DataColumn columnassettypename;
        
        private global::System.Data.DataColumn columnassetuser_pid;
        
        private global::System.Data.DataColumn columnassetusername;
        
        private global::System.Data.DataColumn columncostcenter_pid;
        
        private global::System.Data.DataColumn columncostcentername;
        
        private global::System.Data.DataColumn columncustodian_pid;
        
        private global::System.Data.DataColumn columncustodianname;
        
        private global::System.Data.DataColumn columndepartment_pid;
        
        private global::System.Data.DataColumn columndepartmentname;
        
        private global::System.Data.DataColumn columninwardtype_pid;
        
        private global::System.Data.DataColumn columninwardtypename;
        
        private global::System.Data.DataColumn columnownershiptype_pid;
        
        private global::System.Data.DataColumn columnownershiptypename;
        
        private global::System.Data.DataColumn columnblock_fid;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columnCostAtEnd;
        
        private global::System.Data.DataColumn columnDepAtEnd;
        
        private global::System.Data.DataColumn columnNetOpen;
        
        private global::System.Data.DataColumn columnNetClose;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnheadcategory_pid;
        
        private global::System.Data.DataColumn columnheadcategoryname;
        
        private global::System.Data.DataColumn columnassetsubcategory_pid;
        
        private global::System.Data.DataColumn columnassetsubcategoryname;
        
        private global::System.Data.DataColumn columngroup1;
        
        private global::System.Data.DataColumn columngroup2;
        
        private global::System.Data.DataColumn columngroup3;
        
        private global::System.Data.DataColumn columngroup1displayfield;
        
        private global::System.Data.DataColumn columngroup2displayfield;
        
        private global::System.Data.DataColumn columngroup3displayfield;
        
        private global::System.Data.DataColumn columnimpatstart;
        
        private global::System.Data.DataColumn columnimpforperiod;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtScheduleDataTable() {
            this.TableName = "dtSchedule";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtScheduleDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtScheduleDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn impatendColumn {
            get {
                return this.columnimpatend;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn currdeprateColumn {
            get {
                return this.columncurrdeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn currdeprate_categoryColumn {
            get {
                return this.columncurrdeprate_category;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn dateofcapitalisationColumn {
            get {
                return this.columndateofcapitalisation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetgroup_pidColumn {
            get {
                return this.columnassetgroup_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn groupnameColumn {
            get {
                return this.columngroupname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn daysinuseColumn {
            get {
                return this.columndaysinuse;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn expirydateColumn {
            get {
                return this.columnexpirydate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn residualvalColumn {
            get {
                return this.columnresidualval;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn remainingdaysColumn {
            get {
                return this.columnremainingdays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn physicalnoColumn {
            get {
                return this.columnphysicalno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn estimatedlifeinyearsColumn {
            get {
                return this.columnestimatedlifeinyears;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetvouchervendornameColumn {
            get {
                return this.columnassetvouchervendorname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn voucherbillnoColumn {
            get {
                return this.columnvoucherbillno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ponoColumn {
            get {
                return this.columnpono;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_fidColumn {
            get {
                return this.columnassetdetail_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn asset_pidColumn {
            get {
                return this.columnasset_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn CostAtStartColumn {
            get {
                return this.columnCostAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AdditionalCostColumn {
            get {
                return this.columnAdditionalCost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn CostAdjustColumn {
            get {
                return this.columnCostAdjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepAtStartColumn {
            get {
                return this.columnDepAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepForPeriodColumn {
            get {
                return this.columnDepForPeriod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepAdjustColumn {
            get {
                return this.columnDepAdjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategory_pidColumn {
            get {
                return this.columnassetcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategorynameColumn {
            get {
                return this.columnassetcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn location_pidColumn {
            get {
                return this.columnlocation_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locationnameColumn {
            get {
                return this.columnlocationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assettype_pidColumn {
            get {
                return this.columnassettype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assettypenameColumn {
            get {
                return this.columnassettypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetuser_pidColumn {
            get {
                return this.columnassetuser_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetusernameColumn {
            get {
                return this.columnassetusername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costcenter_pidColumn {
            get {
                return this.columncostcenter_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costcenternameColumn {
            get {
                return this.columncostcentername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn custodian_pidColumn {
            get {
                return this.columncustodian_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn custodiannameColumn {
            get {
                return this.columncustodianname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn department_pidColumn {
            get {
                return this.columndepartment_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn departmentnameColumn {
            get {
                return this.columndepartmentname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn inwardtype_pidColumn {
            get {
                return this.columninwardtype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn inwardtypenameColumn {
            get {
                return this.columninwardtypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ownershiptype_pidColumn {
            get {
                return this.columnownershiptype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ownershiptypenameColumn {
            get {
                return this.columnownershiptypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_fidColumn {
            get {
                return this.columnblock_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn CostAtEndColumn {
            get {
                return this.columnCostAtEnd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepAtEndColumn {
            get {
                return this.columnDepAtEnd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn NetOpenColumn {
            get {
                return this.columnNetOpen;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn NetCloseColumn {
            get {
                return this.columnNetClose;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headcategory_pidColumn {
            get {
                return this.columnheadcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headcategorynameColumn {
            get {
                return this.columnheadcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsubcategory_pidColumn {
            get {
                return this.columnassetsubcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsubcategorynameColumn {
            get {
                return this.columnassetsubcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group1Column {
            get {
                return this.columngroup1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group2Column {
            get {
                return this.columngroup2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group3Column {
            get {
                return this.columngroup3;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group1displayfieldColumn {
            get {
                return this.columngroup1displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group2displayfieldColumn {
            get {
                return this.columngroup2displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group3displayfieldColumn {
            get {
                return this.columngroup3displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn impatstartColumn {
            get {
                return this.columnimpatstart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn impforperiodColumn {
            get {
                return this.columnimpforperiod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtScheduleRow this[int index] {
            get {
                return ((dtScheduleRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtScheduleRow(dtScheduleRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtScheduleDataTable cln = ((dtScheduleDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtScheduleDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnimpatend = base.Columns["impatend"];
            this.columncurrdeprate = base.Columns["currdeprate"];
            this.columncurrdeprate_category = base.Columns["currdeprate_category"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columndateofcapitalisation = base.Columns["dateofcapitalisation"];
            this.columnassetgroup_pid = base.Columns["assetgroup_pid"];
            this.columngroupname = base.Columns["groupname"];
            this.columndaysinuse = base.Columns["daysinuse"];
            this.columnexpirydate = base.Columns["expirydate"];
            this.columnresidualval = base.Columns["residualval"];
            this.columnremainingdays = base.Columns["remainingdays"];
            this.columnphysicalno = base.Columns["physicalno"];
            this.columnestimatedlifeinyears = base.Columns["estimatedlifeinyears"];
            this.columnassetvouchervendorname = base.Columns["assetvouchervendorname"];
            this.columnvoucherbillno = base.Columns["voucherbillno"];
            this.columnpono = base.Columns["pono"];
            this.columnassetdetail_fid = base.Columns["assetdetail_fid"];
            this.columnasset_pid = base.Columns["asset_pid"];
            this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnCostAtStart = base.Columns["CostAtStart"];
            this.columnAdditionalCost = base.Columns["AdditionalCost"];
            this.columnCostAdjust = base.Columns["CostAdjust"];
            this.columnDepAtStart = base.Columns["DepAtStart"];
            this.columnDepForPeriod = base.Columns["DepForPeriod"];
            this.columnDepAdjust = base.Columns["DepAdjust"];
            this.columnassetcategory_pid = base.Columns["assetcategory_pid"];
            this.columnassetcategoryname = base.Columns["assetcategoryname"];
            this.columnlocation_pid = base.Columns["location_pid"];
            this.columnlocationname = base.Columns["locationname"];
            this.columnassettype_pid = base.Columns["assettype_pid"];
            this.columnassettypename = base.Columns["assettypename"];
            this.columnassetuser_pid = base.Columns["assetuser_pid"];
            this.columnassetusername = base.Columns["assetusername"];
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
            this.columnblock_fid = base.Columns["block_fid"];
            this.columnblockname = base.Columns["blockname"];
            this.columnCostAtEnd = base.Columns["CostAtEnd"];
            this.columnDepAtEnd = base.Columns["DepAtEnd"];
            this.columnNetOpen = base.Columns["NetOpen"];
            this.columnNetClose = base.Columns["NetClose"];
            this.columnblock_pid = base.Columns["block_pid"];
            this.columnheadcategory_pid = base.Columns["headcategory_pid"];
            this.columnheadcategoryname = base.Columns["headcategoryname"];
            this.columnassetsubcategory_pid = base.Columns["assetsubcategory_pid"];
            this.columnassetsubcategoryname = base.Columns["assetsubcategoryname"];
            this.columngroup1 = base.Columns["group1"];
            this.columngroup2 = base.Columns["group2"];
            this.columngroup3 = base.Columns["group3"];
            this.columngroup1displayfield = base.Columns["group1displayfield"];
            this.columngroup2displayfield = base.Columns["group2displayfield"];
            this.columngroup3displayfield = base.Columns["group3displayfield"];
            this.columnimpatstart = base.Columns["impatstart"];
            this.columnimpforperiod = base.Columns["impforperiod"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnimpatend = new global::System.Data.DataColumn("impatend", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimpatend);
            this.columncurrdeprate = new global::System.Data.DataColumn("currdeprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncurrdeprate);
            this.columncurrdeprate_category = new global::System.Data.DataColumn("currdeprate_category", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncurrdeprate_category);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columndateofcapitalisation = new global::System.Data.DataColumn("dateofcapitalisation", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndateofcapitalisation);
            this.columnassetgroup_pid = new global::System.Data.DataColumn("assetgroup_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetgroup_pid);
            this.columngroupname = new global::System.Data.DataColumn("groupname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columngroupname);
            this.columndaysinuse = new global::System.Data.DataColumn("daysinuse", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndaysinuse);
            this.columnexpirydate = new global::System.Data.DataColumn("expirydate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnexpirydate);
            this.columnresidualval = new global::System.Data.DataColumn("residualval", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnresidualval);
            this.columnremainingdays = new global::System.Data.DataColumn("remainingdays", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnremainingdays);
            this.columnphysicalno = new global::System.Data.DataColumn("physicalno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnphysicalno);
            this.columnestimatedlifeinyears = new global::System.Data.DataColumn("estimatedlifeinyears", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnestimatedlifeinyears);
            this.columnassetvouchervendorname = new global::System.Data.DataColumn("assetvouchervendorname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetvouchervendorname);
            this.columnvoucherbillno = new global::System.Data.DataColumn("voucherbillno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvoucherbillno);
            this.columnpono = new global::System.Data.DataColumn("pono", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpono);
            this.columnassetdetail_fid = new global::System.Data.DataColumn("assetdetail_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_fid);
            this.columnasset_pid = new global::System.Data.DataColumn("asset_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnasset_pid);
            this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetaildescription);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnCostAtStart = new global::System.Data.DataColumn("CostAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCostAtStart);
            this.columnAdditionalCost = new global::System.Data.DataColumn("AdditionalCost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnAdditionalCost);
            this.columnCostAdjust = new global::System.Data.DataColumn("CostAdjust", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCostAdjust);
            this.columnDepAtStart = new global::System.Data.DataColumn("DepAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDepAtStart);
            this.columnDepForPeriod = new global::System.Data.DataColumn("DepForPeriod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDepForPeriod);
            this.columnDepAdjust = new global::System.Data.DataColumn("DepAdjust", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDepAdjust);
            this.columnassetcategory_pid = new global::System.Data.DataColumn("assetcategory_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcategory_pid);
            this.columnassetcategoryname = new global::System.Data.DataColumn("assetcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcategoryname);
            this.columnlocation_pid = new global::System.Data.DataColumn("location_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocation_pid);
            this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocationname);
            this.columnassettype_pid = new global::System.Data.DataColumn("assettype_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassettype_pid);
            this.columnassettypename = new global::System.Data.DataColumn("assettypename", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassettypename);
            this.columnassetuser_pid = new global::System.Data.DataColumn("assetuser_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetuser_pid);
            this.columnassetusername = new global::System.Data.DataColumn("assetusername", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetusername);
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
            this.columnblock_fid = new global::System.Data.DataColumn("block_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_fid);
            this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockname);
            this.columnCostAtEnd = new global::System.Data.DataColumn("CostAtEnd", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCostAtEnd);
            this.columnDepAtEnd = new global::System.Data.DataColumn("DepAtEnd", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDepAtEnd);
            this.columnNetOpen = new global::System.Data.DataColumn("NetOpen", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnNetOpen);
            this.columnNetClose = new global::System.Data.DataColumn("NetClose", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnNetClose);
            this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_pid);
            this.columnheadcategory_pid = new global::System.Data.DataColumn("headcategory_pid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadcategory_pid);
            this.columnheadcategoryname = new global::System.Data.DataColumn("headcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadcategoryname);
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
            this.columnimpatstart = new global::System.Data.DataColumn("impatstart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimpatstart);
            this.columnimpforperiod = new global::System.Data.DataColumn("impforperiod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimpforperiod);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtScheduleRow NewdtScheduleRow() {
            return ((dtScheduleRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtScheduleRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtScheduleRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtScheduleRow(dtScheduleRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtSchedulePreviousDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnPrevCostAtEnd;
        
        private global::System.Data.DataColumn columnPrevDepAtEnd;
        
        private global::System.Data.DataColumn columnPrevNetOpen;
        
        private global::System.Data.DataColumn columnPrevNetClose;
        
        private global::System.Data.DataColumn columnPrevimpatstart;
        
        private global::System.Data.DataColumn columnPrevimpforperiod;
        
        private global::System.Data.DataColumn columnPrevimpatend;
        
        private global::System.Data.DataColumn columnPrevCostAtStart;
        
        private global::System.Data.DataColumn columnPrevAdditionalCost;
        
        private global::System.Data.DataColumn columnPrevCostAdjust;
        
        private global::System.Data.DataColumn columnPrevDepAtStart;
        
        private global::System.Data.DataColumn columnPrevDepForPeriod;
        
        private global::System.Data.DataColumn columnPrevDepAdjust;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtSchedulePreviousDataTable() {
            this.TableName = "dtSchedulePrevious";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtSchedulePreviousDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtSchedulePreviousDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevCostAtEndColumn {
            get {
                return this.columnPrevCostAtEnd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevDepAtEndColumn {
            get {
                return this.columnPrevDepAtEnd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevNetOpenColumn {
            get {
                return this.columnPrevNetOpen;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevNetCloseColumn {
            get {
                return this.columnPrevNetClose;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevimpatstartColumn {
            get {
                return this.columnPrevimpatstart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevimpforperiodColumn {
            get {
                return this.columnPrevimpforperiod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevimpatendColumn {
            get {
                return this.columnPrevimpatend;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevCostAtStartColumn {
            get {
                return this.columnPrevCostAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevAdditionalCostColumn {
            get {
                return this.columnPrevAdditionalCost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevCostAdjustColumn {
            get {
                return this.columnPrevCostAdjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevDepAtStartColumn {
            get {
                return this.columnPrevDepAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevDepForPeriodColumn {
            get {
                return this.columnPrevDepForPeriod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn PrevDepAdjustColumn {
            get {
                return this.columnPrevDepAdjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtSchedulePreviousRow this[int index] {
            get {
                return ((dtSchedulePreviousRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtSchedulePreviousRow(dtSchedulePreviousRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtSchedulePreviousDataTable cln = ((dtSchedulePreviousDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtSchedulePreviousDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnPrevCostAtEnd = base.Columns["PrevCostAtEnd"];
            this.columnPrevDepAtEnd = base.Columns["PrevDepAtEnd"];
            this.columnPrevNetOpen = base.Columns["PrevNetOpen"];
            this.columnPrevNetClose = base.Columns["PrevNetClose"];
            this.columnPrevimpatstart = base.Columns["Previmpatstart"];
            this.columnPrevimpforperiod = base.Columns["Previmpforperiod"];
            this.columnPrevimpatend = base.Columns["Previmpatend"];
            this.columnPrevCostAtStart = base.Columns["PrevCostAtStart"];
            this.columnPrevAdditionalCost = base.Columns["PrevAdditionalCost"];
            this.columnPrevCostAdjust = base.Columns["PrevCostAdjust"];
            this.columnPrevDepAtStart = base.Columns["PrevDepAtStart"];
            this.columnPrevDepForPeriod = base.Columns["PrevDepForPeriod"];
            this.columnPrevDepAdjust = base.Columns["PrevDepAdjust"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnPrevCostAtEnd = new global::System.Data.DataColumn("PrevCostAtEnd", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevCostAtEnd);
            this.columnPrevDepAtEnd = new global::System.Data.DataColumn("PrevDepAtEnd", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevDepAtEnd);
            this.columnPrevNetOpen = new global::System.Data.DataColumn("PrevNetOpen", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevNetOpen);
            this.columnPrevNetClose = new global::System.Data.DataColumn("PrevNetClose", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevNetClose);
            this.columnPrevimpatstart = new global::System.Data.DataColumn("Previmpatstart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevimpatstart);
            this.columnPrevimpforperiod = new global::System.Data.DataColumn("Previmpforperiod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevimpforperiod);
            this.columnPrevimpatend = new global::System.Data.DataColumn("Previmpatend", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevimpatend);
            this.columnPrevCostAtStart = new global::System.Data.DataColumn("PrevCostAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevCostAtStart);
            this.columnPrevAdditionalCost = new global::System.Data.DataColumn("PrevAdditionalCost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevAdditionalCost);
            this.columnPrevCostAdjust = new global::System.Data.DataColumn("PrevCostAdjust", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevCostAdjust);
            this.columnPrevDepAtStart = new global::System.Data.DataColumn("PrevDepAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevDepAtStart);
            this.columnPrevDepForPeriod = new global::System.Data.DataColumn("PrevDepForPeriod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevDepForPeriod);
            this.columnPrevDepAdjust = new global::System.Data.DataColumn("PrevDepAdjust", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnPrevDepAdjust);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtSchedulePreviousRow NewdtSchedulePreviousRow() {
            return ((dtSchedulePreviousRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtSchedulePreviousRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtSchedulePreviousRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtSchedulePreviousRow(dtSchedulePreviousRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtRegisterDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columndepaddl;
        
        private global::System.Data.DataColumn columnbook_fid;
        
        private global::System.Data.DataColumn columntransdate;
        
        private global::System.Data.DataColumn columndebit;
        
        private global::System.Data.DataColumn columncredit;
        
        private global::System.Data.DataColumn columnvendorname;
        
        private global::System.Data.DataColumn columnexpirydate;
        
        private global::System.Data.DataColumn columnWDVasat;
        
        private global::System.Data.DataColumn columnbook3cost;
        
        private global::System.Data.DataColumn columnbook3accdep;
        
        private global::System.Data.DataColumn columnbook3usedate;
        
        private global::System.Data.DataColumn columnbook4cost;
        
        private global::System.Data.DataColumn columnbook4accdep;
        
        private global::System.Data.DataColumn columnbook4usedate;
        
        private global::System.Data.DataColumn columnbook3name;
        
        private global::System.Data.DataColumn columnbook4name;
        
        private global::System.Data.DataColumn columnbook3inuse;
        
        private global::System.Data.DataColumn columnbook4inuse;
        
        private global::System.Data.DataColumn columnestimatedlife;
        
        private global::System.Data.DataColumn columnbreakuptype;
        
        private global::System.Data.DataColumn columnassetgroup_pid;
        
        private global::System.Data.DataColumn columnassetgroupname;
        
        private global::System.Data.DataColumn columnserialno;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columndepmethod;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetcode1;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnlocationname;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columndateofcapitalisation;
        
        private global::System.Data.DataColumn columnusedate;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnaccdep;
        
        private global::System.Data.DataColumn columnDepAtStart;
        
        private global::System.Data.DataColumn columnDepForPeriod;
        
        private global::System.Data.DataColumn columnCostAtStart;
        
        private global::System.Data.DataColumn columnuseddays;
        
        private global::System.Data.DataColumn columnWDVason;
        
        private global::System.Data.DataColumn columnAdditionalCost;
        
        private global::System.Data.DataColumn columnCostAdjust;
        
        private global::System.Data.DataColumn columnDepAdjust;
        
        private global::System.Data.DataColumn columnDep;
        
        private global::System.Data.DataColumn columnassettype_pid;
        
        private global::System.Data.DataColumn columnassettypename;
        
        private global::System.Data.DataColumn columnassetuser_pid;
        
        private global::System.Data.DataColumn columnassetusername;
        
        private global::System.Data.DataColumn columnassetcategory_pid;
        
        private global::System.Data.DataColumn columnassetcategoryname;
        
        private global::System.Data.DataColumn columnheadcategory_pid;
        
        private global::System.Data.DataColumn columnheadcategoryname;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columnheadblock_pid;
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columncostcenter_pid;
        
        private global::System.Data.DataColumn columncostcentername;
        
        private global::System.Data.DataColumn columncustodian_pid;
        
        private global::System.Data.DataColumn columncustodianname;
        
        private global::System.Data.DataColumn columndepartment_pid;
        
        private global::System.Data.DataColumn columndepartmentname;
        
        private global::System.Data.DataColumn columninwardtype_pid;
        
        private global::System.Data.DataColumn columninwardtypename;
        
        private global::System.Data.DataColumn columnownershiptype_pid;
        
        private global::System.Data.DataColumn columnownershiptypename;
        
        private global::System.Data.DataColumn columnassetsubcategory_pid;
        
        private global::System.Data.DataColumn columnassetsubcategoryname;
        
        private global::System.Data.DataColumn columngroup1;
        
        private global::System.Data.DataColumn columngroup2;
        
        private global::System.Data.DataColumn columngroup3;
        
        private global::System.Data.DataColumn columngroup1displayfield;
        
        private global::System.Data.DataColumn columngroup2displayfield;
        
        private global::System.Data.DataColumn columngroup3displayfield;
        
        private global::System.Data.DataColumn columnTotalDepreciation;
        
        private global::System.Data.DataColumn columnDepreciationUpto;
        
        private global::System.Data.DataColumn columnAssetSaleDate;
        
        private global::System.Data.DataColumn columnAssetDiscardDate;
        
        private global::System.Data.DataColumn columnAssetSalevalue;
        
        private global::System.Data.DataColumn columnAssetDiscardvalue;
        
        private global::System.Data.DataColumn columnLastVerificationDate;
        
        private global::System.Data.DataColumn columnDaysSinceLastVerification;
        
        private global::System.Data.DataColumn columnassetcostbreakupdetails;
        
        private global::System.Data.DataColumn columnassetcostbreakupamount;
        
        private global::System.Data.DataColumn columncostbreakup_pid;
        
        private global::System.Data.DataColumn columnmanufacturername;
        
        private global::System.Data.DataColumn columndepadj;
        
        private global::System.Data.DataColumn columndepdouble;
        
        private global::System.Data.DataColumn columndeptriple;
        
        private global::System.Data.DataColumn columnmanufacturingdate;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtRegisterDataTable() {
            this.TableName = "dtRegister";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtRegisterDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtRegisterDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depaddlColumn {
            get {
                return this.columndepaddl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book_fidColumn {
            get {
                return this.columnbook_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn transdateColumn {
            get {
                return this.columntransdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn debitColumn {
            get {
                return this.columndebit;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn creditColumn {
            get {
                return this.columncredit;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn vendornameColumn {
            get {
                return this.columnvendorname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn expirydateColumn {
            get {
                return this.columnexpirydate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn WDVasatColumn {
            get {
                return this.columnWDVasat;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book3costColumn {
            get {
                return this.columnbook3cost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book3accdepColumn {
            get {
                return this.columnbook3accdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book3usedateColumn {
            get {
                return this.columnbook3usedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book4costColumn {
            get {
                return this.columnbook4cost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book4accdepColumn {
            get {
                return this.columnbook4accdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book4usedateColumn {
            get {
                return this.columnbook4usedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book3nameColumn {
            get {
                return this.columnbook3name;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book4nameColumn {
            get {
                return this.columnbook4name;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book3inuseColumn {
            get {
                return this.columnbook3inuse;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn book4inuseColumn {
            get {
                return this.columnbook4inuse;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn estimatedlifeColumn {
            get {
                return this.columnestimatedlife;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn breakuptypeColumn {
            get {
                return this.columnbreakuptype;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetgroup_pidColumn {
            get {
                return this.columnassetgroup_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetgroupnameColumn {
            get {
                return this.columnassetgroupname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn serialnoColumn {
            get {
                return this.columnserialno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depmethodColumn {
            get {
                return this.columndepmethod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcode1Column {
            get {
                return this.columnassetcode1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locationnameColumn {
            get {
                return this.columnlocationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn dateofcapitalisationColumn {
            get {
                return this.columndateofcapitalisation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn usedateColumn {
            get {
                return this.columnusedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn accdepColumn {
            get {
                return this.columnaccdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepAtStartColumn {
            get {
                return this.columnDepAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepForPeriodColumn {
            get {
                return this.columnDepForPeriod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn CostAtStartColumn {
            get {
                return this.columnCostAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn useddaysColumn {
            get {
                return this.columnuseddays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn WDVasonColumn {
            get {
                return this.columnWDVason;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AdditionalCostColumn {
            get {
                return this.columnAdditionalCost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn CostAdjustColumn {
            get {
                return this.columnCostAdjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepAdjustColumn {
            get {
                return this.columnDepAdjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepColumn {
            get {
                return this.columnDep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assettype_pidColumn {
            get {
                return this.columnassettype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assettypenameColumn {
            get {
                return this.columnassettypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetuser_pidColumn {
            get {
                return this.columnassetuser_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetusernameColumn {
            get {
                return this.columnassetusername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategory_pidColumn {
            get {
                return this.columnassetcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategorynameColumn {
            get {
                return this.columnassetcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headcategory_pidColumn {
            get {
                return this.columnheadcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headcategorynameColumn {
            get {
                return this.columnheadcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_pidColumn {
            get {
                return this.columnheadblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costcenter_pidColumn {
            get {
                return this.columncostcenter_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costcenternameColumn {
            get {
                return this.columncostcentername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn custodian_pidColumn {
            get {
                return this.columncustodian_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn custodiannameColumn {
            get {
                return this.columncustodianname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn department_pidColumn {
            get {
                return this.columndepartment_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn departmentnameColumn {
            get {
                return this.columndepartmentname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn inwardtype_pidColumn {
            get {
                return this.columninwardtype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn inwardtypenameColumn {
            get {
                return this.columninwardtypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ownershiptype_pidColumn {
            get {
                return this.columnownershiptype_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn ownershiptypenameColumn {
            get {
                return this.columnownershiptypename;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsubcategory_pidColumn {
            get {
                return this.columnassetsubcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsubcategorynameColumn {
            get {
                return this.columnassetsubcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group1Column {
            get {
                return this.columngroup1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group2Column {
            get {
                return this.columngroup2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group3Column {
            get {
                return this.columngroup3;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group1displayfieldColumn {
            get {
                return this.columngroup1displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group2displayfieldColumn {
            get {
                return this.columngroup2displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn group3displayfieldColumn {
            get {
                return this.columngroup3displayfield;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn TotalDepreciationColumn {
            get {
                return this.columnTotalDepreciation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepreciationUptoColumn {
            get {
                return this.columnDepreciationUpto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AssetSaleDateColumn {
            get {
                return this.columnAssetSaleDate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AssetDiscardDateColumn {
            get {
                return this.columnAssetDiscardDate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AssetSalevalueColumn {
            get {
                return this.columnAssetSalevalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AssetDiscardvalueColumn {
            get {
                return this.columnAssetDiscardvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn LastVerificationDateColumn {
            get {
                return this.columnLastVerificationDate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DaysSinceLastVerificationColumn {
            get {
                return this.columnDaysSinceLastVerification;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcostbreakupdetailsColumn {
            get {
                return this.columnassetcostbreakupdetails;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcostbreakupamountColumn {
            get {
                return this.columnassetcostbreakupamount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costbreakup_pidColumn {
            get {
                return this.columncostbreakup_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn manufacturernameColumn {
            get {
                return this.columnmanufacturername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depadjColumn {
            get {
                return this.columndepadj;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depdoubleColumn {
            get {
                return this.columndepdouble;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deptripleColumn {
            get {
                return this.columndeptriple;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn manufacturingdateColumn {
            get {
                return this.columnmanufacturingdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtRegisterRow this[int index] {
            get {
                return ((dtRegisterRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtRegisterRow(dtRegisterRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtRegisterDataTable cln = ((dtRegisterDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtRegisterDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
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
            this.columndepadj = base.Columns["depadj"];
            this.columndepdouble = base.Columns["depdouble"];
            this.columndeptriple = base.Columns["deptriple"];
            this.columnmanufacturingdate = base.Columns["manufacturingdate"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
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
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocationname);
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
            this.columndepadj = new global::System.Data.DataColumn("depadj", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepadj);
            this.columndepdouble = new global::System.Data.DataColumn("depdouble", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepdouble);
            this.columndeptriple = new global::System.Data.DataColumn("deptriple", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeptriple);
            this.columnmanufacturingdate = new global::System.Data.DataColumn("manufacturingdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmanufacturingdate);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtRegisterRow NewdtRegisterRow() {
            return ((dtRegisterRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtRegisterRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtRegisterRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtRegisterRow(dtRegisterRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtDepComparisonFromDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnfrom_deprate;
        
        private global::System.Data.DataColumn columnfrom_depmethod;
        
        private global::System.Data.DataColumn columnfrom_assetcode;
        
        private global::System.Data.DataColumn columnfrom_assetdetaildescription;
        
        private global::System.Data.DataColumn columnfrom_assetdetail_pid;
        
        private global::System.Data.DataColumn columnfrom_locationname;
        
        private global::System.Data.DataColumn columnfrom_quantity;
        
        private global::System.Data.DataColumn columnfrom_dateofcapitalisation;
        
        private global::System.Data.DataColumn columnfrom_DepAtStart;
        
        private global::System.Data.DataColumn columnfrom_DepForPeriod;
        
        private global::System.Data.DataColumn columnfrom_CostAtStart;
        
        private global::System.Data.DataColumn columnfrom_useddays;
        
        private global::System.Data.DataColumn columnfrom_WDVason;
        
        private global::System.Data.DataColumn columnfrom_pfrom;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepComparisonFromDataTable() {
            this.TableName = "dtDepComparisonFrom";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepComparisonFromDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtDepComparisonFromDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_deprateColumn {
            get {
                return this.columnfrom_deprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_depmethodColumn {
            get {
                return this.columnfrom_depmethod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_assetcodeColumn {
            get {
                return this.columnfrom_assetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_assetdetaildescriptionColumn {
            get {
                return this.columnfrom_assetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_assetdetail_pidColumn {
            get {
                return this.columnfrom_assetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_locationnameColumn {
            get {
                return this.columnfrom_locationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_quantityColumn {
            get {
                return this.columnfrom_quantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_dateofcapitalisationColumn {
            get {
                return this.columnfrom_dateofcapitalisation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_DepAtStartColumn {
            get {
                return this.columnfrom_DepAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_DepForPeriodColumn {
            get {
                return this.columnfrom_DepForPeriod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_CostAtStartColumn {
            get {
                return this.columnfrom_CostAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_useddaysColumn {
            get {
                return this.columnfrom_useddays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_WDVasonColumn {
            get {
                return this.columnfrom_WDVason;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn from_pfromColumn {
            get {
                return this.columnfrom_pfrom;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepComparisonFromRow this[int index] {
            get {
                return ((dtDepComparisonFromRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtDepComparisonFromRow(dtDepComparisonFromRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtDepComparisonFromDataTable cln = ((dtDepComparisonFromDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtDepComparisonFromDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnfrom_deprate = base.Columns["from_deprate"];
            this.columnfrom_depmethod = base.Columns["from_depmethod"];
            this.columnfrom_assetcode = base.Columns["from_assetcode"];
            this.columnfrom_assetdetaildescription = base.Columns["from_assetdetaildescription"];
            this.columnfrom_assetdetail_pid = base.Columns["from_assetdetail_pid"];
            this.columnfrom_locationname = base.Columns["from_locationname"];
            this.columnfrom_quantity = base.Columns["from_quantity"];
            this.columnfrom_dateofcapitalisation = base.Columns["from_dateofcapitalisation"];
            this.columnfrom_DepAtStart = base.Columns["from_DepAtStart"];
            this.columnfrom_DepForPeriod = base.Columns["from_DepForPeriod"];
            this.columnfrom_CostAtStart = base.Columns["from_CostAtStart"];
            this.columnfrom_useddays = base.Columns["from_useddays"];
            this.columnfrom_WDVason = base.Columns["from_WDVason"];
            this.columnfrom_pfrom = base.Columns["from_pfrom"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnfrom_deprate = new global::System.Data.DataColumn("from_deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_deprate);
            this.columnfrom_depmethod = new global::System.Data.DataColumn("from_depmethod", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_depmethod);
            this.columnfrom_assetcode = new global::System.Data.DataColumn("from_assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_assetcode);
            this.columnfrom_assetdetaildescription = new global::System.Data.DataColumn("from_assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_assetdetaildescription);
            this.columnfrom_assetdetail_pid = new global::System.Data.DataColumn("from_assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_assetdetail_pid);
            this.columnfrom_locationname = new global::System.Data.DataColumn("from_locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_locationname);
            this.columnfrom_quantity = new global::System.Data.DataColumn("from_quantity", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_quantity);
            this.columnfrom_dateofcapitalisation = new global::System.Data.DataColumn("from_dateofcapitalisation", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_dateofcapitalisation);
            this.columnfrom_DepAtStart = new global::System.Data.DataColumn("from_DepAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_DepAtStart);
            this.columnfrom_DepForPeriod = new global::System.Data.DataColumn("from_DepForPeriod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_DepForPeriod);
            this.columnfrom_CostAtStart = new global::System.Data.DataColumn("from_CostAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_CostAtStart);
            this.columnfrom_useddays = new global::System.Data.DataColumn("from_useddays", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_useddays);
            this.columnfrom_WDVason = new global::System.Data.DataColumn("from_WDVason", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_WDVason);
            this.columnfrom_pfrom = new global::System.Data.DataColumn("from_pfrom", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfrom_pfrom);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepComparisonFromRow NewdtDepComparisonFromRow() {
            return ((dtDepComparisonFromRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtDepComparisonFromRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtDepComparisonFromRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtDepComparisonFromRow(dtDepComparisonFromRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtDepComparisonToDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnto_useddays;
        
        private global::System.Data.DataColumn columnto_WDVason;
        
        private global::System.Data.DataColumn columnto_pto;
        
        private global::System.Data.DataColumn columnto_deprate;
        
        private global::System.Data.DataColumn columnto_depmethod;
        
        private global::System.Data.DataColumn columnto_assetcode;
        
        private global::System.Data.DataColumn columnto_assetdetaildescription;
        
        private global::System.Data.DataColumn columnto_assetdetail_pid;
        
        private global::System.Data.DataColumn columnto_locationname;
        
        private global::System.Data.DataColumn columnto_quantity;
        
        private global::System.Data.DataColumn columnto_dateofcapitalisation;
        
        private global::System.Data.DataColumn columnto_DepAtStart;
        
        private global::System.Data.DataColumn columnto_DepForPeriod;
        
        private global::System.Data.DataColumn columnto_CostAtStart;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepComparisonToDataTable() {
            this.TableName = "dtDepComparisonTo";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepComparisonToDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtDepComparisonToDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_useddaysColumn {
            get {
                return this.columnto_useddays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_WDVasonColumn {
            get {
                return this.columnto_WDVason;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_ptoColumn {
            get {
                return this.columnto_pto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_deprateColumn {
            get {
                return this.columnto_deprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_depmethodColumn {
            get {
                return this.columnto_depmethod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_assetcodeColumn {
            get {
                return this.columnto_assetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_assetdetaildescriptionColumn {
            get {
                return this.columnto_assetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_assetdetail_pidColumn {
            get {
                return this.columnto_assetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_locationnameColumn {
            get {
                return this.columnto_locationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_quantityColumn {
            get {
                return this.columnto_quantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_dateofcapitalisationColumn {
            get {
                return this.columnto_dateofcapitalisation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_DepAtStartColumn {
            get {
                return this.columnto_DepAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_DepForPeriodColumn {
            get {
                return this.columnto_DepForPeriod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn to_CostAtStartColumn {
            get {
                return this.columnto_CostAtStart;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepComparisonToRow this[int index] {
            get {
                return ((dtDepComparisonToRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtDepComparisonToRow(dtDepComparisonToRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtDepComparisonToDataTable cln = ((dtDepComparisonToDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtDepComparisonToDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnto_useddays = base.Columns["to_useddays"];
            this.columnto_WDVason = base.Columns["to_WDVason"];
            this.columnto_pto = base.Columns["to_pto"];
            this.columnto_deprate = base.Columns["to_deprate"];
            this.columnto_depmethod = base.Columns["to_depmethod"];
            this.columnto_assetcode = base.Columns["to_assetcode"];
            this.columnto_assetdetaildescription = base.Columns["to_assetdetaildescription"];
            this.columnto_assetdetail_pid = base.Columns["to_assetdetail_pid"];
            this.columnto_locationname = base.Columns["to_locationname"];
            this.columnto_quantity = base.Columns["to_quantity"];
            this.columnto_dateofcapitalisation = base.Columns["to_dateofcapitalisation"];
            this.columnto_DepAtStart = base.Columns["to_DepAtStart"];
            this.columnto_DepForPeriod = base.Columns["to_DepForPeriod"];
            this.columnto_CostAtStart = base.Columns["to_CostAtStart"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnto_useddays = new global::System.Data.DataColumn("to_useddays", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_useddays);
            this.columnto_WDVason = new global::System.Data.DataColumn("to_WDVason", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_WDVason);
            this.columnto_pto = new global::System.Data.DataColumn("to_pto", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_pto);
            this.columnto_deprate = new global::System.Data.DataColumn("to_deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_deprate);
            this.columnto_depmethod = new global::System.Data.DataColumn("to_depmethod", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_depmethod);
            this.columnto_assetcode = new global::System.Data.DataColumn("to_assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_assetcode);
            this.columnto_assetdetaildescription = new global::System.Data.DataColumn("to_assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_assetdetaildescription);
            this.columnto_assetdetail_pid = new global::System.Data.DataColumn("to_assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_assetdetail_pid);
            this.columnto_locationname = new global::System.Data.DataColumn("to_locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_locationname);
            this.columnto_quantity = new global::System.Data.DataColumn("to_quantity", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_quantity);
            this.columnto_dateofcapitalisation = new global::System.Data.DataColumn("to_dateofcapitalisation", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_dateofcapitalisation);
            this.columnto_DepAtStart = new global::System.Data.DataColumn("to_DepAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_DepAtStart);
            this.columnto_DepForPeriod = new global::System.Data.DataColumn("to_DepForPeriod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_DepForPeriod);
            this.columnto_CostAtStart = new global::System.Data.DataColumn("to_CostAtStart", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnto_CostAtStart);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepComparisonToRow NewdtDepComparisonToRow() {
            return ((dtDepComparisonToRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtDepComparisonToRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtDepComparisonToRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtDepComparisonToRow(dtDepComparisonToRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtDepCalculationITDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnbarcode;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnusedate;
        
        private global::System.Data.DataColumn columncenvat;
        
        private global::System.Data.DataColumn columnforexloss;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnheadblock_pid;
        
        private global::System.Data.DataColumn columndepallowablefor;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepCalculationITDataTable() {
            this.TableName = "dtDepCalculationIT";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepCalculationITDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtDepCalculationITDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn barcodeColumn {
            get {
                return this.columnbarcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn usedateColumn {
            get {
                return this.columnusedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn cenvatColumn {
            get {
                return this.columncenvat;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn forexlossColumn {
            get {
                return this.columnforexloss;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_pidColumn {
            get {
                return this.columnheadblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depallowableforColumn {
            get {
                return this.columndepallowablefor;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepCalculationITRow this[int index] {
            get {
                return ((dtDepCalculationITRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtDepCalculationITRow(dtDepCalculationITRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtDepCalculationITDataTable cln = ((dtDepCalculationITDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtDepCalculationITDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnheadblockname = base.Columns["headblockname"];
            this.columnblockname = base.Columns["blockname"];
            this.columndeprate = base.Columns["deprate"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnbarcode = base.Columns["barcode"];
            this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnusedate = base.Columns["usedate"];
            this.columncenvat = base.Columns["cenvat"];
            this.columnforexloss = base.Columns["forexloss"];
            this.columncost = base.Columns["cost"];
            this.columnblock_pid = base.Columns["block_pid"];
            this.columnheadblock_pid = base.Columns["headblock_pid"];
            this.columndepallowablefor = base.Columns["depallowablefor"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnheadblockname = new global::System.Data.DataColumn("headblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblockname);
            this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockname);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnbarcode = new global::System.Data.DataColumn("barcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnbarcode);
            this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetaildescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnusedate = new global::System.Data.DataColumn("usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnusedate);
            this.columncenvat = new global::System.Data.DataColumn("cenvat", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncenvat);
            this.columnforexloss = new global::System.Data.DataColumn("forexloss", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnforexloss);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_pid);
            this.columnheadblock_pid = new global::System.Data.DataColumn("headblock_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblock_pid);
            this.columndepallowablefor = new global::System.Data.DataColumn("depallowablefor", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepallowablefor);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepCalculationITRow NewdtDepCalculationITRow() {
            return ((dtDepCalculationITRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtDepCalculationITRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtDepCalculationITRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtDepCalculationITRow(dtDepCalculationITRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtNonItDepDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnperiodfrom;
        
        private global::System.Data.DataColumn columnopening;
        
        private global::System.Data.DataColumn columnperiodto;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnbarcode;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnaccdep;
        
        private global::System.Data.DataColumn columnaddldeprate;
        
        private global::System.Data.DataColumn columnusedate;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columnLocation_fid;
        
        private global::System.Data.DataColumn columnCostcenter_fid;
        
        private global::System.Data.DataColumn columnCustodian_fid;
        
        private global::System.Data.DataColumn columnDepartment_fid;
        
        private global::System.Data.DataColumn columnAssetuser_fid;
        
        private global::System.Data.DataColumn columnAssetCategory_Fid;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columndepmethod_fid;
        
        private global::System.Data.DataColumn columnshiftapplicable;
        
        private global::System.Data.DataColumn columndoubleshiftdeprate;
        
        private global::System.Data.DataColumn columntripleshiftdeprate;
        
        private global::System.Data.DataColumn columnwriteoffbelowlimit;
        
        private global::System.Data.DataColumn columnwriteoffwdvpercent;
        
        private global::System.Data.DataColumn columnwriteoffwdvpercentForSlmOnly;
        
        private global::System.Data.DataColumn columnassetsalevalue;
        
        private global::System.Data.DataColumn columnassetsaledate;
        
        private global::System.Data.DataColumn columnassetdiscarddate;
        
        private global::System.Data.DataColumn columnassetsplitdate;
        
        private global::System.Data.DataColumn columnopeningbal;
        
        private global::System.Data.DataColumn columncostadd;
        
        private global::System.Data.DataColumn columnassetcostact;
        
        private global::System.Data.DataColumn columndiscardvalue;
        
        private global::System.Data.DataColumn columndepreciation;
        
        private global::System.Data.DataColumn columndepdouble;
        
        private global::System.Data.DataColumn columndeptriple;
        
        private global::System.Data.DataColumn columndepaddl;
        
        private global::System.Data.DataColumn columnwriteoff;
        
        private global::System.Data.DataColumn columnvalueadj;
        
        private global::System.Data.DataColumn columndepadj;
        
        private global::System.Data.DataColumn columnclosingbal;
        
        private global::System.Data.DataColumn columndaysinuse;
        
        private global::System.Data.DataColumn columnprogcost;
        
        private global::System.Data.DataColumn columnprogdep;
        
        private global::System.Data.DataColumn columnlocationname;
        
        private global::System.Data.DataColumn columncompid;
        
        private global::System.Data.DataColumn columnreldate;
        
        private global::System.Data.DataColumn columnrelenddate;
        
        private global::System.Data.DataColumn columnlocid;
        
        private global::System.Data.DataColumn columnlocdays;
        
        private global::System.Data.DataColumn columnestimatedlifeexpirydate;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtNonItDepDataTable() {
            this.TableName = "dtNonItDep";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtNonItDepDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtNonItDepDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn periodfromColumn {
            get {
                return this.columnperiodfrom;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn openingColumn {
            get {
                return this.columnopening;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn periodtoColumn {
            get {
                return this.columnperiodto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn barcodeColumn {
            get {
                return this.columnbarcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn accdepColumn {
            get {
                return this.columnaccdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldeprateColumn {
            get {
                return this.columnaddldeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn usedateColumn {
            get {
                return this.columnusedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn Location_fidColumn {
            get {
                return this.columnLocation_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn Costcenter_fidColumn {
            get {
                return this.columnCostcenter_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn Custodian_fidColumn {
            get {
                return this.columnCustodian_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn Department_fidColumn {
            get {
                return this.columnDepartment_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn Assetuser_fidColumn {
            get {
                return this.columnAssetuser_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn AssetCategory_FidColumn {
            get {
                return this.columnAssetCategory_Fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depmethod_fidColumn {
            get {
                return this.columndepmethod_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn shiftapplicableColumn {
            get {
                return this.columnshiftapplicable;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn doubleshiftdeprateColumn {
            get {
                return this.columndoubleshiftdeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn tripleshiftdeprateColumn {
            get {
                return this.columntripleshiftdeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn writeoffbelowlimitColumn {
            get {
                return this.columnwriteoffbelowlimit;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn writeoffwdvpercentColumn {
            get {
                return this.columnwriteoffwdvpercent;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn writeoffwdvpercentForSlmOnlyColumn {
            get {
                return this.columnwriteoffwdvpercentForSlmOnly;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsalevalueColumn {
            get {
                return this.columnassetsalevalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsaledateColumn {
            get {
                return this.columnassetsaledate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscarddateColumn {
            get {
                return this.columnassetdiscarddate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsplitdateColumn {
            get {
                return this.columnassetsplitdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn openingbalColumn {
            get {
                return this.columnopeningbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costaddColumn {
            get {
                return this.columncostadd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcostactColumn {
            get {
                return this.columnassetcostact;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn discardvalueColumn {
            get {
                return this.columndiscardvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationColumn {
            get {
                return this.columndepreciation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depdoubleColumn {
            get {
                return this.columndepdouble;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deptripleColumn {
            get {
                return this.columndeptriple;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depaddlColumn {
            get {
                return this.columndepaddl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn writeoffColumn {
            get {
                return this.columnwriteoff;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn valueadjColumn {
            get {
                return this.columnvalueadj;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depadjColumn {
            get {
                return this.columndepadj;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn closingbalColumn {
            get {
                return this.columnclosingbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn daysinuseColumn {
            get {
                return this.columndaysinuse;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn progcostColumn {
            get {
                return this.columnprogcost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn progdepColumn {
            get {
                return this.columnprogdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locationnameColumn {
            get {
                return this.columnlocationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn compidColumn {
            get {
                return this.columncompid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn reldateColumn {
            get {
                return this.columnreldate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn relenddateColumn {
            get {
                return this.columnrelenddate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locidColumn {
            get {
                return this.columnlocid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locdaysColumn {
            get {
                return this.columnlocdays;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn estimatedlifeexpirydateColumn {
            get {
                return this.columnestimatedlifeexpirydate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtNonItDepRow this[int index] {
            get {
                return ((dtNonItDepRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtNonItDepRow(dtNonItDepRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtNonItDepDataTable cln = ((dtNonItDepDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtNonItDepDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnperiodfrom = base.Columns["periodfrom"];
            this.columnopening = base.Columns["opening"];
            this.columnperiodto = base.Columns["periodto"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnbarcode = base.Columns["barcode"];
            this.columncost = base.Columns["cost"];
            this.columnaccdep = base.Columns["accdep"];
            this.columnaddldeprate = base.Columns["addldeprate"];
            this.columnusedate = base.Columns["usedate"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columnLocation_fid = base.Columns["Location_fid"];
            this.columnCostcenter_fid = base.Columns["Costcenter_fid"];
            this.columnCustodian_fid = base.Columns["Custodian_fid"];
            this.columnDepartment_fid = base.Columns["Department_fid"];
            this.columnAssetuser_fid = base.Columns["Assetuser_fid"];
            this.columnAssetCategory_Fid = base.Columns["AssetCategory_Fid"];
            this.columndeprate = base.Columns["deprate"];
            this.columndepmethod_fid = base.Columns["depmethod_fid"];
            this.columnshiftapplicable = base.Columns["shiftapplicable"];
            this.columndoubleshiftdeprate = base.Columns["doubleshiftdeprate"];
            this.columntripleshiftdeprate = base.Columns["tripleshiftdeprate"];
            this.columnwriteoffbelowlimit = base.Columns["writeoffbelowlimit"];
            this.columnwriteoffwdvpercent = base.Columns["writeoffwdvpercent"];
            this.columnwriteoffwdvpercentForSlmOnly = base.Columns["writeoffwdvpercentForSlmOnly"];
            this.columnassetsalevalue = base.Columns["assetsalevalue"];
            this.columnassetsaledate = base.Columns["assetsaledate"];
            this.columnassetdiscarddate = base.Columns["assetdiscarddate"];
            this.columnassetsplitdate = base.Columns["assetsplitdate"];
            this.columnopeningbal = base.Columns["openingbal"];
            this.columncostadd = base.Columns["costadd"];
            this.columnassetcostact = base.Columns["assetcostact"];
            this.columndiscardvalue = base.Columns["discardvalue"];
            this.columndepreciation = base.Columns["depreciation"];
            this.columndepdouble = base.Columns["depdouble"];
            this.columndeptriple = base.Columns["deptriple"];
            this.columndepaddl = base.Columns["depaddl"];
            this.columnwriteoff = base.Columns["writeoff"];
            this.columnvalueadj = base.Columns["valueadj"];
            this.columndepadj = base.Columns["depadj"];
            this.columnclosingbal = base.Columns["closingbal"];
            this.columndaysinuse = base.Columns["daysinuse"];
            this.columnprogcost = base.Columns["progcost"];
            this.columnprogdep = base.Columns["progdep"];
            this.columnlocationname = base.Columns["locationname"];
            this.columncompid = base.Columns["compid"];
            this.columnreldate = base.Columns["reldate"];
            this.columnrelenddate = base.Columns["relenddate"];
            this.columnlocid = base.Columns["locid"];
            this.columnlocdays = base.Columns["locdays"];
            this.columnestimatedlifeexpirydate = base.Columns["estimatedlifeexpirydate"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnperiodfrom = new global::System.Data.DataColumn("periodfrom", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnperiodfrom);
            this.columnopening = new global::System.Data.DataColumn("opening", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopening);
            this.columnperiodto = new global::System.Data.DataColumn("periodto", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnperiodto);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetaildescription);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnbarcode = new global::System.Data.DataColumn("barcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnbarcode);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnaccdep = new global::System.Data.DataColumn("accdep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaccdep);
            this.columnaddldeprate = new global::System.Data.DataColumn("addldeprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldeprate);
            this.columnusedate = new global::System.Data.DataColumn("usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnusedate);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columnLocation_fid = new global::System.Data.DataColumn("Location_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnLocation_fid);
            this.columnCostcenter_fid = new global::System.Data.DataColumn("Costcenter_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCostcenter_fid);
            this.columnCustodian_fid = new global::System.Data.DataColumn("Custodian_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnCustodian_fid);
            this.columnDepartment_fid = new global::System.Data.DataColumn("Department_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDepartment_fid);
            this.columnAssetuser_fid = new global::System.Data.DataColumn("Assetuser_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnAssetuser_fid);
            this.columnAssetCategory_Fid = new global::System.Data.DataColumn("AssetCategory_Fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnAssetCategory_Fid);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columndepmethod_fid = new global::System.Data.DataColumn("depmethod_fid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepmethod_fid);
            this.columnshiftapplicable = new global::System.Data.DataColumn("shiftapplicable", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnshiftapplicable);
            this.columndoubleshiftdeprate = new global::System.Data.DataColumn("doubleshiftdeprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndoubleshiftdeprate);
            this.columntripleshiftdeprate = new global::System.Data.DataColumn("tripleshiftdeprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntripleshiftdeprate);
            this.columnwriteoffbelowlimit = new global::System.Data.DataColumn("writeoffbelowlimit", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwriteoffbelowlimit);
            this.columnwriteoffwdvpercent = new global::System.Data.DataColumn("writeoffwdvpercent", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwriteoffwdvpercent);
            this.columnwriteoffwdvpercentForSlmOnly = new global::System.Data.DataColumn("writeoffwdvpercentForSlmOnly", typeof(short), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwriteoffwdvpercentForSlmOnly);
            this.columnassetsalevalue = new global::System.Data.DataColumn("assetsalevalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsalevalue);
            this.columnassetsaledate = new global::System.Data.DataColumn("assetsaledate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsaledate);
            this.columnassetdiscarddate = new global::System.Data.DataColumn("assetdiscarddate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscarddate);
            this.columnassetsplitdate = new global::System.Data.DataColumn("assetsplitdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsplitdate);
            this.columnopeningbal = new global::System.Data.DataColumn("openingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopeningbal);
            this.columncostadd = new global::System.Data.DataColumn("costadd", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncostadd);
            this.columnassetcostact = new global::System.Data.DataColumn("assetcostact", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcostact);
            this.columndiscardvalue = new global::System.Data.DataColumn("discardvalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndiscardvalue);
            this.columndepreciation = new global::System.Data.DataColumn("depreciation", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciation);
            this.columndepdouble = new global::System.Data.DataColumn("depdouble", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepdouble);
            this.columndeptriple = new global::System.Data.DataColumn("deptriple", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeptriple);
            this.columndepaddl = new global::System.Data.DataColumn("depaddl", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepaddl);
            this.columnwriteoff = new global::System.Data.DataColumn("writeoff", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwriteoff);
            this.columnvalueadj = new global::System.Data.DataColumn("valueadj", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnvalueadj);
            this.columndepadj = new global::System.Data.DataColumn("depadj", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepadj);
            this.columnclosingbal = new global::System.Data.DataColumn("closingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnclosingbal);
            this.columndaysinuse = new global::System.Data.DataColumn("daysinuse", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndaysinuse);
            this.columnprogcost = new global::System.Data.DataColumn("progcost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnprogcost);
            this.columnprogdep = new global::System.Data.DataColumn("progdep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnprogdep);
            this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocationname);
            this.columncompid = new global::System.Data.DataColumn("compid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompid);
            this.columnreldate = new global::System.Data.DataColumn("reldate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnreldate);
            this.columnrelenddate = new global::System.Data.DataColumn("relenddate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnrelenddate);
            this.columnlocid = new global::System.Data.DataColumn("locid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocid);
            this.columnlocdays = new global::System.Data.DataColumn("locdays", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocdays);
            this.columnestimatedlifeexpirydate = new global::System.Data.DataColumn("estimatedlifeexpirydate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnestimatedlifeexpirydate);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtNonItDepRow NewdtNonItDepRow() {
            return ((dtNonItDepRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtNonItDepRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtNonItDepRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtNonItDepRow(dtNonItDepRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtItDepDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnaddDepFull;
        
        private global::System.Data.DataColumn columnaddDepHalf;
        
        private global::System.Data.DataColumn columnsoldOut;
        
        private global::System.Data.DataColumn columnfullBlock;
        
        private global::System.Data.DataColumn columnhalfBlock;
        
        private global::System.Data.DataColumn columntotalDep;
        
        private global::System.Data.DataColumn columnclosingBal;
        
        private global::System.Data.DataColumn columnassetStatus;
        
        private global::System.Data.DataColumn columnassetblockbalance_pid;
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columnheadblock_fid;
        
        private global::System.Data.DataColumn columncompany_fid;
        
        private global::System.Data.DataColumn columnblockdetails_pid;
        
        private global::System.Data.DataColumn columnperiod_fid;
        
        private global::System.Data.DataColumn columndepmethod_fid;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columnaddldeprate;
        
        private global::System.Data.DataColumn columnblock_fid;
        
        private global::System.Data.DataColumn columnopwdv;
        
        private global::System.Data.DataColumn columncompany_fid1;
        
        private global::System.Data.DataColumn columnheadblock_pid;
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columncompany_fid2;
        
        private global::System.Data.DataColumn columnactOpWdv;
        
        private global::System.Data.DataColumn columncost180;
        
        private global::System.Data.DataColumn column_cost180;
        
        private global::System.Data.DataColumn columnsale180;
        
        private global::System.Data.DataColumn column_sale180;
        
        private global::System.Data.DataColumn columndepFull;
        
        private global::System.Data.DataColumn columndepHalf;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtItDepDataTable() {
            this.TableName = "dtItDep";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtItDepDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtItDepDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addDepFullColumn {
            get {
                return this.columnaddDepFull;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addDepHalfColumn {
            get {
                return this.columnaddDepHalf;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn soldOutColumn {
            get {
                return this.columnsoldOut;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn fullBlockColumn {
            get {
                return this.columnfullBlock;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn halfBlockColumn {
            get {
                return this.columnhalfBlock;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalDepColumn {
            get {
                return this.columntotalDep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn closingBalColumn {
            get {
                return this.columnclosingBal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetStatusColumn {
            get {
                return this.columnassetStatus;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetblockbalance_pidColumn {
            get {
                return this.columnassetblockbalance_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_fidColumn {
            get {
                return this.columnheadblock_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn company_fidColumn {
            get {
                return this.columncompany_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockdetails_pidColumn {
            get {
                return this.columnblockdetails_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn period_fidColumn {
            get {
                return this.columnperiod_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depmethod_fidColumn {
            get {
                return this.columndepmethod_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldeprateColumn {
            get {
                return this.columnaddldeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_fidColumn {
            get {
                return this.columnblock_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn opwdvColumn {
            get {
                return this.columnopwdv;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn company_fid1Column {
            get {
                return this.columncompany_fid1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_pidColumn {
            get {
                return this.columnheadblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn company_fid2Column {
            get {
                return this.columncompany_fid2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn actOpWdvColumn {
            get {
                return this.columnactOpWdv;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn cost180Column {
            get {
                return this.columncost180;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn _cost180Column {
            get {
                return this.column_cost180;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn sale180Column {
            get {
                return this.columnsale180;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn _sale180Column {
            get {
                return this.column_sale180;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depFullColumn {
            get {
                return this.columndepFull;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depHalfColumn {
            get {
                return this.columndepHalf;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtItDepRow this[int index] {
            get {
                return ((dtItDepRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtItDepRow(dtItDepRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtItDepDataTable cln = ((dtItDepDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtItDepDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnaddDepFull = base.Columns["addDepFull"];
            this.columnaddDepHalf = base.Columns["addDepHalf"];
            this.columnsoldOut = base.Columns["soldOut"];
            this.columnfullBlock = base.Columns["fullBlock"];
            this.columnhalfBlock = base.Columns["halfBlock"];
            this.columntotalDep = base.Columns["totalDep"];
            this.columnclosingBal = base.Columns["closingBal"];
            this.columnassetStatus = base.Columns["assetStatus"];
            this.columnassetblockbalance_pid = base.Columns["assetblockbalance_pid"];
            this.columnblock_pid = base.Columns["block_pid"];
            this.columnblockname = base.Columns["blockname"];
            this.columnheadblock_fid = base.Columns["headblock_fid"];
            this.columncompany_fid = base.Columns["company_fid"];
            this.columnblockdetails_pid = base.Columns["blockdetails_pid"];
            this.columnperiod_fid = base.Columns["period_fid"];
            this.columndepmethod_fid = base.Columns["depmethod_fid"];
            this.columndeprate = base.Columns["deprate"];
            this.columnaddldeprate = base.Columns["addldeprate"];
            this.columnblock_fid = base.Columns["block_fid"];
            this.columnopwdv = base.Columns["opwdv"];
            this.columncompany_fid1 = base.Columns["company_fid1"];
            this.columnheadblock_pid = base.Columns["headblock_pid"];
            this.columnheadblockname = base.Columns["headblockname"];
            this.columncompany_fid2 = base.Columns["company_fid2"];
            this.columnactOpWdv = base.Columns["actOpWdv"];
            this.columncost180 = base.Columns["cost180"];
            this.column_cost180 = base.Columns["_cost180"];
            this.columnsale180 = base.Columns["sale180"];
            this.column_sale180 = base.Columns["_sale180"];
            this.columndepFull = base.Columns["depFull"];
            this.columndepHalf = base.Columns["depHalf"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnaddDepFull = new global::System.Data.DataColumn("addDepFull", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddDepFull);
            this.columnaddDepHalf = new global::System.Data.DataColumn("addDepHalf", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddDepHalf);
            this.columnsoldOut = new global::System.Data.DataColumn("soldOut", typeof(bool), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnsoldOut);
            this.columnfullBlock = new global::System.Data.DataColumn("fullBlock", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfullBlock);
            this.columnhalfBlock = new global::System.Data.DataColumn("halfBlock", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnhalfBlock);
            this.columntotalDep = new global::System.Data.DataColumn("totalDep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalDep);
            this.columnclosingBal = new global::System.Data.DataColumn("closingBal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnclosingBal);
            this.columnassetStatus = new global::System.Data.DataColumn("assetStatus", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetStatus);
            this.columnassetblockbalance_pid = new global::System.Data.DataColumn("assetblockbalance_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetblockbalance_pid);
            this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_pid);
            this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockname);
            this.columnheadblock_fid = new global::System.Data.DataColumn("headblock_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblock_fid);
            this.columncompany_fid = new global::System.Data.DataColumn("company_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompany_fid);
            this.columnblockdetails_pid = new global::System.Data.DataColumn("blockdetails_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockdetails_pid);
            this.columnperiod_fid = new global::System.Data.DataColumn("period_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnperiod_fid);
            this.columndepmethod_fid = new global::System.Data.DataColumn("depmethod_fid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepmethod_fid);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columnaddldeprate = new global::System.Data.DataColumn("addldeprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldeprate);
            this.columnblock_fid = new global::System.Data.DataColumn("block_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_fid);
            this.columnopwdv = new global::System.Data.DataColumn("opwdv", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopwdv);
            this.columncompany_fid1 = new global::System.Data.DataColumn("company_fid1", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompany_fid1);
            this.columnheadblock_pid = new global::System.Data.DataColumn("headblock_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblock_pid);
            this.columnheadblockname = new global::System.Data.DataColumn("headblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblockname);
            this.columncompany_fid2 = new global::System.Data.DataColumn("company_fid2", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncompany_fid2);
            this.columnactOpWdv = new global::System.Data.DataColumn("actOpWdv", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnactOpWdv);
            this.columncost180 = new global::System.Data.DataColumn("cost180", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost180);
            this.column_cost180 = new global::System.Data.DataColumn("_cost180", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.column_cost180);
            this.columnsale180 = new global::System.Data.DataColumn("sale180", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnsale180);
            this.column_sale180 = new global::System.Data.DataColumn("_sale180", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.column_sale180);
            this.columndepFull = new global::System.Data.DataColumn("depFull", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepFull);
            this.columndepHalf = new global::System.Data.DataColumn("depHalf", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepHalf);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtItDepRow NewdtItDepRow() {
            return ((dtItDepRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtItDepRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtItDepRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtItDepRow(dtItDepRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class tbl_locationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnlocation_pid;
        
        private global::System.Data.DataColumn columnlocationname;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public tbl_locationDataTable() {
            this.TableName = "tbl_location";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal tbl_locationDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected tbl_locationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn location_pidColumn {
            get {
                return this.columnlocation_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn locationnameColumn {
            get {
                return this.columnlocationname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public tbl_locationRow this[int index] {
            get {
                return ((tbl_locationRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Addtbl_locationRow(tbl_locationRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            tbl_locationDataTable cln = ((tbl_locationDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new tbl_locationDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnlocation_pid = base.Columns["location_pid"];
            this.columnlocationname = base.Columns["locationname"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnlocation_pid = new global::System.Data.DataColumn("location_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocation_pid);
            this.columnlocationname = new global::System.Data.DataColumn("locationname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlocationname);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public tbl_locationRow Newtbl_locationRow() {
            return ((tbl_locationRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new tbl_locationRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(tbl_locationRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Removetbl_locationRow(tbl_locationRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dt3CDDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnblock_pid;
        
        private global::System.Data.DataColumn columnblockname;
        
        private global::System.Data.DataColumn columnheadblock_fid;
        
        private global::System.Data.DataColumn columnheadblockname;
        
        private global::System.Data.DataColumn columndepmethod_fid;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columnaddldeprate;
        
        private global::System.Data.DataColumn columnopwdv;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnblockopeningbal;
        
        private global::System.Data.DataColumn columnblockcostaddition180more;
        
        private global::System.Data.DataColumn columnblocksaleoutof180more;
        
        private global::System.Data.DataColumn columnblockforfullrate;
        
        private global::System.Data.DataColumn columnblockcostaddition180less;
        
        private global::System.Data.DataColumn columnblocksaleoutof180less;
        
        private global::System.Data.DataColumn columnblockforhalfrate;
        
        private global::System.Data.DataColumn columndepreciationfullrate;
        
        private global::System.Data.DataColumn columndepreciationhalfrate;
        
        private global::System.Data.DataColumn columnaddldepreciationfullrate;
        
        private global::System.Data.DataColumn columnaddldepreciationhalfrate;
        
        private global::System.Data.DataColumn columnblockdepreciation;
        
        private global::System.Data.DataColumn columnblockclosingbal;
        
        private global::System.Data.DataColumn columnasset_fid;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnbarcode;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columncenvat;
        
        private global::System.Data.DataColumn columnforexloss;
        
        private global::System.Data.DataColumn columnquantity;
        
        private global::System.Data.DataColumn columnmeasurementunit_fid;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnaccdep;
        
        private global::System.Data.DataColumn columnusedate;
        
        private global::System.Data.DataColumn columncostadd;
        
        private global::System.Data.DataColumn columnsold;
        
        private global::System.Data.DataColumn columnmorethan180;
        
        private global::System.Data.DataColumn columntotalAdditions;
        
        private global::System.Data.DataColumn columntotalCost;
        
        private global::System.Data.DataColumn columntotalCenvat;
        
        private global::System.Data.DataColumn columntotalForex;
        
        private global::System.Data.DataColumn columntotalSales;
        
        private global::System.Data.DataColumn columntotalAddAmount;
        
        private global::System.Data.DataColumn columnassetsalevalue;
        
        private global::System.Data.DataColumn columnassetsaledate;
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dt3CDDataTable() {
            this.TableName = "dt3CD";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dt3CDDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dt3CDDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn block_pidColumn {
            get {
                return this.columnblock_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocknameColumn {
            get {
                return this.columnblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblock_fidColumn {
            get {
                return this.columnheadblock_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headblocknameColumn {
            get {
                return this.columnheadblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depmethod_fidColumn {
            get {
                return this.columndepmethod_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldeprateColumn {
            get {
                return this.columnaddldeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn opwdvColumn {
            get {
                return this.columnopwdv;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockopeningbalColumn {
            get {
                return this.columnblockopeningbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockcostaddition180moreColumn {
            get {
                return this.columnblockcostaddition180more;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocksaleoutof180moreColumn {
            get {
                return this.columnblocksaleoutof180more;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockforfullrateColumn {
            get {
                return this.columnblockforfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockcostaddition180lessColumn {
            get {
                return this.columnblockcostaddition180less;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blocksaleoutof180lessColumn {
            get {
                return this.columnblocksaleoutof180less;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockforhalfrateColumn {
            get {
                return this.columnblockforhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationfullrateColumn {
            get {
                return this.columndepreciationfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depreciationhalfrateColumn {
            get {
                return this.columndepreciationhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldepreciationfullrateColumn {
            get {
                return this.columnaddldepreciationfullrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn addldepreciationhalfrateColumn {
            get {
                return this.columnaddldepreciationhalfrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockdepreciationColumn {
            get {
                return this.columnblockdepreciation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn blockclosingbalColumn {
            get {
                return this.columnblockclosingbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn asset_fidColumn {
            get {
                return this.columnasset_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn barcodeColumn {
            get {
                return this.columnbarcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn cenvatColumn {
            get {
                return this.columncenvat;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn forexlossColumn {
            get {
                return this.columnforexloss;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn measurementunit_fidColumn {
            get {
                return this.columnmeasurementunit_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn accdepColumn {
            get {
                return this.columnaccdep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn usedateColumn {
            get {
                return this.columnusedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costaddColumn {
            get {
                return this.columncostadd;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn soldColumn {
            get {
                return this.columnsold;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn morethan180Column {
            get {
                return this.columnmorethan180;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalAdditionsColumn {
            get {
                return this.columntotalAdditions;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalCostColumn {
            get {
                return this.columntotalCost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalCenvatColumn {
            get {
                return this.columntotalCenvat;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalForexColumn {
            get {
                return this.columntotalForex;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalSalesColumn {
            get {
                return this.columntotalSales;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totalAddAmountColumn {
            get {
                return this.columntotalAddAmount;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsalevalueColumn {
            get {
                return this.columnassetsalevalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsaledateColumn {
            get {
                return this.columnassetsaledate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dt3CDRow this[int index] {
            get {
                return ((dt3CDRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Adddt3CDRow(dt3CDRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dt3CDDataTable cln = ((dt3CDDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dt3CDDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnblock_pid = base.Columns["block_pid"];
            this.columnblockname = base.Columns["blockname"];
            this.columnheadblock_fid = base.Columns["headblock_fid"];
            this.columnheadblockname = base.Columns["headblockname"];
            this.columndepmethod_fid = base.Columns["depmethod_fid"];
            this.columndeprate = base.Columns["deprate"];
            this.columnaddldeprate = base.Columns["addldeprate"];
            this.columnopwdv = base.Columns["opwdv"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnblockopeningbal = base.Columns["blockopeningbal"];
            this.columnblockcostaddition180more = base.Columns["blockcostaddition180more"];
            this.columnblocksaleoutof180more = base.Columns["blocksaleoutof180more"];
            this.columnblockforfullrate = base.Columns["blockforfullrate"];
            this.columnblockcostaddition180less = base.Columns["blockcostaddition180less"];
            this.columnblocksaleoutof180less = base.Columns["blocksaleoutof180less"];
            this.columnblockforhalfrate = base.Columns["blockforhalfrate"];
            this.columndepreciationfullrate = base.Columns["depreciationfullrate"];
            this.columndepreciationhalfrate = base.Columns["depreciationhalfrate"];
            this.columnaddldepreciationfullrate = base.Columns["addldepreciationfullrate"];
            this.columnaddldepreciationhalfrate = base.Columns["addldepreciationhalfrate"];
            this.columnblockdepreciation = base.Columns["blockdepreciation"];
            this.columnblockclosingbal = base.Columns["blockclosingbal"];
            this.columnasset_fid = base.Columns["asset_fid"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnbarcode = base.Columns["barcode"];
            this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columncenvat = base.Columns["cenvat"];
            this.columnforexloss = base.Columns["forexloss"];
            this.columnquantity = base.Columns["quantity"];
            this.columnmeasurementunit_fid = base.Columns["measurementunit_fid"];
            this.columncost = base.Columns["cost"];
            this.columnaccdep = base.Columns["accdep"];
            this.columnusedate = base.Columns["usedate"];
            this.columncostadd = base.Columns["costadd"];
            this.columnsold = base.Columns["sold"];
            this.columnmorethan180 = base.Columns["morethan180"];
            this.columntotalAdditions = base.Columns["totalAdditions"];
            this.columntotalCost = base.Columns["totalCost"];
            this.columntotalCenvat = base.Columns["totalCenvat"];
            this.columntotalForex = base.Columns["totalForex"];
            this.columntotalSales = base.Columns["totalSales"];
            this.columntotalAddAmount = base.Columns["totalAddAmount"];
            this.columnassetsalevalue = base.Columns["assetsalevalue"];
            this.columnassetsaledate = base.Columns["assetsaledate"];
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnblock_pid = new global::System.Data.DataColumn("block_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblock_pid);
            this.columnblockname = new global::System.Data.DataColumn("blockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockname);
            this.columnheadblock_fid = new global::System.Data.DataColumn("headblock_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblock_fid);
            this.columnheadblockname = new global::System.Data.DataColumn("headblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheadblockname);
            this.columndepmethod_fid = new global::System.Data.DataColumn("depmethod_fid", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepmethod_fid);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columnaddldeprate = new global::System.Data.DataColumn("addldeprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldeprate);
            this.columnopwdv = new global::System.Data.DataColumn("opwdv", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopwdv);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnblockopeningbal = new global::System.Data.DataColumn("blockopeningbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockopeningbal);
            this.columnblockcostaddition180more = new global::System.Data.DataColumn("blockcostaddition180more", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockcostaddition180more);
            this.columnblocksaleoutof180more = new global::System.Data.DataColumn("blocksaleoutof180more", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblocksaleoutof180more);
            this.columnblockforfullrate = new global::System.Data.DataColumn("blockforfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockforfullrate);
            this.columnblockcostaddition180less = new global::System.Data.DataColumn("blockcostaddition180less", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockcostaddition180less);
            this.columnblocksaleoutof180less = new global::System.Data.DataColumn("blocksaleoutof180less", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblocksaleoutof180less);
            this.columnblockforhalfrate = new global::System.Data.DataColumn("blockforhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockforhalfrate);
            this.columndepreciationfullrate = new global::System.Data.DataColumn("depreciationfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationfullrate);
            this.columndepreciationhalfrate = new global::System.Data.DataColumn("depreciationhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepreciationhalfrate);
            this.columnaddldepreciationfullrate = new global::System.Data.DataColumn("addldepreciationfullrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldepreciationfullrate);
            this.columnaddldepreciationhalfrate = new global::System.Data.DataColumn("addldepreciationhalfrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaddldepreciationhalfrate);
            this.columnblockdepreciation = new global::System.Data.DataColumn("blockdepreciation", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockdepreciation);
            this.columnblockclosingbal = new global::System.Data.DataColumn("blockclosingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnblockclosingbal);
            this.columnasset_fid = new global::System.Data.DataColumn("asset_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnasset_fid);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnbarcode = new global::System.Data.DataColumn("barcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnbarcode);
            this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetaildescription);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columncenvat = new global::System.Data.DataColumn("cenvat", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncenvat);
            this.columnforexloss = new global::System.Data.DataColumn("forexloss", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnforexloss);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
            this.columnmeasurementunit_fid = new global::System.Data.DataColumn("measurementunit_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmeasurementunit_fid);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnaccdep = new global::System.Data.DataColumn("accdep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnaccdep);
            this.columnusedate = new global::System.Data.DataColumn("usedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnusedate);
            this.columncostadd = new global::System.Data.DataColumn("costadd", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncostadd);
            this.columnsold = new global::System.Data.DataColumn("sold", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnsold);
            this.columnmorethan180 = new global::System.Data.DataColumn("morethan180", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmorethan180);
            this.columntotalAdditions = new global::System.Data.DataColumn("totalAdditions", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalAdditions);
            this.columntotalCost = new global::System.Data.DataColumn("totalCost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalCost);
            this.columntotalCenvat = new global::System.Data.DataColumn("totalCenvat", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalCenvat);
            this.columntotalForex = new global::System.Data.DataColumn("totalForex", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalForex);
            this.columntotalSales = new global::System.Data.DataColumn("totalSales", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalSales);
            this.columntotalAddAmount = new global::System.Data.DataColumn("totalAddAmount", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotalAddAmount);
            this.columnassetsalevalue = new global::System.Data.DataColumn("assetsalevalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsalevalue);
            this.columnassetsaledate = new global::System.Data.DataColumn("assetsaledate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsaledate);
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dt3CDRow Newdt3CDRow() {
            return ((dt3CDRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dt3CDRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dt3CDRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void Removedt3CDRow(dt3CDRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtPLDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnasset_pid;
        
        private global::System.Data.DataColumn columnassetdescription;
        
        private global::System.Data.DataColumn columnassetcategoryname;
        
        private global::System.Data.DataColumn columnassetcategory_pid;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columnsubperiod;
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnactopn;
        
        private global::System.Data.DataColumn columntotaldep;
        
        private global::System.Data.DataColumn columnactualval;
        
        private global::System.Data.DataColumn columnpl;
        
        private global::System.Data.DataColumn columnrcm_pid;
        
        private global::System.Data.DataColumn columnrcmtype;
        
        private global::System.Data.DataColumn columndateofchange;
        
        private global::System.Data.DataColumn columndateofeffect;
        
        private global::System.Data.DataColumn columnrcd_pid;
        
        private global::System.Data.DataColumn columnentityid;
        
        private global::System.Data.DataColumn columnoldcategory_fid;
        
        private global::System.Data.DataColumn columnnewcategory_fid;
        
        private global::System.Data.DataColumn columnoldcategory;
        
        private global::System.Data.DataColumn columnnewcategory;
        
        private global::System.Data.DataColumn columnolddepmethod;
        
        private global::System.Data.DataColumn columnnewdepmethod;
        
        private global::System.Data.DataColumn columnoldrate;
        
        private global::System.Data.DataColumn columnnewrate;
        
        private global::System.Data.DataColumn columncostaddition;
        
        private global::System.Data.DataColumn columnopeningbal;
        
        private global::System.Data.DataColumn columnclosingbal;
        
        private global::System.Data.DataColumn columnolddepreciation;
        
        private global::System.Data.DataColumn columnnewdepreciation;
        
        private global::System.Data.DataColumn columnassetsale_pid;
        
        private global::System.Data.DataColumn columnassetsaledate;
        
        private global::System.Data.DataColumn columnparty_fid;
        
        private global::System.Data.DataColumn columnpartyname;
        
        private global::System.Data.DataColumn columnassetsaleremarks;
        
        private global::System.Data.DataColumn columnassetsalevalue;
        
        private global::System.Data.DataColumn columnassetdiscard_pid;
        
        private global::System.Data.DataColumn columnassetdiscarddate;
        
        private global::System.Data.DataColumn columnassetdiscardremarks;
        
        private global::System.Data.DataColumn columndiscardvalue;
        
        private global::System.Data.DataColumn columnassetmarketvaluation_pid;
        
        private global::System.Data.DataColumn columnassetmarketvaluationdate;
        
        private global::System.Data.DataColumn columnassetmarketvaluationremarks;
        
        private global::System.Data.DataColumn columnassetmarketvaluationdoneby;
        
        private global::System.Data.DataColumn columnmarketvalue;
        
        private global::System.Data.DataColumn columnimpvalue;
        
        private global::System.Data.DataColumn columnimp_pid;
        
        private global::System.Data.DataColumn columnimpdate;
        
        private global::System.Data.DataColumn columnimpremarks;
        
        private global::System.Data.DataColumn columnpurchasedate;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnquantity;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtPLDataTable() {
            this.TableName = "dtPL";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtPLDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtPLDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn asset_pidColumn {
            get {
                return this.columnasset_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdescriptionColumn {
            get {
                return this.columnassetdescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategorynameColumn {
            get {
                return this.columnassetcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcategory_pidColumn {
            get {
                return this.columnassetcategory_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn subperiodColumn {
            get {
                return this.columnsubperiod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn actopnColumn {
            get {
                return this.columnactopn;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn totaldepColumn {
            get {
                return this.columntotaldep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn actualvalColumn {
            get {
                return this.columnactualval;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn plColumn {
            get {
                return this.columnpl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn rcm_pidColumn {
            get {
                return this.columnrcm_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn rcmtypeColumn {
            get {
                return this.columnrcmtype;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn dateofchangeColumn {
            get {
                return this.columndateofchange;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn dateofeffectColumn {
            get {
                return this.columndateofeffect;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn rcd_pidColumn {
            get {
                return this.columnrcd_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn entityidColumn {
            get {
                return this.columnentityid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldcategory_fidColumn {
            get {
                return this.columnoldcategory_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newcategory_fidColumn {
            get {
                return this.columnnewcategory_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldcategoryColumn {
            get {
                return this.columnoldcategory;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newcategoryColumn {
            get {
                return this.columnnewcategory;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn olddepmethodColumn {
            get {
                return this.columnolddepmethod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newdepmethodColumn {
            get {
                return this.columnnewdepmethod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldrateColumn {
            get {
                return this.columnoldrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newrateColumn {
            get {
                return this.columnnewrate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costadditionColumn {
            get {
                return this.columncostaddition;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn openingbalColumn {
            get {
                return this.columnopeningbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn closingbalColumn {
            get {
                return this.columnclosingbal;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn olddepreciationColumn {
            get {
                return this.columnolddepreciation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newdepreciationColumn {
            get {
                return this.columnnewdepreciation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsale_pidColumn {
            get {
                return this.columnassetsale_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsaledateColumn {
            get {
                return this.columnassetsaledate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn party_fidColumn {
            get {
                return this.columnparty_fid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn partynameColumn {
            get {
                return this.columnpartyname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsaleremarksColumn {
            get {
                return this.columnassetsaleremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetsalevalueColumn {
            get {
                return this.columnassetsalevalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscard_pidColumn {
            get {
                return this.columnassetdiscard_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscarddateColumn {
            get {
                return this.columnassetdiscarddate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdiscardremarksColumn {
            get {
                return this.columnassetdiscardremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn discardvalueColumn {
            get {
                return this.columndiscardvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetmarketvaluation_pidColumn {
            get {
                return this.columnassetmarketvaluation_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetmarketvaluationdateColumn {
            get {
                return this.columnassetmarketvaluationdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetmarketvaluationremarksColumn {
            get {
                return this.columnassetmarketvaluationremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetmarketvaluationdonebyColumn {
            get {
                return this.columnassetmarketvaluationdoneby;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn marketvalueColumn {
            get {
                return this.columnmarketvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn impvalueColumn {
            get {
                return this.columnimpvalue;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn imp_pidColumn {
            get {
                return this.columnimp_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn impdateColumn {
            get {
                return this.columnimpdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn impremarksColumn {
            get {
                return this.columnimpremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn purchasedateColumn {
            get {
                return this.columnpurchasedate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn quantityColumn {
            get {
                return this.columnquantity;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtPLRow this[int index] {
            get {
                return ((dtPLRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtPLRow(dtPLRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtPLDataTable cln = ((dtPLDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtPLDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnasset_pid = base.Columns["asset_pid"];
            this.columnassetdescription = base.Columns["assetdescription"];
            this.columnassetcategoryname = base.Columns["assetcategoryname"];
            this.columnassetcategory_pid = base.Columns["assetcategory_pid"];
            this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
            this.columnsubperiod = base.Columns["subperiod"];
            this.columnassetcode = base.Columns["assetcode"];
            this.columnactopn = base.Columns["actopn"];
            this.columntotaldep = base.Columns["totaldep"];
            this.columnactualval = base.Columns["actualval"];
            this.columnpl = base.Columns["pl"];
            this.columnrcm_pid = base.Columns["rcm_pid"];
            this.columnrcmtype = base.Columns["rcmtype"];
            this.columndateofchange = base.Columns["dateofchange"];
            this.columndateofeffect = base.Columns["dateofeffect"];
            this.columnrcd_pid = base.Columns["rcd_pid"];
            this.columnentityid = base.Columns["entityid"];
            this.columnoldcategory_fid = base.Columns["oldcategory_fid"];
            this.columnnewcategory_fid = base.Columns["newcategory_fid"];
            this.columnoldcategory = base.Columns["oldcategory"];
            this.columnnewcategory = base.Columns["newcategory"];
            this.columnolddepmethod = base.Columns["olddepmethod"];
            this.columnnewdepmethod = base.Columns["newdepmethod"];
            this.columnoldrate = base.Columns["oldrate"];
            this.columnnewrate = base.Columns["newrate"];
            this.columncostaddition = base.Columns["costaddition"];
            this.columnopeningbal = base.Columns["openingbal"];
            this.columnclosingbal = base.Columns["closingbal"];
            this.columnolddepreciation = base.Columns["olddepreciation"];
            this.columnnewdepreciation = base.Columns["newdepreciation"];
            this.columnassetsale_pid = base.Columns["assetsale_pid"];
            this.columnassetsaledate = base.Columns["assetsaledate"];
            this.columnparty_fid = base.Columns["party_fid"];
            this.columnpartyname = base.Columns["partyname"];
            this.columnassetsaleremarks = base.Columns["assetsaleremarks"];
            this.columnassetsalevalue = base.Columns["assetsalevalue"];
            this.columnassetdiscard_pid = base.Columns["assetdiscard_pid"];
            this.columnassetdiscarddate = base.Columns["assetdiscarddate"];
            this.columnassetdiscardremarks = base.Columns["assetdiscardremarks"];
            this.columndiscardvalue = base.Columns["discardvalue"];
            this.columnassetmarketvaluation_pid = base.Columns["assetmarketvaluation_pid"];
            this.columnassetmarketvaluationdate = base.Columns["assetmarketvaluationdate"];
            this.columnassetmarketvaluationremarks = base.Columns["assetmarketvaluationremarks"];
            this.columnassetmarketvaluationdoneby = base.Columns["assetmarketvaluationdoneby"];
            this.columnmarketvalue = base.Columns["marketvalue"];
            this.columnimpvalue = base.Columns["impvalue"];
            this.columnimp_pid = base.Columns["imp_pid"];
            this.columnimpdate = base.Columns["impdate"];
            this.columnimpremarks = base.Columns["impremarks"];
            this.columnpurchasedate = base.Columns["purchasedate"];
            this.columncost = base.Columns["cost"];
            this.columnquantity = base.Columns["quantity"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnasset_pid = new global::System.Data.DataColumn("asset_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnasset_pid);
            this.columnassetdescription = new global::System.Data.DataColumn("assetdescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdescription);
            this.columnassetcategoryname = new global::System.Data.DataColumn("assetcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcategoryname);
            this.columnassetcategory_pid = new global::System.Data.DataColumn("assetcategory_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcategory_pid);
            this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetaildescription);
            this.columnsubperiod = new global::System.Data.DataColumn("subperiod", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnsubperiod);
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnactopn = new global::System.Data.DataColumn("actopn", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnactopn);
            this.columntotaldep = new global::System.Data.DataColumn("totaldep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntotaldep);
            this.columnactualval = new global::System.Data.DataColumn("actualval", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnactualval);
            this.columnpl = new global::System.Data.DataColumn("pl", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpl);
            this.columnrcm_pid = new global::System.Data.DataColumn("rcm_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnrcm_pid);
            this.columnrcmtype = new global::System.Data.DataColumn("rcmtype", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnrcmtype);
            this.columndateofchange = new global::System.Data.DataColumn("dateofchange", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndateofchange);
            this.columndateofeffect = new global::System.Data.DataColumn("dateofeffect", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndateofeffect);
            this.columnrcd_pid = new global::System.Data.DataColumn("rcd_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnrcd_pid);
            this.columnentityid = new global::System.Data.DataColumn("entityid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnentityid);
            this.columnoldcategory_fid = new global::System.Data.DataColumn("oldcategory_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldcategory_fid);
            this.columnnewcategory_fid = new global::System.Data.DataColumn("newcategory_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewcategory_fid);
            this.columnoldcategory = new global::System.Data.DataColumn("oldcategory", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldcategory);
            this.columnnewcategory = new global::System.Data.DataColumn("newcategory", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewcategory);
            this.columnolddepmethod = new global::System.Data.DataColumn("olddepmethod", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnolddepmethod);
            this.columnnewdepmethod = new global::System.Data.DataColumn("newdepmethod", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewdepmethod);
            this.columnoldrate = new global::System.Data.DataColumn("oldrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldrate);
            this.columnnewrate = new global::System.Data.DataColumn("newrate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewrate);
            this.columncostaddition = new global::System.Data.DataColumn("costaddition", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncostaddition);
            this.columnopeningbal = new global::System.Data.DataColumn("openingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnopeningbal);
            this.columnclosingbal = new global::System.Data.DataColumn("closingbal", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnclosingbal);
            this.columnolddepreciation = new global::System.Data.DataColumn("olddepreciation", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnolddepreciation);
            this.columnnewdepreciation = new global::System.Data.DataColumn("newdepreciation", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewdepreciation);
            this.columnassetsale_pid = new global::System.Data.DataColumn("assetsale_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsale_pid);
            this.columnassetsaledate = new global::System.Data.DataColumn("assetsaledate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsaledate);
            this.columnparty_fid = new global::System.Data.DataColumn("party_fid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnparty_fid);
            this.columnpartyname = new global::System.Data.DataColumn("partyname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpartyname);
            this.columnassetsaleremarks = new global::System.Data.DataColumn("assetsaleremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsaleremarks);
            this.columnassetsalevalue = new global::System.Data.DataColumn("assetsalevalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetsalevalue);
            this.columnassetdiscard_pid = new global::System.Data.DataColumn("assetdiscard_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscard_pid);
            this.columnassetdiscarddate = new global::System.Data.DataColumn("assetdiscarddate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscarddate);
            this.columnassetdiscardremarks = new global::System.Data.DataColumn("assetdiscardremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdiscardremarks);
            this.columndiscardvalue = new global::System.Data.DataColumn("discardvalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndiscardvalue);
            this.columnassetmarketvaluation_pid = new global::System.Data.DataColumn("assetmarketvaluation_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetmarketvaluation_pid);
            this.columnassetmarketvaluationdate = new global::System.Data.DataColumn("assetmarketvaluationdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetmarketvaluationdate);
            this.columnassetmarketvaluationremarks = new global::System.Data.DataColumn("assetmarketvaluationremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetmarketvaluationremarks);
            this.columnassetmarketvaluationdoneby = new global::System.Data.DataColumn("assetmarketvaluationdoneby", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetmarketvaluationdoneby);
            this.columnmarketvalue = new global::System.Data.DataColumn("marketvalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmarketvalue);
            this.columnimpvalue = new global::System.Data.DataColumn("impvalue", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimpvalue);
            this.columnimp_pid = new global::System.Data.DataColumn("imp_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimp_pid);
            this.columnimpdate = new global::System.Data.DataColumn("impdate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimpdate);
            this.columnimpremarks = new global::System.Data.DataColumn("impremarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnimpremarks);
            this.columnpurchasedate = new global::System.Data.DataColumn("purchasedate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnpurchasedate);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnquantity = new global::System.Data.DataColumn("quantity", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnquantity);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtPLRow NewdtPLRow() {
            return ((dtPLRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtPLRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtPLRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtPLRow(dtPLRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtAssetBarcodeDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnheader;
        
        private global::System.Data.DataColumn columnfooter;
        
        private global::System.Data.DataColumn columnbarcode;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetBarcodeDataTable() {
            this.TableName = "dtAssetBarcode";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAssetBarcodeDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtAssetBarcodeDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn headerColumn {
            get {
                return this.columnheader;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn footerColumn {
            get {
                return this.columnfooter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn barcodeColumn {
            get {
                return this.columnbarcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetBarcodeRow this[int index] {
            get {
                return ((dtAssetBarcodeRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtAssetBarcodeRow(dtAssetBarcodeRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtAssetBarcodeDataTable cln = ((dtAssetBarcodeDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtAssetBarcodeDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnheader = base.Columns["header"];
            this.columnfooter = base.Columns["footer"];
            this.columnbarcode = base.Columns["barcode"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnheader = new global::System.Data.DataColumn("header", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnheader);
            this.columnfooter = new global::System.Data.DataColumn("footer", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnfooter);
            this.columnbarcode = new global::System.Data.DataColumn("barcode", typeof(byte[]), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnbarcode);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetBarcodeRow NewdtAssetBarcodeRow() {
            return ((dtAssetBarcodeRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtAssetBarcodeRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtAssetBarcodeRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtAssetBarcodeRow(dtAssetBarcodeRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtAssetLabelDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnlabel1;
        
        private global::System.Data.DataColumn columnlabel2;
        
        private global::System.Data.DataColumn columnlabel3;
        
        private global::System.Data.DataColumn columnlabel4;
        
        private global::System.Data.DataColumn columnlabel5;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetLabelDataTable() {
            this.TableName = "dtAssetLabel";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAssetLabelDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtAssetLabelDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn label1Column {
            get {
                return this.columnlabel1;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn label2Column {
            get {
                return this.columnlabel2;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn label3Column {
            get {
                return this.columnlabel3;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn label4Column {
            get {
                return this.columnlabel4;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn label5Column {
            get {
                return this.columnlabel5;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetLabelRow this[int index] {
            get {
                return ((dtAssetLabelRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtAssetLabelRow(dtAssetLabelRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtAssetLabelDataTable cln = ((dtAssetLabelDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtAssetLabelDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnlabel1 = base.Columns["label1"];
            this.columnlabel2 = base.Columns["label2"];
            this.columnlabel3 = base.Columns["label3"];
            this.columnlabel4 = base.Columns["label4"];
            this.columnlabel5 = base.Columns["label5"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnlabel1 = new global::System.Data.DataColumn("label1", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlabel1);
            this.columnlabel2 = new global::System.Data.DataColumn("label2", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlabel2);
            this.columnlabel3 = new global::System.Data.DataColumn("label3", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlabel3);
            this.columnlabel4 = new global::System.Data.DataColumn("label4", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlabel4);
            this.columnlabel5 = new global::System.Data.DataColumn("label5", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnlabel5);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetLabelRow NewdtAssetLabelRow() {
            return ((dtAssetLabelRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtAssetLabelRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtAssetLabelRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtAssetLabelRow(dtAssetLabelRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    public partial class dtAssetRelocationDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetcode;
        
        private global::System.Data.DataColumn columnassetdetaildescription;
        
        private global::System.Data.DataColumn columncost;
        
        private global::System.Data.DataColumn columnrelocationdate;
        
        private global::System.Data.DataColumn columntransport;
        
        private global::System.Data.DataColumn columnchallanno;
        
        private global::System.Data.DataColumn columnremarks;
        
        private global::System.Data.DataColumn columnoldlococation;
        
        private global::System.Data.DataColumn columnnewlocation;
        
        private global::System.Data.DataColumn columnolddepartment;
        
        private global::System.Data.DataColumn columnnewdepartment;
        
        private global::System.Data.DataColumn columnoldcustodian;
        
        private global::System.Data.DataColumn columnnewcustodian;
        
        private global::System.Data.DataColumn columnoldcostcenter;
        
        private global::System.Data.DataColumn columnnewcostcenter;
        
        private global::System.Data.DataColumn columnoldblockname;
        
        private global::System.Data.DataColumn columnnewblockname;
        
        private global::System.Data.DataColumn columnoldassetcategoryname;
        
        private global::System.Data.DataColumn columnnewassetcategoryname;
        
        private global::System.Data.DataColumn columnoldassetusername;
        
        private global::System.Data.DataColumn columnnewassetusername;
        
        private global::System.Data.DataColumn columnserialno;
        
        private global::System.Data.DataColumn columnchassisno;
        
        private global::System.Data.DataColumn columndocno;
        
        private global::System.Data.DataColumn columnmodelno;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetRelocationDataTable() {
            this.TableName = "dtAssetRelocation";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAssetRelocationDataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtAssetRelocationDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetcodeColumn {
            get {
                return this.columnassetcode;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetaildescriptionColumn {
            get {
                return this.columnassetdetaildescription;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn costColumn {
            get {
                return this.columncost;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn relocationdateColumn {
            get {
                return this.columnrelocationdate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn transportColumn {
            get {
                return this.columntransport;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn challannoColumn {
            get {
                return this.columnchallanno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn remarksColumn {
            get {
                return this.columnremarks;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldlococationColumn {
            get {
                return this.columnoldlococation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newlocationColumn {
            get {
                return this.columnnewlocation;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn olddepartmentColumn {
            get {
                return this.columnolddepartment;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newdepartmentColumn {
            get {
                return this.columnnewdepartment;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldcustodianColumn {
            get {
                return this.columnoldcustodian;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newcustodianColumn {
            get {
                return this.columnnewcustodian;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldcostcenterColumn {
            get {
                return this.columnoldcostcenter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newcostcenterColumn {
            get {
                return this.columnnewcostcenter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldblocknameColumn {
            get {
                return this.columnoldblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newblocknameColumn {
            get {
                return this.columnnewblockname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldassetcategorynameColumn {
            get {
                return this.columnoldassetcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newassetcategorynameColumn {
            get {
                return this.columnnewassetcategoryname;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn oldassetusernameColumn {
            get {
                return this.columnoldassetusername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn newassetusernameColumn {
            get {
                return this.columnnewassetusername;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn serialnoColumn {
            get {
                return this.columnserialno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn chassisnoColumn {
            get {
                return this.columnchassisno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn docnoColumn {
            get {
                return this.columndocno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn modelnoColumn {
            get {
                return this.columnmodelno;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetRelocationRow this[int index] {
            get {
                return ((dtAssetRelocationRow)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtAssetRelocationRow(dtAssetRelocationRow row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtAssetRelocationDataTable cln = ((dtAssetRelocationDataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtAssetRelocationDataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetcode = base.Columns["assetcode"];
            this.columnassetdetaildescription = base.Columns["assetdetaildescription"];
            this.columncost = base.Columns["cost"];
            this.columnrelocationdate = base.Columns["relocationdate"];
            this.columntransport = base.Columns["transport"];
            this.columnchallanno = base.Columns["challanno"];
            this.columnremarks = base.Columns["remarks"];
            this.columnoldlococation = base.Columns["oldlococation"];
            this.columnnewlocation = base.Columns["newlocation"];
            this.columnolddepartment = base.Columns["olddepartment"];
            this.columnnewdepartment = base.Columns["newdepartment"];
            this.columnoldcustodian = base.Columns["oldcustodian"];
            this.columnnewcustodian = base.Columns["newcustodian"];
            this.columnoldcostcenter = base.Columns["oldcostcenter"];
            this.columnnewcostcenter = base.Columns["newcostcenter"];
            this.columnoldblockname = base.Columns["oldblockname"];
            this.columnnewblockname = base.Columns["newblockname"];
            this.columnoldassetcategoryname = base.Columns["oldassetcategoryname"];
            this.columnnewassetcategoryname = base.Columns["newassetcategoryname"];
            this.columnoldassetusername = base.Columns["oldassetusername"];
            this.columnnewassetusername = base.Columns["newassetusername"];
            this.columnserialno = base.Columns["serialno"];
            this.columnchassisno = base.Columns["chassisno"];
            this.columndocno = base.Columns["docno"];
            this.columnmodelno = base.Columns["modelno"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetcode = new global::System.Data.DataColumn("assetcode", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetcode);
            this.columnassetdetaildescription = new global::System.Data.DataColumn("assetdetaildescription", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetaildescription);
            this.columncost = new global::System.Data.DataColumn("cost", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncost);
            this.columnrelocationdate = new global::System.Data.DataColumn("relocationdate", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnrelocationdate);
            this.columntransport = new global::System.Data.DataColumn("transport", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columntransport);
            this.columnchallanno = new global::System.Data.DataColumn("challanno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnchallanno);
            this.columnremarks = new global::System.Data.DataColumn("remarks", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnremarks);
            this.columnoldlococation = new global::System.Data.DataColumn("oldlococation", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldlococation);
            this.columnnewlocation = new global::System.Data.DataColumn("newlocation", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewlocation);
            this.columnolddepartment = new global::System.Data.DataColumn("olddepartment", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnolddepartment);
            this.columnnewdepartment = new global::System.Data.DataColumn("newdepartment", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewdepartment);
            this.columnoldcustodian = new global::System.Data.DataColumn("oldcustodian", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldcustodian);
            this.columnnewcustodian = new global::System.Data.DataColumn("newcustodian", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewcustodian);
            this.columnoldcostcenter = new global::System.Data.DataColumn("oldcostcenter", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldcostcenter);
            this.columnnewcostcenter = new global::System.Data.DataColumn("newcostcenter", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewcostcenter);
            this.columnoldblockname = new global::System.Data.DataColumn("oldblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldblockname);
            this.columnnewblockname = new global::System.Data.DataColumn("newblockname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewblockname);
            this.columnoldassetcategoryname = new global::System.Data.DataColumn("oldassetcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldassetcategoryname);
            this.columnnewassetcategoryname = new global::System.Data.DataColumn("newassetcategoryname", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewassetcategoryname);
            this.columnoldassetusername = new global::System.Data.DataColumn("oldassetusername", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnoldassetusername);
            this.columnnewassetusername = new global::System.Data.DataColumn("newassetusername", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnnewassetusername);
            this.columnserialno = new global::System.Data.DataColumn("serialno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnserialno);
            this.columnchassisno = new global::System.Data.DataColumn("chassisno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnchassisno);
            this.columndocno = new global::System.Data.DataColumn("docno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndocno);
            this.columnmodelno = new global::System.Data.DataColumn("modelno", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmodelno);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtAssetRelocationRow NewdtAssetRelocationRow() {
            return ((dtAssetRelocationRow)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtAssetRelocationRow(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtAssetRelocationRow);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtAssetRelocationRow(dtAssetRelocationRow row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents the strongly named DataTable class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
    public partial class dtDepreciationDetailBook4DataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
        
        private global::System.Data.DataColumn columnassetdetail_pid;
        
        private global::System.Data.DataColumn columnsubperiodfrom;
        
        private global::System.Data.DataColumn columnsubperiodto;
        
        private global::System.Data.DataColumn columnmonthsinuse;
        
        private global::System.Data.DataColumn columndaysinuse;
        
        private global::System.Data.DataColumn columnDepreciationForThePeriod;
        
        private global::System.Data.DataColumn columndepadjust;
        
        private global::System.Data.DataColumn columndeprate;
        
        private global::System.Data.DataColumn columndepmethod;
        
        private global::System.Data.DataColumn columnwdv;
        
        private global::System.Data.DataColumn columncumulativedep;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepreciationDetailBook4DataTable() {
            this.TableName = "dtDepreciationDetailBook4";
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepreciationDetailBook4DataTable(global::System.Data.DataTable table) {
            this.TableName = table.TableName;
            if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                this.CaseSensitive = table.CaseSensitive;
            }
            if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                this.Locale = table.Locale;
            }
            if ((table.Namespace != table.DataSet.Namespace)) {
                this.Namespace = table.Namespace;
            }
            this.Prefix = table.Prefix;
            this.MinimumCapacity = table.MinimumCapacity;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected dtDepreciationDetailBook4DataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.InitVars();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn assetdetail_pidColumn {
            get {
                return this.columnassetdetail_pid;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn subperiodfromColumn {
            get {
                return this.columnsubperiodfrom;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn subperiodtoColumn {
            get {
                return this.columnsubperiodto;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn monthsinuseColumn {
            get {
                return this.columnmonthsinuse;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn daysinuseColumn {
            get {
                return this.columndaysinuse;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn DepreciationForThePeriodColumn {
            get {
                return this.columnDepreciationForThePeriod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depadjustColumn {
            get {
                return this.columndepadjust;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn deprateColumn {
            get {
                return this.columndeprate;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn depmethodColumn {
            get {
                return this.columndepmethod;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn wdvColumn {
            get {
                return this.columnwdv;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Data.DataColumn cumulativedepColumn {
            get {
                return this.columncumulativedep;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public int Count {
            get {
                return this.Rows.Count;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepreciationDetailBook4Row this[int index] {
            get {
                return ((dtDepreciationDetailBook4Row)(this.Rows[index]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void AdddtDepreciationDetailBook4Row(dtDepreciationDetailBook4Row row) {
            this.Rows.Add(row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public virtual global::System.Collections.IEnumerator GetEnumerator() {
            return this.Rows.GetEnumerator();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataTable Clone() {
            dtDepreciationDetailBook4DataTable cln = ((dtDepreciationDetailBook4DataTable)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataTable CreateInstance() {
            return new dtDepreciationDetailBook4DataTable();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.columnassetdetail_pid = base.Columns["assetdetail_pid"];
            this.columnsubperiodfrom = base.Columns["subperiodfrom"];
            this.columnsubperiodto = base.Columns["subperiodto"];
            this.columnmonthsinuse = base.Columns["monthsinuse"];
            this.columndaysinuse = base.Columns["daysinuse"];
            this.columnDepreciationForThePeriod = base.Columns["DepreciationForThePeriod"];
            this.columndepadjust = base.Columns["depadjust"];
            this.columndeprate = base.Columns["deprate"];
            this.columndepmethod = base.Columns["depmethod"];
            this.columnwdv = base.Columns["wdv"];
            this.columncumulativedep = base.Columns["cumulativedep"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.columnassetdetail_pid = new global::System.Data.DataColumn("assetdetail_pid", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnassetdetail_pid);
            this.columnsubperiodfrom = new global::System.Data.DataColumn("subperiodfrom", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnsubperiodfrom);
            this.columnsubperiodto = new global::System.Data.DataColumn("subperiodto", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnsubperiodto);
            this.columnmonthsinuse = new global::System.Data.DataColumn("monthsinuse", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnmonthsinuse);
            this.columndaysinuse = new global::System.Data.DataColumn("daysinuse", typeof(int), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndaysinuse);
            this.columnDepreciationForThePeriod = new global::System.Data.DataColumn("DepreciationForThePeriod", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnDepreciationForThePeriod);
            this.columndepadjust = new global::System.Data.DataColumn("depadjust", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepadjust);
            this.columndeprate = new global::System.Data.DataColumn("deprate", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndeprate);
            this.columndepmethod = new global::System.Data.DataColumn("depmethod", typeof(string), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columndepmethod);
            this.columnwdv = new global::System.Data.DataColumn("wdv", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columnwdv);
            this.columncumulativedep = new global::System.Data.DataColumn("cumulativedep", typeof(double), null, global::System.Data.MappingType.Element);
            base.Columns.Add(this.columncumulativedep);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public dtDepreciationDetailBook4Row NewdtDepreciationDetailBook4Row() {
            return ((dtDepreciationDetailBook4Row)(this.NewRow()));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
            return new dtDepreciationDetailBook4Row(builder);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Type GetRowType() {
            return typeof(dtDepreciationDetailBook4Row);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void RemovedtDepreciationDetailBook4Row(dtDepreciationDetailBook4Row row) {
            this.Rows.Remove(row);
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtCommonRow : global::System.Data.DataRow {
        
        private dtCommonDataTable tabledtCommon;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtCommonRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtCommon = ((dtCommonDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtMasterFieldsRow : global::System.Data.DataRow {
        
        private dtMasterFieldsDataTable tabledtMasterFields;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtMasterFieldsRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtMasterFields = ((dtMasterFieldsDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtInsuranceRow : global::System.Data.DataRow {
        
        private dtInsuranceDataTable tabledtInsurance;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtInsuranceRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtInsurance = ((dtInsuranceDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtWarrantyRow : global::System.Data.DataRow {
        
        private dtWarrantyDataTable tabledtWarranty;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtWarrantyRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtWarranty = ((dtWarrantyDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtScheduleRow : global::System.Data.DataRow {
        
        private dtScheduleDataTable tabledtSchedule;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtScheduleRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtSchedule = ((dtScheduleDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtSchedulePreviousRow : global::System.Data.DataRow {
        
        private dtSchedulePreviousDataTable tabledtSchedulePrevious;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtSchedulePreviousRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtSchedulePrevious = ((dtSchedulePreviousDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtRegisterRow : global::System.Data.DataRow {
        
        private dtRegisterDataTable tabledtRegister;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtRegisterRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtRegister = ((dtRegisterDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtDepComparisonFromRow : global::System.Data.DataRow {
        
        private dtDepComparisonFromDataTable tabledtDepComparisonFrom;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepComparisonFromRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtDepComparisonFrom = ((dtDepComparisonFromDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtDepComparisonToRow : global::System.Data.DataRow {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepComparisonToRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtDepComparisonTo = ((dtDepComparisonToDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    public partial class dtItDepRow : global::System.Data.DataRow {
        
        private dtItDepDataTable tabledtItDep;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtItDepRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtItDep = ((dtItDepDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class tbl_locationRow : global::System.Data.DataRow {
        
        private tbl_locationDataTable tabletbl_location;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal tbl_locationRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabletbl_location = ((tbl_locationDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtAssetBarcodeRow : global::System.Data.DataRow {
        
        private dtAssetBarcodeDataTable tabledtAssetBarcode;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAssetBarcodeRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtAssetBarcode = ((dtAssetBarcodeDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtAssetLabelRow : global::System.Data.DataRow {
        
        private dtAssetLabelDataTable tabledtAssetLabel;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAssetLabelRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtAssetLabel = ((dtAssetLabelDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtAssetRelocationRow : global::System.Data.DataRow {
        
        private dtAssetRelocationDataTable tabledtAssetRelocation;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtAssetRelocationRow(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtAssetRelocation = ((dtAssetRelocationDataTable)(this.Table));
        }
    }
    
    /// <summary>
    ///Represents strongly named DataRow class.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dtDepreciationDetailBook4Row : global::System.Data.DataRow {
        
        private dtDepreciationDetailBook4DataTable tabledtDepreciationDetailBook4;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal dtDepreciationDetailBook4Row(global::System.Data.DataRowBuilder rb) : 
                base(rb) {
            this.tabledtDepreciationDetailBook4 = ((dtDepreciationDetailBook4DataTable)(this.Table));
        }
    }
    
}

#pragma warning restore 1591
