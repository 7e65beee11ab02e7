using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DAL;

namespace MySqlDb
{
    /// <summary>
    /// Asset import. Each grid row becomes a tbl_assets row, a tbl_assetdetails row, one
    /// tbl_assetcost row per book in use and, for every book but Book1, one tbl_assetrates row per
    /// period; with "Import Voucher" set the voucher columns also go to tbl_assetvouchers. A row
    /// marked "Split Asset" becomes one asset per unit of its quantity, the cost and accumulated
    /// depreciation shared out. An empty asset code is generated from the company's code settings.
    /// In Edit mode the asset with the row's code is updated, and a field left unmapped keeps its
    /// stored value. A row the database refuses is coloured Red and its error added to the list.
    /// </summary>
    public class Asset : FamsData
    {
        /// <summary>
        /// dtr.Err is assigned by every call that passes it out, so read it right after the call it
        /// belongs to.
        /// </summary>
        private DataTier dtr = new DataTier();
        private DataGridView dgData;
        private DataGridView dgMapFields;
        private ProgressBar pb;
        private Label lbl_pb;
        private DataTable dtBook;
        private DataTable dtAssetCategory = new DataTable();
        private DataTable dtAssetSubCategory = new DataTable();
        /// <summary>
        /// Entry i, written as "field|...", names the field on row i of the mapping grid. Unmapped
        /// depends on both lists being in the same order.
        /// </summary>
        private string[] assetnames = new SheetNames().colnames(SheetNames.names.assets);
        /// <summary>
        /// Holds the error report of the last InsertData call; each call starts it afresh.
        /// </summary>
        public StringBuilder sb;

        public Asset(DataGridView dg, ProgressBar passed_pb, Label passed_lbl_pb, DataGridView _dgMapFields)
        {
            dgData = dg;
            pb = passed_pb;
            lbl_pb = passed_lbl_pb;
            dgMapFields = _dgMapFields;
            // The books in use are read once here, so a book taken into use later is not costed by
            // this instance.
            dtBook = GetBooks();
        }

        /// <summary>
        /// The value of one field in a row, "" for an empty cell or an unchosen list entry.
        /// </summary>
        private string GetCellData(Hashtable row, string fieldname)
        {
            // "&nbsp;" and "Please Select" count as empty after trimming, so "  Please Select " is
            // empty too.
            string cell = Conversion.C.Str(row[fieldname]).Trim();
            if (cell == "&nbsp;" || cell == "Please Select")
            {
                cell = "";
            }
            return cell;
        }

        /// <summary>
        /// True in Edit mode for a field whose sheet column was left on "Please Select": the
        /// stored value is kept.
        /// </summary>
        private bool Unmapped(string fieldname)
        {
            // Outside Edit mode every field is written, mapped or not.
            if (Users.Mode != "Edit")
            {
                return false;
            }
            // A field not found in assetnames, or lying beyond the mapping grid's rows, counts as
            // mapped. Cells[1] holds the sheet column chosen for the field.
            for (int i = 0; i < assetnames.Length && i < dgMapFields.Rows.Count; i++)
            {
                if (assetnames[i].Split('|')[0] == fieldname)
                {
                    return Conversion.C.Str(dgMapFields.Rows[i].Cells[1].Value) == "Please Select";
                }
            }
            return false;
        }

        /// <summary>
        /// An empty date is stored as NULL rather than parsed.
        /// </summary>
        private static object DbDate(string date)
        {
            if (Conversion.C.IsEmpty(date))
            {
                return DBNull.Value;
            }
            return DataTier.yymmdd(date);
        }

        /// <summary>
        /// "yes" and "y" in any case, and "1", give "1". Anything else, "true" and "" included,
        /// gives "0".
        /// </summary>
        private static string YesNo(string value)
        {
            return value.ToLower() == "yes" || value.ToLower() == "y" || value == "1" ? "1" : "0";
        }

        /// <summary>
        /// Returns the number of rows fully imported, counting each part of a split row separately.
        /// s gets the report even when nothing failed.
        /// </summary>
        public override int InsertData(object o, out string s)
        {
            int rInserted = 0;
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing Assets :");
            sb.AppendLine("====================================================================");
            sb.AppendLine("");
            sb.AppendLine("Importing data for company : " + Users.CompanyName);
            sb.AppendLine("Occurred at : " + System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
            sb.AppendLine("");

            Hashtable company = new Hashtable();
            company["@company"] = Conversion.C.Int(Users.CompanyId);
            // {0} becomes "=" for categories and ">" for sub categories, and ifnull makes a null
            // parent count as a category. The useful life read here fills an empty expiry date.
            string q = "select assetcategory_pid,assetcategoryname, usefullife from tbl_assetcategory join tbl_categorynature on categorynature_pid = categorynature_fid where ifnull(assetcategory_ParentId,0){0}0 and tbl_assetcategory.company_fid=@company";
            // A failed query leaves an empty table, so no useful life is found. The expiry then
            // stays empty unless the sheet gives a life.
            dtAssetCategory = dtr.ExecuteDataTable(string.Format(q, "="), company, out dtr.Err) ?? new DataTable();
            dtAssetSubCategory = dtr.ExecuteDataTable(string.Format(q, ">"), company, out dtr.Err) ?? new DataTable();

            // The rows to create, each with the grid row it came from.
            List<Hashtable> rows = new List<Hashtable>();
            for (int n = 0; n < dgData.RowCount; n++)
            {
                // Rows whose first cell is coloured Wheat are not imported.
                if (dgData.Rows[n].Cells[0].Style.BackColor == Color.Wheat)
                {
                    continue;
                }
                Hashtable row = new Hashtable();
                for (int c = 0; c < dgData.Columns.Count; c++)
                {
                    row[dgData.Columns[c].Name] = Conversion.C.Str(dgData.Rows[n].Cells[c].Value);
                }
                // The grid index travels with the row because splitting shifts list positions. It
                // is used to colour the source row and to report it as row n + 1.
                row["#row"] = n;
                string splitasset = GetCellData(row, "Split Asset");
                int noOfQty = Conversion.C.Int(GetCellData(row, "Quantity"));
                // "1", "Y" or "YES" in any case splits the row; a quantity of 0 or less keeps it
                // whole.
                if ((splitasset == "1" || splitasset.ToUpper() == "Y" || splitasset.ToUpper() == "YES") && noOfQty > 0)
                {
                    string assetCode = GetCellData(row, "Asset Code");
                    float nCenvat = Conversion.C.Flt(GetCellData(row, "Cenvat Exclude"));
                    float nAccDep = Conversion.C.Flt(GetCellData(row, "Accr Dep for opening Peiod"));
                    for (int i = 0; i < noOfQty; i++)
                    {
                        // A shallow clone is enough, because the values are strings and a part
                        // never changes another's value.
                        Hashtable part = (Hashtable)row.Clone();
                        part["Quantity"] = "1";
                        // The first part keeps the code and the rest get a suffix: "A1" with
                        // quantity 3 gives "A1", "A1-1" and "A1-2". An empty code stays empty in
                        // every part, so each part gets a generated code.
                        if (assetCode != "" && i > 0)
                        {
                            part["Asset Code"] = assetCode + "-" + i;
                        }
                        // Each part gets the truncated share, and the last part also takes the
                        // whole remainder: cost 1000 over 3 gives 333, 333 and 334. Fractions are
                        // dropped, so 1000.5 also totals 1000.
                        double cost = Math.Truncate(nCenvat / noOfQty);
                        double accdep = Math.Truncate(nAccDep / noOfQty);
                        if (i == noOfQty - 1)
                        {
                            cost += Math.Truncate(nCenvat % noOfQty);
                            accdep += Math.Truncate(nAccDep % noOfQty);
                        }
                        part["Cenvat Exclude"] = Conversion.C.Str(cost);
                        part["Accr Dep for opening Peiod"] = Conversion.C.Str(accdep);
                        rows.Add(part);
                    }
                }
                else
                {
                    rows.Add(row);
                }
            }

            pb.Minimum = 0;
            // Counts the rows after splitting, which can exceed the grid's row count.
            pb.Maximum = rows.Count;
            pb.Value = 0;
            for (int j = 0; j < rows.Count; j++)
            {
                pb.Value = j;
                // The label and DoEvents run only every 500 rows, so the window repaints without
                // slowing each row. Other UI events can run in the middle of the import.
                if (j % 500 == 0)
                {
                    lbl_pb.Text = "Creating Record for Row " + j;
                    Application.DoEvents();
                }
                Hashtable row = rows[j];
                string err = "";
                // Order matters: the detail row needs the asset id, and voucher, cost and rates
                // need the detail id. The first error stops the later steps, and rows already
                // written for that grid row are left in place.
                int assetid = GenerateId(row, out err);
                int assetdetailid = 0;
                if (assetid > 0)
                {
                    assetdetailid = GenerateDetailId(assetid, row, out err);
                }
                if (assetdetailid > 0)
                {
                    string voucherImport = GetCellData(row, "Import Voucher").ToLower();
                    if (voucherImport == "yes" || voucherImport == "y" || voucherImport == "1")
                    {
                        // A voucher error skips the cost and rates.
                        err = InsertVoucherDetails(row, assetdetailid);
                    }
                    if (err == "")
                    {
                        err = EnterCostRate(assetdetailid, row);
                    }
                }
                else if (err == "")
                {
                    // Reached when no id came back and there was no database error, as in Edit
                    // mode when no asset carries the row's code.
                    err = "The asset could not be created.";
                }
                if (err == "")
                {
                    rInserted++;
                }
                else
                {
                    // Every failing part of a split row colours the same grid row and adds its own
                    // entry to the report.
                    int n = (int)row["#row"];
                    for (int c = 0; c < dgData.Columns.Count; c++)
                    {
                        dgData.Rows[n].Cells[c].Style.BackColor = Color.Red;
                    }
                    sb.AppendLine("- Row " + (n + 1) + " (asset code : " + GetCellData(row, "Asset Code") + ", description : " + GetCellData(row, "Asset Description") + ").");
                    sb.AppendLine("     Error details : " + err);
                }
            }
            s = sb.ToString();
            return rInserted;
        }

        private string InsertVoucherDetails(Hashtable row, int assetdetailid)
        {
            // The voucher is matched on asset detail, vendor and bill number. An update is tried
            // first, and an insert follows only if the update touched no row and raised no error.
            // Returns the database error, or "" on success.
            Hashtable v = new Hashtable();
            v["@company"] = Conversion.C.Int(Users.CompanyId);
            v["@assetdetail"] = assetdetailid;
            v["@vendor"] = GetCellData(row, "Vendor Name");
            v["@voucherdate"] = DbDate(GetCellData(row, "Voucher Date"));
            v["@pono"] = GetCellData(row, "P.O. No.");
            v["@podate"] = DbDate(GetCellData(row, "P.O. Date"));
            v["@billno"] = GetCellData(row, "Bill No.");
            v["@billdate"] = DbDate(GetCellData(row, "Bill Date"));
            v["@amount"] = Conversion.C.Dbl(GetCellData(row, "Amount"));
            v["@particulars"] = GetCellData(row, "Particulars");
            v["@remarks"] = GetCellData(row, "Voucher Remarks");
            v["@voucherno"] = GetCellData(row, "Voucher No.");
            // An empty or unknown vendor name gives vendor id 0. The same expression is used both
            // in the match and in the values.
            string vendor = "ifnull((select assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname = @vendor and company_fid = @company limit 1), 0)";

            string query = "update tbl_assetvouchers set voucherdate=@voucherdate,PONo=@pono,PODate=@podate,vouchervendor_fid=" + vendor
                + ",voucherbillno=@billno,voucherNo=@voucherno,voucherbilldate=@billdate,voucheramount=@amount,voucherparticulars=@particulars,voucherremarks=@remarks"
                + " where assetdetail_fid=@assetdetail and vouchervendor_fid=" + vendor + " and voucherbillno=@billno and company_fid=@company";
            int rowsAffected = dtr.UpdateDB(query, v, out dtr.Err);
            if (rowsAffected < 1 && dtr.Err == "")
            {
                query = "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno,voucherNo, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid, company_fid) "
                    + "values(@voucherdate,@pono,@podate," + vendor + ",@billno,@voucherno,@billdate,@amount,@particulars,@remarks,@assetdetail,@company)";
                dtr.UpdateDB(query, v, out dtr.Err);
            }
            return dtr.Err;
        }

        /// <summary>
        /// The cost of the asset in each book in use, and its rates for every period of each book
        /// but Book1. Returns the database error, "" when all went in.
        /// </summary>
        private string EnterCostRate(int assetdetailsfid, Hashtable row)
        {
            // Book1 and Book2 take the base cost, opening depreciation and use date columns, while
            // Book3 and Book4 have their own. Only Book2 to Book4 name override columns.
            bool edit = Users.Mode == "Edit";
            for (int i = 0; i < dtBook.Rows.Count; i++)
            {
                string book = Conversion.C.Str(dtBook.Rows[i]["book_fid"]);
                string usedatecol = "Use Date", accdepcol = "Accr Dep for opening Peiod", costcol = "Cenvat Exclude";
                string methodcol = "", ratecol = "";
                if (book == "Book2")
                {
                    methodcol = "Override Company Depreciation Method Book 2"; ratecol = "Override Company Depreciation Rate Book2";
                }
                else if (book == "Book3")
                {
                    usedatecol = "Book3 Use Date"; accdepcol = "Accr Dep for opening Peiod for Book3"; costcol = "Cost For Book3";
                    methodcol = "Override Company Depreciation Method Book 3"; ratecol = "Override Company Depreciation Rate Book3";
                }
                else if (book == "Book4")
                {
                    usedatecol = "Book4 Use Date"; accdepcol = "Accr Dep for opening Peiod for Book4"; costcol = "Cost For Book4";
                    methodcol = "Override Company Depreciation Method Book 4"; ratecol = "Override Company Depreciation Rate Book4";
                }

                Hashtable v = new Hashtable();
                v["@company"] = Conversion.C.Int(Users.CompanyId);
                v["@assetdetail"] = assetdetailsfid;
                v["@book"] = book;
                v["@cost"] = Conversion.C.Dbl(GetCellData(row, costcol));
                v["@accdep"] = Conversion.C.Dbl(GetCellData(row, accdepcol));
                v["@usedate"] = DbDate(GetCellData(row, usedatecol));
                v["@isnotprorata"] = YesNo(GetCellData(row, "Is Not on Prorata basis"));
                v["@residualvalue"] = Conversion.C.Dbl(GetCellData(row, "Residual Value"));
                v["@residualtype"] = GetCellData(row, "Residual Type");

                string query;
                // In Edit mode an existing cost row is updated with the mapped fields only. A book
                // without a cost row gets one inserted, in Edit mode too.
                if (edit && Conversion.C.Int(dtr.GetExecuteScalar("select count(*) from tbl_assetcost where assetdetail_fid=@assetdetail and book_fid=@book and company_fid=@company", v, out dtr.Err)) > 0)
                {
                    List<string> set = new List<string>();
                    if (!Unmapped(costcol)) set.Add("cost=@cost");
                    if (!Unmapped(accdepcol)) set.Add("accdep=@accdep");
                    if (!Unmapped(usedatecol)) set.Add("usedate=@usedate");
                    if (!Unmapped("Is Not on Prorata basis")) set.Add("isnotprorata=@isnotprorata");
                    if (!Unmapped("Residual Value")) set.Add("residualvalue=@residualvalue");
                    if (!Unmapped("Residual Type")) set.Add("residualtype=@residualtype");
                    // With every field unmapped there is nothing to set, so the query stays empty
                    // and is skipped.
                    query = set.Count == 0 ? "" : "update tbl_assetcost set " + string.Join(",", set.ToArray()) + " where assetdetail_fid=@assetdetail and book_fid=@book and company_fid=@company";
                }
                else
                {
                    query = "insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid,isnotprorata,residualvalue,residualtype) values (@assetdetail,@book,@cost,@accdep,@usedate,@company,@isnotprorata,@residualvalue,@residualtype)";
                }
                // Only a negative result counts as failure; an update touching 0 rows passes.
                if (query != "" && dtr.UpdateDB(query, v, out dtr.Err) < 0)
                {
                    return dtr.Err;
                }

                if (book != "Book1")
                {
                    string method = GetCellData(row, methodcol);
                    v["@method"] = method;
                    v["@deprate"] = Conversion.C.Dbl(GetCellData(row, ratecol));
                    // With no method named, the rate is marked as the default one and
                    // depmethod_fid is 0. A name not found for the company makes the subquery give
                    // NULL.
                    v["@defaultdeprate"] = method == "" ? 1 : 0;
                    string methodfid = method == "" ? "0" : "(select depmethod_fid from tbl_depmethodcompanywise where depmethodname = @method and company_fid = @company LIMIT 1)";
                    // One rates row per period, newest period first.
                    DataTable dtPeriods = GetPeriods(book);
                    for (int p = 0; p < dtPeriods.Rows.Count; p++)
                    {
                        v["@period"] = Conversion.C.Int(dtPeriods.Rows[p]["period_pid"]);
                        // In Edit mode existing rate rows are updated; a period that has none gets
                        // none.
                        if (edit)
                        {
                            List<string> set = new List<string>();
                            if (!Unmapped(methodcol)) { set.Add("defaultdeprate=@defaultdeprate"); set.Add("depmethod_fid=" + methodfid); }
                            if (!Unmapped(ratecol)) set.Add("deprate=@deprate");
                            query = set.Count == 0 ? "" : "update tbl_assetrates set " + string.Join(",", set.ToArray()) + " where assetdetail_fid=@assetdetail and book_fid=@book and period_fid=@period and company_fid=@company";
                        }
                        else
                        {
                            // New rates rows always start with defaultshift and defaultwriteoff at
                            // 1.
                            query = "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate,defaultshift, defaultwriteoff, company_fid) values (@assetdetail,@period,@book,@defaultdeprate," + methodfid + ",@deprate,1,1,@company)";
                        }
                        if (query != "" && dtr.UpdateDB(query, v, out dtr.Err) < 0)
                        {
                            return dtr.Err;
                        }
                    }
                }
            }
            return "";
        }

        private Hashtable Values(string name, object value)
        {
            // "@company" is always set first, so a name of "@company" replaces it with the given
            // value.
            Hashtable v = new Hashtable();
            v["@company"] = Conversion.C.Int(Users.CompanyId);
            v[name] = value;
            return v;
        }

        public DataTable GetPeriods(string bookid)
        {
            // Only periods of a book the company has in use are returned, newest periodfrom first.
            string sqlQuery = "select period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = @book and inuse=1  and tbl_periods.company_fid=@company and tbl_bookcompanywise.company_fid=@company  order by book_pid ,periodfrom desc";
            return dtr.ExecuteDataTable(sqlQuery, Values("@book", bookid), out dtr.Err) ?? new DataTable();
        }

        public DataTable GetBooks()
        {
            string sqlQuery = "select book_fid from tbl_bookcompanywise where company_fid = @company and inuse = 1";
            return dtr.ExecuteDataTable(sqlQuery, Values("@company", Conversion.C.Int(Users.CompanyId)), out dtr.Err) ?? new DataTable();
        }

        private DataTable GetAssetId(string code)
        {
            // The code must match exactly. When several rows hold the same code, LIMIT 1 without
            // ORDER BY returns any one of them. The row gives both asset_fid and assetdetail_pid.
            string sqlQuery = "select * from tbl_assetdetails where company_fid = @company and assetcode = @assetcode Limit 1";
            return dtr.ExecuteDataTable(sqlQuery, Values("@assetcode", code), out dtr.Err) ?? new DataTable();
        }

        /// <summary>
        /// A lookup of a name in a master table: "0" when the sheet left it empty.
        /// </summary>
        private string Lookup(Hashtable v, string param, string value, string sql)
        {
            // An empty name gives the id 0 rather than NULL. A name that is not found makes the
            // subquery give NULL.
            if (value == "")
            {
                return "0";
            }
            v[param] = value;
            return "(" + sql + ")";
        }

        /// <summary>
        /// The tbl_assets row: created in Add mode, updated in Edit mode. Returns its id.
        /// </summary>
        public int GenerateId(Hashtable row, out string err)
        {
            err = "";
            Hashtable v = new Hashtable();
            v["@company"] = Conversion.C.Int(Users.CompanyId);
            List<string> cols = new List<string>();
            List<string> vals = new List<string>();
            // Each entry holds the target column, the sheet field, the lookup query and its
            // parameter. The category lookup takes only categories, never sub categories.
            string[,] fields = {
                { "block_fid", "Block Name", "select block_pid from tbl_block where blockname = @block and company_fid = @company LIMIT 1", "@block" },
                { "assetcategory_fid", "Asset Category", "select assetcategory_pid from tbl_assetcategory where (assetcategory_ParentId is null or assetcategory_ParentId=0) and assetcategoryname = @category and company_fid = @company LIMIT 1", "@category" },
                { "location_fid", "Location Name", "select location_pid from tbl_location where locationname = @location and company_fid = @company LIMIT 1", "@location" },
                { "costcenter_fid", "Cost Center", "select costcenter_pid from tbl_costcenter where costcentername = @costcenter and company_fid = @company LIMIT 1", "@costcenter" },
                { "custodian_fid", "Custodian Name", "select custodian_pid from tbl_custodian where custodianname = @custodian and company_fid = @company LIMIT 1", "@custodian" },
                { "department_fid", "Department Name", "select department_pid from tbl_department where departmentname = @department and company_fid = @company LIMIT 1", "@department" } };
            for (int f = 0; f < fields.GetLength(0); f++)
            {
                if (!Unmapped(fields[f, 1]))
                {
                    cols.Add(fields[f, 0]);
                    vals.Add(Lookup(v, fields[f, 3], GetCellData(row, fields[f, 1]), fields[f, 2]));
                }
            }

            // In Edit mode the asset is found through its detail row's code. An unknown code
            // returns 0 and writes nothing.
            if (Users.Mode == "Edit")
            {
                DataTable dt = GetAssetId(GetCellData(row, "Asset Code"));
                int assetid = dt.Rows.Count > 0 ? Conversion.C.Int(dt.Rows[0]["asset_fid"]) : 0;
                v["@asset"] = assetid;
                if (assetid > 0 && cols.Count > 0)
                {
                    string set = "";
                    for (int c = 0; c < cols.Count; c++)
                    {
                        set = set + (set == "" ? "" : ",") + cols[c] + "=" + vals[c];
                    }
                    // Only mapped columns are set; with none mapped, the tbl_assets row is left as
                    // it is.
                    dtr.UpdateDB("update tbl_assets set " + set + " where asset_pid=@asset and company_fid=@company", v, out err);
                }
                return assetid;
            }
            // Outside Edit mode Unmapped is always false, so all six columns are present and the
            // column list never begins with a comma. last_insert_id() in the same command returns
            // the id of the row just inserted.
            string q = "insert into tbl_assets(" + string.Join(",", cols.ToArray()) + ",assetdescription,company_fid,newAsset) values (" + string.Join(",", vals.ToArray()) + ",'',@company,1); select last_insert_id();";
            object id = dtr.GetExecuteScalar(q, v, out err);
            return Conversion.C.Int(id);
        }

        /// <summary>
        /// The tbl_assetdetails row: created in Add mode, updated in Edit mode. Returns its id.
        /// </summary>
        public int GenerateDetailId(int assetfid, Hashtable row, out string err)
        {
            err = "";
            Hashtable v = new Hashtable();
            v["@company"] = Conversion.C.Int(Users.CompanyId);
            v["@asset"] = assetfid;
            List<string> cols = new List<string>();
            List<string> vals = new List<string>();

            // One field: its column, the sheet field that leaves it alone when unmapped in Edit
            // mode, and the value (a parameter, or an expression over parameters).
            Action<string, string, string, object> put = delegate (string col, string field, string expr, object value)
            {
                // A null value means expr is SQL text whose parameters are already in v. Otherwise
                // expr is the parameter name, and value is stored under it. In Edit mode an
                // unmapped field adds neither a column nor a parameter.
                if (Unmapped(field))
                {
                    return;
                }
                cols.Add(col);
                vals.Add(expr);
                if (value != null)
                {
                    v[expr] = value;
                }
            };

            string assettype = GetCellData(row, "Asset Type");
            // An empty asset type stores the literal 'head'; inward and ownership types likewise
            // default to 'acq' and 'own'.
            put("assettype_fid", "Asset Type", assettype == "" ? "'head'" : Lookup(v, "@assettype", assettype, "select assettype_pid from tbl_assettypes where assettypename = @assettype Limit 1"), null);
            string parentid = "null";
            // A parent is linked only for Dependent Component and Other Costs; for any other type
            // parentid is NULL.
            if (GetCellData(row, "Parent Asset Code") != "" && (assettype == "Dependent Component" || assettype == "Other Costs"))
            {
                v["@parentcode"] = GetCellData(row, "Parent Asset Code");
                // The extra derived table lets MySQL read tbl_assetdetails inside an insert into
                // that same table, which it refuses for a direct subquery.
                parentid = "(select assetdetail_pid from (select assetdetail_pid from tbl_assetdetails where assetcode = @parentcode and company_fid = @company Limit 1) as tbl1)";
            }
            put("parentid", "Parent Asset Code", parentid, null);
            string inward = GetCellData(row, "Inward Type");
            put("inwardtype_fid", "Inward Type", inward == "" ? "'acq'" : Lookup(v, "@inward", inward, "select inwardtype_pid from tbl_inwardtypes where inwardtypename = @inward Limit 1"), null);
            string owner = GetCellData(row, "Ownership Type");
            put("ownershiptype_fid", "Ownership Type", owner == "" ? "'own'" : Lookup(v, "@owner", owner, "select ownershiptype_pid from tbl_ownershiptype where ownershiptypename = @owner Limit 1"), null);
            string subcategory = GetCellData(row, "Sub Category Name");
            put("subcategory_fid", "Sub Category Name", Lookup(v, "@subcategory", subcategory, "select assetcategory_pid from tbl_assetcategory where assetcategoryname = @subcategory and company_fid = @company and ifnull(assetcategory_ParentId,0)<>0 LIMIT 1"), null);
            put("measurementunit_fid", "Unit", Lookup(v, "@unit", GetCellData(row, "Unit"), "select measurementunit_pid from tbl_measurementunit where measurementunitname = @unit and company_fid = @company Limit 1"), null);
            string group = GetCellData(row, "Asset Group");
            put("assetgroup_fid", "Asset Group", Lookup(v, "@group", group, "select assetgroup_pid from tbl_assetgroup where groupname = @group and company_fid = @company limit 1"), null);
            put("assetuser_fid", "User Name", Lookup(v, "@user", GetCellData(row, "User Name"), "select assetuser_pid from tbl_assetusers where assetusername = @user and company_fid = @company Limit 1"), null);
            put("manufacturer_fid", "Manufacturer Name", Lookup(v, "@manufacturer", GetCellData(row, "Manufacturer Name"), "select manufacturer_pid from tbl_manufacturer where manufacturername = @manufacturer and company_fid = @company Limit 1"), null);
            put("assetvendor_fid", "Vendor Name", Lookup(v, "@vendor", GetCellData(row, "Vendor Name"), "select assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname = @vendor and company_fid = @company limit 1"), null);

            put("leasedate", "Lease End Date", "@leasedate", DbDate(GetCellData(row, "Lease End Date")));
            put("overrideleasemethod", "Override Lease Method", "@overrideleasemethod", YesNo(GetCellData(row, "Override Lease Method")));
            put("CalculateDeprOnExpiry", "Dep For Useful Life", "@deprforusefullife", YesNo(GetCellData(row, "Dep For Useful Life")));
            put("useparentdate", "Consider Parent Assets Capitalisation Date For Dep", "@useparentdate", YesNo(GetCellData(row, "Consider Parent Assets Capitalisation Date For Dep")));
            put("quantitywisedepr", "Quantity Wise Depr", "@quantitywisedepr", YesNo(GetCellData(row, "Quantity Wise Depr")));
            put("assetdetaildescription", "Asset Description", "@description", GetCellData(row, "Asset Description"));
            put("purchasedate", "Purchase Date", "@purchasedate", DbDate(GetCellData(row, "Purchase Date")));
            put("manufacturingdate", "Manufacturing Date", "@manufacturingdate", DbDate(GetCellData(row, "Manufacturing Date")));

            // An empty expiry date runs the estimated life (or else the sub category's or the
            // category's useful life) from the use date, or the purchase date.
            double life = Conversion.C.Dbl(GetCellData(row, "Estimated Life"));
            // A given expiry date is kept as is; the life is then not used to derive one.
            object expiry = DbDate(GetCellData(row, "Expiry Date"));
            if (expiry == DBNull.Value)
            {
                string logicDate = GetCellData(row, "Use Date");
                if (logicDate == "")
                {
                    logicDate = GetCellData(row, "Purchase Date");
                }
                if (logicDate != "")
                {
                    // A sub category's life is tried before the category's. Names are matched in
                    // the preloaded tables, with quotes doubled for the Select filter.
                    DataRow[] found = new DataRow[0];
                    if (life == 0 && subcategory != "")
                    {
                        found = dtAssetSubCategory.Select("assetcategoryname='" + subcategory.Replace("'", "''") + "'");
                    }
                    if (life == 0 && found.Length == 0 && GetCellData(row, "Asset Category") != "")
                    {
                        found = dtAssetCategory.Select("assetcategoryname='" + GetCellData(row, "Asset Category").Replace("'", "''") + "'");
                    }
                    if (life == 0 && found.Length > 0)
                    {
                        life = Conversion.C.Int(found[0]["usefullife"]);
                    }
                    // A use date of 2020/04/01 with a life of 5 gives 2025/03/31. A fractional
                    // life counts whole years only, so 2.5 runs 2 years.
                    if (life != 0)
                    {
                        DateTime from = Conversion.C.Date(DataTier.yy_mm_dd(logicDate));
                        expiry = from.AddYears((int)life).AddDays(-1d).ToString("yyyy/MM/dd");
                    }
                }
            }
            // The stored life is the one used for the expiry, including a life taken from the
            // category.
            put("estimatedlifeinyears", "Estimated Life", "@life", life);
            put("estimatedlifeexpirydate", "Expiry Date", "@expiry", expiry);
            put("quantity", "Quantity", "@quantity", Conversion.C.Dbl(GetCellData(row, "Quantity")));
            put("assetcode1", "Physical No", "@assetcode1", GetCellData(row, "Physical No"));
            put("barcode", "Bar Code", "@barcode", GetCellData(row, "Bar Code"));
            put("forexloss", "Forex Loss", "@forexloss", Conversion.C.Dbl(GetCellData(row, "Forex Loss")));
            put("cenvat", "Cenvat", "@cenvat", Conversion.C.Dbl(GetCellData(row, "Cenvat")));
            put("serialno", "Serial Number", "@serialno", GetCellData(row, "Serial Number"));
            put("modelno", "Model Number", "@modelno", GetCellData(row, "Model Number"));
            put("chassisno", "Chasis Number", "@chassisno", GetCellData(row, "Chasis Number"));
            put("docno", "Document Number", "@docno", GetCellData(row, "Document Number"));
            put("docdate", "Document Date", "@docdate", DbDate(GetCellData(row, "Document Date")));
            string warranty = GetCellData(row, "Warranty Type").ToLower();
            // Short, long and medium store 1, 2 and 3; anything else stores 0.
            put("warrantytype", "Warranty Type", "@warrantytype", warranty == "short" ? "1" : warranty == "long" ? "2" : warranty == "medium" ? "3" : "0");
            put("color", "Color", "@color", GetCellData(row, "Color"));
            put("warrantyupto", "Warranty Upto", "@warrantyupto", DbDate(GetCellData(row, "Warranty Upto")));
            put("shape", "Shape", "@shape", GetCellData(row, "Shape"));
            put("size", "Size", "@size", GetCellData(row, "Size"));
            put("madeof", "Made of", "@madeof", GetCellData(row, "Made of"));
            put("brandname", "Brand Name", "@brandname", GetCellData(row, "Brand Name"));
            put("assetremarks", "Remarks", "@remarks", GetCellData(row, "Remarks"));

            string assetcode = GetCellData(row, "Asset Code");
            if (Users.Mode == "Edit")
            {
                DataTable dt = GetAssetId(assetcode);
                int assetdetailsid = dt.Rows.Count > 0 ? Conversion.C.Int(dt.Rows[0]["assetdetail_pid"]) : 0;
                v["@assetdetail"] = assetdetailsid;
                // set always starts with asset_fid, so it is never empty, even with every field
                // unmapped.
                string set = "asset_fid=@asset";
                for (int c = 0; c < cols.Count; c++)
                {
                    set = set + "," + cols[c] + "=" + vals[c];
                }
                if (assetdetailsid > 0)
                {
                    dtr.UpdateDB("update tbl_assetdetails set " + set + " where assetdetail_pid=@assetdetail and company_fid=@company", v, out err);
                }
                // Returns 0 when the code matches no detail row or the update failed, and
                // InsertData then reports the row.
                return err == "" ? assetdetailsid : 0;
            }

            string assetcodenodate = assetcode;
            // An empty code is generated, with its purchase date tokens filled first and then its
            // use date tokens. assetcodenodate has every date token removed, as GetAssetCode
            // strips them from the prefix and suffix before asking for the last number.
            if (assetcode == "")
            {
                FieldNames.AssetDetails assetdetails = new FieldNames.AssetDetails();
                assetdetails.Asset_Fid = assetfid;
                assetdetails.SubcategoryName = subcategory;
                assetdetails.AssetGroupName = group;
                string tempAssetCode = GetAssetCode(assetdetails);
                assetcode = ReplaceUseDates(ReplacePurchaseDates(tempAssetCode, GetCellData(row, "Purchase Date")), GetCellData(row, "Use Date"));
                assetcodenodate = ReplaceDates(tempAssetCode, "");
            }
            v["@assetcode"] = assetcode;
            v["@assetcodenodate"] = assetcodenodate;
            string q = "insert into tbl_assetdetails(asset_fid,assetcode,assetcodenodate,acbrief,company_fid," + string.Join(",", cols.ToArray())
                + ") values (@asset,@assetcode,@assetcodenodate,'',@company," + string.Join(",", vals.ToArray()) + "); select last_insert_id();";
            return Conversion.C.Int(dtr.GetExecuteScalar(q, v, out err));
        }

        /// <summary>
        /// The next code from the company's (or the category's) prefix, width and suffix.
        /// </summary>
        public string GetAssetCode(FieldNames.AssetDetails assetdetails)
        {
            FamsData f = (FamsData)Fams_Control_Panel.GetInstance.GetClass("AssetCode", dgData, pb, lbl_pb, dgMapFields);
            Hashtable h = new Hashtable();
            h["Type"] = "AssetCode";
            h["Class"] = assetdetails;
            DataTable dtCo = f.SelectData(h);
            // With no code settings found, the code is "".
            if (dtCo == null || dtCo.Rows.Count == 0)
            {
                return "";
            }
            int width = Conversion.C.Int(Conversion.C.Str(dtCo.Rows[0]["width"]));
            string prefix = Conversion.C.Str(dtCo.Rows[0]["prefillwithzero"]);
            string prefixm = ReplaceParams("prefixmain", dtCo);
            string suffixm = ReplaceParams("suffixmain", dtCo);
            int startnumberwith = Conversion.C.Int(dtCo.Rows[0]["startnumberwith"]);
            int categorynumber = Conversion.C.Int(dtCo.Rows[0]["categorynumber"]);
            // The category id is passed only when categorynumber is above 0; otherwise 0 is
            // passed.
            string o = "MainCode|" + prefix + "|" + ReplaceDates(prefixm, "") + "|" + ReplaceDates(suffixm, "") + "|" + (categorynumber > 0 ? Conversion.C.Int(dtCo.Rows[0]["assetcategory_pid"]) : 0);
            DataTable dtMn = f.SelectData(o);
            int code = dtMn != null && dtMn.Rows.Count > 0 ? Conversion.C.Int(dtMn.Rows[0]["code"]) : 0;
            string MngenCode = Convert.ToString(code + 1);
            // startnumberwith sets a floor: with a start of 100 and a last number of 41, the next
            // number is 100.
            if (startnumberwith > (code + 1))
            {
                MngenCode = Conversion.C.Str(startnumberwith);
            }
            // prefillwithzero is prepended until the width is reached, so "0" with width 5 turns
            // 42 into "00042". An empty prefillwithzero leaves the number unpadded.
            if (prefix != "")
            {
                while (MngenCode.Length < width)
                {
                    MngenCode = prefix + MngenCode;
                }
            }
            return prefixm + MngenCode + suffixm;
        }

        public string ReplaceParams(string column, DataTable dtCode)
        {
            // Only the first row is used, and each [..._CODE] token takes that row's column of the
            // same name.
            DataRow dr = dtCode.Rows[0];
            return Conversion.C.Str(dr[column])
                .Replace("[BLOCK_CODE]", Conversion.C.Str(dr["BLOCK_CODE"]))
                .Replace("[CATEGORY_CODE]", Conversion.C.Str(dr["CATEGORY_CODE"]))
                .Replace("[LOCATION_CODE]", Conversion.C.Str(dr["LOCATION_CODE"]))
                .Replace("[COSTCENTER_CODE]", Conversion.C.Str(dr["COSTCENTER_CODE"]))
                .Replace("[CUSTODIAN_CODE]", Conversion.C.Str(dr["CUSTODIAN_CODE"]))
                .Replace("[DEPARTMENT_CODE]", Conversion.C.Str(dr["DEPARTMENT_CODE"]))
                .Replace("[SUBCATEGORY_CODE]", Conversion.C.Str(dr["SUBCATEGORY_CODE"]))
                .Replace("[GROUP_CODE]", Conversion.C.Str(dr["GROUP_CODE"]));
        }

        private static readonly string[] PurchaseTokens = { "[PURCHASEDATE_ddmmyyyy]", "[PURCHASEDATE_DAY]", "[PURCHASEDATE_ddMMMyyyy]", "[PURCHASEDATE_MONTH]", "[PURCHASEDATE_MONTHNAME]", "[PURCHASEDATE_YEAR]", "[PURCHASEDATE_YEAR2DIGIT]", "[PURCHASE_FY_YYYY]", "[PURCHASE_FY_YY]" };
        private static readonly string[] UseTokens = { "[USEDATE_ddmmyyyy]", "[USEDATE_DAY]", "[USEDATE_ddMMMyyyy]", "[USEDATE_MONTH]", "[USEDATE_MONTHNAME]", "[USEDATE_YEAR]", "[USEDATE_YEAR2DIGIT]" };

        public string ReplaceDates(string code, string date)
        {
            // Every date token becomes date; called with "" to remove them all.
            foreach (string t in PurchaseTokens) code = code.Replace(t, date);
            foreach (string t in UseTokens) code = code.Replace(t, date);
            return code;
        }

        public string ReplacePurchaseDates(string code, string date)
        {
            // "" removes the purchase tokens, while "?" leaves "?" in their place.
            if (date == "" || date == "?")
            {
                foreach (string t in PurchaseTokens) code = code.Replace(t, date);
                return code;
            }
            DateTime dtDate = Conversion.C.Date(DataTier.yy_mm_dd(date));
            // Financial years start in April. A purchase on 15 Feb 2021 gives "2020-2021" and
            // "20-21"; one on 15 Apr 2021 gives "2021-2022".
            int fromYear = dtDate.Month < 4 ? dtDate.Year - 1 : dtDate.Year;
            int toYear = fromYear + 1;
            return code
                .Replace("[PURCHASEDATE_ddmmyyyy]", dtDate.ToString("ddMMyyyy"))
                .Replace("[PURCHASEDATE_ddMMMyyyy]", dtDate.ToString("ddMMMyyyy"))
                .Replace("[PURCHASEDATE_DAY]", dtDate.Day.ToString().PadLeft(2, '0'))
                .Replace("[PURCHASEDATE_MONTH]", dtDate.Month.ToString().PadLeft(2, '0'))
                .Replace("[PURCHASEDATE_MONTHNAME]", dtDate.ToString("MMM"))
                .Replace("[PURCHASEDATE_YEAR]", dtDate.Year.ToString())
                .Replace("[PURCHASEDATE_YEAR2DIGIT]", dtDate.ToString("yy"))
                .Replace("[PURCHASE_FY_YYYY]", fromYear + "-" + toYear)
                .Replace("[PURCHASE_FY_YY]", Conversion.C.Str(fromYear).Substring(2) + "-" + Conversion.C.Str(toYear).Substring(2));
        }

        /// <summary>
        /// Without a use date its tokens become $UD1$..$UD7$, which the WIP import fills in later.
        /// </summary>
        public string ReplaceUseDates(string code, string date)
        {
            // "?" is handled like an empty date. [USEDATE_ddmmyyyy] becomes $UD1$ and
            // [USEDATE_YEAR2DIGIT] becomes $UD7$, following UseTokens order, so that order must
            // not change.
            if (date == "" || date == "?")
            {
                for (int i = 0; i < UseTokens.Length; i++) code = code.Replace(UseTokens[i], "$UD" + (i + 1) + "$");
                return code;
            }
            DateTime dtDate = Conversion.C.Date(DataTier.yy_mm_dd(date));
            return code
                .Replace("[USEDATE_ddmmyyyy]", dtDate.ToString("ddMMyyyy"))
                .Replace("[USEDATE_ddMMMyyyy]", dtDate.ToString("ddMMMyyyy"))
                .Replace("[USEDATE_DAY]", dtDate.Day.ToString().PadLeft(2, '0'))
                .Replace("[USEDATE_MONTH]", dtDate.Month.ToString().PadLeft(2, '0'))
                .Replace("[USEDATE_MONTHNAME]", dtDate.ToString("MMM"))
                .Replace("[USEDATE_YEAR]", dtDate.Year.ToString())
                .Replace("[USEDATE_YEAR2DIGIT]", dtDate.ToString("yy"));
        }
    }
}
