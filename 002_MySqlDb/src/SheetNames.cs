/*
 * Reads Excel workbooks through OLE DB and describes the column layout expected for each kind of
 * import sheet. ExcelSheetNames, getData and columnNames each start by calling ConnString, which
 * picks a provider from the file extension. ExcelSheetNames returns sheet names with their
 * trailing $ removed, and getData and columnNames add the $ back when they query one sheet.
 * colnames returns, for each value of the names enum, an array of pipe-delimited column
 * definitions whose length comes from colcnt; getvalues finds one definition by its display name
 * and returns the segment chosen by the val enum. CheckDate stands apart and tests a date string
 * against a day, month and year order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using System.Web.Configuration;

/// <summary>
/// The class has no fields, so every result depends only on the arguments and one instance can
/// serve any number of calls.
/// </summary>
public class SheetNames
{
	public SheetNames()
	{
	}
    /// <summary>
    /// Selects which sheet layout colnames and colcnt work with; the members take the values 0 to 7
    /// in the order declared.
    /// </summary>
    public enum names
    {
        masters = 0,
        assets,
        voucher,
        udf,
        details,
        assetbreakup,
        wip,
        depreciation
    }
    /// <summary>
    /// Chooses what getvalues returns from a matched column definition: a pipe segment, or pos,
    /// which is the definition's index in the colnames array rather than a segment.
    /// </summary>
    public enum val
    {
        fieldname = 0,
        fieldtype,
        iscompulsory,
        pos,
        tblname
    }
    /// <summary>
    /// Opens the workbook, reads the OLE DB table list and turns each entry into a ListItem whose
    /// text and value are both the cleaned sheet name. It returns null if the schema table is null
    /// or anything throws, so callers must check for null before using the array.
    /// </summary>
    public ListItem[] ExcelSheetNames(string excelFile)
    {
        string connectionString = "";
        connectionString = ConnString(excelFile);
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            try
            {
                connection.Open();
                // With no restrictions, every table-like object the Excel driver exposes is
                // listed: worksheets, whose TABLE_NAME ends in $, and named ranges, which do not.
                DataTable schemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (schemaTable == null)
                {
                    return null;
                }

                // Both arrays take the schema row count, so the result holds exactly one item per
                // listed object, in the driver's order.
                String[] excelSheets = new String[schemaTable.Rows.Count];
                ListItem[] Listitem = new ListItem[excelSheets.Length];

                for (int i = 0; i < excelSheets.Length; i++)
                {
                    // Example: "'A1 2$'" matches the quoted form below and becomes "A1 2$", then
                    // the $ step gives "A1 2"; a plain "Sheet1$" skips the quote step and becomes
                    // "Sheet1".
                    var sheetname = schemaTable.Rows[i]["TABLE_NAME"].ToString();
                    // Like "'2$'" and "'A1 2$'" Access Database Engine supports the object $ syntax. 
                    // Examples of valid syntax include Table$, Table$A1:B10, Table$A:B, and MyRange. from https://msdn.microsoft.com/en-us/library/office/ff193819.aspx
                    if (sheetname[0] == '\'' && Regex.IsMatch(sheetname, @"^'.+\$'$"))
                    {
                        // For special cases such as '2007$', trim the ' mark at the begin and end
                        sheetname = sheetname.Substring(1, sheetname.Length - 2);
                    }

                    // The $ is stripped so the name can be shown to users; getData and columnNames
                    // append "$" again, so they expect names in exactly this form.
                    if (sheetname.EndsWith("$"))
                    {
                        sheetname = sheetname.Substring(0, sheetname.Length - 1);
                    }

                    // A named range keeps its full name here, and passing it to getData or
                    // columnNames would query "[name$]", which is a different object from the
                    // range itself.
                    ListItem item = new ListItem(sheetname, sheetname);
                    Listitem[i] = item;
                }

                return Listitem;
            }
            catch (Exception ex)
            {
                // Every failure, including a file the provider cannot open or an unsupported
                // extension that leaves the connection string empty, ends up as null here.
                return null;
            }
        }
    }
    /// <summary>
    /// Builds one SELECT over the whole sheet and fills a new DataSet with it. otherFields supplies
    /// the complete select list, so it must already be valid Jet/ACE column syntax such as "[Asset
    /// Code],[Quantity]". For the masters and assets cases mainFieldName names the column used to
    /// drop blank rows. On any failure the DataSet is still returned, with whatever the fill
    /// managed to load, possibly no table at all.
    /// </summary>
    public DataSet getData(string excelFile, string sheetName, string order,string masterName,string mainFieldName,string otherFields,names name,string isdetail,bool autogenerate)
    {
        string connectionString = ConnString(excelFile);
        DataSet generalConnectionDBSet = new DataSet();
        OleDbConnection conn = null;
        try
        {            
            conn = new OleDbConnection(connectionString);
            conn.Open();

            string sql = "select ";
            // Masters rows are made distinct so that repeated values, for example the same
            // location on many rows, come back once.
            if (name == names.masters)
            {
                //if there exists some master sheet in which main field is not master name then it should be handled.
                if (otherFields != "")
                {
                    sql = sql + " distinct   " + otherFields;
                }
            }
            else {
                if (otherFields != "")
                {
                    sql = sql + " " + otherFields;
                }
            }
            // The sheet name is bracketed and given the $ suffix, which is how the Excel driver
            // names a whole worksheet, so sheetName should be a value from ExcelSheetNames.
            sql = sql + " from [" + sheetName + "$]";
            if (name == names.masters)
            {
                // iif(isnull(x),'',cstr(x)) maps a null cell to an empty string and anything else
                // to text, so the comparison drops rows whose main field is empty or missing,
                // including numeric cells, without a type mismatch.
                sql = sql + " where iif(isnull([" + mainFieldName + "]),'',cstr([" + mainFieldName + "]))<>''";
            }
            else if ((name == names.assets) )
            {
                if (!autogenerate) {
                    sql = sql + " where iif(isnull([" + mainFieldName + "]),'',cstr([" + mainFieldName + "]))<>''";
                }
            }
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter(sql, conn);
            // Fill(DataSet) puts the rows in a table named "Table", so callers read
            // generalConnectionDBSet.Tables[0]; with HDR=YES the sheet's first row supplies the
            // column names.
            dataAdapter.Fill(generalConnectionDBSet);            
        }
        catch (Exception ex) {
            // The message is only held in a local; the exception does not reach the caller, who
            // sees an empty or partly filled DataSet.
            string a = ex.Message;
        }        
        finally
        {
            if (conn != null)
            {
                // Disposing in finally closes the connection on both the success and failure
                // paths; conn stays null if the constructor itself threw.
                conn.Dispose();
            }
        }
        return generalConnectionDBSet;
    }
    /// <summary>
    /// Returns the schema of the sheet's columns with an extra first row whose ColumnName is
    /// "Please Select", ready to bind as a drop-down of column choices. Unlike the other readers it
    /// has no try/catch, so a bad file, sheet name or connection string throws to the caller.
    /// </summary>
    public DataTable columnNames(string excelFile, string sheetName)
    {
        string connectionString = ConnString(excelFile);
        using (OleDbConnection connection = new OleDbConnection(connectionString))
        {
            // "Select *" is executed only so the reader can report column metadata; no rows are
            // read from it.
            OleDbCommand cmd = new OleDbCommand(string.Format("Select * FROM [{0}$]", sheetName), connection);
            connection.Open();
            OleDbDataReader dr = cmd.ExecuteReader();
            
            // GetSchemaTable gives one row per sheet column, in sheet order, with the header text
            // in the ColumnName field.
            DataTable Sites = dr.GetSchemaTable();
            DataRow rows = Sites.NewRow();

            
            // Only ColumnName is set on the placeholder row; inserting it at index 0 shifts every
            // real column to index 1 onward, so callers must treat row 0 as "no choice".
            rows["ColumnName"] = "Please Select";
            Sites.Rows.InsertAt(rows, 0);
            return Sites;
        }
    }
    /// <summary>
    /// Scans colnames(name) for the first definition whose first segment equals colname exactly
    /// (case and spaces included) and returns the part selected by sval. Example:
    /// getvalues(names.masters, "Cost Center Code", val.tblname) matches index 15 and returns
    /// "tbl_costcenter", while val.pos returns "15". When nothing matches, fieldtype, iscompulsory,
    /// pos and tblname come back as empty strings.
    /// </summary>
    public string getvalues(names name,string colname, val sval)
    {
        string[] arr;
        arr = colnames(name);
        string arrvalues = "";
        string _fieldname = "";
        string _fieldtype = "";
        string _iscompulsory = "";
        string _pos = "";
        string _tblname = "";
        for (int j = 0; j < arr.Length; j++)
        {
            arrvalues = arr[j];
            // Segment 0 is the display name used as the lookup key; _fieldname holds it only for
            // this comparison.
            _fieldname = Conversion.C.Str(arrvalues.Split('|').GetValue(0));
            if (_fieldname == colname)
            {
                // pos is the array index, not a segment, so it depends on the order of entries in
                // colnames; moving an entry changes the pos it reports.
                _pos = Conversion.C.Str(j);
                // _fieldname is overwritten here with segment 1, the database field name, so
                // val.fieldname returns "voucherbillno" for "Bill No." rather than the display
                // text.
                _fieldname = Conversion.C.Str(arr[j].Split('|').GetValue(1));
                _fieldtype = Conversion.C.Str(arr[j].Split('|').GetValue(2));
                _iscompulsory = Conversion.C.Str(arr[j].Split('|').GetValue(3));
                // Segment 5 is a table name only in the masters layout; for the other sheets it
                // holds the last segment of their shorter definitions.
                _tblname = Conversion.C.Str(arr[j].Split('|').GetValue(5));
                // Stopping at the first match means a later entry with the same display name could
                // never be returned.
                break;
            }
        }
        // Only one of the collected values is returned; the branches follow the val members, and
        // the final else is reached only by a cast value outside them.
        if (sval == val.tblname)
        {
            return _tblname;
        }
        else if (sval == val.fieldname)
        {
            return _fieldname;
        }
        else if (sval == val.fieldtype)
        {
            return _fieldtype;
        }
        else if (sval == val.iscompulsory)
        {
            return _iscompulsory;
        }
        else if (sval == val.pos)
        {
            return _pos;
        }
        else
        {
            return "";
        }
    }
    /// <summary>
    /// Gives the length of the array colnames builds for each sheet kind, and must equal the
    /// highest index assigned there plus one: adding a definition without raising this count makes
    /// colnames throw IndexOutOfRangeException, and raising it without adding one leaves a null
    /// entry that getvalues would fail to split.
    /// </summary>
    public int colcnt(names name)
    {
        int i = 0;
        if (name == names.masters)
        {
            return i = 38;
        }
        if (name == names.details)
        {
            return i = 12;
        }
        if (name == names.assets)
        {
            return i = 74;
        }
        if (name == names.voucher)
        {
            return i = 11;
        }
        if (name == names.udf)
        {
            return i = 3;
        }
        if (name == names.assetbreakup)
        {
            return i = 3;
        }
        if (name == names.wip)
        {
            return i = 7;
        }
        if (name == names.depreciation)
        {
            return i = 16;
        }
        // Reached only by a cast value outside the enum, which makes colnames return an empty
        // array and getvalues find nothing.
        return i;
    }
    /// <summary>
    /// Builds the expected column definitions for one sheet kind as "|"-joined strings. In the
    /// masters layout each entry has eight segments, and in every other layout six. Segment 0 is
    /// the display name that getvalues matches, segment 1 the database field, segment 2 a type word
    /// (string, number or datetime), and segment 3 the C or N flag that getvalues reports as
    /// iscompulsory. Array order is significant because getvalues reports it as pos.
    /// </summary>
    public string[] colnames(names name)
    {
        DataTable table = new DataTable();
        int total = colcnt(name);
        String[] columns = new String[total];        
        if (name == names.masters )
        {                        

            // Masters layout: display name, field, type, C/N flag, a fixed N, the table the value
            // belongs to, an N or M flag, and a group label; the label ties name and code columns
            // of the same master together, for example "Location Name" here and "Location Code" at
            // index 14.
            columns[0] = "Location Name" + "|" + "locationname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_location" + "|" + "N" + "|" + "Location";
            columns[1] = "Cost Center" + "|" + "costcentername" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_costcenter" + "|" + "N" + "|" + "Cost Center";
            columns[2] = "Custodian Name" + "|" + "custodianname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_custodian" + "|" + "M" + "|" + "Custodian";
            columns[3] = "Department Name" + "|" + "departmentname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_department" + "|" + "N" + "|" + "Department";
            columns[4] = "Unit" + "|" + "measurementunitname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_measurementunit" + "|" + "N" + "|" + "Unit";
            columns[5] = "Asset User Name" + "|" + "assetusername" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_assetusers" + "|" + "M" + "|" + "Asset User";
            columns[6] = "Manufacturer Name" + "|" + "manufacturername" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_manufacturer" + "|" + "M" + "|" + "Manufacturer";
            columns[7] = "Vendor Name" + "|" + "assetvouchervendorname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "M" + "|" + "Vendor";
            columns[8] = "Udf Name" + "|" + "fieldname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_udfmaster" + "|" + "N" + "|" + "Udf";
            columns[9] = "Asset Category Name" + "|" + "assetcategoryname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_assetcategory" + "|" + "N" + "|" + "Asset Category";
            // Sub category shares the field and table of category (index 9), so only the display
            // name and position tell the two apart; the same holds for the code pair at 21 and 22.
            columns[10] = "Asset Sub Category" + "|" + "assetcategoryname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_assetcategory" + "|" + "N" + "|" + "Asset Sub Category";
            columns[11] = "Asset Group Name" + "|" + "groupname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_assetgroup" + "|" + "N" + "|" + "Asset Group";
            columns[12] = "Head Block Name" + "|" + "headblockname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_headblock" + "|" + "N" + "|" + "Head Block";
            columns[13] = "Asset Block Name" + "|" + "blockname" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_block" + "|" + "N" + "|" + "Asset Block";
            // Code columns carry N in segment 3, while most of the name columns above carry C.
            columns[14] = "Location Code" + "|" + "locationcode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_location" + "|" + "N" + "|" + "Location";
            columns[15] = "Cost Center Code" + "|" + "costcentercode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_costcenter" + "|" + "N" + "|" + "Cost Center";
            columns[16] = "Custodian Code" + "|" + "custodiancode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_custodian" + "|" + "N" + "|" + "Custodian";
            columns[17] = "Department Code" + "|" + "departmentcode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_department" + "|" + "N" + "|" + "Department";
            columns[18] = "Asset User Code" + "|" + "assetusercode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetusers" + "|" + "N" + "|" + "Asset User";
            columns[19] = "Manufacturer Code" + "|" + "manufacturercode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_manufacturer" + "|" + "N" + "|" + "Manufacturer";
            columns[20] = "Vendor Code" + "|" + "assetvouchervendorcode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "N" + "|" + "Vendor";
            columns[21] = "Asset Category Code" + "|" + "assetcategorycode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetcategory" + "|" + "N" + "|" + "Asset Category";
            columns[22] = "Asset Sub Category Code" + "|" + "assetcategorycode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetcategory" + "|" + "N" + "|" + "Asset Sub Category";
            columns[23] = "Asset Group Code" + "|" + "groupcode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetgroup" + "|" + "N" + "|" + "Asset Group";
            // This entry's table and label differ from its headblockname field: they point to
            // tbl_block and "Asset Block", the same as index 13.
            columns[24] = "Asset Block Code" + "|" + "headblockcode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_block" + "|" + "N" + "|" + "Asset Block";
            columns[25] = "Parent Location" + "|" + "location_ParentId" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_location" + "|" + "N" + "|" + "Location";
            // These two columns belong to the Asset User group but name the location and
            // department tables, so segment 5 gives the looked-up table, not the group's own
            // table.
            columns[26] = "Location" + "|" + "assetuserlocation_fid" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_location" + "|" + "N" + "|" + "Asset User";
            columns[27] = "Department" + "|" + "assetuserdepartment_fid" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_Department" + "|" + "N" + "|" + "Asset User";
            //vendor
            columns[28] = "PAN No" + "|" + "panno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "N" + "|" + "Vendor";
            // servicetaxno appears here for tbl_assetvouchervendor and again at index 35 for
            // tbl_serviceprovider, so a field name alone does not identify a master column.
            columns[29] = "Service Tax No" + "|" + "servicetaxno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "N" + "|" + "Vendor";
            columns[30] = "Vat/Tin No" + "|" + "vattinno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "N" + "|" + "Vendor";
            columns[31] = "Excise No" + "|" + "exciseno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "N" + "|" + "Vendor";
            columns[32] = "GST No" + "|" + "gstno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_assetvouchervendor" + "|" + "N" + "|" + "Vendor";

            // Service provider, like custodian, asset user, manufacturer and vendor names, has M
            // in segment 6 where the other entries have N.
            columns[33] = "Service Provider Name" + "|" + "serviceprovidername" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "tbl_serviceprovider" + "|" + "M" + "|" + "Service Provider";
            columns[34] = "Service Provider Code" + "|" + "serviceprovidercode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_serviceprovider" + "|" + "N" + "|" + "Service Provider";
            columns[35] = "Service Tax Number" + "|" + "servicetaxno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_serviceprovider" + "|" + "N" + "|" + "Service Provider";
            columns[36] = "PAN Number" + "|" + "pan" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_serviceprovider" + "|" + "N" + "|" + "Service Provider";
            columns[37] = "Vat No" + "|" + "vat" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "tbl_serviceprovider" + "|" + "N" + "|" + "Service Provider";            
        }
        else if (name == names.details)
        {
            // Details layout of six segments; from index 4 onward the entries omit the type word,
            // so their segment 2 holds "N" instead of string, number or datetime.
            columns[0] = "Name" + "|" + "Master" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[1] = "Address" + "|" + "address" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[2] = "City" + "|" + "city" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[3] = "State" + "|" + "state" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[4] = "Pincode" + "|" + "pincode" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[5] = "Country" + "|" + "country" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[6] = "Contactno1" + "|" + "contactno1" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[7] = "Contactno2" + "|" + "contactno2" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[8] = "Fax" + "|" + "fax" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[9] = "Mobileno" + "|" + "mobileno" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[10] = "Email" + "|" + "email" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[11] = "Website" + "|" + "website" + "|" + "N" + "|" + "N" + "|" + "N-0";
        }
        else if (name == names.assets )
        {
            // Assets layout: segment 4 is D, N or S (S only for Warranty Type), and segment 5 is a
            // letter-number pair whose letter is Y for some free-text fields such as Asset Code
            // and Serial Number and N elsewhere.
            columns[0] = "Block Name" + "|" + "blockname" + "|" + "string" + "|" + "C" + "|"+"D" + "|" + "N-0";
            columns[1] = "Asset Category" + "|" + "assetcategoryname" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[2] = "Location Name" + "|" + "locationname" + "|" + "string" + "|" + "C" + "|" +"D" + "|" +  "N-0";
            columns[3] = "Cost Center" + "|" + "costcentername" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[4] = "Custodian Name" + "|" + "custodianname" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[5] = "Department Name" + "|" + "departmentname" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[6] = "Asset Type" + "|" + "assettypename" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[7] = "Inward Type" + "|" + "inwardtypename" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[8] = "Ownership Type" + "|" + "ownershiptypename" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[9] = "Asset Group" + "|" + "groupname" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            // getData filters blank rows on its mainFieldName argument; this Asset Code entry is
            // one of the C-flagged columns.
            columns[10] = "Asset Code" + "|" + "assetcode" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "Y-45";
            columns[11] = "Asset Description" + "|" + "assetdetaildescription" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "Y-150";
            columns[12] = "Purchase Date" + "|" + "purchasedate" + "|" + "datetime" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[13] = "Estimated Life" + "|" + "estimatedlifeinyears" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[14] = "Expiry Date" + "|" + "estimatedlifeexpirydate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[15] = "Quantity" + "|" + "quantity" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[16] = "Physical No" + "|" + "assetcode1" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[17] = "Bar Code" + "|" + "barcode" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[18] = "Remarks" + "|" + "assetremarks" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            // cost, usedate, accdep, depmethodname and deprate each appear under several display
            // names (books 2 to 4 and the Book3/Book4 cost and use dates), so callers must tell
            // those columns apart by display name or pos.
            columns[19] = "Cenvat Exclude" + "|" + "cost" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[20] = "Cenvat" + "|" + "cenvat" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[21] = "Forex Loss" + "|" + "forexloss" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[22] = "Unit" + "|" + "measurementunitname" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[23] = "Use Date" + "|" + "usedate" + "|" + "datetime" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[24] = "Accr Dep for opening Peiod" + "|" + "accdep" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[25] = "Override Company Depreciation Method Book 2" + "|" + "depmethodname" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[26] = "Override Company Depreciation Rate Book2" + "|" + "deprate" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[27] = "Accr Dep for opening Peiod for Book3" + "|" + "accdep" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[28] = "Override Company Depreciation Method Book 3" + "|" + "depmethodname" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[29] = "Override Company Depreciation Rate Book3" + "|" + "deprate" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[30] = "Accr Dep for opening Peiod for Book4" + "|" + "accdep" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[31] = "Override Company Depreciation Method Book 4" + "|" + "depmethodname" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[32] = "Override Company Depreciation Rate Book4" + "|" + "deprate" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[33] = "User Name" + "|" + "assetusername" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[34] = "Manufacturer Name" + "|" + "manufacturername" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[35] = "Serial Number" + "|" + "serialno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[36] = "Model Number" + "|" + "modelno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[37] = "Chasis Number" + "|" + "chassisno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[38] = "Document Number" + "|" + "docno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[39] = "Document Date" + "|" + "docdate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[40] = "Warranty Type" + "|" + "warrantytype" + "|" + "string" + "|" + "N" + "|" + "S" + "|" + "Y-45";
            columns[41] = "Color" + "|" + "color" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[42] = "Warranty Upto" + "|" + "warrantyupto" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[43] = "Shape" + "|" + "shape" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[44] = "Size" + "|" + "size" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-150";
            columns[45] = "Made of" + "|" + "madeof" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[46] = "Brand Name" + "|" + "brandname" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "Y-45";
            columns[47] = "Lease End Date" + "|" + "leasedate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            // This sub category entry repeats assetcategoryname from index 1; the same field is
            // filled from two different sheet columns.
            columns[48] = "Sub Category Name" + "|" + "assetcategoryname" + "|" + "string" + "|" + "N" + "|" + "D" + "|" + "N-0";
            columns[49] = "Parent Asset Code" + "|" + "ParentId" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[50] = "Override Lease Method" + "|" + "overrideleasemethod" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[51] = "Quantity Wise Depr" + "|" + "quantitywisedepr" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[52] = "Dep For Useful Life" + "|" + "deprforusefullife" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[53] = "Manufacturing Date" + "|" + "manufacturingdate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[54] = "Consider Parent Assets Capitalisation Date For Dep" + "|" + "considerparentassetscapitalisationdatefordepr" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[55] = "Residual Type" + "|" + "residualtype" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[56] = "Is Not on Prorata basis" + "|" + "Isnotonproratabasis" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[57] = "Residual Value" + "|" + "residualvalue" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[58] = "Vendor Name" + "|" + "assetvouchervendorname" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[59] = "Cost For Book3" + "|" + "cost" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[60] = "Cost For Book4" + "|" + "cost" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[61] = "Book3 Use Date" + "|" + "usedate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[62] = "Book4 Use Date" + "|" + "usedate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            // Entries 63 to 72 repeat the voucher layout's fields (voucherdate, PONo,
            // voucherbillno and the rest), so asset rows can carry voucher data; in the voucher
            // layout Voucher Date and Bill No. are C-flagged, while here every one of them has N.
            columns[63] = "Import Voucher" + "|" + "importvoucher" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[64] = "Voucher Date" + "|" + "voucherdate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[65] = "P.O. No." + "|" + "PONo" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[66] = "P.O. Date" + "|" + "PODate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[67] = "Bill No." + "|" + "voucherbillno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[68] = "Bill Date" + "|" + "voucherbilldate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[69] = "Amount" + "|" + "voucheramount" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[70] = "Particulars" + "|" + "voucherparticulars" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[71] = "Voucher Remarks" + "|" + "voucherremarks" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[72] = "Voucher No." + "|" + "voucherno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[73] = "Split Asset" + "|" + "splitasset" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
        }
        else if (name == names.voucher)
        {
            // Voucher layout: asset code, vendor name, voucher date and bill number carry C; the
            // vendor name alone has D in segment 4.
            columns[0] = "Asset Code" + "|" + "assetcode" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[1] = "Vendor Name" + "|" + "assetvouchervendorname" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[2] = "Voucher Date" + "|" + "voucherdate" + "|" + "datetime" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[3] = "P.O. No." + "|" + "PONo" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[4] = "P.O. Date" + "|" + "PODate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[5] = "Bill No." + "|" + "voucherbillno" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[6] = "Bill Date" + "|" + "voucherbilldate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[7] = "Amount" + "|" + "voucheramount" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[8] = "Particulars" + "|" + "voucherparticulars" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[9] = "Remarks" + "|" + "voucherremarks" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[10] = "Voucher No." + "|" + "voucherno" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
        }
        else if (name == names.udf)
        {
            // The udf layout holds one name/value pair per row, keyed by asset code; all three
            // columns carry C.
            columns[0] = "Asset code" + "|" + "assetcode" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[1] = "Udf Name" + "|" + "fieldname" + "|" + "string" + "|" + "C" + "|" + "D" + "|" + "N-0";
            columns[2] = "Udf Data" + "|" + "udfdata" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
        }
        else if (name == names.assetbreakup)
        {
            // The cost breakup layout: asset code and description carry C, and the amount is a
            // number column flagged N.
            columns[0] = "Asset Code" + "|" + "assetcode" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[1] = "Cost Breakup Details" + "|" + "details" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[2] = "Amount" + "|" + "amount" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
        }
        else if (name == names.wip)
        {
            // WIP layout: the first four columns carry C; Book Name maps to book_fid even though
            // the sheet supplies a name.
            columns[0] = "Asset Code" + "|" + "assetcode" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[1] = "Change Date" + "|" + "changedate" + "|" + "datetime" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[2] = "New Use Date" + "|" + "usedate" + "|" + "datetime" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[3] = "New Asset Type" + "|" + "assettypename" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[4] = "Parent Asset Code" + "|" + "ParentId" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[5] = "Remark" + "|" + "description" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[6] = "Book Name" + "|" + "book_fid" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
        }
        else if (name == names.depreciation)
        {
            // Depreciation layout: only Asset Code carries C; the remaining columns are number or
            // datetime values flagged N.
            columns[0] = "Asset Code" + "|" + "assetcode" + "|" + "string" + "|" + "C" + "|" + "N" + "|" + "N-0";
            columns[1] = "Asset Description" + "|" + "assetdescription" + "|" + "string" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[2] = "Opening Balance" + "|" + "openingbal" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[3] = "Cost Addition" + "|" + "costaddition" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[4] = "Write Off" + "|" + "writeoff" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[5] = "Value Adj" + "|" + "valueadj" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[6] = "Dep Adj" + "|" + "depadj" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[7] = "Depreciation" + "|" + "depreciation" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[8] = "Dep Double shift" + "|" + "depdouble" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[9] = "Dep Triple Shift" + "|" + "deptriple" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[10] = "Days in Use" + "|" + "daysinuse" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[11] = "Months in Use" + "|" + "monthsinuse" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[12] = "Closing Balance" + "|" + "closingbal" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[13] = "Depreciation Additional" + "|" + "depaddl" + "|" + "number" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[14] = "Use Start Date" + "|" + "usestartdate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
            columns[15] = "Use End Date" + "|" + "useenddate" + "|" + "datetime" + "|" + "N" + "|" + "N" + "|" + "N-0";
        }
        return columns;
    }
    /// <summary>
    /// Returns true when date splits into day, month and year in the order frmt names ("dmy", "mdy"
    /// or "ymd", any case) and the rebuilt year/month/day string parses as a DateTime. Example:
    /// "2020-08-15 10:30:00" with "ymd" becomes "2020/08/15 10:30:00", then "2020/08/15", giving
    /// y=2020, m=8, d=15 and testing "2020/8/15". Any exception, such as a null frmt, yields false.
    /// </summary>
    public bool CheckDate(String date, string frmt)
    {
        try
        {

            int d = 0, m = 0, y = 0;
            if (date != null)
            {
                // Only the first separator kind found is normalised; "-" is checked first, so a
                // date with dashes and a colon time part still works because the time is cut off
                // below.
                if (date.Contains("-"))
                {
                    date = date.Replace("-", "/");
                }
                else if (date.Contains(":"))
                {
                    date = date.Replace(":", "/");
                }
                else if (date.Contains("/"))
                {
                    // This replacement changes nothing; the branch exists so slash dates continue
                    // to the checks below instead of falling into the false case, which catches
                    // inputs like "15.08.2020".
                    date = date.Replace("/", "/");
                }
                else
                {
                    return false;
                }
                // Everything from the first space on is dropped, so a time of day never reaches
                // the number parsing.
                if (date.IndexOf(" ") > -1)
                {
                    date = date.Substring(0, date.IndexOf(" "));
                }

                // The parts are located with the first and last "/", so a date with a single
                // separator such as "08/2020" gives the middle Substring a length of -1, which
                // throws and is caught as false.
                if (frmt.ToLower() == "dmy")
                {
                    Int32.TryParse(date.Substring(0, date.IndexOf("/")), out d);
                    // Example for "15/08/2020": IndexOf("/") is 2 and LastIndexOf("/") is 5, so
                    // the middle part starts at 3 with length 5-2-1=2, giving "08" and m=8.
                    Int32.TryParse(date.Substring(date.IndexOf("/") + 1, date.LastIndexOf("/") - date.IndexOf("/") - 1), out m);
                    Int32.TryParse(date.Substring(date.LastIndexOf("/") + 1, date.Length - date.LastIndexOf("/") - 1), out y);
                }
                else if (frmt.ToLower() == "mdy")
                {
                    Int32.TryParse(date.Substring(0, date.IndexOf("/")), out m);
                    Int32.TryParse(date.Substring(date.IndexOf("/") + 1, date.LastIndexOf("/") - date.IndexOf("/") - 1), out d);
                    Int32.TryParse(date.Substring(date.LastIndexOf("/") + 1, date.Length - date.LastIndexOf("/") - 1), out y);
                }
                else if (frmt.ToLower() == "ymd")
                {
                    // For ymd the first part is the year and the last the day; with more than two
                    // separators, the middle slice holds everything between the first and last
                    // "/", which fails to parse and leaves m at 0.
                    Int32.TryParse(date.Substring(date.LastIndexOf("/") + 1, date.Length - date.LastIndexOf("/") - 1), out d);
                    Int32.TryParse(date.Substring(date.IndexOf("/") + 1, date.LastIndexOf("/") - date.IndexOf("/") - 1), out m);
                    Int32.TryParse(date.Substring(0, date.IndexOf("/")), out y);
                }
                // TryParse sets a part to 0 when it is not a number, and an unrecognised frmt
                // leaves all three at 0, so either case ends here as false.
                if (d > 0 && m > 0 && y > 0)
                {
                    DateTime dt;
                    dt = default(DateTime);
                    // Two-digit years are lifted into four digits: 21 becomes 1021 for the first
                    // attempt and 2021 for the fallback below.
                    if (y < 100)
                    {
                        y = 1000 + y;
                    }
                    // The string is rebuilt as year/month/day so the DateTime parse, not the
                    // earlier splitting, decides whether the values are in range; day 31 in month
                    // 4 or month 13 fails here.
                    if (DateTime.TryParse(y.ToString() + "/" + m.ToString() + "/" + d.ToString(), out dt))
                    {
                        return true;
                    }
                    else if (DateTime.TryParse((y + 1000).ToString() + "/" + m.ToString() + "/" + d.ToString(), out dt))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        catch (Exception ex) 
        {
            return false;
        }
    }
    /// <summary>
    /// Builds the OLE DB connection string from the file's extension: ACE 12.0 with Excel 12.0 for
    /// ".xlsx", Jet 4.0 with Excel 8.0 for ".xls". HDR=YES makes the first sheet row the column
    /// names and IMEX=1 asks the driver to read mixed-type columns as text.
    /// </summary>
    public string ConnString(string excelFile)
    {
        string connectionString = "";

        // The test is case-sensitive after trimming, so "BOOK.XLSX" matches neither branch.
        if (excelFile.Trim().EndsWith(".xlsx"))
        {
            // The path is concatenated straight into the string; the format call's {0} placeholder
            // is not used because the text has no placeholder.
            connectionString = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source='" + excelFile + " ';Extended Properties='Excel 12.0;HDR=YES;IMEX=1'", excelFile);
        }
        else if (excelFile.Trim().EndsWith(".xls"))
        {
            // ".xlsx" does not end with ".xls", so the two checks cannot both match.
            connectionString = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source='" + excelFile + " ';Extended Properties='Excel 8.0;HDR=YES;IMEX=1'", excelFile);
        }
        // For any other extension the empty string is returned, and the callers' OleDbConnection
        // then fails on Open.
        return connectionString;
    }
}
