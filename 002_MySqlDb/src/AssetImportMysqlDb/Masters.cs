/*
 * Builds one MySQL script from a batch of imported master records and runs it in a single call.
 * InsertData walks the FieldNames.Masters array stored under the "Masters" key of a Hashtable. For
 * each record it appends either an insert or an update statement, chosen by Users.Mode, with the
 * table, columns and parent lookups picked from the record's Type and the batch-wide "actname"
 * entry. Most text values pass through Esc before being quoted, and every statement tags or
 * filters rows by Users.CompanyId. The finished string goes to DataTier.UpdateDB, whose integer
 * result is returned, while SelectObject hands a query string to the same DataTier for a scalar
 * read.
 */
using System;
using MySql.Data.MySqlClient;
using System.Text;
using System.Data.Odbc;
using System.Collections;
using FieldNames;

namespace AssetImportMysqlDb
{
    /// <summary>
    /// Implements FamsData's InsertData and SelectObject for master tables; both go through the one
    /// DataTier instance held in dtr.
    /// </summary>
    public class Masters : FamsData
    {
        /// <summary>
        /// Data access object shared by both overrides; its Err field receives the error output of
        /// each call made through it.
        /// </summary>
        DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Assigned a fresh StringBuilder at the start of every InsertData call; the SQL itself is
        /// built in the local strquery string.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Expects o to be a Hashtable holding a FieldNames.Masters[] under "Masters" and an
        /// "actname" entry that selects the kind of master; a wrong type in either cast throws
        /// InvalidCastException. All records are folded into one semicolon-separated script and
        /// sent in a single UpdateDB call, so the returned int is what UpdateDB reports for the
        /// whole batch, not per record.
        /// </summary>
        public override int InsertData(object o)
        {
            sb = new StringBuilder();
            Hashtable htfields = (Hashtable)o;

            // A missing "Masters" key yields null here, and the Length read in the loop then
            // throws; an empty array leaves the script empty.
            FieldNames.Masters[] objfldnames = (FieldNames.Masters[])htfields["Masters"];

            string strquery = "";
            string tablename = "";
            string fieldname = "";
            string values = "";
            // Read once per call: exactly "Add" makes every record an insert, and any other value,
            // including different casing, makes every record an update.
            string mode = Users.Mode;
            // Stays empty unless actname is Vendor or Service Provider; it is only read by the
            // generic update at the end of the update branch, where it adds the tax columns as
            // col='value' pairs.
            string othervalues = "";
            for (int i = 0; i < objfldnames.Length; i++)
            {

                // tablename, fieldname and values are reassigned for each record, so nothing
                // carries from one record to the next except othervalues.
                tablename = Conversion.C.Str(objfldnames[i].TblName).Trim();
                fieldname = Conversion.C.Str(objfldnames[i].FieldName).Trim();
                // The name is escaped and wrapped in single quotes here, so values is always a
                // ready-to-splice SQL value list whose order must match fieldname, because the
                // inserts pair them by position.
                values = "'" + Esc(Conversion.C.Str(objfldnames[i].ActName).Trim()) + "'";
                if (!Conversion.C.IsEmpty(objfldnames[i].FieldCode))
                {
                    // For FieldName "departmentname", ActName "Sales", FieldCode "departmentcode"
                    // and ActCode "S1", fieldname becomes "departmentname,departmentcode" and
                    // values becomes "'Sales','S1'"; without a FieldCode only the name column and
                    // value are used.
                    fieldname = fieldname + "," + Conversion.C.Str(objfldnames[i].FieldCode).Trim();
                    values = values + ",'" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "'";
                }

                // actname is compared case-sensitively; only the exact strings Vendor and Service
                // Provider add tax columns, which join both the insert lists and, through
                // othervalues, the generic update.
                if (Conversion.C.Str(htfields["actname"]) == "Vendor")
                {
                    // The five column names here must line up one-for-one with the five quoted
                    // values on the next line and with the pairs in othervalues.
                    fieldname = fieldname + ",panno,servicetaxno,vattinno,exciseno,gstno";
                    values = values + ",'" + Esc(Conversion.C.Str(objfldnames[i].PAN).Trim()) + "','" + Esc(Conversion.C.Str(objfldnames[i].ServiceTaxNo).Trim()) + "','" + Esc(Conversion.C.Str(objfldnames[i].VatTinNo).Trim()) + "','" + Esc(Conversion.C.Str(objfldnames[i].ExciseNo).Trim()) + "','" + Esc(Conversion.C.Str(objfldnames[i].GSTNo).Trim()) + "'";
                    othervalues = ",panno='" + Esc(Conversion.C.Str(objfldnames[i].PAN).Trim()) + "',servicetaxno='" + Esc(Conversion.C.Str(objfldnames[i].ServiceTaxNo).Trim()) + "',vattinno='" + Esc(Conversion.C.Str(objfldnames[i].VatTinNo).Trim()) + "',exciseno='" + Esc(Conversion.C.Str(objfldnames[i].ExciseNo).Trim()) + "',gstno='" + Esc(Conversion.C.Str(objfldnames[i].GSTNo).Trim()) + "'";
                }
                else if (Conversion.C.Str(htfields["actname"]) == "Service Provider")
                {
                    // Service provider tables use different column names from vendors for the PAN
                    // and VAT fields (pan and vat), and carry no excise or GST number.
                    fieldname = fieldname + ",pan,servicetaxno,vat";
                    values = values + ",'" + Esc(Conversion.C.Str(objfldnames[i].PAN).Trim()) + "','" + Esc(Conversion.C.Str(objfldnames[i].ServiceTaxNo).Trim()) + "','" + Esc(Conversion.C.Str(objfldnames[i].VatTinNo).Trim()) + "'";
                    othervalues = ",pan='" + Esc(Conversion.C.Str(objfldnames[i].PAN).Trim()) + "',servicetaxno='" + Esc(Conversion.C.Str(objfldnames[i].ServiceTaxNo).Trim()) + "',vat='" + Esc(Conversion.C.Str(objfldnames[i].VatTinNo).Trim()) + "'";
                }

                // Every branch below appends to strquery and never replaces it, so statements run
                // in record order.
                if (mode == "Add")
                {
                    // Type "single" marks records written with only name, code, company and, for
                    // hierarchical tables, a parent id; any other Type also writes the address and
                    // contact columns.
                    if (Conversion.C.Str(objfldnames[i].Type) == "single")
                    {
                        // These actname checks are case-sensitive except the location one, which
                        // lower-cases actname first.
                        if (Conversion.C.Str(htfields["actname"]) == "Asset Sub Category")
                        {
                            // INSERT ... SELECT looks up the parent's assetcategory_pid by
                            // ParentCategoryName in the same company; if no parent row matches,
                            // nothing is inserted, and if several match, one row per match is
                            // inserted. ActName, ActCode and ParentCategoryName are trimmed
                            // directly, so a null in any of them throws here.
                            strquery = strquery + " insert into tbl_assetcategory (assetcategoryname,assetcategorycode,assetcategory_ParentId,company_fid) (select '" + Esc(objfldnames[i].ActName.Trim()) + "','" + Esc(objfldnames[i].ActCode.Trim()) + "', assetcategory_pid," + Users.CompanyId + " from tbl_assetcategory where company_fid=" + Users.CompanyId + " and assetcategoryname='" + Esc(objfldnames[i].ParentCategoryName.Trim()) + "')  ;";
                        }
                        else if (Conversion.C.Str(htfields["actname"]) == "Asset Block")
                        {
                            // Blocks take their parent from tbl_headblock rather than from their
                            // own table, matched by ParentCategoryName, with the same no-match and
                            // multiple-match outcomes as the sub-category insert.
                            strquery = strquery + " insert into tbl_block (blockname,blockcode,headblock_fid,company_fid) (select '" + Esc(objfldnames[i].ActName.Trim()) + "','" + Esc(objfldnames[i].ActCode.Trim()) + "', headblock_pid," + Users.CompanyId + " from tbl_headblock where company_fid=" + Users.CompanyId + " and headblockname='" + Esc(objfldnames[i].ParentCategoryName.Trim()) + "')  ;";
                        }
                        else if (Conversion.C.Str(htfields["actname"]).ToLower() == "location")
                        {
                            // A location without a parent name becomes a row with
                            // location_ParentId 0; with a parent name, the parent's location_pid
                            // is looked up by name within the same company.
                            if (Conversion.C.IsEmpty(objfldnames[i].ParentlocationName))
                            {
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ",location_ParentId,company_fid) values (" + values + ",0," + Users.CompanyId + ");";
                            }
                            else
                            {
                                // Unlike the parentless case, this statement names its columns
                                // explicitly and does not use fieldname or values, so a missing
                                // parent means no row is inserted.
                                strquery = strquery + " insert into tbl_location (locationname,locationcode,location_ParentId,company_fid) (select '" + Esc(objfldnames[i].ActName.Trim()) + "','" + Esc(objfldnames[i].ActCode.Trim()) + "', location_pid," + Users.CompanyId + " from tbl_location where company_fid=" + Users.CompanyId + " and locationname='" + Esc(objfldnames[i].ParentlocationName.Trim()) + "')  ;";
                            }
                        }
                        else
                        {
                            // TblName must be non-null and non-empty here, since Substring with a
                            // length of -1 throws ArgumentOutOfRangeException.
                            string project = objfldnames[i].TblName.Substring(0, objfldnames[i].TblName.Length - 1);

                            // Cost centres and asset categories carry a ParentId column, so they
                            // are inserted with ParentId 0, the same value used for parentless
                            // locations; any other table gets only its name, code and company.
                            if (objfldnames[i].TblName.Trim() == "tbl_costcenter")
                            {
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ",costcenter_ParentId,company_fid) values (" + values + ",0," + Users.CompanyId + ");";
                            }
                            else if (objfldnames[i].TblName.Trim() == "tbl_assetcategory")
                            {
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ",assetcategory_ParentId,company_fid) values (" + values + ",0," + Users.CompanyId + ");";
                            }
                            else
                            {
                                // For tablename tbl_department, fieldname
                                // "departmentname,departmentcode", values "'Sales','S1'" and
                                // CompanyId 3, this appends insert into
                                // tbl_department(departmentname,departmentcode,company_fid) values
                                // ('Sales','S1',3);.
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ",company_fid) values (" + values + "," + Users.CompanyId + ");";
                            }
                        }
                    }
                    else
                    {
                        // Asset users have no website column and may be linked to a location and a
                        // department by name; the four branches below cover each combination of
                        // Location and Department being empty or not.
                        if (objfldnames[i].TblName.Trim() == "tbl_assetusers")
                        {
                            if (Conversion.C.IsEmpty(objfldnames[i].Location) && Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, city, pincode, state, country, fax) values (" + values + "," + Users.CompanyId + ", '" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "');";
                            }
                            else if (!Conversion.C.IsEmpty(objfldnames[i].Location) && !Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                // Joins tbl_location and tbl_department, each filtered by name and
                                // company, so one user row is inserted per matching
                                // location-department pair; if either name matches nothing, no
                                // user row is inserted. The location name goes through StrDBSafe
                                // rather than Esc.
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, city, pincode, state, country, fax,assetuserlocation_fid,assetuserdepartment_fid) select " + values + "," + Users.CompanyId + ", '" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "',location_pid,department_pid from tbl_location t1,tbl_department t2 where locationname = '" + Conversion.C.StrDBSafe(objfldnames[i].Location).Trim() + "' and departmentname='" + Esc(Conversion.C.Str(objfldnames[i].Department).Trim()) + "' and t1.company_fid=" + Users.CompanyId + " and t2.company_fid=" + Users.CompanyId + ";";
                            }// change with loacation & department
                            else if (!Conversion.C.IsEmpty(objfldnames[i].Location) && Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                // Fills only assetuserlocation_fid; the department link is left
                                // out, and no user row is inserted when the location name is not
                                // found in the company.
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, city, pincode, state, country, fax,assetuserlocation_fid) select " + values + "," + Users.CompanyId + ", '" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "',location_pid from tbl_location where locationname = '" + Conversion.C.StrDBSafe(objfldnames[i].Location).Trim() + "' and  company_fid=" + Users.CompanyId + ";";
                            }
                            else if (Conversion.C.IsEmpty(objfldnames[i].Location) && !Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                // Fills only assetuserdepartment_fid; no user row is inserted when
                                // the department name is not found in the company.
                                strquery = strquery + "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, city, pincode, state, country, fax,assetuserdepartment_fid) select " + values + "," + Users.CompanyId + ", '" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "',department_pid from tbl_department where  departmentname='" + Esc(Conversion.C.Str(objfldnames[i].Department).Trim()) + "' and company_fid=" + Users.CompanyId + ";";// Change with loaction department
                            }
                        }
                        else
                        {

                            // All other multi-column masters get the full address set plus
                            // website; for vendors and service providers, fieldname and values
                            // already carry the tax columns added above.
                            strquery = strquery + "insert into " + tablename + "(" + fieldname + ", company_fid, address, contactno1, contactno2, mobileno, email, website, city, pincode, state, country, fax) values (" + values + "," + Users.CompanyId + ", '" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].WebSite).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "', '" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "');";
                        }
                    }
                }
                else
                {
                    // Updates match each record by its name and company, so the name itself is
                    // never changed, only the code and the other columns.
                    if (Conversion.C.Str(objfldnames[i].Type) == "single")
                    {
                        if (Conversion.C.Str(htfields["actname"]) == "Asset Sub Category")
                        {
                            // The inner join to the parent lookup means the row is updated only
                            // when a parent named ParentCategoryName exists in the company; if
                            // none exists, neither the code nor the parent id changes.
                            strquery = strquery + @"  update tbl_assetcategory t1 inner join
                                         (select assetcategory_pid from tbl_assetcategory WHERE
                                                    company_fid = " + Users.CompanyId + @"
                                                        AND assetcategoryname = '" + Esc(objfldnames[i].ParentCategoryName.Trim()) + @"') as t2
                                                        set  assetcategorycode = '" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + @"',assetcategory_ParentId = t2.assetcategory_pid
                                                        where assetcategoryname = '" + Esc(objfldnames[i].ActName.Trim()) + @"'
                                                AND company_fid =" + Users.CompanyId + ";";
                        }
                        else if (Conversion.C.Str(htfields["actname"]) == "Asset Block")
                        {

                            // The parent id comes from a scalar subquery rather than a join, so a
                            // missing head block sets headblock_fid to NULL while still updating
                            // blockcode, and more than one matching head block makes MySQL reject
                            // the statement.
                            strquery = strquery + " update tbl_block set blockcode='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "',headblock_fid=(select headblock_pid from tbl_headblock where company_fid=" + Users.CompanyId + " and headblockname='" + Esc(objfldnames[i].ParentCategoryName.Trim()) + "') where blockname='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                        }

                        else if (Conversion.C.Str(htfields["actname"]).ToLower() == "location")
                        {
                            // Parented locations use the same join pattern as sub-categories; a
                            // location without a parent name only has its code updated and keeps
                            // its existing parent id.
                            if (!Conversion.C.IsEmpty(objfldnames[i].ParentlocationName))
                            {
                                strquery = strquery + @"  update tbl_location t1 inner join
                                         (select location_pid from tbl_location WHERE
                                                    company_fid = " + Users.CompanyId + @"
                                                        AND locationname = '" + Esc(objfldnames[i].ParentlocationName.Trim()) + @"') as t2
                                                        set  locationcode = '" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + @"',location_ParentId = t2.location_pid
                                                        where locationname = '" + Esc(objfldnames[i].ActName.Trim()) + @"'
                                                AND company_fid =" + Users.CompanyId + ";";
                            }
                            else
                            {
                                strquery = strquery + " update tbl_location set locationcode='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "' where locationname='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                            }
                        }
                        else
                        {

                            string project = objfldnames[i].TblName.Substring(0, objfldnames[i].TblName.Length - 1);

                            // Cost centres and asset categories have fixed code and name columns;
                            // other single masters take the column names from the record's
                            // FieldCode and FieldName.
                            if (objfldnames[i].TblName.Trim() == "tbl_costcenter")
                            {
                                strquery = strquery + " update tbl_costcenter set costcentercode='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "' where costcentername='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                            }
                            else if (objfldnames[i].TblName.Trim() == "tbl_assetcategory")
                            {
                                strquery = strquery + " update tbl_assetcategory set assetcategorycode='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "' where assetcategoryname='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                            }
                            else
                            {

                                // FieldCode and FieldName are spliced in as column identifiers
                                // exactly as given, without Esc or Trim, unlike the quoted values.
                                strquery = strquery + " update " + tablename + " set " + Conversion.C.Str(objfldnames[i].FieldCode) + "='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "' where " + Conversion.C.Str(objfldnames[i].FieldName) + "='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";

                            }
                        }
                    }
                    else
                    {
                        // Asset user updates mirror the four insert cases, but the links are
                        // scalar subqueries, so a location or department name that matches nothing
                        // sets that link to NULL instead of skipping the row.
                        if (objfldnames[i].TblName.Trim() == "tbl_assetusers")
                        {
                            if (Conversion.C.IsEmpty(objfldnames[i].Location) && Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                // With neither Location nor Department given, the existing
                                // location and department links are left as they are.
                                strquery = strquery + " update " + tablename + " set " + Conversion.C.Str(objfldnames[i].FieldCode) + "='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "',address='" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "',contactno1='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "',contactno2='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "',mobileno='" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "',email='" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "',city='" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "',pincode='" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "',state='" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "',country='" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "',fax='" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "'  where " + Conversion.C.Str(objfldnames[i].FieldName) + "='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                            }
                            else if (!Conversion.C.IsEmpty(objfldnames[i].Location) && !Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                // Each subquery must return at most one row, or MySQL rejects the
                                // statement.
                                strquery = strquery + " update " + tablename + " set " + Conversion.C.Str(objfldnames[i].FieldCode) + "='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "',address='" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "',contactno1='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "',contactno2='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "',mobileno='" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "',email='" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "',city='" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "',pincode='" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "',state='" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "',country='" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "',fax='" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "', assetuserlocation_fid=(select location_pid from tbl_location where locationname='" + Conversion.C.StrDBSafe(objfldnames[i].Location.Trim()) + "' and company_fid=" + Users.CompanyId + "),assetuserdepartment_fid=(select department_pid from tbl_department where departmentname='" + Conversion.C.StrDBSafe(objfldnames[i].Department.Trim()) + "' and company_fid=" + Users.CompanyId + ")  where " + Conversion.C.Str(objfldnames[i].FieldName) + "='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";

                            }// change with loacation & department
                            else if (!Conversion.C.IsEmpty(objfldnames[i].Location) && Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                strquery = strquery + " update " + tablename + " set " + Conversion.C.Str(objfldnames[i].FieldCode) + "='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "',address='" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "',contactno1='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "',contactno2='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "',mobileno='" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "',email='" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "',city='" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "',pincode='" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "',state='" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "',country='" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "',fax='" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "', assetuserlocation_fid=(select location_pid from tbl_location where locationname='" + Conversion.C.StrDBSafe(objfldnames[i].Location.Trim()) + "' and company_fid=" + Users.CompanyId + ")  where " + Conversion.C.Str(objfldnames[i].FieldName) + "='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                            }
                            else if (Conversion.C.IsEmpty(objfldnames[i].Location) && !Conversion.C.IsEmpty(objfldnames[i].Department))
                            {
                                strquery = strquery + " update " + tablename + " set " + Conversion.C.Str(objfldnames[i].FieldCode) + "='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "',address='" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "',contactno1='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "',contactno2='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "',mobileno='" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "',email='" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "',city='" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "',pincode='" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "',state='" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "',country='" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "',fax='" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "', assetuserdepartment_fid=(select department_pid from tbl_department where departmentname='" + Conversion.C.StrDBSafe(objfldnames[i].Department.Trim()) + "' and company_fid=" + Users.CompanyId + ")  where " + Conversion.C.Str(objfldnames[i].FieldName) + "='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";// Change with loaction department
                            }
                        }
                        else
                        {
                            // othervalues is appended just before the WHERE clause, adding the tax
                            // columns for vendors and service providers and nothing for other
                            // masters.
                            strquery = strquery + " update " + tablename + " set " + Conversion.C.Str(objfldnames[i].FieldCode) + "='" + Esc(Conversion.C.Str(objfldnames[i].ActCode).Trim()) + "',address='" + Esc(Conversion.C.Str(objfldnames[i].Address).Trim()) + "',contactno1='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo1).Trim()) + "',contactno2='" + Esc(Conversion.C.Str(objfldnames[i].ContactNo2).Trim()) + "',mobileno='" + Esc(Conversion.C.Str(objfldnames[i].MobileNo).Trim()) + "',email='" + Esc(Conversion.C.Str(objfldnames[i].Email).Trim()) + "',city='" + Esc(Conversion.C.Str(objfldnames[i].City).Trim()) + "',pincode='" + Esc(Conversion.C.Str(objfldnames[i].Pincode).Trim()) + "',state='" + Esc(Conversion.C.Str(objfldnames[i].State).Trim()) + "',country='" + Esc(Conversion.C.Str(objfldnames[i].Country).Trim()) + "',fax='" + Esc(Conversion.C.Str(objfldnames[i].Fax).Trim()) + "',website='" + Esc(Conversion.C.Str(objfldnames[i].WebSite).Trim()) + "' " + othervalues + "  where " + Conversion.C.Str(objfldnames[i].FieldName) + "='" + Esc(objfldnames[i].ActName.Trim()) + "'  and company_fid=" + Users.CompanyId + "; ";
                        }
                    }
                }
            }
            // Drops the final character of the script. Inserts end in ";", so "insert a;insert b;"
            // becomes "insert a;insert b", while updates end in "; ", so only the trailing space
            // is removed. The guard leaves an empty script untouched.
            if (strquery.Length > 1)
            {
                strquery = strquery.Substring(0, strquery.Length - 1);
            }
            // The whole batch goes to the database in one call; dtr.Err receives the error output,
            // and the int from UpdateDB is returned unchanged.
            int result = dtr.UpdateDB(strquery, out dtr.Err);

            return result;
        }
        /// <summary>
        /// Wraps MySqlHelper.EscapeString, which escapes quotes and other special characters so a
        /// value can sit inside a single-quoted MySQL literal; callers add the surrounding quotes
        /// themselves.
        /// </summary>
        private static string Esc(string value)
        {
            return MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// Casts o to FieldNames.Masters, so a different type throws InvalidCastException, then
        /// runs strquery through GetExecuteScalar and returns its result, with the error output in
        /// dtr.Err.
        /// </summary>
        public override object SelectObject(object o)
        {
            FieldNames.Masters struser = (FieldNames.Masters)o;
            string strquery = "";


            return dtr.GetExecuteScalar(strquery, out dtr.Err);
        }
    }

}
