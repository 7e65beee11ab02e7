/*
 * Saves, edits, splits, deletes and reads asset detail rows for the current company by building
 * SQL text and passing it to one MSDataTier instance. InsertData chooses its work from the keys of
 * a Hashtable: a new asset, a bulk change of classification fields with history rows, an update of
 * secondary details, a split of one asset into several new ones, or a copy of an existing row as
 * one split part. Values go into quoted literals through SqlText. During a split, CreateSql turns
 * the source asset's rows into insert text, which is stored in tbl_assetsplit before the source
 * rows are deleted. The uni field records the last stage reached and is appended to error details,
 * so each stage sets it before its query runs.
 */
using DAL;
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace MsSqlDb
{
    /// <summary>
    /// Concrete FamsData for asset details whose overrides take loosely typed objects: InsertData
    /// and UpdateData expect a Hashtable, DeleteData and SelectObject a FieldNames.AssetDetails,
    /// and SelectData either a string or a FieldNames.AssetDetails.
    /// </summary>
    public class MstAssetDetails : FamsData
    {
        /// <summary>
        /// Single data-tier instance shared by every method here; its Err field is passed as the
        /// out argument of each call, so when a message is shown it holds the error text of the
        /// most recent call.
        /// </summary>
        private MSDataTier dtr = new MSDataTier();
        /// <summary>
        /// Stage code set before each group of queries and appended to the detail text of the
        /// failure messages, so that text shows which stage ran last; it is a field that nothing
        /// resets, so its value carries over between calls on the same instance.
        /// </summary>
        private string uni = "";

        /// <summary>
        /// Dispatches on the keys of the Hashtable. AssetDetails, Modify and OtherDetails are
        /// mutually exclusive, while Split and SplitAsset are tested separately afterwards, so a
        /// table holding several keys runs several stages. Returns -98 or -99 for a refused insert,
        /// the new id for SplitAsset, and otherwise s, where any positive value shows the success
        /// message.
        /// </summary>
        public override int InsertData(object o)
        {
            int pid = 0;
            string sQuery = "";
            // s is the result reported at the end; it stays 0 when no branch assigns it, and that
            // leads to the error message.
            int s = 0;

            Hashtable inputValues = (Hashtable)o;


            if (inputValues.ContainsKey("AssetDetails"))
            {
                // Without a license and outside debug mode, each company is capped: once its count
                // of detail rows exceeds 25, the insert is refused with -98 before any field is
                // read.
                if (!AppManager.IsLicensed && !AppManager.DebugMode)
                {
                    string chkcount = "select count(*) from tbl_assetdetails where company_fid=" + Users.CompanyId;
                    int existingCount = Conversion.C.Int(dtr.GetExecuteScalar(chkcount, out dtr.Err));
                    if (existingCount > 25)
                    {
                        DisplayMessage.ShowMessage(2, "Evaluation copy does not permit adding more than 25 assets.", dtr.Err);
                        return -98;
                    }
                }

                // The field object sits under the same key that selected this branch.
                FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)inputValues["AssetDetails"];
                // The purchase date is always quoted and, unlike the other two dates, has no null
                // case.
                string purchasedate = "'" + MSDataTier.yymmdd(detFld.PurchaseDate) + "'";

                string endDate = "";
                string leaseDate = "";
                // An empty or null expiry date becomes the bare SQL keyword null, otherwise a
                // quoted date string, so the value is spliced into the insert without further
                // quotes.
                if (detFld.EstimatedLifeExpiryDate == "" || detFld.EstimatedLifeExpiryDate == null)
                {
                    endDate = "null";
                }
                else
                {
                    endDate = "'" + MSDataTier.yymmdd(detFld.EstimatedLifeExpiryDate) + "'";
                }

                if (detFld.LeaseDate == "" || detFld.LeaseDate == null)
                {
                    leaseDate = "null";
                }
                else
                {
                    leaseDate = "'" + DataTier.yymmdd(detFld.LeaseDate) +"'";
                }

               



                // Stage code for the duplicate check; if the method fails later, the last code set
                // here or below appears in the error detail.
                uni = "0621";

                // Asset codes must be unique within a company; SqlText doubles quotes, so a code
                // such as A'1 is written as A''1 inside the literal.
                string chk = "select * from tbl_assetdetails where assetcode = '" + SqlText(detFld.AssetCode) + "' and company_fid=" + Users.CompanyId+"";

                // When checkloginexist reports true for this query, the method stops with -99 and
                // nothing is inserted.
                if (dtr.checkloginexist(chk, out dtr.Err))
                {
                    DisplayMessage.ShowMessage(2, "Asset with same code  already exists.", dtr.Err);
                    return -99;
                }
                
                uni = "0622";

                // Text fields go through SqlText inside quotes and the three dates are spliced as
                // built above. SubCategory_fid, ParentId, QuantitywiseDepr and UseParentDate are
                // concatenated unquoted, so they must already render as valid SQL values.
                sQuery = "insert into tbl_assetdetails(asset_fid,assettype_fid,inwardtype_fid,ownershiptype_fid," +
                "assetcode,assetcode1,barcode,assetdetaildescription,assetremarks,estimatedlifeexpirydate," +
                "estimatedlifeinyears,purchasedate,cenvat,forexloss,quantity,measurementunit_fid,NewAsset,company_fid,acbrief,subcategory_fid,parentid,quantitywisedepr,leasedate,useparentdate" +
                ") values ('" + SqlText(detFld.Asset_Fid) + "','" + SqlText(detFld.AssetType_Fid) + "','" + SqlText(detFld.InwardType_Fid) + "','" + SqlText(detFld.OwnershipType_Fid) + "','" + SqlText(detFld.AssetCode) + "','" + SqlText(detFld.AssetCode1) +"','" + SqlText(detFld.Barcode) + "','" + SqlText(detFld.AssetDescription) +
                "','" + SqlText(detFld.AssetRemarks) + "'," + endDate + ",'" + SqlText(detFld.EstimatedLifeInYears) + "'," + purchasedate + ",'" + SqlText(detFld.CenVat) + "','" + SqlText(detFld.ForexLoss) +
                "','" + SqlText(detFld.Qunatity) + "','" + SqlText(detFld.MeasurementUnit_Fid) + "','" + SqlText(detFld.NewAsset) + "'," + Users.CompanyId + ", '" + SqlText(detFld.AcBrief) + "'," + detFld.SubCategory_fid + "," + detFld.ParentId+ "," + detFld.QuantitywiseDepr+ "," + leaseDate +","+detFld.UseParentDate+")";



                // The insert runs through the sp_output procedure, with the statement in s_query;
                // the new row's id comes back in the s_id output entry.
                Hashtable hInput = new Hashtable();
                hInput.Add("s_query", sQuery);
                Hashtable hOut = new Hashtable();
                hOut.Add("s_id", "");
                hOut = dtr.output(hInput, hOut, "sp_output", out dtr.Err);
                string sid = hOut["s_id"].ToString();
                pid = 0;
                // TryParse leaves pid at 0 when s_id is empty or not numeric, so a failed insert
                // ends in the error message rather than in an exception.
                Int32.TryParse(sid, out pid);
                s = pid;
            }
            else if (inputValues.ContainsKey("Modify"))
            {
                // CompIds is a comma-separated list of detail ids; entries that Conversion.C.Int
                // does not turn into a positive number are skipped, so "12,0,15" processes 12 and
                // 15.
                string compids = Conversion.C.Str(inputValues["CompIds"]);
                string[] compid = compids.Split(',');
                FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)inputValues["Fields"];

                // A single change date, taken from Cdate, is stamped on every history row in the
                // batch.
                string cDate = DataTier.yymmdd(Conversion.C.Str(inputValues["Cdate"]));


                for (int j = 0; j < compid.Length; j++)
                {
                    if (Conversion.C.Int(compid[j]) > 0)
                    {
                        string sCon = "";

                        // An input of "0" means leave the field unchanged: the history's new-value
                        // column then reads the current value by subquery instead of using the
                        // input.
                        string AssetTypeId = detFld.AssetType_Fid == "0" ? "select AssetType_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] : "'" + SqlText(detFld.AssetType_Fid) + "'";
                        string InwardTypeFid = detFld.InwardType_Fid == "0" ? "select InwardType_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] : "'" + SqlText(detFld.InwardType_Fid) + "'";
                        string OwnershipTypeFid = detFld.OwnershipType_Fid == "0" ? "select OwnershipType_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] : "'" + SqlText(detFld.OwnershipType_Fid) + "'";

                        // The two integer fields use 0 for the same meaning.
                        string AssetuserFid = detFld.AssetUser_Fid != 0 ? detFld.AssetUser_Fid.ToString() : "select AssetUser_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j];

                        string SubCategoryFid = detFld.SubCategory_fid != 0 ? detFld.SubCategory_fid.ToString() : "select SubCategory_fid from tbl_assetdetails where assetdetail_pid=" + compid[j];



                        // sCon collects SET assignments only for the fields being changed, each
                        // ending in a comma.
                        if (detFld.AssetType_Fid != "0")
                        {
                            sCon = sCon + " AssetType_Fid='" + SqlText(detFld.AssetType_Fid) + "',";
                        }

                        if (detFld.InwardType_Fid != "0")
                        {
                            sCon = sCon + " InwardType_Fid='" + SqlText(detFld.InwardType_Fid) + "',";
                        }

                        if (detFld.OwnershipType_Fid != "0")
                        {
                            sCon = sCon + "OwnershipType_Fid='" + SqlText(detFld.OwnershipType_Fid) + "',";
                        }

                        if (detFld.AssetUser_Fid > 0)
                        {
                            sCon = sCon + " AssetUser_Fid='" + detFld.AssetUser_Fid + "',";
                        }

                        if (detFld.SubCategory_fid > 0)
                        {
                            sCon = sCon + "SubCategory_fid='" + detFld.SubCategory_fid + "',";
                        }


                        // History row of type 'C' for this id: each old column is read from the
                        // current row, and each new column is the input value or the current value
                        // chosen above.
                        sQuery = sQuery + "insert into tbl_assethistory(type, type_id,oldAssetType_Fid,oldInwardType_Fid,oldOwnershipType_Fid,oldAssetUser_Fid,oldSubCategory_fid,newAssetType_Fid,newInwardType_Fid," +
                            "newOwnershipType_Fid,newAssetUser_Fid,newSubCategory_fid, company_fid, changedate) ( select 'C',";
                        sQuery = sQuery + "'" + compid[j] + "',(select AssetType_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] + ") as oldAssetType_Fid,";
                        sQuery = sQuery + "(select InwardType_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] + ") as oldInwardType_Fid,";
                        sQuery = sQuery + "(select OwnershipType_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] + ") as oldOwnershipType_Fid,";
                        sQuery = sQuery + "(select AssetUser_Fid from tbl_assetdetails where assetdetail_pid=" + compid[j] + ") as oldAssetUser_Fid,";
                        sQuery = sQuery + "(select SubCategory_fid from tbl_assetdetails where assetdetail_pid=" + compid[j] + ") as oldSubCategory_fid,";
                        sQuery = sQuery + "(" + AssetTypeId + ") as newAssetType_Fid,";
                        sQuery = sQuery + "(" + InwardTypeFid + ") as newInwardType_Fid,";
                        sQuery = sQuery + "(" + OwnershipTypeFid + ") as newOwnershipType_Fid,";
                        sQuery = sQuery + "(" + AssetuserFid + ") as newAssetUser_Fid,";
                        sQuery = sQuery + "(" + SubCategoryFid + ") as newSubCategory_fid,";
                        sQuery = sQuery + Users.CompanyId + ",'" + cDate + "');";


                        // The update follows the history insert in the same batch, so the history
                        // subqueries see the values from before the change. The assignment
                        // company_fid=company_fid closes the SET list after sCon's trailing comma
                        // and keeps the statement valid when no field changes.
                        sQuery = sQuery + "update tbl_assetdetails set  " + sCon + " company_fid=company_fid where assetdetail_pid='" + compid[j] + "';";

                    }
                }
                // Every statement ends with a semicolon; the last one is trimmed before the whole
                // batch runs in a single UpdateDB call. With no valid ids, sQuery stays empty,
                // nothing runs and s stays 0.
                if (sQuery.Length > 2)
                {
                    sQuery = sQuery.Substring(0, sQuery.Length - 1);
                    s = dtr.UpdateDB(sQuery, out dtr.Err);
                }

            }
            else if (inputValues.ContainsKey("OtherDetails"))
            {
                // Updates the secondary descriptive fields of one existing row, chosen by
                // AssetDetial_Pid.
                FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)inputValues["OtherDetails"];
                string docDate = "";
                // Only an empty string maps to SQL null here; any other value, null included, goes
                // through yymmdd.
                if (detFld.DocDate == "")
                {
                    docDate = "null";
                }
                else
                {
                    docDate = "'" + MSDataTier.yymmdd(detFld.DocDate) + "'";
                }
                string warrantyDate = "";
                if (detFld.WarrantyUpto == "")
                {
                    warrantyDate = "null";
                }
                else
                {
                    warrantyDate = "'" + MSDataTier.yymmdd(detFld.WarrantyUpto) + "'";
                }


                uni = "0623";

                pid = detFld.AssetDetial_Pid;

                sQuery = "";

                // company_fid is rewritten to the current company, and the row is chosen by
                // assetdetail_pid alone.
                sQuery = "update tbl_assetdetails set manufacturer_fid='" + SqlText(detFld.Manufacturer_Fid) + "',serialno='" + SqlText(detFld.SerialNo) + "',modelno='" + SqlText(detFld.ModelNo) + "',chassisno='" + SqlText(detFld.ChassisNo) +
                   "',docno='" + SqlText(detFld.DocNo) + "',docdate=" + docDate + ",warrantyupto=" + warrantyDate + ",assetuser_fid='" + SqlText(detFld.AssetUser_Fid) + "',color='" + SqlText(detFld.Color) + "',shape='" + SqlText(detFld.Shape) +
                    "',size='" + SqlText(detFld.Size) + "',madeof='" + SqlText(detFld.MadeOf) + "',warrantytype='" + SqlText(detFld.WarrantyType) + "',brandname='" + SqlText(detFld.BrandName) + "',company_fid='" + Users.CompanyId +
                    "',image1='" + SqlText(detFld.Image1) + "',image2='" + SqlText(detFld.Image2) + "',image3='" + SqlText(detFld.Image3) + "',image4='" + SqlText(detFld.Image4) +
                    "',image5='" + SqlText(detFld.Image5) + "' where assetdetail_pid='" + SqlText(detFld.AssetDetial_Pid) + "'";


                s = dtr.UpdateDB(sQuery, out dtr.Err);
            }

            // Split is tested apart from the chain above, so it can follow one of those branches
            // in the same call; it rebuilds sQuery from empty. It expects ratio and aid arrays
            // with at least count entries, sid as the tbl_assetsplit id, and assetDtlId as the
            // source detail id.
            if (inputValues.ContainsKey("Split"))
            {
                uni = "0624+";

                double[] ratio = (double[])inputValues["ratio"];
                double[] cost = (double[])inputValues["cost"];
                string[] arr = (string[])inputValues["aid"];
                string _sid = Conversion.C.Str(inputValues["sid"]);
                int count = Conversion.C.Int(inputValues["count"]);

                sQuery = "";



                // detail is a text dump of the source asset: inserts for its tbl_assetdetails row,
                // the marker %%%, then inserts for its rows in the dependent tables. CreateSql
                // produces all of it before anything below is deleted.
                string detail = "";
                string assetid = inputValues["assetDtlId"].ToString();
                detail += CreateSql("tbl_assetdetails", assetid, "assetdetail_pid") + "%%%";
                detail += CreateSql("tbl_assetcost", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetrates", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetdetailbalances", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetwriteoffdetails", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetsaledetails", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetdiscarddetails", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetamcdetails", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetinsurancedetails", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetmarketvaluationdetails", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetverificationdetail", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_assetvouchers", assetid, "assetdetail_fid");
                detail += CreateSql("tbl_udfdetails", assetid, "assetdetail_fid");





                // For a child split, the dump is prefixed with ^^^ and appended to the existing
                // sqldump text through TEXTPTR and UPDATETEXT with null offset and length;
                // otherwise SqlDump is replaced. In both forms detail sits inside a quoted
                // literal, which is why CreateSql quotes its values twice.
                if (Conversion.C.Int(inputValues["IsChild"]) == 1)
                {
                    sQuery = sQuery + "DECLARE @sql binary(16);SELECT @sql = TEXTPTR(sqldump) FROM tbl_assetsplit  WHERE assetsplit_pid=" + _sid + ";UPDATETEXT tbl_assetsplit.sqldump @sql null null '^^^" + detail + "';";
                }
                else
                {
                    sQuery = sQuery + "update tbl_assetsplit set SqlDump='" + detail + "' where assetsplit_pid=" + _sid + ";";
                }

                // For each new detail id arr[j], the source's rows in each dependent table are
                // copied with the detail id replaced, and amounts are multiplied by ratio[j] and
                // rounded to whole units; for example, cost 10000 with ratio 0.35 becomes 3500.
                for (int j = 0; j < count; j++)
                {
                    // Links the new detail to the split record.
                    sQuery = sQuery + "insert into tbl_assetsplitdetails(assetsplit_fid, newassetdetail_fid, company_fid) " +
                        "values(" + _sid + "," + arr[j] + "," + Users.CompanyId + ");";
                    sQuery = sQuery + "insert into tbl_assetcost(assetdetail_fid,book_fid,cost,accdep,usedate,company_fid) " +
                        " (select " + arr[j] + ",book_fid,round(cost*" + ratio[j] + ",0),round(accdep*" + ratio[j] + ",0),usedate,company_fid " +
                        "from tbl_assetcost where assetdetail_fid=" + assetid + ");";



                    // Only rate rows marked firstrecord=1 are copied to the new detail.
                    sQuery = sQuery + "insert into tbl_assetrates(assetdetail_fid , period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, " +
                        "defaultshift, shiftapplicable, doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, " +
                        "writeoffwdvpercentForSLMOnly, addldeprate, company_fid, firstrecord) " +
                        "(select  " + arr[j] + ", period_fid, book_fid, defaultdeprate, depmethod_fid, deprate, defaultshift, shiftapplicable, " +
                        "doubleshiftdeprate, tripleshiftdeprate, defaultwriteoff, writeoffbelowlimit, writeoffwdvpercent, writeoffwdvpercentForSLMOnly, " +
                        "addldeprate, company_fid, firstrecord from tbl_assetrates where " +
                        "assetdetail_fid=" + assetid + " and firstrecord=1);";


                    // Balances scale every money column by the ratio; days, months, current
                    // assignments, dates and rates are copied unchanged.
                    sQuery = sQuery + "insert into tbl_assetdetailbalances(assetdetail_fid, period_fid, book_fid, openingbal, costaddition, salevalue, discardvalue, writeoff, depreciation, closingbal," +
                        "company_fid, valueadj, depadj, depdouble, deptriple, depaddl, progcost, progdep,   daysinuse,currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid, currAssetCategory_Fid," +
                        "currDepMethod_Fid, currDepRate,useEndDate, useStartDate, monthsinuse, reasonforzero, subperiod_fid)" +
                        " (select " + arr[j] + ",period_fid, book_fid, round(openingbal*" + ratio[j] + ",0), round(costaddition*" + ratio[j] + ",0), round(salevalue*" + ratio[j] + ",0), " +
                        "round(discardvalue*" + ratio[j] + ",0), round(writeoff*" + ratio[j] + ",0),round(depreciation*" + ratio[j] + ",0) , round(closingbal*" + ratio[j] + ",0), " +
                        "company_fid, round(valueadj*" + ratio[j] + ",0), round(depadj*" + ratio[j] + ",0), round(depdouble*" + ratio[j] + ",0), round(deptriple*" + ratio[j] + ",0), round(depaddl*" + ratio[j] + ",0), " +
                        " round(progcost*" + ratio[j] + ",0), round(progdep*" + ratio[j] + ",0), daysinuse, currLocation_fid, currCostcenter_fid, currCustodian_fid, currDepartment_fid, currAssetuser_fid, currAssetCategory_Fid,  currDepMethod_Fid, currDepRate,useEndDate, useStartDate, monthsinuse, reasonforzero, subperiod_fid" +
                        " from tbl_assetdetailbalances " +
                        "  where assetdetail_fid=" + assetid + ");";




                    sQuery = sQuery + "insert into tbl_assetwriteoffdetails( assetwriteoff_fid, assetdetail_fid, assetwriteoffvalue, company_fid) " +
                        " (select assetwriteoff_fid, " + arr[j] + ", round(assetwriteoffvalue*" + ratio[j] + ",0), company_fid from tbl_assetwriteoffdetails " +
                        "where assetdetail_fid=" + assetid + ");";


                    sQuery = sQuery + "insert into tbl_assetsaledetails(assetsale_fid, assetdetail_fid, assetsalevalue, company_fid) " +
                        " (select assetsale_fid, " + arr[j] + ", round(assetsalevalue*" + ratio[j] + ",0), company_fid from tbl_assetsaledetails " +
                        "where assetdetail_fid=" + assetid + ");";



                    sQuery = sQuery + "insert into tbl_assetdiscarddetails( assetdiscard_fid, assetdetail_fid, company_fid, discardvalue) " +
                        " (select assetdiscard_fid, " + arr[j] + ",company_fid, round(discardvalue*" + ratio[j] + ",0) " +
                        "  from tbl_assetdiscarddetails where assetdetail_fid=" + assetid + ");";


                    sQuery = sQuery + "insert into tbl_assetamcdetails(assetamc_fid, assetdetail_fid, company_fid) " +
                        " (select assetamc_fid, " + arr[j] + ", company_fid from tbl_assetamcdetails " +
                        "where assetdetail_fid=" + assetid + ");";


                    sQuery = sQuery + "insert into tbl_assetinsurancedetails(assetinsurance_fid, assetdetail_fid, company_fid) " +
                        "(select assetinsurance_fid, " + arr[j] + ", company_fid from tbl_assetinsurancedetails " +
                        "where assetdetail_fid=" + assetid + ");";
                    sQuery = sQuery + "insert into tbl_assetmarketvaluationdetails(assetmarketvaluation_fid,assetdetail_fid, marketvalue, company_fid) " +
                        "(select assetmarketvaluation_fid, " + arr[j] + ",round(marketvalue*" + ratio[j] + ",0), company_fid from tbl_assetmarketvaluationdetails " +
                        "where assetdetail_fid=" + assetid + ");";


                    // Verification rows and the UDF rows below carry no amounts and are copied as
                    // they are.
                    sQuery = sQuery + "insert into tbl_assetverificationdetail(assetverification_fid, assetdetail_fid, assetverificationremarks, " +
                        "assetverificationdoneby, company_fid) " +
                        "(select assetverification_fid, " + arr[j] + ",assetverificationremarks, " +
                        "assetverificationdoneby, company_fid from tbl_assetverificationdetail where assetdetail_fid=" + assetid + ");";

                    sQuery = sQuery + "insert into tbl_assetvouchers(voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, voucheramount," +
                        " voucherparticulars, voucherremarks, assetdetail_fid, company_fid) " +
                        "(select voucherdate, PONo, PODate, vouchervendor_fid, voucherbillno, voucherbilldate, round(voucheramount*" + ratio[j] + ",0), voucherparticulars, voucherremarks, " + arr[j] + ", company_fid from " +
                        "tbl_assetvouchers where assetdetail_fid=" + assetid + ");";


                    sQuery = sQuery + "insert into tbl_udfdetails(udf_fid,assetdetail_fid,udfdata) (select udf_fid, " + arr[j] + ", udfdata from tbl_udfdetails where assetdetail_fid=" + assetid + ");";


                }
                // After all the copies, the source's dependent rows and its tbl_assetdetails row
                // are deleted in the same batch, so the copy statements must come first in the
                // text.
                sQuery = sQuery + "delete from tbl_assetcost where assetdetail_fid=" + assetid + ";delete from tbl_assetrates where assetdetail_fid=" + assetid + ";" +
                                    "delete from tbl_assetdetailbalances where assetdetail_fid=" + assetid + ";delete from tbl_assetwriteoffdetails where assetdetail_fid=" + assetid + ";" +
                                    "delete from tbl_assetsaledetails where assetdetail_fid=" + assetid + ";delete from tbl_assetdiscarddetails where assetdetail_fid=" + assetid + ";" +
                                    "delete from tbl_assetamcdetails where assetdetail_fid=" + assetid + ";delete from tbl_assetinsurancedetails where assetdetail_fid=" + assetid + ";" +
                                    "delete from tbl_assetmarketvaluationdetails where assetdetail_fid=" + assetid + ";delete from tbl_assetvouchers where assetdetail_fid=" + assetid + ";" +
                                    "delete from tbl_udfdetails where assetdetail_fid=" + assetid + ";" +
                                    "delete from tbl_assetdetails where assetdetail_pid=" + assetid + "";
                // The batch runs once, and s is set to 1 without looking at the UpdateDB result.
                dtr.UpdateDB(sQuery, out dtr.Err);
                s = 1;


            }

            // Creates one part of a split by copying row detailId into a new tbl_assetdetails row.
            // Code, code1, description, quantity, brief and parent id come from the field object,
            // and cenvat and forexloss are scaled by the ratio and rounded; for example, cenvat
            // 1200 with ratio 0.25 becomes 300. The new id from sp_output is returned directly,
            // bypassing the messages below.
            if (inputValues.ContainsKey("SplitAsset"))
            {
                FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)inputValues["SplitAsset"];
                double ratio = Conversion.C.Dbl(inputValues["ratio"]);
                string detailId = Conversion.C.Str(inputValues["detailId"]);

                uni = "0625";

                sQuery = "";

                Hashtable dbparams = new Hashtable();
                sQuery = "insert into tbl_assetdetails(asset_fid, assettype_fid, inwardtype_fid, ownershiptype_fid, assetcode,assetcode1, barcode, assetdetaildescription," +
                    "assetremarks, estimatedlifeexpirydate, estimatedlifeinyears, purchasedate, cenvat, forexloss, quantity, measurementunit_fid, manufacturer_fid, " +
                    "serialno, modelno, chassisno, docno, docdate, warrantyupto, assetuser_fid, color, shape, size, madeof, warrantytype, brandname, company_fid, " +
                    "image1, image2, image3, image4, image5, NewAsset,acbrief,subcategory_fid, useparentdate, leasedate,parentid, quantitywisedepr" +
                    ") (select  asset_fid, assettype_fid, inwardtype_fid, ownershiptype_fid,'" + SqlText(detFld.AssetCode) + "','" + SqlText(detFld.AssetCode1) + "', barcode,'" + SqlText(detFld.AssetDescription) + "'" +
                    ",assetremarks, estimatedlifeexpirydate, estimatedlifeinyears, purchasedate, round(cenvat*" + ratio + ",0), round(forexloss*" + ratio + ",0), " + detFld.Qunatity + "," +
                    "measurementunit_fid, manufacturer_fid, serialno, modelno, chassisno, docno, docdate, warrantyupto, assetuser_fid, color, shape, size, madeof, " +
                    "warrantytype, brandname, company_fid, image1, image2, image3, image4, image5, NewAsset,'" + SqlText(detFld.AcBrief) + "',subcategory_fid, useparentdate, leasedate, " + detFld.ParentId + ", quantitywisedepr from tbl_assetdetails where assetdetail_pid =" + detailId + ")";
                

                dbparams.Add("s_query", sQuery);
                Hashtable hOut = new Hashtable();
                hOut.Add("s_id", "");
                hOut = dtr.output(dbparams, hOut, "sp_output", out dtr.Err);
                return Conversion.C.Int(hOut["s_id"]);
            }  
             
            // Any positive s shows the creation message, also for the Modify and OtherDetails
            // branches. Otherwise the detail text joins M, the group name, UID, the stage code and
            // the last error.
            if (s > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset details  was successfully created.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "UID" + uni + dtr.Err);
            }
            return s;
        }

        /// <summary>
        /// Turns any value into text for a single-quoted SQL literal by doubling each quote, so
        /// O'Neil becomes O''Neil; a null value gives an empty string, as Convert.ToString does.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Reads every row of tbl whose column id equals aid and returns one insert statement per
        /// row, or "" when the read gives no table or finds no rows. The output is meant to sit
        /// inside another quoted literal, so every quote around a value is already doubled.
        /// </summary>
        public string CreateSql(string tbl, string aid, string id)
        {
            string strSql = "";

            // tbl, id and aid are spliced in as raw text, so they must be a valid table name, a
            // valid column name and a numeric id.
            string s = "select * from " + tbl + " where " + id + "=" + aid;

            System.Data.DataTable dt = dtr.ExecuteDataTable(s, out dtr.Err);

            if (dt == null)
            {
                return "";
            }
            DataRow dr;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
            else
            {
                return "";
            }

            for (int y = 0; y < dt.Rows.Count; y++)
            {

                string strColValue = "";
                string strCol = "";

                //Considering that primary key must be in first position!(** EASY TO IDENTIFY **)
                for (int i = 1; i < dt.Columns.Count; i++)
                {
                    // Binary columns are left out of both the column list and the value list.
                    if (dt.Columns[i].DataType != typeof(byte[]))
                    {
                        strCol += dt.Columns[i].ColumnName + ",";
                        // assetdetail_fid and parentid are written as the placeholders ### and
                        // $$$, so the dump holds these markers where the source's ids would be.
                        if (dt.Columns[i].ColumnName.ToLower() == "assetdetail_fid")
                        {
                            strColValue += "''###'',";
                        }
                        else if (dt.Columns[i].ColumnName.ToLower() == "parentid")
                        {
                            strColValue += "''$$$'',";
                        }
                        else if (dt.Columns[i].DataType == typeof(string))
                        {
                            // Quotes inside strings are quadrupled: O'Neil becomes ''O''''Neil''.
                            // Once the outer literal of the SqlDump update is parsed, the stored
                            // text reads 'O''Neil', which is again a valid literal.
                            strColValue += "''" + Conversion.C.Str(dt.Rows[y][i]).Replace("'", "''''") + "'',";
                        }
                        else if (dt.Columns[i].DataType == typeof(DateTime))
                        {
                            // Empty dates become null; other dates are written as yyyy/MM/dd in
                            // doubled quotes.
                            if (Conversion.C.IsEmpty(dt.Rows[y][i]))
                            {
                                strColValue += "null,";
                            }
                            else
                            {
                                strColValue += "''" + Conversion.C.Date(dt.Rows[y][i]).ToString("yyyy/MM/dd") + "'',";
                            }
                        }
                        else
                        {
                            // Every other column type is written through Conversion.C.Dbl, in
                            // doubled quotes.
                            strColValue += "''" + Conversion.C.Dbl(dt.Rows[y][i]) + "'',";
                        }
                    }
                }
                // Drops the trailing comma from both lists before the statement is assembled.
                if (strColValue.LastIndexOf(",") == (strColValue.Length - 1))
                {
                    strColValue = strColValue.Substring(0, strColValue.Length - 1);
                }
                if (strCol.LastIndexOf(",") == (strCol.Length - 1))
                {
                    strCol = strCol.Substring(0, strCol.Length - 1);
                }
                strSql = strSql + "insert into " + tbl + "(" + strCol + ") values(" + strColValue + ");";
            }
            return strSql;
        }

        /// <summary>
        /// Rewrites every main column, company_fid included, of the row named by AssetDetial_Pid,
        /// using the AssetDetails entry of the Hashtable. Returns the count from UpdateDB, and a
        /// positive count shows the success message.
        /// </summary>
        public override int UpdateData(object o)
        {
            uni = "0626";


            string sQuery;
            sQuery = "";
            Hashtable inputValues = (Hashtable)o;

            FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)inputValues["AssetDetails"];
            string purchasedate = "'" + MSDataTier.yymmdd(detFld.PurchaseDate) + "'";
            string endDate = "";
            string leaseDate = "";
            // Only an empty expiry date becomes null here, while the lease date below treats null
            // and empty alike.
            if (detFld.EstimatedLifeExpiryDate == "")
            {
                endDate = "null";
            }
            else
            {
                endDate = "'" + MSDataTier.yymmdd(detFld.EstimatedLifeExpiryDate) + "'";
            }

            if (detFld.LeaseDate == "" || detFld.LeaseDate == null)
            {
                leaseDate = "null";
            }
            else
            {
                leaseDate = "'" + DataTier.yymmdd(detFld.LeaseDate) + "'";
            }



            // Follows the same value rules as the insert: text through SqlText, dates
            // preformatted, and SubCategory_fid, ParentId, QuantitywiseDepr and UseParentDate
            // unquoted.
            sQuery = "update tbl_assetdetails set assettype_fid='" + SqlText(detFld.AssetType_Fid) + "',inwardtype_fid='" + SqlText(detFld.InwardType_Fid) + "',ownershiptype_fid='" + SqlText(detFld.OwnershipType_Fid) +
                "',assetcode='" + SqlText(detFld.AssetCode) + "',assetcode1='"+SqlText(detFld.AssetCode1)+"',barcode='" + SqlText(detFld.Barcode) + "',assetdetaildescription='" + SqlText(detFld.AssetDescription) + "',assetremarks='" + SqlText(detFld.AssetRemarks) + "',estimatedlifeexpirydate=" + endDate +
                ",estimatedlifeinyears='" + SqlText(detFld.EstimatedLifeInYears) +
                "',purchasedate=" + purchasedate + ",cenvat='" + SqlText(detFld.CenVat) + "',forexloss='" + SqlText(detFld.ForexLoss) +
                "',quantity='" + SqlText(detFld.Qunatity) + "',measurementunit_fid='" + SqlText(detFld.MeasurementUnit_Fid) + "',company_fid=" + Users.CompanyId + ", acbrief = '" + SqlText(detFld.AcBrief) + "',subcategory_fid=" + detFld.SubCategory_fid + ",parentid=" + detFld.ParentId + ",quantitywisedepr=" + detFld.QuantitywiseDepr + ",leasedate=" + leaseDate + ",useparentdate="+detFld.UseParentDate + "   where assetdetail_pid='" + SqlText(detFld.AssetDetial_Pid) + "'";




            int s = dtr.UpdateDB(sQuery, out dtr.Err);

            if (s > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset details  was successfully updated.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "U" + uni + dtr.Err);
            }
            return s;
        }



        /// <summary>
        /// Deletes one asset detail and its dependent rows, but only when none of the seven
        /// transaction tables in the first query refers to it.
        /// </summary>
        public override int DeleteData(object o)
        {
            uni = "0627";


            FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)o;

            // A union across write-off, sale, discard, AMC, insurance, market valuation and
            // voucher rows; any row it returns blocks the delete.
            string sQuery = " select assetdetail_fid from tbl_assetwriteoffdetails where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                " union select assetdetail_fid from tbl_assetsaledetails where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                " union select assetdetail_fid from tbl_assetdiscarddetails where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                " union select assetdetail_fid from tbl_assetamcdetails where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                " union select assetdetail_fid from tbl_assetinsurancedetails where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                " union select assetdetail_fid from tbl_assetmarketvaluationdetails where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                " union select assetdetail_fid from tbl_assetvouchers where assetdetail_fid=" + detFld.AssetDetial_Pid;
            if (dtr.checkloginexist(sQuery, out dtr.Err))
            {
                DisplayMessage.ShowMessage(2, "Cannot delete asset,all references to this asset needs to be deleted before continuing.", dtr.Err);
                // A refusal returns 0 after the warning and does not show the error message below.
                return 0;
            }


            uni = "0628+";

            // Cost, rate, balance and UDF rows do not block deletion; they are removed together
            // with the detail row in one batch of twelve statements.
            sQuery = "delete from tbl_assetdetails where assetdetail_pid=" + detFld.AssetDetial_Pid + "; delete from tbl_assetcost where assetdetail_fid=" + detFld.AssetDetial_Pid +
                                               ";delete from tbl_assetrates where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetdetailbalances where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetwriteoffdetails where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetsaledetails where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetdiscarddetails where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetamcdetails where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetinsurancedetails where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetmarketvaluationdetails where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                               "delete from tbl_assetvouchers where assetdetail_fid=" + detFld.AssetDetial_Pid + ";" +
                                                "delete from tbl_udfdetails where assetdetail_fid=" + detFld.AssetDetial_Pid;



            int s = dtr.UpdateDB(sQuery, out dtr.Err);

            if (s > 0)
            {
                DisplayMessage.ShowMessage(1, "Asset was successfully deleted.", dtr.Err);
            }
            else
            {
                DisplayMessage.ShowMessage(0, "There was an error while processing the request.", "M" + Users.GPName + "D" + uni + dtr.Err);
            }
            return s;
        }

        /// <summary>
        /// A string argument is split on '|'. A value containing History| returns the change
        /// history of the id in the second part, and a second part of use returns asset listings
        /// filtered by the third part. Any other string leaves sQry empty before it runs. A
        /// FieldNames.AssetDetails argument selects by detail id or by asset id.
        /// </summary>
        public override System.Data.DataTable SelectData(object o)
        {
            string sQry = "";

            if (o is string)
            {
                string sId = Conversion.C.Str(o);

                string[] arr = sId.Split('|');
                string sSql = "";

                // Names are looked up for each pair of old and new ids, and style 105 renders
                // changedate as dd-mm-yyyy; only this company's type 'C' rows are returned,
                // ordered by changedate.
                if (sId.Contains("History|"))
                {
                    sQry = "SELECT convert(varchar,changedate,105) as changedate ," +
                            "(select assettypename from tbl_assettypes where assettype_pid=newassettype_fid)as newassettypename," +
                            "(select assettypename from tbl_assettypes where assettype_pid=oldassettype_fid)as oldassettypename," +
                            "(SELECT ownershiptypename FROM tbl_ownershiptype where ownershiptype_pid=newownershiptype_fid)as newownershiptypename," +
                            "(SELECT ownershiptypename FROM tbl_ownershiptype where ownershiptype_pid=oldownershiptype_fid)as oldownershiptypename," +
                            "(SELECT inwardtypename FROM tbl_inwardtypes where inwardtype_pid=newinwardtype_fid)as newinwardtypename," +
                            "(SELECT inwardtypename FROM tbl_inwardtypes where inwardtype_pid=oldinwardtype_fid)as oldinwardtypename," +
                            "(SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=newsubcategory_fid)as newassetcategoryname," +
                            "(SELECT assetcategoryname FROM tbl_assetcategory WHERE assetcategory_pid=oldsubcategory_fid)as oldassetcategoryname," +
                            "(SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=newassetuser_fid)as newassetusername, " +
                            "(SELECT assetusername FROM tbl_assetusers WHERE assetuser_pid=oldassetuser_fid)as oldassetusername " +
                            "FROM tbl_assethistory  where type_id=" + arr[1] + " and type = 'C' and company_fid='" + Users.CompanyId + "'  order by changedate";
                }
                else if (arr[1] == "use")
                {
                    sSql = arr[2];

                    // A third part of 0 lists every detail of the company whose asset lies in one
                    // of Users.Locations. Otherwise the third part is a comma list of detail ids,
                    // as in x|use|4,7, and Users.Locations must also be a comma list.
                    if (sSql == "0")
                    {
                        uni = "0281";


                        sQry = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,assettypename,ownershiptypename,inwardtypename,assetcategoryname,assetusername  from tbl_assets " +
                            " join tbl_assetdetails on asset_pid=asset_fid " +
                            " left join tbl_assetcategory on assetcategory_pid=subcategory_fid " +
                            " left join tbl_assetusers on assetuser_pid=assetuser_fid" +
                            " left join tbl_inwardtypes on inwardtype_pid=inwardtype_fid " +
                            " left join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid " +
                            " left join tbl_assettypes on assettype_pid=assettype_fid " +
                            " where tbl_assets.company_fid='" + Users.CompanyId + "'  and assetdetail_pid in" +
                            " (select assetdetail_pid from tbl_assetdetails,tbl_assets where asset_pid=asset_fid and location_fid in (" + Users.Locations + ")) ";
                    }
                    else
                    {
                        uni = "0282";


                        sQry = "select asset_pid,assetdescription,assetdetail_pid,assetcode,assetcode1,barcode,assetdetaildescription,assettypename,ownershiptypename,inwardtypename,assetcategoryname,assetusername  from tbl_assets " +
                            " join tbl_assetdetails on asset_pid=asset_fid " +
                            "left join tbl_assetcategory on assetcategory_pid=subcategory_fid " +
                            "left join tbl_assetusers on assetuser_pid=assetuser_fid" +
                            " left join tbl_inwardtypes on inwardtype_pid=inwardtype_fid " +
                            " left join tbl_ownershiptype on ownershiptype_pid=ownershiptype_fid " +
                            " left join tbl_assettypes on assettype_pid=assettype_fid " +
                            " where tbl_assets.company_fid='" + Users.CompanyId + "'   and location_fid in (" + Users.Locations + ") and assetdetail_pid in (" + arr[2] + ")";
                    }


                }
            }
            else
            {
                FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)o;

                // When both ids are 0, the query returns the rows with asset_fid 0, with astcost
                // set to 0 and usedate to an empty string.
                if (detFld.AssetDetial_Pid == 0 && detFld.Asset_Fid == 0)
                {
                    uni = "0629";


                    sQry = "select *,0 as astcost,'' as usedate from tbl_assetdetails where asset_fid=0";
                }

                // A detail id takes precedence over an asset id. The row is joined with
                // tbl_company and gets the first book2 cost and use date of that detail.
                if (detFld.AssetDetial_Pid != 0)
                {
                    uni = "0630";


                    sQry = "select *,(select top 1 cost from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + detFld.AssetDetial_Pid + ") as astcost,(select top 1 usedate from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + detFld.AssetDetial_Pid + " ) as usedate from tbl_assetdetails,tbl_company where company_pid=company_fid and  assetdetail_pid='" + detFld.AssetDetial_Pid + "' and company_fid = " + Users.CompanyId;
                }
                else if (detFld.Asset_Fid != 0)
                {
                    // By asset id, the query returns every detail of that asset, each with its
                    // first book2 cost and its use date in dd-mm-yyyy form.
                    uni = "0631";


                    sQry = "select *,(select top 1  cost from tbl_assetcost where book_fid='book2' and assetdetail_fid=assetdetail_pid) as astcost,(select top 1 convert(varchar,usedate,105) from tbl_assetcost where book_fid='book2' and assetdetail_fid=assetdetail_pid) as usedate from tbl_assets join tbl_assetdetails on asset_pid=asset_fid where asset_fid=" + detFld.Asset_Fid + " and tbl_assets.company_fid = " + Users.CompanyId;
                }
            }


            // Returns whatever ExecuteDataTable yields, with any error text left in dtr.Err.
            System.Data.DataTable dt = dtr.ExecuteDataTable(sQry, out dtr.Err);

            return dt;

        }

        /// <summary>
        /// Returns the raw scalar book2 cost of the given detail, with no conversion and no
        /// messages.
        /// </summary>
        public override object SelectObject(object o)
        {
            FieldNames.AssetDetails detFld = (FieldNames.AssetDetails)o;

            return dtr.GetExecuteScalar("select cost from tbl_assetcost where book_fid='book2' and assetdetail_fid=" + detFld.AssetDetial_Pid, out dtr.Err);


        }


    }


}
