/*
 * Imports spreadsheet rows of fixed assets into the MySQL schema, one company at a time.
 * InsertData first expands rows flagged as split assets into one row per unit, then hands each row
 * in turn to GenerateId (tbl_assets), GenerateDetailId (tbl_assetdetails), InsertVoucherDetails
 * (tbl_assetvouchers) and EnterCostRate (tbl_assetcost and tbl_assetrates). Each row's ids flow
 * forward through these steps: the asset id feeds the detail, and the detail id feeds the voucher,
 * cost and rate rows. Users.Mode decides whether SQL inserts or updates. In "Edit" mode, a column
 * whose mapping grid still shows "Please Select" is marked with the sentinel "NANAN" or NaN and
 * left out of the update. All SQL is built as text and run through the shared DAL.DataTier
 * instance, and errors are appended to the sb builder.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections;
using Conversion;
using System.Windows.Forms;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using System.Text.RegularExpressions;
using FAMS;
namespace AssetImportMysqlDb
{
    /// <summary>
    /// Import handler for asset rows. It keeps the uploaded sheet in dtExcel and the column-mapping
    /// grid in dgMapFields. Every per-row method reads cells through GetCellData and mapping state
    /// through GetMapGridData.
    /// </summary>
    public class Asset : FamsData
    {
        /// <summary>
        /// Returns the current company's tbl_company row when the hashtable's "Type" entry matches
        /// "AutoAsset". For any other type it returns an empty DataTable.
        /// </summary>
        public override DataTable SelectData(object o)
        {
            DataTable dt = new DataTable();
            Hashtable type = (Hashtable)o;
            if (type["Type"] == "AutoAsset")
            {
                String s = "select * from tbl_company where company_pid=" + Users.CompanyId;
                dt = dtr.ExecuteDataTable(s, out dtr.Err);
            }
            return dt;
        }
        /// <summary>
        /// Runs the whole import for dtExcel and returns the running count of rows whose cost and
        /// rate batch ran without error. The err value comes from the category query only. Per-row
        /// failures go to sb or dtr.Err instead of err.
        /// </summary>
        public override int InsertData(object o, out String err)
        {
            string s = "";
            err = "";
            int rInserted = 0;

            // Two statements in one batch. The first returns top-level categories (parent id null
            // or 0), the second returns sub categories (parent id > 0). Both include usefullife,
            // which GenerateDetailId uses to compute expiry dates, so these tables must be loaded
            // before any row is processed.
            s = "select assetcategory_pid,assetcategoryname, usefullife from tbl_assetcategory" +
                        " join tbl_categorynature on categorynature_pid = categorynature_fid " +
                        " where ifnull(assetcategory_ParentId,0)=0 and tbl_assetcategory.company_fid="
                        + Users.CompanyId +
                        "; " +
                        "select assetcategory_pid,assetcategoryname, usefullife from tbl_assetcategory" +
                        " join tbl_categorynature on categorynature_pid = categorynature_fid " +
                        " where ifnull(assetcategory_ParentId,0)>0 and tbl_assetcategory.company_fid="
                        + Users.CompanyId;

            DataSet ds = dtr.ExecuteDataSet(s, out err);
            // When the dataset is null, both category tables keep their earlier contents, which
            // are empty tables the first time. Expiry dates then cannot fall back to category
            // useful life.
            if (ds != null)
            {
                dtAssetCategory = ds.Tables[0];
                dtAssetSubCategory = ds.Tables[1];
            }

            // Clone copies only the column schema. The expanded rows are gathered here and then
            // replace dtExcel.
            DataTable sourceclone = dtExcel.Clone();
            String splitasset = "";
            float nCenvat = 0;
            float nCenvatQuantityWise = 0;
            int noOfQty = 0;
            float nAccDep = 0;
            float nAccDepQuantityWise = 0;
            float noLeftOverAveraged = 0;
            float noLeftOverAveragedaccdep = 0;
            string assetCode;

            for (int n = 0; n < dtExcel.Rows.Count; n++)
            {
                splitasset = Conversion.C.Str(GetCellData(n, "Split Asset"));
                // "1", "Y" or "YES" in any letter case marks a row to be split into
                // single-quantity rows. Any other value passes the row through unchanged.
                if (splitasset == "1" || splitasset.ToUpper() == "Y" || splitasset.ToUpper() == "YES")
                {
                    noOfQty = Conversion.C.Int(GetCellData(n, "Quantity"));
                    assetCode = Conversion.C.Str(GetCellData(n, "Asset Code"));
                    // A split row whose quantity is zero or negative is not imported into
                    // sourceclone at all, so it disappears from the import.
                    if (noOfQty > 0)
                    {
                        nCenvat = Conversion.C.Flt(GetCellData(n, "Cenvat Exclude"));
                        nAccDep = Conversion.C.Flt(GetCellData(n, "Accr Dep for opening Peiod"));

                        // Each unit gets the truncated per-unit share, and the last unit also gets
                        // the truncated remainder of division by the quantity. Example: Cenvat
                        // 1000 over quantity 3 gives 333.33 per unit and remainder 1. The rows
                        // receive 333, 333 and 334, which sum to 1000. Accumulated depreciation is
                        // split the same way.
                        nCenvatQuantityWise = (nCenvat / Conversion.C.Flt(noOfQty));
                        nAccDepQuantityWise = (nAccDep / Conversion.C.Flt(noOfQty));

                        noLeftOverAveraged = (nCenvat % Conversion.C.Flt(noOfQty));
                        noLeftOverAveragedaccdep = (nAccDep % Conversion.C.Flt(noOfQty));
                        for (int i = 0; i < noOfQty; i++)
                        {
                            // The same source DataRow is overwritten on every pass. ImportRow
                            // copies its current values into sourceclone, so each imported row is
                            // a snapshot taken at that iteration.
                            DataRow drImportedRow = dtExcel.Rows[n];
                            drImportedRow["Quantity"] = 1;
                            // The first unit keeps the sheet's asset code. Later units get "-1",
                            // "-2" and so on, for example "A100", "A100-1", "A100-2". A blank code
                            // stays blank so it can be generated later.
                            if(assetCode!="" && i>0)
                            {
                                drImportedRow["Asset Code"] = assetCode+"-"+i;
                            }
                            
                            // Only the final unit absorbs the remainder, so the per-row amounts
                            // add back up to the original value, up to truncation of fractions.
                            if (i == noOfQty - 1)
                            {
                                drImportedRow["Cenvat Exclude"] = Math.Truncate(nCenvatQuantityWise) + Math.Truncate(noLeftOverAveraged);
                                drImportedRow["Accr Dep for opening Peiod"] = Math.Truncate(nAccDepQuantityWise) + Math.Truncate(noLeftOverAveragedaccdep);
                            }
                            else
                            {
                                drImportedRow["Cenvat Exclude"] = Math.Truncate(nCenvatQuantityWise);
                                drImportedRow["Accr Dep for opening Peiod"] = Math.Truncate(nAccDepQuantityWise);
                            }
                            sourceclone.ImportRow(drImportedRow);
                        }
                    }
                }
                else
                {
                    // Rows not marked for splitting are copied as they are, including their
                    // original quantity.
                    DataRow drImportedRow = dtExcel.Rows[n];
                    sourceclone.ImportRow(drImportedRow);
                }
            }

            // dtExcel still refers to the DataTable passed into the constructor, so Clear empties
            // the caller's table before dtExcel is pointed at a copy of the expanded rows.
            dtExcel.Clear();
            dtExcel = sourceclone.Copy();
            EntityStatus status = new EntityStatus();
            for (int j = 0; j < dtExcel.Rows.Count; j++)
            {
                // Reports progress for row j of the expanded table. EndProgressBar below closes it
                // after the loop.
                ImportProgressBar.RunProgressBar(dtExcel, j);
                string subassetcode = "";
                string assetdetailsdesc = "";
                FieldNames.Assets assets = new FieldNames.Assets();
                FieldNames.AssetDetails assetDetails = new FieldNames.AssetDetails();
                FieldNames.AssetCost assetCost = new FieldNames.AssetCost();
                FieldNames.AssetRates assetRates = new FieldNames.AssetRates();

                // subassetcode is read here but is not passed on. The parent code is read again
                // inside GenerateDetailId.
                subassetcode = Conversion.C.Str(GetCellData(j, "Parent Asset Code"));
                // GenerateId inserts or updates tbl_assets. It returns the new id in Add mode, or
                // the looked-up id in Edit mode. Zero means no asset, and the rest of the row is
                // skipped.
                assets.Asset_Pid = (GenerateId(j));
                string PK = Users.Mode;
                // Both branches run the same sequence: detail row, optional voucher, then cost and
                // rates. Only the SQL built inside the helpers depends on the mode.
                if (PK == "Add")
                {
                    if (assets.Asset_Pid > 0)
                    {
                        // GenerateDetailId returns "id|description". The id becomes the foreign
                        // key for vouchers, costs and rates. The description is passed to
                        // EnterCostRate.
                        string a = GenerateDetailId(assets.Asset_Pid, j);
                        string[] assetTemp = a.Split('|');
                        assetDetails.Asset_Fid = Conversion.C.Int(assetTemp[0]);
                        assetdetailsdesc = assetTemp[1];

                        // Vouchers are written only when the sheet has an "Import Voucher" column
                        // and the cell is "yes", "y" or "1" in any case.
                        if (assetDetails.Asset_Fid > 0 && dtExcel.Columns.Contains("Import Voucher"))
                        {
                            string voucherImport = Conversion.C.Str(GetCellData(j, "Import Voucher"));
                            if (voucherImport.ToLower() == "yes" || voucherImport.ToLower() == "y" || voucherImport.ToLower() == "1")
                            {
                                InsertVoucherDetails(j, assetDetails.Asset_Fid);
                            }
                        }

                        if (assetDetails.Asset_Fid > 0)
                        {
                            bool check = false;
                            // EnterCostRate writes all book cost and rate rows for this detail in
                            // one batch and returns false if the batch reported an error.
                            check = EnterCostRate(assetDetails.Asset_Fid, j, assetdetailsdesc);
                            if (check == false)
                            {
                                // A failed cost and rate batch sets the running count back to zero
                                // before moving on. The returned total therefore counts only
                                // successful rows after the last failure.
                                rInserted = 0;
                                continue;
                            }
                            else
                            {
                                rInserted += 1;
                            }
                        }
                    }
                }
                else
                {
                    // Taken for any mode other than "Add", including "Edit". It matches the Add
                    // branch step for step.
                    if (assets.Asset_Pid > 0)
                    {
                        String a = GenerateDetailId(assets.Asset_Pid, j);
                        string[] assetTemp = a.Split('|');
                        assetDetails.Asset_Fid = Conversion.C.Int(assetTemp[0]);
                        assetdetailsdesc = assetTemp[1];

                        if (assetDetails.Asset_Fid > 0 && dtExcel.Columns.Contains("Import Voucher"))
                        {
                            String voucherImport = Conversion.C.Str(GetCellData(j, "Import Voucher"));
                            if (voucherImport.ToLower() == "yes" || voucherImport.ToLower() == "y" || voucherImport.ToLower() == "1")
                            {
                                InsertVoucherDetails(j, assetDetails.Asset_Fid);
                            }
                        }

                        if (assetDetails.Asset_Fid > 0)
                        {
                            bool check = false;
                            check = EnterCostRate(assetDetails.Asset_Fid, j, assetdetailsdesc);
                            if (check == false)
                            {
                                rInserted = 0;
                                continue;
                            }
                            else
                            {
                                rInserted += 1;
                            }
                        }
                    }
                }
            }
            ImportProgressBar.EndProgressBar(dtExcel);
            // Number of rows counted since the last failed cost and rate batch, not the number of
            // rows in the sheet.
            return rInserted;
        }


        /// <summary>
        /// Upserts one tbl_assetvouchers row for sheet row j under the given asset detail. It tries
        /// an UPDATE matched on detail, vendor, bill number and company, and inserts when no row
        /// matched.
        /// </summary>
        private void InsertVoucherDetails(int j, int AssetDetailId)
        {
            FieldNames.AssetVouchers voucherDetails = new FieldNames.AssetVouchers();
            voucherDetails.AssetDetail_fid = AssetDetailId;
            string name = Conversion.C.Str(GetCellData(j, "Vendor Name")).Trim();
            // "Please Select" in the vendor cell is stored as vendor id 0. Any other name becomes
            // a subquery that resolves the vendor id inside the statement itself.
            if (name == "Please Select")
            {
                name = "0";
            }
            else
            {
                // LIMIT 1 keeps the subquery scalar when several vendors of this company share the
                // name. If no vendor matches, the subquery yields NULL.
                name = "(select assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname ='"
                + Conversion.C.StrDBSafe(name) + "' and company_fid='"
                + Users.CompanyId
                + "' limit 1)";
            }

            string voucherdate = "";
            // Dates are stored either as the bare SQL literal null or as a quoted string in the
            // format DAL.DataTier.yymmdd produces. They are spliced into the statement unquoted
            // for that reason.
            if (Conversion.C.IsEmpty(GetCellData(j, "Voucher Date")))
                voucherdate = "null";
            else
                voucherdate = "'" + DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(j, "Voucher Date"))) + "'";
            voucherDetails.VoucherDate = voucherdate;
            voucherDetails.PoNo = Conversion.C.StrDBSafe(Conversion.C.Str(GetCellData(j, "P#O# No#")));
            string poDate = "";
            if (Conversion.C.IsEmpty(GetCellData(j, "P#O# Date")))
                poDate = "null";
            else
                poDate = "'" + DAL.DataTier.yymmdd(GetCellData(j, "P#O# Date")) + "'";
            voucherDetails.PoDate = poDate;

            voucherDetails.VoucherBillNo = Conversion.C.StrDBSafe(Conversion.C.Str(GetCellData(j, "Bill No#")).Trim());

            String volBillDate = "";
            if (Conversion.C.IsEmpty(GetCellData(j, "Bill Date")))
                volBillDate = "null";
            else
                volBillDate = "'" + DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(j, "Bill Date"))) + "'";

            voucherDetails.VoucherBillDate = volBillDate;
            voucherDetails.VoucherAmount = Conversion.C.Dbl(GetCellData(j, "Amount"));
            voucherDetails.VoucherParticulars = Conversion.C.StrDBSafe(Conversion.C.Str(GetCellData(j, "Particulars")));
            voucherDetails.VoucherRemarks = Conversion.C.StrDBSafe(Conversion.C.Str(GetCellData(j, "Voucher Remarks")));
            voucherDetails.VoucherNo = Conversion.C.StrDBSafe(Conversion.C.Str(GetCellData(j, "Voucher No#")));

            string query = "";

            // The vendor id and bill number appear in both SET and WHERE. The update therefore
            // only refreshes the voucher that already matches this vendor and bill, and a
            // different vendor or bill leads to a new insert.
            query = "update tbl_assetvouchers set voucherdate=" + voucherdate
                            + ",PONo='" + voucherDetails.PoNo + "',PODate=" + poDate + ",vouchervendor_fid=" + name
                            + ",voucherbillno='" + voucherDetails.VoucherBillNo + "',voucherNo='" + voucherDetails.VoucherNo + "',voucherbilldate=" + volBillDate + ",voucheramount=" + voucherDetails.VoucherAmount
                            + ",voucherparticulars='" + voucherDetails.VoucherParticulars + "',voucherremarks='" + voucherDetails.VoucherRemarks
                            + "' where assetdetail_fid=" + voucherDetails.AssetDetail_fid
                            + " and vouchervendor_fid=" + name
                            + " and voucherbillno='" + voucherDetails.VoucherBillNo + "' and company_fid=" + Users.CompanyId;

            int rowsAffected = dtr.UpdateDB(query, out dtr.Err);
            // Zero rows affected, which also covers an update that failed, falls through to the
            // insert.
            if (rowsAffected < 1)
            {
                query = "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno,voucherNo, voucherbilldate, voucheramount, voucherparticulars, voucherremarks, assetdetail_fid, company_fid) "
                             + "values(" + voucherdate + ",'" + voucherDetails.PoNo + "'," + poDate + "," + name + ",'" + voucherDetails.VoucherBillNo + "','" + voucherDetails.VoucherNo + "'," + volBillDate + "," + voucherDetails.VoucherAmount + ",'"
                             + voucherDetails.VoucherParticulars + "','" + voucherDetails.VoucherRemarks + "'," + voucherDetails.AssetDetail_fid + "," + Users.CompanyId + ");";
                // Removes the trailing ";" so the insert is sent as a single statement without a
                // terminator.
                if (query.Length > 1)
                {
                    query = query.Substring(0, query.Length - 1);
                }
                rowsAffected = dtr.UpdateDB(query, out dtr.Err);
            }
        }

        /// <summary>
        /// Shared data tier for every query in this class. Its Err field is overwritten by each
        /// call, so callers must check it right after the call they care about.
        /// </summary>
        private DAL.DataTier dtr = new DAL.DataTier();
        /// <summary>
        /// Top-level categories with useful life, loaded by InsertData and searched by name when
        /// computing expiry dates.
        /// </summary>
        private DataTable dtAssetCategory = new DataTable();
        /// <summary>
        /// Sub categories with useful life. They are searched before the parent category when the
        /// sheet gives a sub category name.
        /// </summary>
        private DataTable dtAssetSubCategory = new DataTable();

        /// <summary>
        /// Builds one SQL batch holding a tbl_assetcost row per in-use book and, for every book
        /// except Book1, a tbl_assetrates row per period. The batch runs with a single UpdateDB
        /// call. It returns true only when dtr.Err is empty afterwards. assetdetailsdesc is not
        /// used in the body.
        /// </summary>
        public bool EnterCostRate(int assetdetailsfid, int j, string assetdetailsdesc)
        {
            string query = "";
            // One entry per row of dtBook, which the constructor filled with this company's in-use
            // book ids.
            FieldNames.AssetCost[] AssetCost = new FieldNames.AssetCost[dtBook.Rows.Count];
            for (int i = 0; i < dtBook.Rows.Count; i++)
            {
                string PK1 = Users.Mode;
                AssetCost[i] = new FieldNames.AssetCost();

                int toedit = 0;
                // In Edit mode the detail row to update is found again from the sheet's asset
                // code. If the code is not found, toedit stays 0 and the updates match no rows.
                if (PK1 == "Edit")
                {
                    string assetcode = Conversion.C.Str(GetCellData(j, "Asset Code")).Trim();
                    DataTable dtasset = GetAssetId(assetcode);
                    if (dtasset.Rows.Count > 0)
                    {
                        toedit = Conversion.C.Int(dtasset.Rows[0]["assetdetail_pid"]);
                    }
                }

                string colstring = "";
                colstring = "Is Not on Prorata basis";
                string nonprorata = Conversion.C.Str(GetCellData(j, colstring)).Trim();
                // Only "yes" in any case sets the non-prorata flag to 1. Blank, "no" and any other
                // text give 0.
                if (nonprorata.ToLower() == "yes")
                {
                    nonprorata = "1";
                }
                else //nonprorata="0" in all other cases
                {
                    nonprorata = "0";
                }
                // In Edit mode an unmapped column is marked "NANAN", or NaN for numbers, so the
                // update below leaves that column unchanged. In Add mode these markers are never
                // set, because every check also requires Users.Mode to be "Edit".
                if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                {
                    nonprorata = "NANAN";
                }

                colstring = "Residual Value";
                double residualval = Conversion.C.Dbl(GetCellData(j, colstring));
                if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                {
                    residualval = double.NaN;
                }

                colstring = "Residual Type";
                string residualtype = Conversion.C.Str(GetCellData(j, colstring)).Trim();
                if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                {
                    residualtype = "NANAN";
                }

                // Book1 and Book2 share the general "Use Date", "Accr Dep…" and "Cenvat Exclude"
                // columns. Book3 and Book4 read their own book-specific columns. Any other book id
                // leaves these members at their defaults.
                AssetCost[i].Book_Fid = Conversion.C.Str(dtBook.Rows[i]["book_fid"]);
                if (AssetCost[i].Book_Fid == "Book1" || AssetCost[i].Book_Fid == "Book2")
                {
                    colstring = "Use Date";
                    // A blank cell becomes the SQL literal null. Otherwise the date is quoted
                    // after conversion by DAL.DataTier.yymmdd.
                    if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                        AssetCost[i].UseDate = "null";
                    else
                        AssetCost[i].UseDate = "'" + DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(j, colstring))) + "'";
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].UseDate = "NANAN";
                    }
                }
                else if (AssetCost[i].Book_Fid == "Book3")
                {
                    colstring = "Book3 Use Date";
                    if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                        AssetCost[i].UseDate = "null";
                    else
                        AssetCost[i].UseDate = "'" + DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(j, colstring))) + "'";
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].UseDate = "NANAN";
                    }
                }
                else if (AssetCost[i].Book_Fid == "Book4")
                {
                    colstring = "Book4 Use Date";
                    if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                        AssetCost[i].UseDate = "null";
                    else
                        AssetCost[i].UseDate = "'" + DAL.DataTier.yymmdd(Conversion.C.Str(GetCellData(j, colstring))) + "'";
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].UseDate = "NANAN";
                    }
                }

                if (AssetCost[i].Book_Fid == "Book1" || AssetCost[i].Book_Fid == "Book2")
                {
                    // Accumulated depreciation for the opening period. For split rows this is the
                    // per-unit share InsertData wrote into the row.
                    colstring = "Accr Dep for opening Peiod";
                    AssetCost[i].AccDep = Conversion.C.Dbl(GetCellData(j, colstring));
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].AccDep = double.NaN;
                    }
                }
                else if (AssetCost[i].Book_Fid == "Book3")
                {
                    colstring = "Accr Dep for opening Peiod for Book3";
                    AssetCost[i].AccDep = Conversion.C.Dbl(GetCellData(j, colstring));
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].AccDep = double.NaN;
                    }
                }
                else if (AssetCost[i].Book_Fid == "Book4")
                {
                    colstring = "Accr Dep for opening Peiod for Book4";
                    AssetCost[i].AccDep = Conversion.C.Dbl(GetCellData(j, colstring));
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].AccDep = double.NaN;
                    }

                }

                if (AssetCost[i].Book_Fid == "Book1" || AssetCost[i].Book_Fid == "Book2")
                {
                    // For Book1 and Book2, cost is taken from "Cenvat Exclude", the column
                    // InsertData divides across units when splitting.
                    colstring = "Cenvat Exclude";
                    AssetCost[i].Cost = Conversion.C.Dbl(GetCellData(j, colstring));
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].Cost = double.NaN;
                    }
                }
                else if (AssetCost[i].Book_Fid == "Book3")
                {
                    colstring = "Cost For Book3";
                    AssetCost[i].Cost = Conversion.C.Dbl(GetCellData(j, colstring));
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].Cost = double.NaN;
                    }
                }
                else if (AssetCost[i].Book_Fid == "Book4")
                {
                    colstring = "Cost For Book4";
                    AssetCost[i].Cost = Conversion.C.Dbl(GetCellData(j, colstring));
                    if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                    {
                        AssetCost[i].Cost = double.NaN;
                    }
                }

                // Edit mode builds a partial SET list from the values that are not sentinels. Each
                // fragment starts with a comma because it follows the fixed "set book_fid=…"
                // assignment.
                if (PK1 == "Edit")
                {
                    string updateclause = "";
                    updateclause += double.IsNaN(AssetCost[i].Cost) ? "" : ",cost=" + AssetCost[i].Cost;
                    updateclause += double.IsNaN(AssetCost[i].AccDep) ? "" : ",accdep=" + AssetCost[i].AccDep;
                    updateclause += AssetCost[i].UseDate == "NANAN" ? "" : ",usedate=" + AssetCost[i].UseDate;
                    updateclause += nonprorata == "NANAN" ? "" : ",isnotprorata=" + nonprorata;
                    updateclause += double.IsNaN(residualval) ? "" : ",residualvalue=" + residualval;
                    updateclause += residualtype == "NANAN" ? "" : ",residualtype='" + Conversion.C.StrDBSafe(residualtype) + "'";

                    // When every value is a sentinel, a harmless "select 1;" keeps the batch made
                    // of complete statements for this book.
                    if (updateclause == "")//if no values, then nothing
                    {
                        query += "select 1;";
                    }
                    else
                    {
                        //checking if data exists
                        string sqlQuery = " select * from tbl_assetcost where assetdetail_fid=" + toedit + " and book_fid='" + AssetCost[i].Book_Fid + "' and company_fid=" + Users.CompanyId;
                        // Checks whether this book already has a cost row for the detail. Edit
                        // mode must insert rather than update when it does not.
                        DataTable data = dtr.ExecuteDataTable(sqlQuery, out dtr.Err);
                        if (data.Rows.Count > 0)
                        {
                            query = query
                            + " update tbl_assetcost set book_fid='" + AssetCost[i].Book_Fid + "'";
                            query = query + updateclause + " where assetdetail_fid=" + toedit + " and book_fid='" + AssetCost[i].Book_Fid + "' and company_fid=" + Users.CompanyId + ";";
                        }
                        else
                        {
                            // Inserting needs real values, so sentinels fall back to 0, SQL null
                            // or an empty residual type. nonprorata, residualval and residualtype
                            // are overwritten, and later books reuse these replaced values.
                            double theCost = double.IsNaN(AssetCost[i].Cost) ? 0 : AssetCost[i].Cost;
                            double theAccDep = double.IsNaN(AssetCost[i].AccDep) ? 0 : AssetCost[i].AccDep;
                            string theUseDate = (AssetCost[i].UseDate == "NANAN") ? "null" : AssetCost[i].UseDate;
                            nonprorata = (nonprorata == "NANAN") ? "0" : nonprorata;
                            residualval = double.IsNaN(residualval) ? 0 : residualval;
                            residualtype = (residualtype == "NANAN") ? "" : residualtype;

                            query = query + " insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid,isnotprorata,residualvalue,residualtype) values ("
                                + assetdetailsfid + ",'" + AssetCost[i].Book_Fid + "'," + theCost + "," + theAccDep
                                + "," + theUseDate + "," + Users.CompanyId + "," + nonprorata + ","
                                + residualval + ",'" + Conversion.C.StrDBSafe(residualtype) + "');";
                        }
                    }
                }
                else
                {
                    // Add mode always inserts. UseDate can only be "NANAN" in Edit mode, so the
                    // replacement here is a guard.
                    string theUseDate = AssetCost[i].UseDate;
                    theUseDate = (theUseDate == "NANAN") ? "null" : theUseDate;
                    query = query + " insert into tbl_assetcost(assetdetail_fid, book_fid, cost, accdep, usedate, company_fid,isnotprorata,residualvalue,residualtype) values ("
                        + assetdetailsfid + ",'" + AssetCost[i].Book_Fid + "'," + AssetCost[i].Cost + "," + AssetCost[i].AccDep
                        + "," + theUseDate + "," + Users.CompanyId + "," + nonprorata + ","
                        + residualval + ",'" + Conversion.C.StrDBSafe(residualtype) + "');";
                }

                // Book1 gets a cost row only. Other books also get rate rows for every in-use
                // period returned by GetPeriods.
                if (AssetCost[i].Book_Fid != "Book1")
                {
                    DataTable dtPeriods = GetPeriods(AssetCost[i].Book_Fid);
                    FieldNames.AssetRates[] AssetRates = new FieldNames.AssetRates[dtPeriods.Rows.Count];
                    for (int p = 0; p < dtPeriods.Rows.Count; p++)
                    {
                        AssetRates[p] = new FieldNames.AssetRates();
                        AssetRates[p].Book_Fid = Conversion.C.Str(AssetCost[i].Book_Fid);
                        AssetRates[p].Period_Fid = Conversion.C.Int(dtPeriods.Rows[p]["period_pid"]);

                        string depmethodfid = "";
                        double deprate = 0;
                        // Each book from Book2 to Book4 has its own method and rate override
                        // columns. A blank method becomes "0"; a name becomes a subquery on
                        // tbl_depmethodcompanywise limited to this company.
                        if (AssetCost[i].Book_Fid.Trim() == "Book2")
                        {
                            colstring = "Override Company Depreciation Method Book 2";
                            depmethodfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
                            if (depmethodfid == "")
                            { depmethodfid = "0"; }
                            else
                            {
                                depmethodfid = "(select depmethod_fid from tbl_depmethodcompanywise where depmethodname = '" + Conversion.C.StrDBSafe(depmethodfid) + "' and company_fid = " + Users.CompanyId + " LIMIT 1) ";
                            }
                            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                            {
                                depmethodfid = "NANAN";
                            }

                            colstring = "Override Company Depreciation Rate Book2";
                            deprate = Conversion.C.Dbl(GetCellData(j, colstring));
                            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                            {
                                deprate = double.NaN;
                            }
                        }
                        else if (AssetCost[i].Book_Fid == "Book3")
                        {
                            colstring = "Override Company Depreciation Method Book 3";
                            depmethodfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
                            if (depmethodfid == "")
                            { depmethodfid = "0"; }
                            else
                            {
                                depmethodfid = "(select depmethod_fid from tbl_depmethodcompanywise where depmethodname = '" + Conversion.C.StrDBSafe(depmethodfid) + "' and company_fid = " + Users.CompanyId + " LIMIT 1) ";
                            }
                            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                            {
                                depmethodfid = "NANAN";
                            }

                            colstring = "Override Company Depreciation Rate Book3";
                            deprate = Conversion.C.Dbl(GetCellData(j, colstring));
                            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                            {
                                deprate = double.NaN;
                            }
                        }
                        else if (AssetCost[i].Book_Fid == "Book4")
                        {
                            colstring = "Override Company Depreciation Method Book 4";
                            depmethodfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
                            if (depmethodfid == "")
                            { depmethodfid = "0"; }
                            else
                            {
                                depmethodfid = "(select depmethod_fid from tbl_depmethodcompanywise where depmethodname = '" + Conversion.C.StrDBSafe(depmethodfid) + "' and company_fid = " + Users.CompanyId + " LIMIT 1) ";
                            }
                            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                            {
                                depmethodfid = "NANAN";
                            }

                            colstring = "Override Company Depreciation Rate Book4";
                            deprate = Conversion.C.Dbl(GetCellData(j, colstring));
                            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
                            {
                                deprate = double.NaN;
                            }
                        }

                        // A chosen method, meaning a subquery or the "NANAN" sentinel, sets
                        // DefaultDepRate to 0. No method stores method 0 with DefaultDepRate 1,
                        // meaning the default rate applies.
                        if (depmethodfid != "" && depmethodfid != "0")
                        {
                            AssetRates[p].DepMethod_Fid = depmethodfid;
                            AssetRates[p].DefaultDepRate = 0;
                        }
                        else
                        {
                            AssetRates[p].DepMethod_Fid = "0";
                            AssetRates[p].DefaultDepRate = 1;
                        }

                        // A NaN sentinel is not equal to 0, so it is kept in DepRate, where the
                        // update below detects it and skips the deprate column.
                        if (deprate != 0)
                        {
                            AssetRates[p].DepRate = deprate;
                        }
                        else
                        {
                            AssetRates[p].DepRate = 0;
                        }

                        // The rate update is keyed on detail, book, period and company. Unlike the
                        // cost rows, no existence check happens here, so an Edit with no existing
                        // rate row changes nothing.
                        if (PK1 == "Edit")
                        {
                            string rateupdate = "update tbl_assetrates set book_fid='" + AssetRates[p].Book_Fid + "'";
                            // When the method column is unmapped in Edit mode, both defaultdeprate
                            // and depmethod_fid are left unchanged so the pair stays consistent.
                            string updateclause = depmethodfid == "NANAN" ? "" : ",defaultdeprate=" + AssetRates[p].DefaultDepRate;
                            updateclause += depmethodfid == "NANAN" ? "" : ",depmethod_fid=" + depmethodfid;
                            updateclause += double.IsNaN(AssetRates[p].DepRate) ? "" : ",deprate=" + AssetRates[p].DepRate;
                            if (updateclause == "")
                            {
                                query += "select 1;";
                            }
                            else 
                            {
                                query = query + rateupdate + updateclause + " where assetdetail_fid=" + toedit + " and book_fid='" + AssetRates[p].Book_Fid + "' and period_fid=" + AssetRates[p].Period_Fid + " and company_fid=" + Users.CompanyId + ";";
                            }
                        }
                        else
                        {
                            // New rate rows always get defaultshift and defaultwriteoff of 1.
                            // depmethodfid is spliced in raw, either "0" or a subquery.
                            query = query + " insert into tbl_assetrates(assetdetail_fid, period_fid, book_fid, defaultdeprate, depmethod_fid, deprate,defaultshift, defaultwriteoff, company_fid) values ("
                                + assetdetailsfid + "," + AssetRates[p].Period_Fid + ",'" + AssetRates[p].Book_Fid + "'," + AssetRates[p].DefaultDepRate
                                + "," + depmethodfid + "," + AssetRates[p].DepRate + ",1,1," + Users.CompanyId + ");";
                        }
                    }
                }


            }
            // Drops the final ";" before the whole multi-statement batch is sent in one UpdateDB
            // call.
            if (query.Length > 1)
            {
                query = query.Substring(0, query.Length - 1);
            }
            dtr.UpdateDB(query, out dtr.Err);
            // Success depends only on the error text the data tier left behind. An empty Err
            // counts as success even if a statement affected no rows.
            if (dtr.Err == "")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Period ids of an in-use book for the current company, newest period first by periodfrom.
        /// </summary>
        public DataTable GetPeriods(string bookid)
        {
            string sqlQuery = "select period_pid from tbl_periods,tbl_books,tbl_bookcompanywise where  book_pid=tbl_bookcompanywise.book_fid and  book_pid=tbl_periods.book_fid and tbl_periods.book_fid = '" + bookid + "' and inuse=1  and tbl_periods.company_fid=" + Users.CompanyId + " and tbl_bookcompanywise.company_fid=" + Users.CompanyId + "  order by book_pid ,periodfrom desc";
            return dtr.ExecuteDataTable(sqlQuery, out dtr.Err);
        }
        /// <summary>
        /// Book ids in use for the current company. This decides which books EnterCostRate writes.
        /// </summary>
        public DataTable GetBooks()
        {
            string sqlQuery = "select book_fid from tbl_bookcompanywise where company_fid =" + Users.CompanyId + " and inuse = 1";
            return dtr.ExecuteDataTable(sqlQuery, out dtr.Err);
        }
        /// <summary>
        /// Inserts or updates the tbl_assets header for sheet row j and returns its id. In Add mode
        /// the id comes back through the sp_output procedure. In Edit mode it is the asset_fid of
        /// the detail whose code matches the row.
        /// </summary>
        public int GenerateId(int j)
        {
            FieldNames.Assets assets = new FieldNames.Assets();
            string PK = Users.Mode;
            int assetid = 0;
            if (PK == "Edit")
            {
                //Get Asset Id
                string assetcode = Conversion.C.Str(GetCellData(j, "Asset Code")).Trim();
                // GetAssetId reads tbl_assetdetails, so the header id comes from the asset_fid of
                // the matching detail row.
                DataTable dt = GetAssetId(assetcode);
                if (dt.Rows.Count > 0)
                {
                    assetid = Conversion.C.Int(dt.Rows[0]["asset_fid"]);
                }
            }

            string colstring = "";


            colstring = "Block Name";
            string blockfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            // Blank lookup columns store 0. A name becomes a subquery resolved by name and company
            // with LIMIT 1, which yields NULL when nothing matches.
            if (blockfid == "")
            {
                blockfid = "0";
            }
            else
            {
                blockfid = "(select block_pid from tbl_block where blockname = '"
                    + Conversion.C.StrDBSafe(blockfid) + "' and company_fid = "
                    + Users.CompanyId + " LIMIT 1) ";
            }
            // An unmapped column in Edit mode becomes "NANAN" and is left out of the UPDATE below.
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                blockfid = "NANAN";
            }

            colstring = "Asset Category";
            string assetcategoryfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            // Only top-level categories match: parent id null, 0 or an empty string.
            if (assetcategoryfid == "") //this is not a mandatory field, so setting to 0
            {
                assetcategoryfid = "0";
            }
            else
            {
                assetcategoryfid = "(select assetcategory_pid from tbl_assetcategory left join tbl_headcategory on headcategory_pid=headcategory_fid where " +
                    " (assetcategory_ParentId is null or assetcategory_ParentId=0 or assetcategory_ParentId='') and assetcategoryname = '"
                    + Conversion.C.StrDBSafe(assetcategoryfid) + "' and tbl_assetcategory.company_fid = "
                    + Users.CompanyId + " LIMIT 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetcategoryfid = "NANAN";
            }

            colstring = "Location Name";
            string locationfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (locationfid == "")
            {
                locationfid = "0";
            }
            else
            {
                locationfid = "(select location_pid from tbl_location where locationname = '"
                    + Conversion.C.StrDBSafe(locationfid) + "' and company_fid = "
                    + Users.CompanyId + " LIMIT 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                locationfid = "NANAN";
            }

            colstring = "Cost Center";
            string costcenterfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (costcenterfid == "")
            {
                costcenterfid = "0";
            }
            else
            {
                costcenterfid = "(select costcenter_pid from tbl_costcenter where costcentername = '"
                    + Conversion.C.StrDBSafe(costcenterfid) + "' and  company_fid = "
                    + Users.CompanyId + " LIMIT 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                costcenterfid = "NANAN";
            }

            colstring = "Custodian Name";
            string custodianfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (custodianfid == "")
            {
                custodianfid = "0";
            }
            else
            {
                custodianfid = "(select custodian_pid from tbl_custodian where custodianname ='"
                    + Conversion.C.StrDBSafe(custodianfid) + "' and  company_fid = "
                    + Users.CompanyId + " LIMIT 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                custodianfid = "NANAN";
            }

            colstring = "Department Name";
            string departmentfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (departmentfid == "")
            {
                departmentfid = "0";
            }
            else
            {
                departmentfid = "(select department_pid from tbl_department where departmentname= '"
                    + Conversion.C.StrDBSafe(departmentfid) + "' and company_fid = "
                    + Users.CompanyId + " LIMIT 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                departmentfid = "NANAN";
            }


            assets.AssetDescription = "";


            string q = "";
            // Edit mode updates only the mapped columns. The block fragment has no leading comma
            // because it is normally first, and TrimStart below removes a leading comma left when
            // the block is skipped.
            if (PK == "Edit")
            {
                q = "update tbl_assets set ";
                string updtemp = "";
                updtemp += blockfid == "NANAN" ? "" : "block_fid=" + blockfid;
                updtemp += assetcategoryfid == "NANAN" ? "" : ",assetcategory_fid=" + assetcategoryfid;
                updtemp += locationfid == "NANAN" ? "" : ",location_fid=" + locationfid;
                updtemp += costcenterfid == "NANAN" ? "" : ",costcenter_fid=" + costcenterfid;

                updtemp += departmentfid == "NANAN" ? "" : ",department_fid=" + departmentfid; ;
                updtemp += custodianfid == "NANAN" ? "" : ",custodian_fid=" + custodianfid;

                //prevent empty update calls
                if (updtemp != "")
                {
                    updtemp = updtemp.TrimStart(',');
                    q += updtemp;
                    // assetdescription is always reset to an empty string on update, because
                    // AssetDescription is set to "" above and never changed.
                    q = q + ",assetdescription='" + assets.AssetDescription + "'";
                    q = q + " where asset_pid=" + assetid + " and company_fid=" + Users.CompanyId + ";";
                }
                else
                {
                    // With nothing to update, a dummy select still gives sp_output a statement to
                    // run.
                    q = "Select 1;";
                }

            }
            else
            {
                // The insert stores the company id as a quoted string and always sets newAsset to
                // 1.
                q = "insert into tbl_assets(block_fid,assetcategory_fid,location_fid,costcenter_fid,custodian_fid,department_fid,assetdescription,company_fid,newAsset) values ("
                    + blockfid + "," + assetcategoryfid + "," + locationfid + "," + costcenterfid + "," + custodianfid + "," + departmentfid + ",'" + assets.AssetDescription + "','" + Users.CompanyId + "',1)";
            }

            // The statement is passed as s_query to the sp_output procedure, which returns s_id.
            // In Add mode that value is parsed as the new asset id.
            Hashtable h = new Hashtable();
            h["s_query"] = q;
            Hashtable output = new Hashtable();
            output["s_id"] = "";
            output = dtr.output(h, output, "sp_output", out  dtr.Err);
            // Errors are appended to sb, so sb must be assigned before the import runs.
            if (dtr.Err.Length > 0)
            {
                sb.AppendLine("- Creating asset (asset description : "+assets.AssetDescription+").");
                sb.AppendLine("     Error details : " + dtr.Err);
            }
            string lastInsertId = output["s_id"].ToString();
            int i = 0;
            // A non-numeric or empty s_id leaves i at 0, which makes InsertData skip the row.
            int.TryParse(lastInsertId, out i);
            if (PK == "Edit")
                return assetid;
            else
                return i;
        }

        /// <summary>
        /// First tbl_assetdetails row of this company with the given asset code. It supplies
        /// assetdetail_pid and asset_fid for the Edit paths.
        /// </summary>
        private DataTable GetAssetId(string code)
        {
            string sqlQuery = "select * from tbl_assetdetails where company_fid =" + Users.CompanyId + " and  assetcode= '" + Conversion.C.StrDBSafe(code) + "'  Limit 1";
            return dtr.ExecuteDataTable(sqlQuery, out dtr.Err);
        }

        /// <summary>
        /// Inserts or updates the tbl_assetdetails row for sheet row j under asset header assetfid.
        /// It returns "detailId|description". Lookup columns become name subqueries or default
        /// literals, dates become quoted strings or null, and unmapped columns in Edit mode become
        /// sentinels left out of the update.
        /// </summary>
        public string GenerateDetailId(int assetfid, int j)
        {
            FieldNames.AssetDetails assetdetails = new FieldNames.AssetDetails();
            assetdetails.Asset_Fid = assetfid;
            Int32 assetdetailsid = 0;
            Int32 assetdetailsAssetFid = 0;

            string PK = Users.Mode;
            // In Edit mode both the detail id and the header id are reused from the existing row
            // with the same asset code.
            if (PK == "Edit")
            {
                //Get Asset Id
                string editcode = Conversion.C.Str(GetCellData(j, "Asset Code")).Trim();
                DataTable dt = GetAssetId(editcode);
                if (dt.Rows.Count > 0)
                {
                    assetdetailsid = Conversion.C.Int(dt.Rows[0]["assetdetail_pid"]);
                    assetdetailsAssetFid = Conversion.C.Int(dt.Rows[0]["asset_fid"]);
                }
            }

            string colstring = "";

            colstring = "Asset Type";
            String assettypefid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            // Blank asset type, inward type and ownership type store the quoted defaults 'head',
            // 'acq' and 'own'. Otherwise the id is found by name, without a company filter.
            if (assettypefid == "")
            {
                assettypefid = "'head'";
            }
            else
            {
                assettypefid = "(select assettype_pid from tbl_assettypes where assettypename = '" + Conversion.C.StrDBSafe(assettypefid) + "' Limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assettypefid = "NANAN";
            }


            colstring = "Parent Asset Code";
            string parentid = "null";
            // A parent is looked up only when the row's Asset Type is exactly "Dependent
            // Component" or "Other Costs". Every other row keeps parentid as SQL null.
            if (Conversion.C.Str(GetCellData(j, colstring)) != "")
            {
                if (Conversion.C.Str(GetCellData(j, "Asset Type")) == "Dependent Component" || Conversion.C.Str(GetCellData(j, "Asset Type")) == "Other Costs")
                {
                    string parentQuery = "select assetdetail_pid from tbl_assetdetails as tbl1 where assetcode ='" + Conversion.C.StrDBSafe(GetCellData(j, "Parent Asset Code")) + "' and company_fid=" + Users.CompanyId + " Limit 1";
                    // The reader and then the connection are closed right after the single read,
                    // because the data tier connection is shared.
                    MySqlDataReader d = dtr.ExecuteDataReader(parentQuery, out dtr.Err);
                    if (d.Read())
                    {
                        parentid = Conversion.C.Str(d[0]);
                    }
                    d.Close();
                    dtr.closeconnection();
                }
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                parentid = "NANAN";
            }

            colstring = "Inward Type";
            string inwardtypefid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (inwardtypefid == "")
            {
                inwardtypefid = "'acq'";
            }
            else
            {
                inwardtypefid = "(select inwardtype_pid from tbl_inwardtypes where inwardtypename ='" + Conversion.C.StrDBSafe(inwardtypefid) + "'  Limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                inwardtypefid = "NANAN";
            }


            colstring = "Ownership Type";
            string ownershiptypefid = Conversion.C.Str(GetCellData(j, colstring));
            if (ownershiptypefid == "")
            {
                ownershiptypefid = "'own'";
            }
            else
            {
                ownershiptypefid = "(select ownershiptype_pid from tbl_ownershiptype where ownershiptypename = '" + Conversion.C.StrDBSafe(ownershiptypefid) + "'  Limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                ownershiptypefid = "NANAN";
            }

            colstring = "Sub Category Name";
            // Sub categories are matched only among categories with a non-zero parent, the same
            // filter used for dtAssetSubCategory.
            string subcategoryfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            assetdetails.SubcategoryName = subcategoryfid;
            if (subcategoryfid == "")
            {
                subcategoryfid = "0";
                assetdetails.SubcategoryName = "";
            }
            else
            {
                subcategoryfid = "(select assetcategory_pid from tbl_assetcategory where assetcategoryname = '"
                    + Conversion.C.StrDBSafe(subcategoryfid.Trim()) + "' and company_fid = "
                    + Users.CompanyId + " and ifnull(assetcategory_ParentId,0)<>0 LIMIT 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                subcategoryfid = "NANAN";
            }

            colstring = "Lease End Date";
            string leasedate = "";
            if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                leasedate = "null";
            else
            {
                // Sheet dates pass through Conversion.C.FormatDate and Date, then are written as
                // 'yyyy/MM/dd'.
                DateTime date = Conversion.C.Date(Conversion.C.FormatDate(Conversion.C.Str(GetCellData(j, colstring)).Trim()));
                leasedate = "'" + date.ToString("yyyy/MM/dd") + "'";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                leasedate = "NANAN";
            }

            colstring = "Override Lease Method";
            string overrideleasemethod = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            // As with the other yes/no columns, only "yes" in any case gives 1; every other value
            // gives 0.
            if (overrideleasemethod.ToLower() == "yes")
            {
                overrideleasemethod = "1";
            }
            else
            {
                overrideleasemethod = "0";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                overrideleasemethod = "NANAN";
            }

            colstring = "Dep For Useful Life";
            string deprforusefullife = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (deprforusefullife.ToLower() == "yes")
            {
                deprforusefullife = "1";
            }
            else
            {
                deprforusefullife = "0";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                deprforusefullife = "NANAN";
            }

            colstring = "Consider Parent Assets Capitalisation Date For Dep";
            string considerparentassetscapitdatefordep = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (considerparentassetscapitdatefordep.ToLower() == "yes")
            {
                considerparentassetscapitdatefordep = "1";
            }
            else
            {
                considerparentassetscapitdatefordep = "0";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                considerparentassetscapitdatefordep = "NANAN";
            }

            colstring = "Asset Description";
            assetdetails.AssetDescription = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.AssetDescription = "NANAN";
            }

            colstring = "Purchase Date";
            // Purchase date is always converted, even when blank, so its result depends on how
            // Conversion.C.Date handles an empty input.
            DateTime tmpDate = Conversion.C.Date(Conversion.C.FormatDate(Conversion.C.Str(GetCellData(j, colstring)).Trim()));
            String purchasedate = "'" + tmpDate.ToString("yyyy/MM/dd") + "'";
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                purchasedate = "NANAN";
            }

            colstring = "Manufacturing Date";
            string manufacturingdate = "";
            if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                manufacturingdate = "null";
            else
            {
                DateTime mfgDate = Conversion.C.Date(Conversion.C.FormatDate(Conversion.C.Str(GetCellData(j, colstring)).Trim()));
                manufacturingdate = "'" + mfgDate.ToString("yyyy/MM/dd") + "'";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                manufacturingdate = "NANAN";
            }

            colstring = "Estimated Life";
            // Estimated life as a number. It may be replaced below by the life used to compute the
            // expiry date.
            assetdetails.EstimatedLifeInYears = Conversion.C.Dbl(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.EstimatedLifeInYears = double.NaN;
            }

            // An explicit Expiry Date wins. Otherwise expiry is computed from Use Date, or from
            // Purchase Date when Use Date is blank. If neither date is present, expiry stays null.
            colstring = "Expiry Date";
            string estimateLifeExpiryDt = "";
            if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
            {//calculate expiry date
                estimateLifeExpiryDt = "null";
                string logicDate = Conversion.C.Str(GetCellData(j, "Use Date")).Trim();
                if (Conversion.C.IsEmpty(logicDate))
                {
                    logicDate = Conversion.C.Str(GetCellData(j, "Purchase Date")).Trim();
                }
                if (!Conversion.C.IsEmpty(logicDate))
                {
                    DateTime dtLogicDate = Conversion.C.Date(Conversion.C.FormatDate(logicDate));
                    int days = 0;
                    // The life in years comes from the sheet's Estimated Life when it is non-blank
                    // and not "0". Otherwise it comes from the sub category's usefullife, then the
                    // category's usefullife.
                    if (!Conversion.C.IsEmpty(GetCellData(j, "Estimated Life")) && GetCellData(j, "Estimated Life") != "0")
                    {
                        days = Conversion.C.Int(GetCellData(j, "Estimated Life"));
                        assetdetails.EstimatedLifeInYears = days;

                        // Expiry is the base date plus the life in whole years, minus one day.
                        // Example: use date 2020-04-01 and life 5 give 2025-03-31.
                        DateTime dt = dtLogicDate.AddYears(days);
                        dtLogicDate = dt.AddDays(-1d);
                        estimateLifeExpiryDt = "'" + dtLogicDate.ToString("yyyy/MM/dd") + "'";
                    }
                    else if (!Conversion.C.IsEmpty(GetCellData(j, "Sub Category Name")))
                    {
                        // Names are matched exactly in the loaded DataTable. Single quotes are
                        // doubled because the Select filter uses quoted string literals.
                        string scatname = GetCellData(j, "Sub Category Name").Trim();
                        DataRow[] row = dtAssetSubCategory.Select("assetcategoryname='" + scatname.Replace("'", "''") + "'");
                        if (row.Length > 0)
                        {
                            days = Conversion.C.Int(row[0]["usefullife"]);
                            assetdetails.EstimatedLifeInYears = days;

                            DateTime dt = dtLogicDate.AddYears(days);
                            dtLogicDate = dt.AddDays(-1d);
                            estimateLifeExpiryDt = "'" + dtLogicDate.ToString("yyyy/MM/dd") + "'";
                        }
                        else
                        {
                            // When the sub category name is not found, the parent category's
                            // useful life is tried with the "Asset Category" cell.
                            string catname = GetCellData(j, "Asset Category").Trim();
                            DataRow[] parRow = dtAssetCategory.Select("assetcategoryname='" + catname.Replace("'", "''") + "'");
                            if (parRow.Length > 0)
                            {

                                days = Conversion.C.Int(parRow[0]["usefullife"]);
                                assetdetails.EstimatedLifeInYears = days;

                                DateTime dt = dtLogicDate.AddYears(days);
                                dtLogicDate = dt.AddDays(-1d);
                                estimateLifeExpiryDt = "'" + dtLogicDate.ToString("yyyy/MM/dd") + "'";
                            }
                        }

                    }
                    else if (!Conversion.C.IsEmpty(GetCellData(j, "Asset Category")))
                    {
                        string catname = GetCellData(j, "Asset Category").Trim();
                        DataRow[] parRow = dtAssetCategory.Select("assetcategoryname='" + catname.Replace("'", "''") + "'");
                        if (parRow.Length > 0)
                        {

                            days = Conversion.C.Int(parRow[0]["usefullife"]);
                            assetdetails.EstimatedLifeInYears = days;

                            DateTime dt = dtLogicDate.AddYears(days);
                            dtLogicDate = dt.AddDays(-1d);
                            estimateLifeExpiryDt = "'" + dtLogicDate.ToString("yyyy/MM/dd") + "'";
                        }
                    }

                }

            }
            else
            {
                // A supplied expiry date is used as given. EstimatedLifeInYears is not recomputed
                // from it.
                DateTime date = Conversion.C.Date(Conversion.C.FormatDate(Conversion.C.Str(GetCellData(j, colstring)).Trim()));
                estimateLifeExpiryDt = "'" + date.ToString("yyyy/MM/dd") + "'";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                estimateLifeExpiryDt = "NANAN";
            }
            assetdetails.EstimatedLifeExpiryDate = estimateLifeExpiryDt;

            colstring = "Quantity";
            // Quantity is 1 for rows produced by splitting, because InsertData overwrote the cell.
            assetdetails.Qunatity = Conversion.C.Dbl(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.Qunatity = double.NaN;
            }

            colstring = "Physical No";
            assetdetails.AssetCode1 = Conversion.C.Str(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.AssetCode1 = "NANAN";
            }

            colstring = "Bar Code";
            assetdetails.Barcode = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.Barcode = "NANAN";
            }

            colstring = "Forex Loss";
            assetdetails.ForexLoss = Conversion.C.Dbl(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.ForexLoss = double.NaN;
            }

            colstring = "Cenvat";
            assetdetails.CenVat = Conversion.C.Dbl(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.CenVat = double.NaN;
            }

            colstring = "Quantity Wise Depr";
            string quantitywisedepr = Conversion.C.Str(GetCellData(j, colstring));
            // This check is case-insensitive but, unlike most flags, the value is not trimmed
            // first.
            if (quantitywisedepr.ToLower() == "yes")
            {
                quantitywisedepr = "1";
            }
            else
            {
                quantitywisedepr = "0";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                quantitywisedepr = "NANAN";
            }

            colstring = "Unit";
            string measurementunitfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (measurementunitfid == "")
            {
                measurementunitfid = "0";
            }
            else
            {
                measurementunitfid = "(select measurementunit_pid from tbl_measurementunit where measurementunitname = '"
                    + Conversion.C.StrDBSafe((measurementunitfid)) + "' and company_fid = "
                    + Users.CompanyId
                    + "  Limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                measurementunitfid = "NANAN";
            }

            colstring = "Asset Group";
            string assetgroupfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            assetdetails.AssetGroupName = assetgroupfid;
            if (assetgroupfid == "")
            {
                assetgroupfid = "0";
                assetdetails.AssetGroupName = "";
            }
            else
            {
                assetgroupfid = "(select assetgroup_pid from tbl_assetgroup where groupname = '"
                    + Conversion.C.StrDBSafe(assetgroupfid) + "' and  company_fid = "
                    + Users.CompanyId + " limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetgroupfid = "NANAN";
            }

            colstring = "User Name";
            string userfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (userfid == "")
            {
                userfid = "0";
            }
            else
            {
                userfid = "(select assetuser_pid from tbl_assetusers where assetusername ='"
                    + Conversion.C.StrDBSafe(userfid) + "' and company_fid = "
                    + Users.CompanyId + "  Limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                userfid = "NANAN";
            }

            colstring = "Manufacturer Name";
            string manufacturerfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (manufacturerfid == "")
            {
                manufacturerfid = "0";
            }
            else
            {
                manufacturerfid = "(select manufacturer_pid from tbl_manufacturer where manufacturername = '"
                    + Conversion.C.StrDBSafe(manufacturerfid) + "' and company_fid = "
                    + Users.CompanyId + "  Limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                manufacturerfid = "NANAN";
            }

            colstring = "Vendor Name";
            string vendorfid = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (vendorfid == "")
            {
                vendorfid = "0";
            }
            else
            {
                vendorfid = "(select assetvouchervendor_pid from tbl_assetvouchervendor where assetvouchervendorname = '"
                    + Conversion.C.StrDBSafe(vendorfid) + "' and company_fid = "
                    + Users.CompanyId + " limit 1)";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                vendorfid = "NANAN";
            }

            colstring = "Serial Number";
            assetdetails.SerialNo = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.SerialNo = "NANAN";
            }

            colstring = "Model Number";
            assetdetails.ModelNo = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.ModelNo = "NANAN";
            }

            colstring = "Chasis Number";
            assetdetails.ChassisNo = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.ChassisNo = "NANAN";
            }

            colstring = "Document Number";
            assetdetails.DocNo = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.DocNo = "NANAN";
            }

            colstring = "Document Date";
            string Docdate = "";
            if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                Docdate = "null";
            else
            {
                DateTime docDateTmp = Conversion.C.Date(Conversion.C.FormatDate(Conversion.C.Str(GetCellData(j, colstring)).Trim()));
                Docdate = "'" + docDateTmp.ToString("yyyy/MM/dd") + "'";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                Docdate = "NANAN";
            }
            assetdetails.DocDate = Docdate;

            colstring = "Warranty Type";
            string warrantytype = Conversion.C.Str(GetCellData(j, colstring));
            // Warranty type text maps to codes: "short" → 1, "long" → 2, "medium" → 3. Blank or
            // any other text gives 0.
            if (warrantytype.ToLower() == "short")
            {
                assetdetails.WarrantyType = "1";
            }
            else if (warrantytype.ToLower() == "long")
            {
                assetdetails.WarrantyType = "2";
            }
            else if (warrantytype.ToLower() == "medium")
            {
                assetdetails.WarrantyType = "3";
            }
            else if (warrantytype.ToLower() == "")
            {
                assetdetails.WarrantyType = "0";
            }
            else
            {
                assetdetails.WarrantyType = "0";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.WarrantyType = "NANAN";
            }

            colstring = "Color";
            assetdetails.Color = Conversion.C.Str(GetCellData(j, colstring)).Trim();
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.Color = "NANAN";
            }

            colstring = "Warranty Upto";
            string warrantyupto = "";
            if (Conversion.C.IsEmpty(GetCellData(j, colstring)))
                warrantyupto = "null";
            else
            {
                DateTime warrantyDt = Conversion.C.Date(Conversion.C.FormatDate(Conversion.C.Str(GetCellData(j, colstring)).Trim()));
                warrantyupto = "'" + warrantyDt.ToString("yyyy/MM/dd") + "'";
            }
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                warrantyupto = "NANAN";
            }
            assetdetails.WarrantyUpto = warrantyupto;

            colstring = "Shape";
            assetdetails.Shape = Conversion.C.Str(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.Shape = "NANAN";
            }

            colstring = "Size";
            assetdetails.Size = Conversion.C.Str(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.Size = "NANAN";
            }

            colstring = "Made of";
            assetdetails.MadeOf = Conversion.C.Str(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.MadeOf = "NANAN";
            }

            colstring = "Brand Name";
            assetdetails.BrandName = Conversion.C.Str(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.BrandName = "NANAN";
            }

            colstring = "Remarks";
            assetdetails.AssetRemarks = Conversion.C.Str(GetCellData(j, colstring));
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.AssetRemarks = "NANAN";
            }

            colstring = "Asset Code";
            // Backslashes are doubled so MySQL keeps them as literal characters inside the quoted
            // code.
            string assetcode = Conversion.C.Str(GetCellData(j, colstring)).Trim().Replace("\\", "\\\\");
            colstring = "Parent Asset Code";
            string parentassetcode = Conversion.C.Str(GetCellData(j, colstring)).Trim().Replace("\\", "\\\\");

            // A blank code is generated. The date tokens in the pattern are filled from the row's
            // Purchase Date and Use Date for AssetCode. AssetCodeNoDate is the same pattern with
            // every date token removed.
            if (assetcode == "")
            {
                assetdetails.AcBrief = "";
                // When auto codes for dependents are enabled and a parent code is given, the code
                // is the parent code plus the first free numeric suffix.
                if (Users.AutoAssetCodeIfDependent && parentassetcode != "")
                {
                    //Get next auto number      
                    String tempAssetCode = GenerateAssetcodeBasedonParent(parentassetcode);
                    assetdetails.AssetCode = ReplacePurchaseDates(tempAssetCode, Conversion.C.Str(GetCellData(j, "Purchase Date")).Trim());
                    assetdetails.AssetCode = ReplaceUseDates(assetdetails.AssetCode, Conversion.C.Str(GetCellData(j, "Use Date")).Trim());

                    assetdetails.AssetCodeNoDate = ReplaceDates(tempAssetCode, "");
                }
                else
                {
                    //Get next auto number      
                    String tempAssetCode = GetAssetCode(assetdetails);
                    assetdetails.AssetCode = ReplacePurchaseDates(tempAssetCode, Conversion.C.Str(GetCellData(j, "Purchase Date")).Trim());
                    assetdetails.AssetCode = ReplaceUseDates(assetdetails.AssetCode, Conversion.C.Str(GetCellData(j, "Use Date")).Trim());

                    assetdetails.AssetCodeNoDate = ReplaceDates(tempAssetCode, "");
                }


                
            }
            else
            {
                assetdetails.AcBrief = "";
                // A supplied code is stored for both AssetCode and AssetCodeNoDate.
                assetdetails.AssetCode = assetcode;
                assetdetails.AssetCodeNoDate = assetcode;
            }
            colstring = "Asset Code";
            // An unmapped Asset Code column in Edit mode sets the code to "NANAN". The UPDATE
            // below still matches on assetcode, so it then matches only a detail whose code is
            // literally that text.
            if (Conversion.C.Str(GetMapGridData(colstring, 3)) == "Please Select" && Users.Mode == "Edit")
            {
                assetdetails.AcBrief = "NANAN";
                assetdetails.AssetCode = "NANAN";
                assetdetails.AssetCodeNoDate = "NANAN";
            }



            string qAssetDetails = "";
            if (PK == "Edit")
            {
                // asset_fid is always written back with the existing header id, so the SET list
                // starts with a real assignment and every later fragment can begin with a comma.
                qAssetDetails = "update tbl_assetdetails set asset_fid=" + assetdetailsAssetFid;
                qAssetDetails += assettypefid == "NANAN" ? "" : ",assettype_fid=" + assettypefid;
                qAssetDetails += parentid == "NANAN" ? "" : ",parentid=" + parentid;
                qAssetDetails += inwardtypefid == "NANAN" ? "" : ",inwardtype_fid=" + inwardtypefid;
                qAssetDetails += ownershiptypefid == "NANAN" ? "" : ",ownershiptype_fid=" + ownershiptypefid;
                qAssetDetails += assetdetails.AssetDescription == "NANAN" ? "" : ",assetdetaildescription='" + Conversion.C.StrDBSafe(assetdetails.AssetDescription) + "'";
                qAssetDetails += purchasedate == "NANAN" ? "" : ",purchasedate=" + purchasedate;
                qAssetDetails += double.IsNaN(assetdetails.EstimatedLifeInYears) ? "" : ", estimatedlifeinyears=" + assetdetails.EstimatedLifeInYears;
                qAssetDetails += estimateLifeExpiryDt == "NANAN" ? "" : ",estimatedlifeexpirydate=" + estimateLifeExpiryDt;
                qAssetDetails += double.IsNaN(assetdetails.Qunatity) ? "" : ",quantity=" + assetdetails.Qunatity;
                qAssetDetails += assetdetails.AssetCodeNoDate == "NANAN" ? "" : ",assetcodenodate='" + assetdetails.AssetCodeNoDate.Replace("'", "''") + "'";
                qAssetDetails += assetdetails.AssetCode1 == "NANAN" ? "" : ",assetcode1='" + Conversion.C.StrDBSafe(assetdetails.AssetCode1) + "'";
                qAssetDetails += assetdetails.Barcode == "NANAN" ? "" : ",barcode='" + Conversion.C.StrDBSafe(assetdetails.Barcode) + "'";
                qAssetDetails += double.IsNaN(assetdetails.ForexLoss) ? "" : ",forexloss=" + assetdetails.ForexLoss;
                qAssetDetails += double.IsNaN(assetdetails.CenVat) ? "" : ",cenvat=" + assetdetails.CenVat;
                qAssetDetails += measurementunitfid == "NANAN" ? "" : ",measurementunit_fid=" + measurementunitfid;
                qAssetDetails += assetgroupfid == "NANAN" ? "" : ",assetgroup_fid=" + assetgroupfid;
                qAssetDetails += userfid == "NANAN" ? "" : ",assetuser_fid=" + userfid;
                qAssetDetails += vendorfid == "NANAN" ? "" : ",assetvendor_fid=" + vendorfid;
                qAssetDetails += manufacturerfid == "NANAN" ? "" : ",manufacturer_fid=" + manufacturerfid;
                qAssetDetails += assetdetails.SerialNo == "NANAN" ? "" : ",serialno='" + Conversion.C.StrDBSafe(assetdetails.SerialNo) + "'";
                qAssetDetails += assetdetails.ModelNo == "NANAN" ? "" : ",modelno='" + Conversion.C.StrDBSafe(assetdetails.ModelNo) + "'";
                qAssetDetails += assetdetails.ChassisNo == "NANAN" ? "" : ",chassisno='" + Conversion.C.StrDBSafe(assetdetails.ChassisNo) + "'";
                qAssetDetails += assetdetails.DocNo == "NANAN" ? "" : ",docno='" + Conversion.C.StrDBSafe(assetdetails.DocNo) + "'";
                qAssetDetails += Docdate == "NANAN" ? "" : ",docdate=" + Docdate;
                qAssetDetails += assetdetails.WarrantyType == "NANAN" ? "" : ",warrantytype='" + assetdetails.WarrantyType + "'";
                qAssetDetails += assetdetails.Color == "NANAN" ? "" : ",color='" + Conversion.C.StrDBSafe(assetdetails.Color) + "'";
                qAssetDetails += warrantyupto == "NANAN" ? "" : ",warrantyupto=" + warrantyupto;
                qAssetDetails += assetdetails.Shape == "NANAN" ? "" : ",shape='" + Conversion.C.StrDBSafe(assetdetails.Shape) + "'";
                qAssetDetails += assetdetails.Size == "NANAN" ? "" : ",size='" + Conversion.C.StrDBSafe(assetdetails.Size) + "'";
                qAssetDetails += assetdetails.MadeOf == "NANAN" ? "" : ",madeof='" + Conversion.C.StrDBSafe(assetdetails.MadeOf) + "'";
                qAssetDetails += assetdetails.BrandName == "NANAN" ? "" : ", brandname='" + Conversion.C.StrDBSafe(assetdetails.BrandName) + "'";
                qAssetDetails += assetdetails.AssetRemarks == "NANAN" ? "" : ",assetremarks='" + Conversion.C.StrDBSafe(assetdetails.AssetRemarks) + "'";
                qAssetDetails += assetdetails.AcBrief == "NANAN" ? "" : ",acbrief='" + assetdetails.AcBrief + "'";
                qAssetDetails += leasedate == "NANAN" ? "" : ",leasedate=" + leasedate;
                qAssetDetails += subcategoryfid == "NANAN" ? "" : ",subcategory_fid=" + subcategoryfid;
                qAssetDetails += overrideleasemethod == "NANAN" ? "" : ",overrideleasemethod=" + overrideleasemethod;
                qAssetDetails += deprforusefullife == "NANAN" ? "" : ",CalculateDeprOnExpiry=" + deprforusefullife;
                qAssetDetails += considerparentassetscapitdatefordep == "NANAN" ? "" : ",useparentdate=" + considerparentassetscapitdatefordep;
                qAssetDetails += manufacturingdate == "NANAN" ? "" : ",manufacturingdate=" + manufacturingdate;
                qAssetDetails += quantitywisedepr == "NANAN" ? "" : ",quantitywisedepr=" + quantitywisedepr;
                // The update is keyed on detail id, company and asset code together.
                qAssetDetails = qAssetDetails + " where assetdetail_pid=" + assetdetailsid + " and company_fid=" + Users.CompanyId + " and assetcode='" + assetdetails.AssetCode.Replace("'", "''") + "';";
            }
            else
            {
                // The insert lists every column in fixed order. Lookup values are spliced raw as
                // numbers, subqueries or null, and text values are quoted.
                qAssetDetails = "insert into tbl_assetdetails(asset_fid, assettype_fid,parentid, inwardtype_fid, ownershiptype_fid,"
                                + "assetdetaildescription, purchasedate, estimatedlifeinyears, estimatedlifeexpirydate, quantity, "
                                + " assetcode,assetcodenodate, assetcode1, barcode,  forexloss,  cenvat,   measurementunit_fid,"
                                + "assetgroup_fid, assetuser_fid,assetvendor_fid,  manufacturer_fid, serialno, modelno, chassisno, docno, docdate,"
                                + "warrantytype, color, warrantyupto, shape, size, madeof,  brandname, company_fid,assetremarks,"
                                + " acbrief,leasedate,subcategory_fid,overrideleasemethod,CalculateDeprOnExpiry,useparentdate,manufacturingdate,quantitywisedepr) values ("
                                + assetfid + "," + assettypefid + "," + parentid + "," + inwardtypefid + "," + ownershiptypefid
                                + ",'" + Conversion.C.StrDBSafe(assetdetails.AssetDescription) + "'," + purchasedate + "," + assetdetails.EstimatedLifeInYears + "," + estimateLifeExpiryDt + "," + assetdetails.Qunatity
                                + ",'" + assetdetails.AssetCode.Replace("'", "''") + "','" + assetdetails.AssetCodeNoDate.Replace("'", "''") + "'" + ",'" + Conversion.C.StrDBSafe(assetdetails.AssetCode1) + "','" + Conversion.C.StrDBSafe(assetdetails.Barcode) + "'," + assetdetails.ForexLoss + "," + assetdetails.CenVat + ""
                + "," + measurementunitfid + ""
                + "," + assetgroupfid + "," + userfid + "," + vendorfid + "," + manufacturerfid + ",'" + Conversion.C.StrDBSafe(assetdetails.SerialNo) + "','" + Conversion.C.StrDBSafe(assetdetails.ModelNo) + "'," + "'" + Conversion.C.StrDBSafe(assetdetails.ChassisNo) + "','" + Conversion.C.StrDBSafe(assetdetails.DocNo) + "'," + Docdate + ",'" + assetdetails.WarrantyType + "'"
                + ",'" + Conversion.C.StrDBSafe(assetdetails.Color) + "'," + warrantyupto + ",'" + Conversion.C.StrDBSafe(assetdetails.Shape) + "','" + Conversion.C.StrDBSafe(assetdetails.Size) + "','" + Conversion.C.StrDBSafe(assetdetails.MadeOf) + "','" + Conversion.C.StrDBSafe(assetdetails.BrandName) + "'" + "," + Users.CompanyId
                + ",'" + Conversion.C.StrDBSafe(assetdetails.AssetRemarks) + "','" + assetdetails.AcBrief + "'," + leasedate + "," + subcategoryfid + "," + overrideleasemethod + "," + deprforusefullife + ","
                + considerparentassetscapitdatefordep + "," + manufacturingdate + "," + quantitywisedepr + ");";
            }
            // Same sp_output call as in GenerateId. s_id carries the id of the inserted detail
            // row.
            Hashtable incModel = new Hashtable();
            incModel["s_query"] = qAssetDetails;
            Hashtable assetoutput = new Hashtable();
            assetoutput["s_id"] = "";
            assetoutput = dtr.output(incModel, assetoutput, "sp_output", out  dtr.Err);
            if (dtr.Err.Length > 0)
            {
                sb.AppendLine("-    Creating asset component(asset detail description : "+assetdetails.AssetDescription+").");
                sb.AppendLine("         Error details : " + dtr.Err);
            }
            // An unparsable id leaves 0, which makes InsertData skip vouchers, costs and rates for
            // the row.
            string lastInsertId = assetoutput["s_id"].ToString();
            int assetdetailsID = 0;
            int.TryParse(lastInsertId, out assetdetailsID);
            // The description is appended after "|" for the caller. In InsertData only the text
            // before any further "|" in it reaches assetTemp[1].
            if (PK == "Edit")
            {
                return assetdetailsid + "|" + assetdetails.AssetDescription;
            }
            else
            {
                return assetdetailsID + "|" + assetdetails.AssetDescription;
            }
        }

        /// <summary>
        /// Finds the first "parent-N" code, counting N from 1, that is not among the codes returned
        /// by the "AssetCode" handler for this parent. Example: existing "P1-1" and "P1-2" give
        /// "P1-3". When the handler returns no rows, the parent code itself is returned.
        /// </summary>
        private string GenerateAssetcodeBasedonParent(string parentassecode)
        {
            FamsData f = (FamsData)GetInstance.GetClass("AssetCode");
            Hashtable h = new Hashtable();
            string parentcode = parentassecode;
            h["Type"] = "GetAssetCode";
            h["assetcode"] = parentcode;
            DataTable dtCodes = f.SelectData(h);
            string newcode = parentcode;
            if (dtCodes != null && dtCodes.Rows.Count > 0)
            {
                int suffix = 1;
                // The loop ends at the first suffix not present in dtCodes, and that set is
                // finite.
                while (true)
                {
                    newcode = parentcode + "-" + suffix;
                    DataRow[] rows = dtCodes.Select("assetcode='" + newcode.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                    {
                        break;
                    }
                    suffix++;
                }
            }
            return newcode;
        }

        /// <summary>
        /// In-use book ids, loaded once by the parameterised constructor. It drives the per-book
        /// loop in EnterCostRate.
        /// </summary>
        private DataTable dtBook = new DataTable();
        /// <summary>
        /// Error log shared by GenerateId and GenerateDetailId. It is not created in this class, so
        /// the caller must assign it.
        /// </summary>
        public StringBuilder sb;
        /// <summary>
        /// The sheet being imported. GetCellData reads cells by column name and row index from it.
        /// </summary>
        DataTable dtExcel = new DataTable();
        /// <summary>
        /// Mapping grid whose items line up, by position, with dtExcel's columns. GetMapGridData
        /// reads each item's ddlExcelFields selection.
        /// </summary>
        private RadGrid dgMapFields;
        private System.Windows.Forms.ProgressBar pb;
        private System.Windows.Forms.Label lbl_pb;
        private int prev;
        private int pres;
        private int previd;

        /// <summary>
        /// Binds the sheet and mapping grid and loads the company's in-use books. dt is stored by
        /// reference, so InsertData's Clear empties the caller's table.
        /// </summary>
        public Asset(DataTable dt, RadGrid _dgMapFields)
        {
            dtExcel = dt;
            dgMapFields = _dgMapFields;
            dtBook = GetBooks();
        }
        private int GetCellIndex(string ColumnName)
        {
            // Ordinal of the named sheet column, used as the index into the mapping grid's items.
            return dtExcel.Columns[ColumnName].Ordinal;
        }
        /// <summary>
        /// Returns the trimmed text of a cell, or "" when the column does not exist, the cell is
        /// empty, or the cell holds "&amp;nbsp;".
        /// </summary>
        private string GetCellData(int j, string fieldname)
        {
            String str = "";
            if (dtExcel.Columns.Contains(fieldname))
            {
                str = Conversion.C.Str(dtExcel.Rows[j][fieldname]).Trim();
                if (str == null || str == "" || str == "&nbsp;")
                {
                    str = "";
                }
                else
                {
                    return str;
                }
            }
            return str;
        }

        /// <summary>
        /// Returns the text selected in the ddlExcelFields list of the grid item at the named
        /// column's position in dtExcel. cellIndex is not used. "Please Select" there means the
        /// column is unmapped.
        /// </summary>
        private string GetMapGridData(string fieldname, int cellIndex)
        {
            string val = "";
            DropDownList ddlExcelFields = (DropDownList)dgMapFields.Items[GetCellIndex(fieldname)].FindControl("ddlExcelFields");
            val = ddlExcelFields.SelectedItem.Text;
            return val;
        }

        /// <summary>
        /// Builds the next code from the "AssetCodeImport" handler's width, padding and prefix and
        /// suffix settings. It returns "prefix|number|suffix" rather than a joined code.
        /// </summary>
        public string GetAssetCode_old(int assetid)
        {
            DAL.DataTier dt = new DAL.DataTier();
            FamsData f = (FamsData)GetInstance.GetClass("AssetCodeImport");
            object o = "AssetCode|" + assetid;
            DataTable dtCo = f.SelectData(o);
            int width = Conversion.C.Int(Conversion.C.Str(dtCo.Rows[0]["width"]));
            string prefix = Conversion.C.Str(dtCo.Rows[0]["prefillwithzero"]);
            string prefixm = Conversion.C.Str(dtCo.Rows[0]["prefixmain"]);
            string suffixm = Conversion.C.Str(dtCo.Rows[0]["suffixmain"]);
            o = "MainCode|" + prefix + "|" + prefixm + "|" + suffixm;
            DataTable dtMn = f.SelectData(o);
            int code = Conversion.C.Int(dtMn.Rows[0]["code"]);
            string MngenCode = Conversion.C.Str(code + 1);
            int length = MngenCode.Length;
            if (Conversion.C.Str(dtCo.Rows[0]["prefillwithzero"]) != "")
            {
                for (int i = 0; i < width; i++)
                {
                    if (length < width)
                    {
                        MngenCode = Conversion.C.Str(dtCo.Rows[0]["prefillwithzero"]) + MngenCode;
                        length = MngenCode.Length;
                    }
                }
            }
            return Conversion.C.Str(dtCo.Rows[0]["prefixmain"]) + "|" + MngenCode + "|" + Conversion.C.Str(dtCo.Rows[0]["suffixmain"]);
        }
        /// <summary>
        /// Produces the next asset code from the company's code settings for this detail. Prefix
        /// and suffix have their entity tokens replaced, the highest existing number is increased
        /// by one, raised to the configured start number, and left-padded to width.
        /// </summary>
        public string GetAssetCode(FieldNames.AssetDetails assetdetails)
        {
            DAL.DataTier dt = new DAL.DataTier();
            FamsData f = (FamsData)GetInstanceImport.GetClass("AssetCodeImport");
            Hashtable h = new Hashtable();
            h["Type"] = "AssetCode";
            h["Class"] = assetdetails;
            DataTable dtCo = f.SelectData(h);
            int width = Conversion.C.Int(Conversion.C.Str(dtCo.Rows[0]["width"]));
            string prefix = Conversion.C.Str(dtCo.Rows[0]["prefillwithzero"]);
            string prefixm = ReplaceParams("prefixmain", dtCo);
            string suffixm = ReplaceParams("suffixmain", dtCo);
            int startnumberwith = Conversion.C.Int(dtCo.Rows[0]["startnumberwith"]);
            int categorynumber = Conversion.C.Int(dtCo.Rows[0]["categorynumber"]);
            // The MainCode lookup strips date tokens from prefix and suffix so numbering matches
            // codes stored without dates. When category numbering is on, it is restricted to the
            // category's pid; otherwise 0 is passed.
            string o = "MainCode|" + prefix + "|" + ReplaceDates(prefixm, "") + "|" + ReplaceDates(suffixm, "") + "|" + (categorynumber > 0 ? Conversion.C.Int(dtCo.Rows[0]["assetcategory_pid"]) : 0);
            DataTable dtMn = f.SelectData(o);
            int code = Conversion.C.Int(dtMn.Rows[0]["code"]);
            string MngenCode = Convert.ToString(code + 1);
            // Example: with the start number 1000 and highest existing code 12, the next code is
            // 1000 instead of 13.
            if (startnumberwith > (code + 1))
            {
                MngenCode = Conversion.C.Str(startnumberwith);
            }

            int length = MngenCode.Length;
            // The pad string is prefixed until the length reaches width. Example: width 5, pad
            // "0", next number 42 gives "00042". At most width prefixes are added, and numbers
            // already at or above width stay as they are.
            if (Convert.ToString(dtCo.Rows[0]["prefillwithzero"]) != "")
            {
                for (int i = 0; i < width; i++)
                {
                    if (length < width)
                    {
                        MngenCode = Convert.ToString(dtCo.Rows[0]["prefillwithzero"]) + MngenCode;
                        length = MngenCode.Length;
                    }
                }
            }
            // Date tokens are still present in prefixm and suffixm here. GenerateDetailId fills
            // them from the row's dates afterwards.
            return prefixm + MngenCode + suffixm;
        }

        /// <summary>
        /// Fills entity tokens such as [BLOCK_CODE] or [GROUP_CODE] in the given pattern column
        /// from the same row's code columns.
        /// </summary>
        public string ReplaceParams(string column, DataTable dtCode)
        {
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
        /// <summary>
        /// Replaces every purchase-date and use-date token with the same text. Callers pass "" to
        /// strip all date tokens.
        /// </summary>
        public string ReplaceDates(string code, string date)
        {
            code = code
                    .Replace("[PURCHASEDATE_ddmmyyyy]", date)
                    .Replace("[PURCHASEDATE_DAY]", date)
                    .Replace("[PURCHASEDATE_ddMMMyyyy]", date)
                    .Replace("[PURCHASEDATE_MONTH]", date)
                    .Replace("[PURCHASEDATE_MONTHNAME]", date)
                    .Replace("[PURCHASEDATE_YEAR]", date)
                    .Replace("[PURCHASEDATE_YEAR2DIGIT]", date)
                    .Replace("[PURCHASE_FY_YYYY]", date)
                    .Replace("[PURCHASE_FY_YY]", date);
            code = code
                    .Replace("[USEDATE_ddmmyyyy]", date)
                    .Replace("[USEDATE_DAY]", date)
                    .Replace("[USEDATE_ddMMMyyyy]", date)
                    .Replace("[USEDATE_MONTH]", date)
                    .Replace("[USEDATE_MONTHNAME]", date)
                    .Replace("[USEDATE_YEAR]", date)
                    .Replace("[USEDATE_YEAR2DIGIT]", date);
            return code;
        }
        /// <summary>
        /// Fills purchase-date tokens from the date text. A blank or "?" date removes them.
        /// Financial-year tokens are handled by ReplaceWithFinancialYear.
        /// </summary>
        public string ReplacePurchaseDates(string code, string date)
        {
            if (date == "" || date == "?")
            {
                code = code
                    .Replace("[PURCHASEDATE_ddmmyyyy]", date)
                    .Replace("[PURCHASEDATE_DAY]", date)
                    .Replace("[PURCHASEDATE_ddMMMyyyy]", date)
                    .Replace("[PURCHASEDATE_MONTH]", date)
                    .Replace("[PURCHASEDATE_MONTHNAME]", date)
                    .Replace("[PURCHASEDATE_YEAR]", date)
                    .Replace("[PURCHASEDATE_YEAR2DIGIT]", date)
                    .Replace("[PURCHASE_FY_YYYY]", date)
                    .Replace("[PURCHASE_FY_YY]", date);
                return code;
            }
            // The date is parsed after conversion by DAL.MSDataTier.yy_mm_dd. Day and month are
            // zero-padded to two digits, and the month name uses the "MMM" format.
            DateTime dtDate = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date));
            code = code
                    .Replace("[PURCHASEDATE_ddmmyyyy]", dtDate.ToString("ddMMyyyy"))
                    .Replace("[PURCHASEDATE_ddMMMyyyy]", dtDate.ToString("ddMMMyyyy"))
                    .Replace("[PURCHASEDATE_DAY]", dtDate.Day.ToString().PadLeft(2, '0'))
                    .Replace("[PURCHASEDATE_MONTH]", dtDate.Month.ToString().PadLeft(2, '0'))
                    .Replace("[PURCHASEDATE_MONTHNAME]", dtDate.ToString("MMM"))
                    .Replace("[PURCHASEDATE_YEAR]", dtDate.Year.ToString())
                    .Replace("[PURCHASEDATE_YEAR2DIGIT]", dtDate.ToString("yy"));
            if (code.Contains("[PURCHASE_FY_YYYY]") || code.Contains("[PURCHASE_FY_YY]"))
            {
                code = ReplaceWithFinancialYear(code, date);
            }
            return code;
        }
        /// <summary>
        /// Fills financial-year tokens for a year running from April to March.
        /// </summary>
        private string ReplaceWithFinancialYear(string code, string date)
        {
            DateTime dtDate = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date)); ;
            int mm = dtDate.Month;
            int yy = dtDate.Year;
            int fromYear = 0, toYear = 0;
            string strFY_YYYY = "", strFY_YY = "";
            // January to March belong to the year that started the previous April. Example: 15 Feb
            // 2021 gives "2020-2021" and "20-21", while 10 May 2021 gives "2021-2022" and "21-22".
            if (mm < 4)
            {
                toYear = yy;
                fromYear = toYear - 1;
            }
            else
            {
                fromYear = yy;
                toYear = fromYear + 1;
            }
            strFY_YYYY = fromYear + "-" + toYear;
            // Two-digit forms drop the first two characters of each four-digit year.
            strFY_YY = Conversion.C.Str(fromYear).Substring(2) + "-" + Conversion.C.Str(toYear).Substring(2);
            code = code.Replace("[PURCHASE_FY_YYYY]", strFY_YYYY).Replace("[PURCHASE_FY_YY]", strFY_YY);
            return code;
        }
        /// <summary>
        /// Fills use-date tokens from the date text, as ReplacePurchaseDates does for purchase
        /// dates.
        /// </summary>
        public string ReplaceUseDates(string code, string date)
        {
            // A blank or "?" use date does not remove the tokens. It replaces them with the
            // markers $UD1$ to $UD7$, which stay in the stored code.
            if (date == "" || date == "?")
            {
                code = code
                    .Replace("[USEDATE_ddmmyyyy]", "$UD1$")
                    .Replace("[USEDATE_DAY]", "$UD2$")
                    .Replace("[USEDATE_ddMMMyyyy]", "$UD3$")
                    .Replace("[USEDATE_MONTH]", "$UD4$")
                    .Replace("[USEDATE_MONTHNAME]", "$UD5$")
                    .Replace("[USEDATE_YEAR]", "$UD6$")
                    .Replace("[USEDATE_YEAR2DIGIT]", "$UD7$");
                return code;
            }
            DateTime dtDate = Conversion.C.Date(DAL.MSDataTier.yy_mm_dd(date));
            code = code
                    .Replace("[USEDATE_ddmmyyyy]", dtDate.ToString("ddMMyyyy"))
                    .Replace("[USEDATE_ddMMMyyyy]", dtDate.ToString("ddMMMyyyy"))
                    .Replace("[USEDATE_DAY]", dtDate.Day.ToString().PadLeft(2, '0'))
                    .Replace("[USEDATE_MONTH]", dtDate.Month.ToString().PadLeft(2, '0'))
                    .Replace("[USEDATE_MONTHNAME]", dtDate.ToString("MMM"))
                    .Replace("[USEDATE_YEAR]", dtDate.Year.ToString())
                    .Replace("[USEDATE_YEAR2DIGIT]", dtDate.ToString("yy"));
            return code;
        }

        /// <summary>
        /// Creates an instance without a sheet, grid or books. dtBook and dtExcel stay empty and
        /// dgMapFields stays null.
        /// </summary>
        public Asset()
        {
        }
    }

}
