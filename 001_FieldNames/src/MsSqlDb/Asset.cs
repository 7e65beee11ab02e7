/*
 * Imports asset rows from a DataGridView into SQL Server tables by building SQL text from each
 * row's cells and sending it through MSDataTier. For each row not shaded Wheat, InsertData gets a
 * parent asset id from GenerateId, or reuses the previous one when neighbouring rows share a
 * nonzero group number. It then gets a detail id and description from GenerateDetailId, and writes
 * cost and rate rows for each in-use book through EnterCostRate. A row is painted Red when any
 * step yields a zero id or a failed update. Error text is appended to the shared StringBuilder sb,
 * which InsertData creates before the other methods run, and is handed back through its out
 * parameter.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using DAL;
using System.Windows.Forms;
using System.Drawing;

namespace MsSqlDb
{
    public class Asset : FamsData
    {
        /// <summary>
        /// Shared data-access object for every query in this class; its Err field receives the
        /// error text of the latest call, and GenerateId, GenerateDetailId and EnterCostRate read
        /// it right after their calls.
        /// </summary>
        MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Book ids in use for the current company, loaded once in the constructor; EnterCostRate
        /// writes one cost row for each entry.
        /// </summary>
        private DataTable dtBook;
        /// <summary>
        /// Error log for one import run; InsertData replaces it on each call, and the other methods
        /// that append to it rely on InsertData having created it first.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// Grid holding the import rows; cells are read by column header name, so the headers used
        /// below must exist exactly as written.
        /// </summary>
        private DataGridView dgData;
        /// <summary>
        /// Group numbers of the row above and of the current row, compared to decide whether rows
        /// share one parent asset.
        /// </summary>
        private int prev;
        private int pres;
        /// <summary>
        /// Parent asset id generated most recently, reused by following rows of the same group.
        /// </summary>
        private int previd;
        /// <summary>
        /// Group number that previd was generated for, so an id is reused only inside the group
        /// that produced it.
        /// </summary>
        private int previdgroup;

        /// <summary>
        /// The grid is kept by reference, so recolouring rows later changes the grid on screen;
        /// books are read here, at construction time, not when InsertData runs.
        /// </summary>
        public Asset(DataGridView dg)
        {
            dgData = dg;
            dtBook = GetBooks();
        }

        /// <summary>
        /// Writes a fixed header into sb, then walks the grid rows in order; results are reported
        /// by row colour and by the log text returned in s.
        /// </summary>
        public override int InsertData(object o, out string s)
        {
            s = "";
            sb = new StringBuilder();
            sb.AppendLine("Error Details when importing Assets :");
            sb.AppendLine("====================================================================");
            sb.AppendLine("");
            sb.AppendLine("Connected to server : " + Users.ServerName);
            sb.AppendLine("Database type : " + Users.DBType);
            sb.AppendLine("Database name : " + Users.DBName);
            sb.AppendLine("Importing data for company : " + Users.CompanyName);
            sb.AppendLine("Occurred at : " + System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"));
            sb.AppendLine("");
            sb.AppendLine("Error details :");
            sb.AppendLine("====================================================================");
            sb.AppendLine("");
            int k = 0;
            int i;
            string assetdetailsdesc;
            FieldNames.Assets a;
            FieldNames.AssetDetails ad;
            string[] AssetId;
            int j;
            bool Success;

            // Rows must be processed top to bottom, because grouping compares each row with the
            // one directly above it.
            for (i = 0; i < dgData.RowCount; i++)
            {
                assetdetailsdesc = "";
                // Wheat-shaded rows are skipped entirely: nothing is inserted for them and their
                // colour is left as it is.
                if (dgData.Rows[i].Cells[1].Style.BackColor != Color.Wheat)
                {
                    a = new FieldNames.Assets();
                    ad = new FieldNames.AssetDetails();
                    FieldNames.AssetCost ac = new FieldNames.AssetCost();
                    FieldNames.AssetRates ar = new FieldNames.AssetRates();
                    pres = Conversion.C.Int(dgData.Rows[i].Cells["group no"].Value);
                    if (i > 0)
                    {
                        prev = Conversion.C.Int(dgData.Rows[i - 1].Cells["group no"].Value);
                        // Example: group numbers 5,5,5 on rows 0 to 2; row 0 generates id 40 and
                        // records group 5, and rows 1 and 2 match both the row above and
                        // previdgroup, so all three share asset 40 with one detail row each. Group
                        // 0 never shares. If the head of a group gets id 0, that 0 is carried to
                        // the rest of its group, so those rows are painted Red as well.
                        if ((pres == prev) && (pres != 0) && (pres == previdgroup))
                        {
                            a.Asset_Pid = previd;
                        }
                        else
                        {
                            a.Asset_Pid = GenerateId(i);
                            previd = a.Asset_Pid;
                            previdgroup = pres;
                        }
                    }
                    else
                    {
                        // The first row has no row above, so it always creates a new parent asset.
                        a.Asset_Pid = GenerateId(i);
                        previd = a.Asset_Pid;
                        previdgroup = pres;
                    }

                    // An id of 0 means the asset insert gave back no parsable id; the row is
                    // painted Red and its detail and cost steps are skipped.
                    if (a.Asset_Pid > 0)
                    {
                        // GenerateDetailId returns "id|description"; if the description itself
                        // contains '|', only the text before that bar reaches assetdetailsdesc.
                        AssetId = GenerateDetailId(a.Asset_Pid, i).Split(new Char[] { '|' });
                        ad.Asset_Fid = Conversion.C.Int(AssetId[0]);
                        assetdetailsdesc = AssetId[1];
                    }
                    else
                    {
                        for (j = 0; j < dgData.Columns.Count; j++)
                        {
                            dgData.Rows[i].Cells[j].Style.BackColor = Color.Red;
                        }

                        continue;
                    }
                    // A zero detail id paints the row Red without attempting cost or rate rows.
                    if (ad.Asset_Fid > 0)
                    {
                        Success = false;
                        // When cost/rate writing fails, the row turns Red, but this method does
                        // not remove the asset and detail rows already inserted for it.
                        Success = EnterCostRate(ad.Asset_Fid, i, assetdetailsdesc);
                        if (Success == false)
                        {
                            for (j = 0; j < dgData.Columns.Count; j++)
                            {
                                dgData.Rows[i].Cells[j].Style.BackColor = Color.Red;
                            }
                        }

                    }
                    else
                    {
                        for (j = 0; j < dgData.Columns.Count; j++)
                        {
                            dgData.Rows[i].Cells[j].Style.BackColor = Color.Red;
                        }
                    }
                }
            }
            // The log is returned even when no error was appended, so s always holds at least the
            // header.
            s = sb.ToString();
            return k;
        }

        /// <summary>
        /// Builds one batch of semicolon-joined inserts for grid row j, with a cost row for each
        /// book in dtBook and, for books other than Book1, a rate row for each period of that book.
        /// It sends the batch in a single UpdateDB call and returns true only when that call
        /// reports a positive count; otherwise it logs the failure with assetdetailsdesc.
        /// </summary>
        public bool EnterCostRate(int assetdetailsfid, int j, string assetdetailsdesc)
        {
            string str = "";
            FieldNames.AssetCost[] AssetCostDetails = new FieldNames.AssetCost[dtBook.Rows.Count];
            for (int i = 0; i < dtBook.Rows.Count; i++)
            {
                object dep = dtBook.Rows[i][0];
                string usedate = "";
                AssetCostDetails[i] = new FieldNames.AssetCost();
                AssetCostDetails[i].Book_Fid = Conversion.C.Str(dtBook.Rows[i][0]);
                // An empty Use Date becomes the unquoted SQL null; any other value is converted by
                // yymmdd and quoted, with embedded quotes doubled.
                if (Conversion.C.IsEmpty(dgData.Rows[j].Cells["Use Date"].Value) == true)
                {
                    usedate = "null";
                }
                else
                {
                    usedate = "'" + MSDataTier.yymmdd(Conversion.C.Str(dgData.Rows[j].Cells["Use Date"].Value)).Replace("'", "''") + "'";
                }
                // The same accumulated depreciation and cost, the cost taken from the Cenvat
                // Exclude column, are written for every book.
                AssetCostDetails[i].AccDep = Conversion.C.Dbl(dgData.Rows[j].Cells["Accr Dep for opening Peiod"].Value);
                AssetCostDetails[i].Cost = Conversion.C.Dbl(dgData.Rows[j].Cells["Cenvat Exclude"].Value);

                // The "select top 1 ... from tbl_books" form inserts exactly one row of literal
                // values when tbl_books has any row, and none when it is empty. Doubles are
                // concatenated with their default ToString, which follows the current culture.
                str = str + "insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid)  " +
                     "(select top 1 " + assetdetailsfid + ",'" + AssetCostDetails[i].Book_Fid + "'," + AssetCostDetails[i].Cost + "," +
                            AssetCostDetails[i].AccDep + "," + usedate + "," + Users.CompanyId + " from tbl_books);";


                // Book1 receives only a cost row; rate rows are produced for the other books.
                if (AssetCostDetails[i].Book_Fid != "Book1")
                {

                    // Periods are queried again for each book on every grid row.
                    DataTable dtPeriods = GetPeriods(AssetCostDetails[i].Book_Fid);
                    FieldNames.AssetRates[] AssetRatesDetails = new FieldNames.AssetRates[dtPeriods.Rows.Count];

                    for (int x = 0; x < dtPeriods.Rows.Count; x++)
                    {
                        AssetRatesDetails[x] = new FieldNames.AssetRates();
                        AssetRatesDetails[x].Book_Fid = Conversion.C.Str(AssetCostDetails[i].Book_Fid);
                        AssetRatesDetails[x].Period_Fid = Conversion.C.Int(dtPeriods.Rows[x][0]);
                        string deprateindex = "";
                        // The rate column name appends the book id directly, e.g. "Override
                        // Company Depreciation Rate Book2", while the method columns below spell
                        // it with a space, "Book 2".
                        double rate = Conversion.C.Dbl(dgData.Rows[j].Cells["Override Company Depreciation Rate " + AssetCostDetails[i].Book_Fid].Value);

                        // A book id other than Book2, Book3 or Book4 leaves deprateindex empty.
                        if (AssetCostDetails[i].Book_Fid == "Book2")
                        {
                            deprateindex = Conversion.C.Str(((DataGridViewComboBoxCell)
                                (dgData.Rows[j].Cells["Override Company Depreciation Method Book 2"])).Value);
                        }
                        else if (AssetCostDetails[i].Book_Fid == "Book3")
                        {
                            deprateindex = Conversion.C.Str(((DataGridViewComboBoxCell)
                                (dgData.Rows[j].Cells["Override Company Depreciation Method Book 3"])).Value);
                        }
                        else if (AssetCostDetails[i].Book_Fid == "Book4")
                        {
                            deprateindex = Conversion.C.Str(((DataGridViewComboBoxCell)
                                (dgData.Rows[j].Cells["Override Company Depreciation Method Book 4"])).Value);
                        }

                        // Override values are used only when a method is chosen and the rate is
                        // nonzero; otherwise the row is flagged default with method "0" and rate
                        // 0. Traced: method chosen with rate 0 gives the default branch, while an
                        // empty deprateindex with rate 10 passes the test and stores method ''
                        // with rate 10.
                        if (deprateindex != "Please Select" && rate != 0)
                        {
                            AssetRatesDetails[x].DepMethod_Fid = deprateindex;
                            AssetRatesDetails[x].DepRate = rate;
                            AssetRatesDetails[x].DefaultDepRate = 0;
                        }
                        else
                        {
                            AssetRatesDetails[x].DepMethod_Fid = "0";
                            AssetRatesDetails[x].DepRate = 0;
                            AssetRatesDetails[x].DefaultDepRate = 1;
                        }

                        // defaultshift and defaultwriteoff are always written as 1.
                        str = str + "insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, " +
                            "depmethod_fid, deprate,defaultshift, defaultwriteoff,company_fid)  " +
                            "(select top 1 " + assetdetailsfid + "," + AssetRatesDetails[x].Period_Fid + ",'" +
                            AssetRatesDetails[x].Book_Fid + "'," + AssetRatesDetails[x].DefaultDepRate + "," +
                            "'" + AssetRatesDetails[x].DepMethod_Fid + "'," + AssetRatesDetails[x].DepRate + ",1,1," + Users.CompanyId + " from tbl_books);";
                    }

                }
            }

            // Drops the trailing semicolon; the length check keeps Substring from running on an
            // empty batch when dtBook has no rows.
            if (str.Length > 1)
            {
                str = str.Substring(0, str.Length - 1);
            }

            int retval;
            // Any return that is not positive counts as failure, and the text left in dtr.Err is
            // written to the log.
            retval = dtr.UpdateDB(str, out dtr.Err);
            if (retval > 0)
            {
                return true;
            }
            else
            {
                sb.AppendLine("          - Inserting data for asset component(asset details description : " + assetdetailsdesc + ") in Cost/Rate.");
                sb.AppendLine("             Error details : " + dtr.Err);
                return false;
            }
        }

        /// <summary>
        /// Returns period ids for one book, restricted to books in use for the current company and
        /// ordered by book and then newest periodfrom first; EnterCostRate writes one rate row for
        /// each result.
        /// </summary>
        public DataTable GetPeriods(string bookid)
        {
            string query = "select period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where " +
                           " book_pid=tbl_bookcompanywise.book_fid and " +
                           " book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + bookid + "' and inuse=1 " +
                           " and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + "  order by book_pid ,periodfrom desc";

            return dtr.ExecuteDataTable(query, out dtr.Err);
        }

        /// <summary>
        /// Lists the book ids in use for the current company; the constructor calls it once to fill
        /// dtBook.
        /// </summary>
        public DataTable GetBooks()
        {
            string query = "select book_fid from tbl_bookcompanywise where company_fid =" + Users.CompanyId + " and inuse = 1";
            return dtr.ExecuteDataTable(query, out dtr.Err);
        }

        /// <summary>
        /// Inserts one tbl_assets row for grid row j and returns its new id, or 0 when no integer
        /// id comes back. Six combo columns become either literal 0 for "Please Select" or a
        /// subquery that looks the name up within the current company. The row is sent through the
        /// stored procedure sp_output, with the insert text as s_query and the id read back from
        /// s_id.
        /// </summary>
        public int GenerateId(int j)
        {
            FieldNames.Assets a = new FieldNames.Assets();
            string tblfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Block Name"])).Value);
            // A name with no match in that company makes the scalar subquery return NULL, which
            // differs from the 0 stored for "Please Select".
            if (tblfid == "Please Select")
            {
                tblfid = "0";
            }
            else
            {
                tblfid = "(select top 1 block_pid from tbl_block where blockname = '" + tblfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            string assetcatfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Asset Category"])).Value);
            if (assetcatfid == "Please Select")
            {
                assetcatfid = "0";
            }
            else
            {
                assetcatfid = "(select top 1 assetcategory_pid from tbl_assetcategory where assetcategoryname = '" + assetcatfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            string locationfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Location Name"])).Value);
            if (locationfid == "Please Select")
            {
                locationfid = "0";
            }
            else
            {
                locationfid = "(select top 1 location_pid from tbl_location where locationname = '" + locationfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            string costfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Cost Center"])).Value);
            if (costfid == "Please Select")
            {
                costfid = "0";
            }
            else
            {
                costfid = "(select top 1 costcenter_pid from tbl_costcenter where costcentername = '" + costfid.Replace("'", "''") + "' and  company_fid = "+Users.CompanyId+")";
            }

            string custfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Custodian Name"])).Value);
            if (custfid == "Please Select")
            {
                custfid = "0";
            }
            else
            {
                custfid = "(select top 1 custodian_pid from tbl_custodian where custodianname ='" + custfid.Replace("'", "''") + "' and  company_fid = "+Users.CompanyId+")";
            }

            string deptfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Department Name"])).Value);
            if (deptfid == "Please Select")
            {
                deptfid = "0";
            }
            else
            {
                deptfid = "(select top 1 department_pid from tbl_department where departmentname= '" + deptfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            a.AssetDescription = Conversion.C.Str(dgData.Rows[j].Cells["Description"].Value);        

            // newAsset is always set to 1; company id is written here as a quoted value, while the
            // other inserts in this class pass it unquoted.
            string queryq = "insert into tbl_assets(block_fid,assetcategory_fid,location_fid,costcenter_fid,custodian_fid,department_fid,assetdescription,company_fid,newAsset)  " +
                           "(select top 1 " + tblfid + "," + assetcatfid + "," + locationfid + "," + costfid + "," + custfid + "," + deptfid + "," +
                           "'" + a.AssetDescription + "','" + Users.CompanyId + "',1 from tbl_books)";
                         

            System.Collections.Hashtable inPara, outPara;
            inPara = new System.Collections.Hashtable();
            inPara["s_query"] = queryq;
            outPara = new System.Collections.Hashtable();
            outPara["s_id"] = "";
            outPara = dtr.output(inPara, outPara, "sp_output", out dtr.Err);

            // Errors are logged but s_id is still read; when it is not an integer, TryParse leaves
            // id at 0, which InsertData treats as failure.
            if (dtr.Err.Length > 0)
            {
                sb.AppendLine("- Creating asset (asset description : " + a.AssetDescription + ").");
                sb.AppendLine("     Error details : " + dtr.Err);
            }
            
            string newId = outPara["s_id"].ToString();
            int id = 0;
            int.TryParse(newId, out id);
            return id;
        }
        /// <summary>
        /// Inserts one tbl_assetdetails row for grid row j under parent assetfid and returns
        /// "id|description", with id 0 when no integer id came back. Lookups become subqueries by
        /// name. Type, inward and ownership lookups are not filtered by company, and for "Please
        /// Select" they use the quoted codes 'head', 'acq' and 'own' instead of 0.
        /// </summary>
        public string GenerateDetailId(int assetfid, int j)
        {
            FieldNames.AssetDetails ad = new FieldNames.AssetDetails();
            ad.Asset_Fid = assetfid;
            string typefid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Asset Type"])).Value);
            if (typefid == "Please Select")
            {
                typefid = "'head'";
            }
            else
            {
                typefid = "(select top 1 assettype_pid from tbl_assettypes where assettypename = '" + typefid.Replace("'", "''") + "')";
            }

            string inwardfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Inward Type"])).Value);
            if (inwardfid == "Please Select")
            {
                inwardfid = "'acq'";
            }
            else
            {
                inwardfid = "(select top 1 inwardtype_pid from tbl_inwardtypes where inwardtypename ='" + inwardfid.Replace("'", "''") + "')";
            }

            string ownfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Ownership Type"])).Value);
            if (ownfid == "Please Select")
            {
                ownfid = "'own'";
            }
            else
            {
                ownfid = "(select top 1 ownershiptype_pid from tbl_ownershiptype where ownershiptypename = '" + ownfid.Replace("'", "''") + "')";
            }

            ad.AssetDescription = Conversion.C.Str(dgData.Rows[j].Cells["Asset Description"].Value);
            // Purchase Date has no null branch; even an empty value goes through yymmdd and is
            // quoted.
            string purdate = "'" + MSDataTier.yymmdd(Conversion.C.Str(dgData.Rows[j].Cells["Purchase Date"].Value)).Replace("'", "''") + "'";
            ad.EstimatedLifeInYears = Conversion.C.Dbl(dgData.Rows[j].Cells["Estimated Life"].Value);

            string expdate = "";
            // Expiry, Document and Warranty Upto dates all follow one rule: empty gives the
            // unquoted null, otherwise the date is converted by yymmdd and quoted.
            if (Conversion.C.IsEmpty(dgData.Rows[j].Cells["Expiry Date"].Value) == true)
            {
                expdate = "null";
            }
            else
            {
                expdate = "'" + MSDataTier.yymmdd(Conversion.C.Str(dgData.Rows[j].Cells["Expiry Date"].Value)).Replace("'", "''") + "'";
            }
            ad.EstimatedLifeExpiryDate = expdate;
            ad.Qunatity = Conversion.C.Dbl(dgData.Rows[j].Cells["Quantity"].Value);
            ad.AssetCode1 = Conversion.C.Str(dgData.Rows[j].Cells["Physical No"].Value);
            ad.Barcode = Conversion.C.Str(dgData.Rows[j].Cells["Bar Code"].Value);
            ad.ForexLoss = Conversion.C.Dbl(dgData.Rows[j].Cells["Forex Loss"].Value);
            ad.CenVat = Conversion.C.Dbl(dgData.Rows[j].Cells["Cenvat"].Value);

            string measfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Unit"])).Value);
            if (measfid == "Please Select")
            {
                measfid = "0";
            }
            else
            {
                measfid = "(select top 1 measurementunit_pid from tbl_measurementunit where measurementunitname = '" + measfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            string userfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["User Name"])).Value);
            if (userfid == "Please Select")
            {
                userfid = "0";
            }
            else
            {
                userfid = "(select top 1 assetuser_pid from tbl_assetusers where assetusername ='" + userfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            string groupfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Asset Group"])).Value);
            if (groupfid == "Please Select")
            {
                groupfid = "0";
            }
            else
            {
                groupfid = "(select top 1 assetgroup_pid from tbl_assetgroup where groupname = '" + groupfid.Replace("'", "''") + "' and  company_fid = "+Users.CompanyId+")";
            }

            string vendorfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Vendor Name"])).Value);
            if (vendorfid == "Please Select")
            {
                vendorfid = "0";
            }
            else
            {
                vendorfid = "(select top 1 assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname = '" + vendorfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            string manufacturerfid = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Manufacturer Name"])).Value);
            if (manufacturerfid == "Please Select")
            {
                manufacturerfid = "0";
            }
            else
            {
                manufacturerfid = "(select top 1 manufacturer_pid from tbl_manufacturer where manufacturername = '" + manufacturerfid.Replace("'", "''") + "' and company_fid = "+Users.CompanyId+")";
            }

            ad.SerialNo = Conversion.C.Str(dgData.Rows[j].Cells["Serial Number"].Value);
            ad.ModelNo = Conversion.C.Str(dgData.Rows[j].Cells["Model Number"].Value);
            ad.ChassisNo = Conversion.C.Str(dgData.Rows[j].Cells["Chasis Number"].Value);
            ad.DocNo = Conversion.C.Str(dgData.Rows[j].Cells["Document Number"].Value);

            string doc = "";
            if (Conversion.C.IsEmpty(dgData.Rows[j].Cells["Document Date"].Value) == true)
            {
                doc = "null";
            }
            else
            {
                doc = "'" + MSDataTier.yymmdd(Conversion.C.Str(dgData.Rows[j].Cells["Document Date"].Value)).Replace("'", "''") + "'";
            }
            ad.DocDate = doc;
            // Maps warranty text case-insensitively: short to 1, long to 2, medium to 3, please
            // select to 0. Any other text leaves ad.WarrantyType unset by this method.
            string warr = Conversion.C.Str(((DataGridViewComboBoxCell)(dgData.Rows[j].Cells["Warranty Type"])).Value);
            if (warr.ToLower() == "short")
            {
                ad.WarrantyType = "1";
            }
            else if (warr.ToLower() == "long")
            {
                ad.WarrantyType = "2";
            }
            else if (warr.ToLower() == "medium")
            {
                ad.WarrantyType = "3";
            }
            else if (warr.ToLower() == "please select")
            {
                ad.WarrantyType = "0";
            }

            ad.Color = Conversion.C.Str(dgData.Rows[j].Cells["Color"].Value);

            string warrupto = "";
            if (Conversion.C.IsEmpty(dgData.Rows[j].Cells["Warranty Upto"].Value) == true)
            {
                warrupto = "null";
            }
            else
            {
                warrupto = "'" + MSDataTier.yymmdd(Conversion.C.Str(dgData.Rows[j].Cells["Warranty Upto"].Value)).Replace("'", "''") + "'";
            }
            ad.WarrantyUpto = warrupto;
            ad.Shape = Conversion.C.Str(dgData.Rows[j].Cells["Shape"].Value);
            ad.Size = Conversion.C.Str(dgData.Rows[j].Cells["Size"].Value);
            ad.MadeOf = Conversion.C.Str(dgData.Rows[j].Cells["Made of"].Value);
            ad.BrandName = Conversion.C.Str(dgData.Rows[j].Cells["Brand Name"].Value);
            ad.AssetRemarks = Conversion.C.Str(dgData.Rows[j].Cells["Remarks"].Value);

            string asscde = Conversion.C.Str(dgData.Rows[j].Cells["Asset Code"].Value);
            // An empty Asset Code is generated from the company's code format. GetAssetCode
            // returns "prefix|number|suffix", so prefix FA and number 0042 with no suffix give
            // acbrief "FA|0042|" and assetcode "FA0042". A code typed in the grid is used as is,
            // with an empty acbrief.
            if (asscde == "")
            {
                ad.AcBrief = GetAssetCode(assetfid);
                ad.AssetCode = ad.AcBrief.Replace("|", "");
                ad.AcBrief = ad.AcBrief;
            }
            else
            {
                ad.AcBrief = "";
                ad.AssetCode = asscde;
            }

            string queryq = "insert into tbl_assetdetails(asset_fid, assettype_fid, inwardtype_fid, ownershiptype_fid," +
                            "assetdetaildescription, purchasedate, estimatedlifeinyears, estimatedlifeexpirydate, quantity,  " +
                            "assetcode, assetcode1, barcode,  forexloss,  cenvat,   measurementunit_fid, assetuser_fid," +
                            "assetvendor_fid,  manufacturer_fid,assetgroup_fid, serialno, modelno, chassisno, docno, docdate," +
                            "warrantytype, color, warrantyupto, shape, size, madeof,  brandname, company_fid," +
                            "assetremarks, acbrief)  " +
                            "(select top 1 " + assetfid + "," + typefid + "," + inwardfid + "," + ownfid + ",'" + ad.AssetDescription + "'," + purdate + "," +
                             ad.EstimatedLifeInYears + "," + expdate + "," + ad.Qunatity + ",'" + ad.AssetCode + "','" + ad.AssetCode1 + "','" + ad.Barcode + "'," +
                              ad.ForexLoss + "," + ad.CenVat + "," + measfid + "," + userfid + "," + vendorfid + "," + manufacturerfid + "," + groupfid + ",'" +
                              ad.SerialNo + "','" + ad.ModelNo + "','" + ad.ChassisNo + "','" + ad.DocNo + "'," + doc + ",'" + ad.WarrantyType + "','" +
                               ad.Color + "'," + warrupto + ",'" + ad.Shape + "','" + ad.Size.Replace("'", "''") + "','" + ad.MadeOf + "','" + ad.BrandName + "'," + Users.CompanyId + ",'"
                               + ad.AssetRemarks + "','" + ad.AcBrief + "' from tbl_books)";

            System.Collections.Hashtable inPara, outPara;
            inPara = new System.Collections.Hashtable();
            inPara["s_query"] = queryq;
            outPara = new System.Collections.Hashtable();
            outPara["s_id"] = "";
            // Same sp_output call as in GenerateId: the insert text goes in as s_query and the new
            // detail id comes back in s_id.
            outPara = dtr.output(inPara, outPara, "sp_output", out dtr.Err);
            if (dtr.Err.Length > 0)
            {
                sb.AppendLine("-    Creating asset component(asset detail description : " + ad.AssetDescription + ").");
                sb.AppendLine("         Error details : " + dtr.Err);
            }

            string newId = outPara["s_id"].ToString();
            int id = 0;
            int.TryParse(newId, out id);

            // The description is appended after a bar so InsertData can log it if EnterCostRate
            // later fails.
            return id + "|" + ad.AssetDescription;
        }

        /// <summary>
        /// Builds the next asset code for an asset through the AssetCode data class obtained from
        /// the control panel factory; the new controls passed in only satisfy that factory's
        /// signature. The first query returns the format row (width, fill string, prefix, suffix),
        /// and the second returns the current code for that format. Both results must have at least
        /// one row, since row 0 is read directly.
        /// </summary>
        public string GetAssetCode(int assetid)
        {
            DAL.MSDataTier mdtr = new DAL.MSDataTier();
            FamsData fd = (FamsData)Fams_Control_Panel.GetInstance.GetClass("AssetCode", new DataGridView(),
            new ProgressBar(), new Label(), new DataGridView());
            object o = "AssetCode|" + assetid;
            DataTable dt = fd.SelectData(o);
            int width = Conversion.C.Int(Conversion.C.Str(dt.Rows[0]["width"]));
            string pwz = Conversion.C.Str(dt.Rows[0]["prefillwithzero"]);
            string pm = Conversion.C.Str(dt.Rows[0]["prefixmain"]);
            string sm = Conversion.C.Str(dt.Rows[0]["suffixmain"]);
            o = "MainCode|" + pwz + "|" + pm + "|" + sm;
            DataTable dtMainCode = fd.SelectData(o);
            int code = Conversion.C.Int(dtMainCode.Rows[0]["code"]);
            // The new number is the current code plus one; a code of 41 gives "42".
            string id = Conversion.C.Str(code + 1);
            int len = id.Length;

            // Prepends the fill string while the text is shorter than width, and the loop runs at
            // most width times. Example: width 5 and fill "0" turn "42" into "00042". With fill
            // "00", "42" becomes "0042" and then "000042", which is longer than width.
            if (Conversion.C.Str(dt.Rows[0]["prefillwithzero"]) != "")
            {
                for (int i = 0; i < width; i++)
                {
                    if (len < width)
                    {
                        id = Conversion.C.Str(dt.Rows[0]["prefillwithzero"]) + id;
                        len = id.Length;
                    }
                }
            }
            // Bars separate prefix, number and suffix so GenerateDetailId can keep them in acbrief
            // and strip them for assetcode.
            return Conversion.C.Str(dt.Rows[0]["prefixmain"]) + "|" + id + "|" + Conversion.C.Str(dt.Rows[0]["suffixmain"]);
        }
    }
}
